/*
 * Builds the server URI from a host, a port and the HTTPS flag, e.g. a host name, port 8080 and
 * UseSSL true give an https URI on port 8080.
 */
using System;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public static class UriProvider
    {
        internal static Uri Get(string DestinationIP, int DestinationPort, bool UseSSL)
        {
            Uri uri = null;
            try
            {
                UriBuilder uribuilder = new UriBuilder();
                uribuilder.Scheme = UseSSL ? Uri.UriSchemeHttps : Uri.UriSchemeHttp;
                uribuilder.Host = DestinationIP;
                uribuilder.Port = DestinationPort;

                uri = uribuilder.Uri;
            }
            catch (Exception)
            {
                // If the host value cannot be used as a host but is itself an absolute URI, that
                // URI is kept with only its port replaced and UseSSL is not applied; otherwise
                // null is returned.
                if (Uri.IsWellFormedUriString(DestinationIP, UriKind.Absolute))
                {
                    uri = new UriBuilder(DestinationIP)
                    {
                        Port = DestinationPort
                    }.Uri;
                    

                }
            }
            return uri;

        }
    }
}
