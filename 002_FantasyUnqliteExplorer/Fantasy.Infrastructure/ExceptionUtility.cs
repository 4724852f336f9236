namespace Fantasy.Infrastructure
{
    using System;

    /// <summary>
    /// Argument checks shared by the Fantasy libraries.
    /// </summary>
    public static class ExceptionUtility
    {
        /// <summary>
        /// Throws ArgumentNullException naming the parameter when the value is null.
        /// </summary>
        public static void ThrowOnArgumentNull(object value, string parameterName)
        {
            if (value == null)
                throw new ArgumentNullException(parameterName);
        }
    }
}
