// Stands in for Visual Studio, the host program: loads the package, gives it the shell's services,
// keeps tool window frames as WinForms forms, UI contexts, the commands of the package's .vsct, the
// Debug Output pane (to standard output) and the solution options (<solution>.suo), and takes
// commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devenv
{
  /// <summary>A command or menu of the package's .vsct.</summary>
  public class VsctItem
  {
    public CommandID Id;
    public string Text;
    public CommandID Parent;
  }

  public class Host : IServiceProvider, IVsMonitorSelection, IVsOutputWindow, IVsOutputWindowPane, IVsUIShell, IVsSolutionPersistence
  {
    /// <summary>The shell's document-tab context menu.</summary>
    public static readonly CommandID s_documentTabMenu = new CommandID(VsMenus.guidSHLMainMenu, VsMenus.IDM_VS_CTXT_EZDOCWINTAB);

    private readonly Dte m_dte = new Dte();
    private readonly OleMenuCommandService m_commandService;
    private readonly Dictionary<Type, ToolWindowPane> m_toolWindows = new Dictionary<Type, ToolWindowPane>();
    private readonly List<Guid> m_contexts = new List<Guid>();
    private readonly HashSet<uint> m_activeContexts = new HashSet<uint>();
    private readonly Dictionary<string, byte[]> m_userOptions = new Dictionary<string, byte[]>();
    private readonly Control m_invoker = new Control();
    private List<VsctItem> m_vsct = new List<VsctItem>();

    public Host()
    {
      m_commandService = new OleMenuCommandService(this);
      m_invoker.CreateControl();
    }

    public Dte Dte { get { return m_dte; } }
    public Package Package { get; private set; }
    public IReadOnlyList<VsctItem> Commands { get { return m_vsct; } }
    /// <summary>The context menu popped last, so that its items can be clicked.</summary>
    public ContextMenuStrip LastContextMenu { get; private set; }

    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(DTE) || serviceType == typeof(EnvDTE80.DTE2)) return m_dte;
      if (serviceType == typeof(IMenuCommandService) || serviceType == typeof(OleMenuCommandService)) return m_commandService;
      // Only these services are offered. Any other type gives null, where Visual Studio offers
      // many more. That includes SVsSolutionPersistence, even though this class implements
      // IVsSolutionPersistence.
      if (serviceType == typeof(SVsShellMonitorSelection) || serviceType == typeof(SVsOutputWindow) || serviceType == typeof(SVsUIShell)) return this;
      return null;
    }

    /// <summary>Prints what a call into the package threw, which the host takes as a failed call.</summary>
    private static int report(string call, Exception e)
    {
      Console.Error.WriteLine("devenv: " + call + " failed: " + e.GetType().Name + ": " + e.Message);
      return VSConstants.E_FAIL;
    }

    #region Package

    /// <summary>Loads the assembly, creates its package, reads its .vsct beside it, calls Initialize, and
    /// gives it the options stored for a solution that is open already.</summary>
    public Package loadPackage(string assemblyPath)
    {
      Assembly assembly = Assembly.LoadFrom(assemblyPath);
      Type type = assembly.GetTypes().First(t => t.IsDefined(typeof(PackageRegistrationAttribute), false));
      string vsct = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(assemblyPath)), "*.vsct").FirstOrDefault();
      if (vsct != null) m_vsct = readVsct(vsct);
      Package = (Package)Activator.CreateInstance(type);
      Package.site(this);
      if (m_dte.Solution.FullName != "") loadUserOptions();
      return Package;
    }

    private static List<VsctItem> readVsct(string path)
    {
      XDocument doc = XDocument.Load(path);
      XNamespace ns = doc.Root.Name.Namespace;
      Dictionary<string, Guid> guids = new Dictionary<string, Guid>();
      Dictionary<string, int> ids = new Dictionary<string, int>();
      foreach (XElement g in doc.Descendants(ns + "GuidSymbol"))
      {
        guids[(string)g.Attribute("name")] = new Guid((string)g.Attribute("value"));
        foreach (XElement i in g.Elements(ns + "IDSymbol"))
          ids[(string)i.Attribute("name")] = Convert.ToInt32((string)i.Attribute("value"), 16);
      }
      Func<XElement, CommandID> id = e => e == null ? null : new CommandID(guids[(string)e.Attribute("guid")], ids[(string)e.Attribute("id")]);
      return doc.Descendants().Where(e => e.Name == ns + "Menu" || e.Name == ns + "Group" || e.Name == ns + "Button")
        .Select(e => new VsctItem { Id = id(e), Parent = id(e.Element(ns + "Parent")), Text = (string)e.Descendants(ns + "ButtonText").FirstOrDefault() })
        .ToList();
    }

    /// <summary>Closes the solution, lets the package veto the shutdown, and disposes it.</summary>
    public bool shutDown()
    {
      if (!closeSolution()) return false;
      bool canClose = true;
      if (Package != null)
      {
        try { Package.queryClose(out canClose); }
        catch (Exception e) { report("QueryClose", e); }
        if (!canClose) return false;
        Package.Dispose();
      }
      foreach (ToolWindowPane pane in m_toolWindows.Values) ((ToolWindowFrame)pane.Frame).m_form.Dispose();
      return true;
    }

    #endregion

    #region Solution and its options

    public void openSolution(string path)
    {
      if (m_dte.Solution.FullName != "") closeSolution();
      path = Path.GetFullPath(path);
      m_userOptions.Clear();
      string suo = path + ".suo";
      if (File.Exists(suo))
      {
        using (BinaryReader reader = new BinaryReader(File.OpenRead(suo)))
        {
          while (reader.BaseStream.Position < reader.BaseStream.Length)
          {
            string key = reader.ReadString();
            m_userOptions[key] = reader.ReadBytes(reader.ReadInt32());
          }
        }
      }
      m_dte.setSolution(path);
      Console.WriteLine("solution " + path);
      if (Package != null) loadUserOptions();
    }

    private void loadUserOptions()
    {
      IVsPersistSolutionOpts options = Package as IVsPersistSolutionOpts;
      if (options == null) return;
      try { options.LoadUserOptions(this, 0); }
      catch (Exception e) { report("LoadUserOptions", e); }
    }

    /// <summary>Asks the package whether the solution may close, saves its options to the .suo, then closes
    /// the documents. False when a handler cancelled.</summary>
    public bool closeSolution()
    {
      string path = m_dte.Solution.FullName;
      if (path == "") return true;
      if (m_dte.Events.SolutionEvents.raiseQueryClose()) return false;
      IVsPersistSolutionOpts options = Package as IVsPersistSolutionOpts;
      if (options != null)
      {
        m_userOptions.Clear();
        try { options.SaveUserOptions(this); }
        catch (Exception e) { report("SaveUserOptions", e); }
        using (BinaryWriter writer = new BinaryWriter(File.Create(path + ".suo")))
        {
          foreach (KeyValuePair<string, byte[]> option in m_userOptions)
          {
            writer.Write(option.Key);
            writer.Write(option.Value.Length);
            writer.Write(option.Value);
          }
        }
      }
      // Open documents are closed without saving and without asking, where Visual Studio prompts
      // for unsaved changes before it closes a solution.
      foreach (Document d in m_dte.Documents) d.Close(vsSaveChanges.vsSaveChangesNo);
      m_dte.setSolution("");
      Console.WriteLine("closed solution " + path);
      return true;
    }

    public int SavePackageUserOpts(IVsPersistSolutionOpts pPSO, string pszKey)
    {
      OptionsStream stream = new OptionsStream(new MemoryStream());
      try { pPSO.WriteUserOptions(stream, pszKey); }
      catch (Exception e) { report("WriteUserOptions", e); }
      m_userOptions[pszKey] = stream.m_stream.ToArray();
      return VSConstants.S_OK;
    }

    public int LoadPackageUserOpts(IVsPersistSolutionOpts pPSO, string pszKey)
    {
      byte[] data;
      if (!m_userOptions.TryGetValue(pszKey, out data)) return VSConstants.S_FALSE;
      try { pPSO.ReadUserOptions(new OptionsStream(new MemoryStream(data)), pszKey); }
      catch (Exception e) { report("ReadUserOptions", e); }
      return VSConstants.S_OK;
    }

    private class OptionsStream : IStream
    {
      public readonly MemoryStream m_stream;

      public OptionsStream(MemoryStream stream) { m_stream = stream; }

      public void Read(byte[] pv, uint cb, out uint pcbRead) { pcbRead = (uint)m_stream.Read(pv, 0, (int)cb); }

      public void Write(byte[] pv, uint cb, out uint pcbWritten) { m_stream.Write(pv, 0, (int)cb); pcbWritten = cb; }
    }

    #endregion

    #region Tool windows

    /// <summary>The tool windows the package declares with [ProvideToolWindow].</summary>
    private IEnumerable<ProvideToolWindowAttribute> toolWindows()
    {
      return Package.GetType().GetCustomAttributes(typeof(ProvideToolWindowAttribute), false).Cast<ProvideToolWindowAttribute>();
    }

    internal ToolWindowPane findToolWindow(Type type, bool create)
    {
      ToolWindowPane pane;
      if (m_toolWindows.TryGetValue(type, out pane) || !create) return pane;
      pane = (ToolWindowPane)Activator.CreateInstance(type, true);
      ProvideToolWindowAttribute placement = toolWindows().FirstOrDefault(a => a.ToolType == type) ?? new ProvideToolWindowAttribute(type);
      pane.Frame = new ToolWindowFrame(pane, placement);
      m_toolWindows[type] = pane;
      return pane;
    }

    public int FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame)
    {
      Guid slot = rguidPersistenceSlot;
      ppWindowFrame = null;
      Type type = toolWindows().Select(a => a.ToolType).FirstOrDefault(t => t.GUID == slot);
      if (type == null) return VSConstants.E_FAIL;
      ToolWindowPane pane = findToolWindow(type, (grfFTW & (uint)__VSFINDTOOLWIN.FTW_fForceCreate) != 0);
      if (pane == null) return VSConstants.S_FALSE;
      ppWindowFrame = (IVsWindowFrame)pane.Frame;
      return VSConstants.S_OK;
    }

    /// <summary>A floating tool window: a form holding the pane's window, placed as [ProvideToolWindow] says,
    /// telling its ViewHelper when it is shown, hidden, moved or resized.</summary>
    public class ToolWindowFrame : IVsWindowFrame
    {
      internal readonly Form m_form;
      private IVsWindowFrameNotify3 m_viewHelper;

      internal ToolWindowFrame(ToolWindowPane pane, ProvideToolWindowAttribute placement)
      {
        m_form = new Form
        {
          Text = pane.GetType().Name,
          FormBorderStyle = FormBorderStyle.SizableToolWindow,
          ShowInTaskbar = false,
          StartPosition = FormStartPosition.Manual,
          Bounds = new System.Drawing.Rectangle(placement.PositionX, placement.PositionY, Math.Max(placement.Width, 20), Math.Max(placement.Height, 20))
        };
        Control window = pane.Window as Control;
        if (window != null)
        {
          window.Dock = DockStyle.Fill;
          m_form.Controls.Add(window);
        }
        m_form.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        m_form.VisibleChanged += (s, e) => notify("OnShow", n => n.OnShow((int)(m_form.Visible ? __FRAMESHOW.FRAMESHOW_WinShown : __FRAMESHOW.FRAMESHOW_WinHidden)));
        m_form.Move += (s, e) => notify("OnMove", n => n.OnMove(m_form.Left, m_form.Top, m_form.Width, m_form.Height));
        m_form.Resize += (s, e) => notify("OnSize", n => n.OnSize(m_form.Left, m_form.Top, m_form.Width, m_form.Height));
      }

      private void notify(string call, Func<IVsWindowFrameNotify3, int> notification)
      {
        if (m_viewHelper == null) return;
        try { notification(m_viewHelper); }
        catch (Exception e) { report(call, e); }
      }

      public int Show() { m_form.Show(); return VSConstants.S_OK; }

      /// <summary>
      /// Shows and activates the form, unlike Visual Studio's ShowNoActivate, which leaves the
      /// focus where it was.
      /// </summary>
      public int ShowNoActivate() { return Show(); }

      public int Hide() { m_form.Hide(); return VSConstants.S_OK; }

      public int IsVisible() { return m_form.Visible ? VSConstants.S_OK : VSConstants.S_FALSE; }

      public int SetProperty(int propid, object var)
      {
        // Only the view helper is kept. Any other property, which Visual Studio's frames accept,
        // fails here with E_FAIL.
        if (propid != (int)__VSFPROPID.VSFPROPID_ViewHelper) return VSConstants.E_FAIL;
        m_viewHelper = var as IVsWindowFrameNotify3;
        return VSConstants.S_OK;
      }

      public int GetFramePos(VSSETFRAMEPOS[] pdwSFP, out Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy)
      {
        // The frame always reports itself floating at the form's screen bounds, while a Visual
        // Studio frame may report itself docked.
        if (pdwSFP != null && pdwSFP.Length > 0) pdwSFP[0] = VSSETFRAMEPOS.SFP_fFloat;
        pguidRelativeTo = Guid.Empty;
        px = m_form.Left;
        py = m_form.Top;
        pcx = m_form.Width;
        pcy = m_form.Height;
        return VSConstants.S_OK;
      }
    }

    #endregion

    #region UI contexts

    public int GetCmdUIContextCookie(ref Guid rguidCmdUI, out uint pdwCmdUICookie)
    {
      if (!m_contexts.Contains(rguidCmdUI)) m_contexts.Add(rguidCmdUI);
      pdwCmdUICookie = (uint)m_contexts.IndexOf(rguidCmdUI) + 1;
      return VSConstants.S_OK;
    }

    public int IsCmdUIContextActive(uint dwCmdUICookie, out int pfActive)
    {
      pfActive = m_activeContexts.Contains(dwCmdUICookie) ? 1 : 0;
      return VSConstants.S_OK;
    }

    /// <summary>Turning a context on shows the tool windows that [ProvideToolWindowVisibility] ties to it;
    /// turning it off hides them.</summary>
    public int SetCmdUIContext(uint dwCmdUICookie, int fActive)
    {
      if (dwCmdUICookie == 0 || dwCmdUICookie > m_contexts.Count) return VSConstants.E_FAIL;
      if ((fActive != 0) == m_activeContexts.Contains(dwCmdUICookie)) return VSConstants.S_OK;
      if (fActive != 0) m_activeContexts.Add(dwCmdUICookie); else m_activeContexts.Remove(dwCmdUICookie);
      Guid context = m_contexts[(int)dwCmdUICookie - 1];
      foreach (ProvideToolWindowVisibilityAttribute visibility in Package.GetType().GetCustomAttributes(typeof(ProvideToolWindowVisibilityAttribute), false))
      {
        if (visibility.CommandUIGuid != context) continue;
        IVsWindowFrame frame = (IVsWindowFrame)findToolWindow(visibility.ToolWindow, true).Frame;
        if (fActive != 0) frame.Show(); else frame.Hide();
      }
      return VSConstants.S_OK;
    }

    #endregion

    #region Output window

    /// <summary>
    /// Creating a pane records nothing here: its name, initial visibility and clearing with the
    /// solution are all ignored.
    /// </summary>
    public int CreatePane(ref Guid rguidPane, string pszPaneName, int fInitVisible, int fClearWithSolution) { return VSConstants.S_OK; }

    /// <summary>
    /// Every pane Guid gives this same pane, whether it was created or not, so all output goes to
    /// standard output. Visual Studio fails for a pane that was never created.
    /// </summary>
    public int GetPane(ref Guid rguidPane, out IVsOutputWindowPane ppPane) { ppPane = this; return VSConstants.S_OK; }

    public int OutputString(string pszOutputString) { Console.Write(pszOutputString); return VSConstants.S_OK; }

    /// <summary>
    /// Only flushes standard output; no task list is filled, unlike Visual Studio.
    /// </summary>
    public int FlushToTaskList() { Console.Out.Flush(); return VSConstants.S_OK; }

    /// <summary>
    /// Does nothing here, while Visual Studio brings the pane forward in the Output window.
    /// </summary>
    public int Activate() { return VSConstants.S_OK; }

    #endregion

    #region Commands and context menus

    /// <summary>Runs a command of the .vsct by its text, after asking its status; false when it is hidden,
    /// disabled or unknown.</summary>
    public bool runCommand(string text)
    {
      VsctItem item = m_vsct.FirstOrDefault(c => c.Text == text);
      MenuCommand command = item == null ? null : m_commandService.FindCommand(item.Id);
      if (command == null || !isAvailable(command))
      {
        Console.WriteLine("not available: " + text);
        return false;
      }
      Console.WriteLine("command " + text);
      command.Invoke();
      return true;
    }

    public bool isAvailable(MenuCommand command)
    {
      int status = command.OleStatus;
      return command.Visible && command.Enabled && status != 0;
    }

    /// <summary>Pops a context menu at a screen point: one of the package's from its .vsct, or the shell's
    /// document-tab menu with the host's own Save and Close of the active document.</summary>
    internal void showContextMenu(CommandID menuID, int x, int y)
    {
      ContextMenuStrip menu = new ContextMenuStrip();
      if (menuID.Equals(s_documentTabMenu))
      {
        // The shell's document-tab menu has only these two items here, where Visual Studio's has
        // many more.
        menu.Items.Add("Save", null, (s, e) => { if (m_dte.ActiveDocument != null) m_dte.save(m_dte.ActiveDocument); });
        menu.Items.Add("Close", null, (s, e) => { if (m_dte.ActiveDocument != null) m_dte.ActiveDocument.Close(vsSaveChanges.vsSaveChangesPrompt); });
      }
      else
      {
        List<CommandID> parents = m_vsct.Where(i => menuID.Equals(i.Parent)).Select(i => i.Id).ToList();
        parents.Add(menuID);
        foreach (VsctItem item in m_vsct.Where(i => i.Parent != null && parents.Contains(i.Parent)))
        {
          MenuCommand command = m_commandService.FindCommand(item.Id);
          if (command == null || !isAvailable(command)) continue;
          string text = item.Text;
          menu.Items.Add(text, null, (s, e) => runCommand(text));
        }
      }
      LastContextMenu = menu;
      menu.Show(x, y);
    }

    #endregion

    #region Command window

    /// <summary>Runs one line of the command window and prints its answer.</summary>
    public bool execute(string line)
    {
      string[] words = line.Trim().Split(new[] { ' ' }, 2);
      string verb = words[0], rest = words.Length > 1 ? words[1].Trim() : "";
      try
      {
        switch (verb)
        {
          case "": return true;
          case "exit": return !shutDown();
          case "open":
            bool readOnly = rest.EndsWith(" readonly");
            m_dte.open(readOnly ? rest.Substring(0, rest.Length - " readonly".Length) : rest, readOnly);
            return true;
          case "activate": m_dte.Documents.Item(rest).Activate(); return true;
          case "type":
            string[] nameAndText = rest.Split(new[] { ' ' }, 2);
            m_dte.type(m_dte.Documents.Item(nameAndText[0]), nameAndText.Length > 1 ? nameAndText[1] : "");
            return true;
          case "save": m_dte.save(m_dte.Documents.Item(rest)); return true;
          case "close": m_dte.Documents.Item(rest).Close(vsSaveChanges.vsSaveChangesNo); return true;
          case "solution": openSolution(rest); return true;
          case "closesolution": if (!closeSolution()) Console.WriteLine("cancelled"); return true;
          default:
            if (!runCommand(line.Trim())) Console.WriteLine("unknown or unavailable: " + line.Trim());
            return true;
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("error: " + e.Message);
        return true;
      }
    }

    /// <summary>Reads the command window from standard input on its own thread, running each line on the UI
    /// thread, until exit or the end of the input.</summary>
    public void runCommandWindow()
    {
      System.Threading.Thread reader = new System.Threading.Thread(() =>
      {
        string line;
        bool goOn = true;
        while (goOn && (line = Console.In.ReadLine()) != null)
          goOn = (bool)m_invoker.Invoke(new Func<bool>(() => execute(line)));
        if (goOn) m_invoker.Invoke(new Func<bool>(shutDown));
        m_invoker.BeginInvoke(new Action(Application.ExitThread));
      });
      reader.IsBackground = true;
      reader.Start();
      Application.Run();
    }

    /// <summary>devenv.exe PACKAGE.dll [SOLUTION]</summary>
    [STAThread]
    public static int Main(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: devenv.exe PACKAGE.dll [SOLUTION]");
        return 2;
      }
      Host host = new Host();
      if (args.Length > 1) host.openSolution(args[1]);
      host.loadPackage(args[0]);
      host.runCommandWindow();
      // Ends here, before finalizers of forms the package never disposed run into Mono's shutdown.
      Environment.Exit(0);
      return 0;
    }

    #endregion
  }
}
