/*
 * Modal editor for login profiles: a grid on the left lists the profiles from a shared
 * BindingSource, and a CredentialsClientPanel on the right edits the selected row. Adding,
 * removing and the final cancel go to MainPresenter, while this form keeps the grid selection, the
 * hover highlight and the single active checkbox in step. A selection change rebinds the panel
 * only after its inputs validate; otherwise the previous row is selected again.
 * validateOnSelectionChanged suspends that check before the first binding and while a row is being
 * removed, and Accept and Add first walk every row through validation.
 */
using FontAwesome.Sharp;
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    public class CredentialsClientView : BaseView, Interfaces.ICredentialsView
    {
        public CredentialsClientView (MainPresenter Presenter, BindingSource BindingSource)
        {
            InitializeComponent();

            presenter = Presenter;
            // With AutoGenerateColumns off, the grid shows only the two columns built below. The
            // IsActive checkbox is added first, so it is column 0, which
            // dataGridView1_CellContentClick depends on. The read-only Name column fills the
            // remaining width.
            dgvMain.AutoGenerateColumns = false;
            dgvMain.AutoSize = true;
            dgvMain.DataSource = BindingSource;
            DataGridViewColumn activeColoumn = new DataGridViewCheckBoxColumn();
            activeColoumn.DataPropertyName = "IsActive";
            activeColoumn.Name = "Aktiv";
            activeColoumn.Width = 55;
            activeColoumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dgvMain.Columns.Add(activeColoumn);

            DataGridViewColumn nameColoumn = new DataGridViewTextBoxColumn();
            nameColoumn.DataPropertyName = "Name";
            nameColoumn.Name = "Name";
            nameColoumn.ReadOnly = true;
            nameColoumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvMain.Columns.Add(nameColoumn);


            // Selection colours reuse the normal text colour and the light grey of the hover
            // style, replacing the system highlight colours set in InitializeComponent.
            dgvMain.DefaultCellStyle.SelectionBackColor = Color.FromArgb(236, 237, 238);
            dgvMain.DefaultCellStyle.ForeColor = Color.FromArgb(53, 60, 65);
            dgvMain.DefaultCellStyle.BackColor = Color.White;
            dgvMain.DefaultCellStyle.SelectionForeColor = Color.FromArgb(53, 60, 65);
            dgvMain.GridColor = Color.FromArgb(236, 237, 238);

            pMainLeft.BackColor = Color.FromArgb(236, 237, 238);

            // Accept and Discard are wired here in code, while Add, Remove and the grid events are
            // wired in InitializeComponent.
            bnAccept.Click += BnAccept_Click;
            bnDiscard.Click += BnDiscard_Click;

            // One shared style object is assigned to every cell of the hovered row. Setting it
            // back to null lets the cells fall back to the grid's DefaultCellStyle.
            HighlightStyle = new DataGridViewCellStyle();
            HighlightStyle.ForeColor = Color.FromArgb(53, 60, 65);
            HighlightStyle.BackColor = Color.FromArgb(236, 237, 238);

          
            bnAccept.BackColor = Color.FromArgb(227, 0, 27);
            bnAccept.FlatAppearance.MouseOverBackColor = Color.FromArgb(185, 0, 21);
            bnAccept.Text = TCORE.bnAccept;

            // Alpha 0 makes these button borders fully transparent.
            bnAdd.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            bnRemove.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// Refresh may be called from another thread. Invoke runs it again synchronously on the
        /// thread that owns the form, where InvokeRequired is false. The return keeps the original
        /// call from touching the controls.
        /// </summary>
        public override void Refresh ()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => Refresh()));
                return;
            }

            base.Refresh();
           
        }

      

        /// <summary>
        /// The presenter is told before DialogResult is set, because setting DialogResult closes
        /// the modal form. Discard does not cause validation, so it works even while the panel
        /// holds invalid input.
        /// </summary>
        private void BnDiscard_Click (object sender, EventArgs e)
        {
            presenter.HandleCredentialViewCanceled();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The dialog closes with OK only when every row passes validation; otherwise it stays
        /// open.
        /// </summary>
        private void BnAccept_Click (object sender, EventArgs e)
        {
            if (validateAll())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Selecting each row in turn raises SelectionChanged, which rebinds the input panel to
        /// that row. Validate then checks the focused control, and ValidateChildren checks all
        /// child controls. The method returns false at the first failure and true when there are no
        /// rows. Example: with three rows where the second fails, rows 0 and 1 are selected, false
        /// is returned and row 2 is never visited.
        /// </summary>
        private bool validateAll ()
        {
            foreach (DataGridViewRow row in dgvMain.Rows)
            {
                row.Selected = true;
                if (!Validate() || !ValidateChildren())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the checkbox in every row and then checks the current row's, so a click in the
        /// checkbox column leaves the current row as the only checked one.
        /// </summary>
        private void dataGridView1_CellContentClick (object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)    // This is in the checkbox column
            {
                foreach (DataGridViewRow row in dgvMain.Rows)
                {
                    row.Cells[0].Value = false;
                }
                dgvMain.CurrentRow.Cells[0].Value = true;
            }
        }

        /// <summary>
        /// Leaving a row is allowed when the input panel is disabled, when
        /// validateOnSelectionChanged is false, or when the panel's current inputs validate. The
        /// panel is then rebound to the newly selected item and lastSelected records its index.
        /// Otherwise the selection is pushed back to lastSelected. Example: with row 2 holding
        /// invalid input, a click on row 4 fails validation, and row 2 is selected again with
        /// lastSelected still 2.
        /// </summary>
        private void dgvMain_SelectionChanged (object sender, EventArgs e)
        {
            if (CredentialsClientPanel.pInputContainer.Enabled == false || !validateOnSelectionChanged || (Validate() && ValidateChildren()))
            {
                // ResetBinding runs even when no selected row has a bound item, and in that case
                // the panel is left without a binding object.
                CredentialsClientPanel.ResetBinding();

                if (dgvMain.SelectedRows.Count > 0 && dgvMain.SelectedRows[0].DataBoundItem != null)
                {
                    lastSelected = dgvMain.SelectedRows [0].Index;
                    CredentialsClientPanel.SetBindingObject(dgvMain.SelectedRows[0].DataBoundItem);
                    lastSelected = dgvMain.SelectedRows[0].Index;
                    // From the first successful binding on, later selection changes are validated.
                    validateOnSelectionChanged = true;
                }
            }
            else
                if (dgvMain.Rows.Count >= 0 && lastSelected < dgvMain.Rows.Count)
                dgvMain.Rows [lastSelected].Selected = true;
        }

        /// <summary>
        /// Clearing DataSource before assigning it makes the grid drop its rows and bind again,
        /// even when the same BindingSource instance is passed.
        /// </summary>
        public void SetDataBinding (BindingSource BindingSource)
        {
                dgvMain.DataSource = null;
                dgvMain.DataSource = BindingSource;               
        }

        /// <summary>
        /// Existing rows are validated before a new profile is added. Afterwards the last row is
        /// selected, and through SelectionChanged that binds the input panel to it.
        /// </summary>
        private void bnAdd_Click (object sender, EventArgs e)
        {
            if (validateAll())
            {
                presenter.AddNewCredentials();
                dgvMain.Rows [dgvMain.Rows.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Right-click builds a new context menu each time. Add is always offered, and Remove only
        /// when HitTest finds a row under the cursor, since RowIndex is -1 over empty grid space.
        /// That index is kept in currentMouseOverRow because the menu's Click handler receives no
        /// position.
        /// </summary>
        private void dgvMain_MouseClick (object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (gridContextMenu != null)
                    gridContextMenu.Dispose();
                ContextMenu m = new ContextMenu();
                gridContextMenu = m;
                MenuItem AddMenuItem = new MenuItem(TCORE.createNewProfile);
                AddMenuItem.Click += AddMenuItem_Click;
                m.MenuItems.Add(AddMenuItem);

                currentMouseOverRow = dgvMain.HitTest(e.X, e.Y).RowIndex;
                if (currentMouseOverRow >= 0)
                {
                    MenuItem RemoveMenuItem = new MenuItem(TCORE.deleteExistingProfile);
                    RemoveMenuItem.Click += RemoveItem_Click;
                    m.MenuItems.Add(RemoveMenuItem);
                }

                m.Show(dgvMain, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Calls the presenter directly; unlike bnAdd_Click, it runs no validation and selects no
        /// row.
        /// </summary>
        private void AddMenuItem_Click (object sender, EventArgs e)
        {
            presenter.AddNewCredentials();
        }

        /// <summary>
        /// Removes the row that was under the cursor when the menu opened, which need not be the
        /// selected row.
        /// </summary>
        private void RemoveItem_Click (object sender, EventArgs e)
        {
            removeItemFromList(currentMouseOverRow);
        }
        /// <summary>
        /// Passing null clears each cell's own style, so the cell inherits the grid defaults again.
        /// </summary>
        private void SetRowStyle (DataGridViewRow row, DataGridViewCellStyle style)
        {
            foreach (DataGridViewCell dataGridViewCell in row.Cells)
                dataGridViewCell.Style = style;
        }

        /// <summary>
        /// Keeps a hover highlight on at most one row: the previous row is reset and the entered
        /// row gets HighlightStyle. Example: moving from row 1 into row 3 resets row 1 and sets
        /// HighlightedRowIndex to 3. A RowIndex of -1 is stored but styles nothing.
        /// </summary>
        private void dgvMain_CellMouseEnter (object sender, DataGridViewCellEventArgs e)
        {
            // Entering another cell of the row that is already highlighted needs no restyling.
            if (e.RowIndex == HighlightedRowIndex)
                return;

            if (HighlightedRowIndex >= 0)
                SetRowStyle (dgvMain.Rows [HighlightedRowIndex], null);

            HighlightedRowIndex = e.RowIndex;

            if (HighlightedRowIndex >= 0)
                SetRowStyle (dgvMain.Rows [HighlightedRowIndex], HighlightStyle);
        }

        /// <summary>
        /// Every cell leave clears the highlight and sets the index back to -1, so the next
        /// CellMouseEnter, even within the same row, applies the highlight again.
        /// </summary>
        private void dgvMain_CellMouseLeave (object sender, DataGridViewCellEventArgs e)
        {
            if (HighlightedRowIndex >= 0)
            {
                SetRowStyle (dgvMain.Rows [HighlightedRowIndex], null);
                HighlightedRowIndex = -1;
            }
        }

        /// <summary>
        /// With MultiSelect off and full-row selection, SelectedRows holds at most one row. When
        /// none is selected, nothing is removed.
        /// </summary>
        private void bnRemove_Click (object sender, EventArgs e)
        {
            if (dgvMain.SelectedRows.Count > 0)
                removeItemFromList(dgvMain.SelectedRows [0].Index);
        }

        private void removeItemFromList (int index)
        {
            // This is needed because after item is removed, new selection is created
            // and this leads to problems with validation and removal of the field.
            // Selection changed event is triggered and there is no way to know where exactly
            // the user selected.
            validateOnSelectionChanged = false;
            // The presenter receives this view and the grid index. The flag returns to true only
            // if RemoveCredentials returns normally.
            presenter.RemoveCredentials(this, index);
            validateOnSelectionChanged = true;
        }

        /// <summary>
        /// Disabling the input container also clears its text fields. While it is disabled,
        /// dgvMain_SelectionChanged changes rows without validating.
        /// </summary>
        public void EnableInputPanel (bool Enabled)
        {
            CredentialsClientPanel.pInputContainer.Enabled = Enabled;
            if (!Enabled)
                CredentialsClientPanel.ClearTextFields();
        }

        /// <summary>
        /// Disposing components also disposes the binding source and error provider that
        /// InitializeComponent created inside that container.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (gridContextMenu != null))
            {
                gridContextMenu.Dispose();
                gridContextMenu = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the grid and its Add/Remove strip dock left, the credentials panel fills the
        /// rest, and the Accept/Discard bar sits in pBottom.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsClientView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pBottom2 = new System.Windows.Forms.Panel();
            this.bnDiscard = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.bnAccept = new System.Windows.Forms.Button();
            this.pMainLeft = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnRemove = new System.Windows.Forms.Button();
            this.bnAdd = new System.Windows.Forms.Button();
            this.dgvMain = new System.Windows.Forms.DataGridView();
            this.CredentialsClientPanel = new Pelretro.PrintService.View.CredentialsClientPanel();
            this.pMainBackground.SuspendLayout();
            this.pBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.pBottom2.SuspendLayout();
            this.pMainLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pMainBackground
            // 
            this.pMainBackground.Controls.Add(this.CredentialsClientPanel);
            this.pMainBackground.Controls.Add(this.pMainLeft);
            // 
            // pBottom
            // 
            this.pBottom.Controls.Add(this.pBottom2);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pBottom2
            // 
            this.pBottom2.CausesValidation = false;
            this.pBottom2.Controls.Add(this.bnDiscard);
            this.pBottom2.Controls.Add(this.panel4);
            this.pBottom2.Controls.Add(this.bnAccept);
            this.pBottom2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom2.Location = new System.Drawing.Point(0, 0);
            this.pBottom2.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.pBottom2.Name = "pBottom2";
            this.pBottom2.Padding = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.pBottom2.Size = new System.Drawing.Size(512, 45);
            this.pBottom2.TabIndex = 15;
            // 
            // bnDiscard
            // 
            this.bnDiscard.CausesValidation = false;
            // Discard and its container have CausesValidation set to false, so clicking Discard
            // runs no validation on the focused input.
            this.bnDiscard.Dock = System.Windows.Forms.DockStyle.Right;
            this.bnDiscard.FlatAppearance.BorderSize = 0;
            this.bnDiscard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnDiscard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnDiscard.Location = new System.Drawing.Point(257, 5);
            this.bnDiscard.Name = "bnDiscard";
            this.bnDiscard.Size = new System.Drawing.Size(120, 35);
            this.bnDiscard.TabIndex = 8;
            this.bnDiscard.TabStop = false;
            this.bnDiscard.Text = "Verwerfen";
            this.bnDiscard.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(377, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(10, 35);
            this.panel4.TabIndex = 9;
            // 
            // bnAccept
            // 
            this.bnAccept.BackColor = System.Drawing.Color.Red;
            this.bnAccept.Dock = System.Windows.Forms.DockStyle.Right;
            this.bnAccept.FlatAppearance.BorderSize = 0;
            this.bnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnAccept.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnAccept.ForeColor = System.Drawing.Color.White;
            this.bnAccept.Location = new System.Drawing.Point(387, 5);
            this.bnAccept.Margin = new System.Windows.Forms.Padding(0);
            this.bnAccept.Name = "bnAccept";
            this.bnAccept.Size = new System.Drawing.Size(120, 35);
            this.bnAccept.TabIndex = 7;
            this.bnAccept.TabStop = false;
            this.bnAccept.Text = "Übernehmen";
            this.bnAccept.UseVisualStyleBackColor = true;
            // 
            // pMainLeft
            // 
            this.pMainLeft.Controls.Add(this.panel1);
            this.pMainLeft.Controls.Add(this.dgvMain);
            this.pMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pMainLeft.Location = new System.Drawing.Point(1, 1);
            this.pMainLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pMainLeft.Name = "pMainLeft";
            this.pMainLeft.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pMainLeft.Size = new System.Drawing.Size(255, 313);
            this.pMainLeft.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.bnRemove);
            this.panel1.Controls.Add(this.bnAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(2, 278);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(253, 35);
            this.panel1.TabIndex = 8;
            // 
            // bnRemove
            // 
            this.bnRemove.BackColor = System.Drawing.Color.White;
            this.bnRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnRemove.BackgroundImage")));
            this.bnRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.bnRemove.FlatAppearance.BorderSize = 0;
            this.bnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnRemove.Location = new System.Drawing.Point(127, 0);
            this.bnRemove.Name = "bnRemove";
            this.bnRemove.Size = new System.Drawing.Size(126, 35);
            this.bnRemove.TabIndex = 7;
            this.bnRemove.TabStop = false;
            this.bnRemove.UseVisualStyleBackColor = false;
            this.bnRemove.Click += new System.EventHandler(this.bnRemove_Click);
            // 
            // bnAdd
            // 
            this.bnAdd.BackColor = System.Drawing.Color.White;
            this.bnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnAdd.BackgroundImage")));
            this.bnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.bnAdd.FlatAppearance.BorderSize = 0;
            this.bnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnAdd.Location = new System.Drawing.Point(0, 0);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(127, 35);
            this.bnAdd.TabIndex = 6;
            this.bnAdd.TabStop = false;
            this.bnAdd.UseVisualStyleBackColor = false;
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            // With no new-row placeholder, Rows.Count equals the number of bound items, which the
            // Count - 1 in bnAdd_Click and the row loops rely on.
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToOrderColumns = true;
            this.dgvMain.AllowUserToResizeColumns = false;
            this.dgvMain.AllowUserToResizeRows = false;
            this.dgvMain.BackgroundColor = System.Drawing.Color.White;
            this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.ColumnHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMain.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.Location = new System.Drawing.Point(2, 0);
            this.dgvMain.Margin = new System.Windows.Forms.Padding(0);
            // Single, full-row selection is what lets the handlers read SelectedRows[0] as the one
            // selected profile.
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMain.RowTemplate.Height = 30;
            this.dgvMain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new System.Drawing.Size(253, 313);
            this.dgvMain.TabIndex = 7;
            this.dgvMain.TabStop = false;
            // CellContentClick keeps a single active checkbox, SelectionChanged handles rebinding
            // and validation, and the mouse handlers provide the hover highlight and the context
            // menu.
            this.dgvMain.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dgvMain.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellMouseEnter);
            this.dgvMain.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellMouseLeave);
            this.dgvMain.SelectionChanged += new System.EventHandler(this.dgvMain_SelectionChanged);
            this.dgvMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMain_MouseClick);
            // 
            // CredentialsClientPanel
            // 
            this.CredentialsClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CredentialsClientPanel.Location = new System.Drawing.Point(256, 1);
            this.CredentialsClientPanel.Name = "CredentialsClientPanel";
            this.CredentialsClientPanel.Size = new System.Drawing.Size(255, 313);
            this.CredentialsClientPanel.TabIndex = 15;
            // 
            // CredentialsClientView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.Name = "CredentialsClientView";
            this.Text = "PrintService";
            this.pMainBackground.ResumeLayout(false);
            this.pBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pBottom2.ResumeLayout(false);
            this.pMainLeft.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Explicit IView member that returns the modal result of Form.ShowDialog.
        /// </summary>
        DialogResult IView.ShowDialog()
        {
            return this.ShowDialog();
        }

        private Presenter.MainPresenter presenter;

        /// <summary>
        /// -1 means no row is highlighted.
        /// </summary>
        private int HighlightedRowIndex = -1;
        /// <summary>
        /// Row restored when validation refuses a selection change; it starts at 0.
        /// </summary>
        private int lastSelected = 0;
        /// <summary>
        /// False until the first row is bound, and again while a removal runs, so those selection
        /// changes skip validation.
        /// </summary>
        private bool validateOnSelectionChanged = false;
        /// <summary>
        /// Row under the last right-click, used by the Remove menu item.
        /// </summary>
        private int currentMouseOverRow;
        private ContextMenu gridContextMenu;
        private DataGridViewCellStyle HighlightStyle;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bnAccept;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button bnDiscard;
        private System.Windows.Forms.Panel pBottom2;
        private System.Windows.Forms.Button bnAdd;
        private System.Windows.Forms.DataGridView dgvMain;
        private System.Windows.Forms.BindingSource dataGridViewModelBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel pMainLeft;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bnRemove;
        /// <summary>
        /// Public field; this view reaches its pInputContainer and its binding and clearing methods
        /// directly.
        /// </summary>
        public CredentialsClientPanel CredentialsClientPanel;
    }
}
