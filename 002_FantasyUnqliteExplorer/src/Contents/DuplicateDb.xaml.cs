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
    /// Represents a DuplicateDb class.
    /// </summary>
    public partial class DuplicateDb : UserControl
    {
        #region [  Constructor(s)  ]

        /// <summary>
        /// Public constructor/ Initializes a new instance of the <see cref="DuplicateDb" /> class.
        /// </summary>
        /// <param name="parentDialog">The parent dialog.</param>
        public DuplicateDb(FantasyDialog parentDialog)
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
        /// Gets or sets a value indicating whether the location is selected.
        /// </summary>
        private bool IsLocationSelected { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        public object[] Parameters { get; private set; }
        #endregion

        #region [  Event Handlers  ]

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

                var result = fbDialog.ShowDialog();
                if (result == WFDialogResult.OK)
                {
                    this.IsLocationSelected = true;
                    this.TbLocation.Text = fbDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Implements the OnOKClick method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnOKClick(object sender, RoutedEventArgs eventArgs)
        {
            // Value assumes each switch is never indeterminate; a null IsChecked would throw.
            bool sameLocation = this.FsSameLocation.IsChecked.Value;
            bool launchImmediately = this.FsLaunchImmediately.IsChecked.Value;
            bool overwriteExists = this.FsOverwriteExists.IsChecked.Value;

            string location = this.TbLocation.Text.Trim();
            string name = this.TbName.Text.Trim();

            // A location is required only when the same-location switch is off.
            if (StringUtility.IsNullOrEmpty(name)
                || (StringUtility.IsNullOrEmpty(location) && !sameLocation))
            {
                UIHelper.ShowWarning("Location and name of the database must be filled.");
                return;
            }
            else
            {
                // An empty location is left as it is, so with same location on it adds no stray
                // backslash.
                if (!StringUtility.IsNullOrEmpty(location))
                    location = StringUtility.EnsureBackSlash(location);

                // With same location on, only the bare name is passed and the caller must resolve
                // it against the current database's folder; any typed location is ignored.
                var databaseFullName = sameLocation ?
                                        name : string.Format("{0}{1}", location, name);

                // Callers read this array by position: full name, same location, open immediately,
                // overwrite existing.
                this.Parameters = new object[] { databaseFullName, sameLocation, launchImmediately, overwriteExists };

                this.ParentDialog.DialogResult = true;
                this.ParentDialog.Close();
            }
        }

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
        /// Handles the Checked event of the "SameLocation" switch.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnSameLocationChecked(object sender, RoutedEventArgs eventArgs)
        {
            // The switch can raise Checked during InitializeComponent, before the later controls
            // exist, so they are checked for null first.
            if (null != this.TbLocation && null != this.BtnBrowse)
            {
                // Disabling both controls keeps the ignored location field from looking editable.
                this.TbLocation.IsEnabled = false;
                this.BtnBrowse.IsEnabled = false;
            }
        }

        /// <summary>
        /// Handles the Unchecked event of the "SameLocation" switch.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnSameLocationUnchecked(object sender, RoutedEventArgs eventArgs)
        {
            if (null != this.TbLocation && null != this.BtnBrowse)
            {
                this.TbLocation.IsEnabled = true;
                this.BtnBrowse.IsEnabled = true;
            }
        }
        #endregion
    }
}
