// Stands in for Visual Studio's shell SDK (Microsoft.VisualStudio.Shell, .Shell.Interop, .OLE.Interop):
// only the types and members that the package calls, with the signatures it calls them with. The
// services behind the interfaces are the host's (Host.cs).
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio
{
  public static class VSConstants
  {
    public const int S_OK = 0;
    public const int S_FALSE = 1;
    public const int E_FAIL = unchecked((int)0x80004005);
  }

  public static class ErrorHandler
  {
    /// <summary>
    /// Any negative code throws a COMException in this stub, whereas the SDK's ThrowOnFailure
    /// passes the code to Marshal.ThrowExceptionForHR, which picks an exception type to match it.
    /// </summary>
    public static int ThrowOnFailure(int hr)
    {
      if (hr < 0) throw new COMException("The call failed", hr);
      return hr;
    }
  }
}

namespace Microsoft.VisualStudio.OLE.Interop
{
  public interface IStream
  {
    void Read(byte[] pv, uint cb, out uint pcbRead);
    void Write(byte[] pv, uint cb, out uint pcbWritten);
  }
}

namespace Microsoft.VisualStudio.Shell.Interop
{
  using Microsoft.VisualStudio.OLE.Interop;

  public enum __FRAMESHOW { FRAMESHOW_WinHidden = 0, FRAMESHOW_WinShown = 1 }

  public enum __VSFPROPID { VSFPROPID_ViewHelper = -3001 }

  public enum __VSFINDTOOLWIN : uint { FTW_fForceCreate = 0x80000 }

  public enum VSSETFRAMEPOS { SFP_fFloat = 0x00000002 }

  public interface IVsWindowFrame
  {
    int Show();
    int ShowNoActivate();
    int Hide();
    /// <summary>S_OK when shown, S_FALSE when hidden.</summary>
    int IsVisible();
    int SetProperty(int propid, object var);
    int GetFramePos(VSSETFRAMEPOS[] pdwSFP, out Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy);
  }

  public interface IVsWindowFrameNotify3
  {
    int OnShow(int fShow);
    int OnMove(int x, int y, int w, int h);
    int OnSize(int x, int y, int w, int h);
    int OnDockableChange(int fDockable, int x, int y, int w, int h);
    int OnClose(ref uint pgrfSaveOptions);
  }

  public interface IVsPersistSolutionOpts
  {
    int SaveUserOptions(IVsSolutionPersistence pPersistence);
    int LoadUserOptions(IVsSolutionPersistence pPersistence, uint grfLoadOpts);
    int WriteUserOptions(IStream pOptionsStream, string pszKey);
    int ReadUserOptions(IStream pOptionsStream, string pszKey);
  }

  public interface IVsSolutionPersistence
  {
    int SavePackageUserOpts(IVsPersistSolutionOpts pPSO, string pszKey);
    int LoadPackageUserOpts(IVsPersistSolutionOpts pPSO, string pszKey);
  }

  public interface IVsMonitorSelection
  {
    int GetCmdUIContextCookie(ref Guid rguidCmdUI, out uint pdwCmdUICookie);
    int IsCmdUIContextActive(uint dwCmdUICookie, out int pfActive);
    int SetCmdUIContext(uint dwCmdUICookie, int fActive);
  }

  public interface IVsOutputWindow
  {
    int CreatePane(ref Guid rguidPane, string pszPaneName, int fInitVisible, int fClearWithSolution);
    int GetPane(ref Guid rguidPane, out IVsOutputWindowPane ppPane);
  }

  public interface IVsOutputWindowPane
  {
    int OutputString(string pszOutputString);
    int FlushToTaskList();
    int Activate();
  }

  public interface IVsUIShell
  {
    int FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame);
  }

  /// <summary>Service keys.</summary>
  public interface SVsShellMonitorSelection { }
  public interface SVsOutputWindow { }
  public interface SVsUIShell { }
}

namespace Microsoft.VisualStudio.Shell
{
  /// <summary>The shell's menus that the package shows.</summary>
  public static class VsMenus
  {
    public static readonly Guid guidSHLMainMenu = new Guid("d309f791-903f-11d0-9efc-00a0c911004f");
    public const int IDM_VS_CTXT_EZDOCWINTAB = 0x040A;
  }

  public enum VsDockStyle { none = 0, MDI = 1, Float = 2, Linked = 3, Tabbed = 4, AlwaysFloat = 5 }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class PackageRegistrationAttribute : Attribute
  {
    public bool UseManagedResourcesOnly { get; set; }
  }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class InstalledProductRegistrationAttribute : Attribute
  {
    /// <summary>
    /// The three strings are dropped in this stub; the SDK's attribute keeps them for the product's
    /// registration.
    /// </summary>
    public InstalledProductRegistrationAttribute(string productName, string productDetails, string productId) { }
    public int IconResourceID { get; set; }
  }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class ProvideMenuResourceAttribute : Attribute
  {
    public ProvideMenuResourceAttribute(string resourceID, int version) { ResourceID = resourceID; }
    public string ResourceID { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class ProvideToolWindowAttribute : Attribute
  {
    public ProvideToolWindowAttribute(Type toolType) { ToolType = toolType; }
    public Type ToolType { get; private set; }
    public int PositionX { get; set; }
    public int PositionY { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public VsDockStyle Style { get; set; }
    public bool Transient { get; set; }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class ProvideToolWindowVisibilityAttribute : Attribute
  {
    public ProvideToolWindowVisibilityAttribute(Type toolWindow, string commandUIGuid) { ToolWindow = toolWindow; CommandUIGuid = new Guid(commandUIGuid); }
    public Type ToolWindow { get; private set; }
    public Guid CommandUIGuid { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class ProvideAutoLoadAttribute : Attribute
  {
    /// <summary>
    /// The context GUID is dropped in this stub; the SDK's attribute keeps it for writing the
    /// autoload registration.
    /// </summary>
    public ProvideAutoLoadAttribute(string cmdUIContextGuid) { }
  }

  /// <summary>A tool window's content; the host gives it its frame.</summary>
  public class ToolWindowPane : IDisposable
  {
    public virtual System.Windows.Forms.IWin32Window Window { get { return null; } }
    public object Frame { get; set; }

    public void Dispose() { Dispose(true); }
    protected virtual void Dispose(bool disposing) { }
  }

  /// <summary>The base of a package: the host sites it with its services and calls Initialize.</summary>
  public abstract class Package : IServiceProvider, IDisposable
  {
    private static IServiceProvider s_globalProvider;
    private Devenv.Host m_host;

    public static object GetGlobalService(Type serviceType)
    {
      return s_globalProvider == null ? null : s_globalProvider.GetService(serviceType);
    }

    internal void site(Devenv.Host host)
    {
      m_host = host;
      s_globalProvider = host;
      Initialize();
    }

    protected virtual void Initialize() { }

    public object GetService(Type serviceType) { return m_host == null ? null : m_host.GetService(serviceType); }

    object IServiceProvider.GetService(Type serviceType) { return GetService(serviceType); }

    /// <summary>
    /// The id is ignored in this stub, so only one pane per type can be found; in the SDK the id
    /// selects the instance of a multi-instance tool window.
    /// </summary>
    public ToolWindowPane FindToolWindow(Type toolWindowType, int id, bool create)
    {
      return m_host.findToolWindow(toolWindowType, create);
    }

    protected virtual int QueryClose(out bool canClose)
    {
      canClose = true;
      return VSConstants.S_OK;
    }

    internal int queryClose(out bool canClose) { return QueryClose(out canClose); }

    public void Dispose() { Dispose(true); }

    protected virtual void Dispose(bool disposing) { }
  }

  /// <summary>A command whose status is asked for before it is shown or run.</summary>
  public class OleMenuCommand : MenuCommand
  {
    public OleMenuCommand(EventHandler invokeHandler, CommandID id) : base(invokeHandler, id) { }

    public event EventHandler BeforeQueryStatus;

    public override int OleStatus
    {
      get
      {
        EventHandler handler = BeforeQueryStatus;
        if (handler != null) handler(this, EventArgs.Empty);
        return base.OleStatus;
      }
    }
  }

  /// <summary>The command service; context menus are popped by the host.</summary>
  public class OleMenuCommandService : MenuCommandService
  {
    private readonly Devenv.Host m_host;

    internal OleMenuCommandService(Devenv.Host host) : base(host) { m_host = host; }

    public override void ShowContextMenu(CommandID menuID, int x, int y)
    {
      m_host.showContextMenu(menuID, x, y);
    }
  }
}
