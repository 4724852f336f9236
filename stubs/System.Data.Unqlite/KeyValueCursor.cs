// Stand-in for UnQLite's C# wrapper (System.Data.Unqlite): see UnqliteDB.cs.
namespace System.Data.Unqlite
{
    using System.Collections.Generic;

    /// <summary>
    /// Walks the pairs a database held when the cursor was made.
    /// </summary>
    public sealed class KeyValueCursor : IDisposable
    {
        private readonly List<KeyValuePair<string, string>> entries;

        private int position;

        internal KeyValueCursor(List<KeyValuePair<string, string>> entries)
        {
            this.entries = entries;
        }

        /// <summary>
        /// True while the cursor stands on an entry.
        /// </summary>
        public bool Read()
        {
            return position < entries.Count;
        }

        public void Next()
        {
            position++;
        }

        public string GetKey()
        {
            return entries[position].Key;
        }

        public string GetValue()
        {
            return entries[position].Value;
        }

        public void Dispose()
        {
        }
    }
}
