// Stand-in for the string table that hides the library's own texts behind numeric ids. It
// decodes nothing: every id comes back as its decimal text.
using System.Globalization;

namespace Localization
{
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
