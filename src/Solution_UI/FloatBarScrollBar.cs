using System;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using VisualDocs.Solution;
using VisualDocs.Configuration;
using VisualDocs.HelperClasses;

namespace VisualDocs.Solution_UI
{
	/// <summary>
	/// A user control to visualize the floating document groups as a scrollable bar below the float bar
	/// </summary>
	public class FloatBarScrollBar: UserControl
	{
		/// <summary>
		/// Initialize the scrollbar
		/// </summary>
		public FloatBarScrollBar()
		{
			InitializeComponent();
			Dock = DockStyle.Bottom;
		}

		/// <summary>
		/// Connects the scrollbar to the solution and the float bar and creates the expanded float bar window
		/// </summary>
		/// <param name="solution"></param>
		/// <param name="floatBar"></param>
		public void		initialize( DocumentsSolution solution, FloatBar floatBar)
		{
			m_solution		=	solution;
			m_floatBar		=	floatBar;
			m_documentGroupContainer	=	new DocumentGroupContainer(this,solution);
			m_expandedFloatBarWindow	=	new ExpandedFloatBarWindow();
			m_expandedFloatBarWindow.initialize( solution, floatBar, Width);
            initializeDocuments();
		}

		/// <summary>
		/// Initializes the document bars (files) within this UserControl
		/// </summary>
		public void		initializeDocuments()
		{
			DebugOutput.write("FloatBarScrollBar.initializeDocuments",true,false);
			DebugOutput.incrementIndentation();

			Configuration.Configuration		configuration	=	m_solution.getConfiguration();

			m_leftMostDocumentGroupControlOnFloatBar	=	null;
			m_rightMostDocumentGroupControlOnFloatBar	=	null;

			// Create the buttons
			m_scrollLeftButton		=	new PaintedIconButton( Resources.leftarrow_14x8,	this);
			m_scrollLeftButton.m_rectangle.	Location	=	new Point(0,0);
			m_scrollLeftButton.m_rectangle.	Size		=	new Size(16,10);
			m_scrollLeftButton.IconClick				+=	new PaintedIconButton.IconClickEventHandler(handleScrollLeftButtonClick);

			m_scrollRightButton		=	new PaintedIconButton( Resources.rightarrow_14x8,	this);
			m_scrollRightButton.	m_rectangle.Location=	new Point(Width- 16 ,0);
			m_scrollRightButton.	m_rectangle.Size	=	new Size(16,10);
			m_scrollRightButton.	IconClick			+=	new PaintedIconButton.IconClickEventHandler(handleScrollRightButtonClick);


			// Sum of the natural widths, used as the denominator of the proportional share. With
			// no floating groups the loop below does not run, so the zero total is never divided
			// by.
			int		totalWidthInPixels	=	0;
			foreach(DocumentGroup floatingDocumentGroup in m_solution.getFloatingDocumentGroups())
			{
				totalWidthInPixels	+=	DocumentGroupControl.determineWidth(floatingDocumentGroup);
			}

			m_documentGroupContainer.clear();		// take care for a fresh start by deleting all previous created documents
			// Free width between the two 16 pixel scroll buttons, less the start margin.
			int				maximumAvailableWidth		=	Width - 16 - 16 - DOCGROUPCONTROL_HORIZONTALSTARTMARGIN;
			Point			currentDocPosition			=	new Point(16 + DOCGROUPCONTROL_HORIZONTALSTARTMARGIN, DOCGROUPCONTROL_VERTICALSTARTMARGIN);
			int				currentFloatingDocumentGroupIndex=	0;

			// insert documents as buttons into the scrollbar at the computed position
			foreach(DocumentGroup floatingDocumentGroup in m_solution.getFloatingDocumentGroups())
			{
				int						width				=	DocumentGroupControl.determineWidth(floatingDocumentGroup);
				Size					size				=	new Size(width, DOCGROUPCONTROL_HEIGHT);
				Rectangle				rectangle			=	new Rectangle(currentDocPosition, size);
				DocumentGroupControl	currentDocumentGroupControl=	new DocumentGroupControl(floatingDocumentGroup,false,rectangle,this,m_documentGroupContainer.m_toolTip);
				// Each group gets a share of the free width in proportion to its natural width,
				// after subtracting the gaps between groups. Example: free width 200, gap 2, 3
				// groups, total natural width 300: a group of natural width 150 gets 150 * (200 -
				// 4) / 300 = 98 pixels. The result is truncated, so the bar may end a few pixels
				// short of the right button.
				int						maximumWidthOfCurrent=	(int)((float)width * (float)(maximumAvailableWidth - DOCGROUPCONTROL_HORIZONTALSPACE * (m_solution.getFloatingDocumentGroups().Count-1)) / (float)totalWidthInPixels);
				// Ratio by which every document bar inside the group is shrunk or stretched, so
				// the bars keep their relative positions within the scaled group.
				float					scalingPercentage	=	(float)maximumWidthOfCurrent / (float)width;
				currentDocumentGroupControl.m_rectangle.Width	=	maximumWidthOfCurrent;
				currentDocumentGroupControl.m_scalingPercentage	=	scalingPercentage;
				foreach(DocumentControl documentControl in currentDocumentGroupControl.getDocumentControlList())
				{
					// Width and X are scaled by the same ratio, so a document's relative place in
					// the group is kept. Height is fixed at 4 pixels so the bars fit the 10 pixel
					// high strip.
					documentControl.m_rectangle.	Width	=	(int)(documentControl.m_rectangle.Width * scalingPercentage);
					documentControl.m_rectangle.	Height	=	4;
					documentControl.m_rectangle.	X		=	(int)(documentControl.m_rectangle.X     * scalingPercentage);
					// The vertical offset follows the configured documents position, so the mini
					// bars match the layout of the float bar.
					if (configuration.m_documentsPosition	==	Configuration.Configuration.DocumentsPosition.DOCUMENTSATBOTTOM)
						documentControl.m_rectangle.Y		=	3;
					else
						documentControl.m_rectangle.Y		=	2;
				}

				m_documentGroupContainer.addDocumentGroupControl(currentDocumentGroupControl);

				// These indices come from the float bar. If no index matches, for example after
				// groups were removed, the marker controls stay null and OnPaint draws no markers.
				if (currentFloatingDocumentGroupIndex == m_floatBar.m_leftMostDocumentGroupIndex)
				{
					m_leftMostDocumentGroupControlOnFloatBar	=	currentDocumentGroupControl;
				}
				if (currentFloatingDocumentGroupIndex == m_floatBar.m_rightMostDocumentGroupIndex)
				{
					m_rightMostDocumentGroupControlOnFloatBar	=	currentDocumentGroupControl;
				}

				// The next group starts after the scaled width plus the gap, matching the gaps
				// subtracted in the width share above.
				currentDocPosition.X	+=	maximumWidthOfCurrent + DOCGROUPCONTROL_HORIZONTALSPACE;

				// count up
				currentFloatingDocumentGroupIndex++;
			}

			// The expanded window is laid out again with the current width, so it follows every
			// rebuild of this strip.
			m_expandedFloatBarWindow.initializeDocuments(Width);

			Invalidate(false);
			DebugOutput.decrementIndentation();
		}

		/// <summary>
		/// scroll to the left
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private	void		handleScrollLeftButtonClick( object sender, System.EventArgs e)
		{
			// The float bar changes its visible range first, and then the strip is rebuilt so the
			// in-view markers move with it.
			m_floatBar.scrollLeft();
			initializeDocuments();
		}

		/// <summary>
		/// scroll to the right
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private	void		handleScrollRightButtonClick( object sender, System.EventArgs e)
		{
			m_floatBar.scrollRight();
			initializeDocuments();
		}

		/// <summary>
		/// Display the expanded floatbar when the mouse enter the controls area
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			if (!m_expandedFloatBarWindow.Visible)
			{
				m_expandedFloatBarWindow.Show();
				// The location is set after Show and placed just below this strip, in screen
				// coordinates.
				m_expandedFloatBarWindow.Location	=	PointToScreen(new Point(0, Height));
			}
		}

		/// <summary>
		/// Hide the expanded floatbar when the mouse leaves the control, unless it is moved into the expanded floatbar
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			if (m_expandedFloatBarWindow.Visible)
			{
				// The cursor position is converted to the expanded window's client coordinates and
				// tested against its client rectangle. The window stays open when that test says the
				// cursor is inside it.
				if (!m_expandedFloatBarWindow.ClientRectangle.Contains(m_expandedFloatBarWindow.PointToClient(Cursor.Position)))
				{
					m_expandedFloatBarWindow.Hide();
				}
			}
		}

		/// <summary>
		/// Method which will be invoked from the button "bars" in the action statusbar
		/// Toggles the visiblity of the expanded float bar
		/// </summary>
		public void		toggleExpandedFloatBarWindowVisible()
		{
			// This has the same show and position logic as OnMouseEnter, so the window opens in
			// the same place whichever way it is opened.
			if (!m_expandedFloatBarWindow.Visible)
			{
				m_expandedFloatBarWindow.Show();
				m_expandedFloatBarWindow.Location	=	PointToScreen(new Point(0, Height));
			}
			else
			{
				m_expandedFloatBarWindow.Hide();
			}
		}

		/// <summary>
		/// On paint event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Painting can happen before initialize, while the container and buttons do not exist
			// yet.
			if( m_solution == null)	// this is important, due to reentrance of OnPaint, since the documentControl itself is created at the first OnPaint
				return;			   // and before they are created, OnPaint could be invoked 

			DebugOutput.write("FloatBarScrollBar.OnPaint",true,false);

			// paint the documents
			m_documentGroupContainer.paint(e);

			// paint the buttons
			m_scrollLeftButton.paint(e);
			m_scrollRightButton.paint(e);

			Graphics		g	=	e.Graphics;

			// draw floatbar markers
			if (m_solution.getFloatingDocumentGroups().Count > 0 && m_leftMostDocumentGroupControlOnFloatBar != null && m_rightMostDocumentGroupControlOnFloatBar != null)
			{
				Brush			backgroundBrush	=	new SolidBrush(Color.FromArgb(48,0,0,0));
				Pen				blackPen		=	new Pen(Color.FromArgb(255,80,80,80));
				Pen				yellowPen		=	new Pen(Color.FromArgb(255,255,255,0));
				DocumentGroup	firstFloatingDocumentGroup	=	(DocumentGroup)m_solution.getFloatingDocumentGroups()[0];
				DocumentGroup	lastFloatingDocumentGroup	=	(DocumentGroup)m_solution.getFloatingDocumentGroups()[m_solution.getFloatingDocumentGroups().Count-1];

				if (m_leftMostDocumentGroupControlOnFloatBar.getDocumentGroup() != firstFloatingDocumentGroup)	// the floatgap is only visible when there is a viewable piece left
				{
					// Shades the space from the left button up to the first group in view.
					Rectangle		rect	=	new Rectangle(16 + DOCGROUPCONTROL_HORIZONTALSTARTMARGIN-1, 0, m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 16 - DOCGROUPCONTROL_HORIZONTALSTARTMARGIN, 10);
					g.FillRectangle(backgroundBrush,rect);
					g.DrawLine(blackPen,16 + DOCGROUPCONTROL_HORIZONTALSTARTMARGIN-1, 	 0,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left-2,	0);
					g.DrawLine(blackPen,16 + DOCGROUPCONTROL_HORIZONTALSTARTMARGIN-1, 	 9,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left-2,	9);
					g.DrawLine(blackPen,m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left-3,	 0,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left-3,	9);
				}
				if (m_rightMostDocumentGroupControlOnFloatBar.getDocumentGroup() != lastFloatingDocumentGroup)	// the floatgap is only visible when there is a viewable piece right
				{
					// Shades the space from the right end of the last group in view up to the
					// right button.
					Rectangle		rect2	=	new Rectangle(m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+1, 0, Width - 16 - m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right - 1 , 10);
					g.FillRectangle(backgroundBrush,rect2);
					g.DrawLine(blackPen,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+1,	0,	Width - 16 - 1,	0);
					g.DrawLine(blackPen,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+1,	9,	Width - 16 - 1,	9);
					g.DrawLine(blackPen,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+2,	0,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+2,	9);
				}

				// The yellow frame around the visible range is drawn only when some groups are out
				// of view. When every group is in view, there is no frame.
				if (m_leftMostDocumentGroupControlOnFloatBar.getDocumentGroup() != firstFloatingDocumentGroup || m_rightMostDocumentGroupControlOnFloatBar.getDocumentGroup() != lastFloatingDocumentGroup)
				{
					g.DrawLine(yellowPen,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 1,	0,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right,	0);
					g.DrawLine(yellowPen,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 1,	9,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right,	9);
					g.DrawLine(yellowPen,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 2,	0,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 2,	9);
					g.DrawLine(yellowPen,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 1,	0,	m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left - 1,	9);
					g.DrawLine(yellowPen,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right,	0,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right,	9);
					g.DrawLine(yellowPen,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+1,	0,	m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right+1,	9);

					foreach(DocumentGroupControl docGroupControl in m_documentGroupContainer.getDocumentGroupControls())
					{
						// Groups that lie fully inside the visible range get faint yellow edges,
						// and the others get faint gray edges.
						if (docGroupControl.m_rectangle.Left >= m_leftMostDocumentGroupControlOnFloatBar.m_rectangle.Left && docGroupControl.m_rectangle.Right <= m_rightMostDocumentGroupControlOnFloatBar.m_rectangle.Right)
						{
							Pen		tinyYellowPen		=	new Pen(Color.FromArgb(63,255,255,0));
							g.DrawLine(tinyYellowPen,	docGroupControl.m_rectangle.Left - 1,	docGroupControl.m_rectangle.Top - 1,	docGroupControl.m_rectangle.Left - 1,	docGroupControl.m_rectangle.Bottom-1);
							g.DrawLine(tinyYellowPen,	docGroupControl.m_rectangle.Right,		docGroupControl.m_rectangle.Top - 1,	docGroupControl.m_rectangle.Right,		docGroupControl.m_rectangle.Bottom-1);
							tinyYellowPen.Dispose();
						}
						else
						{
							Pen		tinyGrayPen			=	new Pen(Color.FromArgb(63,80,80,80));
							g.DrawLine(tinyGrayPen,		docGroupControl.m_rectangle.Left - 1,	docGroupControl.m_rectangle.Top - 1,	docGroupControl.m_rectangle.Left - 1,	docGroupControl.m_rectangle.Bottom-1);
							g.DrawLine(tinyGrayPen,		docGroupControl.m_rectangle.Right,		docGroupControl.m_rectangle.Top - 1,	docGroupControl.m_rectangle.Right,		docGroupControl.m_rectangle.Bottom-1);
							tinyGrayPen.Dispose();
						}
					}
				}
				backgroundBrush.Dispose();
				blackPen.Dispose();
				yellowPen.Dispose();
			}
		}

		/// <summary>
		/// Writes a debug trace when the control is invalidated
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated (e);
			DebugOutput.write("FloatBarScrollBar.OnInvalidated",true,false);
		}

		/// <summary>
		/// Notes the mouse move
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			m_scrollLeftButton.checkMouseMove(e, new Point(0,0));
			Invalidate(m_scrollLeftButton.m_rectangle, false);

			m_scrollRightButton.checkMouseMove(e, new Point(0,0));
			Invalidate(m_scrollRightButton.m_rectangle, false);
		}

		/// <summary>
		/// Notes the mouse down
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			if (m_scrollLeftButton.checkMouseDown(e, new Point(0,0)))
			{
				Invalidate(m_scrollLeftButton.m_rectangle, false);
			}

			if (m_scrollRightButton.checkMouseDown(e, new Point(0,0)))
			{
				Invalidate(m_scrollRightButton.m_rectangle, false);
			}
		}

		/// <summary>
		/// Notes the mouse up
		/// </summary>
		/// <param name="e"></param>
		protected override void  OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			

			if (m_scrollLeftButton.checkMouseUp(e, new Point(0,0)))
			{
				Invalidate(m_scrollLeftButton.m_rectangle, false);
			}

			if (m_scrollRightButton.checkMouseUp(e, new Point(0,0)))
			{
				Invalidate(m_scrollRightButton.m_rectangle, false);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The expanded window is a separate top level window of the UI thread, so it is closed
			// only when disposing is true, not from the finalizer.
			if( disposing && m_expandedFloatBarWindow != null)
			{
				m_expandedFloatBarWindow.Close();
			}
			m_expandedFloatBarWindow	=	null;		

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
			// FloatBarScrollBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FloatBarScrollBar";
			this.Size = new System.Drawing.Size(0, 10);
			this.ResumeLayout(false);
	    }
		#endregion

		private DocumentsSolution				m_solution;
		private DocumentGroupContainer		    m_documentGroupContainer;
		private ExpandedFloatBarWindow			m_expandedFloatBarWindow;
		private FloatBar						m_floatBar;

		/// <summary>
		/// These sizes assume the 10 pixel strip height set in InitializeComponent.
		/// </summary>
		static private int						DOCGROUPCONTROL_HEIGHT			=	8;
		static private int						DOCGROUPCONTROL_HORIZONTALSPACE	=	2;
		static private int						DOCGROUPCONTROL_HORIZONTALSTARTMARGIN=	1;
		static private int						DOCGROUPCONTROL_VERTICALSTARTMARGIN=	1;


		// Scroller
		private	PaintedIconButton				m_scrollLeftButton;
		private	PaintedIconButton				m_scrollRightButton;
		private	DocumentGroupControl			m_leftMostDocumentGroupControlOnFloatBar;
		private	DocumentGroupControl			m_rightMostDocumentGroupControlOnFloatBar;

	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.IContainer components = null;
	}
}
