using System.Collections.Generic;

namespace Pelretro.ViewController {
    /// <summary>
    /// A mail handed to the mail program (MessageBoxController.MailProg) as XML.
    /// </summary>
    public class Email {
        public string Recipient { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> Attachments { get; set; } = new List<string>();

        public Email() {
        }

        public Email(string recipient, string subject, string body) {
            Recipient = recipient;
            Subject = subject;
            Body = body;
        }
    }
}
