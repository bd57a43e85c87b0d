/*
 * Shows a modal dialog whose body is a grid filled from a data set the caller passes, and reports
 * which of its two buttons was chosen. The caller sets the grid-related properties, and must set
 * ScanToolsCoreLib and DefaultsIni, before calling Show. Show then translates the texts, copies
 * every setting into the grid, sizes it and opens the dialog. While the dialog is open, Enter, Tab
 * and Escape move or use the default-button marker, and SetDialogResult turns that marker into Yes
 * or Cancel, also when the form closes without a result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretro.ScanTools.Controls;
using static Pelretro.Translation;

namespace Pelretro.ScanTools.Dialogs {
    public partial class InputBox : Base {
        /// <summary>
        /// Handed to the grid as is; it stays null unless the caller sets it.
        /// </summary>
        private List<int> searchOrder;
        private CoreLib scanToolsCoreLib;
        private DefaultsIni defaultsIni;
        private string invisibleFields = "";
        private string sortField = "";
        private string groupColumn = "";
        /// <summary>
        /// When true, Show makes OK the default button; when false, Cancel.
        /// </summary>
        private bool buttonSelectActive = true;
        /// <summary>
        /// INFO also makes ModeChanged offer only the OK button.
        /// </summary>
        private GridViewControl.GridViewMode mode = GridViewControl.GridViewMode.INFO;
        private bool columnHeadersVisible = true;
        private string settingsFolder = "";
        private string applicationName = "";

        public string InvisibleFields {
            get { return invisibleFields; }
            set { invisibleFields = value; }
        }

        public string SortField {
            get { return sortField; }
            set { sortField = value; }
        }

        public string GroupColumn {
            get { return groupColumn; }
            set { groupColumn = value; }
        }

        public bool ButtonSelectActive {
            get { return buttonSelectActive; }
            set { buttonSelectActive = value; }
        }

        public GridViewControl.GridViewMode Mode {
            get { return mode; }
            set { mode = value; }
        }

        public List<int> SearchOrder {
            get { return searchOrder; }
            set { searchOrder = value; }
        }

        public bool ColumnHeadersVisible {
            get { return columnHeadersVisible; }
            set { columnHeadersVisible = value; }
        }

        public string SettingsFolder {
            get { return settingsFolder; }
            set { settingsFolder = value; }
        }

        public string ApplicationName {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public CoreLib ScanToolsCoreLib {
            get {
                return scanToolsCoreLib;
            }
            set {
                scanToolsCoreLib = value;
            }
        }

        public DefaultsIni DefaultsIni {
            get {
                return defaultsIni;
            }

            set {
                defaultsIni = value;
            }
        }

        public InputBox() {
            this.InitializeComponent();
        }

        public System.Windows.Forms.DialogResult Show(Form owner, string caption, string messageboxtext,
            GridViewControl.GridViewDataSet dataSet) {
            return this.Show(owner, caption, messageboxtext, dataSet, null);
        }

        /// <summary>
        /// Returns Abort without showing anything if ScanToolsCoreLib or DefaultsIni is unset. The
        /// caption is translated for the title bar and messageboxtext for the header caption; a
        /// null language uses the lookup that takes no language argument.
        /// </summary>
        public DialogResult Show(Form owner, string caption, string messageboxtext, GridViewControl.GridViewDataSet dataSet,
            Language language) {
            if (scanToolsCoreLib == null) {
                return DialogResult.Abort;
            }
            if (defaultsIni == null) {
                return DialogResult.Abort;
            }
            this.Owner = owner;
            if (language != null) {
                this.Text = scanToolsCoreLib.GetStringFromTranslationFile(caption, language, CoreLib.TranslationConfigType.USER);
                this.Caption = scanToolsCoreLib.GetStringFromTranslationFile(messageboxtext, language, CoreLib.TranslationConfigType.USER);
            } else {
                this.Text = scanToolsCoreLib.GetStringFromTranslationFile(caption, CoreLib.TranslationConfigType.USER);
                this.Caption = scanToolsCoreLib.GetStringFromTranslationFile(messageboxtext, CoreLib.TranslationConfigType.USER);
            }

            // set the default_button
            if (buttonSelectActive) {
                this.actionCancel.DefaultButton = false;
                this.actionOK.DefaultButton = true;
            } else {
                this.actionCancel.DefaultButton = true;
                this.actionOK.DefaultButton = false;
            }

            gridViewControlMain.DataGridViewControl.ColumnHeadersVisible = this.ColumnHeadersVisible;
            gridViewControlMain.InvisibleFields = this.InvisibleFields;
            gridViewControlMain.SortField = this.SortField;
            gridViewControlMain.GroupColumn = this.GroupColumn;
            gridViewControlMain.Mode = this.Mode;
            gridViewControlMain.SearchOrder = this.SearchOrder;
            gridViewControlMain.SettingsFolder = this.SettingsFolder;
            gridViewControlMain.ApplicationName = this.ApplicationName;
            // The untranslated caption key names the grid configuration, so the configuration does
            // not change with the current language.
            gridViewControlMain.ConfigName = caption;
            gridViewControlMain.DefaultsIni = this.DefaultsIni;

            // Sums the header caption height and the Cancel button's bottom edge (its top plus its
            // height) plus both of its bottom margins.
            int dynamicheight = pnlCaption.Height + actionCancel.Top + actionCancel.Height + actionCancel.Margin.Bottom + actionCancel.MarginTB;

            // Size minus ClientSize is the window frame, so the grid's minimum is 400 wide and
            // frame plus dynamicheight tall; e.g. a 39 px frame and a dynamicheight of 130 give
            // 400 x 169.
            gridViewControlMain.MinSize = new Size(400, this.Size.Height - this.ClientSize.Height + dynamicheight);
            // Space the form needs besides the grid: the frame plus the right-hand button panel in
            // width, and the frame plus the header in height. With the designer's pnlControl width
            // of 130, pnlHeader height of 50 and a frame of 16 by 39, this is 146 x 89.
            gridViewControlMain.ParentFormSizeExclusiveGrid = new Size(this.Size.Width - this.ClientSize.Width + pnlControl.Width, this.Size.Height - this.ClientSize.Height + pnlHeader.Height);
            gridViewControlMain.DataSet = dataSet;

            // Blocks until the dialog closes; for the OK button the result is Yes, not OK, as set
            // by SetDialogResult.
            return this.ShowDialog(owner);
        }

        private void caption_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// In INFO mode only OK is offered; any other mode offers OK and Cancel.
        /// </summary>
        private void gridViewControlMain_ModeChanged(object sender, EventArgs e) {
            if (gridViewControlMain.Mode == GridViewControl.GridViewMode.INFO)
                this.Buttons = Base.DialogButtons.OK;
            else
                this.Buttons = Base.DialogButtons.OKCancel;
        }

        /// <summary>
        /// Covers a close without Enter or Escape, such as the window's close box, by deriving the
        /// result from whichever button is currently default.
        /// </summary>
        private void InputBox_FormClosed(object sender, FormClosedEventArgs e) {
            if (this.DialogResult == System.Windows.Forms.DialogResult.None)
                this.SetDialogResult();
        }

        private void captionPanels_VisibleChanged(object sender, EventArgs e) {
            // With only pnlCaption visible it fills the header; when all three are visible,
            // pnlCaption docks left, pnlMiddleCaption fills and pnlRightCaption docks right.
            pnlCaption.Dock = pnlMiddleCaption.Visible || pnlRightCaption.Visible ? DockStyle.Left : DockStyle.Fill;
            pnlMiddleCaption.Dock = pnlCaption.Visible && pnlRightCaption.Visible ? DockStyle.Fill : DockStyle.Left;
            pnlRightCaption.Dock = pnlCaption.Visible || pnlMiddleCaption.Visible ? DockStyle.Right : DockStyle.Fill;
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form before the grid.
        /// </summary>
        private void InputBox_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)Keys.Enter) {
                this.SetDialogResult();
            }

            if (e.KeyChar == (char)Keys.Tab) {
                // Swaps which button is default, assuming exactly one of them is.
                this.actionCancel.DefaultButton = !this.actionCancel.DefaultButton;
                this.actionOK.DefaultButton = !this.actionOK.DefaultButton;
                // Marking the key handled keeps the Tab character from reaching the grid.
                e.Handled = true;
            }

            if (e.KeyChar == (char)Keys.Escape) {
                // Clearing both markers makes SetDialogResult choose Cancel.
                this.actionCancel.DefaultButton = false;
                this.actionOK.DefaultButton = false;
                this.SetDialogResult();
            }
        }

        /// <summary>
        /// Moves keyboard focus to the grid once the dialog is visible, but only if it can take
        /// focus.
        /// </summary>
        private void InputBox_Shown(object sender, EventArgs e) {
            if (gridViewControlMain.CanFocus) {
                gridViewControlMain.Focus();
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it; OK as default maps to Yes, anything else
        /// to Cancel.
        /// </summary>
        private void SetDialogResult() {
            if (this.actionOK.DefaultButton)
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            else
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
