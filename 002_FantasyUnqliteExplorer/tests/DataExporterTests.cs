/*
 * Checks each exporter's output format by exporting one two-pair database and reading the file
 * back with the matching reader: plain text, XDocument, a fresh Unqlite connection or ClosedXML.
 * The second value, "<b>&amp;</b>", holds markup and an entity, so each format must keep it
 * verbatim. The last test checks that a null database or an empty path writes no file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ClosedXML.Excel;
using Fantasy.UnqliteExplorer.Models;
using Xunit;

namespace Fantasy.UnqliteExplorer.Tests
{
    /// <summary>
    /// Exports as the export dialog does: the selected database from UnqliteManager, handed to the
    /// exporter that DataExporter.Create picks for the destination.
    /// </summary>
    public class DataExporterTests : DatabaseTestBase
    {
        /// <summary>
        /// The database is created afresh in the test's own folder, so every export reads the same
        /// pairs, alpha then beta.
        /// </summary>
        private string Export(ImportExportDestination destination, string fileName)
        {
            Guid id = CreateDatabase("source.unqlite", "alpha", "1", "beta", "<b>&amp;</b>");
            string exportPath = PathOf(fileName);
            DataExporter.Create(destination).ExportData(UnqliteManager.GetDatabase(id), exportPath);
            return exportPath;
        }

        [Fact]
        public void FlatFileListsEachPair()
        {
            string path = Export(ImportExportDestination.FlatFile, "export.txt");

            string nl = Environment.NewLine;
            // Each pair becomes a Key line and a Value line followed by two empty lines, so the
            // text ends with three line breaks.
            string expected = "Key -> alpha" + nl + "Value -> 1" + nl + nl + nl
                            + "Key -> beta" + nl + "Value -> <b>&amp;</b>" + nl + nl + nl;
            Assert.Equal(expected, File.ReadAllText(path, Encoding.Default));
        }

        [Fact]
        public void XmlFileHoldsKeysAsAttributesAndValuesAsCData()
        {
            string path = Export(ImportExportDestination.XmlFile, "export.xml");

            XElement root = XDocument.Load(path).Root;
            Assert.Equal("keyValueCollection", root.Name.LocalName);
            var pairs = root.Elements("keyValue").ToList();
            Assert.Equal(new[] { "alpha", "beta" }, pairs.Select(e => (string)e.Attribute("key")));
            // CDATA keeps the markup as text: the value reads back as "<b>&amp;</b>", not as an
            // element or a decoded "&".
            Assert.All(pairs, e => Assert.IsType<XCData>(e.FirstNode));
            Assert.Equal(new[] { "1", "<b>&amp;</b>" }, pairs.Select(e => ((XCData)e.FirstNode).Value));
        }

        [Fact]
        public void UnqliteDatabaseReplacesAnExistingFileWithTheSourcePairs()
        {
            // The target file already holds a stale pair, so the later equality check shows that
            // the export replaces the file rather than merging into it.
            UnqliteManager.Flush(CreateDatabase("export.unqlite", "stale", "0"));

            string path = Export(ImportExportDestination.UnqliteDb, "export.unqlite");

            Assert.Equal(Pairs("alpha", "1", "beta", "<b>&amp;</b>"), ReadFile(path));
        }

        [Fact]
        public void ExcelWorkbookHasAHeaderRowThenEachPair()
        {
            string path = Export(ImportExportDestination.MsExcel, "export.xlsx");

            using (var book = new XLWorkbook(path))
            {
                IXLWorksheet sheet = book.Worksheet(1);
                Assert.Equal("Key", sheet.Cell(1, "A").GetString());
                Assert.Equal("Value", sheet.Cell(1, "B").GetString());
                Assert.Equal("alpha", sheet.Cell(2, "A").GetString());
                Assert.Equal("1", sheet.Cell(2, "B").GetString());
                Assert.Equal("beta", sheet.Cell(3, "A").GetString());
                Assert.Equal("<b>&amp;</b>", sheet.Cell(3, "B").GetString());
                // Row 1 is the header and rows 2 and 3 hold the pairs, so row 4 must be empty.
                Assert.True(sheet.Cell(4, "A").IsEmpty());
            }
        }

        [Fact]
        public void NoDatabaseOrNoPathWritesNothing()
        {
            foreach (ImportExportDestination destination in Enum.GetValues(typeof(ImportExportDestination)))
            {
                DataExporter exporter = DataExporter.Create(destination);
                exporter.ExportData(null, PathOf("export"));
                exporter.ExportData(UnqliteManager.GetDatabase(CreateDatabase(destination + ".unqlite", "alpha", "1")), string.Empty);
            }

            Assert.False(File.Exists(PathOf("export")));
            // CreateDatabase makes one source file per destination, so a file count equal to the
            // enum's member count means no export added a file.
            Assert.Equal(Enum.GetValues(typeof(ImportExportDestination)).Length, Directory.GetFiles(Folder).Length);
        }
    }
}
