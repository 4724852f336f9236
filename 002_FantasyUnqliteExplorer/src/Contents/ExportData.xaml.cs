using Fantasy.Infrastructure;
using Fantasy.Metro.Controls;
using Fantasy.UnqliteExplorer.Models;
using System.Collections.Generic;
using System.Data.Unqlite;
using System.Windows;
using System.Windows.Controls;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Interaction logic for ExportData.xaml
    /// </summary>
    public partial class ExportData : UserControl
    {
        #region Constructors 

        /// <summary>
        /// Constructor
        /// </summary>
        public ExportData(FantasyDialog parentDialog)
        {
            InitializeComponent();

            ParentDialog = parentDialog;
            // The list is static and shared by every instance; choosing index 0 preselects the
            // first entry, the Unqlite database destination.
            CbExportDestination.ItemsSource = DestinationItemsSource;
            CbExportDestination.SelectedIndex = 0;
        }

        #endregion

        #region Properties 

        /// <summary>
        /// Parent Dialog
        /// </summary>
        public FantasyDialog ParentDialog { get; set; }

        /// <summary>
        /// The Unqlite DB to export.
        /// </summary>
        public UnqliteDB DbToExport { get; set; }

        #endregion

        #region Event Handlers 

        /// <summary>
        /// Browse button click event handler.
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// </summary>
        private void OnBrowseClick(object sender, RoutedEventArgs e)
        {
            TbExportPath.Text = UIHelper.OpenFolderDialog();
        }

        /// <summary>
        /// Cancel button click event handler.
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            ParentDialog.DialogResult = false;
            ParentDialog.Close();
        }

        /// <summary>
        /// OK button click event handler.
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        /// </summary>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            DestinationItem di = CbExportDestination.SelectedItem as DestinationItem;
            if (DbToExport != null && di != null)
            {
                // Both fields are trimmed first, so input made only of spaces counts as empty and
                // trips the warning below.
                string exportPath = TbExportPath.Text.Trim();
                string exportName = TbExportName.Text.Trim();

                if (StringUtility.IsNullOrEmpty(exportName) || StringUtility.IsNullOrEmpty(exportPath))
                {
                    // The dialog stays open here, letting the user fix the fields without losing
                    // the chosen destination.
                    UIHelper.ShowWarning("Location and name of the export file must be specified.");                    
                    return;
                }

                // The folder gets a trailing backslash before the name is appended, so "C:\Out"
                // plus "data.xml" gives "C:\Out\data.xml".
                exportPath = StringUtility.EnsureBackSlash(exportPath);
                // The destination's extension is appended unless the typed name already ends with
                // it: "data" and "data.xml" with XmlFile both become "data.xml".
                exportName = EnsureFileExtension(exportName, di.Destination);

                exportPath += exportName;

                DataExporter exporter = DataExporter.Create(di.Destination);
                // A null exporter is skipped quietly, and the dialog still closes with a true
                // result.
                if (exporter != null)
                    exporter.ExportData(DbToExport, exportPath);
            }

            // This also runs when DbToExport or the selected destination is null, so a true result
            // does not mean anything was written.
            ParentDialog.DialogResult = true;
            ParentDialog.Close();
        }

        /// <summary>
        /// Ensures the export file extention.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="destination">The export destination.</param>
        private static string EnsureFileExtension(string name, ImportExportDestination destination)
        {
            string result = name;
            string extension;

            // Any destination without its own case gets ".dbexp"; a new ImportExportDestination
            // value needs a case here to get its own extension.
            switch (destination)
            {
                case ImportExportDestination.FlatFile:
                    extension = ".txt";
                    break;
                case ImportExportDestination.MsExcel:
                    extension = ".xlsx";
                    break;
                case ImportExportDestination.UnqliteDb:
                    extension = ".unqlite";
                    break;
                case ImportExportDestination.XmlFile:
                    extension = ".xml";
                    break;
                default:
                    extension = ".dbexp";
                    break;
            }
            if (!result.EndsWith(extension, System.StringComparison.OrdinalIgnoreCase))
                result += extension;

            return result;
        }

        #endregion

        #region Data

        /// <summary>
        /// Gets DestinationItemsSource.
        /// </summary>
        private static List<DestinationItem> DestinationItemsSource = new List<DestinationItem>
        {
            new DestinationItem("db.png", "Unqlite database",ImportExportDestination.UnqliteDb),
            new DestinationItem("msexcel.png", "Microsoft excel", ImportExportDestination.MsExcel),
            new DestinationItem("generaldoc.png","Flat file destination", ImportExportDestination.FlatFile),
            new DestinationItem("xmlfile.png","XML file destination", ImportExportDestination.XmlFile)
        };

        #endregion
    }
}
