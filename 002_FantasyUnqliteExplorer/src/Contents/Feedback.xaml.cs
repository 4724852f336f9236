using Fantasy.Infrastructure;
using Fantasy.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Interaction logic for Feedback.xaml
    /// </summary>
    public partial class Feedback : UserControl
    {
        #region Constructors 

        /// <summary>
        /// Constructor
        /// </summary>
        public Feedback(FantasyDialog parentDialog, FeedbackFlag feedbackFlag)
        {
            InitializeComponent();

            ParentDialog = parentDialog;
            FeedbackFlag = feedbackFlag;

            // Only Smile and Frown change the prompt and buttons; any other flag leaves the prompt
            // empty and both Send buttons visible from the markup.
            if (FeedbackFlag == FeedbackFlag.Smile)
            {
                TbFeedbackFlag.Text = "What did you like?";
                // Both Send buttons share the same grid cell and click handler, so exactly one is
                // shown for each flag.
                BtnSendSmile.Visibility = Visibility.Visible;
                BtnSendFrown.Visibility = Visibility.Collapsed;
            }
            else if (FeedbackFlag == FeedbackFlag.Frown)
            {
                TbFeedbackFlag.Text = "Is there anything I can do better?";
                BtnSendSmile.Visibility = Visibility.Collapsed;
                BtnSendFrown.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Properties 

        /// <summary>
        /// The parent dialog
        /// </summary>
        private FantasyDialog ParentDialog { get; set; }

        /// <summary>
        /// Designate a feedback is smile or frown.
        /// </summary>
        private FeedbackFlag FeedbackFlag { get; set; }

        #endregion

        #region Event Handler 

        /// <summary>
        /// Send button click event handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnSendClick(object sender, RoutedEventArgs e)
        {
            string feedback = TbFeedbackContents.Text;
            // An empty feedback text closes the dialog with a false result, the same as Cancel,
            // and shows no warning.
            if(StringUtility.IsNullOrEmpty(feedback))
            {
                ParentDialog.DialogResult = false;
                ParentDialog.Close();
                return;
            }

            // The email is read only while the switch is on; otherwise it stays empty, whatever
            // the text box holds.
            string email = FsIncludeEmail.IsChecked == true ? TbIncludedEmail.Text.Trim() : string.Empty;                       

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
