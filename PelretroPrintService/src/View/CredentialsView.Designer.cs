using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretro.PrintService.View.Interfaces;

namespace Pelretro.PrintService.View
{
    public partial class CredentialsView : IView
    {
        System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource dataGridViewModelBindingSource;
        private ErrorProvider errorProvider1;
        private Button bnAccept;
        private Panel panel4;
        private Button bnDiscard;
        private Panel pBottom2;
        private Button bnAdd;
        private DataGridView dgvMain;
        private Panel pMainLeft;
        public CredentialsPanel credentialsPanel;
        private Panel panel1;
        private Button bnRemove;

        DialogResult IView.ShowDialog()
        {
            return this.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form-Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.credentialsPanel = new Pelretro.PrintService.View.CredentialsPanel();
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
            this.pMainBackground.Controls.Add(this.credentialsPanel);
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
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToOrderColumns = true;
            this.dgvMain.AllowUserToResizeColumns = false;
            this.dgvMain.AllowUserToResizeRows = false;
            this.dgvMain.BackgroundColor = System.Drawing.Color.White;
            this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMain.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.Location = new System.Drawing.Point(2, 0);
            this.dgvMain.Margin = new System.Windows.Forms.Padding(0);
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
            this.dgvMain.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dgvMain.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellMouseEnter);
            this.dgvMain.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellMouseLeave);
            this.dgvMain.SelectionChanged += new System.EventHandler(this.dgvMain_SelectionChanged);
            this.dgvMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMain_MouseClick);
            // 
            // credentialsPanel
            // 
            this.credentialsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.credentialsPanel.Location = new System.Drawing.Point(256, 1);
            this.credentialsPanel.Name = "credentialsPanel";
            this.credentialsPanel.Size = new System.Drawing.Size(255, 313);
            this.credentialsPanel.TabIndex = 15;
            // 
            // CredentialsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.Name = "CredentialsView";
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

        #endregion
    }
}
