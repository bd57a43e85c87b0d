/*
 * Turns proxy settings into a WebProxy for one target address, or null when no proxy should be
 * used; a null result makes HttpClient.SetProxy turn proxy use off. Null settings and any proxy
 * type other than System and Manual give null.
 */
using Pelretro.PrintService.BusinessModel.Configuration;
using System;
using System.Net;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public static class ProxyFactory
    {
        public static WebProxy Get(ProxySettings ProxySettings, Uri TargetAdress)
        {
            WebProxy result = null;
            if (ProxySettings != null)
            {
                switch (ProxySettings.ProxyType)
                {
                    // The system proxy is resolved for this target; GetProxy returns the target
                    // itself when no proxy applies, so a proxy is built only for a different,
                    // non-bypassed address. It starts with the current user's default network
                    // credentials.
                    case ProxySettings.ProxyTypes.System:
                        {
                            IWebProxy systemWebProxy = WebRequest.GetSystemWebProxy();
                            systemWebProxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;

                            Uri proyURi = systemWebProxy.GetProxy(TargetAdress);
                            if (proyURi != null && !systemWebProxy.IsBypassed(TargetAdress) && proyURi != TargetAdress)
                            {
                                result = new WebProxy(proyURi);
                                result.Credentials = systemWebProxy.Credentials;
                                result.BypassProxyOnLocal = false;
                            }
                            break;
                        }
                    case ProxySettings.ProxyTypes.Manual:
                        {
                            // Manual settings use the configured host and port; BypassProxyOnLocal
                            // false sends local addresses through the proxy too.
                            result = new WebProxy(ProxySettings.ProxyAdress, ProxySettings.ProxyPort);
                            result.BypassProxyOnLocal = false;
                            break;
                        }

                    default:
                        break;
                }


                if (result != null)
                {
                    // Configured credentials replace any credentials chosen above, for both proxy
                    // kinds.
                    if (ProxySettings.UseCredentials)
                    {

                        NetworkCredential creds = new NetworkCredential(ProxySettings.ProxyUsername, ProxySettings.ProxyPassword);
                        result.Credentials = creds;


                    }


                }

            }

            return result;
        }
    }
}
