/*
 * Static front for a single splash screen model, created on first use. Through it callers set the
 * model's texts, images, context and opacity, show or hide it, and hear about close requests.
 * ShowSplash and HideSplash also keep IsShown in step, and the model's ClosingRequested event is
 * passed on to the static OnClosingRequested event.
 */
using System;

namespace Pelretro.ScanTools.Dialogs {
    public class Splash {
        /// <summary>
        /// Created lazily by Instance and never reset once made.
        /// </summary>
        static SplashModel instance;
        /// <summary>
        /// Raised whenever the model raises ClosingRequested, with the model's sender and arguments
        /// passed on unchanged.
        /// </summary>
        public static event EventHandler OnClosingRequested;

        public static void ShowSplash(System.Drawing.Image splashImage = null) {
            Instance.ShowSplash(splashImage);
            IsShown = true;
        }

        public static void HideSplash() {
            Instance.HideSplash();
            IsShown = false;
        }

        /// <summary>
        /// Setters only: each value goes straight to the model, which is created first if needed.
        /// </summary>
        public static string Caption { set { Instance.Caption = value; } }
        public static System.Drawing.Image Background { set { Instance.Background = value; } }
        public static System.Drawing.Image Logo { set { Instance.Logo = value; } }
        public static SplashContext Context { set { Instance.Context = value; } }
        public static string Product { set { Instance.Product = value; } }
        public static string Version { set { Instance.Version = value; } }
        public static string Action { set { Instance.Action = value; } }
        /// <summary>
        /// Reflects only calls made through ShowSplash and HideSplash, not the model's own state.
        /// </summary>
        public static bool IsShown { get; set; }

        public static double Opacity {
            set { Instance.Opacity = value; }
        }

        private static void instance_ClosingRequested(object sender, EventArgs e) {
            if (OnClosingRequested != null)
                OnClosingRequested(sender, e);
        }

        /// <summary>
        /// The first access creates the model and subscribes the relay, so the relay handler is
        /// attached only once.
        /// </summary>
        public static SplashModel Instance {
            get {
                if (instance == null) {
                    instance = new SplashModel();
                    instance.ClosingRequested += instance_ClosingRequested;
                }
                return instance;
            }
        }
    }
}
