// Stand-in for Z.ExtensionMethods, which no registry here serves: the one extension the plug-in calls.
namespace Z.ExtensionMethods
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
