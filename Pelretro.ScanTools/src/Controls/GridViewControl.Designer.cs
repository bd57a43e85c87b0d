namespace Pelretro.ScanTools.Controls
{
    partial class GridViewControl
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.DataGridView DataGridViewControl;

        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.DataGridViewControl = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewControl)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridViewControl
            // 
            this.DataGridViewControl.AllowUserToAddRows = false;
            this.DataGridViewControl.AllowUserToDeleteRows = false;
            this.DataGridViewControl.AllowUserToResizeRows = false;
            this.DataGridViewControl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridViewControl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridViewControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewControl.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewControl.Name = "DataGridViewControl";
            this.DataGridViewControl.RowHeadersVisible = false;
            this.DataGridViewControl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.DataGridViewControl.Size = new System.Drawing.Size(150, 150);
            this.DataGridViewControl.TabIndex = 0;
            this.DataGridViewControl.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewControl_CellEnter);
            this.DataGridViewControl.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridViewControl_CellFormatting);
            this.DataGridViewControl.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewControl_CellMouseDoubleClick);
            this.DataGridViewControl.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridViewControl_CellPainting);
            this.DataGridViewControl.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.DataGridViewControl_CellStateChanged);
            this.DataGridViewControl.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewControl_CellValidated);
            this.DataGridViewControl.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataGridViewControl_CellValidating);
            this.DataGridViewControl.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewControl_EditingControlShowing);
            this.DataGridViewControl.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridViewControl_RowPrePaint);
            this.DataGridViewControl.Sorted += new System.EventHandler(this.DataGridViewControl_Sorted);
            this.DataGridViewControl.VisibleChanged += new System.EventHandler(this.DataGridViewControl_VisibleChanged);
            this.DataGridViewControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewControl_KeyDown);
            this.DataGridViewControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DataGridViewControl_KeyPress);
            this.DataGridViewControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.DataGridViewControl_PreviewKeyDown);
            // 
            // GridViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGridViewControl);
            this.Name = "GridViewControl";
            this.Load += new System.EventHandler(this.GridViewControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
