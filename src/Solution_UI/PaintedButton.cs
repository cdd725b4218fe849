/*
 * Buttons drawn straight onto a host control's surface rather than added as child controls, so the
 * host forwards its mouse events and paint calls to them. Each check method shifts the stored
 * rectangle by an offset, hit-tests the event location and updates the hover and pressed flags
 * that paint reads. Subclasses supply the click action through handleMouseUp and the drawing
 * inside the button through paintContent, which runs with the origin moved to the button's
 * top-left corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualDocs.Solution_UI
{
	/// <summary>
	/// Base class for buttons that are painted directly onto a host control
	/// </summary>
	abstract class PaintedButton
	{
		public PaintedButton(ContainerControl hostControl)
		{
			m_hostControl	=	hostControl;
			m_isMouseOver	=	false;
			m_isMouseDown	=	false;
		}

		public bool	checkMouseUp(MouseEventArgs e, Point offset)
		{
			Rectangle	rect	=	new Rectangle(m_rectangle.Location, m_rectangle.Size);
			rect.Offset(offset);
			// The pressed flag is cleared on every release, even outside the button, and the &&
			// means handleMouseUp runs only when the release lands inside.
			m_isMouseDown	=	false;
			if (rect.Contains(e.Location) && handleMouseUp(e))
			{
				return true;
			}
			return false;
		}
		protected abstract bool handleMouseUp(MouseEventArgs e);

		public bool	checkMouseMove(MouseEventArgs e, Point offset)
		{
			Rectangle	rect	=	new Rectangle(m_rectangle.Location, m_rectangle.Size);
			rect.Offset(offset);
			if (rect.Contains(e.Location))
			{
				m_isMouseOver	=	true;
				// Moving over the button with the left button held shows it pressed, so dragging
				// back in after leaving restores the pressed look.
				if (e.Button == MouseButtons.Left)
				{
					m_isMouseDown	=	true;
				}
				else
				{
					m_isMouseDown	=	false;
				}
				return true;
			}
			else
			{
				m_isMouseOver	=	false;
				m_isMouseDown	=	false;
			}
			return false;
		}

		public bool	checkMouseDown(MouseEventArgs e, Point offset)
		{
			Rectangle	rect	=	new Rectangle(m_rectangle.Location, m_rectangle.Size);
			rect.Offset(offset);
			if (rect.Contains(e.Location))
			{
				m_isMouseDown	=	true;
				return true;
			}
			return false;
		}

		public void		paint(PaintEventArgs e)
		{
			Graphics		g		=	e.Graphics;

			System.Drawing.Drawing2D.GraphicsState	graphState		=	g.Save();

			g.TranslateTransform(m_rectangle.X,m_rectangle.Y);
			Rectangle		paintRectangle	=	new Rectangle(new Point(0,0),m_rectangle.Size);

			if  (m_isMouseOver)
			{
				if (m_isMouseDown)
					g.FillRectangle(Brushes.DarkOrange, paintRectangle);
				else
					g.FillRectangle(Brushes.Orange, paintRectangle);

				Rectangle		boxRectangle	=	paintRectangle;
				// DrawRectangle with a one-pixel pen covers Width+1 by Height+1 pixels, so
				// shrinking by one keeps the border inside the button's area.
				boxRectangle.Width--;
				boxRectangle.Height--;
				g.DrawRectangle(Pens.DarkOrange,boxRectangle);
			}

			paintContent(e);

			// Undoes the translation so the host's later drawing is not shifted.
			g.Restore(graphState);
		}
		protected abstract void paintContent(PaintEventArgs e);

		public ContainerControl	m_hostControl;
		public Rectangle	m_rectangle;
		protected bool		m_isMouseOver;
		private bool		m_isMouseDown;
	}

	/// <summary>
	/// A painted button showing an icon and raising IconClick when clicked
	/// </summary>
	class PaintedIconButton : PaintedButton
	{
		public delegate void IconClickEventHandler(object sender, System.EventArgs e);

		public PaintedIconButton(Icon icon, ContainerControl hostControl) : base(hostControl)
		{
			m_icon	=	icon;
		}

		protected override bool handleMouseUp(MouseEventArgs e)
		{
			if (IconClick != null)
			{
				IconClick(this,e);
			}
			// Returns true even with no subscriber, so the host still repaints the button on
			// release.
			return true;
		}
		
		protected override void paintContent(PaintEventArgs e)
		{
			// Insets the icon by one pixel on each side: a 16x10 button draws its image at (1,1)
			// sized 14x8.
			Rectangle		paintRectangle	=	new Rectangle(new Point(1,1),m_rectangle.Size);
			paintRectangle.Width		-=	2;
			paintRectangle.Height		-=	2;
			using (Bitmap bitmap = m_icon.ToBitmap())
				e.Graphics.DrawImage(bitmap, paintRectangle);
		}

		public event IconClickEventHandler	IconClick;
		public Icon						m_icon;
	}
}
