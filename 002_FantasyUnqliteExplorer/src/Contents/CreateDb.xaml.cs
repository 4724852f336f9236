using System;
using System.Windows;
using System.Windows.Controls;
using Window = Fantasy.Metro.Controls.FantasyWindow;
using Fantasy.Metro.Controls;
using Fantasy.Infrastructure;
using WFDialogResult = System.Windows.Forms.DialogResult;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// Represents a CreateDb class.
    /// </summary>
    public partial class CreateDb : UserControl
    {
        #region [  Constructor(s)  ]

        /// <summary>
        /// Public constructor/ Initializes a new instance of the <see cref="CreateDb" /> class.
        /// </summary>
        /// <param name="parentDialog">The parent dialog.</param>
        public CreateDb(FantasyDialog parentDialog)
        {
            InitializeComponent();

            this.ParentDialog = parentDialog;
            this.IsLocationSelected = false;
        }

        #endregion

        #region [  Properties  ]

        /// <summary>
        /// Gets or sets the parent dialog.
        /// </summary>
        private FantasyDialog ParentDialog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the location is selected.
        /// </summary>
        private bool IsLocationSelected { get; set; }

        /// <summary>
        /// Gets the full database name.
        /// </summary>
        /// <value>
        /// The name of the database full.
        /// </value>
        public string DatabaseFullName { get; private set; }
        #endregion

        #region [  Event Handlers  ]

        /// <summary>
        /// Implements the OnCancelClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnCancelClick(object sender, RoutedEventArgs eventArgs)
        {
            this.ParentDialog.DialogResult = false;
            this.ParentDialog.Close();
        }

        /// <summary>
        /// Implements the OnOKClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnOKClick(object sender, RoutedEventArgs eventArgs)
        {
            // The location can be typed by hand; nothing checks that the folder exists.
            string location = this.TbLocation.Text.Trim();
            string name = this.TbName.Text.Trim();

            // Both fields must be non-empty after trimming, or the dialog stays open.
            if (StringUtility.IsNullOrEmpty(location)
                || StringUtility.IsNullOrEmpty(name))
            {
                UIHelper.ShowWarning("Location and name of the database must be filled.");
                return;
            }
            else
            {
                // EnsureBackSlash lets the two parts be concatenated, e.g. "C:\Data" plus
                // "test.db" gives "C:\Data\test.db".
                location = StringUtility.EnsureBackSlash(location);
                // The name is used as typed; no file extension is added.
                this.DatabaseFullName = string.Format("{0}{1}", location, name);

                this.ParentDialog.DialogResult = true;
                this.ParentDialog.Close();
            }
        }

        /// <summary>
        /// Implements the OnBrowseClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnBrowseClick(object sender, RoutedEventArgs eventArgs)
        {
            // 打开文件夹对话框
            using (var fbDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                fbDialog.ShowNewFolderButton = true;
                fbDialog.Description = "Select the location to place the database file.";

                // The chosen path overwrites whatever was typed; cancelling keeps the current
                // text.
                var result = fbDialog.ShowDialog();
                if (result == WFDialogResult.OK)
                {
                    this.IsLocationSelected = true;
                    this.TbLocation.Text = fbDialog.SelectedPath;
                }
            }
        }
        #endregion
    }
}
