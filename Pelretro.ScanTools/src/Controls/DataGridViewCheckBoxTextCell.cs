/*
 * Checkbox cell for a DataGridView that draws a caption to the right of the box. The caption is
 * one text when the cell's value is a boolean true and the other text otherwise. Its mouse and
 * keyboard handlers end the edit right after the base class toggles the box, so the new value is
 * committed without leaving the cell.
 */
namespace Pelretro.ScanTools.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    public class DataGridViewCheckBoxTextCell : DataGridViewCheckBoxCell
    {
        private string szCheckedText = "Checked";
        private string szUnCheckedText = "UnChecked";

        public DataGridViewCheckBoxTextCell() : base()
        {
        }
        /// <summary>
        /// The setters are private, so the two texts are fixed once the cell is built;
        /// DataGridViewCheckBoxTextColumn passes its own texts in through this constructor.
        /// </summary>
        public DataGridViewCheckBoxTextCell(string CheckedText, string UnCheckedText)
        {
            this.CheckedText = CheckedText;
            this.UnCheckedText = UnCheckedText;
        }
        public string CheckedText
        {
            get
            {
                return this.szCheckedText;
            }
            private set
            {
                this.szCheckedText = value;
            }
        }
        public string UnCheckedText
        {
            get
            {
                return this.szUnCheckedText;
            }
            private set
            {
                this.szUnCheckedText = value;
            }
        }
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                // GetContentBounds gives the checkbox glyph's area relative to the cell, which is
                // the same frame as e.X and e.Y. So a left click anywhere else in the cell is also
                // raised as a content click.
                if (!GetContentBounds(e.RowIndex).Contains(e.X, e.Y))
                {
                    OnContentClick(new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
                }
            }
        }
        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            base.OnKeyUp(e, rowIndex);
            // After the base handler has processed the key, EndEdit commits the cell's pending
            // value at once.
            DataGridView.EndEdit();
        }
        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            base.OnContentClick(e);
            // Ending the edit after the base toggle pushes the new checked state to the grid
            // immediately, instead of when the cell loses focus.
            DataGridView.EndEdit();
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Content bounds are relative to the cell, so cellBounds.X is added to place the text
            // 2 pixels right of the glyph. For example, a cell at X=100 whose glyph ends at 20
            // draws its text at X=122.
            Rectangle rect = GetContentBounds(rowIndex);
            Point textLocation = new Point(cellBounds.X + rect.Right + 2, cellBounds.Y+6);

            // Only a boxed true selects the checked text; null, DBNull and false all show the
            // unchecked text.
            string text = (Value is bool && (bool)Value) ? szCheckedText : szUnCheckedText;

            using (SolidBrush brush = new SolidBrush(InheritedStyle.ForeColor))
            {
                graphics.DrawString(text, Control.DefaultFont, brush, textLocation);
            }
        }
    }
}
