/*
 * Keeps the session's open Unqlite databases in one static dictionary, keyed by a Guid issued on
 * connect or create, and runs each database operation by that id. The UI stores the same Guid in
 * tree items, so every action goes from id to UnqliteDB here. An unknown id gives false, null, an
 * empty Guid or an empty string, or the call does nothing, rather than throwing. Listing, clearing
 * and existence checks all walk the store with a key/value cursor.
 */
namespace Fantasy.UnqliteExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Data.Unqlite;
    using System.IO;
    using Fantasy.Infrastructure;


    internal static class UnqliteManager
    {
        /// <summary>
        /// Entries are added by ConnectDatabase and CreateDatabase and removed only by
        /// DeleteDatabase.
        /// </summary>
        private static Dictionary<Guid, UnqliteDB> DatabaseRepository = new Dictionary<Guid, UnqliteDB>();

        /// <summary>
        /// The id is registered only when Open succeeds; otherwise Guid.Empty is returned.
        /// </summary>
        public static Guid ConnectDatabase(string databasePath)
        {
            ExceptionUtility.ThrowOnArgumentNull(databasePath, "databasePath");

            Guid result = Guid.NewGuid();
            UnqliteDB db = UnqliteDB.Create();
            if (!db.Open(databasePath, UnqliteOpenMode.ReadWrite))
                return Guid.Empty;
            DatabaseRepository[result] = db;
            return result;
        }

        /// <summary>
        /// Returns null for an unknown id, so callers such as the export dialog can receive null.
        /// </summary>
        public static UnqliteDB GetDatabase(Guid databaseId)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return null;
            return DatabaseRepository[databaseId];
        }

        /// <summary>
        /// Unknown ids are ignored. Otherwise the database is closed.
        /// </summary>
        public static void DisconnectDatabase(Guid databaseId)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return;

            UnqliteDB db = DatabaseRepository[databaseId];
            if (db != null)
                db.Close();
        }

        /// <summary>
        /// Closes each registered database. MainWindow calls this when it starts closing.
        /// </summary>
        public static void DisconnectAll()
        {
            if (DatabaseRepository.IsNullOrEmpty())
                return;

            foreach (var item in DatabaseRepository)
            {
                item.Value.Close();
            }
        }

        /// <summary>
        /// The flush is done through Reconnect on the database, and its result is returned. An
        /// unknown id or a null entry returns false.
        /// </summary>
        public static bool Flush(Guid databaseId)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            if (db == null)
                return false;
            return db.Reconnect();
        }

        /// <summary>
        /// Works like ConnectDatabase but opens in Create mode, so a new file can be made at the
        /// path. Returns Guid.Empty if the open fails.
        /// </summary>
        public static Guid CreateDatabase(string databasePath)
        {
            Guid result = Guid.NewGuid();
            UnqliteDB db = UnqliteDB.Create();
            if (!db.Open(databasePath, UnqliteOpenMode.Create))
                return Guid.Empty;
            DatabaseRepository[result] = db;
            return result;
        }

        /// <summary>
        /// Copies the source database file without registering the copy. With sameLocation, the
        /// source directory text and destDatabasePath are joined with no separator added. For
        /// example, C:\data\ and copy.unqlite give C:\data\copy.unqlite, so the directory text must
        /// end in a separator.
        /// </summary>
        public static string DuplicateDatabase(Guid sourceDatabaseId, string destDatabasePath, bool sameLocation, bool overwriteExists)
        {
            if (!DatabaseRepository.ContainsKey(sourceDatabaseId))
                return string.Empty;

            UnqliteDB db = DatabaseRepository[sourceDatabaseId];
            string orgDbName = db.FileName;

            string destPath = destDatabasePath;
            if (sameLocation)
            {
                string directory = orgDbName.GetDirectory();
                destPath = directory + destDatabasePath;
            }
            // Returns the destination path on success, and an empty string when the copy fails or
            // the id is unknown.
            if (!orgDbName.CopyFile(destPath, overwriteExists))
                return string.Empty;
            return destPath;
        }

        /// <summary>
        /// The database is closed first so its file can be renamed, then reopened in ReadWrite mode
        /// at the new path. The result is that of the reopen. newName is a bare name: "sales" in
        /// directory D gives D followed by sales.unqlite.
        /// </summary>
        public static bool RenameDatabase(Guid databaseId, string newName)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            db.Close();
            string directory = db.FileName.GetDirectory();
            string newPath = string.Format("{0}{1}.unqlite", directory, newName);

            newPath.RenameFile(db.FileName);
            return db.Open(newPath, UnqliteOpenMode.ReadWrite);
        }

        /// <summary>
        /// The entry is closed and unregistered before the file is deleted, so the id is unknown
        /// afterwards even if the delete fails. The delete result is returned.
        /// </summary>
        public static bool DeleteDatabase(Guid databaseId)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            db.Close();
            DatabaseRepository.Remove(databaseId);
            return db.FileName.DeleteFile();
        }

        /// <summary>
        /// With overwriteKey false, an existing key returns false without writing. With true, any
        /// stored value is replaced. The existence check scans pairs until it finds a match.
        /// </summary>
        public static bool AddKeyValuePair(Guid databaseId, string key, string value, bool overwriteKey)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            if (!overwriteKey)
            {
                if (KeyExists(db, key))
                    return false;
            }
            return db.SaveKeyValue(key, value);
        }

        /// <summary>
        /// Writes whether or not the key exists, replacing any stored value.
        /// </summary>
        public static bool SetKeyValuePair(Guid databaseId, string key, string value)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            return db.SaveKeyValue(key, value);
        }

        /// <summary>
        /// Only the keys of the pairs are used. True means the id was known, because the result of
        /// each delete is not looked at.
        /// </summary>
        public static bool RemoveKeyValuePair(Guid databaseId, List<KeyValuePair<string, string>> keyValues)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            foreach (KeyValuePair<string, string> item in keyValues)
            {
                db.DeleteKeyValue(item.Key);
            }
            return true;
        }

        /// <summary>
        /// Walks the store with one cursor, deleting each key as it is read and then advancing.
        /// </summary>
        public static bool RemoveAll(Guid databaseId)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return false;

            UnqliteDB db = DatabaseRepository[databaseId];
            using (var cursor = db.CreateKeyValueCursor())
            {
                while (cursor.Read())
                {
                    string key = cursor.GetKey();
                    db.DeleteKeyValue(key);
                    cursor.Next();
                }
                return true;
            }
        }

        /// <summary>
        /// Reads all pairs into a new list in cursor order. Returns null for an unknown id and an
        /// empty list for an empty store.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetKeyValueCollection(Guid databaseId)
        {
            if (!DatabaseRepository.ContainsKey(databaseId))
                return null;

            UnqliteDB db = DatabaseRepository[databaseId];
            using (var cursor = db.CreateKeyValueCursor())
            {
                List<KeyValuePair<string, string>> collection = new List<KeyValuePair<string, string>>();
                while (cursor.Read())
                {
                    collection.Add(new KeyValuePair<string, string>(cursor.GetKey(), cursor.GetValue()));
                    cursor.Next();
                }
                return collection;
            }
        }


        /// <summary>
        /// Keys are compared ordinally, so keys that differ only in case count as different. The
        /// scan stops at the first match.
        /// </summary>
        private static bool KeyExists(UnqliteDB db, string key)
        {
            using (var cursor = db.CreateKeyValueCursor())
            {
                while (cursor.Read())
                {
                    if (cursor.GetKey().OrdinalEquals(key))
                        return true;

                    cursor.Next();
                }
                return false;
            }
        }
    }
}
