/*
 * Draws or fills rectangles whose corners are rounded one by one, as the filter flags choose. Both
 * public methods build the same path through roundedRectanglePath and dispose of it once drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Plasmoid.Extensions
{
    /// <summary>
    /// Rounded rectangles on Graphics; the filter says which corners are rounded, the others stay
    /// square.
    /// </summary>
    public static class GraphicsExtension
    {
        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, Rectangle rectangle, int radius, RectangleEdgeFilter filter = RectangleEdgeFilter.All)
        {
            using (GraphicsPath path = roundedRectanglePath(rectangle, radius, filter))
            {
                graphics.FillPath(brush, path);
            }
        }

        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, Rectangle rectangle, int radius, RectangleEdgeFilter filter = RectangleEdgeFilter.All)
        {
            using (GraphicsPath path = roundedRectanglePath(rectangle, radius, filter))
            {
                graphics.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// The path goes clockwise from the top left. A rounded corner adds a quarter arc in a
        /// d-by-d box inside the rectangle. A square corner adds a zero-length line at the corner
        /// point, so straight edges meet there. For example, with r=(0,0,100,50) and radius 10, the
        /// top-right arc sits in the box (80,0,20,20) and sweeps from 270° to 360°.
        /// </summary>
        private static GraphicsPath roundedRectanglePath(Rectangle r, int radius, RectangleEdgeFilter filter)
        {
            int d = radius * 2;
            GraphicsPath path = new GraphicsPath();
            if ((filter & RectangleEdgeFilter.TopLeft) != 0) path.AddArc(r.Left, r.Top, d, d, 180, 90);
            else path.AddLine(r.Left, r.Top, r.Left, r.Top);
            if ((filter & RectangleEdgeFilter.TopRight) != 0) path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
            else path.AddLine(r.Right, r.Top, r.Right, r.Top);
            if ((filter & RectangleEdgeFilter.BottomRight) != 0) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if ((filter & RectangleEdgeFilter.BottomLeft) != 0) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
            else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            // Closing the figure draws the left edge, from the bottom-left corner back to the
            // start.
            path.CloseFigure();
            return path;
        }
    }
}
