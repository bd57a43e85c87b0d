using System;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    /// <summary>
    /// One login profile: the print server to connect to and the login for it.
    /// Two profiles are equal when all their values are equal.
    /// </summary>
    [Serializable]
    public class Credentials
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string ServerIP { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool AnonymAccess { get; set; }
        public string Client { get; set; }

        public Credentials Copy()
        {
            return (Credentials)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            var other = obj as Credentials;
            return other != null
                && Name == other.Name
                && IsActive == other.IsActive
                && ServerIP == other.ServerIP
                && Port == other.Port
                && UserName == other.UserName
                && Password == other.Password
                && AnonymAccess == other.AnonymAccess
                && Client == other.Client;
        }

        public override int GetHashCode()
        {
            return (Name ?? "").GetHashCode() ^ (ServerIP ?? "").GetHashCode() ^ Port;
        }
    }
}
