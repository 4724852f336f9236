/*
 * Exercises UnqliteManager's static, id-based API on real files in each test's temporary folder.
 * Databases are made through the base class and changed through the manager by id. They are read
 * back either by id or through ReadFile, a fresh connection that sees only what reached the file.
 * An unknown id gives null, false or an empty string rather than throwing, while a null path
 * throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Fantasy.UnqliteExplorer.Tests
{
    public class UnqliteManagerTests : DatabaseTestBase
    {
        [Fact]
        public void CreatedDatabaseReturnsTheAddedPairs()
        {
            Guid id = CreateDatabase("create.unqlite", "alpha", "1", "beta", "2");

            Assert.True(File.Exists(PathOf("create.unqlite")));
            Assert.Equal(Pairs("alpha", "1", "beta", "2"), UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void AddWithoutOverwriteKeepsAnExistingKeyAndWithOverwriteReplacesIt()
        {
            Guid id = CreateDatabase("add.unqlite", "alpha", "1");

            // Without overwrite, an existing key makes the add fail and keeps the stored value 1.
            Assert.False(UnqliteManager.AddKeyValuePair(id, "alpha", "2", false));
            Assert.Equal(Pairs("alpha", "1"), UnqliteManager.GetKeyValueCollection(id));

            // With overwrite, the same key is accepted and its value becomes 3, still as one pair.
            Assert.True(UnqliteManager.AddKeyValuePair(id, "alpha", "3", true));
            Assert.Equal(Pairs("alpha", "3"), UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void AddWithoutOverwriteComparesKeysByCase()
        {
            Guid id = CreateDatabase("case.unqlite", "alpha", "1");

            Assert.True(UnqliteManager.AddKeyValuePair(id, "Alpha", "2", false));
            // "Alpha" is a new key beside "alpha" and is listed first though added later, matching
            // ordinal order, where 'A' (65) comes before 'a' (97).
            Assert.Equal(Pairs("Alpha", "2", "alpha", "1"), UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void SetKeyValuePairEditsTheValue()
        {
            Guid id = CreateDatabase("edit.unqlite", "alpha", "1", "beta", "2");

            Assert.True(UnqliteManager.SetKeyValuePair(id, "beta", "edited"));

            Assert.Equal(Pairs("alpha", "1", "beta", "edited"), UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void RemoveKeyValuePairRemovesOnlyTheSelectedPairs()
        {
            Guid id = CreateDatabase("remove.unqlite", "alpha", "1", "beta", "2", "gamma", "3");

            // The pairs to remove are passed as a list; beta, absent from it, stays.
            Assert.True(UnqliteManager.RemoveKeyValuePair(id, Pairs("alpha", "1", "gamma", "3")));

            Assert.Equal(Pairs("beta", "2"), UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void RemoveAllEmptiesTheDatabase()
        {
            Guid id = CreateDatabase("all.unqlite", "alpha", "1", "beta", "2", "gamma", "3");

            Assert.True(UnqliteManager.RemoveAll(id));

            Assert.Empty(UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void FlushWritesThePairsToTheFileAndKeepsTheDatabaseOpen()
        {
            Guid id = CreateDatabase("flush.unqlite", "alpha", "1");

            Assert.True(UnqliteManager.Flush(id));
            // ReadFile opens a second connection, so this shows that Flush wrote the pair to disk.
            Assert.Equal(Pairs("alpha", "1"), ReadFile(PathOf("flush.unqlite")));

            // The id still works after Flush, so flushing does not close the database.
            Assert.True(UnqliteManager.AddKeyValuePair(id, "beta", "2", false));
            Assert.Equal(Pairs("alpha", "1", "beta", "2"), UnqliteManager.GetKeyValueCollection(id));
        }

        [Fact]
        public void DisconnectAllWritesWhatANewConnectionSees()
        {
            Guid first = CreateDatabase("first.unqlite", "alpha", "1");
            Guid second = CreateDatabase("second.unqlite", "beta", "2");
            // first is disconnected before DisconnectAll runs, and DisconnectAll must not fail on
            // it; both files then hold their pairs.
            UnqliteManager.DisconnectDatabase(first);

            UnqliteManager.DisconnectAll();

            Assert.Equal(Pairs("alpha", "1"), ReadFile(PathOf("first.unqlite")));
            Assert.Equal(Pairs("beta", "2"), ReadFile(PathOf("second.unqlite")));
        }

        [Fact]
        public void DuplicateCopiesToAnotherFolderAndToTheSourceFolder()
        {
            Guid id = CreateDatabase("source.unqlite", "alpha", "1");
            // Flushed before duplicating so that the source file holds alpha.
            UnqliteManager.Flush(id);
            string otherFolder = PathOf("other");
            Directory.CreateDirectory(otherFolder);
            string otherPath = Path.Combine(otherFolder, "copy.unqlite");

            // With the third argument false, the destination is used as the full path given, and
            // that path is returned on success.
            Assert.Equal(otherPath, UnqliteManager.DuplicateDatabase(id, otherPath, false, false));
            // With the third argument true, the bare name "beside.unqlite" is placed in the
            // source's folder, and that full path comes back.
            Assert.Equal(PathOf("beside.unqlite"), UnqliteManager.DuplicateDatabase(id, "beside.unqlite", true, false));

            Assert.Equal(Pairs("alpha", "1"), ReadFile(otherPath));
            Assert.Equal(Pairs("alpha", "1"), ReadFile(PathOf("beside.unqlite")));
        }

        [Fact]
        public void DuplicateOverwritesAnExistingFileOnlyWhenAskedTo()
        {
            Guid id = CreateDatabase("source.unqlite", "alpha", "1");
            UnqliteManager.Flush(id);
            UnqliteManager.Flush(CreateDatabase("taken.unqlite", "beta", "2"));

            // The name is taken and overwrite is false, so the result is an empty string and the
            // file keeps beta.
            Assert.Equal(string.Empty, UnqliteManager.DuplicateDatabase(id, "taken.unqlite", true, false));
            Assert.Equal(Pairs("beta", "2"), ReadFile(PathOf("taken.unqlite")));

            // With overwrite true, the copy replaces the file and the full path comes back.
            Assert.Equal(PathOf("taken.unqlite"), UnqliteManager.DuplicateDatabase(id, "taken.unqlite", true, true));
            Assert.Equal(Pairs("alpha", "1"), ReadFile(PathOf("taken.unqlite")));
        }

        [Fact]
        public void RenameMovesTheFileBesideItAndKeepsItsPairs()
        {
            Guid id = CreateDatabase("old.unqlite", "alpha", "1");

            // The new name has no extension; the file becomes new.unqlite in the same folder.
            Assert.True(UnqliteManager.RenameDatabase(id, "new"));

            Assert.False(File.Exists(PathOf("old.unqlite")));
            // The database under the same id now reports the new path.
            Assert.Equal(PathOf("new.unqlite"), UnqliteManager.GetDatabase(id).FileName);
            Assert.Equal(Pairs("alpha", "1"), UnqliteManager.GetKeyValueCollection(id));
            Assert.Equal(Pairs("alpha", "1"), ReadFile(PathOf("new.unqlite")));
        }

        [Fact]
        public void DeleteRemovesTheFileAndForgetsTheId()
        {
            Guid id = CreateDatabase("doomed.unqlite", "alpha", "1");

            Assert.True(UnqliteManager.DeleteDatabase(id));

            Assert.False(File.Exists(PathOf("doomed.unqlite")));
            Assert.Null(UnqliteManager.GetDatabase(id));
            // The id is forgotten after deletion, so a second delete reports false.
            Assert.False(UnqliteManager.DeleteDatabase(id));
        }

        [Fact]
        public void UnknownIdChangesNothing()
        {
            Guid unknown = Guid.NewGuid();

            Assert.Null(UnqliteManager.GetKeyValueCollection(unknown));
            Assert.False(UnqliteManager.AddKeyValuePair(unknown, "alpha", "1", true));
            Assert.False(UnqliteManager.SetKeyValuePair(unknown, "alpha", "1"));
            Assert.False(UnqliteManager.RemoveKeyValuePair(unknown, Pairs("alpha", "1")));
            Assert.False(UnqliteManager.RemoveAll(unknown));
            Assert.False(UnqliteManager.Flush(unknown));
            Assert.False(UnqliteManager.RenameDatabase(unknown, "other"));
            // Each call on an id never handed out returns its failure value: null, false or an
            // empty path.
            Assert.Equal(string.Empty, UnqliteManager.DuplicateDatabase(unknown, "copy.unqlite", true, true));
        }

        [Fact]
        public void ConnectRefusesANullPath()
        {
            // A null path throws instead of giving Guid.Empty, unlike the bad or missing files in
            // the next test.
            Assert.Throws<ArgumentNullException>(() => UnqliteManager.ConnectDatabase(null));
        }

        [Fact]
        public void ConnectAndCreateGiveNoIdForAFileThatCannotBeOpened()
        {
            string path = PathOf("notes.txt");
            File.WriteAllText(path, "not a database");

            Assert.Equal(Guid.Empty, UnqliteManager.ConnectDatabase(path));
            Assert.Equal(Guid.Empty, UnqliteManager.ConnectDatabase(PathOf("missing.unqlite")));
            Assert.Equal(Guid.Empty, UnqliteManager.CreateDatabase(path));
            // Create on an existing non-database file gives Guid.Empty and leaves the file's text
            // untouched.
            Assert.Equal("not a database", File.ReadAllText(path));
        }
    }
}
