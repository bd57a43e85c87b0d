/*
 * Shows saved login profiles in a grid bound to a BindingSource from MainPresenter, and shows the
 * selected row's item in credentialsPanel for editing. Selecting a row rebinds the panel to that
 * row's bound item. While the panel is enabled and selection validation is on, a failed validation
 * cancels the switch and reselects the previous row. Adding and removing are handed to the
 * presenter. Accept closes with OK only after every row passes validation, and Discard notifies
 * the presenter and closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;
using static Pelretro.PrintService.Translation;

namespace Pelretro.PrintService.View
{
    public partial class CredentialsView : BaseView, ICredentialsView
    {
        private MainPresenter presenter;

        /// <summary>
        /// Index of the row last bound to the panel; dgvMain_SelectionChanged returns the selection
        /// here when validation blocks a switch.
        /// </summary>
        private int lastSelected = 0;

        /// <summary>
        /// Stays false until the first successful bind, so the selection made when the grid first
        /// fills is never validated; removeItemFromList also clears it during a removal.
        /// </summary>
        private bool validateOnSelectionChanged = false;

        /// <summary>
        /// Row index from the last right-click's HitTest, or -1 when the click missed every row;
        /// RemoveItem_Click removes this row, not the selected one.
        /// </summary>
        private int currentMouseOverRow;

        /// <summary>
        /// -1 means no row currently carries HighlightStyle.
        /// </summary>
        private int HighlightedRowIndex = -1;

        private DataGridViewCellStyle HighlightStyle;

        /// <summary>
        /// Context menu shown by the last right-click; released when the next one is built.
        /// </summary>
        private ContextMenu gridContextMenu;

        public CredentialsView(MainPresenter Presenter, BindingSource BindingSource)
        {
            InitializeComponent();

            this.presenter = Presenter;

            // Columns are added by hand below, so auto-generation is off to keep the grid from
            // adding a column for every bound property as well.
            this.dgvMain.AutoGenerateColumns = false;
            this.dgvMain.AutoSize = true;
            this.dgvMain.DataSource = BindingSource;

            // Index 0: dataGridView1_CellContentClick finds the active flag by checking for column
            // 0.
            DataGridViewColumn column = new DataGridViewCheckBoxColumn();
            column.DataPropertyName = "IsActive";
            column.Name = "Aktiv";
            column.Width = 55;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dgvMain.Columns.Add(column);

            DataGridViewColumn column2 = new DataGridViewTextBoxColumn();
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            column2.ReadOnly = true;
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvMain.Columns.Add(column2);

            this.dgvMain.DefaultCellStyle.SelectionBackColor = Color.FromArgb(236, 237, 238);
            this.dgvMain.DefaultCellStyle.ForeColor = Color.FromArgb(53, 60, 65);
            this.dgvMain.DefaultCellStyle.BackColor = Color.White;
            this.dgvMain.DefaultCellStyle.SelectionForeColor = Color.FromArgb(53, 60, 65);
            this.dgvMain.GridColor = Color.FromArgb(236, 237, 238);

            this.pMainLeft.BackColor = Color.FromArgb(236, 237, 238);

            this.bnAccept.Click += BnAccept_Click;
            this.bnDiscard.Click += BnDiscard_Click;

            this.HighlightStyle = new DataGridViewCellStyle();
            this.HighlightStyle.ForeColor = Color.FromArgb(53, 60, 65);
            this.HighlightStyle.BackColor = Color.FromArgb(236, 237, 238);

            this.bnAccept.BackColor = Color.FromArgb(227, 0, 27);
            this.bnAccept.FlatAppearance.MouseOverBackColor = Color.FromArgb(185, 0, 21);
            this.bnAccept.Text = TCORE.bnAccept;

            // Alpha 0 makes the border fully transparent.
            this.bnAdd.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.bnRemove.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        public override void Refresh()
        {
            // Calls from another thread are marshalled to the UI thread with the blocking Invoke;
            // the re-entered call then passes this check and refreshes.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.Refresh()));
                return;
            }

            base.Refresh();
        }

        private void BnDiscard_Click(object sender, EventArgs e)
        {
            presenter.HandleCredentialViewCanceled();
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.Cancel; 
        }

        private void BnAccept_Click(object sender, EventArgs e)
        {
            if (validateAll())
            { 
                // On failure DialogResult stays unset, so the dialog stays open with the failing
                // row selected.
                this.DialogResult = DialogResult.OK; 
            }
        }

        private bool validateAll()
        {
            // Selecting each row raises dgvMain_SelectionChanged, which validates the bound entry
            // and rebinds the panel, so every row's data passes through the panel's validators;
            // the first failure returns false, and an empty grid returns true.
            foreach (DataGridViewRow row in this.dgvMain.Rows)
            {
                row.Selected = true;

                if (!this.Validate() || !this.ValidateChildren())
                {
                    return false;
                }
            }

            return true;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // If the checkbox column is selected
            if (e.ColumnIndex == 0)
            {
                // Iterate trough all rows
                foreach (DataGridViewRow row in this.dgvMain.Rows)
                {
                    // Set checkbox value to false
                    row.Cells[0].Value = false;
                }

                // Set checkbox of selected row to true
                this.dgvMain.CurrentRow.Cells[0].Value = true;
            }
        }

        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            // A switch is allowed when the panel is disabled, before the first bind, or when the
            // current entries validate; otherwise the else branch undoes it.
            if (!this.credentialsPanel.pInputContainer.Enabled || !this.validateOnSelectionChanged || (this.Validate() && this.ValidateChildren()))
            {
                // The panel is unbound first, so it stays empty if no row is selected or the row
                // has no bound item.
                this.credentialsPanel.ResetBinding();

                if (this.dgvMain.SelectedRows.Count > 0 && this.dgvMain.SelectedRows[0].DataBoundItem != null)
                {
                    lastSelected = this.dgvMain.SelectedRows[0].Index;

                    this.credentialsPanel.SetBindingObject(this.dgvMain.SelectedRows[0].DataBoundItem);

                    lastSelected = this.dgvMain.SelectedRows[0].Index;

                    // From here on, leaving this row requires its entries to validate.
                    this.validateOnSelectionChanged = true;
                }
            }
            else
            {
                if (this.dgvMain.Rows.Count >= 0 && lastSelected < this.dgvMain.Rows.Count)
                {
                    // Puts the selection back on the row still bound to the panel, if that index
                    // still exists.
                    this.dgvMain.Rows[lastSelected].Selected = true;
                }
            }
        }

        public void SetDataBinding(BindingSource BindingSource)
        {
            // Clearing first makes the grid rebind even when the same BindingSource instance is
            // passed again.
            this.dgvMain.DataSource = null;
            this.dgvMain.DataSource = BindingSource;
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            if (validateAll())
            {
                this.presenter.AddNewCredentials();

                // Selects the last row, so its item is bound to the panel for editing.
                this.dgvMain.Rows[this.dgvMain.Rows.Count - 1].Selected = true;
            }
        }

        private void dgvMain_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.gridContextMenu != null)
                {
                    this.gridContextMenu.Dispose();
                }

                ContextMenu m = new ContextMenu();
                this.gridContextMenu = m;

                MenuItem AddMenuItem = new MenuItem(TCORE.createNewProfile);
                AddMenuItem.Click += AddMenuItem_Click;
                m.MenuItems.Add(AddMenuItem);

                // HitTest returns -1 outside rows, so Remove is only offered when the click lands
                // on a row.
                this.currentMouseOverRow = this.dgvMain.HitTest(e.X, e.Y).RowIndex;

                if (currentMouseOverRow >= 0)
                {
                    MenuItem RemoveMenuItem = new MenuItem(TCORE.deleteExistingProfile);
                    RemoveMenuItem.Click += RemoveItem_Click;
                    m.MenuItems.Add(RemoveMenuItem);
                }

                m.Show(this.dgvMain, new Point(e.X, e.Y));
            }
        }

        private void AddMenuItem_Click(Object sender, EventArgs e)
        {
            presenter.AddNewCredentials();
        }

        private void RemoveItem_Click(Object sender, EventArgs e)
        {
            removeItemFromList(currentMouseOverRow);
        }

        private void SetRowStyle(DataGridViewRow row, DataGridViewCellStyle style)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                // A null Style makes the cell fall back to the grid's DefaultCellStyle.
                cell.Style = style;
            }
        }

        private void dgvMain_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Moving between cells of the same row keeps its highlight. Moving from row 2 to row 3
            // resets row 2's cells to null styles, then highlights row 3.
            if (e.RowIndex == HighlightedRowIndex) return;

            // Revert + reset
            if (HighlightedRowIndex >= 0)
            {
                this.SetRowStyle(dgvMain.Rows[HighlightedRowIndex], null);
            }

            HighlightedRowIndex = e.RowIndex;

            // Highlight
            if (HighlightedRowIndex >= 0)
            {
                this.SetRowStyle(dgvMain.Rows[HighlightedRowIndex], HighlightStyle);
            }
        }

        private void dgvMain_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving any cell clears the highlight; entering the next cell applies it again.
            if (HighlightedRowIndex >= 0)
            {
                this.SetRowStyle(dgvMain.Rows[HighlightedRowIndex], null);
                HighlightedRowIndex = -1;
            }
        }

        private void bnRemove_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.SelectedRows.Count > 0)
            {
                removeItemFromList(this.dgvMain.SelectedRows[0].Index);
            }
        }

        private void removeItemFromList(int index)
        {
            // Validation is off while the presenter removes the row, so the selection changes
            // caused by removing it are not blocked by entries failing validation.
            this.validateOnSelectionChanged = false;

            presenter.RemoveCredentials(this, index);

            this.validateOnSelectionChanged = true;
        }

        public void EnableInputPanel(bool Enabled)
        {
            this.credentialsPanel.pInputContainer.Enabled = Enabled;

            // A disabled panel is emptied, and dgvMain_SelectionChanged then skips validation
            // entirely.
            if (!Enabled)
            {
                this.credentialsPanel.ClearTextFields();
            }
        }
    }
}
