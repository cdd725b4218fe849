/*
 * Gives the shell the document bar as the tool window's content. The constructor creates one
 * DocumentBar, and Window returns that same instance on every request.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;

using VisualDocs.Solution_UI;

namespace VisualDocs.ToolWindow
{
  /// <summary>
  /// The tool window that holds the document bar.
  /// </summary>
  [Guid("d805138c-11b8-43f3-88bb-9f68df0778f3")]
  public class MyToolWindow : ToolWindowPane
  {
    private DocumentBar m_documentBar;

    public MyToolWindow() : base()
    {
      m_documentBar = new DocumentBar();
    }

    public override IWin32Window Window
    {
      get { return m_documentBar; }
    }
  }
}
