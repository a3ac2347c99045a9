// Stand-in for the program's hidden-string table. The table these ids index is not part of
// the source and is not decoded: each call answers the id itself as invariant decimal text.
using System.Globalization;

namespace StringResources
{
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public static string ol99ukmDA(int id)
        {
            return GetString(id);
        }
    }
}
