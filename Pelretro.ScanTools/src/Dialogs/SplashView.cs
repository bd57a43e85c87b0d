/*
 * Shows a borderless, always-on-top splash window that mirrors a SplashModel: background, logo,
 * product, version, current action and a caption. The constructor copies the model's current
 * values into private set-only properties and then follows PropertyChanged to keep them in step.
 * Each setter wraps its control changes in an action handed to AdvancedInvoke. The caption comes
 * from the model's Caption, or else from product and translated context text, or else the entry
 * assembly name. The top strip drags the window, the context menu's item raises ClosingRequested,
 * and Dispose detaches from the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretro;

namespace Pelretro.ScanTools.Dialogs
{
    /// <summary>
    /// Managed splash screen
    /// </summary>
    public class SplashView : ThreadSafeForm
    {

        #region Private Vars

        /// <summary>
        /// Maps each SplashContext to its translated caption text; rebuilt by
        /// updateSplashContextStrings before each use.
        /// </summary>
        private Dictionary<SplashContext, string> splashContextStrings;
        private SplashModel splashModel;

        #endregion


        /// <summary>
        /// Context last pushed through the context setter; updateCaption reads the model's Context
        /// instead.
        /// </summary>
        private SplashContext splashContext;

        #region Private Fields

        /// <summary>
        /// Mouse position inside pnlTop at the moment dragging began, used as the grab point.
        /// </summary>
        private Point ptPosition = new Point(0, 0);

        #endregion

        #region Private Vars/ Fields

        /// <summary>
        /// Background pushed from the model, kept so SplashScreen_Load can prefer it over the
        /// built-in resource image.
        /// </summary>
        private Image imgBackground;
        private bool bMouseDown;
        private bool disposed = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlSplash;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlFill1;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Panel pnlVersion;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.Label txtVersion;
        private System.Windows.Forms.Label txtProduct;
        private System.Windows.Forms.Panel pnlLogo;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.ProgressBar pgbAction;
        private System.Windows.Forms.Label txtAction;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="splashModel"></param>
        public SplashView(SplashModel splashModel)
        {

            // Ensure TopLevel
            TopLevel = true;
            TopMost = true;

            // Right-click menu whose single item asks the owner to close the splash.
            ContextMenu = new ContextMenu();
            MenuItem newItem = new MenuItem(TCORE.bnClose);
            newItem.Click += new EventHandler(newItem_Click);
            ContextMenu.MenuItems.Add(newItem);

            // The model must be stored before InitializeComponent and the setters below, which
            // read or update controls it supplies.
            this.splashModel = splashModel;
            InitializeComponent();
            this.splashModel.PropertyChanged += splashModel_PropertyChanged;

            // Pushes every current model value once, since PropertyChanged only reports later
            // changes.
            background = this.splashModel.Background;
            logo = this.splashModel.Logo;
            context = this.splashModel.Context;
            product = this.splashModel.Product;
            version = this.splashModel.Version;
            action = this.splashModel.Action;

            updateSplashContextStrings();
            updateCaption();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Raised from the context menu; closing is left to whoever handles it.
        /// </summary>
        public event EventHandler ClosingRequested;

        void newItem_Click(object sender, EventArgs e)
        {
            ClosingRequested(sender, e);
        }


        private void updateSplashContextStrings()
        {
            // build a new dictionary of the translations for the context strings
            splashContextStrings = new Dictionary<SplashContext, string>
            {
                    { SplashContext.Unknown, null },
                    { SplashContext.ApplicationStartup, TCORE.msgSplashApplicationStartup },
                    { SplashContext.ApplicationShutdown, TCORE.msgSplashApplicationShutdown }
            };
        }


        /// <summary>
        /// Routes each changed model property to its matching setter; names not listed, such as
        /// Caption, are ignored here.
        /// </summary>
        void splashModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Background":
                    background = splashModel.Background;
                    break;

                case "Logo":
                    logo = splashModel.Logo;
                    break;

                case "Context":
                    context = splashModel.Context;
                    break;

                case "Product":
                    product = splashModel.Product;
                    break;

                case "Version":
                    version = splashModel.Version;
                    break;

                case "Action":
                    action = splashModel.Action;
                    break;
            }

        }


        private void checkSplashScreen()
        {
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Set-only; routes the new opacity through AdvancedInvoke before applying it to the base
        /// form.
        /// </summary>
        public double Opacity
        {
            set 
            {
                System.Action action = new System.Action(() => base.Opacity = value);
                this.AdvancedInvoke(action, true);
            }
        }

        private Image logo
        {
            set
            {
                checkSplashScreen();

                System.Action action = new System.Action(() => 
                {
                    // Refresh repaints at once rather than waiting for the next paint cycle.
                    pnlLogo.BackgroundImage = value;
                    pnlLogo.Refresh();
                });
                this.AdvancedInvoke(action, true);
            }
        }


        private Image background
        {
            set
            {
                checkSplashScreen();

                System.Action action = new System.Action(() => 
                {
                    // Also remembered so a later Load keeps this image and sizes the window to it.
                    imgBackground = value;
                    pnlSplash.BackgroundImage = value;
                    pnlSplash.Refresh();
                });
                this.AdvancedInvoke(action, true);
            }
        }


        /// <summary>
        /// Splash screen context
        /// </summary>
        public SplashContext context
        {
            set
            {
                System.Action action = new System.Action(() =>
                {
                    // The context change alters the caption, so it is rebuilt in the same action.
                    splashContext = value;
                    updateCaption();
                });
                this.AdvancedInvoke(action, true);
            }
        }


        private string product
        {
            set
            {
                checkSplashScreen();

                System.Action action = new System.Action(() =>
                {
                    txtProduct.Text = value;
                    // The product name can feed the caption, so it is recomputed alongside the
                    // label.
                    updateCaption();
                    Refresh();
                    txtProduct.Refresh();
                });
                this.AdvancedInvoke(action, true);
            }
        }


        private string version
        {
            set
            {
                checkSplashScreen();

                System.Action action = new System.Action(() =>
                {
                    // A value of "1.2" shows as "Version: 1.2".
                    txtVersion.Text = string.Format("Version: {0}", value);
                    txtVersion.Refresh();
                });
                this.AdvancedInvoke(action, true);
            }
        }


        private string action
        {
            set
            {
                // File names can be long, so don't throw exception if ta few threading issues in actions
                System.Action action = new System.Action(() =>
                {
                    txtAction.Text = value;
                    txtAction.Refresh();
                });
                this.AdvancedInvoke(action, true);
            }
        }

        #endregion

        /// <summary>
        /// Works out the window title and applies it through AdvancedInvoke.
        /// </summary>
        private void updateCaption()
        {
            // A non-blank Caption on the model wins outright and skips all fallbacks below.
            string captionText = splashModel.Caption;

            if (string.IsNullOrWhiteSpace(captionText))
            {
                // use product
                string product = splashModel.Product;
                SplashContext context = splashModel.Context;

                // Always update in case language has been changed
                updateSplashContextStrings();

                // Get context
                string contextStr = splashContextStrings.ContainsKey(context) ? splashContextStrings[context] : null;
                // Blank strings count as missing, so they fall through to the next option.
                if (string.IsNullOrWhiteSpace(contextStr))
                    contextStr = null;

                if (string.IsNullOrWhiteSpace(product))
                    product = null;

                if (product != null && contextStr != null)
                {
                    // Product "Scan" with context ApplicationStartup gives "Scan - " followed by
                    // the translated startup message.
                    captionText = String.Join(" - ", product, contextStr);
                }
                else if (product != null)
                {
                    captionText = product;
                }
                else if (contextStr != null)
                {
                    captionText = contextStr;
                }
                else
                {
                    // If there is no product or context at this point, then use the application executable name
                    // e.g. "Thirst" for "Thirst.exe"
                    try
                    {
                        // Reached when both are missing, for example a blank product with context
                        // Unknown, which maps to null.
                        captionText = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
                    }
                    catch
                    {
                        // Any failure while reading the assembly name leaves an empty title rather
                        // than throwing.
                        captionText = "";
                    }
                }
            }

            System.Action action = new System.Action(() => Text = captionText);
            this.AdvancedInvoke(action, true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing past the base call.
            if (!disposed)
            {
                if (disposing)
                {
                    // The using block disposes the designer's component container when it ends.
                    using (components)
                    {
                    }
                    // Detaches from the model so its later changes no longer reach this form.
                    splashModel.PropertyChanged -= splashModel_PropertyChanged;
                }
                components = null;
                disposed = true;
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Picks the background image and sizes the window to fit it.
        /// </summary>
        private void SplashScreen_Load(object sender, System.EventArgs e)
        {
            TopLevel = true;
            TopMost = true;

            if (imgBackground != null)
            {
                pnlSplash.BackgroundImage = imgBackground;
            }
            else
            {
                // Falls back to the built-in splash image when the model gave none.
                pnlSplash.BackgroundImage  = (Image)ImageResources.bgImageSplash;
            }

            // With no image at all, the designer size of 439 by 197 is kept.
            if (pnlSplash.BackgroundImage == null)
                return;

            Size ImageSize = pnlSplash.BackgroundImage.Size;
            // A 400 by 180 image with zero form padding gives a 400 by 180 window; a uniform
            // padding of 5 gives 410 by 190.
            Width = ImageSize.Width + this.Padding.All * 2;
            Height = ImageSize.Height + this.Padding.All * 2;
        }

        /// <summary>
        /// Starts a drag of the borderless window from the top strip.
        /// </summary>
        private void pnlTop_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bMouseDown = true;
            ptPosition = new Point(e.X, e.Y);
        }

        private void pnlTop_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bMouseDown)
            {
                // Adds the mouse's offset from the grab point to the window position; grabbing at
                // (10,5) and moving to (15,8) shifts the window by (5,3). Because the strip moves
                // with the window, the grab point stays valid for the next move.
                this.Location = new Point(this.Location.X + e.Location.X - ptPosition.X, this.Location.Y + e.Location.Y - ptPosition.Y);
            }
        }

        private void pnlTop_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ends the drag so later moves without a pressed button do nothing.
            bMouseDown = false;
        }


        /// <summary>
        /// Takes focus back whenever another window activates, keeping the splash in front.
        /// </summary>
        private void SplashView_Deactivate(object sender, EventArgs e)
        {
            Activate();
            TopLevel = true;
            TopMost = true;
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashView));
            this.pnlSplash = new System.Windows.Forms.Panel();
            this.pnlFill1 = new System.Windows.Forms.Panel();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.txtAction = new System.Windows.Forms.Label();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pgbAction = new System.Windows.Forms.ProgressBar();
            this.pnlVersion = new System.Windows.Forms.Panel();
            this.txtVersion = new System.Windows.Forms.Label();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.txtProduct = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLogo = new System.Windows.Forms.Panel();
            this.pnlSplash.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlVersion.SuspendLayout();
            this.pnlProduct.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSplash
            // 
            this.pnlSplash.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplash.BackgroundImage")));
            this.pnlSplash.Controls.Add(this.pnlFill1);
            this.pnlSplash.Controls.Add(this.pnlAction);
            this.pnlSplash.Controls.Add(this.pnlProgress);
            this.pnlSplash.Controls.Add(this.pnlVersion);
            this.pnlSplash.Controls.Add(this.pnlProduct);
            this.pnlSplash.Controls.Add(this.pnlTop);
            this.pnlSplash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSplash.Location = new System.Drawing.Point(0, 0);
            this.pnlSplash.Name = "pnlSplash";
            this.pnlSplash.Padding = new System.Windows.Forms.Padding(8, 10, 8, 8);
            this.pnlSplash.Size = new System.Drawing.Size(439, 197);
            this.pnlSplash.TabIndex = 0;
            // 
            // pnlFill1
            // 
            this.pnlFill1.BackColor = System.Drawing.Color.Transparent;
            this.pnlFill1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill1.Location = new System.Drawing.Point(8, 96);
            this.pnlFill1.Name = "pnlFill1";
            this.pnlFill1.Size = new System.Drawing.Size(423, 56);
            this.pnlFill1.TabIndex = 6;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.Controls.Add(this.txtAction);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAction.Location = new System.Drawing.Point(8, 152);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.pnlAction.Size = new System.Drawing.Size(423, 21);
            this.pnlAction.TabIndex = 4;
            // 
            // txtAction
            // 
            this.txtAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtAction.ForeColor = System.Drawing.Color.Gray;
            this.txtAction.Location = new System.Drawing.Point(4, 0);
            this.txtAction.Margin = new System.Windows.Forms.Padding(0);
            this.txtAction.Name = "txtAction";
            this.txtAction.Size = new System.Drawing.Size(419, 21);
            this.txtAction.TabIndex = 0;
            this.txtAction.Text = "Actiongqp ...";
            this.txtAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlProgress
            // 
            this.pnlProgress.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Controls.Add(this.pgbAction);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProgress.Location = new System.Drawing.Point(8, 173);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.pnlProgress.Size = new System.Drawing.Size(423, 16);
            this.pnlProgress.TabIndex = 5;
            // 
            // pgbAction
            // 
            this.pgbAction.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pgbAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgbAction.Location = new System.Drawing.Point(4, 2);
            this.pgbAction.Name = "pgbAction";
            this.pgbAction.Size = new System.Drawing.Size(415, 12);
            this.pgbAction.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pgbAction.TabIndex = 0;
            // 
            // pnlVersion
            // 
            this.pnlVersion.BackColor = System.Drawing.Color.Transparent;
            this.pnlVersion.Controls.Add(this.txtVersion);
            this.pnlVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVersion.Location = new System.Drawing.Point(8, 75);
            this.pnlVersion.Name = "pnlVersion";
            this.pnlVersion.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.pnlVersion.Size = new System.Drawing.Size(423, 21);
            this.pnlVersion.TabIndex = 2;
            // 
            // txtVersion
            // 
            this.txtVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVersion.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtVersion.ForeColor = System.Drawing.Color.Gray;
            this.txtVersion.Location = new System.Drawing.Point(4, 0);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(419, 21);
            this.txtVersion.TabIndex = 0;
            this.txtVersion.Text = "Version x.x.x.x";
            // 
            // pnlProduct
            // 
            this.pnlProduct.BackColor = System.Drawing.Color.Transparent;
            this.pnlProduct.Controls.Add(this.txtProduct);
            this.pnlProduct.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProduct.Location = new System.Drawing.Point(8, 43);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(423, 32);
            this.pnlProduct.TabIndex = 1;
            // 
            // txtProduct
            // 
            this.txtProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProduct.Font = new System.Drawing.Font("Segoe UI", 16.5F, System.Drawing.FontStyle.Bold);
            this.txtProduct.ForeColor = System.Drawing.Color.Gray;
            this.txtProduct.Location = new System.Drawing.Point(0, 0);
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.Size = new System.Drawing.Size(423, 32);
            this.txtProduct.TabIndex = 0;
            this.txtProduct.Text = "Product";
            this.txtProduct.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.pnlLogo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(8, 10);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 6, 3);
            this.pnlTop.Size = new System.Drawing.Size(423, 33);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            this.pnlTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseMove);
            this.pnlTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseUp);
            // 
            // pnlLogo
            // 
            this.pnlLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLogo.Location = new System.Drawing.Point(304, 0);
            this.pnlLogo.Name = "pnlLogo";
            this.pnlLogo.Size = new System.Drawing.Size(113, 30);
            this.pnlLogo.TabIndex = 0;
            // 
            // SplashView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(439, 197);
            this.ControlBox = false;
            this.Controls.Add(this.pnlSplash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.SplashView_Deactivate);
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.pnlSplash.ResumeLayout(false);
            this.pnlAction.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlVersion.ResumeLayout(false);
            this.pnlProduct.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion



    }
}
