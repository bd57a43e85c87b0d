/*
 * Provides independent helpers: it maps a path's scheme prefix onto Resources.UriScheme, expands
 * placeholder tokens in an identifier one kind at a time through recursion, finds an image encoder
 * by MIME type, lists the assembly files whose version fails a comparison, and paints a fading
 * inner shadow along chosen edges. The only shared data are static values: Resources.UriPrefix and
 * PanelShadow.ShadowColor. Every DrawControlInnerShadow overload ends in the Graphics overload,
 * and the parameterless ones switch all four edges on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Windows.Forms;
using System.Reflection;
using System.Net;
using System.Net.NetworkInformation;

namespace Pelretro
{
    using Pelretro.Config;
    using System.Drawing.Drawing2D;

    public class CoreLib
    {
        /// <summary>
        /// Walks Resources.UriPrefix in order, and the first non-empty prefix that TargetPath
        /// starts with decides the result; with no match the result stays unknown.
        /// </summary>
        public Resources.UriScheme GetUriScheme(string TargetPath)
        {
            Resources.UriScheme uriScheme = Resources.UriScheme.unknown;

            foreach (string UriStartsWith in Resources.UriPrefix)
            {
                if (!string.IsNullOrEmpty(UriStartsWith) && TargetPath.StartsWith(UriStartsWith))
                {
                    uriScheme = (Resources.UriScheme)Enum.Parse(typeof(Resources.UriScheme), UriStartsWith.Substring(0, UriStartsWith.IndexOf("://")), true);
                    break;
                }
            }
            return uriScheme;
        }

        /// <summary>
        /// Each call replaces only one token kind, picked by this if/else order, and then recurses
        /// on the result. Example: "%HOSTNAME%_%APP_ID%" with AppId 7 first becomes "%HOSTNAME%_7",
        /// and the recursive call turns it into "host_7".
        /// </summary>
        public string GetConfigIdent(string IdentDef, string ApplicationType, string ApplicationName, int AppId)
        {
            string IdentString = IdentDef;

            // The token depends on the caller's type, e.g. ApplicationType "CRM" gives "%CRM_ID%";
            // it is checked before the generic %APP_ID%.
            if (!string.IsNullOrEmpty(ApplicationType) && IdentString.Contains("%" + ApplicationType + "_ID%"))
            {
                IdentString = IdentString.Replace("%" + ApplicationType + "_ID%", AppId.ToString());
            }
            else if (IdentString.Contains("%APP_ID%"))
            {
                IdentString = IdentString.Replace("%APP_ID%", AppId.ToString());
            }
            else if (IdentString.Contains("%APP_NAME%"))
            {
                IdentString = IdentString.Replace("%APP_NAME%", ApplicationName);
            }
            else if (IdentString.Contains("%SESSIONID%"))
            {
                IdentString = IdentString.Replace("%SESSIONID%", SystemProcessInfo.TerminalServerSessionId.ToString());
            }
            else if (IdentString.Contains("%HOSTNAME%"))
            {
                IdentString = IdentString.Replace("%HOSTNAME%", System.Net.Dns.GetHostName());
            }
            else if (IdentString.Contains("%DOMAINNAME%"))
            {
                IdentString = IdentString.Replace("%DOMAINNAME%", System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName);
            }
            else if (IdentString.Contains("%FQDN%"))
            {
                IdentString = IdentString.Replace("%FQDN%", string.Format("{0}.{1}", System.Net.Dns.GetHostName().Trim(new char[] { '.' }), System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName));
            }
            else if (IdentString.Contains("%"))
            {
                // As a fallback, the first %name% pair is read as an environment variable name.
                int StartPos = IdentString.IndexOf("%");
                int EndPos = IdentString.IndexOf("%", StartPos + 1);
                // A lone "%" leaves EndPos at -1, so nothing is replaced and the string keeps its
                // "%".
                if (StartPos < EndPos)
                {
                    // Replace swaps every occurrence of that token. An unset variable yields null,
                    // and string.Replace then removes the token.
                    IdentString = IdentString.Replace(IdentString.Substring(StartPos, EndPos - StartPos + 1), Environment.GetEnvironmentVariable(IdentString.Substring(StartPos + 1, EndPos - StartPos - 1)));
                }
            }

            // Recursion stops once no "%" remains, or when this pass changed nothing compared with
            // its own input. An unresolvable "%" therefore ends the loop instead of recursing
            // forever.
            if (IdentString.Contains("%") && IdentString != IdentDef)
            {
                IdentString = GetConfigIdent(IdentString, ApplicationType, ApplicationName, AppId);
            }

            return IdentString;
        }

        private struct PanelShadow
        {
            public const int AlphaSteps = 16;
            public const int BottomShadowWidth = 4;
            public const int LeftShadowWidth = 4;
            public const int RightShadowWidth = 4;
            /// <summary>
            /// Base color of every shadow line. Only its RGB is used, because Color.FromArgb
            /// supplies the alpha.
            /// </summary>
            public static readonly Color ShadowColor = Color.Black;
            public const int TopShadowWidth = 4;
        }

        /// <summary>
        /// Returns the parameters of an available ImageCodec included in the used framework
        /// </summary>
        /// <param name="mimeType">mimetype as string, e.g. "image/png" or "image/jpeg"</param>
        /// <returns>ImageCodecInfo that provides details about available imageCodec</returns>
        public ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            ImageCodecInfo[] encoders;

            encoders = ImageCodecInfo.GetImageEncoders();

            for (int j = 0; j < encoders.Length; ++j)
            {
                // The comparison is exact and case-sensitive, and the first matching encoder wins.
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            // An unknown MIME type raises a plain Exception rather than returning null, so callers
            // must catch it.
            throw new Exception(string.Format("\"{0}\" mime type not found in ImageCodecInfo", mimeType));
        }

        /// <summary>
        /// Holds an expected version for one assembly file. CheckAssemblyVersions fills
        /// CurrentVersion on the copies it reports with the version found on disk.
        /// </summary>
        public class VersionInfo
        {
            public string AssemblyName { get; private set; }
            public string AssemblyVersionString { get; private set; }
            public System.Version AssemblyVersion { get; private set; }
            public System.Version CurrentVersion { get; set; }
            public string AssemblyFile { get; private set; }

            public VersionInfo(string AssemblyName, System.Version AssemblyVersion, string AssemblyFile)
            {
                this.AssemblyName = AssemblyName;
                this.AssemblyVersion = AssemblyVersion;
                this.AssemblyFile = AssemblyFile;
                // AssemblyVersion must be non-null. Undefined Build or Revision parts are -1, so
                // new Version(1, 2) gives "1.2.-1.-1".
                this.AssemblyVersionString = string.Format("{0}.{1}.{2}.{3}", this.AssemblyVersion.Major, this.AssemblyVersion.Minor, this.AssemblyVersion.Build, this.AssemblyVersion.Revision);
            }

        }

        public enum VersionMatchCondition
        {
            Less,
            Equal,
            Greater
        }

        /// <summary>
        /// Files are resolved against Environment.CurrentDirectory, which is the process working
        /// directory and not necessarily the executable's folder.
        /// </summary>
        public List<VersionInfo> CheckAssemblyVersions(List<Pelretro.CoreLib.VersionInfo> Versions, VersionMatchCondition MatchCondition = VersionMatchCondition.Equal) {
            return this.CheckAssemblyVersions(Environment.CurrentDirectory, Versions, MatchCondition);
        }

        /// <summary>
        /// Returns copies of the entries that fail MatchCondition; an empty list means every file
        /// met it.
        /// </summary>
        public List<VersionInfo> CheckAssemblyVersions(string AssemblyDirectory, List<Pelretro.CoreLib.VersionInfo> Versions, VersionMatchCondition MatchCondition = VersionMatchCondition.Equal)
        {
            List<VersionInfo> Result = new List<VersionInfo>();

            foreach (VersionInfo CheckVersion in Versions)
            {
                // GetAssemblyName reads the file's manifest without loading it. A missing or
                // non-assembly file throws and aborts the whole check.
                System.Version AssemblyVersion = AssemblyName.GetAssemblyName(string.Format("{0}\\{1}", AssemblyDirectory, CheckVersion.AssemblyFile)).Version;
                bool VersionConditionToMet = false;

                if (MatchCondition.Equals(VersionMatchCondition.Less))
                    VersionConditionToMet = AssemblyVersion < CheckVersion.AssemblyVersion;
                else if (MatchCondition.Equals(VersionMatchCondition.Equal))
                    VersionConditionToMet = AssemblyVersion == CheckVersion.AssemblyVersion;
                else if (MatchCondition.Equals(VersionMatchCondition.Greater))
                    VersionConditionToMet = AssemblyVersion > CheckVersion.AssemblyVersion;

                if (!VersionConditionToMet)
                {
                    VersionInfo _Version = new VersionInfo(CheckVersion.AssemblyName, CheckVersion.AssemblyVersion, CheckVersion.AssemblyFile);
                    _Version.CurrentVersion = AssemblyVersion;
                    Result.Add(_Version);
                }
            }
            return Result;
        }

        /// <summary>
        /// Each selected edge gets four one-pixel lines from the edge inward with alpha 64, 48, 32
        /// and 16, so the shadow fades toward the interior. Where two edges meet, the lines overlap
        /// and the corner comes out darker.
        /// </summary>
        public void DrawControlInnerShadow(Graphics gr, bool topShadow, bool leftShadow, bool bottomShadow, bool rightShadow)
        {
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            gr.InterpolationMode = InterpolationMode.NearestNeighbor;
            if (leftShadow)
            {
                // Math.Min here and Math.Max in the pen keep the alpha within 0..255, which
                // Color.FromArgb requires.
                int leftAlpha = Math.Min(0xff, 0x40);
                for (int i = 0; i < 4; i++)
                {
                    using (Pen leftPen = new Pen(Color.FromArgb(Math.Max(0, leftAlpha - (0x10 * i)), PanelShadow.ShadowColor)))
                    {
                        gr.DrawLine(leftPen, i, 0f, i, gr.VisibleClipBounds.Height);
                    }
                }
            }
            if (topShadow)
            {
                int topAlpha = Math.Min(0xff, 0x40);
                for (int j = 0; j < 4; j++)
                {
                    using (Pen topPen = new Pen(Color.FromArgb(Math.Max(0, topAlpha - (0x10 * j)), PanelShadow.ShadowColor)))
                    {
                        gr.DrawLine(topPen, 0f, j, gr.VisibleClipBounds.Width, j);
                    }
                }
            }
            if (rightShadow)
            {
                int rightAlpha = Math.Min(0xff, 0x40);
                for (int k = 0; k < 4; k++)
                {
                    using (Pen rightPen = new Pen(Color.FromArgb(Math.Max(0, rightAlpha - (0x10 * k)), PanelShadow.ShadowColor)))
                    {
                        // The last visible column is Width - 1, so the right and bottom lines
                        // start there and step inward by k.
                        gr.DrawLine(rightPen, gr.VisibleClipBounds.Width - 1 - k, 0f, gr.VisibleClipBounds.Width - 1 - k, gr.VisibleClipBounds.Height);
                    }
                }
            }
            if (bottomShadow)
            {
                int bottomAlpha = Math.Min(0xff, 0x40);
                for (int m = 0; m < 4; m++)
                {
                    using (Pen bottomPen = new Pen(Color.FromArgb(Math.Max(0, bottomAlpha - (0x10 * m)), PanelShadow.ShadowColor)))
                    {
                        gr.DrawLine(bottomPen, 0f, gr.VisibleClipBounds.Height - 1 - m, gr.VisibleClipBounds.Width, gr.VisibleClipBounds.Height - 1 - m);
                    }
                }
            }
        }

        public void DrawControlInnerShadow(Graphics gr)
        {
            this.DrawControlInnerShadow(gr, true, true, true, true);
        }

        /// <summary>
        /// CreateGraphics draws straight onto the control's surface outside its Paint handling, so
        /// the control's next repaint overwrites the shadow.
        /// </summary>
        public void DrawControlInnerShadow(Control control, bool topShadow, bool leftShadow, bool bottomShadow, bool rightShadow)
        {
            // The using block disposes the Graphics created for this one drawing pass.
            using (Graphics gr = control.CreateGraphics())
            {
                this.DrawControlInnerShadow(gr, topShadow, leftShadow, bottomShadow, rightShadow);
            }
        }

        public void DrawControlInnerShadow(Control control)
        {
            using (Graphics gr = control.CreateGraphics())
            {
                this.DrawControlInnerShadow(gr, true, true, true, true);
            }
        }

    }

}
