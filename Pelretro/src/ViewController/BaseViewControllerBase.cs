/*
 * Abstract base that holds the state the dialog controllers share: the hosting base view, the
 * support-information flag, the dialog title and the button set.
 */
using Pelretro.Controls;
using Pelretro.Dialogs;
using System.Windows.Forms;



namespace Pelretro.ViewController {
    public abstract class BaseViewControllerBase {
        protected Base baseView;
        protected UserControl x;

        protected bool showSupportInformation;

        protected string dialogTitle;


        public string DialogTitle {
            get { return dialogTitle; }
            set { dialogTitle = value; }
        }

        protected Base.MessageBoxButtons dialogButtons;
        protected BaseViewControllerBase() {
        }
    }



   
}
