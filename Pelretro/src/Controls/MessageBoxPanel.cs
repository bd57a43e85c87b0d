/*
 * Displays a message as RTF, optionally beneath an extra view that the caller supplies. Text set
 * through MessageRtfContent is converted to RTF when needed, stored, and pushed into the rich text
 * box at once, switching to the UI thread if the setter runs on another thread. OnLoad pushes the
 * stored value again once the control loads. The constructor chosen decides whether the top panel
 * for the extra view stays in the layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    /// <summary>
    /// Panel der an die MessageBox angehängt werden kann
    /// </summary>
    partial class MessageBoxPanel : UserControl
    {
        public MessageBoxPanel()
        {
            InitializeComponent();

            // With no extra view, the top panel is taken out of pnlInfo, so the text area fills
            // the whole panel.
            pnlInfo.Controls.Remove(pAdditionalInformation);
        }

        public MessageBoxPanel(Control AdditionalView)
        {
            InitializeComponent();

            // The host panel is made 15 pixels taller than the view. A null view throws a
            // NullReferenceException here.
            pAdditionalInformation.Size = new Size(pAdditionalInformation.Width, AdditionalView.Height + 15);
            pAdditionalInformation.Dock = DockStyle.Top;
            pAdditionalInformation.Controls.Add(AdditionalView);
        }

        #region Functions

        protected override void OnLoad(EventArgs e)
        {
            rtfRichTextBoxEx.Rtf = messageRtfContent;

            base.OnLoad(e);
        }

        public RichTextBoxEx GetRichTextBox()
        {
            return rtfRichTextBoxEx;
        }

        private delegate void setMessageContentCallback(String MessageContent);

        private void setMessageContent(String MessageContent)
        {
            if (rtfRichTextBoxEx.InvokeRequired)
            {
                setMessageContentCallback c = new setMessageContentCallback(setMessageContent);
                // Invoke blocks until the UI thread has run this same method with the value.
                rtfRichTextBoxEx.Invoke(c, new object[] { MessageContent });
            }
            else
            {
                rtfRichTextBoxEx.Rtf = MessageContent;
                rtfRichTextBoxEx.Refresh();
            }
        }

        #endregion

        #region Properties

        private String messageRtfContent = string.Empty;
        public String MessageRtfContent
        {
            get
            {
                return messageRtfContent;
            }
            set
            {
                String tMessageRtfContent = String.Empty;

                // only update content, when it is not empty
                if (!String.IsNullOrEmpty(value))
                {
                    if (value.Contains(@"\rtf1"))
                    {
                        tMessageRtfContent = value;
                    }
                    else
                    {
                        tMessageRtfContent = @"{\rtf1\ansi\ansicpg1252\deff0\nouicompat\deflang1031{\fonttbl{\f0\fnil\fcharset0 Segoe UI;}}\viewkind4\uc1\pard\fs26 ";
                        // Backslashes are escaped before braces, because escaping braces first
                        // would add backslashes that would then be doubled. For example, a{b}
                        // becomes a\{b\}, and both \r\n and a lone \n become \par.
                        tMessageRtfContent += value.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}").Replace(Environment.NewLine, @"\par ").Replace("\n", @"\par ");
                        tMessageRtfContent += @"}";
                    }
                }

                messageRtfContent = tMessageRtfContent;
                setMessageContent(messageRtfContent);
            }
        }

        private bool supportInformationHided = false;
        public bool SupportInformationHided
        {
            get
            {
                return supportInformationHided;
            }
            set
            {
                supportInformationHided = value;
            }
        }

        #endregion
    }
}
