using Fantasy.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : UserControl
    {
        #region Members 

        /// <summary>
        /// Unqlite Explorer instances.
        /// </summary>
        private UnqliteExplorer UnqliteExplorer = new UnqliteExplorer();

        #endregion

        #region Constructors 

        /// <summary>
        /// Constructor
        /// </summary>
        public Home()
        {
            InitializeComponent();
            // The single explorer instance lives for the whole page, and every menu handler below
            // forwards to it.
            PresentingContent.Content = UnqliteExplorer;
        }

        #endregion

        #region Methods 
        
        /// <summary>
        /// Connect DB click event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>        
        private void OnConnectDbClick(object sender, RoutedEventArgs e)
        {            
            // The Database menu is enabled only when ConnectDb reports a connected database.
            bool hasConnectingDb = UnqliteExplorer.ConnectDb();
            BtnDatabase.IsEnabled = hasConnectingDb;
        }

        /// <summary>
        /// Disconnect DB click event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnDisconnectDbClick(object sender, RoutedEventArgs e)
        {
            // DisconnectDb returns how many databases remain; the Database menu stays enabled
            // while at least one is left.
            int count = UnqliteExplorer.DisconnectDb();
            BtnDatabase.IsEnabled = count > 0;
        }

        /// <summary>
        /// Create DB click event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnCreateDbClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.CreateDb();
            // Enabled unconditionally here, because the return of CreateDb is not checked.
            BtnDatabase.IsEnabled = true;
        }

        /// <summary>
        /// Add key-value pair event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnAddKeyValuePairClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.AddKeyValuePair();
        }

        /// <summary>
        /// Refresh current DB.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnRefreshClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.RefreshDb();
        }

        /// <summary>
        /// Disconnect all DBs.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnDisconnectAllClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.DisconnectAll();
            // No database remains after this, so the Database menu is turned off.
            BtnDatabase.IsEnabled = false;
        }

        /// <summary>
        /// Remove key-value pair event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnRemoveKeyValuePairClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.RemoveKeyValuePair();
        }

        /// <summary>
        /// Remove all event handler
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnRemoveAllClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.RemoveAll();
        }

        /// <summary>
        /// Flush DB.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnFlushClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.Flush();
        }

        /// <summary>
        /// Rename the DB.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnRenameDbClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.RenameDb();
        }

        /// <summary>
        /// Delete DB.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnDeleteDbClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.DeleteDb();
            // The Database menu stays enabled only while a database is left in the tree.
            BtnDatabase.IsEnabled = UnqliteExplorer.DatabaseTree.HasItems;
        }

        /// <summary>
        /// Copy a database.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnCopyDatabaseClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.DuplicateDb();
        }

        /// <summary>
        /// Exports data.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnExportDataClick(object sender, RoutedEventArgs e)
        {
            UnqliteExplorer.ExportData();
        }

        /// <summary>
        /// About.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnAboutClick(object sender, RoutedEventArgs e)
        {
            UIHelper.AboutDialog();
        }

        /// <summary>
        /// Send feedback that you like around Unqlite Explorer.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnSendSmileClick(object sender, RoutedEventArgs e)
        {
            UIHelper.SendFeedbackDialog(FeedbackFlag.Smile);
        }

        /// <summary>
        /// Send feedback that you dislike around Unqlite Explorer.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnSendFrownClick(object sender, RoutedEventArgs e)
        {
            UIHelper.SendFeedbackDialog(FeedbackFlag.Frown);
        }

        /// <summary>
        /// Report a bug.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnReportBugClick(object sender, RoutedEventArgs e)
        {
        }

        #endregion
    }
}
