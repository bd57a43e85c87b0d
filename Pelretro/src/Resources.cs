using System.Drawing;

namespace Pelretro
{
    public class Resources
    {
        /// <summary>
        /// Schemes CoreLib.GetUriScheme recognizes; each member but unknown is named as its UriPrefix entry.
        /// </summary>
        public enum UriScheme
        {
            unknown,
            file,
            ftp,
            http,
            https
        }

        /// <summary>
        /// Prefixes in UriScheme order; the empty entry of unknown is skipped.
        /// </summary>
        public static readonly string[] UriPrefix = { "", "file://", "ftp://", "http://", "https://" };

        /// <summary>
        /// Line prefixes of the protocol levels (MessagingTypes.ProtocolLevels: Exceptions, Errors,
        /// Importants, Informations, Internals), indexed by level.
        /// </summary>
        public readonly string[] ProtLevelShorts = { "[EXC] ", "[ERR] ", "[IMP] ", "[INF] ", "[INT] " };

        public class ScanTools
        {
            public static readonly Color FrameColor = Color.FromArgb(119, 119, 119);
        }
    }
}
