/*
 * Sends one SMTP mail per Send call, using the connection settings given to the constructor and
 * the message properties set beforehand. Each Send builds a new SmtpClient, disposing the previous
 * one, and adds credentials only when User is non-empty. It then builds a MailMessage from
 * MailFrom, MailTo, Subject, Message and the attachment paths. Errors raised while building or
 * sending the message are caught and reported through the return value and ErrorMessage. The
 * client and message are kept in fields so Dispose can release them.
 */
using System;
using System.Net.Mail;
using System.Collections.Generic;
using System.Net;

namespace Pelretro {

    public class SendMail : IDisposable {
        /// <summary>
        /// Holds the last SmtpClient and MailMessage so Dispose can release them; client is
        /// replaced on every Send.
        /// </summary>
        private SmtpClient client = null;
        private MailMessage msg = null;

        public SendMail(String Host, int Port, String Domain, String User, String Password) {
            this.Host = Host;
            this.Port = Port;
            this.Domain = Domain;
            this.User = User;
            this.Password = Password;
        }

        public String Host { get; set; }
        public int Port { get; set; }
        public String User { get; set; }
        public String Password { get; set; }
        public String Domain { get; set; }

        public String MailFrom { get; set; }
        public List<String> MailTo { get; set; }
        public String Subject { get; set; }
        public String Message { get; set; }

        public List<String> Attachments { get; set; }

        /// <summary>
        /// Stores Subject, Message and Attachments on the instance, so they also apply to later
        /// Send(ref) calls.
        /// </summary>
        public bool Send(String Subject, String Message, List<String> Attachments, ref String ErrorMessage) {
            this.Subject = Subject;
            this.Message = Message;
            this.Attachments = Attachments;

            return this.Send(ref ErrorMessage);
        }

        public bool Send(ref String ErrorMessage) {
            // An empty Host returns false without touching ErrorMessage, so the caller's previous
            // text stays as it was.
            if (Host.Length == 0)
                return false;

            // -1 selects the default port; the property itself is overwritten, so Port stays 25
            // for later calls.
            if (-1 == Port)
                Port = 25;

            if (client != null)
                client.Dispose();
            client = new SmtpClient(Host, Port);
            // With an empty User no credentials are set here.
            if (0 < User.Length)
                client.Credentials = new NetworkCredential(User, Password, Domain);

            try {

                msg = new MailMessage();

                // An invalid or null MailFrom throws inside the try and ends up in ErrorMessage.
                msg.From = new MailAddress(this.MailFrom);
                // Null or empty entries are skipped; {"a@x", "", null} yields one recipient.
                foreach (string recipient in MailTo) {
                    if (!string.IsNullOrEmpty(recipient)) {
                        msg.To.Add(recipient);
                    }
                }


                msg.Priority = MailPriority.High;
                msg.Subject = Subject;
                msg.Body = Message;

                if (Attachments != null) {
                    foreach (String attachment in Attachments) {
                        // Each path is opened as a file with a generic binary content type; a
                        // missing file throws and is caught below.
                        msg.Attachments.Add(new Attachment(attachment, "application/octet-stream"));
                    }
                }

                client.Send(msg);

                // Cleared on success so callers can test for an empty string.
                ErrorMessage = "";
                msg.Dispose();
                return true;
            } catch (Exception e) {
                // Only the top-level message text is reported, not inner exceptions or the stack.
                ErrorMessage = e.Message;
                return false;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

        /// <summary>
        /// disposedValue makes a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    if (this.client != null)
                        this.client.Dispose();
                    this.client = null;

                    if (this.msg != null)
                        this.msg.Dispose();
                    this.msg = null;
                }

                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        public void Dispose() {
            // Ändern Sie diesen Code nicht. Fügen Sie oben in Dispose(bool disposing) Bereinigungscode ein.
            Dispose(true);
        }
        #endregion
    }

}
