/*
 * Hosts a tool window's content without drawing it itself. It creates a separate top-level
 * borderless form, the carrier, that holds a pin board, a float bar and a scroll bar, and moves
 * that form over this control's screen area whenever the control resizes. A small semi-transparent
 * 32x4 form sits centered on the top edge and toggles a collapsed caption mode; in that mode the
 * carrier is stretched upward by the caption height so it covers the caption. Most methods return
 * early until initialize supplies a solution. Solution changes rebuild the pin board and float bar
 * at once, and hand the scroll bar rebuild to a background worker that marshals back to the UI
 * thread and merges requests that arrive while it runs.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using EnvDTE;
using EnvDTE80;
using VisualDocs.Solution;
using VisualDocs.Configuration;
using VisualDocs.HelperClasses;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Drawing;

namespace VisualDocs.Solution_UI 
{
    public class DocumentBar : UserControl, ISolutionObserver
    {
        /// <summary>
        /// Stays null until initialize; the null checks in the resize, sync, show, reinitialize and
        /// paint paths depend on it.
        /// </summary>
        private DocumentsSolution          m_solution;

        private BackgroundWorker           m_backgroundWorker;
        /// <summary>
        /// Set when a rebuild is requested while the worker is busy. RunWorkerCompleted then clears
        /// it and starts one more run, and the in-flight rebuild is skipped because a newer one
        /// will follow.
        /// </summary>
        private bool                       m_backgroundWorker_restartNeeded;

        private DocumentBarContentsCarrier m_carrier;

        private Form                       m_showCaptionBarForm;
        private PictureBox                 m_showCaptionBarPictureBox;
        private ToolTip                    m_collapseCaptionBarToolTip;
        /// <summary>
        /// Caption height in pixels, applied only while the caption is collapsed; it is zero until
        /// initialize.
        /// </summary>
        private int                        m_captionHeight;

        private PinBoard                   m_pinBoard;
        private FloatBar                   m_floatBar;
        private FloatBarScrollBar          m_floatBarScrollBar;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Invisible child form, never top-level, that is added to this control and serves as the
        /// carrier's owner.
        /// </summary>
        private System.Windows.Forms.Form m_dummyForm;

        public DocumentBar ()
        {
            m_captionHeight = 0;

            InitializeComponent ();

            //
            // Set up m_carrier.
            //
            m_carrier = new DocumentBarContentsCarrier ();
            // The carrier is top-level so that syncCarrier can place it partly above this
            // control's bounds, over the caption; its owner is the hidden dummy form inside this
            // control.
            m_carrier.TopMost    = false;
            m_carrier.TopLevel   = true;
            m_dummyForm.TopLevel = false;
            m_carrier.Owner      = m_dummyForm;
            
            //
            // Add m_pinBoard, m_floatBar and m_floatBarScrollBar to it. 
            //   These three comprise the visible part of this tool window.
            //   The form carrier serves purely to solve layout and form 
            //   activation issues.
            //
            m_pinBoard = new PinBoard (this);
            // With one column and three rows, controls added without explicit cells flow one per
            // row in this order. The pin board gets the 100% row, and the float bar and scroll bar
            // get the auto-sized rows below it.
            m_floatBar = new FloatBar (this);
            m_floatBarScrollBar = new FloatBarScrollBar ();
            m_carrier.m_tableLayoutPanel.Controls.Add (m_pinBoard);
            m_carrier.m_tableLayoutPanel.Controls.Add (m_floatBar);
            m_carrier.m_tableLayoutPanel.Controls.Add (m_floatBarScrollBar);

            //
            // Set up m_showCaptionBarForm.
            //
            m_showCaptionBarForm = new System.Windows.Forms.Form();
            // Owned by the carrier so the toggle stays associated with it. Its 32x4 size matches
            // the picture box and the arrow images, and 0.6 opacity keeps it dimmed until the
            // mouse enters.
            m_showCaptionBarForm.TopMost         = false;
            m_showCaptionBarForm.TopLevel        = true;
            m_showCaptionBarForm.Owner           = m_carrier;
            m_showCaptionBarForm.FormBorderStyle = FormBorderStyle.None;
            m_showCaptionBarForm.ShowInTaskbar   = false;
            m_showCaptionBarForm.Opacity         = 0.6;
            m_showCaptionBarForm.Size            = new Size (32, 4);
            m_showCaptionBarForm.StartPosition   = FormStartPosition.Manual;

            m_showCaptionBarPictureBox = new PictureBox ();
            m_showCaptionBarPictureBox.Location = new Point (0, 0);
            m_showCaptionBarPictureBox.Size = new Size (32, 4);
            m_showCaptionBarPictureBox.Padding = new Padding (0, 0, 0, 0);
            m_showCaptionBarPictureBox.BackColor = Color.Yellow;
            // This is the starting image only; syncCarrier swaps it according to the collapsed
            // flag and disposes the one it replaces.
            m_showCaptionBarPictureBox.Image = Resources.showhideup_32x4.ToBitmap ();
            
            m_showCaptionBarForm.Controls.Add (m_showCaptionBarPictureBox);

            m_showCaptionBarPictureBox.MouseClick += new MouseEventHandler (collapseCaptionBarPictureBox_MouseClick);
            m_showCaptionBarPictureBox.MouseEnter += new EventHandler (collapseCaptionBarPictureBox_MouseEnter);
            m_showCaptionBarPictureBox.MouseLeave += new EventHandler (collapseCaptionBarPictureBox_MouseLeave);

            m_collapseCaptionBarToolTip = new System.Windows.Forms.ToolTip ();
            // Short delays make the hint appear almost at once. It stays inactive until MouseEnter
            // and is deactivated again on MouseLeave.
            m_collapseCaptionBarToolTip.InitialDelay  = 10;
            m_collapseCaptionBarToolTip.ReshowDelay   = 10;
            m_collapseCaptionBarToolTip.AutoPopDelay  = 6000;
            m_collapseCaptionBarToolTip.ShowAlways    = true;
            m_collapseCaptionBarToolTip.Active        = false;

            //
            // Set up background worker.
            //
            m_backgroundWorker = new BackgroundWorker ();
            m_backgroundWorker.DoWork             += new DoWorkEventHandler (backgroundWorker_DoWork);
            m_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler (backgroundWorker_RunWorkerCompleted);            
            // Neither progress nor cancellation is used; a pending rebuild is handled through
            // m_backgroundWorker_restartNeeded instead.
            m_backgroundWorker.WorkerReportsProgress = false;
            m_backgroundWorker.WorkerSupportsCancellation = false;

            m_backgroundWorker_restartNeeded = false;
        }

        /// <summary>
        /// The float bar and scroll bar sit in auto-sized rows, so these fixed heights (34 and 10
        /// px) decide their rows, and the pin board takes whatever height is left.
        /// </summary>
        public void makeCorrectionToFixedHeights ()
        {
            m_floatBar.Height = 34;
            m_floatBarScrollBar.Height = 10;
        }

        /// <summary>
        /// Stores the solution and caption height, then initializes the three children; the scroll
        /// bar is given the float bar it works with. From here on, the early-return guards stop
        /// skipping work.
        /// </summary>
        public void initialize (DocumentsSolution solution, int captionHeight)
        {
            DebugOutput.write ("DocumentBar.initialize", true, false);
            DebugOutput.incrementIndentation ();

            m_solution = solution;
            m_captionHeight = captionHeight;
            
            m_pinBoard.initialize (solution);
            m_floatBar.initialize (solution);
            m_floatBarScrollBar.initialize (solution, m_floatBar);

            // Registration comes after the children are set up; from then on solution changes
            // arrive through onSolutionChanged.
            m_solution.setSolutionObserver (this);

            DebugOutput.decrementIndentation ();
        }

        public DocumentsSolution getSolution
            ()
        {
            return m_solution;
        }

        public void handleDocListButtonClick (Object sender, EventArgs e)
        {
            if (m_floatBarScrollBar != null)
            {
                m_floatBarScrollBar.toggleExpandedFloatBarWindowVisible ();
            }
        }

        /// <summary>
        /// Flips the shared configuration flag, then syncCarrier applies it: the carrier moves and
        /// grows and the arrow image changes.
        /// </summary>
        public void collapseCaptionBarPictureBox_MouseClick (Object sender, EventArgs e)
        {
            Configuration.Configuration config = m_solution.getConfiguration ();
            config.m_isCaptionBarCollapsed = !config.m_isCaptionBarCollapsed;
            syncCarrier (null);
        }

        private void collapseCaptionBarPictureBox_MouseLeave (Object sender, EventArgs e)
        {
            m_showCaptionBarForm.Opacity = 0.6;
            m_collapseCaptionBarToolTip.Active = false;
        }

        /// <summary>
        /// The hint text describes what a click would do from the current state, so it is set again
        /// on every entry.
        /// </summary>
        private void collapseCaptionBarPictureBox_MouseEnter (Object sender, EventArgs e)
        {
            Configuration.Configuration config = m_solution.getConfiguration ();

            m_showCaptionBarForm.Opacity       = 1.0;
            
            m_collapseCaptionBarToolTip.Active = true;
            if (config.m_isCaptionBarCollapsed)
            {
                m_collapseCaptionBarToolTip.SetToolTip
                    (m_showCaptionBarPictureBox, "Restore the tool window's caption bar, if you want to drag it around"
                                               + " to dock or undock it.");
            }
            else
            {
                m_collapseCaptionBarToolTip.SetToolTip
                    (m_showCaptionBarPictureBox, "Collapse the tool window's caption bar, and save some more screen space.");
            }
        }

        protected override void OnInvalidated (InvalidateEventArgs e) 
        {
            base.OnInvalidated (e);
            DebugOutput.write ("DocumentBar.OnInvalidated", true, false);
        }

        /// <summary>
        /// Each resize repositions the carrier; before initialize there is nothing to sync yet.
        /// </summary>
        protected override void OnClientSizeChanged (EventArgs e) 
        {
            base.OnClientSizeChanged (e);
            if (m_solution == null) return;
            DebugOutput.write ("DocumentBar.OnClientSizeChanged", true, false);
            DebugOutput.incrementIndentation ();

            syncCarrier (null); 

            DebugOutput.decrementIndentation ();
        }

        /// <summary>
        /// Makes the carrier cover this control on screen. With the caption collapsed, the carrier
        /// is taller by m_captionHeight and starts that much higher. For example, a 200x300 control
        /// with a 20 px caption gives a 200x320 carrier at the screen point of (0,-20). The
        /// windowFrame argument is not read.
        /// </summary>
        public void syncCarrier (IVsWindowFrame windowFrame)
        {
            if (m_solution == null) return;

            Configuration.Configuration config = m_solution.getConfiguration ();

            DebugOutput.write ("DocumentBar.syncCarrier", true, false);
            DebugOutput.incrementIndentation ();

            int captionHeight = 0;
            if (config.m_isCaptionBarCollapsed)
            {
                captionHeight = m_captionHeight;
            }

            // The old and new sizes are compared before assignment. A width change rebuilds the
            // contents through reinitialize, while a height change only repaints.
            bool widthChanged  = (m_carrier.Width != Width);
            bool heightChanged = (m_carrier.Height != Height + captionHeight);

            m_carrier.Width  = Width;
            m_carrier.Height = Height + captionHeight;
            m_carrier.Location = PointToScreen (new Point (0, -captionHeight));

            if (widthChanged) reinitialize ();
            if (heightChanged) m_carrier.Invalidate (true);

            m_showCaptionBarForm.Width  = 32;
            m_showCaptionBarForm.Height = 4;
            // Centers the toggle horizontally at the carrier's top edge: for width 200, x =
            // (200-32)/2 = 84. Its y is -captionHeight when collapsed, and 0 otherwise.
            m_showCaptionBarForm.Location = PointToScreen (new Point ((m_carrier.Width - m_showCaptionBarForm.Width) / 2,
                                                                               -captionHeight));
            // The image replaced here is disposed once the new one is in place.
            Image previousImage = m_showCaptionBarPictureBox.Image;
            if (config.m_isCaptionBarCollapsed)
            {
                m_showCaptionBarPictureBox.Image = Resources.showhidedown_32x4.ToBitmap ();
            }
            else
            {
                m_showCaptionBarPictureBox.Image = Resources.showhideup_32x4.ToBitmap ();
            }
            previousImage.Dispose ();

            DebugOutput.decrementIndentation ();
        }

        /// <summary>
        /// Shows the carrier and the toggle form, then schedules the scroll bar rebuild.
        /// </summary>
        public void showForms ()
        {
            if(m_solution == null) return;
            DebugOutput.write ("DocumentBar.showForms", true, false);
            DebugOutput.incrementIndentation ();

            Size docBarSize;

            // Each form's size is captured before Show and assigned again afterwards, so the size
            // syncCarrier set survives whatever Show does to it.
            docBarSize = m_carrier.Size;
            m_carrier.Show ();
            m_carrier.Size = docBarSize;
            m_carrier.Focus ();
            
            docBarSize = m_showCaptionBarForm.Size;
            m_showCaptionBarForm.Show ();
            m_showCaptionBarForm.Size = docBarSize;

            scheduleFloatBarScrollBarInitializeDocuments ();

            DebugOutput.decrementIndentation ();
        }

        /// <summary>
        /// Hides only the two top-level forms; both exist from the constructor, so no solution
        /// check is needed.
        /// </summary>
        public void hideForms ()
        {
            DebugOutput.write ("DocumentBar.hideForms", true, false);
            m_carrier.Hide ();
            m_showCaptionBarForm.Hide ();
        }

        /// <summary>
        /// Rebuilds the pin board and float bar synchronously, passing the optional group to the
        /// float bar to bring into view. The scroll bar rebuild is deferred through the worker.
        /// </summary>
        public void reinitialize (DocumentGroup docGroupToPutInSight = null)
        {
            if (m_solution == null) return;
            DebugOutput.write ("DocumentBar.reinitialize", true, false);
            DebugOutput.incrementIndentation ();

            m_pinBoard.initializeDocuments ();
            m_floatBar.initializeDocuments (docGroupToPutInSight);
            scheduleFloatBarScrollBarInitializeDocuments ();

            DebugOutput.decrementIndentation ();
        }

        /// <summary>
        /// Merges requests: while a run is in progress, any number of calls only set the flag, and
        /// that yields exactly one more run when the current one completes.
        /// </summary>
        private void scheduleFloatBarScrollBarInitializeDocuments ()
        {
            DebugOutput.write ("DocumentBar.scheduleFloatBarScrollBarInitializeDocuments: ", false, false);
            
            if (m_backgroundWorker.IsBusy)
            {
                m_backgroundWorker_restartNeeded = true;
                DebugOutput.write ("restartNeeded=true", true, false);

                return;
            }
            
            DebugOutput.write ("RunWorkerAsync", true, false);
            m_backgroundWorker.RunWorkerAsync ();
        }

        /// <summary>
        /// Runs on a worker thread. Invoke blocks until the UI thread has executed the rebuild,
        /// because the scroll bar must be touched on its own thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                m_floatBarScrollBar.Invoke (new InvokeDelegate (floatBarScrollBarInitializeDocuments));
            }
            catch (InvalidOperationException) 
            {
                //
                // Silently consume this exception.
                //
            }
            catch (Exception exception) 
            {
                // Any other failure is reported to the Debug Output pane.
                DebugOutput.write ("DocumentBar.backgroundWorker_DoWork: " + exception, true, false);
            }
        }
        delegate void InvokeDelegate();

        /// <summary>
        /// Executed on the UI thread through Invoke. It skips the rebuild if another request
        /// arrived in the meantime, since RunWorkerCompleted will start a fresh run.
        /// </summary>
        private void floatBarScrollBarInitializeDocuments ()
        {
            DebugOutput.write ("DocumentBar.floatBarScrollBarInitializeDocuments", true, false);
            DebugOutput.incrementIndentation ();

            if (!m_backgroundWorker_restartNeeded)
            {
                m_floatBarScrollBar.initializeDocuments ();
            }

            DebugOutput.decrementIndentation ();
        }

        private void backgroundWorker_RunWorkerCompleted (object sender, 
                                                          RunWorkerCompletedEventArgs e)
        {
            DebugOutput.write ("DocumentBar.backgroundWorker_RunWorkerCompleted", true, false);

            // The flag is cleared before restarting so that the next run's rebuild is not skipped.
            if (m_backgroundWorker_restartNeeded)
            {
                m_backgroundWorker_restartNeeded = false;
                DebugOutput.write ("   RunWorkerAsync", true, false);
                m_backgroundWorker.RunWorkerAsync ();
            }
        }

        /// <summary>
        /// ISolutionObserver callback; the group is forwarded so the float bar can scroll it into
        /// view.
        /// </summary>
        public void onSolutionChanged (DocumentGroup docGroupToPutInSight)
        {
            DebugOutput.write ("DocumentBar.onSolutionChanged", true, false);
            DebugOutput.incrementIndentation ();
            
            reinitialize (docGroupToPutInSight);

            DebugOutput.decrementIndentation ();
        }

        /// <summary>
        /// The children live in separate top-level windows, so they are not repainted with this
        /// control; each repaint here invalidates them explicitly.
        /// </summary>
        protected override void OnPaint (PaintEventArgs e) 
        {
            base.OnPaint (e);

            if (m_solution == null) return;
            DebugOutput.write ("DocumentBar.OnPaint", true, false);
            DebugOutput.incrementIndentation ();

            m_pinBoard.Invalidate ();
            m_floatBar.Invalidate ();
            m_floatBarScrollBar.Invalidate ();
            m_showCaptionBarForm.Invalidate (true);

            DebugOutput.decrementIndentation ();
        }
            
        public int getPinBoardHeight ()
        {
            return m_pinBoard.Height;
        }
        
        public int getFloatBarHeight ()
        {
            return m_floatBar.Height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The dummy form must have TopLevel false, because a top-level form cannot be added to a
        /// Controls collection.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dummyForm = new System.Windows.Forms.Form();
            this.SuspendLayout();
            // 
            // m_dummyForm
            // 
            this.m_dummyForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_dummyForm.ClientSize = new System.Drawing.Size(10, 10);
            this.m_dummyForm.ControlBox = false;
            this.m_dummyForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dummyForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.m_dummyForm.Location = new System.Drawing.Point(0, 0);
            this.m_dummyForm.MaximizeBox = false;
            this.m_dummyForm.MinimizeBox = false;
            this.m_dummyForm.Name = "m_dummyForm";
            this.m_dummyForm.ShowIcon = false;
            this.m_dummyForm.ShowInTaskbar = false;
            this.m_dummyForm.TopLevel = false;
            this.m_dummyForm.Visible = false;
            // 
            // DocumentBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.HotTrack;
            this.Controls.Add(this.m_dummyForm);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DocumentBar";
            this.Size = new System.Drawing.Size(10, 10);
            this.ResumeLayout(false);
        }
    }

}
