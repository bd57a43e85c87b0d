/*
 * Outgoing registration carrying host, IP, an optional client field, user name and password as
 * '|'-separated text.
 */
using Pelretro.Extension;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class RegisterMessage : Message
    {
        /// <summary>
        /// Passes an empty client, so the client field is still sent, just empty.
        /// </summary>
        public RegisterMessage(string Host, string IP, string Username, string Password):this(Host, IP, "", Username, Password)
        {

        }

        public RegisterMessage(string host, string ip, string client, string username, string password)
        {
            this.MessageType = MessageTypes.Register;
            this.Host = host;
            this.IP = ip;
            this.Client = client;
            this.Username = username;
            this.Password = password;
        }

        public string Host { get; private set; }
        public string IP { get; private set; }
        public string Client { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Null host, IP, user name or password become empty fields, but a null client drops the
        /// client field and its separator, so user name and password move one field forward: host
        /// h, IP i, user u, password p give MAC|1|h|i|u|p instead of MAC|1|h|i||u|p.
        /// </summary>
        public override string ToString()
        {
            string output = base.ToString() + "|";

            if (Host != null)
                output += Host;

            output += "|";

            if (IP != null)
                output += IP;

            output += "|";

            if (Client != null)
            {
                output += Client;
                output += "|";
            }
               

            if (Username != null)
                output += Username;

            output += "|";

            if (Password != null)
                output += Password;


            return output;
        }
    }
}
