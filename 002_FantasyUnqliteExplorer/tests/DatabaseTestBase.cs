using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// UnqliteManager keeps one repository for the whole program, and DisconnectAll closes every
// database in it, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fantasy.UnqliteExplorer.Tests
{
    /// <summary>
    /// Gives each test an empty temporary folder, removed afterwards with the databases closed.
    /// </summary>
    public abstract class DatabaseTestBase : IDisposable
    {
        protected DatabaseTestBase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "unqlite-explorer-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        protected string Folder { get; }

        protected string PathOf(string fileName)
        {
            return Path.Combine(Folder, fileName);
        }

        /// <summary>
        /// Creates a database in the folder through UnqliteManager and adds the pairs.
        /// </summary>
        protected Guid CreateDatabase(string fileName, params string[] keysAndValues)
        {
            Guid id = UnqliteManager.CreateDatabase(PathOf(fileName));
            foreach (var pair in Pairs(keysAndValues))
                Assert.True(UnqliteManager.AddKeyValuePair(id, pair.Key, pair.Value, false));
            return id;
        }

        protected static List<KeyValuePair<string, string>> Pairs(params string[] keysAndValues)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < keysAndValues.Length; i += 2)
                pairs.Add(new KeyValuePair<string, string>(keysAndValues[i], keysAndValues[i + 1]));
            return pairs;
        }

        /// <summary>
        /// What a new connection to the file sees.
        /// </summary>
        protected static List<KeyValuePair<string, string>> ReadFile(string path)
        {
            return UnqliteManager.GetKeyValueCollection(UnqliteManager.ConnectDatabase(path));
        }

        public void Dispose()
        {
            UnqliteManager.DisconnectAll();
            Directory.Delete(Folder, true);
        }
    }
}
