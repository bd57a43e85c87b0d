/*
 * Builds the About dialog inside the given base view. It wraps a licence info panel for the named
 * product in a message panel that fills the view, shows the given RTF text in it, and takes the
 * title and caption from TCORE. All of the work happens in the constructor, and disposing only
 * sets a flag.
 */
using Pelretro.Controls;
using Pelretro.Dialogs;
using System;

namespace Pelretro.ViewController {

    public class AboutViewController : IDisposable {

        bool disposed = false;

        public AboutViewController(Base baseView, string ProductName, string Text) {
            LicenceInfoPanel licenceInfoPanel =new LicenceInfoPanel(new EULA(), ProductName);
            MessageBoxPanel msgBoxPanel = new MessageBoxPanel(licenceInfoPanel);
            msgBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            msgBoxPanel.MessageRtfContent = Text;
            
            baseView.DialogTitle = TCORE.about;
            baseView.DialogCaption = TCORE.captionAbout;
            baseView.UserPanel.Controls.Add(msgBoxPanel);     
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is released here; the method only records that disposal ran.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposed) {
                disposed = true;
            }
        }
    }
}
