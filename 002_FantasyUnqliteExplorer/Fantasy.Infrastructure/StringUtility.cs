namespace Fantasy.Infrastructure
{
    using System;

    /// <summary>
    /// String helpers, callable as extension methods.
    /// </summary>
    public static class StringUtility
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Appends a backslash when the path does not already end with one, so a file name can be
        /// concatenated to it.
        /// </summary>
        public static string EnsureBackSlash(string path)
        {
            return path.EndsWith(@"\", StringComparison.Ordinal) ? path : path + @"\";
        }

        /// <summary>
        /// Case-sensitive ordinal comparison.
        /// </summary>
        public static bool OrdinalEquals(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.Ordinal);
        }
    }
}
