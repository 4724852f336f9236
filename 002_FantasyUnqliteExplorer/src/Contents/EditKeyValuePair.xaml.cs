using System;
using System.Windows;
using System.Windows.Controls;
using Fantasy.Metro.Controls;
using Fantasy.Infrastructure;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Represents an EditKeyValuePair class.
    /// </summary>
    public partial class EditKeyValuePair : UserControl
    {
        #region [  Constructor(s)  ]

        /// <summary>
        /// Public constructor/ Initializes a new instance of the <see cref="EditKeyValuePair" /> class.
        /// </summary>
        /// <param name="parentDialog">The parent dialog.</param>
        public EditKeyValuePair(FantasyDialog parentDialog, string key, string value)
        {
            InitializeComponent();

            this.ParentDialog = parentDialog;
            this.TbKey.Text = key;
            this.TbValue.Text = value;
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
            // Both fields are trimmed, so leading and trailing whitespace in a value is never
            // saved.
            string key = this.TbKey.Text.Trim();
            string value = this.TbValue.Text.Trim();

            // A key of only spaces trims to empty and is rejected; the dialog stays open.
            if (StringUtility.IsNullOrEmpty(key))
            {
                UIHelper.ShowWarning("Key must be specified.");
            }
            else
            {
                // Callers read this array by position: index 0 is the key and index 1 is the
                // value.
                this.Parameters = new object[] { key, value };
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
            // Parameters stays unset on cancel, so callers must check DialogResult before reading
            // it.
            this.ParentDialog.DialogResult = false;
            this.ParentDialog.Close();
        }

        #endregion
    }
}
