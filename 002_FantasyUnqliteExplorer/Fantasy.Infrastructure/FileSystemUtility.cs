namespace Fantasy.Infrastructure
{
    using System.IO;

    /// <summary>
    /// File and path helpers, callable as extension methods on paths.
    /// </summary>
    public static class FileSystemUtility
    {
        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Deletes the file; false when there was no file to delete.
        /// </summary>
        public static bool DeleteFile(this string path)
        {
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        /// <summary>
        /// Copies the file to destPath; when destPath exists and overwrite is off, nothing is
        /// copied and false comes back.
        /// </summary>
        public static bool CopyFile(this string sourcePath, string destPath, bool overwrite)
        {
            if (!overwrite && File.Exists(destPath))
                return false;
            File.Copy(sourcePath, destPath, overwrite);
            return true;
        }

        /// <summary>
        /// Moves the file at oldPath to the path this is called on.
        /// </summary>
        public static void RenameFile(this string newPath, string oldPath)
        {
            File.Move(oldPath, newPath);
        }

        /// <summary>
        /// The folder of a file path, ending with a separator, so a file name can be concatenated
        /// to it.
        /// </summary>
        public static string GetDirectory(this string path)
        {
            return Path.GetDirectoryName(path) + Path.DirectorySeparatorChar;
        }

        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}
