/*
 * Drives the document bar as a user would, by calling its protected mouse and drag handlers
 * through reflection with points worked out from the m_rectangle fields of tabs and document
 * buttons. Results are read from the DTE's documents, the host's last context menu, the lists of
 * pinned and unpinned tabs, the painted pixels, and the float bar's scroll state. One test uses
 * xdotool to send real pointer and keyboard input to the bar.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VisualDocs.Solution;
using VisualDocs.Solution_UI;
using Xunit;
using static VisualDocs.Tests.Private;

namespace VisualDocs.Tests
{
  /// <summary>The document bar driven by the mouse as a user drives it.</summary>
  public class DocumentBarTests
  {
    /// <summary>
    /// Includes NonPublic because OnMouseDown, OnMouseUp and OnDragDrop are protected members of
    /// the controls.
    /// </summary>
    private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    private static void mouse(Control host, string handler, MouseButtons button, Point point)
    {
      // The event is passed straight to the named handler, with a click count of 1 and no wheel
      // delta, so the point is in the host control's client coordinates and no real input is
      // involved.
      host.GetType().GetMethod(handler, Any).Invoke(host, new object[] { new MouseEventArgs(button, 1, point.X, point.Y, 0) });
    }

    private static void click(Control host, Point point, MouseButtons button = MouseButtons.Left)
    {
      // Down and up at the same point in one UI call make one click.
      Ui.run(() =>
      {
        mouse(host, "OnMouseDown", button, point);
        mouse(host, "OnMouseUp", button, point);
      });
    }

    private static DocumentGroupControl groupControl(Control host, string label)
    {
      DocumentGroupContainer container = field<DocumentGroupContainer>(host, "m_documentGroupContainer");
      return container.getDocumentGroupControls().Cast<DocumentGroupControl>().First(c => c.getDocumentGroup().getLabel() == label);
    }

    /// <summary>The middle of a document's button, or of the tab's label when no document is named.</summary>
    private static Point spot(Control host, string tab, string document = null)
    {
      DocumentGroupControl group = groupControl(host, tab);
      // A point 3 pixels in from the tab's top-left corner lands on its label.
      if (document == null) return group.m_rectangle.Location + new Size(3, 3);
      object control = group.getDocumentControlList().Cast<object>().First(c => ((OpenDocument)c.GetType().GetMethod("getOpenDocument").Invoke(c, null)).getLabel() == document);
      Rectangle r = field<Rectangle>(control, "m_rectangle");
      // The button's rectangle is relative to its tab, so the tab's location is added before
      // moving to the centre: tab at (100,0) and button (10,20,40,16) give (130,28).
      return group.m_rectangle.Location + (Size)r.Location + new Size(r.Width / 2, r.Height / 2);
    }

    /// <summary>The pin button (offset 33) or the close button (offset 17) of a tab.</summary>
    private static Point button(Control host, string tab, int offsetFromRight)
    {
      Rectangle r = groupControl(host, tab).m_rectangle;
      // For example, a tab whose right edge is at 200 gives x 174 for the pin button and x 190 for
      // the close button, 9 pixels below its top.
      return new Point(r.Right - offsetFromRight + 7, r.Top + 9);
    }

    private static Control part(TestHost t, string name)
    {
      return field<Control>(t.Bar, name);
    }

    [Fact]
    public void clicksActivateDocumentsAndTabsPinAndCloseAndOpenMenus()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        t.open("atest.cs");
        t.open("b.cs");
        Control floatBar = part(t, "m_floatBar");
        // In tab "a", atest.cs carries the document label "test.cs".
        click(floatBar, spot(floatBar, "a", "test.cs"));
        Assert.Equal("atest.cs", t.Host.Dte.ActiveDocument.Name);
        click(floatBar, spot(floatBar, "b", "cs"));
        Assert.Equal("b.cs", t.Host.Dte.ActiveDocument.Name);
        // Clicking tab a's label brings back atest.cs, the document of that tab that was active
        // most recently, not a.cs.
        click(floatBar, spot(floatBar, "a"));
        Assert.Equal("atest.cs", t.Host.Dte.ActiveDocument.Name);

        click(floatBar, spot(floatBar, "b"), MouseButtons.Right);
        Assert.Equal(new[] { "Save", "Close" }, t.Host.LastContextMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
        // Each menu is closed so that LastContextMenu holds the menu from the next right-click.
        Ui.run(() => t.Host.LastContextMenu.Close());
        // A right-click near the bar's right end, not on a tab's label, gives the bar's own menu.
        click(floatBar, new Point(floatBar.Width - 40, 2), MouseButtons.Right);
        Assert.Equal(new[] { "Show/Hide Document Bar", "Options...", "Register...", "About..." }, t.Host.LastContextMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
        Ui.run(() => t.Host.LastContextMenu.Close());

        click(floatBar, button(floatBar, "a", 33));
        Assert.Equal(new[] { "a" }, t.tabs(true));
        Control pinBoard = part(t, "m_pinBoard");
        // The same pin button on the pin board unpins the tab, leaving no pinned tabs.
        click(pinBoard, button(pinBoard, "a", 33));
        Assert.Empty(t.tabs(true));
        click(floatBar, button(floatBar, "a", 17));
        // The close button closes the whole tab, both a.cs and atest.cs.
        Assert.Equal(new[] { "b.cs" }, t.Host.Dte.Documents.Cast<EnvDTE.Document>().Select(d => d.Name));
      }
    }

    /// <summary>Whether a pixel of the rectangle has about the colour of a label.</summary>
    private static bool inked(Bitmap bitmap, Rectangle r, Color label)
    {
      for (int x = r.Left; x < r.Right; x++)
        for (int y = r.Top; y < r.Bottom; y++)
        {
          Color c = bitmap.GetPixel(x, y);
          // The three channel differences are summed; for example, label (0,0,0) and pixel
          // (40,40,30) give 110, which counts as ink.
          if (Math.Abs(c.R - label.R) + Math.Abs(c.G - label.G) + Math.Abs(c.B - label.B) < 120) return true;
        }
      return false;
    }

    [Fact]
    public void labelsArePaintedInsideTheirTabAndDocument()
    {
      using (TestHost t = new TestHost())
      {
        foreach (string name in new[] { "A.cs", "A.Designer.cs", "B.cs", "C.txt" }) t.open(name);
        Control floatBar = part(t, "m_floatBar");
        DocumentGroupControl b = groupControl(floatBar, "B");
        object document = b.getDocumentControlList()[0];
        Rectangle tab = b.m_rectangle, documentRectangle = field<Rectangle>(document, "m_rectangle");
        // Moves the button's rectangle from tab coordinates into float bar coordinates, so it
        // matches the bitmap.
        documentRectangle.Offset(tab.Location);
        using (Bitmap bitmap = new Bitmap(floatBar.Width, floatBar.Height))
        {
          Ui.run(() =>
          {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
              g.Clear(Color.Magenta);
              b.paint(new PaintEventArgs(g, floatBar.ClientRectangle), 255);
            }
          });
          Color tabLabel = field<Configuration.DocumentGroupVisualizationPropertySet>(b, "m_visualization").m_labelColor;
          Color documentLabel = field<Configuration.DocumentVisualizationPropertySet>(document, "m_visualization").m_labelColor;
          // The strip of the tab above its document button is where the tab label is painted.
          Assert.True(inked(bitmap, new Rectangle(tab.Left, tab.Top, tab.Width, documentRectangle.Top - tab.Top), tabLabel));
          Assert.True(inked(bitmap, documentRectangle, documentLabel));
          // Only tab B is painted, so label-coloured ink to the right of its edge would mean its
          // text was not clipped to the tab.
          Rectangle pastRightEdge = new Rectangle(tab.Right, 0, bitmap.Width - tab.Right, bitmap.Height);
          Assert.False(inked(bitmap, pastRightEdge, tabLabel) || inked(bitmap, pastRightEdge, documentLabel));
        }
      }
    }

    [Fact]
    public void droppingATabOnThePinBoardPinsIt()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        t.open("b.cs");
        Control floatBar = part(t, "m_floatBar"), pinBoard = part(t, "m_pinBoard");
        Ui.run(() =>
        {
          Point screen = pinBoard.PointToScreen(new Point(5, 5));
          // The dragged DocumentGroupControl travels in the DataObject, and the drop point is
          // given in screen coordinates, as drag events use.
          DragEventArgs drop = new DragEventArgs(new DataObject(groupControl(floatBar, "b")), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
          pinBoard.GetType().GetMethod("OnDragDrop", Any).Invoke(pinBoard, new object[] { drop });
        });
        Assert.Equal(new[] { "b" }, t.tabs(true));
        Assert.Equal(new[] { "a" }, t.tabs(false));
      }
    }

    private static string[] visibleTabs(Control floatBar)
    {
      DocumentGroupContainer container = field<DocumentGroupContainer>(floatBar, "m_documentGroupContainer");
      // The container holds only the tabs laid out in view, so this lists the visible tabs from
      // left to right.
      return Ui.run(() => container.getDocumentGroupControls().Cast<DocumentGroupControl>().Select(c => c.getDocumentGroup().getLabel()).ToArray());
    }

    [Fact]
    public void theFloatBarScrollsAndBringsTheActivatedTabIntoView()
    {
      using (TestHost t = new TestHost())
      {
        string[] names = Enumerable.Range(0, 12).Select(i => "LongDocumentName" + i).ToArray();
        foreach (string name in names) t.open(name + ".cs");
        Control floatBar = part(t, "m_floatBar"), scrollBar = part(t, "m_floatBarScrollBar");
        string[] visible = visibleTabs(floatBar);
        // Twelve long names do not all fit, and the last one opened is in view at the right end.
        Assert.InRange(visible.Length, 1, names.Length - 1);
        Assert.Equal(names[11], visible.Last());

        Rectangle left = field<Rectangle>(field<object>(scrollBar, "m_scrollLeftButton"), "m_rectangle");
        click(scrollBar, left.Location + new Size(2, 2));
        // One click on scroll-left brings in the tab just before the one that was first.
        Assert.Equal(names[Array.IndexOf(names, visible[0]) - 1], visibleTabs(floatBar)[0]);

        Ui.run(() => t.Host.Dte.Documents.Item(names[0] + ".cs").Activate());
        // In the default mode, activating a tab off the left edge scrolls it to the first place,
        // and one off the right edge scrolls it to the last.
        Assert.Equal(names[0], visibleTabs(floatBar)[0]);
        Ui.run(() => t.Host.Dte.Documents.Item(names[11] + ".cs").Activate());
        Assert.Equal(names[11], visibleTabs(floatBar).Last());

        t.Solution.getConfiguration().m_whenActivating = Configuration.Configuration.WhenActivating.MOVEITINTOVIEW;
        string[] before = visibleTabs(floatBar);
        Ui.run(() => t.Host.Dte.Documents.Item(names[0] + ".cs").Activate());
        // MOVEITINTOVIEW moves the tab instead of scrolling: names[0] now stands just before the
        // tab that was first, in view and in the unpinned order.
        Assert.Equal(new[] { names[0], before[0] }, visibleTabs(floatBar).Take(2));
        Assert.Equal(names[0], t.tabs(false)[Array.IndexOf(t.tabs(false), before[0]) - 1]);

        // Scrolled to a last tab that is wider than the whole strip, it stands at the left edge.
        t.Solution.getConfiguration().m_whenActivating = Configuration.Configuration.WhenActivating.SCROLLTOIT;
        Ui.run(() => field<Form>(t.ToolWindow.Frame, "m_form").Width = 150);
        Ui.run(() => t.Host.Dte.Documents.Item(t.tabs(false).Last() + ".cs").Activate());
        // At width 150 the last tab is wider than the strip, and scrolling to it makes it the
        // leftmost tab, index 11 of 12.
        Assert.Equal(names.Length - 1, ((FloatBar)floatBar).m_leftMostDocumentGroupIndex);
        Ui.run(() => field<Form>(t.ToolWindow.Frame, "m_form").Width = 700);

        Ui.run(() => t.Bar.handleDocListButtonClick(null, EventArgs.Empty));
        Form expanded = field<Form>(scrollBar, "m_expandedFloatBarWindow");
        Assert.True(expanded.Visible);
        // The document list button opens the expanded window, which lays out all 12 tabs.
        Assert.Equal(names.Length, field<DocumentGroupContainer>(expanded, "m_documentGroupContainer").count());
      }
    }

    [Fact]
    public void collapsingTheCaptionBarRaisesTheBarOverIt()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        Form carrier = field<Form>(t.Bar, "m_carrier");
        int captionHeight = field<int>(t.Bar, "m_captionHeight");
        Assert.True(captionHeight > 0);
        // While the caption is shown, the carrier is exactly as high as the bar.
        Assert.Equal(t.Bar.Height, carrier.Height);
        Ui.run(() => t.Bar.collapseCaptionBarPictureBox_MouseClick(null, EventArgs.Empty));
        Assert.True(t.Solution.getConfiguration().m_isCaptionBarCollapsed);
        // Collapsing adds the caption's height to the carrier; for example, bar 40 and caption 20
        // give 60.
        Assert.Equal(t.Bar.Height + captionHeight, carrier.Height);
      }
    }

    /// <summary>Clicks the float bar and types on the real (virtual) keyboard.</summary>
    private static void typeWithAlt(Control floatBar, string keys)
    {
      // A point near the bar's right end, in screen coordinates; xdotool moves the real pointer
      // there and clicks so the bar gets keyboard focus.
      Point point = Ui.run(() => floatBar.PointToScreen(new Point(floatBar.Width - 60, 3)));
      System.Diagnostics.Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1").WaitForExit();
      Ui.settle();
      // Alt is held down while the letters are typed, then released; WaitForExit makes each
      // xdotool step finish before the next one starts.
      System.Diagnostics.Process.Start("xdotool", "keydown alt type --delay 30 " + keys).WaitForExit();
      System.Diagnostics.Process.Start("xdotool", "keyup alt").WaitForExit();
      Ui.settle();
    }

    [Fact]
    public void altDebugOnTheFloatBarSwitchesTheDebugOutputPaneOnAndAltNodebugOff()
    {
      using (TestHost t = new TestHost())
      {
        t.open("a.cs");
        Control floatBar = part(t, "m_floatBar");
        System.IO.StringWriter pane = new System.IO.StringWriter();
        System.IO.TextWriter standardOutput = Console.Out;
        // Console output is redirected into a StringWriter so the debug messages can be read; the
        // finally block restores it.
        Console.SetOut(pane);
        try
        {
          typeWithAlt(floatBar, "debug");
          Assert.Contains("Debug output enabled", pane.ToString());
          typeWithAlt(floatBar, "nodebug");
          int length = pane.ToString().Length;
          Ui.run(() => t.Bar.reinitialize());
          // After "nodebug", reinitialize writes nothing further, so the captured text keeps the
          // same length.
          Assert.Equal(length, pane.ToString().Length);
        }
        finally
        {
          Console.SetOut(standardOutput);
        }
      }
    }
  }
}
