using System;
using System.Drawing;
using System.Windows.Forms;

using VisualDocs.Solution;
using VisualDocs.Configuration;
using VisualDocs.HelperClasses;

namespace VisualDocs.Solution_UI
{
	/// <summary>
	/// A user control to visualize the documents at the pin board
	/// </summary>
	public class PinBoard: UserControl
	{
		/// <summary>
		/// Initialize the pinBoard
		/// </summary>
		/// <param name="documentBar"></param>
		public PinBoard( DocumentBar documentBar)
		{
			m_documentBar			=	documentBar;
			InitializeComponent();
			Dock		=	DockStyle.Fill;

			// needed to have size update while dragging
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint			, true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,true);
		}

		/// <summary>
		/// Initializes the pin board with the solution and lays out its documents
		/// </summary>
		/// <param name="solution"></param>
		public void		initialize(DocumentsSolution solution)
		{
			m_solution		=	solution;
			m_documentGroupContainer	=	new DocumentGroupContainer(this,solution);
            initializeDocuments();
		}

        /// <summary>
        /// Initializes the documents.
        /// </summary>
		public void		initializeDocuments()
		{
			DebugOutput.write("PinBoard.initializeDocuments",true,false);
			DebugOutput.incrementIndentation();

			m_documentGroupContainer.clear();		// take care for a fresh start by deleting all previous created documents

			// insert documents as buttons into the pin board at the computed position
			Point				currentDocPosition	=	new Point(DOCGROUPCONTROL_HORIZONTALSTARTMARGIN, DOCGROUPCONTROL_VERTICALSTARTMARGIN);
			int					maxDocGroupHeightPerLine=	0;
			foreach(DocumentGroup documentGroup in m_solution.getPinnedDocumentGroups())
			{
				// set to next line, when page is filled
				int						width				=	DocumentGroupControl.determineWidth(documentGroup);
				int						height				=	DocumentGroupControl.determineHeight(documentGroup);
				Size					size				=	new Size(width, height);

				// Wraps to a new row when the group plus its gap would pass Width minus 2. A group
				// wider than the board still gets placed, on a row of its own.
				if (currentDocPosition.X + width + DOCGROUPCONTROL_HORIZONTALSPACE > Width-2)
				{
					currentDocPosition.X						=	DOCGROUPCONTROL_HORIZONTALSTARTMARGIN;
					// The next row starts below the tallest group of the finished row.
					currentDocPosition.Y						+=	maxDocGroupHeightPerLine + DOCGROUPCONTROL_VERTICALSPACE;
					// The group that starts the new row sets that row's height so far.
					maxDocGroupHeightPerLine					=	height;
				}
				else
				{
					maxDocGroupHeightPerLine					=	Math.Max(maxDocGroupHeightPerLine, height);	// compute the maximum height of the docGroupControl on this line
				}

				Rectangle				rectangle			=	new Rectangle(currentDocPosition, size);
				DocumentGroupControl	currentDocumentGroupControl=	new DocumentGroupControl(documentGroup,true,rectangle,this,m_documentGroupContainer.m_toolTip);

				m_documentGroupContainer.addDocumentGroupControl(currentDocumentGroupControl);

				currentDocPosition.X						+=	width + DOCGROUPCONTROL_HORIZONTALSPACE;
			}

			Invalidate(false);
			DebugOutput.decrementIndentation();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if( m_solution == null)				// this is important, due to reentrance of OnPaint, since the documentControl itself is created at the first OnPaint
				return;						// and before they are created, OnPaint could be invoked 

			DebugOutput.write("PinBoard.OnPaint",true,false);

			Configuration.Configuration		configuration	=	m_solution.getConfiguration();
			// draw background
			Graphics	g	=	e.Graphics;
			// The wallpaper brush is sized to include the float bar height, so the pin board and
			// float bar can share one continuous background.
			Brush		backgroundBrush	=	configuration.m_wallPaper.getBrush(Width, Height + m_documentBar.getFloatBarHeight(), 0);
			g.FillRectangle(backgroundBrush, 0,0, Width, Height);
			backgroundBrush.Dispose();

			// draw contents into paintPanel
			m_documentGroupContainer.paint(e);

			// draw statusbar on bottom edge
			g.DrawLine(Pens.LightGray,0,Height-2,Width,Height-2);
			g.DrawLine(Pens.DarkGray,0,Height-1,Width,Height-1);
		}

		/// <summary>
		/// Notes the mouse move
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			m_documentGroupContainer.onMouseMove(e);
		}

		/// <summary>
		/// Notes the mouse down
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			m_documentGroupContainer.onMouseDown(e);
		}

		/// <summary>
		/// Notes the mouse up
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			m_documentGroupContainer.onMouseUp(e);
		}

		protected override void  OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			m_documentGroupContainer.onMouseLeave(e);
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter (drgevent);

			m_documentGroupContainer.OnDragEnter(drgevent);
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave (e);

			m_documentGroupContainer.OnDragLeave(e);
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver (drgevent);

			m_documentGroupContainer.OnDragOver(drgevent);
		}
		
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop (drgevent);

			m_documentGroupContainer.OnDragDrop(drgevent);
		}


		protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
			base.OnGiveFeedback (gfbevent);

			m_documentGroupContainer.OnGiveFeedback(gfbevent);
		}


		/// <summary>
		/// Writes a debug trace when the control is invalidated
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated (e);
			DebugOutput.write("PinBoard.OnInvalidated",true,false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    if( disposing )
		    {
		        if(components != null)
		        {
		            components.Dispose();
		        }
		    }
		    base.Dispose( disposing );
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
			// PinBoard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PinBoard";
			this.Size = new System.Drawing.Size(4, 104);
			this.ResumeLayout(false);
	    }
		#endregion

		private DocumentBar						m_documentBar;
		private DocumentsSolution				m_solution;
		private DocumentGroupContainer		    m_documentGroupContainer;

		static private int						DOCGROUPCONTROL_HORIZONTALSPACE		=	2;
		static private int						DOCGROUPCONTROL_VERTICALSPACE		=	2;
		static private int						DOCGROUPCONTROL_HORIZONTALSTARTMARGIN=	1;
		static private int						DOCGROUPCONTROL_VERTICALSTARTMARGIN	=	1;

	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.IContainer components = null;
	}
}
