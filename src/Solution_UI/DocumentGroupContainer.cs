/*
 * Holds the list of document group controls shown on one host control, passes paint and mouse
 * events to each of them, and handles drag-and-drop reordering between them. Pressing over an item
 * records a small box, and leaving that box with the left button held starts a drag carrying that
 * item. While the drag is over the host, OnDragOver picks a drop slot, stores a highlight
 * rectangle and a copy of the dragged item, and invalidates the host so that paint draws both on
 * top. OnDragDrop clears that state and moves the dragged group after the group in front of the
 * slot.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using VisualDocs.Solution;

namespace VisualDocs.Solution_UI
{
	public class DocumentGroupContainer
	{
		private	ContainerControl		m_hostControl;

		private DocumentsSolution		m_solution;
		private ArrayList				m_documentGroupControls;

		/// <summary>
		/// A 6x6 box centred on the press point, set only when the press lands on an item. It is
		/// empty while no drag is pending.
		/// </summary>
		private Rectangle				m_dragBoxFromMouseDown;

		/// <summary>
		/// The drop highlight and the floating copy of the dragged item exist only during a drag
		/// over the host. OnDragLeave and OnDragDrop reset them.
		/// </summary>
		private	Rectangle				m_dropTargetRectangle;
		private DocumentGroupControl	m_draggedDocumentGroupControl;

		public ToolTip					m_toolTip;

		public DocumentGroupContainer(ContainerControl hostControl, DocumentsSolution solution)
		{
			m_hostControl = hostControl;

			m_solution = solution;
			m_dragBoxFromMouseDown = Rectangle.Empty;

			m_dropTargetRectangle = Rectangle.Empty;
			m_draggedDocumentGroupControl = null;
			
			m_documentGroupControls = new ArrayList();

			m_hostControl.AllowDrop = true;

			m_toolTip = new ToolTip();
			m_toolTip.InitialDelay = 100;
			m_toolTip.ReshowDelay = 100;
			m_toolTip.AutoPopDelay = 5000;
			m_toolTip.ShowAlways = true;
			m_toolTip.Active = false;
		}

		public void addDocumentGroupControl(DocumentGroupControl docGroupControl)
		{
			m_documentGroupControls.Add(docGroupControl);
		}

		public void clear()
		{
			m_documentGroupControls.Clear();
		}

		public int count()
		{
			return m_documentGroupControls.Count;
		}

		public ArrayList getDocumentGroupControls()
		{
			return m_documentGroupControls;
		}

		/// <summary>
		/// Items are drawn first, then the highlight, then the dragged copy, so each later layer
		/// covers the earlier ones. The copy is drawn with 143 where the items use 255, and the
		/// fill colour has an alpha of 128.
		/// </summary>
		public void paint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics graph = e.Graphics;
			DocumentGroupControl docGrpCtrl = null;

			foreach (Object obj in m_documentGroupControls)
			{
				docGrpCtrl = (DocumentGroupControl)obj;
				docGrpCtrl.paint(e, 255);
			}

			if (!m_dropTargetRectangle.IsEmpty)
			{
				System.Drawing.Brush	aBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 0, 0, 128));

				graph.FillRectangle(aBrush, m_dropTargetRectangle);
				aBrush.Dispose();
			}

			if (m_draggedDocumentGroupControl != null)
			{
				m_draggedDocumentGroupControl.paint(e, 143);
			}
		}

		/// <summary>
		/// The first item whose checkMouseUp returns true ends processing. The context menu is
		/// shown only for a right click that no item claimed, and any exception while showing it is
		/// swallowed.
		/// </summary>
		public void onMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			m_dragBoxFromMouseDown = Rectangle.Empty;

			foreach (Object obj in m_documentGroupControls)
			{
				DocumentGroupControl	docGrpCtrl = (DocumentGroupControl)obj;
				
				if (docGrpCtrl.checkMouseUp(e) == true)
				{
					return;
				}
			}

			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				try
				{
					Point			controlPt;
					Point			screenPt;

					controlPt = new Point(e.X, e.Y);
					screenPt = m_hostControl.PointToScreen(controlPt);

					m_solution.showVisualDocsContextMenu(screenPt);
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// The drag box is set before items see the press. For example, a press at (50,40) gives
		/// the box (47,37,6,6).
		/// </summary>
		public void onMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (getDocumentGroupControlAtLocation(e.Location) != null)
			{
				int	dragDelta = 6;

				m_dragBoxFromMouseDown = new Rectangle(e.X - dragDelta / 2, e.Y - dragDelta / 2, dragDelta, dragDelta);
			}

			foreach (Object obj in m_documentGroupControls)
			{
				DocumentGroupControl	docGrpCtrl = (DocumentGroupControl)obj;
				
				if (docGrpCtrl.checkMouseDown(e) == true)
				{
					return;
				}
			}
		}

		public void onMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// A drag starts only if the left button is held, a press box exists, and the pointer
			// has left that box.
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (m_dragBoxFromMouseDown.IsEmpty == false) && (m_dragBoxFromMouseDown.Contains(e.X, e.Y) == false))
			{
				// The centre of the box is the original press point, for example 47+3=50, so the
				// dragged item is the one that was pressed, not the one now under the pointer.
				Point mousePosition = new Point(m_dragBoxFromMouseDown.X + m_dragBoxFromMouseDown.Width / 2, m_dragBoxFromMouseDown.Y + m_dragBoxFromMouseDown.Height / 2);
				DocumentGroupControl	documentGroupControl = getDocumentGroupControlAtLocation(mousePosition);

				if (documentGroupControl != null)
				{
					m_hostControl.DoDragDrop(documentGroupControl, System.Windows.Forms.DragDropEffects.Move);
					// The drag consumes the release, so the box is cleared here as onMouseUp would.
					m_dragBoxFromMouseDown = Rectangle.Empty;
				}
			}

			// Every item gets each move, whether or not a drag started, so hover states stay
			// current.
			foreach (Object obj in m_documentGroupControls)
			{
				DocumentGroupControl	docGrpCtrl = (DocumentGroupControl)obj;
				
				docGrpCtrl.checkMouseMove(e);
			}
		}

		public void onMouseLeave(System.EventArgs e)
		{
			// Each item is sent a move with no buttons at (-1,-1), which is above and left of the
			// host's origin.
			MouseEventArgs	arg = new MouseEventArgs(MouseButtons.None, 0, -1, -1, 0);

			foreach (Object obj in m_documentGroupControls)
			{
				DocumentGroupControl	docGrpCtrl = (DocumentGroupControl)obj;

				docGrpCtrl.checkMouseMove(arg);
			}
		}

		public void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
		{
		}
		
		public void OnDragLeave(System.EventArgs e) 
		{
			m_dropTargetRectangle = Rectangle.Empty;
			m_draggedDocumentGroupControl = null;
			m_hostControl.Invalidate(false);
		}
		
		public void OnDragOver(System.Windows.Forms.DragEventArgs drgevent) 
		{
			// Move is accepted only if the drag source allows it. Otherwise the pointer shows that
			// no drop is possible.
			if ((drgevent.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				drgevent.Effect = DragDropEffects.Move;
			}
			else
			{
				drgevent.Effect = DragDropEffects.None;
			}

			// Drag event coordinates are screen coordinates, so the host's screen origin is
			// subtracted to get client coordinates.
			Point	containerPos = m_hostControl.PointToScreen(new Point(0, 0));
			Point	mousePosition = new Point(drgevent.X - containerPos.X,
											  drgevent.Y - containerPos.Y);
			DocumentGroupControl	previousDocGrpCtrl = null;
			DocumentGroupControl	nextDocGrpCtrl = null;

			getDropPositionForLocation(mousePosition, out previousDocGrpCtrl, out nextDocGrpCtrl);

			// For two items on the same row, the highlight spans the gap plus 10 pixels into each
			// item. With previous Right=100 and next Left=120, this gives X=90 and width 40.
			if ((previousDocGrpCtrl != null) && (nextDocGrpCtrl != null) && (previousDocGrpCtrl.m_rectangle.Y == nextDocGrpCtrl.m_rectangle.Y))
			{
				// two items on the same line
				m_dropTargetRectangle = new Rectangle(previousDocGrpCtrl.m_rectangle.Right - 10,
													  previousDocGrpCtrl.m_rectangle.Top,
													  nextDocGrpCtrl.m_rectangle.Left - previousDocGrpCtrl.m_rectangle.Right + 20,
													  previousDocGrpCtrl.m_rectangle.Height);
			}
			else if ((previousDocGrpCtrl != null) && (nextDocGrpCtrl != null) && (previousDocGrpCtrl.m_rectangle.Y != nextDocGrpCtrl.m_rectangle.Y))
			{
				// two items on different lines
				m_dropTargetRectangle = new Rectangle(2, nextDocGrpCtrl.m_rectangle.Top, 20, nextDocGrpCtrl.m_rectangle.Height);
			}
			else if (previousDocGrpCtrl != null)
			{
				// last item
				m_dropTargetRectangle = new Rectangle(previousDocGrpCtrl.m_rectangle.Right - 10,
													  previousDocGrpCtrl.m_rectangle.Top,
													  20,
													  previousDocGrpCtrl.m_rectangle.Height);
			}
			else
			{
				// empty
				m_dropTargetRectangle = new Rectangle(2, 2, 20, 32);
			}

			if (drgevent.Data.GetDataPresent(typeof(DocumentGroupControl)))
			{
				DocumentGroupControl	aDocumentGroupControl = (DocumentGroupControl)drgevent.Data.GetData(typeof(DocumentGroupControl));

				// A new copy is built on every drag-over from the dragged item's group and
				// rectangle. It is placed at the pointer, raised 20 pixels and marked as hovered.
				m_draggedDocumentGroupControl = new DocumentGroupControl(aDocumentGroupControl.getDocumentGroup(), false, aDocumentGroupControl.m_rectangle, m_hostControl, m_toolTip);
				m_draggedDocumentGroupControl.m_rectangle.Location = mousePosition;
				m_draggedDocumentGroupControl.m_rectangle.Y -= 20;
				m_draggedDocumentGroupControl.m_isMouseOver = true;
			}

			m_hostControl.Invalidate(false);
		}
		
		public void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent) 
		{
			// The drag visuals are cleared before the drop is handled, so they also disappear when
			// the data is not a DocumentGroupControl.
			m_dropTargetRectangle = Rectangle.Empty;
			m_draggedDocumentGroupControl = null;
			m_hostControl.Invalidate(false);

			if (drgevent.Data.GetDataPresent(typeof(DocumentGroupControl)))
			{
				DocumentGroupControl	aDocumentGroupControl = (DocumentGroupControl)drgevent.Data.GetData(typeof(DocumentGroupControl));

				if (aDocumentGroupControl != null)
				{
					DocumentGroup sourceDocGrp = aDocumentGroupControl.getDocumentGroup();

					Point	containerPos = m_hostControl.PointToScreen(new Point(0, 0));
					Point	mousePosition = new Point(drgevent.X - containerPos.X,
													  drgevent.Y - containerPos.Y);
					DocumentGroupControl	previousDocGrpCtrl = null;
					DocumentGroupControl	nextDocGrpCtrl = null;

					getDropPositionForLocation(mousePosition, out previousDocGrpCtrl, out nextDocGrpCtrl);

					// This is true only when the host's exact runtime type is PinBoard. A subclass
					// of PinBoard gives false.
					bool	onPinBoard = m_hostControl.GetType() == typeof(PinBoard);

					// A null previous group means the drop slot is before every item.
					sourceDocGrp.dropAfter(previousDocGrpCtrl != null ? previousDocGrpCtrl.getDocumentGroup() : null, onPinBoard);
				}
			}			
		}
		
		public void OnGiveFeedback(System.Windows.Forms.GiveFeedbackEventArgs gfbevent)
		{
		}

		/// <summary>
		/// Returns the first item in list order whose rectangle contains the point, or null if
		/// there is none.
		/// </summary>
		private DocumentGroupControl getDocumentGroupControlAtLocation(Point point)
		{
			foreach (DocumentGroupControl docGrpCtrl in m_documentGroupControls)
			{
				if (docGrpCtrl.m_rectangle.Contains(point))
				{
					return docGrpCtrl;
				}
			}

			return null;
		}

		/// <summary>
		/// Scans items in list order and relies on them being laid out row by row. The scan stops
		/// at the first item that is wholly below the point, or whose row holds the point while the
		/// point is in that item's left half; that item becomes next. Every item passed before that
		/// becomes previous. Example with A=(0,0,100,30) and B=(110,0,100,30): the point (130,10)
		/// passes A and stops at B because 130&lt;160, giving previous=A and next=B. The point
		/// (170,10) passes both, giving previous=B and next=null.
		/// </summary>
		private void getDropPositionForLocation(Point point, out DocumentGroupControl previousDocGrpCtrl, out DocumentGroupControl nextDocGrpCtrl)
		{
			previousDocGrpCtrl = null;
			nextDocGrpCtrl = null;

			foreach (DocumentGroupControl docGrpCtrl in m_documentGroupControls)
			{
				if (point.Y < docGrpCtrl.m_rectangle.Top)
				{
					nextDocGrpCtrl = docGrpCtrl;
					break;
				}

				if ((point.Y <= docGrpCtrl.m_rectangle.Bottom) && (point.X < (docGrpCtrl.m_rectangle.X + docGrpCtrl.m_rectangle.Width / 2)))
				{
					nextDocGrpCtrl = docGrpCtrl;
					break;
				}

				if ((point.Y <= docGrpCtrl.m_rectangle.Bottom) && (point.X >= (docGrpCtrl.m_rectangle.X + docGrpCtrl.m_rectangle.Width / 2)))
				{
					previousDocGrpCtrl = docGrpCtrl;
				}
				else
				{
					previousDocGrpCtrl = docGrpCtrl;
				}
			}
		}
	}
}
