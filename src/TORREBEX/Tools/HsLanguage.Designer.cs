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
                if (!object.Equals(_resourceCulture, Thread.CurrentThread.CurrentCulture))
                {
                    _resourceCulture = Thread.CurrentThread.CurrentCulture;
                    _resourceMan = new global::System.Resources.ResourceManager("TORREBEX.Tools.Strings", typeof(Strings).Assembly);
                }

                string resStr = _resourceMan.GetString(key, _resourceCulture);
                return resStr;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
