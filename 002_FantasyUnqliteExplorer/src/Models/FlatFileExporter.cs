/*
 * Writes every key/value pair of a database to a new text file as readable blocks. ExportData
 * walks the database with a key/value cursor and writes one block per pair. Any exception,
 * including the one raised when the file already exists, is shown to the user in an error box and
 * is not thrown.
 */
namespace Fantasy.UnqliteExplorer.Models
{
    using System.Data.Unqlite;
    using Fantasy.Infrastructure;
    using System.Text;
    using System.IO;
    using System;


    public sealed class FlatFileExporter : DataExporter
    {
        public override void ExportData(UnqliteDB dbToExport, string exportPath)
        {
            // A null database or an empty path ends the call silently, with no message.
            if (dbToExport == null || exportPath.IsNullOrEmpty())
                return;

            try
            {
                // CreateNew makes the open fail if the file already exists, so an earlier export
                // is never overwritten. The exception lands in the catch below.
                using (FileStream fs = new FileStream(exportPath, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    // The text is written in the system default encoding.
                    using (var sw = new StreamWriter(fs, Encoding.Default))
                    {
                        using (KeyValueCursor cursor = dbToExport.CreateKeyValueCursor())
                        {
                            while (cursor.Read())
                            {
                                string key = cursor.GetKey();
                                string value = cursor.GetValue();

                                StringBuilder sb = new StringBuilder();
                                // Each pair gives "Key -> k" and "Value -> v", then a blank line
                                // from AppendLine. WriteLine adds one more line break, so blocks
                                // are separated by two blank lines.
                                sb.AppendLine(string.Format("Key -> {0}", key));
                                sb.AppendLine(string.Format("Value -> {0}", value));
                                sb.AppendLine();
                                sw.WriteLine(sb.ToString());

                                cursor.Next();
                            }
                        }
                    }
                }
            }catch(Exception e)
            {
                UIHelper.ShowError(e.ToString());
            }
        }
    }
}
