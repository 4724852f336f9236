/*
 * Base class for exporters that write a whole database to a path. Create maps each destination
 * choice to its exporter and returns null for any value not matched, so callers must check the
 * result before calling ExportData.
 */
namespace Fantasy.UnqliteExplorer.Models
{
    using System.Data.Unqlite;


    public abstract class DataExporter
    {
        public abstract void ExportData(UnqliteDB dbToExport, string exportPath);

        public static DataExporter Create(ImportExportDestination destination)
        {
            switch (destination)
            {
                case ImportExportDestination.FlatFile:
                    return new FlatFileExporter();
                case ImportExportDestination.MsExcel:
                    return new MsExcelExporter();
                case ImportExportDestination.UnqliteDb:
                    return new UnqliteDbExporter();
                case ImportExportDestination.XmlFile:
                    return new XmlFileExporter();
            }
            return null;
        }
    }
}
