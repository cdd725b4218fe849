/*
 * Lays out, paints and hit-tests one group of open documents drawn inside a rectangle of a host
 * control: a label, a row of document buttons, and pin and close icon buttons that are shown while
 * the pointer is over the group. The constructor reads the group's visualization settings from the
 * solution configuration, builds one DocumentControl per document through initializeDocuments, and
 * places the two icon buttons at the top right. The static determineWidth and determineHeight let
 * a caller size the rectangle before constructing the control. The host forwards paint and mouse
 * events to it. checkMouseMove keeps m_isMouseOver, which paint reads to choose the hover border,
 * the label width and whether the icon buttons appear. Child rectangles are relative to
 * m_rectangle, so paint translates the Graphics and the mouse methods pass the rectangle's
 * location as a shift.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VisualDocs.Configuration;
using VisualDocs.Solution;
using Plasmoid.Extensions;

namespace VisualDocs.Solution_UI
{
    public class DocumentGroupControl
    {
        /// <summary>
        /// Pixel margins and sizes in group-local coordinates, shared by the instance layout in
        /// initializeDocuments, the static width calculation and paint, so a change here moves all
        /// three together.
        /// </summary>
        private static int LABEL_HORIZONTALSTARTMARGIN = 3;
        private static int LABEL_HORIZONTALENDMARGIN = 3;
        private static int LABEL_VERTICALSTARTMARGIN = 0;
        private static int DOCBUTTON_HEIGHT = 13;
        private static int DOCBUTTON_HORIZONTALSPACE = 3;
        private static int DOCBUTTON_ATBOTTOM_HORIZONTALSTARTMARGIN = 3;
        private static int DOCBUTTON_ATBOTTOM_HORIZONTALENDMARGIN = 2;
        /// <summary>
        /// In the bottom layout the buttons start 17 px below the label's top: 17 +
        /// DOCBUTTON_HEIGHT 13 = 30, which fits inside the 32 px height that determineHeight
        /// returns for that layout.
        /// </summary>
        private static int DOCBUTTON_ATBOTTOM_VERTICALSTARTMARGIN = LABEL_VERTICALSTARTMARGIN + 17;
        private static int DOCBUTTON_ATRIGHT_HORIZONTALSTARTMARGIN = 0;
        private static int DOCBUTTON_ATRIGHT_HORIZONTALENDMARGIN = 3;
        private static int DOCBUTTON_ATRIGHT_VERTICALSTARTMARGIN = 2;        
        // -----------------------------------------------------------------------------
        // Class members.
        private DocumentGroup m_documentGroup = null;
        /// <summary>
        /// Holds DocumentControl objects in the same order as the group's document list; paint,
        /// paintSmall and the mouse methods cast its elements, and the right-layout label width and
        /// paintSmall read element 0.
        /// </summary>
        private ArrayList m_documentControlList = null;
        private DocumentGroupVisualizationPropertySet m_visualization = null;
        private ToolTip m_toolTip = null;
        /// <summary>
        /// Receives the invalidation requests and tooltip registration, and is handed to every
        /// child button so they draw and react on the same surface.
        /// </summary>
        public ContainerControl m_hostControl = null;
        /// <summary>
        /// Position and size in host coordinates; document and icon button rectangles are offsets
        /// from its top-left corner.
        /// </summary>
        public Rectangle m_rectangle = new Rectangle();
        public float m_scalingPercentage = 1;
        private PaintedIconButton m_pinButton = null;
        private PaintedIconButton m_closeButton = null;
        /// <summary>
        /// Set and cleared only by checkMouseMove; paint reads it for the hover border, the label
        /// width and the icon buttons.
        /// </summary>
        public bool m_isMouseOver = false;

        // -----------------------------------------------------------------------------
        public DocumentGroupControl(DocumentGroup documentGroup, bool pinned, Rectangle rectangle, ContainerControl hostControl, ToolTip toolTip)
        {
            m_documentGroup = documentGroup;
            m_rectangle = rectangle;
            m_scalingPercentage = 1.0f;
            m_hostControl = hostControl;
            m_toolTip = toolTip;
            m_isMouseOver = false;

            m_documentControlList = new ArrayList();
            // The group's visualization set is looked up once here and kept; the static methods
            // look it up again on every call.
            Configuration.Configuration configuration = m_documentGroup.getDocumentsSolution().getConfiguration();
            m_visualization = configuration.getVisualizationForDocumentGroup(m_documentGroup);
                        
            // Must run after m_rectangle is assigned, because the right-hand layout places the
            // buttons from m_rectangle.Width.
            initializeDocuments();

            // The pinned argument only picks which icon the pin button starts with.
            if (pinned == true)
            {
                m_pinButton = new PaintedIconButton(Properties.Resources.pinned_13, m_hostControl);
            }
            else
            {
                m_pinButton = new PaintedIconButton(Properties.Resources.unpinned_13, m_hostControl);
            }
            // Places the pin button left of the close button with a 1 px gap. Example: width 180
            // puts pin at x 147 (covering 147–161) and close at x 163 (covering 163–177), leaving
            // 2 px to the right edge.
            m_pinButton.m_rectangle.Location = new Point(m_rectangle.Width - 15 - 1 - 15 - 2, 2);
            m_pinButton.m_rectangle.Size = new Size(15, 15);
            // Clicks on either icon button are forwarded to the document group's pin or close.
            m_pinButton.IconClick += new PaintedIconButton.IconClickEventHandler(handlePinButtonClick);
            
            m_closeButton = new PaintedIconButton(Properties.Resources.close_13, m_hostControl);
            m_closeButton.m_rectangle.Location = new Point(m_rectangle.Width - 15 - 2, 2);
            m_closeButton.m_rectangle.Size = new Size(15, 15);
            m_closeButton.IconClick += new PaintedIconButton.IconClickEventHandler(handleCloseButtonClick);            
        }
        
        // -----------------------------------------------------------------------------
        public void initializeDocuments()
        {
            // Discards previously built controls so the method can be called again when the
            // group's documents change.
            m_documentControlList.Clear();

            Point documentLocation = new Point();
            // Bottom layout starts the row under the label at (3, 17). Right layout ends the row
            // just before the pin button, so its start is derived from the total width of all
            // buttons.
            if (m_documentGroup.getDocumentsSolution().getConfiguration().m_documentsPosition == Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
            {
                documentLocation = new Point(DOCBUTTON_ATBOTTOM_HORIZONTALSTARTMARGIN, DOCBUTTON_ATBOTTOM_VERTICALSTARTMARGIN);
            }
            else // Configuration.DocumentsPosition.DOCUMENTSATRIGHT
            {
                int totalWidth = 0;
                foreach (OpenDocument openDocument in m_documentGroup.getDocumentList())
                {
                    totalWidth += DocumentControl.determineWidth(openDocument);
                }
                // Gaps go only between buttons, so n buttons add n − 1 spaces of 3 px.
                totalWidth += DOCBUTTON_HORIZONTALSPACE * (m_documentGroup.getDocumentList().Count - 1);
                totalWidth += DOCBUTTON_ATRIGHT_HORIZONTALSTARTMARGIN + DOCBUTTON_ATRIGHT_HORIZONTALENDMARGIN;
                // Example: two documents 40 and 50 wide give 90 + 3 + 0 + 3 = 96; with width 300
                // the row starts at 300 − 96 − 33 = 171. The buttons then cover 171–210 and
                // 214–263, and the 3 px end margin reaches 267, the pin button's x.
                documentLocation = new Point(m_rectangle.Width - totalWidth - 15 - 1 - 15 - 2, DOCBUTTON_ATRIGHT_VERTICALSTARTMARGIN);
            }

            foreach (OpenDocument openDocument in m_documentGroup.getDocumentList())
            {
                DocumentControl documentControl = new DocumentControl(openDocument, m_hostControl);
                int width = DocumentControl.determineWidth(openDocument);
                documentControl.m_rectangle.Size = new Size(width, DOCBUTTON_HEIGHT);
                documentControl.m_rectangle.Location = documentLocation;
                // Advances by the button's width plus the 3 px gap, matching the sum used for the
                // right-layout start.
                documentLocation.X += width + DOCBUTTON_HORIZONTALSPACE;

                m_documentControlList.Add(documentControl);
            }
        }
        
        // -----------------------------------------------------------------------------
        public DocumentGroup getDocumentGroup()
        {
            return m_documentGroup;
        }

        // -----------------------------------------------------------------------------
        public ArrayList getDocumentControlList()
        {
            return m_documentControlList;
        }

        // -----------------------------------------------------------------------------
        private void handlePinButtonClick(object sender, EventArgs e)
        {
            m_documentGroup.pin();
        }
        
        // -----------------------------------------------------------------------------
        private void handleCloseButtonClick(object sender, EventArgs e)
        {
            m_documentGroup.close();
        }

        // --------------------------------------------------------------------
        public static int determineWidth(DocumentGroup documentGroup)
        {
            // Computes the preferred width without an instance, mirroring initializeDocuments and
            // paint, then clamps it to the visualization's minimum and maximum width.
            Configuration.Configuration configuration = documentGroup.getDocumentsSolution().getConfiguration();
            DocumentGroupVisualizationPropertySet visualization = configuration.getVisualizationForDocumentGroup(documentGroup);
            int width = 0;

            // NoPadding measures the bare text; the 3 px start and end margins are then added
            // explicitly.
            int labelWidth = TextRenderer.MeasureText(documentGroup.getLabel(), visualization.m_labelFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width;
            labelWidth += LABEL_HORIZONTALSTARTMARGIN + LABEL_HORIZONTALENDMARGIN;

            int documentWidth = 0;
            foreach (OpenDocument openDocument in documentGroup.getDocumentList())
            {
                documentWidth += DocumentControl.determineWidth(openDocument);
            }
            documentWidth += DOCBUTTON_HORIZONTALSPACE * (documentGroup.getDocumentList().Count - 1);

            // Bottom layout stacks label and buttons, so the wider of the two wins. Example: label
            // 80 → 86, buttons 40 + 50 + 3 = 93 → 98, width 98. Right layout puts them side by
            // side: 86 + 96 + 33 = 215.
            if (configuration.m_documentsPosition == VisualDocs.Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
            {
                documentWidth += DOCBUTTON_ATBOTTOM_HORIZONTALSTARTMARGIN + DOCBUTTON_ATBOTTOM_HORIZONTALENDMARGIN;
                width = Math.Max(labelWidth, documentWidth);
            }
            else // VisualDocs.Configuration.Configuration.DocumentsPosition.DOCUMENTSATRIGHT
            {
                documentWidth += DOCBUTTON_ATRIGHT_HORIZONTALSTARTMARGIN + DOCBUTTON_ATRIGHT_HORIZONTALENDMARGIN;
                width = labelWidth + documentWidth + 15 + 1 + 15 + 2; // 15 = icon button width.
            }

            // The minimum is tested first, so a width under the minimum returns the minimum even
            // if the maximum is lower.
            if (width < visualization.m_minWidth)
            {
                return visualization.m_minWidth;
            }
            else if (width > visualization.m_maxWidth)
            {
                return visualization.m_maxWidth;
            }            
            return width;
        }

        // --------------------------------------------------------------------
        public static int determineHeight(DocumentGroup documentGroup)
        {
            // Bottom layout needs a label row and a button row (32 px). Right layout needs one row
            // of 18 px, enough for the icon buttons at y 2 with height 15.
            Configuration.Configuration configuration = documentGroup.getDocumentsSolution().getConfiguration();

            int height = 0;
            if (configuration.m_documentsPosition == VisualDocs.Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
            {
                height = 32;
            }
            else // VisualDocs.Configuration.Configuration.DocumentsPosition.DOCUMENTSATRIGHT
            {
                height = 18;
            }
            return height;
        }

        // --------------------------------------------------------------------
        public void paint(PaintEventArgs e, int alpha)
        {
            // alpha (0–255) sets the opacity of the background and the hover image; paintSmall
            // ignores it.
            Configuration.Configuration configuration = m_documentGroup.getDocumentsSolution().getConfiguration();
            
            // -----------------------------------------------------
            // Paint group in a miniature design at toolbar extremes
            if (m_rectangle.Height < 9)
            {
                paintSmall(e);
                return;
            }

            // -----------------------------------------------------
            Graphics graphics = e.Graphics;
            // Everything after this draws in group-local coordinates, including the child controls
            // that receive e. Restore at the end undoes the translation for the host's other
            // drawing.
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.TranslateTransform(m_rectangle.X, m_rectangle.Y);
            Rectangle rectangle = new Rectangle(new Point(0, 0), m_rectangle.Size);

            // Fill background
            Brush brush = new SolidBrush(Color.FromArgb(alpha, m_visualization.m_backgroundColor.R, m_visualization.m_backgroundColor.G, m_visualization.m_backgroundColor.B));
            // The three border shapes share one corner radius of 4 px; the hover and border passes
            // below repeat the same choice so all layers match.
            if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.STRAIGHTRECTANGLE)
            {
                graphics.FillRectangle(brush, rectangle);
            }
            else if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.ROUNDEDRECTANGLE)
            {
                graphics.FillRoundedRectangle(brush, rectangle, 4);
            }
            else if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.TAB)
            {
                // Tab: round top corners only.
                graphics.FillRoundedRectangle(brush, rectangle, 4, RectangleEdgeFilter.TopLeft | RectangleEdgeFilter.TopRight);
            }
            // The brush is created per paint, so it is disposed here.
            brush.Dispose();
            
            // Draw orange border if mouse over present
            if (m_isMouseOver == true)
            {
                // The hover image overhangs the group by 1 px on every side; checkMouseMove
                // invalidates the same enlarged area.
                Rectangle mouseOverRectangle = rectangle;
                mouseOverRectangle.X -= 1;
                mouseOverRectangle.Y -= 1;
                mouseOverRectangle.Width += 2;
                mouseOverRectangle.Height += 2;
                Bitmap bitmapOrange = Properties.Resources.hover_orange;
                // Keeps colours unchanged and multiplies the image's alpha by alpha/255. For
                // example, alpha 128 draws the image at about half its own opacity.
                System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(new float[][]
                {
                    new float[]{1.0f, 0.0f, 0.0f, 0.0f, 0.0f}, // red scaling factor 
                    new float[]{0.0f, 1.0f, 0.0f, 0.0f, 0.0f}, // green scaling factor 
                    new float[]{0.0f, 0.0f, 1.0f, 0.0f, 0.0f}, // blue scaling factor
                    new float[]{0.0f, 0.0f, 0.0f, (float)alpha / 255.0f, 0.0f}, // alpha scaling factor 
                    new float[]{0.0f, 0.0f, 0.0f, 0.0f, 1.0f}
                }
                );
                System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                TextureBrush textureBrush = new TextureBrush(bitmapOrange, new Rectangle(0, 0, bitmapOrange.Width, bitmapOrange.Height), imageAttributes);
                // Clamp stops the texture from tiling, and the transform stretches one copy of the
                // bitmap over the enlarged rectangle, starting at (−1, −1).
                textureBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
                textureBrush.Transform = new System.Drawing.Drawing2D.Matrix((float)(mouseOverRectangle.Width + 2) / (float)bitmapOrange.Width, 0.0f, 0.0f, (float)mouseOverRectangle.Height / (float)bitmapOrange.Height, mouseOverRectangle.X, mouseOverRectangle.Y);
                if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.STRAIGHTRECTANGLE)
                {
                    graphics.FillRectangle(textureBrush, mouseOverRectangle);
                }
                else if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.ROUNDEDRECTANGLE)
                {
                    graphics.FillRoundedRectangle(textureBrush, mouseOverRectangle, 4);
                }
                else if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.TAB)
                {
                    // Tab: round top corners only.
                    graphics.FillRoundedRectangle(textureBrush, mouseOverRectangle, 4, RectangleEdgeFilter.TopLeft | RectangleEdgeFilter.TopRight);
                }
                textureBrush.Dispose();
                imageAttributes.Dispose();
                // The resource bitmap fetched above is disposed along with the brush and
                // attributes once the hover fill is drawn.
                bitmapOrange.Dispose();
            }
            
            // Paint border.
             if (m_visualization.m_borderWidth > 0 && m_isMouseOver == false)
             {
                 // DrawRectangle covers width + 1 pixels, so shrinking by one keeps a 1 px border
                 // inside the group.
                 Rectangle borderRectangle = rectangle;
                 borderRectangle.Width -= 1;
                 borderRectangle.Height -= 1;
                 Pen pen = new Pen(m_visualization.m_borderColor, m_visualization.m_borderWidth);
                 pen.DashStyle = m_visualization.m_borderStyle;
                 pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
                 // A 2 px pen uses outset alignment on the full-size rectangle instead.
                 if (m_visualization.m_borderWidth == 2)
                 {
                     pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Outset;
                     borderRectangle.Width += 1;
                     borderRectangle.Height += 1;
                 }

                 if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.STRAIGHTRECTANGLE)
                 {
                     graphics.DrawRectangle(pen, borderRectangle);
                 }
                 else if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.ROUNDEDRECTANGLE)
                 {
                     graphics.DrawRoundedRectangle(pen, borderRectangle, 4);
                 }
                 else if (m_visualization.m_borderShape == DocumentGroupVisualizationPropertySet.GroupBorderShape.TAB)
                 {
                     // Tab: round top corners only.
                     graphics.DrawRoundedRectangle(pen, borderRectangle, 4, RectangleEdgeFilter.TopLeft | RectangleEdgeFilter.TopRight);
                 }
                 pen.Dispose();
             }

            // -----------------------------------------------------
            // Paint label
            int labelWidth = 0;
            // Space available to the label. Bottom and hovered: up to the pin button, e.g. 147 − 3
            // = 144. Bottom, not hovered: full width less margins, e.g. 180 − 6 = 174. Right
            // layout: up to the first document button, e.g. 171 − 6 = 165.
            if (configuration.m_documentsPosition == Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
            {
                if (m_isMouseOver == true)
                {
                    labelWidth = m_pinButton.m_rectangle.Left - LABEL_HORIZONTALSTARTMARGIN;
                }
                else if (m_isMouseOver == false)
                {
                    labelWidth = m_rectangle.Width - LABEL_HORIZONTALSTARTMARGIN - LABEL_HORIZONTALENDMARGIN;
                }
            }
            else
            {
                // Reads element 0, so the right layout needs at least one document control.
                labelWidth = ((DocumentControl)m_documentControlList[0]).m_rectangle.Left - LABEL_HORIZONTALSTARTMARGIN - LABEL_HORIZONTALENDMARGIN;
            }
            
            string labelString = m_documentGroup.getLabel();
            Size labelSize = TextRenderer.MeasureText(graphics, labelString, m_visualization.m_labelFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
            
            // Check if string overlaps next document.
            // Shorten label if so: remove characters from the center and insert "…".
            if (labelSize.Width > labelWidth)
            {
                const int extraCharacters = 2;
                // Estimates the characters to drop from the measured overflow plus two spare.
                // Example: 30 characters measured at 200 px with 150 px available keep 22, so 10
                // are removed from index 10 and "…" is inserted, giving 21 characters.
                int removeCount = labelString.Length - ((int)((float)labelString.Length * (float)labelWidth / (float)labelSize.Width)) + extraCharacters;
                // When there is no room at all, the whole label is removed and only "…" remains.
                if (removeCount > labelString.Length)
                {
                    removeCount = labelString.Length;
                }
                int startIndex = ((labelString.Length - removeCount) / 2);
                labelString = labelString.Remove(startIndex, removeCount);
                labelString = labelString.Insert(startIndex, "…");
                labelSize = TextRenderer.MeasureText(graphics, labelString, m_visualization.m_labelFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
            }
            // Refines the estimate by deleting the character right after "…" until the text fits.
            // The loop stops when "…" is the last character or only one character is left, so the
            // result can still be wider than the space.
            while (labelSize.Width > labelWidth && labelString.Length > 1 && labelString.IndexOf("…") + 1 < labelString.Length)
            {
                labelString = labelString.Remove(labelString.IndexOf("…") + 1, 1);
                labelSize = TextRenderer.MeasureText(graphics, labelString, m_visualization.m_labelFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
            }

            // TextRenderer draws through GDI and ignores the Graphics world transform unless asked to
            // preserve its translation.
            TextRenderer.DrawText(graphics, labelString, m_visualization.m_labelFont, new Rectangle(LABEL_HORIZONTALSTARTMARGIN, LABEL_VERTICALSTARTMARGIN, labelWidth, labelSize.Height), m_visualization.m_labelColor, TextFormatFlags.NoPadding | TextFormatFlags.PreserveGraphicsTranslateTransform);

            // Paint document controls...
            foreach (DocumentControl documentControl in m_documentControlList)
            {
                documentControl.paint(e);
            }

            if (m_isMouseOver == true)
            {
                m_pinButton.paint(e);
                m_closeButton.paint(e);
            }

            graphics.Restore(state);
        }               

        // ------------------------------------------------------------------------
        public void paintSmall(PaintEventArgs e)
        {
            // Uses the same translate, paint and restore pattern as paint, but with an opaque
            // background and always a straight rectangle.
            Graphics graphics = e.Graphics;
            Configuration.Configuration configuration = m_documentGroup.getDocumentsSolution().getConfiguration();
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.TranslateTransform(m_rectangle.X, m_rectangle.Y);
            Rectangle rectangle = new Rectangle(new Point(0, 0), m_rectangle.Size);

            // Fill background
            Brush brush = new SolidBrush(m_visualization.m_backgroundColor);
            graphics.FillRectangle(brush, rectangle);
            brush.Dispose();

            // Paint border.
            if (m_visualization.m_borderWidth > 0)
            {
                Rectangle borderRectangle = rectangle;
                borderRectangle.Width -= 1;
                borderRectangle.Height -= 1;
                Pen pen = new Pen(m_visualization.m_borderColor, 1);
                pen.DashStyle = m_visualization.m_borderStyle;
                graphics.DrawRectangle(pen, borderRectangle);
                if (m_visualization.m_borderWidth > 1)
                {
                    graphics.DrawLine(pen, borderRectangle.X - 1, borderRectangle.Y,
                                           borderRectangle.X - 1, borderRectangle.Bottom);
                    graphics.DrawLine(pen, borderRectangle.Right + 1, borderRectangle.Y,
                                           borderRectangle.Right + 1, borderRectangle.Bottom);
                }
                pen.Dispose();
            }
            // A zigzag-hatched bar in label colour stands in for the label text, which would not
            // fit at this height.
            HatchBrush hatchBrush = new HatchBrush(HatchStyle.ZigZag, m_visualization.m_labelColor, m_visualization.m_backgroundColor);
            // Reads element 0, so at least one document control must exist.
            int firstDocumentX = ((DocumentControl)m_documentControlList[0]).m_rectangle.X;
            if (configuration.m_documentsPosition == Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
            {
                // Bottom layout: the bar starts at the first button's x, at y 1, and spans 80 % of
                // the group width, e.g. 144 px for a 180 px group.
                graphics.FillRectangle(hatchBrush, firstDocumentX,
                1,
                    (int)((float)m_rectangle.Width * 0.8),
                2);
            }
            else
            {
                // Right layout: the bar starts at 6 × scale and ends 12 × scale before the first
                // document button. Example: first button at 171 with scale 1 gives a 159 px bar.
                graphics.FillRectangle(hatchBrush, LABEL_HORIZONTALSTARTMARGIN * 2 * m_scalingPercentage,
                3,
                firstDocumentX - (LABEL_HORIZONTALSTARTMARGIN + LABEL_HORIZONTALENDMARGIN) * 2 * m_scalingPercentage,
                2);
            }
            hatchBrush.Dispose();

            // Paint document controls...
            foreach (DocumentControl documentControl in m_documentControlList)
            {
                documentControl.paint(e);
            }

            graphics.Restore(state);
        }

        // ---------------------------------------------------------------------
        public bool checkMouseDown(MouseEventArgs e)
        {
            // e.Location is in host coordinates, as is m_rectangle. The shift lets children
            // compare against their group-local rectangles.
            if (m_rectangle.Contains(e.Location) == true)
            {                
                Point shift = new Point(m_rectangle.X, m_rectangle.Y);
                // Children are asked in order (documents, pin, close), and the first one that
                // accepts the press wins. Only its area is repainted, converted back to host
                // coordinates by adding the shift.
                foreach (DocumentControl documentControl in m_documentControlList)
                {
                    if (documentControl.checkMouseDown(e, shift) == true)
                    {
                        m_hostControl.Invalidate(new Rectangle(documentControl.m_rectangle.Location + (Size)shift, documentControl.m_rectangle.Size), false);
                        return true;
                    }
                }
                if (m_pinButton.checkMouseDown(e, shift) == true)
                {
                    m_hostControl.Invalidate(new Rectangle(m_pinButton.m_rectangle.Location + (Size)shift, m_pinButton.m_rectangle.Size), false);
                    return true;
                }
                if (m_closeButton.checkMouseDown(e, shift) == true)
                {
                    m_hostControl.Invalidate(new Rectangle(m_closeButton.m_rectangle.Location + (Size)shift, m_closeButton.m_rectangle.Size), false);
                    return true;
                }
            }
            // A press on the group's background is not claimed here; that case is handled on mouse
            // up.
            return false;             
        }
      
        // -------------------------------------------------------------------------
        public bool checkMouseUp(MouseEventArgs e)
        {
            // Release tests children in the same order as checkMouseDown. A release that no child
            // claims activates the group as a whole.
            if (m_rectangle.Contains(e.Location))
            {
                Point shift = new Point(m_rectangle.X, m_rectangle.Y);
                foreach (DocumentControl documentControl in m_documentControlList)
                {
                    if (documentControl.checkMouseUp(e, shift) == true)
                    {
                        return true;
                    }
                }
                if (m_pinButton.checkMouseUp(e, shift) == true)
                {
                    return true;
                }
                if (m_closeButton.checkMouseUp(e, shift) == true)
                {
                    return true;
                }

                // Make group active
                foreach (OpenDocument openDocument in m_documentGroup.getDocumentList())
                {
                    if (openDocument.isLastActivatedOrFirstWithinGroup() == true)
                    {
                        openDocument.activate();
                        // A right-button release also opens that document's window menu at the
                        // pointer's screen position. Any exception there is swallowed, and the
                        // release still counts as handled.
                        if (e.Button == MouseButtons.Right)
                        {
                            try
                            {
                                Point screenCoordinates = m_hostControl.PointToScreen(new Point(e.X, e.Y));
                                openDocument.showDocumentWindowContextMenu(screenCoordinates);
                            }
                            catch
                            { }
                        }
                        
                        return true;
                    }
                }
            }
            return false;
        }
               
        // -------------------------------------------------------------------------
        public bool checkMouseMove(MouseEventArgs e)
        {
            if (m_rectangle.Contains(e.Location))
            {
                // Entering the rectangle sets the hover flag and repaints it with the 1 px
                // overhang used by the hover image.
                if (m_isMouseOver == false)
                {
                    m_isMouseOver = true;
                    Rectangle updateRectangle = new Rectangle(m_rectangle.X - 1, m_rectangle.Y - 1,
                        m_rectangle.Width + 2, m_rectangle.Height + 2);
                    m_hostControl.Invalidate(updateRectangle, false);
                }

                Point shift = new Point(m_rectangle.X, m_rectangle.Y);
                bool alreadyFoundAToolTipSensitiveArea = false;
                // Every child's area is invalidated on each move, hit or not. Only the first child
                // that reports a hit sets the tooltip.
                foreach (DocumentControl documentControl in m_documentControlList)
                {
                    if (documentControl.checkMouseMove(e, shift) == true)
                    {
                        activateToolTip(documentControl.getOpenDocument().getName(), documentControl.getOpenDocument().getPath(), ref alreadyFoundAToolTipSensitiveArea);
                    }
                    m_hostControl.Invalidate(new Rectangle(documentControl.m_rectangle.Location + (Size)shift, documentControl.m_rectangle.Size), false);
                }
                if (m_pinButton.checkMouseMove(e, shift) == true)
                {
                    activateToolTip("", "Toggle pin status", ref alreadyFoundAToolTipSensitiveArea);
                }
                m_hostControl.Invalidate(new Rectangle(m_pinButton.m_rectangle.Location + (Size)shift, m_pinButton.m_rectangle.Size), false);
                if (m_closeButton.checkMouseMove(e, shift) == true)
                {
                    activateToolTip("", "Close all documents in this tab", ref alreadyFoundAToolTipSensitiveArea);
                }
                m_hostControl.Invalidate(new Rectangle(m_closeButton.m_rectangle.Location + (Size)shift, m_closeButton.m_rectangle.Size), false);

                // The tooltip stays shown only while some child reported a hit during this move.
                m_toolTip.Active = alreadyFoundAToolTipSensitiveArea;
                return true;
            }
            else
            {
                // On leaving, the hover flag and tooltip are cleared and the group is repainted.
                // The document controls also receive this move with the same shift; the icon
                // buttons do not.
                if (m_isMouseOver == true)
                {
                    m_isMouseOver = false;
                    m_toolTip.Active = false;
                    Point shift = new Point(m_rectangle.X, m_rectangle.Y);
                    foreach (DocumentControl documentControl in m_documentControlList)
                    {
                        documentControl.checkMouseMove(e, shift);
                    }
                    Rectangle updateRectangle = new Rectangle(m_rectangle.X - 1, m_rectangle.Y - 1,
                        m_rectangle.Width + 2, m_rectangle.Height + 2);
                    m_hostControl.Invalidate(updateRectangle, false);                    
                }
            }
            // Returns true only while the pointer is inside the rectangle, including the move that
            // first enters it.
            return false;
        }     

        // ---------------------------------------------------------------------
        private void activateToolTip(string title, string text, ref bool alreadyFoundAToolTipSensitiveArea)
        {
            // The flag passed by reference lets one checkMouseMove pass show at most one tooltip,
            // the first area found.
            if (alreadyFoundAToolTipSensitiveArea == false)
            {
                // The tooltip is reset only if it is inactive or shows different text, so moving
                // within the same area does not call SetToolTip again.
                if (m_toolTip.Active == false || m_toolTip.GetToolTip(m_hostControl) != text)
                {
                    m_toolTip.Active = true;
                    // Either branch leaves the title equal to the argument. Pin and close pass an
                    // empty title and show text only; documents use the name as title and the path
                    // as text.
                    if (title != "")
                    {
                        m_toolTip.ToolTipTitle = title;
                        m_toolTip.SetToolTip(m_hostControl, text);
                    }
                    else
                    {
                        m_toolTip.ToolTipTitle = "";
                        m_toolTip.SetToolTip(m_hostControl, text);
                    }
                }
                alreadyFoundAToolTipSensitiveArea = true;
            }
        }
    }
}
