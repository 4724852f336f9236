/*
 * Extension and helper methods that link the database tree, the key/value grid and the modal
 * dialogs. Each tree item stores its database Guid in Tag and shows a bordered header whose
 * horizontal panel holds an icon and then a name TextBlock. The lookup and rename methods depend
 * on that exact shape. Grid selections are read back as string key/value pairs. Each dialog helper
 * hosts a content control in a FantasyDialog, shows it modally and returns the content's result. A
 * false dialog result gives null or an empty string instead.
 */
namespace Fantasy.UnqliteExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Fantasy.Infrastructure;
    using Fantasy.Metro;
    using Fantasy.Metro.Controls;
    using Fantasy.Metro.Utils;
    using Fantasy.UnqliteExplorer.Contents;
    using Forms = System.Windows.Forms;
    using Microsoft.Win32;
    using System.Data.Unqlite;





    internal static class UIHelper
    {
        /// <summary>
        /// Adds a selected, expanded tree item for a database unless an item already shows the same
        /// name, compared ordinally. In that case the call returns without adding anything. The
        /// Guid goes into Tag so later lookups by id can find the item.
        /// </summary>
        public static void CreateDatabaseItem(this TreeView databaseTree, string name, Guid id)
        {
            if (ContainsItem(databaseTree, name))
                return;

            TreeViewItem databaseItem = new TreeViewItem();
            databaseItem.Tag = id;
            Border databaseItemHeader = new Border
            {
                BorderBrush = FantasyUtility.TransparentBrush,
                BorderThickness = FantasyUtility.OneThickness,
                Padding = FantasyUtility.MakeThickness(5, 2.5, 5, 2.5)
            };

            // The icon must stay child 0 and the name TextBlock child 1, because ContainsItem and
            // UpdateDatabaseItemName read Children[1].
            StackPanel databaseItemHeaderContent = new StackPanel() { Orientation = Orientation.Horizontal };
            databaseItemHeaderContent.Children.Add(FantasyUtility.GetImage(@"/Fantasy.UnqliteExplorer;component/Images/db.png", FantasyStyle.Image.FixedImage16, UriKind.Relative));
            databaseItemHeaderContent.Children.Add(new TextBlock()
            {
                Text = name,
                Style = FantasyStyle.TextBlock.BodyText,
                Margin = FantasyUtility.MakeThickness(7, 0, 0, 0)
            });

            databaseItemHeader.Child = databaseItemHeaderContent;
            databaseItem.Header = databaseItemHeader;
            databaseItem.IsSelected = true;
            databaseItem.IsExpanded = true;
            if (!databaseTree.Items.Contains(databaseItem))
            {
                databaseTree.Items.Add(databaseItem);
            }
        }

        public static bool ContainsItem(this TreeView treeView, string name)
        {
            // A null tree or a tree with no items counts as no match.
            if (treeView == null || treeView.Items.IsNullOrEmpty())
                return false;

            // Every item is cast to the header shape built in CreateDatabaseItem. An item with any
            // other header makes a cast here throw.
            foreach (TreeViewItem tvi in treeView.Items)
            {
                Border item = (Border)tvi.Header;
                StackPanel panel = (StackPanel)item.Child;
                TextBlock text = (TextBlock)panel.Children[1];
                if (text.Text.OrdinalEquals(name))
                    return true;
            }
            return false;
        }

        public static void UpdateDatabaseItemName(this TreeView treeView, Guid id, string newName)
        {
            // Does nothing for a null tree, an empty id or an empty tree. Otherwise it renames the
            // first item whose Tag equals the id and stops there.
            if (treeView == null || id.IsEmpty() || treeView.Items.IsNullOrEmpty())
                return;

            foreach (TreeViewItem tvi in treeView.Items)
            {
                // Tag is unboxed as a Guid, so every item in the tree must have been created by
                // CreateDatabaseItem.
                if (((Guid)tvi.Tag).Equals(id))
                {
                    Border item = tvi.Header as Border;
                    StackPanel panel = item.Child as StackPanel;
                    TextBlock text = panel.Children[1] as TextBlock;
                    // ContainsItem reads this same TextBlock, so later duplicate-name checks
                    // compare against the new name.
                    text.Text = newName;
                    break;
                }
            }
        }

        public static void RemoveDatabaseItem(this TreeView treeView, Guid id)
        {
            if (treeView == null || id.IsEmpty() || treeView.Items.IsNullOrEmpty())
                return;

            // The match is recorded during the loop and removed after it, because changing Items
            // inside the foreach would invalidate the enumeration.
            TreeViewItem result = null;
            foreach (TreeViewItem item in treeView.Items)
            {
                if (((Guid)item.Tag).Equals(id))
                {
                    result = item;
                    break;
                }
            }
            if (result != null)
            {
                treeView.Items.Remove(result);
            }
        }

        /// <summary>
        /// Returns Guid.Empty when there is no tree or nothing is selected. Callers can treat an
        /// empty id as no database selected.
        /// </summary>
        public static Guid SelectedDatabaseId(this TreeView treeView)
        {
            if (treeView == null)
                return Guid.Empty;

            TreeViewItem item = treeView.SelectedItem as TreeViewItem;
            if (item == null)
                return Guid.Empty;
            return (Guid)item.Tag;
        }


        /// <summary>
        /// Needs a selected row, because unboxing a null SelectedItem to a KeyValuePair throws.
        /// </summary>
        public static KeyValuePair<string, string> SelectedContent(this DataGrid dataGrid)
        {
            return (KeyValuePair<string, string>)dataGrid.SelectedItem;
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing is selected. Otherwise it returns
        /// one pair per selected row in SelectedItems order, with the list capacity preset to the
        /// count.
        /// </summary>
        public static List<KeyValuePair<string, string>> SelectedContents(this DataGrid dataGrid)
        {
            if (dataGrid.SelectedItems.IsNullOrEmpty())
                return null;

            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>(dataGrid.SelectedItems.Count);
            foreach (var selectedItem in dataGrid.SelectedItems)
            {
                result.Add((KeyValuePair<string, string>)selectedItem);
            }
            return result;
        }

        /// <summary>
        /// Works like SelectedContents but keeps only the keys. For example, selecting rows (a, 1)
        /// and (b, 2) gives [a, b].
        /// </summary>
        public static List<string> SelectedKeys(this DataGrid dataGrid)
        {
            if (dataGrid.SelectedItems.IsNullOrEmpty())
                return null;
            List<string> result = new List<string>(dataGrid.SelectedItems.Count);
            foreach (var selectedItem in dataGrid.SelectedItems)
            {
                result.Add(((KeyValuePair<string, string>)selectedItem).Key);
            }
            return result;
        }


        /// <summary>
        /// Lets the user pick one or more existing files. Returns all chosen paths, or null when
        /// the dialog does not return true.
        /// </summary>
        public static string[] OpenDbDialog()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.CheckFileExists = true;
            dlg.Title = "Connect database";
            bool? ok = dlg.ShowDialog();
            return ok == true ? dlg.FileNames : null;
        }

        /// <summary>
        /// Returns the chosen folder, or an empty string on cancel, so callers must test for empty
        /// rather than null. The using block disposes the WinForms dialog.
        /// </summary>
        public static string OpenFolderDialog()
        {
            using (Forms.FolderBrowserDialog dlg = new Forms.FolderBrowserDialog())
            {
                dlg.ShowNewFolderButton = true;
                dlg.Description = "Select folder";
                return dlg.ShowDialog() == Forms.DialogResult.OK ? dlg.SelectedPath : string.Empty;
            }
        }

        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, "Unqlite Explorer", MessageBoxButton.OK,
                            MessageBoxImage.Exclamation, MessageBoxResult.No);
        }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, "Unqlite Explorer", MessageBoxButton.OK,
                            MessageBoxImage.Error, MessageBoxResult.No);
        }

        /// <summary>
        /// Asks a Yes/No question with No as the default button. Returns true only when Yes is
        /// chosen.
        /// </summary>
        public static bool IsMessageConfirmed(string message)
        {
            MessageBoxResult messageBoxResult = MessageBox.Show(message, "Unqlite Explorer", MessageBoxButton.YesNo,
                                                                MessageBoxImage.Asterisk, MessageBoxResult.No);
            return messageBoxResult == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Each dialog helper below follows the same steps: build a fixed-size FantasyDialog with
        /// Buttons set to null, pass the dialog to a content control, show it modally, then read a
        /// result from the content.
        /// </summary>
        public static string CreateDbDialog()
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "Create database";
            dlg.Buttons = null;
            dlg.Width = 550;
            dlg.Height = 230;
            CreateDb createDbContent = new CreateDb(dlg);
            dlg.Content = createDbContent;

            bool? dialogResult = dlg.ShowDialog();
            // Only an explicit false counts as a cancel. A null result still returns
            // DatabaseFullName.
            if (dialogResult == false)
                return string.Empty;
            return createDbContent.DatabaseFullName;
        }

        /// <summary>
        /// Parameters is an untyped object array whose layout DuplicateDb decides, so callers must
        /// unpack it in that order. A false result gives null.
        /// </summary>
        public static object[] DuplicateDbDialog()
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "Duplicate database";
            dlg.Buttons = null;
            dlg.Width = 545;
            dlg.Height = 352;
            DuplicateDb duplicateDbContent = new DuplicateDb(dlg);
            dlg.Content = duplicateDbContent;

            bool? dialogResult = dlg.ShowDialog();
            if (dialogResult == false)
                return null;
            return duplicateDbContent.Parameters;
        }

        /// <summary>
        /// Returns RenameDb's Parameters array, or null when the dialog result is false.
        /// </summary>
        public static object[] RenameDbDialog()
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "Rename database";
            dlg.Buttons = null;
            dlg.Width = 545;
            dlg.Height = 192;
            RenameDb renameDbContent = new RenameDb(dlg);
            dlg.Content = renameDbContent;

            bool? dialogResult = dlg.ShowDialog();
            if (dialogResult == false)
                return null;
            return renameDbContent.Parameters;
        }

        /// <summary>
        /// Shown only for display. The dialog result is ignored and nothing is returned.
        /// </summary>
        public static void AboutDialog()
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "About Unqlite Explorer";
            dlg.Buttons = null;
            dlg.Width = 700;
            dlg.Height = 567;
            About aboutContent = new About(dlg);
            dlg.Content = aboutContent;

            dlg.ShowDialog();
        }

        /// <summary>
        /// The flag is passed to the Feedback content at construction. The dialog result is
        /// ignored.
        /// </summary>
        public static void SendFeedbackDialog(FeedbackFlag flag)
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "Feedback";
            dlg.Buttons = null;
            dlg.Width = 700;
            dlg.Height = 457;
            Feedback feedbackContent = new Feedback(dlg, flag);
            dlg.Content = feedbackContent;

            dlg.ShowDialog();
        }

        /// <summary>
        /// The database is handed to the content before the dialog opens, so the export page works
        /// on it. Nothing comes back to the caller.
        /// </summary>
        public static void ExportDataDialog(UnqliteDB dbToExport)
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "Export data";
            dlg.Buttons = null;
            dlg.Width = 700;
            dlg.Height = 467;
            ExportData exportDataContent = new ExportData(dlg);
            exportDataContent.DbToExport = dbToExport;
            dlg.Content = exportDataContent;

            dlg.ShowDialog();
        }

        /// <summary>
        /// Returns AddKeyValuePair's Parameters array, or null when the dialog result is false.
        /// </summary>
        public static object[] AddKeyValuePairDialog()
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.NoResize;
            dlg.Title = "Add key/value pair";
            dlg.Buttons = null;
            dlg.Width = 670;
            dlg.Height = 436;
            AddKeyValuePair addKeyValuePairContent = new AddKeyValuePair(dlg);
            dlg.Content = addKeyValuePairContent;

            bool? dialogResult = dlg.ShowDialog();
            if (dialogResult == false)
                return null;
            return addKeyValuePairContent.Parameters;
        }

        /// <summary>
        /// Unlike the other dialogs, this one can be resized. Its content starts with the given key
        /// and value, which it receives at construction. It returns the Parameters array, or null
        /// on false.
        /// </summary>
        public static object[] EditKeyValuePairDialog(string key, string value)
        {
            FantasyDialog dlg = new FantasyDialog();
            dlg.ResizeMode = ResizeMode.CanResize;
            dlg.Title = "Edit key/value pair";
            dlg.Buttons = null;
            dlg.Width = 989;
            dlg.Height = 613;
            EditKeyValuePair editKeyValuePairContent = new EditKeyValuePair(dlg, key, value);
            dlg.Content = editKeyValuePairContent;

            bool? dialogResult = dlg.ShowDialog();
            if (dialogResult == false)
                return null;
            return editKeyValuePairContent.Parameters;
        }
    }
}
