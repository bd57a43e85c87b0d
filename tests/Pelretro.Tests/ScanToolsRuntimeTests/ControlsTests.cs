using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pelretro.ScanTools;
using Pelretro.ScanTools.Controls;
using Pelretro.ScanTools.Dialogs;
using Xunit;

namespace Pelretro.Tests.ScanToolsRuntimeTests
{
    public class ControlsTests
    {
        private class TestInputBox : InputBox
        {
            public void ClickOK() => InvokeOnClick(actionOK, EventArgs.Empty);
            public void ClickCancel() => InvokeOnClick(actionCancel, EventArgs.Empty);
        }

        // calls a control's protected On<Event> handler, as its window messages would
        private static void Raise(Control control, string handler, EventArgs e) =>
            control.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });

        // a left-button drag from one item to the bottom of another, as the list box's mouse handlers see it
        private static void Drag(ListBox listBox, int fromIndex, int toIndex)
        {
            Point from = listBox.GetItemRectangle(fromIndex).Location + new Size(2, 2);
            Point to = listBox.GetItemRectangle(toIndex).Location + new Size(2, listBox.GetItemRectangle(toIndex).Height - 2);
            Raise(listBox, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Cursor.Position = listBox.PointToScreen(to);
            Raise(listBox, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Raise(listBox, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        private static string NewSettingsFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pelretro-inputbox-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // shows an input box over the data set, with its settings in the folder, and runs whileShown once it is up
        private static DialogResult ShowInputBox(GridViewControl.GridViewDataSet dataSet, string folder, Action<TestInputBox> setUp, Action<TestInputBox, DataGridView> whileShown)
        {
            using (var inputBox = new TestInputBox
            {
                ScanToolsCoreLib = new Pelretro.ScanTools.CoreLib(),
                DefaultsIni = new DefaultsIni(new Pelretro.Config.ConfigFileTree(folder, string.Empty, false, new System.Collections.Generic.List<string> { "*.ini" }, false, false), "Defaults.ini"),
                SettingsFolder = folder + "/",
                ApplicationName = "PelretroTest",
            })
            {
                setUp(inputBox);
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    whileShown(inputBox, Find<GridViewControl>(inputBox).DataGridViewControl);
                };
                timer.Start();
                return inputBox.Show(null, "Items", "Enter the quantities", dataSet);
            }
        }

        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found) return found;
                T deeper = Find<T>(child);
                if (deeper != null) return deeper;
            }
            return null;
        }

        [Fact]
        public void InputBoxHidesSortsRefusesAWrongValueReturnsTheEnteredOneKeepsWidthsAndFindsTypedRows()
        {
            string folder = NewSettingsFolder();
            var dataSet = new GridViewControl.GridViewDataSet();
            DataTable table = dataSet.Tables.Add("Items");
            table.Columns.Add("Name");
            table.Columns.Add("Code");
            // upper case: Mono looks grid columns up by name case-sensitively
            table.Columns.Add("QTY");
            table.Columns.Add(dataSet.GetColumnNameForProperties("QTY"));
            string intCell = dataSet.GetCellPropertiesAsString(GridViewControl.CellType.TEXT, GridViewControl.CellDataType.INT, true, null, "");
            table.Rows.Add("Apple", "x", "abc", intCell);
            table.Rows.Add("Pear", "y", "3", intCell);
            table.Rows.Add("Banana", "z", "4", intCell);

            void SetUp(TestInputBox inputBox)
            {
                inputBox.InvisibleFields = "Code;";
                inputBox.SortField = "Name";
                inputBox.SearchOrder = new System.Collections.Generic.List<int> { 0 };
            }

            string invalidMessage = null, secondRowName = null;
            bool codeVisible = true;
            ShowInputBox(dataSet, folder, SetUp, (inputBox, grid) =>
            {
                secondRowName = grid.Rows[1].Cells["Name"].Value.ToString();
                codeVisible = grid.Columns["Code"].Visible;
                // the wrong value brings the InvalidValue message
                var closer = new Thread(() =>
                {
                    Form box = null;
                    while ((box = Pelretro.Dialogs.MessageBox.GetOpenMessageBoxes().FirstOrDefault()) == null || !box.IsHandleCreated)
                        Thread.Sleep(100);
                    Thread.Sleep(300);
                    box.Invoke(new MethodInvoker(() => { invalidMessage = ((Pelretro.Dialogs.Base)box).DialogCaption; box.DialogResult = DialogResult.OK; }));
                });
                closer.Start();
                inputBox.ClickOK();
                closer.Join(10000);
                // (under Mono the dialog is closed by now: Mono's DialogResult setter raises the
                // closing events itself, so Close() raises them again with no result to check)
                if (inputBox.Visible) inputBox.ClickCancel();
            });
            Assert.Equal(TCORE.InvalidValue, invalidMessage);
            Assert.Equal("Banana", secondRowName);
            Assert.False(codeVisible);

            int nameWidth = 0;
            DialogResult result = ShowInputBox(dataSet, folder, SetUp, (inputBox, grid) =>
            {
                nameWidth = grid.Columns["Name"].Width += 40;
                // a right value, in the first row, which the sort leaves in place (Mono writes an
                // edit of a sorted view into the table row of the same index)
                grid.CurrentCell = grid.Rows[0].Cells["QTY"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "5";
                grid.EndEdit();
                // (a value still marked wrong would block OK with a message box: cancel instead)
                if (grid.Rows[0].Cells["QTY"].ErrorText.Length == 0) inputBox.ClickOK(); else inputBox.ClickCancel();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("5", table.Rows[0]["QTY"]);

            // shown again, it has the widened column, and typing selects the row that starts with it
            int width = 0, found = -1;
            ShowInputBox(dataSet, folder, SetUp, (inputBox, grid) =>
            {
                width = grid.Columns["Name"].Width;
                Raise(grid, "OnKeyPress", new KeyPressEventArgs('b'));
                found = grid.Rows.Cast<DataGridViewRow>().First(row => row.Selected).Index;
                inputBox.ClickCancel();
            });
            Assert.Equal(nameWidth, width);
            Assert.Equal(1, found);
        }

        [Theory]
        [InlineData(GridViewControl.GridViewMode.INFO, DialogResult.OK)]
        [InlineData(GridViewControl.GridViewMode.SELECT, DialogResult.Cancel)]
        public void ADoubleClickedRowClosesAnInfoInputBoxWithOKAndLeavesASelectOneOpen(GridViewControl.GridViewMode mode, DialogResult expected)
        {
            var dataSet = new GridViewControl.GridViewDataSet();
            dataSet.Tables.Add("Items").Columns.Add("Name");
            dataSet.Tables[0].Rows.Add("Apple");
            Assert.Equal(expected, ShowInputBox(dataSet, NewSettingsFolder(), inputBox => inputBox.Mode = mode, (inputBox, grid) =>
            {
                Raise(grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
                if (inputBox.DialogResult == DialogResult.None) inputBox.ClickCancel();
            }));
        }

        [Fact]
        public void ACancelledInfoInputBoxReturnsCancel()
        {
            var dataSet = new GridViewControl.GridViewDataSet();
            dataSet.Tables.Add("Items").Columns.Add("Name");
            dataSet.Tables[0].Rows.Add("Apple");
            // as the input box's Escape handling does
            Assert.Equal(DialogResult.Cancel, ShowInputBox(dataSet, NewSettingsFolder(), inputBox => inputBox.Mode = GridViewControl.GridViewMode.INFO,
                (inputBox, grid) => inputBox.DialogResult = DialogResult.Cancel));
        }

        [Fact]
        public void BothListBoxesReportADrop()
        {
            using (var form = new Form { ClientSize = new Size(900, 600) })
            {
                var listBox = new DragDropListBox { Location = new Point(0, 300), Size = new Size(200, 100) };
                listBox.Items.AddRange(new object[] { "one", "two", "three" });
                var rdpListBox = new DragDropListBoxRDP { Location = new Point(0, 420), Size = new Size(200, 100) };
                rdpListBox.Items.AddRange(new object[] { "one", "two", "three" });
                form.Controls.AddRange(new Control[] { listBox, rdpListBox });
                ListBoxItemDropEventArgs drop = null, rdpDrop = null;
                listBox.ListBoxItemDropEvent += (sender, e) => drop = e;
                rdpListBox.ListBoxItemDropEvent += (sender, e) => rdpDrop = e;
                form.Show();
                Application.DoEvents();

                Drag(listBox, 0, 2);
                Drag(rdpListBox, 0, 2);
                Assert.Equal(2, rdpDrop.DropIndex);
                Assert.Equal(2, drop.DropIndex);
            }
        }
    }
}
