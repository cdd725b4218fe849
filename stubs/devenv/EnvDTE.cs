// Stands in for Visual Studio's automation model (EnvDTE, EnvDTE80): only the types and members that
// the package calls. Documents are real files on disk; activating, editing, saving and closing them
// raise the events that Visual Studio raises.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace EnvDTE
{
  public enum vsSaveChanges { vsSaveChangesYes = 1, vsSaveChangesNo = 2, vsSaveChangesPrompt = 3 }

  public interface DTE
  {
    Document ActiveDocument { get; }
    Solution Solution { get; }
    Documents Documents { get; }
    Events Events { get; }
  }

  public delegate void _dispDocumentEvents_DocumentOpeningEventHandler(string DocumentPath, bool ReadOnly);
  public delegate void _dispDocumentEvents_DocumentOpenedEventHandler(Document Document);
  public delegate void _dispDocumentEvents_DocumentClosingEventHandler(Document Document);
  public delegate void _dispDocumentEvents_DocumentSavedEventHandler(Document Document);
  public delegate void _dispWindowEvents_WindowActivatedEventHandler(Window GotFocus, Window LostFocus);
  public delegate void _dispTextEditorEvents_LineChangedEventHandler(TextPoint StartPoint, TextPoint EndPoint, int Hint);
  public delegate void _dispSolutionEvents_QueryCloseSolutionEventHandler(ref bool fCancel);

  public class Project
  {
    public string Name { get; internal set; }
  }

  public class ProjectItem
  {
    public Project ContainingProject { get; internal set; }
  }

  public class Solution
  {
    public string FullName { get; internal set; }
  }

  public class Window
  {
    public Document Document { get; internal set; }
  }

  public class TextDocument
  {
    public Document Parent { get; internal set; }
  }

  public class TextPoint
  {
    public TextDocument Parent { get; internal set; }
  }

  /// <summary>An open file, its text held until it is saved.</summary>
  public class Document
  {
    private static readonly Dictionary<string, string> s_languages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
      { ".cs", "CSharp" }, { ".vb", "Basic" }, { ".c", "C/C++" }, { ".cpp", "C/C++" }, { ".h", "C/C++" }, { ".hpp", "C/C++" },
      { ".xml", "XML" }, { ".xaml", "XAML" }, { ".htm", "HTML" }, { ".html", "HTML" }, { ".css", "CSS" }, { ".js", "JavaScript" }
    };

    internal string m_text;
    internal readonly Window m_window;

    internal Document(DTE dte, string fullName, bool readOnly)
    {
      DTE = dte;
      FullName = System.IO.Path.GetFullPath(fullName);
      ReadOnly = readOnly;
      Saved = true;
      m_text = File.Exists(FullName) ? File.ReadAllText(FullName) : "";
      m_window = new Window { Document = this };
      string language;
      Language = s_languages.TryGetValue(System.IO.Path.GetExtension(FullName), out language) ? language : "Plain Text";
      // Every document gets a project named after the folder that holds its file, even with no
      // solution open; in Visual Studio, ContainingProject is the project the file actually
      // belongs to.
      ProjectItem = new ProjectItem { ContainingProject = new Project { Name = new DirectoryInfo(System.IO.Path.GetDirectoryName(FullName)).Name } };
    }

    public DTE DTE { get; private set; }
    public string FullName { get; private set; }
    public string Name { get { return System.IO.Path.GetFileName(FullName); } }
    /// <summary>The folder, with a trailing separator, as Visual Studio gives it.</summary>
    public string Path { get { return System.IO.Path.GetDirectoryName(FullName) + System.IO.Path.DirectorySeparatorChar; } }
    public bool Saved { get; internal set; }
    public bool ReadOnly { get; private set; }
    public string Language { get; private set; }
    public ProjectItem ProjectItem { get; private set; }

    public void Activate() { ((Devenv.Dte)DTE).activate(this); }

    public void Close(vsSaveChanges save = vsSaveChanges.vsSaveChangesPrompt) { ((Devenv.Dte)DTE).close(this, save); }
  }

  public class Documents : IEnumerable
  {
    internal readonly List<Document> m_list = new List<Document>();

    public int Count { get { return m_list.Count; } }

    /// <summary>By name or full name; throws when there is none.</summary>
    public Document Item(object index)
    {
      // The index must be a string. An integer index, which Visual Studio takes as a 1-based
      // position, throws InvalidCastException here instead.
      string name = (string)index;
      Document d = m_list.Find(x => x.Name == name || x.FullName == name);
      if (d == null) throw new ArgumentException("No open document named " + name);
      return d;
    }

    public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
  }

  public class DocumentEvents
  {
    public event _dispDocumentEvents_DocumentOpeningEventHandler DocumentOpening;
    public event _dispDocumentEvents_DocumentOpenedEventHandler DocumentOpened;
    public event _dispDocumentEvents_DocumentClosingEventHandler DocumentClosing;
    public event _dispDocumentEvents_DocumentSavedEventHandler DocumentSaved;

    internal void raiseOpening(string path, bool readOnly) { Devenv.Dte.raise(DocumentOpening, path, readOnly); }
    internal void raiseOpened(Document d) { Devenv.Dte.raise(DocumentOpened, d); }
    internal void raiseClosing(Document d) { Devenv.Dte.raise(DocumentClosing, d); }
    internal void raiseSaved(Document d) { Devenv.Dte.raise(DocumentSaved, d); }
  }

  public class WindowEvents
  {
    public event _dispWindowEvents_WindowActivatedEventHandler WindowActivated;

    internal void raiseActivated(Window gotFocus, Window lostFocus) { Devenv.Dte.raise(WindowActivated, gotFocus, lostFocus); }
  }

  public class TextEditorEvents
  {
    public event _dispTextEditorEvents_LineChangedEventHandler LineChanged;

    internal void raiseLineChanged(TextPoint start, TextPoint end, int hint) { Devenv.Dte.raise(LineChanged, start, end, hint); }
  }

  public class SolutionEvents
  {
    public event _dispSolutionEvents_QueryCloseSolutionEventHandler QueryCloseSolution;

    /// <summary>True when a handler asked to cancel the close.</summary>
    internal bool raiseQueryClose() { object[] args = { false }; Devenv.Dte.raise(QueryCloseSolution, args); return (bool)args[0]; }
  }

  public class Events
  {
    private readonly DocumentEvents m_documentEvents = new DocumentEvents();
    private readonly WindowEvents m_windowEvents = new WindowEvents();
    private readonly TextEditorEvents m_textEditorEvents = new TextEditorEvents();
    private readonly SolutionEvents m_solutionEvents = new SolutionEvents();

    public DocumentEvents DocumentEvents { get { return m_documentEvents; } }
    public WindowEvents WindowEvents { get { return m_windowEvents; } }
    public TextEditorEvents TextEditorEvents { get { return m_textEditorEvents; } }
    public SolutionEvents SolutionEvents { get { return m_solutionEvents; } }
  }
}

namespace EnvDTE80
{
  public interface DTE2 : EnvDTE.DTE { }
}

namespace Devenv
{
  using EnvDTE;

  /// <summary>The host's automation object: the open documents, the active one and the solution.</summary>
  public class Dte : EnvDTE80.DTE2
  {
    private readonly Documents m_documents = new Documents();
    private readonly Events m_events = new Events();
    private readonly Solution m_solution = new Solution { FullName = "" };

    public Document ActiveDocument { get; private set; }
    public Solution Solution { get { return m_solution; } }
    public Documents Documents { get { return m_documents; } }
    public Events Events { get { return m_events; } }

    /// <summary>Calls each handler in turn; an exception thrown by one is reported and the rest still run,
    /// as at a COM boundary. A ref argument's new value is left in args.</summary>
    internal static void raise(Delegate handlers, params object[] args)
    {
      if (handlers == null) return;
      foreach (Delegate handler in handlers.GetInvocationList())
      {
        try
        {
          handler.DynamicInvoke(args);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
          Console.Error.WriteLine("devenv: handler failed: " + e.InnerException);
        }
      }
    }

    internal void setSolution(string fullName) { m_solution.FullName = fullName; }

    /// <summary>Opens the file, or returns it when it is open already; the new document becomes active.</summary>
    public Document open(string path, bool readOnly = false)
    {
      Document existing = m_documents.m_list.Find(x => x.FullName == Path.GetFullPath(path));
      if (existing != null)
      {
        activate(existing);
        return existing;
      }
      m_events.DocumentEvents.raiseOpening(Path.GetFullPath(path), readOnly);
      Document d = new Document(this, path, readOnly);
      m_documents.m_list.Add(d);
      Console.WriteLine("opened " + d.FullName);
      m_events.DocumentEvents.raiseOpened(d);
      activate(d);
      return d;
    }

    public void activate(Document d)
    {
      Document previous = ActiveDocument;
      ActiveDocument = d;
      Console.WriteLine("activated " + d.Name);
      m_events.WindowEvents.raiseActivated(d.m_window, previous == null ? null : previous.m_window);
    }

    /// <summary>Types in the document's editor, activating it first: the text is appended and the document unsaved.</summary>
    public void type(Document d, string text)
    {
      if (ActiveDocument != d) activate(d);
      d.m_text += text;
      d.Saved = false;
      // Start and end are one shared point that carries only its document, not the edited range
      // Visual Studio reports for the change.
      TextPoint point = new TextPoint { Parent = new TextDocument { Parent = d } };
      m_events.TextEditorEvents.raiseLineChanged(point, point, 0);
    }

    public void save(Document d)
    {
      File.WriteAllText(d.FullName, d.m_text);
      d.Saved = true;
      Console.WriteLine("saved " + d.Name);
      m_events.DocumentEvents.raiseSaved(d);
    }

    /// <summary>Nobody is asked here: vsSaveChangesYes saves first, the others drop the unsaved text.</summary>
    public void close(Document d, vsSaveChanges save)
    {
      if (save == vsSaveChanges.vsSaveChangesYes && !d.Saved) this.save(d);
      m_events.DocumentEvents.raiseClosing(d);
      m_documents.m_list.Remove(d);
      Console.WriteLine("closed " + d.Name);
      if (ActiveDocument == d)
      {
        ActiveDocument = null;
        if (m_documents.Count > 0) activate(m_documents.m_list[m_documents.Count - 1]);
      }
    }
  }
}
