/*
 * Parses a proxy setting "host:port", optionally followed by "|user|password", into the static
 * WebProxy that WebClientEx copies when constructed, so CreateProxy must run before those clients
 * are created. An empty setting, or any parse failure such as a missing or non-numeric port,
 * leaves the previous proxy unchanged.
 */
using System;
using System.Net;

namespace TORREBEX.Tools
{
    public class WebProxyHelper
    {
        public static WebProxy webProxy { get; private set; }

        public static void CreateProxy(string webproxy)
        {
            if (string.IsNullOrEmpty(webproxy))
                return;
            try
            {
                var list = webproxy.Split(new char[] { '|' });

                #region Proxy Server
                var proxyserver = list[0].Split(new char[] { ':' });

                string serverurl = proxyserver[0];
                int port = int.Parse(proxyserver[1]);

                WebProxy proxy = new WebProxy(serverurl, port);
                #endregion

                #region Credentials
                // Credentials are set only when both user and password fields exist, so
                // "host:8080|user" gets none.
                if (list.Length >= 3)
                {
                    string name = list[1];
                    string password = list[2];
                    NetworkCredential nc = new NetworkCredential(name, password);
                    proxy.Credentials = nc;
                }
                #endregion

                webProxy = proxy;
            }
            catch (Exception)
            {

            }
        }
    }
}
