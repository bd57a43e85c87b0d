/*
 * Binds the first table of a GridViewDataSet to a DataGridView and treats any column named
 * "$$NAME_CELLFORMAT$$" as hidden per-row XML that describes the cells of column NAME. SetDataSet
 * marks that data column as the one editable column and switches Mode to EDIT. When the grid
 * becomes visible or is sorted, CheckCellFormat replaces those cells with typed cells and
 * CheckValue marks bad values through ErrorText, which blocks an OK or Yes close. Showing the
 * parent form runs LoadSettings to restore its position and column widths and to size the form.
 * Hiding it runs SaveSettings, which writes them back to an XML file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

using Pelretro.Dialogs;
using static Pelretro.Dialogs.Base;

namespace Pelretro.ScanTools.Controls
{
    public partial class GridViewControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised by the Mode setter on every assignment, also when the value does not change,
        /// after SelectionMode has been switched; SetDataSet raises it during binding when it finds
        /// a format column.
        /// </summary>
        public event EventHandler<EventArgs> ModeChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Background of the first row and of every other group; RowPrePaint flips between this and
        /// colorBackAlternate each time the GroupColumn value changes.
        /// </summary>
        private Color colorBackDefault = Color.White;
        /// <summary>
        /// Background of the alternate groups, taken from entry 3 of the Resources color table.
        /// </summary>
        private Color colorBackAlternate = Resources.PelretroColor[3];
        /// <summary>
        /// Background chosen by RowPrePaint for the row about to be painted and then written into
        /// each of its cells by CellPainting, so it only carries state between those two handlers.
        /// </summary>
        private Color colorBackCurrent = Color.White;

        private string invisibleFields = "";

        /// <summary>
        /// Name of columns, that should not shown.
        /// The names must be separated with the ";" symbol.
        /// Example: "col1;col2;"
        /// </summary>
        public string InvisibleFields
        {
            get => invisibleFields;
            set => invisibleFields = value;
        }

        private string sortField = "";

        /// <summary> Name of columns definig the sorting order.</summary>
        public string SortField
        {
            get => sortField;
            set => sortField = value;
        }

        private string groupColumn = "";

        /// <summary> Name of column with group by information </summary>
        public string GroupColumn
        {
            get => groupColumn;
            set => groupColumn = value;
        }

        /// <summary>
        /// Key that selects this control's entry in the settings file; grids sharing an
        /// ApplicationName and a ConfigName also share their saved position and column widths.
        /// </summary>
        private string configName = "ALL";

        /// <summary> Specific name for settings file </summary>
        public string ConfigName
        {
            get => configName;
            set => configName = value;
        }

        /// <summary>
        /// Joined to the file name by plain string concatenation, so the folder text needs its own
        /// trailing path separator.
        /// </summary>
        private string settingsFolder = "";

        /// <summary> Folder for settings file </summary>
        public string SettingsFolder
        {
            get => settingsFolder;
            set => settingsFolder = value;
        }

        private string applicationName = "";

        /// <summary> Name of application </summary>
        public string ApplicationName
        {
            get => applicationName;
            set
            {
                // Also fixes the settings file name: for ApplicationName "Scan" it becomes
                // "{Scan.gridview.desktop}.xml", because the doubled braces in the interpolated
                // string produce literal braces. Until this is set, the file name stays empty.
                applicationName = value;
                settingsFileName = $"{{{applicationName}.gridview.desktop}}.xml";
            }
        }

        /// <summary>
        /// Width and height the parent form needs besides the grid; LoadSettings adds them to the
        /// measured column widths and row heights before clamping to MinSize and MaxSize.
        /// </summary>
        private Size parentFormSizeExclusiveGrid;

        /// <summary> Size of the parentform exclusive the grid </summary>
        public Size ParentFormSizeExclusiveGrid
        {
            get => parentFormSizeExclusiveGrid;
            set => parentFormSizeExclusiveGrid = value;
        }

        /// <summary>
        /// Lower bound for the form size computed in LoadSettings; the constructor sets 400 by 220.
        /// </summary>
        private Size minSize;

        /// <summary> Minimum size of the grid window </summary>
        public Size MinSize
        {
            get => minSize;
            set => minSize = value;
        }

        /// <summary>
        /// Upper bound for the form size computed in LoadSettings; the constructor sets 1000 by
        /// 800. It only applies when the computed value is already above MinSize.
        /// </summary>
        private Size maxSize;

        /// <summary> Maximum size of the grid window </summary>
        public Size MaxSize
        {
            get => maxSize;
            set => maxSize = value;
        }

        private GridViewMode mode = GridViewMode.INFO;

        /// <summary> Define the modus of the control, that's the selection mode </summary>
        public GridViewMode Mode
        {
            get => mode;
            set
            {
                mode = value;

                // EDIT uses cell selection so single cells of the editable column can be entered;
                // the other modes select whole rows, as a pick list does.
                if (mode == GridViewMode.EDIT)
                    DataGridViewControl.SelectionMode = DataGridViewSelectionMode.CellSelect;
                else
                    DataGridViewControl.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                ModeChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Column indexes that type-to-find tries in order; null or an empty list turns searching
        /// off, and every entry must be a valid column index of the grid.
        /// </summary>
        private List<int> searchOrder = null;
        /// <summary> Column order for searching rows in name </summary>
        public List<int> SearchOrder
        {
            get => searchOrder;
            set => searchOrder = value;
        }

        private bool columnHeadersVisible = true;

        /// <summary> Visiblity of the column headers </summary>
        public bool ColumnHeadersVisible
        {
            get => columnHeadersVisible;
            set => columnHeadersVisible = value;
        }

        private GridViewDataSet dataSet;

        /// <summary> Data shown in the grid </summary>
        public GridViewDataSet DataSet
        {
            get => dataSet;
            set
            {
                // Assigning null keeps the current binding and columns; any other value is bound
                // at once through SetDataSet.
                dataSet = value;
                if (dataSet == null)
                    return;

                SetDataSet();
            }
        }

        /// <summary> Defaults used by the date and time cells </summary>
        public DefaultsIni DefaultsIni
        {
            get => defaultsIni;
            set => defaultsIni = value;
        }

        /// <summary>
        /// Index of the single writable column, or -1 when no format column matches a data column;
        /// if several format columns match, the last one found by SetDataSet wins.
        /// </summary>
        private int EditableColumnIndex = -1;
        
        private string settingsFileName = "";

        /// <summary>
        /// Total grid width measured by LoadSettings after it restored the widths; SaveSettings
        /// compares the current total with it to decide whether the user changed the column widths.
        /// </summary>
        private int GridWidth;

        /// <summary>
        /// In-memory copy of the settings file. LoadSettings replaces it with the file's contents,
        /// and SaveSettings updates this ConfigName's entry and writes all entries back, so entries
        /// of other grids are kept.
        /// </summary>
        private ModuleSettings _ModuleSettings = new ModuleSettings();

        /// <summary>
        /// Root object of the XML settings file, holding one GridWindow entry for each ConfigName.
        /// </summary>
        public class ModuleSettings
        {
            [Serializable]
            public class WindowSettings
            {
                public int Left
                {
                    get => _Left;
                    set
                    {
                        // An out-of-range value is dropped and the previous value kept. Because
                        // the constructor starts at 0, a saved Left at or beyond the primary
                        // screen's working-area width, or below 0, loads back as 0.
                        if ((value >= 0) && (value < Screen.PrimaryScreen.WorkingArea.Width))
                            _Left = value;
                    }
                }

                public int Top
                {
                    get => _Top;
                    set
                    {
                        // Same range rule as Left, checked against the working-area height; an
                        // off-screen or negative Top loads as 0.
                        if ((value >= 0) && (value < Screen.PrimaryScreen.WorkingArea.Height))
                            _Top = value;
                    }
                }

                public int Height { get; set; }

                public int Width { get; set; }

                /// <summary>
                /// Starts at zero, which both setters accept because 0 lies inside the working
                /// area.
                /// </summary>
                public WindowSettings()
                {
                    Left = 0;
                    Top = 0;
                    Width = 0;
                    Height = 0;
                }

                #region Attributes

                private int _Left;
                private int _Top;

                #endregion Attributes
            }

            [Serializable]
            public class GridWindow
            {
                /// <summary>
                /// Matched against ConfigName with an exact, case-sensitive comparison.
                /// </summary>
                public string Name = "";
                public WindowSettings Window = new WindowSettings();
                /// <summary>
                /// Widths of the non-format columns in grid order. SaveSettings leaves the list as
                /// it was saved before when the total width did not change. LoadSettings reads it
                /// back by grid column index, so the entries line up only while format columns
                /// follow all data columns.
                /// </summary>
                public List<int> ColumnWidth = new List<int>();
            }

            public List<GridWindow> GridWindows = new List<GridWindow>();
        }

        /// <summary> Descriping the data cells properties </summary>
        [Serializable]
        public class DataCellProperties
        {
            /// <summary>
            /// Chooses the cell class that ChangeCellFormat builds; TEXT is also what an empty
            /// format string yields.
            /// </summary>
            public CellType Type = CellType.TEXT;
            /// <summary>
            /// Chooses the check in CheckValue and, for DATETIMEPICKER cells, whether a date picker
            /// or a time picker is used; it defaults to STRING, the first enum value.
            /// </summary>
            public CellDataType DataType;
            /// <summary>
            /// Read only for combo boxes: true lets the user type text that is not in the list,
            /// false limits the choice to the list items.
            /// </summary>
            public bool Editable = true;
            public List<string> Enumeration
            {
                get => enumeration;
                set => enumeration = value;
            }

            /// <summary>
            /// Combo value used for empty or invalid cells when defaults are wanted.
            /// GetCellPropertiesAsString never sets it, so it stays empty unless the stored XML
            /// carries a value.
            /// </summary>
            public string DefaultValue = "";
            /// <summary>
            /// Passed unchanged to the calendar cell for date and time pickers.
            /// </summary>
            public string Format = "";
            /// <summary>
            /// Number of list items the combo cell was built with, recorded by ChangeCellFormat.
            /// CellValidating and comboBox_KeyDown use it to tell the original items from a
            /// typed-in extra item.
            /// </summary>
            public int ItemCount;

            #region Attributes

            private List<string> enumeration = new List<string>();

            #endregion Attributes
        }

        /// <summary> Expand basic data set with functionality to deal with DataCellProperties </summary>
        [Serializable]
        public class GridViewDataSet : DataSet
        {
            /// <summary> Returns standard name of colun for cell properties </summary>
            /// <param name="columnName"></param>
            /// <returns></returns>
            public string GetColumnNameForProperties(string columnName)
            {
                // Upper-cases and wraps the name, so "Qty" gives "$$QTY_CELLFORMAT$$"; SetDataSet,
                // CheckCellFormat and the width logic recognise format columns by exactly this
                // pattern.
                return $"$${columnName.ToUpper()}_CELLFORMAT$$";
            }

            /// <summary> Creates XML string from DataCellProperties object </summary>
            /// <param name="cellProperties"></param>
            /// <returns></returns>
            public string GetCellPropertiesAsString(
                CellType Type,
                CellDataType DataType,
                bool Editable,
                List<string> Enumeration,
                string Format)
            {
                // Builds the properties from plain arguments so callers can fill format columns
                // without creating DataCellProperties themselves; DefaultValue and ItemCount keep
                // their initial values.
                DataCellProperties cellProperties = new DataCellProperties
                {
                    DataType = DataType,
                    Editable = Editable,
                    Type = Type
                };

                // A null list keeps the initial empty list instead of storing null.
                if (Enumeration != null)
                    cellProperties.Enumeration = Enumeration;

                cellProperties.Format = Format;

                // The result is the whole XML document as text, meant to be stored in a row's
                // format-column cell and read back by GetCellProperties.
                XmlSerializer serializer = new XmlSerializer(typeof(DataCellProperties));
                StringWriter writer = new StringWriter();
                serializer.Serialize(writer, cellProperties);
                string result = writer.ToString();
                writer.Dispose();
                return result;
            }

            /// <summary> Creates DataCellProperties object from XML string </summary>
            /// <param name="cellProperties"></param>
            /// <returns></returns>
            public DataCellProperties GetCellProperties(string cellProperties)
            {
                // Null or empty text gives default properties, that is an editable TEXT cell of
                // type STRING; text that is not valid XML for this type makes Deserialize throw.
                if (string.IsNullOrEmpty(cellProperties))
                    return new DataCellProperties();

                XmlSerializer serializer = new XmlSerializer(typeof(DataCellProperties));
                StringReader reader = new StringReader(cellProperties);
                DataCellProperties result = (DataCellProperties)serializer.Deserialize(reader);
                reader.Dispose();
                return result;
            }

            /// <summary>Initializes a new instance of the System.Data.DataSet class.</summary>
            public GridViewDataSet() { }

            /// <summary>Initializes a new instance of the System.Data.DataSet class with the given System.Runtime.Serialization.SerializationInfo and System.Runtime.Serialization.StreamingContext.</summary>
            /// <param name="info">The data to serialize.</param>
            /// <param name="context">The source and destination of the serialized stream associated with the System.Data.DataSet.</param>
            protected GridViewDataSet(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        #endregion Properties

        #region Enums

        /// <summary>Property of the cell DataCellProperties.Type</summary>
        public enum CellType
        {
            BUTTON,
            CHECKBOX,
            COMBOBOX,
            DATETIMEPICKER,
            /// <summary>
            /// Built as a plain text box cell, the same as TEXT.
            /// </summary>
            MASK,
            IMAGE,
            LINK,
            TEXT
        }

        /// <summary>Property of the cell DataCellProperties.DataType</summary>
        public enum CellDataType
        {
            /// <summary>
            /// CheckValue leaves STRING, DURATION and CODED_TEXT values unchecked.
            /// </summary>
            STRING,
            /// <summary>
            /// Checked with decimal.TryParse, so fractional numbers also pass.
            /// </summary>
            INT,
            DATE,
            DURATION,
            CODED_TEXT,
            TIME
        }

        /// <summary>Property of the control. Used for define the behaviour after a double click on a row.</summary>
        public enum GridViewMode
        {
            /// <summary>
            /// CloseForm does nothing in this mode, so neither Enter nor a double-click sets a
            /// DialogResult.
            /// </summary>
            SELECT, // no automatic reaction
            INFO, // close parent in info mode
            EDIT // edit cell in edit mode
        }

        #endregion Enums

        #region Functions

        /// <summary>
        /// Asks Win32 for the focused window handle and maps it to a managed control. It returns
        /// that control's name, its parent's name when the control has none, or an empty string
        /// when the handle is zero or belongs to no managed control.
        /// </summary>
        private string GetFocusControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = NativeMethods.GetFocus();
            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);
            if (focusedControl == null)
                return "";

            return focusedControl.Name.ToString().Length == 0 ? focusedControl.Parent.Name.ToString() : focusedControl.Name.ToString();
        }

        /// <summary> Sets the datasource to the gridview </summary>
        private void SetDataSet()
        {
            // Binds only the first table. With AutoGenerateColumns on, one grid column is created
            // per table column, format columns included, before the loop below inspects them.
            DataGridViewControl.DataSource = dataSet.Tables[0];
            if (sortField.Length > 0)
                dataSet.Tables[0].DefaultView.Sort = sortField.Replace(';', ',').Trim(',');

            // ensure minimum width for find name funktion
            foreach (DataGridViewColumn column in DataGridViewControl.Columns)
            {
                column.MinimumWidth = 20;
                // The name is upper-cased before matching. For "$$QTY_CELLFORMAT$$" the
                // 13-character suffix "_CELLFORMAT$$" and the leading "$$" are removed, which
                // leaves "QTY" for the lookup of the data column.
                string columnName = column.Name.ToUpper();
                if (columnName.StartsWith("$$") && columnName.EndsWith("_cellformat$$".ToUpper()))
                {
                    string fieldName = columnName.Remove(columnName.Length - 13, 13).Remove(0, 2);
                    DataGridViewColumn dataGridViewColumn = DataGridViewControl.Columns[fieldName];
                    if (dataGridViewColumn != null)
                    {
                        // A match both records the editable column and switches the control to
                        // EDIT mode, which changes SelectionMode and raises ModeChanged.
                        EditableColumnIndex = dataGridViewColumn.Index;
                        Mode = GridViewMode.EDIT;
                    }
                }
            }

            // Only the editable column is writable; it fills the remaining width and gets a bold
            // header. All other columns are read-only and sized to their content until
            // LoadSettings freezes the widths.
            for (int i = 0; i < DataGridViewControl.Columns.Count; i++)
            {
                if (i == EditableColumnIndex)
                {
                    DataGridViewControl.Columns[i].ReadOnly = false;
                    DataGridViewControl.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Font headerDataFont = new Font(DataGridViewControl.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
                    DataGridViewControl.Columns[i].HeaderCell.Style.Font = headerDataFont;
                }
                else
                {
                    DataGridViewControl.Columns[i].ReadOnly = true;
                    DataGridViewControl.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }

            // Mono selects the first row (or cell) when the source is bound and keeps it when Mode
            // switches to cell selection. Left outside the editable column, its clearing at handle
            // creation lets CellStateChanged put the current cell back on EditableColumnIndex
            // while Mono removes the bound columns to regenerate them.
            DataGridViewControl.ClearSelection();
        }

        private void SaveSettings()
        {
            // The widths are written only when the total changed since LoadSettings measured it.
            // For example, LoadSettings measured 373 and the user widened one column by 20, so the
            // total is 393 and the widths are saved; an unchanged total keeps the list saved
            // before.
            bool saveColumnWidths = CalculateGridWidth() == GridWidth ? false : true;
            bool nameFound = false;
            for (int i = 0; i < _ModuleSettings.GridWindows.Count; i++)
            {
                if (_ModuleSettings.GridWindows[i].Name == ConfigName)
                {
                    nameFound = true;
                    _ModuleSettings.GridWindows[i].Window.Left = this.ParentForm.Left;
                    _ModuleSettings.GridWindows[i].Window.Top = this.ParentForm.Top;
                    if (saveColumnWidths)
                    {
                        _ModuleSettings.GridWindows[i].ColumnWidth.Clear();
                        for (int j = 0; j < DataGridViewControl.Columns.Count; j++)
                        {
                            // Skips format columns. A column counts as a format column only when
                            // it both starts with "$$" and ends with "_CELLFORMAT$$"; this
                            // comparison is case-sensitive.
                            if (!DataGridViewControl.Columns[j].Name.StartsWith("$$") || !DataGridViewControl.Columns[j].Name.EndsWith("_CELLFORMAT$$"))
                            {
                                _ModuleSettings.GridWindows[i].ColumnWidth.Add(DataGridViewControl.Columns[j].Width);
                            }
                        }
                    }
                    break;
                }
            }

            // A ConfigName seen for the first time gets a new entry with the form position, and
            // with widths only when the user changed them.
            if (!nameFound)
            {
                ModuleSettings.GridWindow newGridWindow = new ModuleSettings.GridWindow();
                newGridWindow.Name = ConfigName;
                newGridWindow.Window.Left = this.ParentForm.Left;
                newGridWindow.Window.Top = this.ParentForm.Top;
                if (saveColumnWidths)
                {
                    for (int i = 0; i < DataGridViewControl.Columns.Count; i++)
                    {
                        if (!DataGridViewControl.Columns[i].Name.StartsWith("$$") || !DataGridViewControl.Columns[i].Name.EndsWith("_CELLFORMAT$$"))
                        {
                            newGridWindow.ColumnWidth.Add(DataGridViewControl.Columns[i].Width);
                        }
                    }
                }
                _ModuleSettings.GridWindows.Add(newGridWindow);
            }

            // The settings file is deleted and then written from scratch with the whole in-memory
            // settings; an exception from opening or serializing is shown in a message box and not
            // rethrown.
            if (!string.IsNullOrEmpty(SettingsFolder) && !Directory.Exists(SettingsFolder))
                Directory.CreateDirectory(SettingsFolder);
            if (File.Exists(SettingsFolder + settingsFileName))
                File.Delete(SettingsFolder + settingsFileName);

            try
            {
                XmlSerializer ds = new XmlSerializer(_ModuleSettings.GetType());
                TextWriter tw = new StreamWriter(SettingsFolder + settingsFileName);
                ds.Serialize(tw, _ModuleSettings);
                tw.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Freezes all column widths and gives the editable column the space that is left, then
        /// counts the combo-box cells. Next it restores position and widths for ConfigName from the
        /// file. Finally it sizes the parent form and, when no saved entry exists, centres it on
        /// its owner. ParentForm_VisibleChanged calls it after it resets the form to 400 by 220.
        /// </summary>
        public void LoadSettings()
        {
            int widthOfErrorText = 0;
            for (int i = 0; i < DataGridViewControl.Columns.Count; i++)
            {
                // Turning off auto sizing keeps the widths computed so far, so they can be read
                // here and overwritten by saved values.
                DataGridViewControl.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                if (i == EditableColumnIndex)
                {
                    int sumColumnWidthExclwithOneColumn = 0;
                    int countColumns = 0;
                    for (int j = 0; j < DataGridViewControl.Columns.Count; j++)
                    {
                        if (i != j)
                        {
                            if (!DataGridViewControl.Columns[j].Name.StartsWith("$$") || !DataGridViewControl.Columns[j].Name.EndsWith("_CELLFORMAT$$"))
                            {
                                sumColumnWidthExclwithOneColumn += DataGridViewControl.Columns[j].Width;
                                countColumns++;
                            }
                        }
                    }
                    // Example: grid 600 wide, two other data columns of 150 and 200: 600 - 350 - 2
                    // - 2 = 246 pixels for the editable column. A width restored from the file
                    // below replaces this value.
                    DataGridViewControl.Columns[i].Width = (DataGridViewControl.Width - sumColumnWidthExclwithOneColumn) - countColumns - 2;
                }

                // Counts every row whose format is COMBOBOX; the sizing below adds 5 pixels of
                // form height for each one it counts.
                if (DataGridViewControl.Columns[i].Name.StartsWith("$$") && DataGridViewControl.Columns[i].Name.EndsWith("_cellformat$$".ToUpper()))
                {
                    for (int j = 0; j < DataGridViewControl.Rows.Count; j++)
                    {
                        if (dataSet.GetCellProperties(DataGridViewControl.Rows[j].Cells[i].Value.ToString().Trim()).Type == CellType.COMBOBOX)
                            widthOfErrorText++;
                    }
                }
            }

            bool nameFound = false;
            try
            {
                if (File.Exists(SettingsFolder + settingsFileName))
                {
                    using (TextReader tr = new StreamReader(SettingsFolder + settingsFileName))
                    {
                        XmlSerializer ds = new XmlSerializer(_ModuleSettings.GetType());
                        // Replaces all in-memory settings with the file's contents, including the
                        // entries of other ConfigNames, which SaveSettings later writes back
                        // unchanged.
                        _ModuleSettings = (ModuleSettings)ds.Deserialize(tr);
                        tr.Close();
                    }

                    for (int i = 0; i < _ModuleSettings.GridWindows.Count; i++)
                    {
                        if (_ModuleSettings.GridWindows[i].Name == ConfigName)
                        {
                            nameFound = true;
                            // The position has already passed the WindowSettings range checks
                            // during deserializing, so each coordinate is either inside the
                            // primary working area or 0.
                            ParentForm.Left = _ModuleSettings.GridWindows[i].Window.Left;
                            ParentForm.Top = _ModuleSettings.GridWindows[i].Window.Top;

                            for (int j = 0; j < DataGridViewControl.Columns.Count; j++)
                            {
                                if (!DataGridViewControl.Columns[j].Name.StartsWith("$$") || !DataGridViewControl.Columns[j].Name.EndsWith("_CELLFORMAT$$"))
                                {
                                    // Widths are applied by grid column index. When the saved list
                                    // is shorter, the method returns at once and skips the
                                    // remaining columns, but the finally block still sizes the
                                    // form.
                                    if (j < _ModuleSettings.GridWindows[i].ColumnWidth.Count())
                                        DataGridViewControl.Columns[j].Width = _ModuleSettings.GridWindows[i].ColumnWidth[j];
                                    else
                                        return;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while reading or parsing the file are only shown; the sizing in the
                // finally block then runs with whatever widths are set.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                // sizing window
                SizeF parentFormTextSize;
                // Measures the title in the caption font and adds both borders plus 10 pixels, so
                // the caption is not cut off when the grid is narrower than the title, as far as
                // MaxSize allows.
                using (Graphics grp = this.ParentForm.CreateGraphics())
                {
                    parentFormTextSize = grp.MeasureString(this.ParentForm.Text, SystemFonts.CaptionFont);
                }
                parentFormTextSize.Width += (SystemInformation.BorderSize.Width * 2) + 10;

                // Stored as the baseline total that SaveSettings compares against when the form is
                // hidden.
                GridWidth = CalculateGridWidth();
                int calculatedFormWidth = parentFormSizeExclusiveGrid.Width + GridWidth;

                if (parentFormTextSize.Width > calculatedFormWidth)
                    calculatedFormWidth = (int)parentFormTextSize.Width;

                // Clamps the width. With the default bounds, 1200 becomes 1000 and 300 becomes
                // 400; because the upper check is nested, MinSize wins when it is larger than
                // MaxSize.
                if (calculatedFormWidth > minSize.Width)
                {
                    if (calculatedFormWidth > maxSize.Width)
                        calculatedFormWidth = maxSize.Width;
                }
                else
                    calculatedFormWidth = minSize.Width;

                ParentForm.Width = calculatedFormWidth;

                // Height is the extra form height plus all visible rows plus 7, plus 5 per counted
                // combo cell, the header height and a scroll-bar allowance. Example: 60 + 10 rows
                // of 22 + 7 = 287, and a 23-pixel header gives 310 before clamping.
                int calculatedFormHeight = 0;
                calculatedFormHeight = parentFormSizeExclusiveGrid.Height + DataGridViewControl.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 7;
                if (widthOfErrorText > 0)
                    calculatedFormHeight += widthOfErrorText * 5;

                if (DataGridViewControl.ColumnHeadersVisible)
                    calculatedFormHeight += DataGridViewControl.ColumnHeadersHeight;

                // Adds one scroll-bar thickness when the grid is narrower than its total column
                // width GridWidth, which can happen after the width was clamped to MaxSize.
                if (DataGridViewControl.Width < GridWidth)
                    calculatedFormHeight += SystemInformation.VerticalScrollBarWidth;

                // Same clamp as for the width: at most MaxSize.Height once above MinSize.Height,
                // otherwise MinSize.Height.
                if (calculatedFormHeight > minSize.Height)
                {
                    if (calculatedFormHeight > maxSize.Height)
                        calculatedFormHeight = maxSize.Height;
                }
                else
                    calculatedFormHeight = minSize.Height;

                ParentForm.Height = calculatedFormHeight;

                // Centres on the owner only when no saved entry was found. An owner at (100,100)
                // sized 800 by 600 and a form of 400 by 300 give the location (300,250).
                if (!nameFound && ParentForm.Owner != null)
                    ParentForm.Location = new Point(ParentForm.Owner.Location.X + (ParentForm.Owner.Width - ParentForm.Width) / 2, ParentForm.Owner.Location.Y + (ParentForm.Owner.Height - ParentForm.Height) / 2);
            }
        }

        /// <summary>
        /// Sums the widths of the non-format columns and adds one pixel per counted column, so
        /// widths 100, 150 and 120 give 370 + 3 = 373.
        /// </summary>
        private int CalculateGridWidth()
        {
            int result = 0;
            int countColumns = 0;
            for (int i = 0; i < DataGridViewControl.Columns.Count; i++)
            {
                if (!DataGridViewControl.Columns[i].Name.StartsWith("$$") || !DataGridViewControl.Columns[i].Name.EndsWith("_CELLFORMAT$$"))
                {
                    result += DataGridViewControl.Columns[i].Width;
                    countColumns++;
                }
            }
            result += countColumns;
            return result;
        }

        private void LoadTranslation(string SystemFolder)
        {
            if (File.Exists(SystemFolder + @"translationUSED.ini"))
            {
                string transFilename = SystemFolder + @"ranslationUSED.ini";
            }
            else
            {
                string[] filelist = Directory.GetFiles(SystemFolder, "translation*.ini");
                if (filelist.Count() > 0)
                {
                    string transFilename = filelist[0];
                }
            }
        }

        /// <summary>
        /// Hides the InvisibleFields columns. In EDIT mode, rebuilds every cell of each data column that has a companion format column
        /// from that row's properties, hiding the format column first, then rechecks the editable
        /// column. SetDefault is true when the grid becomes visible and false after a sort. It
        /// decides whether empty or invalid combo values get DefaultValue or an empty string.
        /// </summary>
        private void CheckCellFormat(bool SetDefault)
        {
            for (int i = 0; i < DataGridViewControl.Columns.Count; i++)
            {
                if (invisibleFields.Split(';').Any(field => string.Equals(field.Trim(), DataGridViewControl.Columns[i].Name, StringComparison.OrdinalIgnoreCase)))
                    DataGridViewControl.Columns[i].Visible = false;
                // Builds the companion name "$$" + upper-cased name + "_CELLFORMAT$$", the name
                // GetColumnNameForProperties produces. For a format column itself the built name
                // matches no column, so format columns are skipped here.
                DataGridViewColumn cellPropertiesColumn = DataGridViewControl.Columns["$$" + DataGridViewControl.Columns[i].Name.ToUpper() + "_cellformat$$".ToUpper()];
                if (cellPropertiesColumn != null)
                {
                    cellPropertiesColumn.Visible = false;
                    if (Mode == GridViewMode.EDIT)
                    {
                        for (int j = 0; j < DataGridViewControl.Rows.Count; j++)
                        {
                            // Every row's format cell is parsed anew, so each rebuilt cell gets
                            // its own properties object in its Tag.
                            DataCellProperties dataCellProperties = dataSet.GetCellProperties(DataGridViewControl.Rows[j].Cells[cellPropertiesColumn.Index].Value.ToString().Trim());
                            ChangeCellFormat(dataCellProperties, i, j, SetDefault);
                        }
                        // Automatic sorting lets header clicks sort the column. Each sort raises
                        // Sorted, which calls this method again with SetDefault false.
                        DataGridViewControl.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
            }

            // Runs in every mode; it returns early only when no editable column exists.
            CheckEditableValues();
        }

        /// <summary>
        /// Creates a new cell of the class named by cellProperties.Type and corrects the current
        /// value where the type needs it. It stores the properties in the cell's Tag and puts the
        /// new cell in place of the old one. CheckValue, EditingControlShowing, CellValidating and
        /// comboBox_KeyDown all read that Tag later.
        /// </summary>
        private void ChangeCellFormat(DataCellProperties cellProperties, int Column, int Row, bool SetDefault)
        {
            DataGridViewCell currentCell = null;

            switch (cellProperties.Type)
            {
                case CellType.BUTTON:
                    currentCell = new DataGridViewButtonCell();
                    break;

                case CellType.CHECKBOX:
                    currentCell = new DataGridViewCheckBoxCell();
                    // Any text other than true or false, ignoring case, gets the
                    // TCORE.InvalidValue error text and the value "false".
                    string CheckboxValue = DataGridViewControl.Rows[Row].Cells[Column].Value.ToString().ToLower();
                    if (CheckboxValue != "false" && CheckboxValue != "true")
                    {
                        DataGridViewControl.Rows[Row].Cells[Column].ErrorText = TCORE.InvalidValue;
                        DataGridViewControl.Rows[Row].Cells[Column].Value = "false";
                    }
                    break;

                case CellType.COMBOBOX:
                    currentCell = new DataGridViewComboBoxCell();
                    // An empty list gets one empty item, so an empty value is valid as long as
                    // DefaultValue is empty too.
                    if (cellProperties.Enumeration.Count == 0)
                        cellProperties.Enumeration.Add("");
                    if (cellProperties.Enumeration.Count > 0)
                    {
                        // An empty cell is judged by DefaultValue. Example: list {"A","B"}: value
                        // "C" is an error and becomes DefaultValue or ""; value "" with
                        // DefaultValue "A" is valid and is filled with "A" only when SetDefault is
                        // true.
                        string sValue = "";
                        if (DataGridViewControl.Rows[Row].Cells[Column].Value.ToString().Length > 0)
                            sValue = DataGridViewControl.Rows[Row].Cells[Column].Value.ToString();
                        else
                            sValue = cellProperties.DefaultValue;
                        if (!cellProperties.Enumeration.Exists(x => x == sValue))
                        {
                            DataGridViewControl.Rows[Row].Cells[Column].ErrorText = TCORE.InvalidValue;
                            if (SetDefault)
                                DataGridViewControl.Rows[Row].Cells[Column].Value = cellProperties.DefaultValue;
                            else
                                DataGridViewControl.Rows[Row].Cells[Column].Value = "";
                        }
                        else
                        {
                            if (DataGridViewControl.Rows[Row].Cells[Column].Value.ToString().Length == 0)
                            {
                                if (SetDefault)
                                    DataGridViewControl.Rows[Row].Cells[Column].Value = cellProperties.DefaultValue;
                                else
                                    DataGridViewControl.Rows[Row].Cells[Column].Value = "";
                            }
                        }
                    }
                    // Copies the list into the new combo cell; with ValueMember and DisplayMember
                    // cleared, the item strings themselves are shown and stored.
                    foreach (string listItem in cellProperties.Enumeration)
                    {
                        ((DataGridViewComboBoxCell)currentCell).Items.Add(listItem);
                    }
                    ((DataGridViewComboBoxCell)currentCell).ValueMember = null;
                    ((DataGridViewComboBoxCell)currentCell).DisplayMember = ((DataGridViewComboBoxCell)currentCell).ValueMember;
                    break;

                case CellType.DATETIMEPICKER:
                    // DATE gets a short date picker; TIME and every other data type get a time
                    // picker.
                    DateTimePickerFormat DateTimePickerType = DateTimePickerFormat.Time;
                    if (cellProperties.DataType == CellDataType.DATE)
                        DateTimePickerType = DateTimePickerFormat.Short;
                    currentCell = new DataGridViewCalendarCell(DateTimePickerType, cellProperties.Format, DefaultsIni);
                    break;

                case CellType.MASK:
                    currentCell = new DataGridViewTextBoxCell();
                    break;

                case CellType.IMAGE:
                    currentCell = new DataGridViewImageCell();
                    break;

                case CellType.LINK:
                    currentCell = new DataGridViewLinkCell();
                    break;

                default: // text
                    currentCell = new DataGridViewTextBoxCell();
                    break;
            }

            // Written into the same properties object that goes into Tag. This fixes the original
            // list length before CellValidating can append a typed value.
            if (currentCell is DataGridViewComboBoxCell)
                cellProperties.ItemCount = ((DataGridViewComboBoxCell)currentCell).Items.Count;

            currentCell.Tag = cellProperties;
            string errorText = DataGridViewControl.Rows[Row].Cells[Column].ErrorText;
            // The old cell is disposed before the new one takes its place. The value itself lives
            // in the bound row, so the new cell shows it.
            DataGridViewControl.Rows[Row].Cells[Column].Dispose();
            DataGridViewControl.Rows[Row].Cells[Column] = currentCell;
            DataGridViewControl.Rows[Row].Cells[Column].ErrorText = errorText;
        }

        /// <summary>
        /// Runs CheckValue on every row of the editable column so that ErrorText matches the
        /// current values after the cells were rebuilt.
        /// </summary>
        private void CheckEditableValues()
        {
            if (EditableColumnIndex == -1)
                return;

            for (int i = 0; i < DataGridViewControl.Rows.Count; i++)
            {
                CheckValue(DataGridViewControl.Rows[i].Cells[EditableColumnIndex].Value.ToString(), DataGridViewControl.Rows[i].Cells[EditableColumnIndex]);
            }
        }

        /// <summary>
        /// Sets or clears currCell.ErrorText by the DataType in the cell's Tag; a cell without
        /// properties counts as STRING. STRING, DURATION and CODED_TEXT leave any error text
        /// already on the cell untouched.
        /// </summary>
        private void CheckValue(string value, DataGridViewCell currCell)
        {
            CellDataType cellPropertiesDataType = CellDataType.STRING;
            if (currCell.Tag != null)
                cellPropertiesDataType = (currCell.Tag as DataCellProperties).DataType;

            switch (cellPropertiesDataType)
            {
                case CellDataType.INT:
                    decimal nValue = 0;
                    // Uses the current culture, so "12", "-3" and the culture's form of 2.5 all
                    // pass as INT.
                    bool bDecimal = decimal.TryParse(value, out nValue);
                    if (bDecimal)
                        currCell.ErrorText = "";
                    else
                        currCell.ErrorText = "Not a decimal value.";
                    break;

                case CellDataType.DATE:
                case CellDataType.TIME:
                    DateTime timeSpan = DateTime.Now;
                    // Both types use DateTime.TryParse in the current culture, so a time-only text
                    // passes as DATE and a date passes as TIME; the check is only whether the text
                    // reads as a date or time.
                    bool bTime = DateTime.TryParse(value, out timeSpan);
                    if (bTime)
                        currCell.ErrorText = "";
                    else
                    {
                        if (cellPropertiesDataType == CellDataType.DATE)
                            currCell.ErrorText = "Not a valid date value.";
                        else
                            currCell.ErrorText = "Not a valid time value.";
                    }
                    break;
            }
        }

        #endregion Functions

        #region Attributes

        /// <summary>
        /// Fires 500 ms after the last key press in the grid and clears the search text, which ends
        /// one type-to-find prefix.
        /// </summary>
        private System.Windows.Forms.Timer timerSearch = new System.Windows.Forms.Timer();
        /// <summary>
        /// Prefix typed so far; each key press in the grid appends one character.
        /// </summary>
        private string sSearchString = "";
        DefaultsIni defaultsIni;
        /// <summary>
        /// Value chosen for the current cell: set from the displayed value in CellEnter and from
        /// the typed text in CellValidating for combo cells. CellValidated writes it back into a
        /// combo cell.
        /// </summary>
        private object newCellValue;

        #endregion Attributes

        #region Constructor and Destructor 

        /// <summary> Initializes a new instance of the GridViewControl class. </summary>
        public GridViewControl()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Columns must come from the bound table, because SetDataSet and the format logic find
            // them by name.
            DataGridViewControl.AutoGenerateColumns = true;
            DataGridViewControl.Font = Resources.GridFont;

            // Defines the pause that ends a search prefix; the timer only starts once a key has
            // been typed.
            timerSearch.Interval = 500;
            timerSearch.Tick += new EventHandler(timerSearch_Tick);

            // Default size bounds for the parent form; callers may replace them through MinSize
            // and MaxSize.
            minSize.Width = 400;
            minSize.Height = 220;
            maxSize.Width = 1000;
            maxSize.Height = 800;
        }
        #endregion


        #region Events
        /// <summary>
        /// Funktion managing pressing the enter key of a parent form
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void ParentForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // save state and value of current cell
            if (e.KeyChar == (char)Keys.Enter)
                CloseForm(sender);
            // cancel the edit
            if (e.KeyChar == (char)Keys.Escape)
                this.ParentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Function called if visibility of DataGridView changes
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void DataGridViewControl_VisibleChanged(object sender, EventArgs e)
        {
            // Runs when the grid is shown after binding, so typed cells are built and empty or
            // invalid combo values get their defaults.
            if (DataGridViewControl.Visible)
                CheckCellFormat(true);
        }

        /// <summary>
        /// Evet fired when the gridview was sorted
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void DataGridViewControl_Sorted(object sender, EventArgs e)
        {
            // Sorting rebuilds the typed cells again, this time without filling in defaults.
            CheckCellFormat(false);
        }

        /// <summary>
        /// Functio managing DropDownStyle for a ComboBox
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The handlers are removed before they are added because the grid reuses the same
            // editing control for later edits; without removal each edit would attach another
            // copy.
            if (e.Control is ComboBox)
            {
                (e.Control as ComboBox).DrawMode = DrawMode.OwnerDrawVariable;
                (e.Control as ComboBox).DropDown -= new EventHandler(ComboBox_DropDown);
                (e.Control as ComboBox).DropDown += new EventHandler(ComboBox_DropDown);
                (e.Control as ComboBox).MeasureItem -= new MeasureItemEventHandler(comboBox_MeasureItem);
                (e.Control as ComboBox).MeasureItem += new MeasureItemEventHandler(comboBox_MeasureItem);
                (e.Control as ComboBox).DrawItem -= new DrawItemEventHandler(comboBox_DrawItem);
                (e.Control as ComboBox).DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
                (e.Control as ComboBox).KeyDown -= new KeyEventHandler(comboBox_KeyDown);
                (e.Control as ComboBox).KeyDown += new KeyEventHandler(comboBox_KeyDown);

                // Editable properties allow free typing (DropDown), otherwise only list items can
                // be picked (DropDownList); cells without a Tag keep the style the grid gives
                // them.
                DataGridViewCell currentCell = (sender as DataGridView).CurrentCell;
                if (currentCell != null && currentCell.Tag != null)
                {
                    if ((currentCell.Tag as DataCellProperties).Editable)
                        (e.Control as ComboBox).DropDownStyle = ComboBoxStyle.DropDown;
                    else
                        (e.Control as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
                }
            }

            if (e.Control is CheckBox)
            {
                DataGridViewCell currentCell = (sender as DataGridView).CurrentCell;
                if (currentCell != null)
                    (e.Control as CheckBox).Checked = Convert.ToBoolean(currentCell.Value.ToString());
            }
        }

        private void DataGridViewControl_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Skips header cells, which have index -1, and writes the color RowPrePaint picked
            // into each data cell's own style.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = colorBackCurrent;
        }
        /// <summary>
        /// Colors rows by group: consecutive rows with equal GroupColumn values share a color, and
        /// each change of value flips between the default and alternate colors. Example: values A,
        /// A, B, C, C give default, default, alternate, default, default. Without GroupColumn
        /// nothing is set here.
        /// </summary>
        private void DataGridViewControl_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (GroupColumn.Length == 0 || e.RowIndex < 0)
                return;

            if (e.RowIndex == 0)
            {
                // The first row always starts a group in the default color.
                colorBackCurrent = colorBackDefault;
                return;
            }

            DataGridViewColumn workingColumn = (sender as DataGridView).Columns[GroupColumn];
            if (workingColumn == null)
                return;

            DataGridViewCell currentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[workingColumn.Index];
            DataGridViewCell previousCell = (sender as DataGridView).Rows[e.RowIndex - 1].Cells[workingColumn.Index];

            // Reads the previous row's color from its cell style, which CellPainting set when that
            // row was painted, so the result depends on the row above having been painted first.
            if (currentCell.Value.Equals(previousCell.Value))
                colorBackCurrent = previousCell.Style.BackColor;
            else
            {
                if (previousCell.Style.BackColor == colorBackDefault)
                    colorBackCurrent = colorBackAlternate;
                else
                    colorBackCurrent = colorBackDefault;
            }

        }

        /// <summary>
        /// Event after user wants to leave a cell
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // adding a value to a comboBox
            if ((sender as DataGridView).CurrentCell.IsInEditMode && (sender as DataGridView).CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                // For a combo box in edit mode whose text is not in its list, the text becomes the
                // value. If the list has at least ItemCount items, the text is also added to it.
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)(sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!(comboBoxCell).Items.Contains(e.FormattedValue))
                {
                    int minDropDownItems = comboBoxCell.Items.Count;
                    if (comboBoxCell.Tag != null)
                    {
                        minDropDownItems = (comboBoxCell.Tag as DataCellProperties).ItemCount;
                        if (comboBoxCell.Items.Count >= minDropDownItems)
                            comboBoxCell.Items.Add(e.FormattedValue);
                    }
                    comboBoxCell.Value = e.FormattedValue;

                    // At most one typed-in extra item is kept. Example: ItemCount 3 with items A,
                    // B, C; typing X gives A, B, C, X, and typing Y then gives A, B, C, X, Y,
                    // after which X at Count-2 is removed, leaving A, B, C, Y.
                    if (comboBoxCell.Items.Count > minDropDownItems + 1)
                        comboBoxCell.Items.RemoveAt(comboBoxCell.Items.Count - 2);
                }
                // Remembered so that CellValidated can write the chosen text back after validation
                // has finished.
                newCellValue = e.FormattedValue;
            }

            // check the value for editable applications
            if (e.FormattedValue != null)
                CheckValue(e.FormattedValue.ToString(), (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex]);
        }

        /// <summary>
        /// Function managing value/state of a changed cell
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Writes the remembered value into any combo cell after validation. If the cell was
            // only entered and left, CellEnter set that value, so the same value is written back.
            if ((sender as DataGridView).CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
                (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newCellValue;
        }
        /// <summary>
        /// Function managing current value of a changed cell
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Captures the displayed value when any cell is entered; this is the fallback
            // CellValidated writes to a combo cell.
            newCellValue = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
        }

        /// <summary>
        /// Function handling "find" function
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Appends the key and restarts the 500 ms timer, so keys typed in quick succession
            // build one prefix. Columns listed in SearchOrder are tried in order, and rows
            // top-down within each. Example: typing "ab" selects the first row whose first listed
            // column starts with "Ab" before later columns are searched.
            sSearchString += e.KeyChar.ToString();
            timerSearch.Enabled = false;
            if (SearchOrder != null && SearchOrder.Count > 0)
            {
                bool bFieldFound = false;
                for (int i = 0; i < SearchOrder.Count; i++)
                {
                    for (int j = 0; j < DataGridViewControl.Rows.Count; j++)
                    {
                        if (DataGridViewControl.Rows[j].Cells[SearchOrder[i]].Value.ToString().StartsWith(sSearchString, StringComparison.CurrentCultureIgnoreCase))
                        {
                            DataGridViewControl.ClearSelection();
                            // Only the selection moves; the current cell and the scroll position
                            // stay as they are.
                            DataGridViewControl.Rows[j].Selected = true;
                            bFieldFound = true;
                            break;
                        }
                    }
                    if (bFieldFound)
                        break;
                }
            }
            timerSearch.Enabled = true;
        }

        /// <summary>
        /// Function managing a doubleclick into a cell 
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks on the header (row -1) are ignored. Outside EDIT mode a double-click
            // acts like Enter, so an INFO dialog closes with OK.
            if (e.RowIndex > (-1))
                if (Mode != GridViewMode.EDIT)
                    CloseForm(sender);
        }

        /// <summary>
        /// Function managing pressing the Tab key and handles them to behave like navigation key.
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        /// </summary>
        private void DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks Tab as handled in KeyDown; the jump from the last row back to the first
            // editable cell happens in PreviewKeyDown.
            if (e.KeyCode == Keys.Tab)
                e.Handled = true;
        }

        /// <summary>
        /// Event managing implicite load of the control
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void GridViewControl_Load(object sender, EventArgs e)
        {
            // The parent form is only known once the control has loaded, so its key, closing,
            // closed and visibility events are hooked here.
            this.ParentForm.KeyPress += new KeyPressEventHandler(ParentForm_KeyPress);
            this.ParentForm.FormClosing += ParentForm_FormClosing;
            this.ParentForm.FormClosed += ParentForm_FormClosed;
            this.ParentForm.VisibleChanged += ParentForm_VisibleChanged;

            // An editable grid starts on the editable cell of the first row.
            if (DataGridViewControl.RowCount > 0 && EditableColumnIndex != -1)
            {
                DataGridViewControl.Rows[0].Cells[EditableColumnIndex].Selected = true;
                DataGridViewControl.CurrentCell = DataGridViewControl.Rows[0].Cells[EditableColumnIndex];
            }
        }

        /// <summary>
        /// Event managing state of important cell in contrast to other cells
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void DataGridViewControl_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (EditableColumnIndex == -1)
                return;

            // A cell outside the editable column that changes state has the selection moved to the
            // editable cell of the same row, so a click on another column lands on that row's
            // editable cell.
            if (e.Cell.ColumnIndex != EditableColumnIndex)
            {
                DataGridViewControl.Focus();
                DataGridViewControl.Rows[e.Cell.RowIndex].Cells[e.Cell.ColumnIndex].Selected = false;
                DataGridViewControl.Rows[e.Cell.RowIndex].Cells[EditableColumnIndex].Selected = true;
                DataGridViewControl.CurrentCell = DataGridViewControl.Rows[e.Cell.RowIndex].Cells[EditableColumnIndex];
            }
        }
        /// <summary>
        /// Event controlling cell layout of not editable cells and of the cell in edit mode
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void DataGridViewControl_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Read-only columns are drawn light grey. The cell being edited gets entry 1 of the
            // Resources color table, which also overrides the grey.
            if (e.ColumnIndex != EditableColumnIndex)
                e.CellStyle.BackColor = Color.FromArgb(225, 225, 225);

            if (DataGridViewControl.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
                e.CellStyle.BackColor = Resources.PelretroColor[1];
        }
        /// <summary>
        /// Event handling a forms closing event
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validate editable cells
            if (this.ParentForm.DialogResult == DialogResult.Yes || this.ParentForm.DialogResult == DialogResult.OK)
            {
                // Only OK and Yes results are checked. The first writable cell that still has
                // error text cancels the close and shows one message. bFormIsValid is set when
                // that cell is found and ends the column loop.
                bool bFormIsValid = false;
                for (int i = 0; i < DataGridViewControl.Columns.Count; i++)
                {
                    if (!DataGridViewControl.Columns[i].ReadOnly)
                    {
                        for (int j = 0; j < DataGridViewControl.Rows.Count; j++)
                        {
                            if (DataGridViewControl.Rows[j].Cells[i].ErrorText.Length > 0)
                            {
                                e.Cancel = true;
                                bFormIsValid = true;
                                Pelretro.Dialogs.MessageBox.ShowDialog(Pelretro.Dialogs.Base.MessageBoxButtons.OK, Pelretro.Dialogs.Base.MessageBoxButtons.OK, "", TCORE.InvalidValue, TCORE.InvalidValueLong, false, MessageBoxIcons.Hand, DialogPriorities.Top);
                                break;
                            }
                        }
                        if (bFormIsValid)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Enevt handling a forms closed event
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void ParentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // In EDIT mode this commits any edit still pending, so the bound table receives the
            // last typed value.
            if (Mode == GridViewMode.EDIT)
                CloseForm(sender);
        }
        /// <summary>
        /// Evetn handling a forms visibility changed event
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void ParentForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.ParentForm.Visible)
            {
                // Resets the form to the default minimum size before LoadSettings, so sizing
                // starts from a known size. LoadSettings must run on show before a hide, because
                // SaveSettings compares against the GridWidth it measured.
                this.ParentForm.Width = 400;
                this.ParentForm.Height = 220;
                LoadSettings();
            }
            else
            {
                // Hiding the form saves its position and, if they changed, the column widths.
                SaveSettings();
            }
        }

        /// <summary>
        /// Function managing closing procedures of the parent window
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        private void CloseForm(object sender)
        {
            // INFO closes the dialog with OK. EDIT only commits a dirty cell so the value reaches
            // the data source, and leaves closing to the caller. SELECT does nothing.
            if (Mode == GridViewMode.INFO)
            {
                this.ParentForm.DialogResult = DialogResult.OK;
            }
            else
            if (Mode == GridViewMode.EDIT)
            {
                if (DataGridViewControl.IsCurrentCellDirty)
                    DataGridViewControl.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Event managing dynamic resize of comboBox displaywidth
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void ComboBox_DropDown(object sender, EventArgs e)
        {
            // Widens the drop-down to the widest item text, plus the scroll-bar width when there
            // are more items than MaxDropDownItems; it never shrinks below the current
            // DropDownWidth. Example: items measuring 80 and 140 pixels, with 12 items and
            // MaxDropDownItems 8, give 140 plus the scroll-bar width.
            ComboBox senderComboBox = (ComboBox)sender;
            int width = senderComboBox.DropDownWidth;
            Graphics g = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            int vertScrollBarWidth = (senderComboBox.Items.Count > senderComboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            var items = senderComboBox.Items.Cast<object>().Select(item => item.ToString());
            foreach (string s in items)
            {
                int newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                    width = newWidth;
            }
            g.Dispose();
            senderComboBox.DropDownWidth = width;
        }
        /// <summary>
        /// Event managing ownerdraw measuremetn
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void comboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
        }
        /// <summary>
        /// Event managing comboBox drawing
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Skips calls without an item (index -1), for which Items has no entry.
            if (e.Index < 0) return;

            e.DrawBackground();
            // Owner drawing is needed because EditingControlShowing set DrawMode to
            // OwnerDrawVariable. Each item is drawn in black in the combo's font over the standard
            // background and focus rectangle.
            e.Graphics.DrawString((sender as ComboBox).Items[e.Index].ToString(), (sender as ComboBox).Font, Brushes.Black, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Event managing keyboard inputs
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Swallows the Down arrow on the last original item (ItemCount - 1), so the keyboard
            // cannot step onto a typed-in extra item after it. Example: with ItemCount 3, the key
            // is swallowed at index 2.
            if (e.KeyCode == Keys.Down)
            {
                DataGridViewCell currentCell = DataGridViewControl.CurrentCell;
                if (currentCell != null && currentCell.Tag != null)
                {
                    DataCellProperties cellProperties = currentCell.Tag as DataCellProperties;
                    if ((sender as ComboBox).SelectedIndex == cellProperties.ItemCount - 1)
                        e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Event managing search order timer
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void timerSearch_Tick(object sender, EventArgs e)
        {
            // One tick ends the prefix: the timer stops and the next key starts a new search.
            timerSearch.Enabled = false;
            sSearchString = "";
        }

        /// <summary>
        /// Event managing pressed the tab key
        /// </summary>
        /// <param name="sender">Instance containing the event</param>
        /// <param name="e">Event arguments</param>
        private void DataGridViewControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Tab in the last row moves the current cell to the editable cell of row 0; in other
            // rows Tab is left to the grid.
            if (e.KeyCode == Keys.Tab)
            {
                if (DataGridViewControl.CurrentRow.Index == DataGridViewControl.RowCount - 1)
                    if (EditableColumnIndex != -1)
                        DataGridViewControl.CurrentCell = DataGridViewControl.Rows[0].Cells[EditableColumnIndex];
            }
        }
        #endregion

        private static class NativeMethods
        {
            /// <summary>
            /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
            /// thread's message queue, or zero when there is none.
            /// </summary>
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            internal static extern IntPtr GetFocus();
        }
    }
}
