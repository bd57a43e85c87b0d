/*
 * Event data that carries the ListViewItem whose drag a handler may cancel by setting Cancel;
 * derived classes can use the protected constructor and setter to supply the item later.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretro.ScanTools.Controls {
    /// <summary>
    /// Represents the arguments for certain events that can be canceled.
    /// </summary>
    public class CancelListViewItemDragEventArgs : CancelEventArgs {
        /// <summary>
        /// Initialize a new instance of the CancelListViewItemDragEventArgs class.
        /// </summary>
        public CancelListViewItemDragEventArgs(ListViewItem item) {
            // The item is stored as given, with no null check.
            this.Item = item;
        }

        protected CancelListViewItemDragEventArgs() {
        }

        /// <summary>
        /// A ListViewItem.
        /// </summary>
        public ListViewItem Item { get; protected set; }

    }
}
