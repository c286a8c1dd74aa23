using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace TORREBEX.Tools
{
    public static class HsLanguage
    {
        static private global::System.Resources.ResourceManager _resourceMan;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        internal static string Translate(string key)
        {
            try
            {
                // Each call asks in its own thread's culture; the manager is set before the culture
                // that marks it ready, so no thread reads a missing manager.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                if (!object.Equals(_resourceCulture, culture))
                {
                    _resourceMan = new global::System.Resources.ResourceManager("TORREBEX.Tools.Strings", typeof(Strings).Assembly);
                    _resourceCulture = culture;
                }

                string resStr = _resourceMan.GetString(key, culture);
                return resStr;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
