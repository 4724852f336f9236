/*
 * Three exporters copy every key-value pair of an open unqlite database into another format: an
 * Excel workbook, a new unqlite database file or an XML file. Each one returns silently when the
 * database is null or the path is empty. Each walks the source with a key-value cursor, checking
 * Read, taking the key and value, then calling Next. Failures are shown to the user through
 * UIHelper.ShowError and are not rethrown, so the caller cannot tell a failed export from a
 * finished one.
 */
using System;
using System.Data.Unqlite;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Linq;
using Fantasy.Infrastructure;

namespace Fantasy.UnqliteExplorer.Models
{
    /// <summary>
    /// Represents a MsExcelExporter class.
    /// </summary>
    public sealed class MsExcelExporter : DataExporter
    {
        /// <summary>
        /// Export data as an Excel workbook.
        /// </summary>
        /// <param name="dbToExport">The database to export.</param>
        /// <param name="exportPath">The export path.</param>
        public override void ExportData(UnqliteDB dbToExport, string exportPath)
        {
            if (null == dbToExport || StringUtility.IsNullOrEmpty(exportPath)) return;

            // The Excel application is declared outside the try block so the finally block can
            // still quit it when a later step throws.
            Excel._Application excelApp = null;
            Excel._Workbook wBook = null;
            Excel._Worksheet wSheet = null;

            try
            {
                // 初始化（创建）一个新的Excel实例
                excelApp = new Excel.Application();
                // Excel runs hidden; the user never sees the workbook while it is being filled.
                excelApp.Visible = false;

                // 创建Excel工作簿
                wBook = excelApp.Workbooks.Add(Type.Missing);
                // 取得Sheet1
                wSheet = (Excel.Worksheet)excelApp.ActiveSheet;

                // 填充表头。
                wSheet.Cells[1, "A"] = "Key";
                // Excel cells are 1-based and columns are addressed by letter, so row 1 holds the
                // header and keys go in column A, values in column B.
                wSheet.Cells[1, "B"] = "Value";

                // 循环写入每一行。
                using (var cursor = dbToExport.CreateKeyValueCursor())
                {
                    // Data starts below the header: the first pair goes to row 2, so the third
                    // pair read lands in row 4.
                    int rowIndex = 2;
                    while (cursor.Read())
                    {
                        string key = cursor.GetKey();
                        string value = cursor.GetValue();

                        wSheet.Cells[rowIndex, "A"] = key;
                        wSheet.Cells[rowIndex, "B"] = value;

                        // Next is called only after both cells are written, so the following Read
                        // sees the next pair.
                        cursor.Next();
                        rowIndex++;
                    }
                }

                // Columns are fitted after every row is written, so widths match the longest key
                // and value.
                wSheet.Columns[1, Type.Missing].AutoFit();
                wSheet.Columns[2, Type.Missing].AutoFit();

                // 写入Excel文件
                wBook.Save();
                // 关闭工作簿
                wBook.Close(true, exportPath, Type.Missing);
            }
            catch (Exception ex)
            {
                UIHelper.ShowError(ex.ToString());
            }
            finally
            {
                // 释放相关资源
                if (excelApp != null)
                {
                    // Quitting inside finally ends the hidden Excel instance whether or not the
                    // export succeeded; GC.Collect then forces a collection of the dropped COM
                    // wrappers.
                    excelApp.Quit();
                    excelApp = null;
                }
                GC.Collect();
            }
        }
    }

    /// <summary>
    /// Represents a UnqliteDbExporter class.
    /// </summary>
    public sealed class UnqliteDbExporter : DataExporter
    {
        /// <summary>
        /// Export data as an unqlite database.
        /// </summary>
        /// <param name="dbToExport">The database to export.</param>
        /// <param name="exportPath">The export path.</param>
        public override void ExportData(UnqliteDB dbToExport, string exportPath)
        {
            if (null == dbToExport || StringUtility.IsNullOrEmpty(exportPath)) return;
            // Any file already at the target path is deleted first, so the export starts from a
            // fresh file.
            if (FileSystemUtility.FileExists(exportPath)) FileSystemUtility.DeleteFile(exportPath);

            try
            {
                // A separate database handle is created for the target, filled pair by pair with
                // SaveKeyValue, and closed once the cursor runs out.
                var created = UnqliteDB.Create();
                created.Open(exportPath, UnqliteOpenMode.Create);

                using (var cursor = dbToExport.CreateKeyValueCursor())
                {
                    while (cursor.Read())
                    {
                        string key = cursor.GetKey();
                        string value = cursor.GetValue();

                        created.SaveKeyValue(key, value);
                        cursor.Next();
                    }
                }

                created.Close();
            }
            catch (Exception ex)
            {
                UIHelper.ShowError(ex.ToString());
            }
        }
    }

    /// <summary>
    /// Represents a XmlFileExporter class.
    /// </summary>
    public sealed class XmlFileExporter : DataExporter
    {
        /// <summary>
        /// Export data as xml.
        /// </summary>
        /// <param name="dbToExport">The database to export.</param>
        /// <param name="exportPath">The export path.</param>
        public override void ExportData(UnqliteDB dbToExport, string exportPath)
        {
            if (null == dbToExport || StringUtility.IsNullOrEmpty(exportPath)) return;

            // Create the root element.
            var root = new XElement("keyValueCollection");

            try
            {
                using (var cursor = dbToExport.CreateKeyValueCursor())
                {
                    while (cursor.Read())
                    {
                        string key = cursor.GetKey();
                        string value = cursor.GetValue();

                        // Each pair becomes a keyValue element with the key as an attribute and
                        // the value as CDATA, so value text is written without entity escaping.
                        XElement keyValueNode = new XElement("keyValue",
                                                    new XAttribute("key", key),
                                                    new XCData(value)
                                                    );
                        root.Add(keyValueNode);
                        cursor.Next();
                    }
                }

                // The whole tree is built in memory and written in one step, so an error while
                // reading leaves no file written.
                root.Save(exportPath);
            }
            catch (Exception ex)
            {
                UIHelper.ShowError(ex.ToString());
            }
        }
    }
}
