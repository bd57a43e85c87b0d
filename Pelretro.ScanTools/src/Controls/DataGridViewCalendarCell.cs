/*
 * A DataGridView text cell whose editor is a CalendarEditingControl set up for dates or times. The
 * constructor fixes the display format string, the picker format and a DefaultsIni object. When
 * editing starts, InitializeEditingControl passes these to the editor, loads the cell's value into
 * it, then makes the current cell match the editor's text.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Pelretro.ScanTools.Controls {
    /// <summary>
    /// Calendar edit cell for a DataGridView.
    /// </summary>
    public class DataGridViewCalendarCell : DataGridViewTextBoxCell {
        private DefaultsIni _DefaultsIni;

        /// <summary>
        /// The only constructor shown always replaces this default.
        /// </summary>
        private DateTimePickerFormat _DateTimeFormat = DateTimePickerFormat.Time;

        public DataGridViewCalendarCell(DateTimePickerFormat DateTimeFormat, string DateTimeStandardFormat, DefaultsIni DefaultsIni) : base() {
            this.Style.Format = DateTimeStandardFormat;
            this._DateTimeFormat = DateTimeFormat;
            this._DefaultsIni = DefaultsIni;
        }

        public override void InitializeEditingControl(Int32 rowIndex, Object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl ctl = this.DataGridView.EditingControl as CalendarEditingControl;

            ctl.Format = _DateTimeFormat;
            // The DefaultsIni object is handed to the editor through its Tag.
            ctl.Tag = _DefaultsIni;

            switch (this._DateTimeFormat) {
                case DateTimePickerFormat.Short:
                case DateTimePickerFormat.Long:
                case DateTimePickerFormat.Custom:
                    ctl.ShowUpDown = false;
                    break;
                case DateTimePickerFormat.Time:
                    // Time format shows up-down spin buttons instead of the drop-down calendar,
                    // which the date formats keep.
                    ctl.ShowUpDown = true;
                    break;
            }

            if (this.Value == null) {
                ctl.Value = (DateTime)this.DefaultNewRowValue;
            } else {
                DateTime dt = DateTime.Now;
                // The value is round-tripped through its string, so if parsing fails the editor
                // keeps whatever value it already had.
                if (DateTime.TryParse(this.Value.ToString(), out dt)) {
                    ctl.Value = dt;
                }
            }

            // Writes the editor's formatted text back to the grid's current cell, so a null cell
            // ends up holding the text of the current time.
            if (!object.Equals(this.DataGridView.CurrentCell.Value, ctl.EditingControlFormattedValue)) {
                this.DataGridView.CurrentCell.Value = ctl.EditingControlFormattedValue;
            }
        }

        public override Type EditType { get { return typeof(CalendarEditingControl); } }

        public override Type ValueType { get { return typeof(DateTime); } }

        public override object DefaultNewRowValue { get { return DateTime.Now; } }
    }
}
