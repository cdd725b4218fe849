/*
 * Paints one open document as a button. It draws a background and an optional border from the
 * document's visualization settings, then the label (bold when the document is active), plus a red
 * asterisk when the document is unsaved. Below 5 px of height a compact zigzag form is drawn
 * instead. A mouse release activates the document, and a right-click also opens its context menu.
 * determineWidth gives layout the width that painting will use, from the same font and margins.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Plasmoid.Extensions;

using VisualDocs.Solution;
using VisualDocs.Configuration;
using VisualDocs.HelperClasses;

namespace VisualDocs.Solution_UI
{
    class DocumentControl : PaintedButton
    {
        OpenDocument m_openDocument;
        /// <summary>
        /// Looked up once at construction, so later configuration changes apply only to newly
        /// created controls.
        /// </summary>
        DocumentVisualizationPropertySet m_visualization;

        public DocumentControl (OpenDocument openDocument, ContainerControl hostControl)
            :base (hostControl)
        {
            m_openDocument = openDocument;
            Configuration.Configuration config;
            config = m_openDocument.getDocumentsSolution().getConfiguration();
            m_visualization = config.getVisualizationForDocument (m_openDocument);
        }

        /// <summary>
        /// Width is the label's measured width plus both margins; a label measuring 50 px gives
        /// 50+3+1 = 54.
        /// </summary>
        public static int determineWidth (OpenDocument openDocument)
        {
            Configuration.Configuration config;
            config = openDocument.getDocumentsSolution().getConfiguration();
            DocumentVisualizationPropertySet visualization;
            visualization = config.getVisualizationForDocument (openDocument);
            Size s = TextRenderer.MeasureText(openDocument.getLabel (), visualization.m_labelFont, 
                                              new Size (int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
            return s.Width + LABEL_HORIZONTALSTARTMARGIN + LABEL_HORIZONTALENDMARGIN;
        }

        protected override bool handleMouseUp (MouseEventArgs e)
        {
            // Any button release activates the document first; a right-click then shows the
            // context menu at the screen position.
            m_openDocument.activate ();

            if (e.Button == MouseButtons.Right)
            {
                // Any exception from positioning or showing the menu is ignored, and the handler
                // still returns true.
                try
                {
                    Point point = m_hostControl.PointToScreen (new Point (e.X, e.Y));
                    m_openDocument.showDocumentWindowContextMenu (point);
                }
                catch
                {
                }
            }
            
            return true;
        }

        protected override void paintContent (PaintEventArgs e)
        {
            // Heights of 4 px or less cannot fit text, so the compact rendering is used.
            if (m_rectangle.Height < 5)
            {
                paintContentSmall (e);
                return;
            }
            //
            // Establish persistent graphics and rectangle.
            //
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle (new Point (0, 0), m_rectangle.Size);
            //
            // Establish styles.
            //
            Font font = m_visualization.m_labelFont;
            if (m_openDocument.isActive ())
            {
                font = new Font (font, FontStyle.Bold);
            }
            //
            // Render visual details (unless mouse is over object).
            //
            if (!m_isMouseOver)
            {
                Brush brush = new SolidBrush (m_visualization.m_backgroundColor);
                if (m_visualization.m_borderShape == DocumentVisualizationPropertySet.BorderShape.ROUNDEDRECTANGLE)
                {
                    g.FillRoundedRectangle (brush, r, 4);
                }
                else
                {       
                    g.FillRectangle (brush, r);
                }
                brush.Dispose ();
                if (m_visualization.m_borderWidth > 0)
                {
                  // DrawRectangle covers Width+1 pixels, so the width is reduced by one to keep
                  // the right and bottom edges inside; a 20 px control is outlined from x=0 to
                  // x=19. A 2 px pen is instead inset on the full rectangle.
                  Rectangle r2 = r;
                  r2.Width--; r2.Height--;
                  Pen pen = new Pen (m_visualization.m_borderColor, m_visualization.m_borderWidth);
                  pen.DashStyle = m_visualization.m_borderStyle;
                  if (m_visualization.m_borderWidth == 2) 
                  {
                      pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                      r2.Width++; r2.Height++;
                  }

                  if (m_visualization.m_borderShape == DocumentVisualizationPropertySet.BorderShape.ROUNDEDRECTANGLE)
                  {
                      g.DrawRoundedRectangle (pen, r2, 4);
                  }
                  else
                  {
                      g.DrawRectangle (pen, r2);
                  }
                  pen.Dispose ();
                }
                
            }
            //
            // Render text.
            //
            TextRenderer.DrawText (g, m_openDocument.getLabel(), font, new Rectangle 
                (LABEL_HORIZONTALSTARTMARGIN, LABEL_VERTICALSTARTMARGIN - 1,
              m_rectangle.Width, m_rectangle.Height), m_visualization.m_labelColor, TextFormatFlags.NoPadding | TextFormatFlags.PreserveGraphicsTranslateTransform);
            //
            // Render modified-indicator
            if (!m_openDocument.isSaved())
            {
                // Measured with the font actually drawn, bold included, so the asterisk starts
                // right after the label; a 50 px label puts it at x=53.
                Size s = TextRenderer.MeasureText(g, m_openDocument.getLabel(), font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
                Font myFont = new Font("Arial", 10);
                TextRenderer.DrawText(g, "*", myFont,
                                      new Rectangle(LABEL_HORIZONTALSTARTMARGIN + s.Width, LABEL_VERTICALSTARTMARGIN,
                  m_rectangle.Width, m_rectangle.Height), Color.Red, TextFormatFlags.NoPadding | TextFormatFlags.PreserveGraphicsTranslateTransform);
                myFont.Dispose ();
            }
            // Only the bold font made above is this method's own.
            if (font != m_visualization.m_labelFont) font.Dispose ();
        }

        /// <summary>
        /// Compact form: a flat rectangle, a border always 1 px wide, and a zigzag over the middle
        /// half. For a 40x4 control the zigzag spans x=10 to 30 and y=1 to 3, and unsaved documents
        /// get a 3x2 red mark near the right edge.
        /// </summary>
        public void paintContentSmall (System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle (new Point (0, 0), m_rectangle.Size);
            Brush brush = new SolidBrush (m_visualization.m_backgroundColor);
            g.FillRectangle (brush, r);
            brush.Dispose ();
            if (m_visualization.m_borderWidth > 0)
            {
                Rectangle r2 = r;
                r2.Width--; r2.Height--;
                Pen pen = new Pen (m_visualization.m_borderColor, 1);
                pen.DashStyle = m_visualization.m_borderStyle;
                g.DrawRectangle (pen, r2);
                pen.Dispose ();
            }
            
            HatchBrush hb = new HatchBrush (HatchStyle.ZigZag, m_visualization.m_labelColor,
                                             m_visualization.m_backgroundColor);
            g.FillRectangle (hb, (int) (m_rectangle.Width / 4.0), 1, (int) (m_rectangle.Width / 2.0), 
                             m_rectangle.Height - 2);
            hb.Dispose ();

            if (!m_openDocument.isSaved())
            {
                g.FillRectangle (Brushes.Red, m_rectangle.Width - 5, 1, 3, 2);
            }
        }
        
        public OpenDocument getOpenDocument ()
        {
            return m_openDocument;
        }

        /// <summary>
        /// These margins are shared by determineWidth and painting, so the measured width matches
        /// the drawn label.
        /// </summary>
        const int LABEL_HORIZONTALSTARTMARGIN = 3;
        const int LABEL_HORIZONTALENDMARGIN = 1;
        const int LABEL_VERTICALSTARTMARGIN = 0;
    }

}
