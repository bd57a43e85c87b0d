/*
 * Stand-in for SendMail.exe, the mail program that the message box's Send button starts (not part
 * of this repository). It reads the Email XML that MessageBoxController.SendMessage writes (path
 * as first argument) and, instead of handing the mail to a mail client, writes it into a new folder
 * under the folder named by the environment variable SENDMAIL_OUTBOX (default: ./outbox):
 * mail.txt with To, Subject and body, and a copy of each attachment. Exit code 0 on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SendMailStandIn
{
    [XmlRoot("Email")]
    public class Email
    {
        public string Recipient { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> Attachments { get; set; } = new List<string>();
    }

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: SendMail.exe <email.xml>");
                return 2;
            }
            Email mail;
            using (FileStream stream = File.OpenRead(args[0]))
                mail = (Email)new XmlSerializer(typeof(Email)).Deserialize(stream);

            string outbox = Environment.GetEnvironmentVariable("SENDMAIL_OUTBOX");
            if (string.IsNullOrEmpty(outbox)) outbox = "outbox";
            string folder = Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "mail.txt"), string.Format("To: {0}\nSubject: {1}\n\n{2}", mail.Recipient, mail.Subject, mail.Body));
            foreach (string attachment in mail.Attachments)
                File.Copy(attachment, Path.Combine(folder, Path.GetFileName(attachment)));
            Console.WriteLine(folder);
            return 0;
        }
    }
}
