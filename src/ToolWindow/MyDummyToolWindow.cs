using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace VisualDocs.ToolWindow
{
  /// <summary>
  /// An empty, transient tool window, shown for a moment to measure the caption bar and border that
  /// the shell puts around a floating tool window.
  /// </summary>
  [Guid("b63d615d-bcaa-4c83-9191-70bf883540d6")]
  public class MyDummyToolWindow : ToolWindowPane
  {
    private UserControl m_emptyPane;

    public MyDummyToolWindow() : base()
    {
      m_emptyPane = new UserControl();
    }

    public override IWin32Window Window
    {
      get { return m_emptyPane; }
    }

    /// <summary>
    /// Shows the frame, takes its height less the empty pane's, and hides it again.
    /// </summary>
    /// <returns>height of the caption bar and border</returns>
    public int measureToolWindowCaptionHeight(IVsWindowFrame frame)
    {
      ErrorHandler.ThrowOnFailure(frame.Show());
      Guid relativeTo;
      int x, y, width, height;
      ErrorHandler.ThrowOnFailure(frame.GetFramePos(new VSSETFRAMEPOS[1], out relativeTo, out x, out y, out width, out height));
      int captionHeight = height - m_emptyPane.Height;
      frame.Hide();
      return captionHeight;
    }
  }
}
