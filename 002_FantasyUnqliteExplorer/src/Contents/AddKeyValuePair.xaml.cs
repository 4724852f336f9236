using System;
using System.Windows;
using System.Windows.Controls;
using Fantasy.Metro.Controls;
using Fantasy.Infrastructure;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Represents an AddKeyValuePair class.
    /// </summary>
    public partial class AddKeyValuePair : UserControl
    {
        #region [  Constructor(s)  ]

        /// <summary>
        /// Public constructor/ Initializes a new instance of the <see cref="AddKeyValuePair" /> class.
        /// </summary>
        /// <param name="parentDialog">The parent dialog.</param>
        public AddKeyValuePair(FantasyDialog parentDialog)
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

        /// <summary>
        /// Gets the parameter list.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public object[] Parameters { get; private set; }

        #endregion

        #region [  Event Handlers  ]

        /// <summary>
        /// Implements the OnOKClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // Trimming also strips leading and trailing whitespace and newlines from the value.
            string key = this.TbKey.Text.Trim();
            string value = this.TbValue.Text.Trim();
            // Value assumes the switch is never in the indeterminate state; a null IsChecked would
            // throw here.
            bool overwriteIfExists = this.FsOverwriteKeyIfExists.IsChecked.Value;

            // A blank key keeps the dialog open so the user can correct it.
            if (StringUtility.IsNullOrEmpty(key))
            {
                UIHelper.ShowWarning("Key must be specified.");
            }
            else
            {
                // Callers read this array by position: the key, the value, then the overwrite flag
                // as a bool.
                this.Parameters = new object[] { key, value, overwriteIfExists };
                this.ParentDialog.DialogResult = true;
                this.ParentDialog.Close();
            }
        }

        /// <summary>
        /// Implements the OnCancelClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Parameters stays null when the user cancels.
            this.ParentDialog.DialogResult = false;
            this.ParentDialog.Close();
        }

        #endregion
    }
}
