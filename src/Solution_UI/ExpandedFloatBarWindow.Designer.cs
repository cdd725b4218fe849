using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VisualDocs.Configuration;
using VisualDocs.Solution;
using Plasmoid.Extensions;

namespace VisualDocs.Solution_UI
{
    public class ExpandedFloatBarWindow : Form
    {
        // -----------------------------------------------------------------------------
        // Class members.
        DocumentsSolution m_solution = null;
        FloatBar m_floatBar = null;
        DocumentGroupContainer m_documentGroupContainer = null;
        private List<Rectangle> m_markedRectangles = null;
        private System.ComponentModel.IContainer components = null;

        private static int DOCGROUPCONTROL_WIDTH = 180;
        private static int DOCGROUPCONTROL_HORIZONTALSPACE = 2;
        private static int DOCGROUPCONTROL_VERTICALSPACE = 2;    
        private static int DOCGROUPCONTROL_HORIZONTALSTARTMARGIN = 1;
        private static int DOCGROUPCONTROL_VERTICALSTARTMARGIN = 1;

        public ExpandedFloatBarWindow()
        {
            InitializeComponent();
        }

        // -----------------------------------------------------------------------------
        public void initialize(DocumentsSolution solution, FloatBar floatBar, int availableWidth)
        {
            m_solution = solution;
            m_floatBar = floatBar;
            m_documentGroupContainer = new DocumentGroupContainer(this, solution);
            m_markedRectangles = new List<Rectangle>();
            initializeDocuments(availableWidth);
        }

        // -----------------------------------------------------------------------------
        public void initializeDocuments(int availableWidth)
        {
            m_documentGroupContainer.clear();
            m_markedRectangles.Clear();
            int y = DOCGROUPCONTROL_VERTICALSTARTMARGIN;
            int locationIndex = 0;
            int maxHeightInThisRow = 0;
            Point documentGroupLocation = new Point();
            Width = DOCGROUPCONTROL_HORIZONTALSTARTMARGIN + DOCGROUPCONTROL_WIDTH + 1; // Min width
            Height = DOCGROUPCONTROL_VERTICALSTARTMARGIN; // Min height
            int documentGroupIndex = 0;

            foreach (DocumentGroup documentGroup in m_solution.getFloatingDocumentGroups())
            {
                documentGroupLocation.X = DOCGROUPCONTROL_HORIZONTALSTARTMARGIN + locationIndex * (DOCGROUPCONTROL_WIDTH + DOCGROUPCONTROL_HORIZONTALSPACE);
                documentGroupLocation.Y = y;
                int height = DocumentGroupControl.determineHeight(documentGroup);
                maxHeightInThisRow = Math.Max(maxHeightInThisRow, height); // Determine max height per row, all will have the same height per row. Avoids aligning complexities.
                Size size = new Size(DOCGROUPCONTROL_WIDTH, height);

                Rectangle rectangle = new Rectangle(documentGroupLocation, size);
                Height = Math.Max(Height, rectangle.Bottom + 1); // Increase window height until everything fits
                DocumentGroupControl documentGroupControl = new DocumentGroupControl(documentGroup, false, rectangle, this, m_documentGroupContainer.m_toolTip);
                m_documentGroupContainer.addDocumentGroupControl(documentGroupControl);
                if (documentGroupIndex >= m_floatBar.m_leftMostDocumentGroupIndex && documentGroupIndex <= m_floatBar.m_rightMostDocumentGroupIndex)
                {
                    m_markedRectangles.Add(rectangle);
                }

                // Compute next location
                if (m_documentGroupContainer.count() < m_solution.getFloatingDocumentGroups().Count)
                {
                    if (DOCGROUPCONTROL_HORIZONTALSTARTMARGIN + (locationIndex + 2) * (DOCGROUPCONTROL_WIDTH + DOCGROUPCONTROL_HORIZONTALSPACE) < availableWidth)
                    {
                        locationIndex++;
                        if (y == DOCGROUPCONTROL_VERTICALSTARTMARGIN)
                        {
                            Width += DOCGROUPCONTROL_WIDTH + DOCGROUPCONTROL_HORIZONTALSPACE;
                        }
                    }
                    else
                    {
                        locationIndex = 0;

                        y += maxHeightInThisRow + DOCGROUPCONTROL_VERTICALSPACE;
                        maxHeightInThisRow = 0;
                    }
                }

                documentGroupIndex++;
            }

            Invalidate(false);
        }

        #region Events
        // -----------------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            m_documentGroupContainer.paint(e);
        }

        // -----------------------------------------------------------------------------
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_documentGroupContainer.onMouseMove(e);
        }

        // -----------------------------------------------------------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_documentGroupContainer.onMouseDown(e);
        }

        // -----------------------------------------------------------------------------
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_documentGroupContainer.onMouseUp(e);
        }

        // -----------------------------------------------------------------------------
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Hide();
        }

        #endregion
        
        // -----------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExpandedFloatBarWindow
            //             
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(284, 262);
            ControlBox = false;
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExpandedFloatBarWindow";
            Opacity = 0.85D;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "ExpandedFloatBarWindow";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion
    }
}
