/*
 * Gives a list box the same drag-to-reorder behaviour, but shows the dragged row as a
 * half-transparent tool window that follows the pointer instead of a custom cursor. The floating
 * window forwards its own mouse events to the list box handlers, so the drag keeps updating and
 * ends correctly while the pointer is over that window. Mouse down records the row, moves update
 * InsertionIndex and InsertionMode, and the insertion line is drawn after each WM_PAINT. Mouse up
 * raises ListBoxItemDropEvent and then calls StopDragDrop, which closes the window.
 */
namespace Pelretro.ScanTools.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class DragDropListBoxRDP : ListBox
	{
		/// <summary>
		/// Pointer-to-row offset, captured when the floating window is built and reapplied on every
		/// move.
		/// </summary>
		Point offset;
		bool mouseDown;
		bool dragging;
		int startIndex = -1;
		/// <summary>
		/// Floating window for the current drag; created on the first drag move and disposed by
		/// StopDragDrop.
		/// </summary>
		Form dragDropForm = null;

		public DragDropListBoxRDP()
		{
			DoubleBuffered = true;

			InsertionLineColor = Color.Red;
			InsertionIndex = -1;
			this.InsertionMode = InsertionMode.After;

			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public event EventHandler<ListBoxItemDropEventArgs> ListBoxItemDropEvent;

		public Color InsertionLineColor { get; private set; }

		public InsertionMode InsertionMode { get; private set; }

		/// <summary>
		/// Target row of the insertion line, readable from outside; -1 means no target.
		/// </summary>
		public int InsertionIndex { get; private set; }

		/// <summary>
		/// Ends a drag without raising the drop event; it is public, so outside code can abort a
		/// drag, and it also runs at the end of every mouse up. InsertionIndex and InsertionMode
		/// are left as they are.
		/// </summary>
		public void StopDragDrop()
		{
			this.mouseDown = false;
			this.dragging = false;
			if (this.dragDropForm != null)
			{
				this.dragDropForm.Dispose();
				this.dragDropForm = null;
			}
		}

		private const int WM_PAINT = 0xF;
		[System.Diagnostics.DebuggerStepThrough]
		protected override void WndProc(ref Message m)
		{
			// The line is drawn onto the window after the base paint, so item painting cannot
			// cover it.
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

			this.mouseDown = true;

			this.startIndex = IndexFromPoint(e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (this.mouseDown)
			{
				// Any move while the button is down starts a drag; there is no distance threshold.
				this.dragging = true;
			}

			if (this.dragging)
			{
				Point p = this.PointToClient(Cursor.Position);

				if (this.startIndex > -1)
				{
					if (this.dragDropForm == null)
					{
						this.dragDropForm = this.createDragDropForm(this.startIndex);
					}
					// Runs on every move, not only at creation, so the window keeps following the
					// pointer.
					this.refreshDragDropFormLocation();

					int insertionIndex = InsertionIndex;
					InsertionMode tmpMode = this.InsertionMode;
					// Uses Cursor.Position rather than e.Location, because moves forwarded from
					// the floating window carry that window's coordinates, or zeros.
					int itemIndex = IndexFromPoint(this.PointToClient(Cursor.Position));

					insertionIndex = (itemIndex >= 0) ? itemIndex : -1;
					// Off every row, the previous target and mode are kept, so the line stays
					// where it was instead of jumping to an end.
					if (insertionIndex == -1)
					{
						insertionIndex = InsertionIndex;
						tmpMode = this.InsertionMode;
					}
					else
					{
						Rectangle r = GetItemRectangle(itemIndex);
						Point p2 = this.PointToScreen(r.Location);
						// Compares the pointer with the row's vertical middle: in a 20-pixel row
						// at Y 100, 105 gives Before and 112 gives After.
						tmpMode = ((p2.Y + r.Height / 2 - Cursor.Position.Y) > 0) ? InsertionMode.Before : InsertionMode.After;
					}

					// Repaints only when the target or mode changes.
					if (insertionIndex != InsertionIndex || tmpMode != this.InsertionMode)
					{
						this.InsertionMode = tmpMode;
						InsertionIndex = insertionIndex;
						Invalidate();
					}
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			
			this.mouseDown = false;

			if (this.dragging && this.startIndex > -1)
			{
				int dropIndex = InsertionIndex;
				// Converts the line position into the index after the item's removal: row 1
				// dropped Before row 4 gives 3, and row 5 dropped After row 2 gives 3.
				if (this.startIndex < InsertionIndex)
				{
					if (this.InsertionMode == InsertionMode.Before)
					{
						dropIndex--;
						dropIndex = (dropIndex < 0) ? 0 : dropIndex;
					}
				}
				else if (this.startIndex > InsertionIndex) 
					if (this.InsertionMode == InsertionMode.After)
					{
						dropIndex++;
						dropIndex = (dropIndex > Items.Count - 1) ? Items.Count - 1 : dropIndex;
					}

				// dropIndex is still -1 here only when no row was hovered and the mode is Before;
				// the guard keeps that value out of the event.
				if (dropIndex > -1)
				{
					OnListBoxItemDropEvent(Items[this.startIndex], this.startIndex, dropIndex, this.InsertionMode);
				}

				this.mouseDown = false;
				this.InsertionIndex = -1;
				Invalidate();
			}
			// Runs whether or not a drop happened, clearing both flags and closing the floating
			// window.
			this.StopDragDrop();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			
			if (!DesignMode)
			{
				
				if (!this.dragging)
				{
					if (e.Index > -1)
					{
						e.DrawBackground();
						using (SolidBrush foreBrush = new SolidBrush(ForeColor))
						{
							e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, foreBrush, new PointF(e.Bounds.X, e.Bounds.Y));
						}
					}
				}
				else
				{
					// While dragging, the source row is filled with the highlight colour and the
					// other rows get text only.
					using (SolidBrush selectedFontBrush = new SolidBrush(Color.FromArgb(SystemColors.Highlight.ToArgb())))
					if (e.Index == this.startIndex)
					{
						e.Graphics.FillRectangle(selectedFontBrush, e.Bounds);
					}
					else
					{
						using (SolidBrush foreBrush = new SolidBrush(ForeColor))
						{
							e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, foreBrush, new PointF(e.Bounds.X, e.Bounds.Y));
						}
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);         
		}

		private void DrawInsertionLine()
		{
			if (this.dragging)
			{
				// draw insertion line
				int x1 = 0;
				int y = 0;

				if (InsertionIndex > -1)
				{
					Rectangle rowRectangle = GetItemRectangle(InsertionIndex);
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
				// Each arrowhead spans y-3 to y+3 through integer halving and points 7 pixels
				// inward.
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

		private void refreshDragDropFormLocation()
		{
			Point cp = Cursor.Position;

			// Window corner = pointer + offset, so the row image keeps the spot where it was
			// grabbed: grabbing 30 px into a row places the window 30 px left of the pointer.
			this.dragDropForm.Location = new Point(Cursor.Position.X + this.offset.X, Cursor.Position.Y + this.offset.Y);
		}

		private Form createDragDropForm(int dragItemIndex)
		{
			Rectangle iR = GetItemRectangle(dragItemIndex);

			Point tmpClientCursorPos = this.PointToScreen(iR.Location);
			// Negative when the pointer is inside the row, since the row's corner lies left of and
			// above it.
			this.offset = new Point(tmpClientCursorPos.X - Cursor.Position.X, tmpClientCursorPos.Y - Cursor.Position.Y);

			Panel dragForm_Panel = new Panel();
			dragForm_Panel.Size = iR.Size;
			// A release over the ghost would otherwise reach only the panel; forwarding it ends
			// the drag through the list box's own handler.
			dragForm_Panel.MouseUp += (sender, e) =>
			{
				this.OnMouseUp(e);
			};
			// Leave and capture-change send an empty move, which makes OnMouseMove recompute the
			// target from Cursor.Position.
			dragForm_Panel.MouseLeave += (sender, e) =>
			{
				this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
			};
			dragForm_Panel.MouseMove += (sender, e) =>
			{
				this.OnMouseMove(e);
			};
			dragForm_Panel.MouseCaptureChanged += (sender, e) =>
			{
				this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
			};
			dragForm_Panel.Paint += (sender, e) =>
			{
				using (Pen pen = new Pen(Color.LightGray, 0.5f))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, iR.Width, iR.Height);
					// Draws the text of the row pressed at mouse down.
					e.Graphics.DrawString(this.Items[this.startIndex].ToString(), this.Font, Brushes.Black, 0, 0);
				}
			};

			// Half opacity lets the list show through. No taskbar entry, icon or control box, and
			// an empty MinimumSize lets the window shrink to the row's size.
			Form dragDropForm = new Form { MinimumSize = Size.Empty, FormBorderStyle = FormBorderStyle.FixedToolWindow, Size = dragForm_Panel.Size, ControlBox = false, Opacity = 0.5, Controls = { dragForm_Panel }, ShowIcon = false, ShowInTaskbar = false };
			// The form repeats the panel's forwarding for any area the panel does not cover.
			dragDropForm.MouseUp += (sender, e) =>
			{
				this.OnMouseUp(e);
			};
			dragDropForm.MouseLeave += (sender, e) =>
			{
				this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
			};
			dragDropForm.MouseMove += (sender, e) =>
			{
				this.OnMouseMove(e);
			};
			dragDropForm.MouseCaptureChanged += (sender, e) =>
			{
				this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
			};
			// Show is non-modal, so the drag goes on while the window floats.
			dragDropForm.Show();

			return dragDropForm;
		}
	}
}
