/*
 * Shows a Base dialog built from the given buttons and text through a MessageBoxController, and
 * keeps a list of open boxes guarded by listLock. A box is added to the list before it is shown
 * and removed after it closes. GetOpenMessageBoxes returns the list through AsReadOnlyThreadSafe
 * while holding the same lock.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelretro.Dialogs
{
    public class MessageBox
    {
        #region "Window Manager Reference"
        public static IWindowManager WindowManager;

        static List<Form> OpenMessageBoxes = new List<Form>();
        public static object listLock = new object();
        #endregion

        public static IEnumerable<Form> GetOpenMessageBoxes()
        {
            lock (listLock)
            {
                return OpenMessageBoxes.AsReadOnlyThreadSafe();
            }
        }

        public static DialogResult ShowDialog(Base.MessageBoxButtons Buttons, Base.MessageBoxButtons DefaultButton, string Title, string Caption, string Text, bool ShowSupportInformation = true, Base.MessageBoxIcons icon = Base.MessageBoxIcons.None, DialogPriorities Priority = DialogPriorities.Normal)
        {
            // The using blocks dispose the controller first and then the dialog, after the result
            // has been read.
            using (Base msgBox = new Base(Buttons, DefaultButton))
            {
                msgBox.DialogPriority = Priority;

                using (var msgBoxController = new ViewController.MessageBoxController(msgBox, Title, Caption, Text, ShowSupportInformation, icon))
                {
                    lock (listLock) { OpenMessageBoxes.Add(msgBox); }
                    DialogResult result = System.Windows.Forms.DialogResult.OK;

                    // With no WindowManager assigned, the box is shown modally by itself;
                    // otherwise the manager shows it and receives Priority.
                    if (WindowManager == null)
                    {
                        result = msgBox.ShowDialog();
                    }
                    else
                    {
                        result = WindowManager.ShowDialog(msgBox, Priority);
                    }
                    lock (listLock) { OpenMessageBoxes.Remove(msgBox); }
                    return result;
                }
            }
        }
    }
}
