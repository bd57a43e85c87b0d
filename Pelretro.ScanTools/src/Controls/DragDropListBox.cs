/*
 * Lets the user reorder a list box by dragging a row. A press records the row, and mouse moves
 * turn into a drag that tracks where the row would land. Release reports the move through
 * ListBoxItemDropEvent; Items itself is left unchanged. During the drag the pointer becomes a
 * bitmap of the row next to the arrow, and the source row is painted as a highlight block. After
 * every WM_PAINT a line with arrowheads is drawn above or below the target row. The mouse handlers
 * set mouseDown, dragging, startIndex and insertionIndex, and the paint code reads them.
 */
namespace Pelretro.ScanTools.Controls
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Windows.Forms;

	public class DragDropListBox : ListBox
	{
		/// <summary>
		/// Drag cursor built on the first drag move and disposed on mouse up; null while no drag
		/// cursor is showing.
		/// </summary>
		private Cursor mouseCursor;
		private bool mouseDown;
		private bool dragging;
		private const int WM_MOUSEMOVE = 0x200;
		private const int WM_NCMOUSEMOVE = 0xA0;
		private const int SB_LINEUP = 0;
		private const int SB_LINEDOWN = 1;
		private const int VK_DOWN = 40;
		private const int VK_UP = 38;
		private const int VK_NEXT = 34;
		private const int VK_PRIOR = 33;

		/// <summary>
		/// Row pressed at mouse down, or -1 when the press hit no row, which stops the drag code
		/// from tracking or dropping anything.
		/// </summary>
		int startIndex = -1;
		/// <summary>
		/// Row the insertion line is drawn at, read together with InsertionMode; -1 means no line.
		/// </summary>
		int insertionIndex;

		public DragDropListBox()
		{
            this.DoubleBuffered = true;

            InsertionLineColor = Color.Red;
			insertionIndex = -1;
			this.InsertionMode = InsertionMode.After;

            // Owner draw is what makes OnDrawItem run, so the dragged row can be painted
            // differently.
            DrawMode = DrawMode.OwnerDrawFixed;
		}

		public event EventHandler<ListBoxItemDropEventArgs> ListBoxItemDropEvent;

		public Color InsertionLineColor { get; private set; }

		public InsertionMode InsertionMode { get; private set; }

		private const int WM_PAINT = 0xF;
		[System.Diagnostics.DebuggerStepThrough]
		protected override void WndProc(ref Message m)
		{
			// The line is drawn straight onto the window after the base paint has finished, so
			// normal item painting cannot cover it.
			base.WndProc(ref m);
			switch (m.Msg)
			{
				case WM_PAINT:
					OnWmPaint(ref m);
					break;
			}
		}

		protected virtual void OnWmPaint(ref Message m)
		{
			DrawInsertionLine();
		} 

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			
			mouseDown = true;

			startIndex = IndexFromPoint(e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Any move while the button is down starts a drag; there is no distance threshold.
			if (mouseDown)
			{
				dragging = true;
			}

			if (dragging)
			{
				if (startIndex > -1)
				{
					if (mouseCursor == null)
					{
						// Built once per drag, since each call creates a new bitmap and icon.
						mouseCursor = createDragDropCursor(startIndex);
						Cursor.Current = mouseCursor;
					}

					int tmpInsertionIndex = insertionIndex;
					InsertionMode tmpMode = this.InsertionMode;
					int itemIndex = IndexFromPoint(e.Location);

					tmpInsertionIndex = (itemIndex >= 0) ? itemIndex : -1;
					// Off every row, a pointer below the top edge targets the last row and one
					// above it targets row 0, so dragging past either end still aims at that end.
					if (tmpInsertionIndex == -1)
					{
						Point p = this.PointToClient(Cursor.Position);
						if (p.Y > 0)
						{
							tmpInsertionIndex = Items.Count - 1;
						}
						else
						{
							tmpInsertionIndex = 0;
						}
					}
					else
					{
						Rectangle r = GetItemRectangle(itemIndex);
						Point p2 = this.PointToScreen(r.Location);
						// The row is split at its vertical middle: for a 20-pixel row at screen Y
						// 100, a pointer at 105 gives 100+10-105 = 5 > 0, so Before; a pointer at
						// 112 gives After.
						tmpMode = ((p2.Y + r.Height / 2 - Cursor.Position.Y) > 0) ? InsertionMode.Before : InsertionMode.After;
					}

					// Repaints only when the target changes, so moving within the same half-row
					// does not redraw.
					if (tmpInsertionIndex != insertionIndex || tmpMode != this.InsertionMode)
					{
						this.InsertionMode = tmpMode;
						insertionIndex = tmpInsertionIndex;
						this.Invalidate();
					}
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			mouseDown = false;

			if (dragging && startIndex > -1)
			{
				int dropIndex = insertionIndex;
				// Turns the line position into the index the item takes once it is removed from
				// its old slot: row 1 dropped Before row 4 gives 3, and row 5 dropped After row 2
				// gives 3. The clamps keep the result within 0..Count-1.
				if (startIndex < insertionIndex)
				{
					if (this.InsertionMode == InsertionMode.Before)
					{
						dropIndex--;
						dropIndex = (dropIndex < 0) ? 0 : dropIndex;
					}
				}
				else if (startIndex > insertionIndex)
					if (this.InsertionMode == InsertionMode.After)
					{
						dropIndex++;
						dropIndex = (dropIndex > Items.Count - 1) ? Items.Count - 1 : dropIndex;
					}

					// Raised for every finished drag of a real row, including one dropped back on
					// itself, where DropIndex equals DragIndex.
					OnListBoxItemDropEvent(Items[startIndex], startIndex, dropIndex, this.InsertionMode);

				mouseDown = false;
				insertionIndex = -1;
				Invalidate();
			}
			
			dragging = false;
            // Restores the arrow and frees the bitmap cursor even when the press never became a
            // drag.
            Cursor.Current = Cursors.Default;

			if (mouseCursor != null)
			{
				mouseCursor.Dispose();
				mouseCursor = null;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);

            
			// At design time nothing is drawn beyond the base control.
			if (!this.DesignMode)
			{
				if (!dragging)
				{
					if (e.Index > -1)
					{
					    e.DrawBackground();

					    using (SolidBrush foreBrush = new SolidBrush(ForeColor))
					        e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, foreBrush, new PointF(e.Bounds.X, e.Bounds.Y));
					}
				}
				else
				{
					// While dragging, the source row becomes a solid highlight block with no text,
					// and the other rows get text only.
					using (SolidBrush selectedFontBrush = new SolidBrush(Color.FromArgb(SystemColors.Highlight.ToArgb())))
					if (e.Index == startIndex) e.Graphics.FillRectangle(selectedFontBrush, e.Bounds);
					else using (SolidBrush foreBrush = new SolidBrush(ForeColor)) e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, foreBrush, new PointF(e.Bounds.X, e.Bounds.Y));            
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			try
			{
				// Disposes a drag cursor still alive when the control goes away; using skips a
				// null cursor, and errors are ignored.
				using (mouseCursor) { }
			}
			catch { }
		}

		private void DrawInsertionLine()
		{
			if (this.dragging)
			{
				// draw insertion line
				int x1 = 0;
				int y = 0;

				if (insertionIndex > -1)
				{
					Rectangle rowRectangle = GetItemRectangle(insertionIndex);
					// For Before the line sits on the row's top edge, and for After on its bottom
					// edge.
					y = (this.InsertionMode == InsertionMode.Before) ? rowRectangle.Top : rowRectangle.Bottom;

					int width = Math.Min(rowRectangle.Width - rowRectangle.Left, ClientSize.Width);
					DrawInsertionLine(x1, y, width);
				}
			}
		}

		private void DrawInsertionLine(int x1, int y, int width)
		{
			using (Graphics graph = this.CreateGraphics())
			{
				int x2 = x1 + width;
				// Arrowhead size: with integer halving each head spans y-3 to y+3 and points 7
				// pixels inward from its end.
				int adj = 7;
				Point[] startArrow = {
                                        new Point(x1, y - (adj / 2)),
                                        new Point(x1 +  adj, y),
                                        new Point(x1, y + (adj / 2))
                                             };
				Point[] endArrow = {
                                        new Point(x2, y - (adj / 2)),
                                        new Point(x2 - adj, y),
                                        new Point(x2, y + (adj / 2))
                                           };

				using (Pen pen = new Pen(this.InsertionLineColor))
				{
					graph.DrawLine(pen, x1, y, x2 - 1, y);
				}
				using (Brush b = new SolidBrush(this.InsertionLineColor))
				{
					graph.FillPolygon(b, startArrow);
					graph.FillPolygon(b, endArrow);
				}
			}
		}

		private void OnListBoxItemDropEvent(object item, int dragIndex, int dropIndex, InsertionMode insertionMode)
		{
			if (ListBoxItemDropEvent != null)
			{
				this.ListBoxItemDropEvent(this, new ListBoxItemDropEventArgs(item, dragIndex, dropIndex, insertionMode));
			}
		}

		private Cursor createDragDropCursor(int dragItemIndex)
		{
			Rectangle iR = GetItemRectangle(dragItemIndex);
			Point tmpClientCursorPos = this.PointToScreen(iR.Location);
			// Offset from the pointer to the row's top-left corner; it is negative when the
			// pointer is inside the row.
			int outsetX = tmpClientCursorPos.X - Cursor.Position.X;
			int outsetY = tmpClientCursorPos.Y - Cursor.Position.Y;

			// Twice the row width, and at least twice the cursor height, leaves room around the
			// centre for both the arrow and the row outline.
			Bitmap dragBitmap = new Bitmap(iR.Width * 2, Math.Max((this.DefaultCursor.Size.Height * 2), iR.Height + 1));

			Graphics graphic = Graphics.FromImage(dragBitmap);
			graphic.SmoothingMode = SmoothingMode.AntiAlias;
			graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

            // The arrow is drawn at the bitmap centre, and the outline sits at the same offset
            // from it as the real row from the pointer. So grabbing 30 px into a row puts the
            // outline 30 px left of the arrow, keeping the grab position.
            Rectangle dragRectangle = new Rectangle(dragBitmap.Width / 2 + outsetX, dragBitmap.Height / 2 + outsetY, iR.Width, iR.Height);
			Pen p = new Pen(Color.LightGray, .5F);
			graphic.DrawRectangle(p, dragRectangle);
			graphic.DrawString(Items[startIndex].ToString(), this.Font, new SolidBrush(Color.Gray), dragRectangle.Location);
			this.DefaultCursor.Draw(graphic, new Rectangle(new Point(dragBitmap.Width / 2, dragBitmap.Height / 2), this.DefaultCursor.Size));

			return new Cursor(dragBitmap.GetHicon());
		}
	}
}
