/*
 * Subclasses WebClient so each request it builds gets a settable timeout, 30 seconds by default,
 * plus the shared proxy from WebProxyHelper.
 */
using System;
using System.Net;

namespace TORREBEX.Tools
{
    public class WebClientEx : WebClient
    {
        public WebClientEx()
        {
            timeout = 30 * 1000;
            // Read once here, so a proxy set later by CreateProxy does not reach existing
            // instances.
            this.Proxy = WebProxyHelper.webProxy;
        }

        private int timeout; 
        public int Timeout 
        {
            get { return timeout; }
            set { this.timeout = value; }
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var w = base.GetWebRequest(address);
            w.Timeout = Timeout;
            return w;
        }
    }
}
