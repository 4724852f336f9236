// Stand-in for UnQLite's C# wrapper (System.Data.Unqlite): see UnqliteDB.cs.
namespace System.Data.Unqlite
{
    public enum UnqliteOpenMode
    {
        /// <summary>Opens an existing database file.</summary>
        ReadWrite,
        /// <summary>Opens the database file, creating it when missing.</summary>
        Create
    }
}
