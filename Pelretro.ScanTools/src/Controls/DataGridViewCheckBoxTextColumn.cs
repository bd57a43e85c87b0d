/*
 * Checkbox column whose cells show one of two texts beside the box. The column hands its texts to
 * each cell it creates through CellTemplate.
 */
namespace Pelretro.ScanTools.Controls
{
    using System.Windows.Forms;

    public class DataGridViewCheckBoxTextColumn : DataGridViewCheckBoxColumn
    {
        private string szCheckedText = "Checked";
        private string szUnCheckedText = "UnChecked";

        public DataGridViewCheckBoxTextColumn() : base() 
        {
        }
        public DataGridViewCheckBoxTextColumn(string CheckedText, string UnCheckedText)
        {
            this.CheckedText = CheckedText;
            this.UnCheckedText = UnCheckedText;
        }
        /// <summary>
        /// Each read returns a new DataGridViewCheckBoxTextCell built from this column's two texts.
        /// Those texts cannot change after construction, because their setters are private.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return new DataGridViewCheckBoxTextCell(szCheckedText, szUnCheckedText);
            }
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
    }
}
