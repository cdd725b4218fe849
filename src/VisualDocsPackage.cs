using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Media.Animation;

using EnvDTE80;
using EnvDTE;
using System.IO;

using VisualDocs.Configuration_UI;

using VisualDocs.Solution;
using System.ComponentModel.Design;
using VisualDocs.Solution_UI;
using VisualDocs.Info;
using VisualDocs.HelperClasses;
using VisualDocs.ToolWindow;
using System.Windows;

namespace VisualDocs
{
  /// <summary>
  /// This is the class that implements the package exposed by this assembly.
  /// </summary>
  /// <remarks>
  /// <para>
  /// The minimum requirement for a class to be considered a valid package for Visual Studio
  /// is to implement the IVsPackage interface and register itself with the shell.
  /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
  /// to do it: it derives from the Package class that provides the implementation of the
  /// IVsPackage interface and uses the registration attributes defined in the framework to
  /// register itself and its components with the shell.
  /// </para>
  /// <para>
  /// This package exposes 2 tool windows: MyToolWindow is the capital tool window, MyDummyToolWindow
  /// is the dummy tool window that is used to measure the height of a tool window caption bar.
  /// </para>
  /// <para>
  /// The ProvideToolWindow attribute does 2 things: registers a tool window
  /// with the shell, and specifies supplemental information about the tool
  /// window, such as using the tool window GUID as the default layout magic GUID.
  /// </para>
  /// </remarks>
  /// 
 
          // Tell the shell that this assembly has a registration attribute
          // The registration utility (regpkg.exe) will look for this attribute
          // when it registers or unregisters your package.
  
  [PackageRegistration(UseManagedResourcesOnly = true)]
          
          // Inform the Shell that this package needs UI resources from this assembly
          [InstalledProductRegistration("#110", "#112", "1.8.0", IconResourceID = 400)]

          // The important parameter here is 1. All other parameters are optional.
          [ProvideMenuResource("Menus.ctmenu", 1)]
          
          // This attribute registers a tool window exposed by this package.
          [ProvideToolWindow(typeof(MyToolWindow),
            PositionX = 200,
            PositionY = 100,
            Width = 700,
            Height = 80,
            Style = VsDockStyle.Float,
            Transient = false)]
          
  [ProvideToolWindow(typeof(MyDummyToolWindow),
            PositionX = 0,
            PositionY = 0,
            Width = 50,
            Height = 10,
            Style = VsDockStyle.AlwaysFloat,
            Transient = true)]
          
  [ProvideToolWindowVisibility(typeof(MyToolWindow), "449C119C-ACE9-4EC9-BA02-ED2D22F8C095")]
        [Guid("35983b70-47f7-4c01-9771-8fb81e86851d")]
        
  [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules",
    "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "pkgdef, VS and vsixmanifest are valid VS terms")]
  [ProvideAutoLoad("f1536ef8-92ec-443c-9ed7-fdadf150da82")]
        
  public sealed class VisualDocsPackage : Package, IVsPersistSolutionOpts
  {
    private EnvDTE.DocumentEvents m_documentEvents;
    private EnvDTE.SolutionEvents m_solutionEvents;
    private SelectionEvents m_selectionEvents;

    public VisualDocsPackage() : base()
    {
      // Event sinks start empty; Initialize assigns them.
      m_documentEvents = null;
      m_solutionEvents = null;
      m_selectionEvents = null;
    }
    /// <summary>
    /// Shows the command only while the package's UI context is active.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MenuItemCallback_BeforeQueryStatus(object sender, EventArgs e)
    {
      // Only OleMenuCommand senders are handled; any other sender leaves visibility unchanged.
      OleMenuCommand ourMenuCommand = sender as OleMenuCommand;
      if (ourMenuCommand != null)
      {
        // Get interface IVsMonitorSelection
                  IVsMonitorSelection monitorSelection = (IVsMonitorSelection)this.GetService(typeof(SVsShellMonitorSelection));

        int active = 0;
        // The out value is nonzero while the context is active and zero otherwise, so visibility
        // follows the context set by the document open and close handlers.
        monitorSelection.IsCmdUIContextActive(SelectionEvents.ContextCookie, out active);

        if (active != 0)
        {
          // display command while the UI context is active
          ourMenuCommand.Visible = true;
        }
        else
        {
          ourMenuCommand.Visible = false;
        }
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    // Overriden Package Implementation
    #region Package Members

    /// <summary>
    /// Called once the package is sited: registers the commands of the menu resource, joins the
    /// document and solution events, and sets up the document bar with its solution.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();

      OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
      if (null != mcs)
      {
        addCommand(mcs, PkgCmdIDList.buttonIdVDShowHideDocumentBar, MenuItemCallbackShowHideDocumentBar);
        addCommand(mcs, PkgCmdIDList.buttonIdVDOptions, MenuItemCallbackOpenDialog);
        addCommand(mcs, PkgCmdIDList.buttonIdVDRegister, MenuItemCallbackOpenDialog);
        addCommand(mcs, PkgCmdIDList.buttonIdVDAbout, MenuItemCallbackOpenDialog);
      }

      m_selectionEvents = new SelectionEvents((IVsMonitorSelection)this.GetService(typeof(SVsShellMonitorSelection)));

      EnvDTE80.DTE2 applicationObject = (EnvDTE80.DTE2)this.GetService(typeof(EnvDTE.DTE));
      m_documentEvents = applicationObject.Events.DocumentEvents;
      m_documentEvents.DocumentOpening += new _dispDocumentEvents_DocumentOpeningEventHandler(onDocumentOpening);
      m_documentEvents.DocumentClosing += new _dispDocumentEvents_DocumentClosingEventHandler(onDocumentClosing);
      m_solutionEvents = applicationObject.Events.SolutionEvents;
      m_solutionEvents.QueryCloseSolution += new _dispSolutionEvents_QueryCloseSolutionEventHandler(onQueryCloseSolution);

      createSolutionAndDocumentBar();
    }

    private void addCommand(OleMenuCommandService mcs, uint commandId, EventHandler callback)
    {
      OleMenuCommand menuCommand = new OleMenuCommand(callback, new CommandID(GuidList.guidVisualDocsCmdSet, (int)commandId));
      menuCommand.BeforeQueryStatus += new EventHandler(MenuItemCallback_BeforeQueryStatus);
      mcs.AddCommand(menuCommand);
    }

           protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

      // This method is called when the IDE is doing a final close query
      // (e.g. on File exit) to see if there will be any veto by an extension
      protected override int QueryClose(out bool canClose)
    {
        // Never vetoes an IDE shutdown; per-solution state is saved when the solution closes, not
        // here.
        canClose = true;
        return VSConstants.S_OK;
    }
    private void onQueryCloseSolution(ref bool fCancel)
    {
      // Never cancels the solution close, even when the save below fails.
      fCancel = false;

      // Save just in case
      try
      {
        // Reach the DocumentsSolution instance from the tool window
        MyToolWindow myToolWindow = (MyToolWindow)this.retrieveOrCreateToolWindow();
        // The bar is reached through the tool window, so this call can create the tool window
        // during shutdown; any failure is swallowed so closing always goes on.
        DocumentsSolution currentSolution = ((DocumentBar)myToolWindow.Window).getSolution();
        currentSolution.getConfiguration().saveToFile();
        currentSolution.getActivationData().saveToFile();
      }
      catch (Exception) { }
    }
    #endregion

    //////////////////////////////
    // Command callbacks

    private void MenuItemCallbackShowHideDocumentBar(object sender, EventArgs e)
    {
      showOrHideDocumentBar();
    }

      private void MenuItemCallbackOpenDialog(object sender, EventArgs e)
      {
          MenuCommand menuCommand = (MenuCommand)sender;
          // The conditions page is the default, so an unknown command ID still opens a valid page.
          string pageName = ConfigurationDialog.s_nodeName_conditions;
          // An ID outside the Options, Register and About commands falls back to the default page.
          if (menuCommand.CommandID.ID == (int)PkgCmdIDList.buttonIdVDOptions)
          {
              pageName = ConfigurationDialog.s_nodeName_conditions;
          }
          if (menuCommand.CommandID.ID == (int)PkgCmdIDList.buttonIdVDRegister)
          {
              pageName = ConfigurationDialog.s_nodeName_registration;
          }
          if (menuCommand.CommandID.ID == (int)PkgCmdIDList.buttonIdVDAbout)
          {
              pageName = ConfigurationDialog.s_nodeName_about;
          }
          try
          {
              // Errors, including a missing window or license dialog failures, are swallowed so a
              // menu click never raises into the shell.
              MyToolWindow myToolWindow = (MyToolWindow)this.retrieveOrCreateToolWindow();
              DocumentsSolution currentSolution = ((DocumentBar)myToolWindow.Window).getSolution();
              currentSolution.showConfigurationDialog(pageName);
          }
          catch (Exception) { }
      }

      private ToolWindowPane retrieveOrCreateToolWindow()
      {
          // The create flag is true, so a null result or a frame that is still missing means the
          // shell could not create the window at all.
          ToolWindowPane window = this.FindToolWindow(typeof(MyToolWindow), 0, true);
          if ((null == window) || (null == window.Frame))
          {
              // Callers rely on this throw instead of a null return, and each of them wraps the
              // call in a catch.
              throw new NotSupportedException(Resources.CanNotCreateWindow);
          }
          return window;
      }

      /// <summary>
      /// Shows a dummy tool window ans get its height and the hides it
      /// </summary>
      /// <returns>height of the dummy tool window</returns>
      public int showAndHideDummyToolWindowToMeasureCaptionBarHeight()
      {
          int fixedHeight;
          try
          {
              // The dummy window is transient and always floats, so its frame height shows only
              // the caption and border.
              ToolWindowPane window = this.FindToolWindow(typeof(MyDummyToolWindow), 0, true);
              if ((null == window) || (null == window.Frame))
              {
                  throw new NotSupportedException(Resources.CanNotCreateWindow);
              }
              MyDummyToolWindow myDummyToolWindow = (MyDummyToolWindow)window;
              fixedHeight = myDummyToolWindow.measureToolWindowCaptionHeight((IVsWindowFrame)window.Frame);
          }
          catch (Exception)
          {
              // If measuring fails, the system metrics approximate the same height, for example an
              // 18 px caption plus a 1 px border gives 19.
              fixedHeight = System.Windows.Forms.SystemInformation.ToolWindowCaptionHeight + System.Windows.Forms.SystemInformation.BorderSize.Height;
          }
          return fixedHeight;
      }

      private void onDocumentOpening(string documentPath, bool readOnly)
      {
          EnvDTE80.DTE2 applicationObject = (EnvDTE80.DTE2)this.GetService(typeof(EnvDTE.DTE));
          // The count is taken before the new document is added, so zero means this is the first
          // document and the context turns on once.
          if (applicationObject.Documents.Count == 0)
          {
              IVsMonitorSelection monitorSelection = (IVsMonitorSelection)this.GetService(typeof(SVsShellMonitorSelection));
              int active = 0;
              monitorSelection.IsCmdUIContextActive(SelectionEvents.ContextCookie, out active);
              // Setting the context to 1 makes the query-status handler show the commands; the
              // earlier IsCmdUIContextActive result is not used.
              monitorSelection.SetCmdUIContext(SelectionEvents.ContextCookie, 1);
              // Commands in this VD menus will be trigger from now on
          }
      }

      private void onDocumentClosing(EnvDTE.Document d)
      {
          EnvDTE80.DTE2 applicationObject = (EnvDTE80.DTE2)this.GetService(typeof(EnvDTE.DTE));
          // The closing document is still counted, so 1 means the last document is going and the
          // context turns off.
          if (applicationObject.Documents.Count == 1)
          {
              IVsMonitorSelection monitorSelection = (IVsMonitorSelection)this.GetService(typeof(SVsShellMonitorSelection));
              int active = 0;
              monitorSelection.IsCmdUIContextActive(SelectionEvents.ContextCookie, out active);
              monitorSelection.SetCmdUIContext(SelectionEvents.ContextCookie, 0);
              // Commands in this VD menus will not be trigger from now on
          }
      }

      private void showOrHideDocumentBar()
      {
          try
          {
              ToolWindowPane window = retrieveOrCreateToolWindow();
              IVsWindowFrame toolWindowFrame = (IVsWindowFrame)window.Frame;
              // IsVisible returns S_FALSE when hidden and S_OK when shown; any other result, such
              // as a failure code, leaves the window as it is.
              if ((null != toolWindowFrame) && (toolWindowFrame.IsVisible() == VSConstants.S_FALSE))
              {
                  DocumentBar m_documentBar = ((DocumentBar)window.Window);
                  // The bar is shown only when the license check passes; the true argument is
                  // passed through to checkLicense.
                  if (m_documentBar.getSolution().getActivationData().checkLicense(m_documentBar.getSolution(), true))
                  {
                      // ShowNoActivate shows the bar without taking focus from the active editor.
                      ErrorHandler.ThrowOnFailure(toolWindowFrame.ShowNoActivate());
                      EnvDTE80.DTE2 applicationObject = (EnvDTE80.DTE2)this.GetService(typeof(EnvDTE.DTE));
                      // Reinitializing only with open documents avoids building the bar from an
                      // empty document list.
                      if (applicationObject.Documents.Count > 0)
                      {
                          m_documentBar.reinitialize(null);
                      }
                  }
              }
              else if ((null != toolWindowFrame) && (toolWindowFrame.IsVisible() == VSConstants.S_OK))
              {
                  toolWindowFrame.Hide();
              }
          }
          catch (Exception)
          {
          }
      }

      /// <summary>
      /// Retrieves or creates the tool window and sets up its document bar
      /// with a new DocumentsSolution instance.
      /// </summary>
      /// <returns>The DocumentBar of the tool window</returns>
      private DocumentBar createSolutionAndDocumentBar()
      {
          ToolWindowPane myToolWindow = this.retrieveOrCreateToolWindow();
          IVsWindowFrame toolWindowFrame = (IVsWindowFrame)myToolWindow.Frame;
          DocumentBar documentBar = ((DocumentBar)myToolWindow.Window);
          if (documentBar != null)
          {
              // apply modification in case of config upgradation
              documentBar.makeCorrectionToFixedHeights();
          }

          DocumentsSolution documentsSolution = null;
          if (documentBar != null)
          {
              EnvDTE80.DTE2 applicationObject = (EnvDTE80.DTE2)this.GetService(typeof(EnvDTE.DTE));
              OleMenuCommandService mcs = this.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
              documentsSolution = new DocumentsSolution(applicationObject, mcs);

              // set fixed height
              int fixedHeight = this.showAndHideDummyToolWindowToMeasureCaptionBarHeight();

              documentBar.initialize(documentsSolution, fixedHeight);
              ToolWindowEvents toolWindowEvents = new ToolWindowEvents(toolWindowFrame, documentsSolution, documentBar);
              // Registering as ViewHelper makes the frame send show, move and dock notifications
              // to ToolWindowEvents; it must come after initialize so those handlers find a ready
              // bar.
              toolWindowFrame.SetProperty((int)__VSFPROPID.VSFPROPID_ViewHelper, toolWindowEvents);

              // Check for updates
              if (documentsSolution.getConfiguration().m_isCheckForUpdatesAtStartup)
              {
                  // The check runs at every setup while the setting is on; only an out-of-date
                  // response opens the box, and other responses are ignored.
                  CheckerResponse checkerResponse = UpdatesChecker.checkForUpdates();
                  if (checkerResponse.m_type == CheckerResponse.CheckerResponseType.OutOfDate)
                  {
                      UpdatesCheckerBox updatesCheckerBox = new UpdatesCheckerBox(checkerResponse);
                      updatesCheckerBox.Show();
                  }
              }
          }

          return documentBar;
      }

      #region My Package - support for a package specific setting file (.suo)

      #region IVsPersistSolutionOpts

      /// <summary>
      /// Triggered when loading user options
      /// Calls LoadPackageUserOpts when the solution is opened and read the user data file
      /// </summary>
      /// <param name="pPersistence"></param>
      /// <param name="grfLoadOpts"></param>
      /// <returns></returns>
      int IVsPersistSolutionOpts.LoadUserOptions(IVsSolutionPersistence pPersistence, uint grfLoadOpts)
      {
          try
          {
              // The key must match the one tested in ReadUserOptions and WriteUserOptions, or the
              // stored data is never matched.
              pPersistence.LoadPackageUserOpts(this, "VD_Solution");
          }
          finally
          {
              // The persistence object is released even when the load throws, so the COM reference
              // is not leaked.
              Marshal.ReleaseComObject(pPersistence);
          }
          return VSConstants.S_OK;
      }

      /// <summary>
      /// Called when the solution configuration need to be read.
      /// Called when the solution is opened and read user data file
      /// </summary>
      /// <param name="pOptionsStream"></param>
      /// <param name="pszKey"></param>
      /// <returns></returns>
      public int ReadUserOptions(Microsoft.VisualStudio.OLE.Interop.IStream pOptionsStream, string pszKey)
      {
          try
          {
              using (StreamEater stream = new StreamEater(pOptionsStream))
              {
                  // Streams for other keys are ignored and still released in finally.
                  if (pszKey == "VD_Solution")
                  {
                      using (BinaryReader br = new BinaryReader(stream))
                      {
                          // ReadString expects the length-prefixed string written by
                          // BinaryWriter.Write in WriteUserOptions; this pair defines the storage
                          // format.
                          string content = br.ReadString();
                          MyToolWindow myToolWindow = ((MyToolWindow)this.retrieveOrCreateToolWindow());
                          DocumentsSolution documentsSolution = ((DocumentBar)myToolWindow.Window).getSolution();
                          // The solution object is loaded in place through the tool window, so
                          // that window is created here if it does not exist yet.
                          documentsSolution.loadFromXmlString(content);
                      }
                  }
              }
          }
          catch (Exception)
          {
              // Supress all exceptions when attempting to read
          }
          finally
          {
              // The stream is released even after a swallowed read error; a corrupt or empty entry
              // only loses the settings, not the solution load.
              Marshal.ReleaseComObject(pOptionsStream);
          }
          return VSConstants.S_OK;
      }

      /// <summary>
      /// Called when the solution may be saved.
      /// Calls SavePackageUserOpts when the solution is closed and write the user data file
      /// </summary>
      /// <param name="pPersistence"></param>
      /// <returns></returns>
      int IVsPersistSolutionOpts.SaveUserOptions(IVsSolutionPersistence pPersistence)
      {
          try
          {
              // Same key as LoadUserOptions so the shell calls WriteUserOptions with a stream the
              // reader will find.
              pPersistence.SavePackageUserOpts(this, "VD_Solution");
          }
          finally
          {
              Marshal.ReleaseComObject(pPersistence);
          }
          return VSConstants.S_OK;
      }

      /// <summary>
      /// Called when the solution configuration need to be written. (Called when the solution is closed and write user data file)
      /// </summary>
      /// <param name="pOptionsStream"></param>
      /// <param name="pszKey"></param>
      /// <returns></returns>
      int IVsPersistSolutionOpts.WriteUserOptions(Microsoft.VisualStudio.OLE.Interop.IStream pOptionsStream, string pszKey)
      {
          try
          {
              using (StreamEater stream = new StreamEater(pOptionsStream))
              {
                  if (pszKey == "VD_Solution")
                  {
                      using (BinaryWriter bw = new BinaryWriter(stream))
                      {
                          MyToolWindow myToolWindow = ((MyToolWindow)this.retrieveOrCreateToolWindow());
                          DocumentsSolution documentsSolution = ((DocumentBar)myToolWindow.Window).getSolution();
                          // Saving the whole state as one XML string keeps the stored format to a
                          // single length-prefixed entry.
                          string content = documentsSolution.saveToXmlString();
                          bw.Write(content);
                      }
                  }
              }
          }
          catch (Exception)
          {
              // Do nothing
          }
          finally
          {
              // Released on every path; write errors are swallowed, so the saved options may
              // simply be missing.
              Marshal.ReleaseComObject(pOptionsStream);
          }
          return VSConstants.S_OK;
      }

      #endregion
      #endregion
  }
}
