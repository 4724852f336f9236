using Fantasy.Infrastructure;
using Fantasy.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Interaction logic for RenameDb.xaml
    /// </summary>
    public partial class RenameDb : UserControl
    {
        #region Constructors 

        /// <summary>
        /// Constructor
        /// </summary>
        public RenameDb(FantasyDialog parentDialog)
        {
            InitializeComponent();

            ParentDialog = parentDialog;
        }

        #endregion

        #region Properties 

        /// <summary>
        /// The parent dialog
        /// </summary>
        private FantasyDialog ParentDialog { get; set; }

        /// <summary>
        /// Gets the parameters
        /// </summary>
        public object[] Parameters { get; private set; }

        #endregion

        #region Event Handlers 

        /// <summary>
        /// OK button click event handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            string dbNewName = TbNewName.Text.Trim();

            // A name made only of spaces is trimmed to empty and rejected, and the dialog stays
            // open.
            if (StringUtility.IsNullOrEmpty(dbNewName))
            {
                UIHelper.ShowWarning("The new name of the database must be filled.");
                return;
            }

            // Callers read the new name from Parameters[0]; it is only set when OK succeeds, so it
            // stays null after Cancel.
            Parameters = new object[] { dbNewName};

            ParentDialog.DialogResult = true;
            ParentDialog.Close();
        }

        /// <summary>
        /// Cancel button click event handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            ParentDialog.DialogResult = false;
            ParentDialog.Close();
        }

        #endregion
    }
}
