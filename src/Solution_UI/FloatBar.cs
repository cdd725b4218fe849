/*
 * Draws a horizontal strip of the solution's floating document groups, showing only the run of
 * groups that fits beside a drop-down list button. initialize stores the solution and resets the
 * scroll state, then initializeDocuments rebuilds the group controls inside a
 * DocumentGroupContainer; scrollLeft and scrollRight move the left index by one and rebuild again.
 * The visible run is kept as a left and right index into the solution's floating-group list,
 * worked out from pixel widths by two helper methods. Paint, mouse and drag events go on to the
 * container and the button, and letter sequences typed with Alt held switch debug output.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VisualDocs.Configuration;
using VisualDocs.HelperClasses;
using VisualDocs.Solution;

namespace VisualDocs.Solution_UI
{
    public class FloatBar : UserControl
    {
      /// <summary>
      /// Pixel gap between neighbouring group controls; the two margins below are the offset of the
      /// first control from the top-left corner.
      /// </summary>
      private static int DOCGROUPCONTROL_HORIZONTALSPACE = 2;
      private static int DOCGROUPCONTROL_HORIZONTALSTARTMARGIN = 1;
      private static int DOCGROUPCONTROL_VERTICALSTARTMARGIN = 1;


      private DocumentsSolution    m_solution                 = null;
      private DocumentBar          m_documentBar              = null;
      private DocumentGroupContainer    m_documentGroupContainer   = null;
      private PaintedIconButton    m_docListButton            = null;
      /// <summary>
      /// Inclusive range of the visible groups in the solution's floating-group list; -1 means no
      /// group is shown.
      /// </summary>
      public  int                  m_leftMostDocumentGroupIndex  = -1;
      public  int                  m_rightMostDocumentGroupIndex = -1;
      /// <summary>
      /// The group at the left index and the list length seen by the last rebuild, kept so the next
      /// rebuild can tell whether the list shifted under the left index.
      /// </summary>
      private DocumentGroup        m_leftMostDocumentGroup       = null;
      private int                  m_nOfFloatingDocumentGroups   = 0;

      
      private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// Letters and digits typed while Alt is held, matched by OnKeyDown against the debug command
      /// words.
      /// </summary>
      private StringBuilder _pressedKeys = new StringBuilder();



      public FloatBar(DocumentBar documentBar)
      {
        m_documentBar = documentBar;

        InitializeComponent();
        
        // Set after InitializeComponent so it overrides the designer's fixed size.
        this.Dock = System.Windows.Forms.DockStyle.Fill;
      }



      /// <summary>
      /// Must run before painting or scrolling, because it supplies the solution and creates the
      /// container that initializeDocuments fills.
      /// </summary>
      public void initialize(DocumentsSolution solution)
      {
        m_solution = solution;
        m_documentGroupContainer = new DocumentGroupContainer(this, solution);
        m_leftMostDocumentGroupIndex = -1;
        m_rightMostDocumentGroupIndex = -1;
        m_leftMostDocumentGroup = null;
        m_nOfFloatingDocumentGroups = 0;        

        initializeDocuments();
      }



      /// <summary>
      /// Given a left index, returns the last index whose group still fits in the usable width.
      /// Example: width 300 and a button 18 wide leave 276; with three groups 100 wide from index
      /// 0, the running total goes 1, 103, 205, and 205 + 100 = 305 overflows, so index 2 - 1 = 1
      /// is returned.
      /// </summary>
      private int getRightIndexForLeftIndex(int leftMostDocumentGroupIndex)
      {
        if (leftMostDocumentGroupIndex == -1)
          return -1;

        int     totalWidth = DOCGROUPCONTROL_HORIZONTALSTARTMARGIN;
        ArrayList documentGroups = m_solution.getFloatingDocumentGroups().GetRange(leftMostDocumentGroupIndex, m_solution.getFloatingDocumentGroups().Count - leftMostDocumentGroupIndex);
        int     rightMostDocumentGroupIndex = -1;
        // The usable width leaves out the list button and 6 more pixels of slack.
        int     width = this.Width - m_docListButton.m_rectangle.Width - 6;

        
        for (int i = 0; i < documentGroups.Count; i++)
        {
          DocumentGroup documentGroup = (DocumentGroup)documentGroups[i];
          int    size = DocumentGroupControl.determineWidth(documentGroup);
          
          // first check: if it even fits for itself in this case
          if (totalWidth + size > width)
            // if it didn't fit, then the maximum reachable index is the one prior to this one
          {
            // If the group at the left index itself does not fit, this gives left - 1, and
            // initializeDocuments then draws nothing.
            rightMostDocumentGroupIndex = m_solution.getFloatingDocumentGroups().IndexOf(documentGroup) - 1;
            break;
          }
          else
            totalWidth += size + DOCGROUPCONTROL_HORIZONTALSPACE;
        }

        // -1 here means no group overflowed, so the run reaches to the end of the list.
        if (rightMostDocumentGroupIndex == -1)
          rightMostDocumentGroupIndex = m_solution.getFloatingDocumentGroups().Count - 1;
        
        return rightMostDocumentGroupIndex;

      }



      /// <summary>
      /// Mirrors getRightIndexForLeftIndex. It walks backward from the right index, taking each
      /// group's width off the usable width, and stops at the first group that would push the
      /// remaining room below the start margin. The left index is the one after it, or 0 if all
      /// fit. When that group is the last one, the left index stays on it, within the list.
      /// </summary>
      private int getLeftIndexForRightIndex(int rightMostDocumentGroupIndex)
      {
        if (rightMostDocumentGroupIndex == -1)
          return -1;

        // Starts from the full usable width, the same as getRightIndexForLeftIndex. Example: 276
        // pixels, groups 100 wide, right index 2: 276 leaves 174, then 72, and 72 - 100 falls
        // below 1 at index 0, so the left index is 1.
        int remainingWidth = this.Width - m_docListButton.m_rectangle.Width - 6;
        
        ArrayList documentGroups   = m_solution.getFloatingDocumentGroups().GetRange(0, rightMostDocumentGroupIndex + 1);
        int  leftMostDocumentGroupIndex = -1;

        for (int i = documentGroups.Count - 1; i >= 0; i--)
        {
          DocumentGroup documentGroup     = (DocumentGroup)documentGroups[i];
          int    size      = DocumentGroupControl.determineWidth(documentGroup);
          
          
          // first check: if it even fits for itself in this case
          // second check: if all documentgroups except for this one would fit in
          if (remainingWidth - size < DOCGROUPCONTROL_HORIZONTALSTARTMARGIN)
          {
            leftMostDocumentGroupIndex = Math.Min(m_solution.getFloatingDocumentGroups().IndexOf(documentGroup) + 1, m_solution.getFloatingDocumentGroups().Count - 1);
            break;
          }
          else
            remainingWidth = remainingWidth - size - DOCGROUPCONTROL_HORIZONTALSPACE;
        }

        if (leftMostDocumentGroupIndex == -1)
          leftMostDocumentGroupIndex = 0;

        return leftMostDocumentGroupIndex;
      }



      /// <summary>
      /// Rebuilds the strip: recreates the list button and all group controls from the solution's
      /// floating groups. If a group is given, it is brought into view by scrolling or by moving it
      /// in the list, depending on the configuration. With the MOVEITINTOVIEW setting, the shared
      /// group list itself is reordered.
      /// </summary>
      public void initializeDocuments(DocumentGroup docGroupToPutInSight = null)
      {

        DebugOutput.write("FloatBar.initializeDocuments", true, false);
        DebugOutput.incrementIndentation();

        Configuration.Configuration   conf = m_solution.getConfiguration();

        // The button is rebuilt on every call: 18 by 18, 3 pixels in from the bottom-right corner,
        // with its click handled by the document bar.
        m_docListButton = new PaintedIconButton(VisualDocs.Properties.Resources.dropdown_16, this);
        m_docListButton.m_rectangle.Location   = new System.Drawing.Point(this.Width - 18 - 3, this.Height - 18 - 3);
        m_docListButton.m_rectangle.Size       = new System.Drawing.Size(18, 18);
        m_docListButton.IconClick += new PaintedIconButton.IconClickEventHandler(m_documentBar.handleDocListButtonClick);
        
        // All group controls are rebuilt from scratch below.
        m_documentGroupContainer.clear();

        ArrayList floatingDocumentGroups = m_solution.getFloatingDocumentGroups();


        // update indexes
        if (floatingDocumentGroups.Count != m_nOfFloatingDocumentGroups          && 
            m_leftMostDocumentGroup != null                                      &&
            m_solution.getFloatingDocumentGroups().Contains(m_leftMostDocumentGroup))
        {
          if (m_solution.getFloatingDocumentGroups().IndexOf(m_leftMostDocumentGroup) == m_leftMostDocumentGroupIndex + 1)
          {
            m_leftMostDocumentGroupIndex++;
          }
          else if (m_solution.getFloatingDocumentGroups().IndexOf(m_leftMostDocumentGroup) == m_leftMostDocumentGroupIndex - 1)
          {
            m_leftMostDocumentGroupIndex--;
          }
        }

        // Clamps to the last index; an empty list gives -1 here, and a -1 index on a non-empty
        // list restarts at 0.
        m_leftMostDocumentGroupIndex = Math.Min(m_leftMostDocumentGroupIndex, floatingDocumentGroups.Count - 1);
        if (m_leftMostDocumentGroupIndex == -1 && floatingDocumentGroups.Count > 0)
          m_leftMostDocumentGroupIndex = 0;

        m_rightMostDocumentGroupIndex = getRightIndexForLeftIndex(m_leftMostDocumentGroupIndex);

        int docGroupIndex = -1;

        if (docGroupToPutInSight != null)
          docGroupIndex = floatingDocumentGroups.IndexOf(docGroupToPutInSight);

        if (docGroupIndex >= 0)
        {
          if (docGroupIndex < m_leftMostDocumentGroupIndex || docGroupIndex > m_rightMostDocumentGroupIndex)
          {
            if (docGroupIndex < m_leftMostDocumentGroupIndex)
            {
              if (conf.m_whenActivating == Configuration.Configuration.WhenActivating.SCROLLTOIT)
              {
                // Scrolling left makes the target the first visible group.
                m_leftMostDocumentGroupIndex = docGroupIndex;
                m_rightMostDocumentGroupIndex = getRightIndexForLeftIndex(m_leftMostDocumentGroupIndex);
              }
              else if (conf.m_whenActivating == Configuration.Configuration.WhenActivating.MOVEITINTOVIEW)
              {
                // The target sits before the left index, so removing it shifts the visible groups
                // down by one. Example: [A,B,C,D,E] with left 3 (D) and target B becomes
                // [A,C,B,D,E], and left 2 now points at B, just before D.
                floatingDocumentGroups.Remove(docGroupToPutInSight);
                floatingDocumentGroups.Insert(m_leftMostDocumentGroupIndex - 1, docGroupToPutInSight);
                m_leftMostDocumentGroupIndex--;
                docGroupIndex = m_leftMostDocumentGroupIndex;

                m_rightMostDocumentGroupIndex = getRightIndexForLeftIndex(m_leftMostDocumentGroupIndex);
              }
            }
            else if (docGroupIndex > m_rightMostDocumentGroupIndex)
            {
              if (conf.m_whenActivating == Configuration.Configuration.WhenActivating.SCROLLTOIT)
              {
                // Scrolling right places the target as far right as it fits, then extends the run
                // again from the new left index.
                m_leftMostDocumentGroupIndex = getLeftIndexForRightIndex(docGroupIndex);
                m_rightMostDocumentGroupIndex = getRightIndexForLeftIndex(m_leftMostDocumentGroupIndex);
              }
              else if (conf.m_whenActivating == Configuration.Configuration.WhenActivating.MOVEITINTOVIEW)
              {
                // Inserts the target just after the last visible group. If the target is wider
                // than what was there and the run shrinks, the loop moves it back to the new right
                // index until it lies within the run.
                floatingDocumentGroups.Remove(docGroupToPutInSight);
                floatingDocumentGroups.Insert(m_rightMostDocumentGroupIndex + 1, docGroupToPutInSight);
                docGroupIndex = m_rightMostDocumentGroupIndex + 1;
                while ((m_rightMostDocumentGroupIndex = getRightIndexForLeftIndex(m_leftMostDocumentGroupIndex)) < docGroupIndex)
                {
                  floatingDocumentGroups.Remove(docGroupToPutInSight);
                  floatingDocumentGroups.Insert(m_rightMostDocumentGroupIndex, docGroupToPutInSight);
                  docGroupIndex = m_rightMostDocumentGroupIndex;
                }
              }
            }
          }
        }


        // Skipped when the list is empty or the first group does not fit; the height and button
        // position then stay as they were.
        if (m_leftMostDocumentGroupIndex >= 0 && m_rightMostDocumentGroupIndex >= m_leftMostDocumentGroupIndex)
        {
          // Controls are laid out left to right from the start margin, each at its own width with
          // the fixed gap between them, and all share one top edge.
          Point point = new Point(DOCGROUPCONTROL_HORIZONTALSTARTMARGIN, DOCGROUPCONTROL_VERTICALSTARTMARGIN);
          ArrayList documentGroupsToDraw = floatingDocumentGroups.GetRange(m_leftMostDocumentGroupIndex, m_rightMostDocumentGroupIndex - m_leftMostDocumentGroupIndex + 1);

          int tallestDocumentGroup = 0;
          
          foreach (DocumentGroup documentGroup in documentGroupsToDraw)
          {
            int  size   = DocumentGroupControl.determineWidth(documentGroup);

            int  height = DocumentGroupControl.determineHeight(documentGroup);

            Size groupSize = new Size(size, height);

            tallestDocumentGroup = Math.Max(tallestDocumentGroup, height);

            System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(point, groupSize);

            DocumentGroupControl docGroupControl = new DocumentGroupControl(documentGroup, false, rectangle, this, m_documentGroupContainer.m_toolTip);

            m_documentGroupContainer.addDocumentGroupControl(docGroupControl);

            point.X += size + DOCGROUPCONTROL_HORIZONTALSPACE;
          }

          // The bar's height follows the tallest visible group plus 2 pixels.
          this.Height = tallestDocumentGroup + 2;

          // A short bar centres the button vertically; a taller one keeps it at the bottom-right
          // corner.
          if (this.Height < 24)
          {
            m_docListButton.m_rectangle.Location = new System.Drawing.Point(this.Width - 20, (this.Height - 18)/2);
          }
          else
          {
            m_docListButton.m_rectangle.Location = new System.Drawing.Point(this.Width - 18 - 3, this.Height - 18 - 3);
          }
        }


        // Remembered only for a left index above 0, so at index 0 the shift check in the next
        // rebuild does not run.
        if (m_leftMostDocumentGroupIndex > 0)
          m_leftMostDocumentGroup = (DocumentGroup)floatingDocumentGroups[m_leftMostDocumentGroupIndex];
        else
          m_leftMostDocumentGroup = null;
        
        m_nOfFloatingDocumentGroups = floatingDocumentGroups.Count;

        // Repaints this control only, not child controls.
        this.Invalidate(false);
        DebugOutput.decrementIndentation();
      }



      /// <summary>
      /// Moves by one group and lets the rebuild work out the new right index.
      /// </summary>
      public void scrollLeft()
      {
        if (m_leftMostDocumentGroupIndex > 0)
          m_leftMostDocumentGroupIndex--;
        
        initializeDocuments();
      }



      public void scrollRight()
      {
        // The left index can advance up to the last group even when every group already fits.
        if (m_leftMostDocumentGroupIndex < m_solution.getFloatingDocumentGroups().Count - 1)
          m_leftMostDocumentGroupIndex++;

        initializeDocuments();
      }



      protected override void OnPaint(PaintEventArgs e)
      {
        base.OnPaint(e);

        // Nothing is painted until initialize has supplied a solution.
        if (m_solution == null)
          return;

        DebugOutput.write("FloatBar.OnPaint", true, false);

        Configuration.Configuration   conf = m_solution.getConfiguration();

        Graphics g = e.Graphics;

        // A new brush is made on every paint, sized from the width and the pin-board height plus
        // this bar's height, and disposed once the background is filled.
        Brush brush = conf.m_wallPaper.getBrush(this.Width, m_documentBar.getPinBoardHeight() + this.Height, m_documentBar.getPinBoardHeight());
        g.FillRectangle(brush, 0, 0, this.Width, this.Height);
        brush.Dispose();

        // Groups are painted before the list button so the button stays on top.
        m_documentGroupContainer.paint(e);

        m_docListButton.paint(e);
      }



      protected override void OnInvalidated(InvalidateEventArgs e)
      {
        base.OnInvalidated(e);
        
        VisualDocs.HelperClasses.DebugOutput.write("FloatBar.OnInvalidated", true, false);
      }



      protected override void OnMouseMove(MouseEventArgs e)
      {
        base.OnMouseMove(e);

        m_documentGroupContainer.onMouseMove(e);

        // The zero offset means the button's rectangle is already in this control's coordinates;
        // only that rectangle is invalidated, to redraw its hover state.
        m_docListButton.checkMouseMove(e, new Point(0, 0));
        this.Invalidate(m_docListButton.m_rectangle, false); 
      }



      protected override void OnMouseDown(MouseEventArgs e)
      {
        base.OnMouseDown(e);
        // The Alt key sequences of OnKeyDown need the keyboard focus, which a click gives on
        // Windows but not under Mono while the carrying form is inactive.
        Focus();

        // The container and the button both see each mouse-down.
        m_documentGroupContainer.onMouseDown(e);

        if (m_docListButton.checkMouseDown(e, new Point(0, 0)))
          this.Invalidate(m_docListButton.m_rectangle, false);
      }



      protected override void OnMouseUp(MouseEventArgs e)
      {
        base.OnMouseUp(e);

        // A release the button handles is not passed on to the container.
        if (m_docListButton.checkMouseUp(e, new Point(0, 0)))
          this.Invalidate(m_docListButton.m_rectangle, false);
        else
          m_documentGroupContainer.onMouseUp(e);


      }



      protected override void OnMouseLeave(EventArgs e)
      {
        base.OnMouseLeave(e);

        m_documentGroupContainer.onMouseLeave(e);
      }



      protected override void OnDragEnter(DragEventArgs drgevent)
      {
        base.OnDragEnter(drgevent);

        // Drag handling is left entirely to the container, as are the other drag and feedback
        // events below.
        m_documentGroupContainer.OnDragEnter(drgevent);  
      }



      protected override void OnDragLeave(EventArgs e)
      {
        base.OnDragLeave(e);
        
        m_documentGroupContainer.OnDragLeave(e);
      }



      protected override void OnDragOver(DragEventArgs drgevent)
      {
        base.OnDragOver(drgevent);

        m_documentGroupContainer.OnDragOver(drgevent);
      }



      protected override void OnDragDrop(DragEventArgs drgevent)
      {
        base.OnDragDrop(drgevent);

        m_documentGroupContainer.OnDragDrop(drgevent);
      }



      protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
      {
        base.OnGiveFeedback(gfbevent);

        m_documentGroupContainer.OnGiveFeedback(gfbevent);
      }



      protected override void OnKeyDown(KeyEventArgs e)
      {
        // Equality means Alt alone; Ctrl or Shift with Alt, or no modifier, goes to the else
        // branch and clears the buffer.
        if (Control.ModifierKeys == Keys.Alt)
        {
          // For a letter key KeyValue casts to its capital letter, which is why the comparisons
          // below lower-case the buffer.
          char key = (char)e.KeyValue;

          if (char.IsLetterOrDigit(key))
            _pressedKeys.Append(key);

          // Each check compares the whole buffer, so typing "nodebug" does not trigger "debug"
          // partway through; the buffer is cleared only on a match or when Alt is released.
          if (_pressedKeys.ToString().ToLower() == "debug")
          {
            _pressedKeys.Clear();
            DebugOutput.enable();
            DebugOutput.write("Debug output enabled", true, false);
          }

          if (_pressedKeys.ToString().ToLower() == "nodebug")
          {
            _pressedKeys.Clear();
            DebugOutput.disable();
          }

          // Shows a message, then runs blockMainThread on the UI thread.
          if (_pressedKeys.ToString().ToLower() == "block")
          {
            MessageBox.Show("Making the main/UI thread unresponsive for 15 seconds");
            _pressedKeys.Clear();
            blockMainThread();
          }


          
        }
        else
          _pressedKeys.Clear();

        base.OnKeyDown(e);
      }

      /// <summary>
      /// Holds the calling thread for fifteen one-second sleeps, writing a count after each one.
      /// After 8 seconds DoEvents lets queued window messages run once; after 10 it requests a full
      /// repaint, which waits until the method returns.
      /// </summary>
      private void blockMainThread()
      {
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("1", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("2", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("3", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("4", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("5", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("6", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("7", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("8... Application.DoEvents", true, false);

        System.Windows.Forms.Application.DoEvents();

        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("9", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("10... invalidating FloatBar", true, false);

        this.Invalidate(true);

        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("11", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("12", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("13", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("14", true, false);
        System.Threading.Thread.Sleep(1000);
        VisualDocs.HelperClasses.DebugOutput.write("15", true, false);
      }





      /// <summary>
      /// Releases the designer container if one exists, then the base control.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null)) 
        {
          components.Dispose();
        }

        base.Dispose(disposing);
      }



      #region Component Designer generated code

      /// <summary>
      /// Designer settings: double buffering on, no margin, and a starting height of 34 that the
      /// first rebuild resets.
      /// </summary>
      private void InitializeComponent()
      {
        this.SuspendLayout();
        // 
        // FloatBar
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.DoubleBuffered = true;
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "FloatBar";
        this.Size = new System.Drawing.Size(0, 34);
        this.ResumeLayout(false);

      }



      #endregion
    }
}
