using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devenv;
using EnvDTE;
using VisualDocs.Info;
using VisualDocs.Solution;
using VisualDocs.Solution_UI;
using VisualDocs.ToolWindow;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VisualDocs.Tests
{
  /// <summary>Reads a field of the package's controls that the tests look into.</summary>
  public static class Private
  {
    public static T field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
    }
  }

  /// <summary>One UI thread with a message loop for all tests, as the host has.</summary>
  public static class Ui
  {
    private static readonly Control s_invoker;

    static Ui()
    {
      ManualResetEvent ready = new ManualResetEvent(false);
      Control invoker = null;
      System.Threading.Thread thread = new System.Threading.Thread(() =>
      {
        invoker = new Control();
        invoker.CreateControl();
        ready.Set();
        Application.Run();
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.IsBackground = true;
      thread.Start();
      ready.WaitOne();
      s_invoker = invoker;
    }

    public static void run(Action action)
    {
      s_invoker.Invoke(action);
    }

    public static T run<T>(Func<T> function)
    {
      return (T)s_invoker.Invoke(function);
    }

    /// <summary>Lets the UI thread handle what is queued (timers, invokes from the bar's worker).</summary>
    public static void settle(int milliseconds = 300)
    {
      System.Threading.Thread.Sleep(milliseconds);
      run(() => Application.DoEvents());
    }
  }

  /// <summary>
  /// The host stand-in with the package loaded on a solution in a fresh folder, the local application
  /// data folder among it. Licensed unless asked otherwise: the test sets the solution's activation data
  /// itself. Modal windows (message boxes, dialogs) are closed as they open and their captions recorded.
  /// </summary>
  public sealed class TestHost : IDisposable
  {
    public readonly string Folder;
    public readonly List<string> Modals = new List<string>();
    /// <summary>Looks at a modal window, shown, before it is closed.</summary>
    public Action<Form> OnModal;
    public Host Host;
    private readonly System.Windows.Forms.Timer m_modalCloser;

    public TestHost(bool licensed = true)
    {
      Folder = Path.Combine(Path.GetTempPath(), "visualdocs-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Folder);
      Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "appdata"));
      m_modalCloser = Ui.run(() =>
      {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
          foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
          {
            Modals.Add(form.GetType().Name + ": " + form.Text);
            if (OnModal != null) OnModal(form);
            form.Close();
          }
        };
        timer.Start();
        Host = new Host();
        Host.openSolution(Path.Combine(Folder, "Test.sln"));
        Host.loadPackage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualDocs.dll"));
        if (licensed) license(ActivationData.LicenseType.Premium);
        return timer;
      });
    }

    public void license(ActivationData.LicenseType type, int daysLeft = 365)
    {
      ActivationData activationData = Solution.getActivationData();
      activationData.m_licenseType = type;
      activationData.m_expirationDate = DateTime.Today.AddDays(daysLeft);
    }

    public MyToolWindow ToolWindow { get { return (MyToolWindow)Host.Package.FindToolWindow(typeof(MyToolWindow), 0, false); } }
    public DocumentBar Bar { get { return (DocumentBar)ToolWindow.Window; } }
    public DocumentsSolution Solution { get { return Bar.getSolution(); } }
    public bool BarVisible { get { return Ui.run(() => ((Host.ToolWindowFrame)ToolWindow.Frame).IsVisible() == 0); } }

    /// <summary>Writes the file (when new) in the test folder and opens it.</summary>
    public Document open(string name, string text = "text", bool readOnly = false)
    {
      string path = Path.Combine(Folder, name);
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      if (!File.Exists(path)) File.WriteAllText(path, text);
      return Ui.run(() => Host.Dte.open(path, readOnly));
    }

    /// <summary>Labels of the tabs: pinned ones, then floating ones.</summary>
    public string[] tabs(bool pinned)
    {
      return Ui.run(() => (pinned ? Solution.getPinnedDocumentGroups() : Solution.getFloatingDocumentGroups())
        .Cast<DocumentGroup>().Select(g => g.getLabel()).ToArray());
    }

    public DocumentGroup tab(string label)
    {
      return Ui.run(() => Solution.getPinnedDocumentGroups().Cast<DocumentGroup>()
        .Concat(Solution.getFloatingDocumentGroups().Cast<DocumentGroup>()).First(g => g.getLabel() == label));
    }

    public void Dispose()
    {
      Ui.run(() =>
      {
        Host.shutDown();
        m_modalCloser.Dispose();
        // Forms the package made beside its tool window (the expanded float bar, message boxes) go too.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
      });
      Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
      try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
  }
}
