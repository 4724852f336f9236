// Stand-in for UnQLite's C# wrapper (System.Data.Unqlite), which no package registry serves.
// It is a real key/value store kept in one file, but the file format is its own, not UnQLite's:
// it cannot open UnQLite databases, and UnQLite cannot open its files.
namespace System.Data.Unqlite
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A key/value database kept in one file. The pairs are held in memory while the database is
    /// open; changes reach the file on Close.
    /// </summary>
    public sealed class UnqliteDB
    {
        private const string FileHeader = "Fantasy key/value stand-in 1";

        private SortedDictionary<string, string> store;

        private bool changed;

        private UnqliteDB()
        {
        }

        public static UnqliteDB Create()
        {
            return new UnqliteDB();
        }

        /// <summary>
        /// The file last opened; kept after Close.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Loads the file. ReadWrite needs an existing file; Create makes an empty one when it is
        /// missing. Returns false, leaving the database closed, when the file cannot be read or is
        /// not of this format.
        /// </summary>
        public bool Open(string fileName, UnqliteOpenMode mode)
        {
            FileName = fileName;
            store = null;
            changed = false;
            var pairs = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (mode == UnqliteOpenMode.Create && !File.Exists(fileName))
            {
                store = pairs;
                WriteFile();
                return true;
            }

            try
            {
                using (var reader = new BinaryReader(File.OpenRead(fileName), Encoding.UTF8))
                {
                    if (reader.ReadString() != FileHeader)
                        return false;
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string key = reader.ReadString();
                        pairs[key] = reader.ReadString();
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
            store = pairs;
            return true;
        }

        /// <summary>
        /// Writes pending changes to the file; a second Close does nothing.
        /// </summary>
        public void Close()
        {
            if (store == null)
                return;
            if (changed)
                WriteFile();
            store = null;
        }

        /// <summary>
        /// Close, then Open the same file again.
        /// </summary>
        public bool Reconnect()
        {
            Close();
            return Open(FileName, UnqliteOpenMode.ReadWrite);
        }

        public bool SaveKeyValue(string key, string value)
        {
            EnsureOpen()[key] = value;
            changed = true;
            return true;
        }

        public bool DeleteKeyValue(string key)
        {
            bool removed = EnsureOpen().Remove(key);
            changed |= removed;
            return removed;
        }

        /// <summary>
        /// A cursor over the pairs as they are now, in ordinal key order; later changes do not
        /// move it.
        /// </summary>
        public KeyValueCursor CreateKeyValueCursor()
        {
            return new KeyValueCursor(new List<KeyValuePair<string, string>>(EnsureOpen()));
        }

        private SortedDictionary<string, string> EnsureOpen()
        {
            if (store == null)
                throw new InvalidOperationException("The database is not open.");
            return store;
        }

        private void WriteFile()
        {
            using (var writer = new BinaryWriter(File.Create(FileName), Encoding.UTF8))
            {
                writer.Write(FileHeader);
                writer.Write(store.Count);
                foreach (var pair in store)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value);
                }
            }
            changed = false;
        }
    }
}
