namespace Fantasy.Infrastructure
{
    using System;
    using System.Collections;

    /// <summary>
    /// Helpers for collections and ids, callable as extension methods.
    /// </summary>
    public static class CollectionUtility
    {
        /// <summary>
        /// True for null or for a collection with no items; arrays, lists, dictionaries and WPF
        /// item collections are all ICollection.
        /// </summary>
        public static bool IsNullOrEmpty(this ICollection collection)
        {
            return collection == null || collection.Count == 0;
        }

        /// <summary>
        /// True for Guid.Empty.
        /// </summary>
        public static bool IsEmpty(this Guid id)
        {
            return id == Guid.Empty;
        }
    }
}
