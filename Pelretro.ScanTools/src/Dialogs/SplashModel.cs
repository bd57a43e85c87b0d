/*
 * Holds the splash screen's display state and runs the splash window on its own thread. Setting
 * Caption, Background, Logo, Context, Product, Version or Action stores the value and raises
 * PropertyChanged with that property's name, so a bound view can refresh; assigning an unchanged
 * value raises nothing. ShowSplash starts an STA background thread that builds a SplashView around
 * this object and runs its message loop until the window closes, then clears the shared splashView
 * field. Opacity and HideSplash reach the window only through that field, so they do nothing
 * before the thread has created the view or after it has closed. Closing requests from the view
 * are passed on through ClosingRequested.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Interop;
using System.ComponentModel;
using System.Threading;
using Pelretro.ScanTools.Properties;
using System.Diagnostics;

namespace Pelretro.ScanTools.Dialogs
{
    /// <summary>
    /// The splash display.
    /// </summary>
    /// <remarks>The singleton instance is accessed via the static <see cref="Instance"/> property.</remarks>
    public class SplashModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created once when the type is initialized and handed out by Instance.
        /// </summary>
        private static Splash instance = new Splash();

        private string caption;
        private Image background;
        private Image logo;
        private SplashContext context;
        private string product;
        private string version;

        private string action;
        private Thread splashThread;
        private SplashView splashView;

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                // String == compares contents, so assigning an equal string raises no
                // notification.
                if (value == caption)
                    return;

                caption = value;
                OnPropertyChanged("Caption");
            }
        }

        public Image Background
        {
            get
            {
                return background;
            }
            set
            {
                // Images are compared by reference, so a different Image object with the same
                // pixels still counts as a change.
                if (value == background)
                    return;

                background = value;
                OnPropertyChanged("Background");
            }
        }

        public Image Logo
        {
            get
            {
                return logo;
            }
            set
            {
                if (value == logo)
                    return;

                logo = value;
                OnPropertyChanged("Logo");
            }
        }

        public SplashContext Context
        {
            get
            {
                return context;
            }
            set
            {
                if (value == context)
                    return;

                context = value;
                OnPropertyChanged("Context");
            }
        }

        public string Product
        {
            get
            {
                return product;
            }
            set
            {
                if (value == product) return;
                product = value;
                OnPropertyChanged("Product");
            }
        }

        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                if (value == version) return;
                version = value;
                OnPropertyChanged("Version");
            }
        }

        public double Opacity
        {
            set
            {
                // The field is read once, so the null check and the assignment use the same view
                // even if the splash thread clears the field in between.
                var view = splashView;
                if (view != null)
                {
                    if (view.InvokeRequired)
                        view.BeginInvoke((MethodInvoker)(() => view.Opacity = value));
                    else
                        view.Opacity = value;
                }
            }
        }

        public string Action
        {
            get
            {
                return action;
            }
            set
            {
                if (value == action) return;
                action = value;
                OnPropertyChanged("Action");
            }
        }

        public static Splash Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Shows the splash dialog.
        /// </summary>
        public void ShowSplash(Image splashImage = null)
        {
            // Only one splash thread runs at a time: a call while the previous thread is alive
            // returns before Background is touched, and a finished thread is replaced.
            if (splashThread != null)
            {
                if (splashThread.IsAlive)
                    return;
            }

            if (splashImage != null)
                Background = splashImage;
            // Create a new thread loading an instance of the splash form and display it

            splashThread = new Thread(showThreadProc);
            // A background thread does not keep the process alive if the splash is never closed.
            splashThread.IsBackground = true;
            // Windows Forms windows need a single-threaded apartment, and the state must be set
            // before Start.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();
        }

        /// <summary>
        /// Hides the splash dialog.
        /// </summary>
        public void HideSplash()
        {
            var view = splashView;
            // Nothing happens if the view has not been created yet or has already closed.
            if (view == null) return;
            if (view.InvokeRequired)
                view.BeginInvoke((MethodInvoker)view.Close);
            else
                view.Close();
        }
        /// <summary>
        /// Shows the splash dialog.
        /// </summary>
        private void showThreadProc()
        {
            // The view is created on this thread, so this thread owns its window and message loop;
            // the using block disposes it once Run returns.
            using (splashView = new SplashView(this))
            {
            // While splashView is modal, don't execute any code since the return of
                // the Run method indicates that the splash window was closed
                CoreLib.SetForegroundWindowEx(splashView);
                splashView.ClosingRequested += splashView_ClosingRequested;
                System.Windows.Forms.Application.EnableVisualStyles();
                // Blocks until the splash window closes.
                System.Windows.Forms.Application.Run(splashView);
            }
            // Cleared so that later HideSplash and Opacity calls do nothing and a new ShowSplash
            // call can start a fresh view.
            splashView = null;
        }

        private void splashView_ClosingRequested(object sender, EventArgs e)
        {
            // Runs on the splash thread with the view as sender; with no subscriber the request is
            // dropped.
            if (ClosingRequested != null)
                ClosingRequested(sender, e);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ClosingRequested;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate keeps a handler that is removed between the null check and the
            // call from causing a null dereference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        [Conditional("DEBUG")]
        private void VerifyProperty(string propertyName)
        {
            var propertyInfo = GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                Debug.Fail("Invalid property name: " + propertyName);
            }
        }

    }
}
