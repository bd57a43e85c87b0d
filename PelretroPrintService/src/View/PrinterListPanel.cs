using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    /// <summary>
    /// The machine's printers with a check box each (PrinterConfigItem: IsActive, Name).
    /// </summary>
    public class PrinterListPanel : UserControl
    {
        private DataGridView dgvPrinters;

        public PrinterListPanel()
        {
            this.dgvPrinters = new DataGridView
            {
                Name = "dgvPrinters",
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                ColumnHeadersVisible = false,
                BackgroundColor = Color.White,
                BorderStyle = BorderStyle.None,
                GridColor = Color.FromArgb(236, 237, 238),
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            this.dgvPrinters.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "IsActive", Name = "IsActive", Width = 40 });
            this.dgvPrinters.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", Name = "Name", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            // a click on a check box reaches the bound item at once
            this.dgvPrinters.CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (dgvPrinters.IsCurrentCellDirty)
                {
                    dgvPrinters.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            this.Controls.Add(this.dgvPrinters);
        }

        public void SetBinding(BindingSource BindingSource)
        {
            this.dgvPrinters.DataSource = BindingSource;
        }
    }
}
