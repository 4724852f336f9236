/*
 * Lists the four data targets that import or export can address.
 */
namespace Fantasy.UnqliteExplorer.Models
{
    public enum ImportExportDestination
    {
        UnqliteDb,
        MsExcel,
        FlatFile,
        XmlFile
    }
}
