namespace Pelretro.ScanTools.Controls
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	partial class ActionButton
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private IContainer components = null;

		private delegate void RefreshCallback();
		/// <summary>
		/// Lorsqu'on redirige le visuel, cela peut être utile
		/// </summary>
		public override void Refresh()
		{
			if (this.InvokeRequired)
			{
				RefreshCallback OnRefreshContent = new RefreshCallback(Refresh);
				Invoke(OnRefreshContent);
			}
			else
				base.Refresh();
		}

		private delegate void SetTextCallback(string Caption);
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				if (base.Text.Contains('\n'))
					SetText(string.Empty);
				else
				{
					if (AutoEllipseText)
						SetText(string.Empty);
					else
						SetText(base.Text);
				}
			}
		}
		private void SetText(string Caption)
		{
			if (bnAction.InvokeRequired)
			{
				SetTextCallback OnSetCaption = new SetTextCallback(SetText);
				bnAction.Invoke(OnSetCaption, new object[] { Caption });
			}
			else
				bnAction.Text = Caption;
		}

		private delegate void SetFontCallback(Font TextFont);
		public override Font Font
		{
			get { return base.Font; }
			set 
			{
				base.Font = value;
				SetFont(value);
			}
		}
		private void SetFont(Font TextFont)
        {
			if (bnAction.InvokeRequired)
			{
				SetFontCallback OnSetFont = new SetFontCallback(SetFont);
				bnAction.Invoke(OnSetFont, new object[] { TextFont });
			}
			else
				bnAction.Font = TextFont;
		}

		private Color actionButtonForeColor = Color.Black;
		private delegate void SetActionButtonForeColorCallback(Color TextColor);
		private void SetActionButtonForeColor(Color TextColor)
		{
			if (bnAction.InvokeRequired)
			{
				SetActionButtonForeColorCallback OnSetTextColor = new SetActionButtonForeColorCallback(SetActionButtonForeColor);
				bnAction.Invoke(OnSetTextColor, new object[] { TextColor });
			}
			else
				bnAction.ForeColor = TextColor;
		}
		public Color ActionButtonForeColor
		{
			get { return actionButtonForeColor; }
			set
			{
				actionButtonForeColor = value;
				SetActionButtonForeColor(actionButtonForeColor); 
			}
		}

		private Color actionButtonBackColor = Color.White;
		private delegate void SetActionButtonBackColorCallback(Color ActionButtonBackColor);
		private void SetActionButtonBackColor(Color ActionButtonBackColor)
		{
			if (InvokeRequired)
			{
				SetActionButtonBackColorCallback OnSetActionButtonBackColor = new SetActionButtonBackColorCallback(SetActionButtonBackColor);
				bnAction.Invoke(OnSetActionButtonBackColor, new object[] { ActionButtonBackColor });
			}
			else
				bnAction.BackColor = ActionButtonBackColor;
		}
		public Color ActionButtonBackColor
		{
			get { return actionButtonBackColor; }
			set
			{
				actionButtonBackColor = value;
				SetActionButtonBackColor(actionButtonBackColor);
			}
		}

		private Color actionButtonFeedBackColor = Resources.FeedbackColor;
		public Color ActionButtonFeedBackColor
		{
			get { return actionButtonFeedBackColor; }
			set { actionButtonFeedBackColor = value; }
		}

		private Image actionButtonImage;
		private delegate void SetActionButtonImageCallback(Image ActionButtonImage);
		private void SetActionButtonImage(Image ActionButtonImage)
		{
			if (bnAction.InvokeRequired)
			{
				SetActionButtonImageCallback OnSetImage = new SetActionButtonImageCallback(SetActionButtonImage);
				bnAction.Invoke(OnSetImage, new object[] { ActionButtonImage });
			}
			else
				bnAction.Image = ActionButtonImage;
		}
		public Image ActionButtonImage
		{
			get { return actionButtonImage; }
			set
			{
				actionButtonImage = value;
				SetActionButtonImage(actionButtonImage);
			}
		}

		public ContentAlignment ImageAlign
		{
			get { return bnAction.ImageAlign; }
			set
			{
				bnAction.ImageAlign = value;
				bnAction.Refresh();
			}
		}
		public string ToolTip
		{
			set { toolTipAction.SetToolTip(bnAction, value); }
		}
		private bool defaultButton = false;
		public bool DefaultButton 
		{
			get { return defaultButton; }
			set
			{
				defaultButton = value;
				base.Refresh();
			}
		}
		private int marginLR = 10;
		public int MarginLR
		{
			get { return marginLR; }
			set 
			{
				marginLR = value;
				Padding = new Padding(marginLR, marginTB, marginLR, marginTB);
			}
		}

		private int marginTB = 5;
		public int MarginTB
		{
			get { return marginTB; }
			set
			{
				marginTB = value;
				Padding = new Padding(marginLR, marginTB, marginLR, marginTB);
			}
		}

		public bool Checked { get; set; }

		private DialogResult dialogResult;
		public DialogResult DialogResult
		{
			get { return dialogResult; }
			set { dialogResult = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Padding Padding { get { return base.Padding; } set { base.Padding = value; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

		public bool AutoEllipseText { get; set; }

		private CoreLib _0coreLib;
		private CoreLib CoreLib
		{
			get
			{
				if (_0coreLib == null)
					_0coreLib = new CoreLib(null);
				return _0coreLib;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bnAction = new System.Windows.Forms.Label();
            this.toolTipAction = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // bnAction
            // 
            this.bnAction.BackColor = System.Drawing.Color.White;
            this.bnAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnAction.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnAction.ForeColor = System.Drawing.Color.Black;
            this.bnAction.Location = new System.Drawing.Point(10, 5);
            this.bnAction.Name = "bnAction";
            this.bnAction.Size = new System.Drawing.Size(102, 60);
            this.bnAction.TabIndex = 0;
            this.bnAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnAction.Click += new System.EventHandler(this.bnAction_Click);
            this.bnAction.Paint += new System.Windows.Forms.PaintEventHandler(this.bnAction_Paint);
            this.bnAction.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bnAction_MouseDown);
            this.bnAction.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bnAction_MouseUp);
            // 
            // ActionButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bnAction);
            this.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "ActionButton";
            this.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.Size = new System.Drawing.Size(122, 70);
            this.toolTipAction.SetToolTip(this, "ToolTip");
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ActionButton_KeyPress);
            this.ResumeLayout(false);

		}
		#endregion
		private System.Windows.Forms.Label bnAction;
		private System.Windows.Forms.ToolTip toolTipAction;

		private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set
			{
				textAlign = value;
				bnAction.TextAlign = textAlign;
			}
		}
	}
}
