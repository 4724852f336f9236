using System;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Fantasy.Metro.Controls;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Represents an About class.
    /// </summary>
    public partial class About : UserControl
    {
        #region [  Constructor(s)  ]

        /// <summary>
        /// Public constructor/ Initializes a new instance of the <see cref="About" /> class.
        /// </summary>
        /// <param name="parentDialog">The parent dialog.</param>
        public About(FantasyDialog parentDialog)
        {
            InitializeComponent();

            this.ParentDialog = parentDialog;
        }

        #endregion

        #region [  Properties  ]

        /// <summary>
        /// Gets or sets the parent dialog.
        /// </summary>
        private FantasyDialog ParentDialog { get; set; }

        #endregion

        #region [  Event Handlers  ]

        /// <summary>
        /// Implements the Click event of the Hyperlnk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Process.Start hands the address to the shell, so it opens in the default
                // browser; a failure is reported, not rethrown.
                Process.Start("http://www.unqlite.org/");
            }
            catch (Exception ex)
            {
                // Only the message is shown here, unlike the exporters, which show the full
                // exception text.
                UIHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Implements the OnCopyInfoClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnCopyInfoClick(object sender, RoutedEventArgs eventArgs)
        {
            var sb = new StringBuilder();
            // This text repeats what the XAML shows; changing the name or version means editing
            // both places.
            sb.AppendLine("Unqlite Explorer 2015");
            sb.AppendLine("Version: 2.0");
            sb.AppendLine("Copyright © 2015 Sample Author(author@example.com).");
            sb.AppendLine("All rights reserved.");
            sb.AppendLine();
            sb.AppendLine("Based on Microsoft.NET Framework");
            sb.AppendLine("Version: 4.5.51641");
            sb.AppendLine();
            sb.AppendLine("Project ID: B5A8530B-C619-4941-89E8-BD891238002E");
            sb.AppendLine();
            sb.AppendLine("UnQLite Explorer is a tool for viewing and editing key-values stored in unqlite databases.");
            sb.AppendLine("UnQLite Explorer uses the System.Data.Unqlite assembly, which is a wrapper to use Unqlite library in C# (or any CLR compatible language).");
            sb.AppendLine();
            sb.AppendLine("UnQLite is a in-process software library which implements a self-contained, serverless, zero-configuration, transactional NoSQL database engine.");
            sb.AppendLine("UnQLite is a document store database similar to MongoDB, Redis, CouchDB etc. as well a standard Key/Value store similar to BerkeleyDB, LevelDB, etc.");
            sb.AppendLine("UnQLite is an embedded NoSQL (Key/Value store and Document-store) database engine.");
            sb.AppendLine("Unlike most other NoSQL databases, UnQLite does not have a separate server process.");
            sb.AppendLine("UnQLite reads and writes directly to ordinary disk files. A complete database with multiple collections, is contained in a single disk file.");
            sb.AppendLine("The database file format is cross-platform, you can freely copy a database between 32-bit and 64-bit systems or between big-endian and little-endian architectures.");
            sb.AppendLine("For more info about Unqlite check the official page: http://www.unqlite.org/");

            // Clear the system clipboard.
            Clipboard.Clear();
            // Add your content.
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Implements the OnSystemInfoClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnSystemInfoClick(object sender, RoutedEventArgs eventArgs)
        {
            try
            {
                // msinfo32 is resolved through the system path; if it is missing, the error is
                // shown to the user.
                Process.Start("msinfo32.exe");
            }
            catch (Exception ex)
            {
                UIHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Implements the OnOKClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // DialogResult is set before Close, so the caller's ShowDialog returns true.
            this.ParentDialog.DialogResult = true;
            this.ParentDialog.Close();
        }

        #endregion
    }
}
