/*
 * A WPF user control that lets the user connect to, create, copy, rename, delete and disconnect
 * UnQLite database files listed in a tree, and browse and edit the key/value pairs of the selected
 * one in a grid. Each tree item stands for one connection, identified by a Guid that
 * UnqliteManager hands out, and that Guid is what every database and key/value call passes back to
 * UnqliteManager. Dialogs and tree or grid bookkeeping go through UIHelper. Tree selection drives
 * the grid: changing the selection reloads it, and most edits reload it again once they report
 * success.
 */
using System;
using System.Collections.Generic;
using System.Data.Unqlite;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fantasy.Infrastructure;

namespace Fantasy.UnqliteExplorer.Contents
{
    /// <summary>
    /// UnqliteExplorer.xaml 的交互逻辑
    /// </summary>
    public partial class UnqliteExplorer : UserControl
    {
        public UnqliteExplorer()
        {
            // Builds the XAML-declared elements such as DatabaseTree, KeyValueGrid and
            // DatabaseTreeMenu; every other member uses them, so this must run first.
            InitializeComponent();
        }

        /// <summary>
        /// 连接一个或多个数据库。
        /// </summary>
        public bool ConnectDb()
        {
            // The dialog may return several paths; a null or empty result is taken as a cancel and
            // nothing changes.
            var paths = UIHelper.OpenDbDialog();
            if (paths.IsNullOrEmpty())
                return false;

            foreach (var path in paths)
            {
                // An empty Guid from ConnectDatabase counts as failure for that path only; the
                // error is shown and the loop goes on, so one unreadable file does not stop the
                // rest.
                var databaseId = UnqliteManager.ConnectDatabase(path);
                if (databaseId.IsEmpty())
                {
                    UIHelper.ShowError($"Cannot open the database {path}.");
                    continue;
                }
                // The tree label is the file name without its extension, so a path ending in
                // store.db shows as store.
                var filename = path.GetFileNameWithoutExtension();
                UIHelper.CreateDatabaseItem(DatabaseTree, filename, databaseId);
            }
            
            // A path that cannot be opened adds no item, so the tree may still be empty here.
            DatabaseTreeMenu.IsEnabled = DatabaseTree.HasItems;

            // This reports whether any database is connected at all, counting earlier connections,
            // not whether this call opened one.
            return DatabaseTree.HasItems;
        }

        /// <summary>
        /// 断开指定的数据库。
        /// </summary>
        public int DisconnectDb()
        {
            // Returns -1 when nothing is selected, 0 when the last database was just disconnected,
            // otherwise the number of items left.
            var tvItem = DatabaseTree.SelectedItem as TreeViewItem;
            if (tvItem == null)
                return -1;

            // The unboxing cast needs the selected item's Tag to hold a Guid; any other Tag throws
            // InvalidCastException.
            var databaseId = (Guid)tvItem.Tag;
            // The connection is closed using the id read from the item before that item leaves the
            // tree.
            UnqliteManager.DisconnectDatabase(databaseId);
            DatabaseTree.Items.Remove(tvItem);

            if (!DatabaseTree.HasItems)
            {
                // The grid may still show the removed database's pairs, so it is hidden along with
                // disabling the menu.
                ConcreteContentGrid.Visibility = Visibility.Hidden;
                DatabaseTreeMenu.IsEnabled = false;
                return 0;
            }
            return DatabaseTree.Items.Count;
        }

        /// <summary>
        /// 断开所有的数据库。
        /// </summary>
        public void DisconnectAll()
        {
            // Ends in the same state DisconnectDb reaches when its last item goes: no connections,
            // empty tree, hidden grid, disabled menu.
            UnqliteManager.DisconnectAll();
            DatabaseTree.Items.Clear();
            ConcreteContentGrid.Visibility = Visibility.Hidden;
            DatabaseTreeMenu.IsEnabled = false;
        }

        /// <summary>
        /// 创建一个数据库。
        /// </summary>
        public void CreateDb()
        {
            var path = UIHelper.CreateDbDialog();
            if (path.IsNullOrEmpty())
                return;

            var databaseId = UnqliteManager.CreateDatabase(path);
            if (databaseId.IsEmpty())
            {
                UIHelper.ShowError($"Cannot open the database {path}.");
                return;
            }
            var filename = path.GetFileNameWithoutExtension();
            UIHelper.CreateDatabaseItem(DatabaseTree, filename, databaseId);
            // Enabled unconditionally because an item was just added.
            DatabaseTreeMenu.IsEnabled = true;
        }

        public void RefreshDb()
        {
            // When nothing is selected the id is empty and the private overload returns without
            // touching the grid.
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            RefreshDb(databaseId);
        }

        private void RefreshDb(Guid databaseId)
        {
            if (databaseId.IsEmpty())
                return;
            // Made visible here because the disconnect and delete paths hide it.
            ConcreteContentGrid.Visibility = Visibility.Visible;
            // ItemsSource is detached before Items.Clear because WPF throws
            // InvalidOperationException when Items is changed while an ItemsSource is in use; the
            // grid is then bound to a freshly fetched collection.
            KeyValueGrid.ItemsSource = null;
            KeyValueGrid.Items.Clear();
            KeyValueGrid.ItemsSource = UnqliteManager.GetKeyValueCollection(databaseId);
        }

        /// <summary>
        /// 删除当前选中的数据库。
        /// </summary>
        public void DeleteDb()
        {
            // The confirmation is asked before the selection is read.
            if (!UIHelper.IsMessageConfirmed("Are you sure to delete this database?"))
                return;

            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            // The tree item is removed only when DeleteDatabase reports success; otherwise tree
            // and grid stay as they were.
            var deleted = UnqliteManager.DeleteDatabase(databaseId);
            if (deleted)
            {
                UIHelper.RemoveDatabaseItem(DatabaseTree, databaseId);
                // The grid showed the deleted database; the menu stays enabled only while one is left.
                ConcreteContentGrid.Visibility = Visibility.Hidden;
                DatabaseTreeMenu.IsEnabled = DatabaseTree.HasItems;
            }
        }

        /// <summary>
        /// 复制一个数据库的备份。
        /// </summary>
        public void DuplicateDb()
        {
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            if (databaseId.IsEmpty())
                return;

            // A null or empty result from the dialog is taken as a cancel.
            var args = UIHelper.DuplicateDbDialog();
            if (args.IsNullOrEmpty())
                return;

            // The dialog result is positional: name, same location, add to tree, overwrite.
            var filename = (string)args[0];
            // A blank name stops here, before anything is copied.
            if (filename.IsNullOrEmpty())
                return;

            var sameLocation = (bool)args[1];
            var isAddToTree = (bool)args[2];
            var overwriteExists = (bool)args[3];

            // An empty path returned means no copy was made, and the method ends without a
            // message.
            var newPath = UnqliteManager.DuplicateDatabase(databaseId,
                filename,
                sameLocation,
                overwriteExists);

            if (newPath.IsNullOrEmpty())
                return;
            if (isAddToTree)
            {
                var backupFileName = newPath.GetFileNameWithoutExtension();
                // The copy is opened as its own connection with a new Guid, so it shows as a
                // separate tree item next to its source.
                var newDatabaseId = UnqliteManager.ConnectDatabase(newPath);
                if (newDatabaseId.IsEmpty())
                {
                    UIHelper.ShowError($"Cannot open the database {newPath}.");
                    return;
                }
                UIHelper.CreateDatabaseItem(DatabaseTree, backupFileName, newDatabaseId);
            }
        }

        /// <summary>
        /// 重命名一个数据库。
        /// </summary>
        public void RenameDb()
        {
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            if (databaseId.IsEmpty())
                return;

            // The first element is the new name; a cancelled dialog or blank name changes nothing.
            var args = UIHelper.RenameDbDialog();
            if (args.IsNullOrEmpty())
                return;

            var filename = (string)args[0];
            if (filename.IsNullOrEmpty())
                return;

            // The file is renamed first, then the tree label is set to the same name.
            UnqliteManager.RenameDatabase(databaseId, filename);
            UIHelper.UpdateDatabaseItemName(DatabaseTree, databaseId, filename);
        }

        /// <summary>
        /// 添加一个键值对到当前选中的数据库中。
        /// </summary>
        public void AddKeyValuePair()
        {
            // The dialog result is positional: key, value, and whether an existing key may be
            // overwritten.
            var args = UIHelper.AddKeyValuePairDialog();
            if (args.IsNullOrEmpty())
                return;
            var key = (string)args[0];
            var value = (string)args[1];
            var overwriteKey = (bool)args[2];
            // The selected database is read after the dialog closes.
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);

            // The grid is reloaded only when the add reports success.
            var added = UnqliteManager.AddKeyValuePair(
                databaseId, key, value, overwriteKey);
            if (added)
            {
                RefreshDb(databaseId);
            }
        }

        /// <summary>
        /// 修改一个当前选中的数据库中的键值对的值。
        /// </summary>
        public void EditKeyValuePair()
        {
            // The selected row's key and value are passed in so the dialog opens prefilled.
            var content = UIHelper.SelectedContent(KeyValueGrid);
            var args = UIHelper.EditKeyValuePairDialog(content.Key, content.Value);
            if (args.IsNullOrEmpty())
                return;
            var key = (string)args[0];
            var value = (string)args[1];
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);

            // The value is written under the key the dialog returns, and the grid reloads only on
            // success.
            var set = UnqliteManager.SetKeyValuePair(databaseId, key, value);
            if (set)
            {
                RefreshDb(databaseId);
            }
        }

        /// <summary>
        /// 清除当前选中的数据库中的指定键值对。
        /// </summary>
        public void RemoveKeyValuePair()
        {
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);

            // Several rows may be selected; all of them go to UnqliteManager in a single call.
            var contents = UIHelper.SelectedContents(KeyValueGrid);
            if (contents.IsNullOrEmpty())
                return;
            
            // One true or false for the whole batch decides whether the grid is reloaded.
            var removed = UnqliteManager.RemoveKeyValuePair(databaseId, contents);
            if (removed)
            {
                RefreshDb(databaseId);
            }
        }

        /// <summary>
        /// 复制当前选中的数据库中的指定键值对到剪切板。
        /// </summary>
        public void CopyKeyValuePair()
        {
            var contents = UIHelper.SelectedContents(KeyValueGrid);
            if (contents.IsNullOrEmpty())
                return;

            // Two selected pairs a=1 and b=2 give the lines "Key -> a", "Value -> 1", a blank
            // line, then the same three lines for b.
            var sb = new StringBuilder();
            foreach (var content in contents)
            {
                sb.AppendLine($"Key -> {content.Key}");
                sb.AppendLine($"Value -> {content.Value}");
                sb.AppendLine();
            }
            // The formatted text replaces whatever the clipboard held.
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// 清除当前选中的数据库中的所有键值对。
        /// </summary>
        public void RemoveAll()
        {
            if (!UIHelper.IsMessageConfirmed("Are you sure to delete all key/values ?"))
                return;

            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            // The grid is reloaded whatever RemoveAll did, with no result checked.
            UnqliteManager.RemoveAll(databaseId);
            RefreshDb(databaseId);
        }

        /// <summary>
        /// 提交当前选中的数据库中的所有键值更改。
        /// </summary>
        public void Flush()
        {
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            // Reloading after the flush makes the grid show what the database holds after the
            // commit.
            UnqliteManager.Flush(databaseId);
            RefreshDb(databaseId);
        }

        /// <summary>
        /// 导出当前选中的数据库中的所有键值对到指定目录。
        /// </summary>
        public void ExportData()
        {
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            // The database object is handed to the export dialog, which takes care of the rest of
            // the export.
            var database = UnqliteManager.GetDatabase(databaseId);
            UIHelper.ExportDataDialog(database);
        }

        private void OnDatabaseSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The selection becomes empty when items are removed or the tree is cleared; this
            // guard skips the reload in that case.
            var databaseId = UIHelper.SelectedDatabaseId(DatabaseTree);
            if (databaseId.IsEmpty())
                return;
            // RefreshDb() reads the selection again rather than reusing the id read here.
            RefreshDb();
        }

        private void OnConnectDbClick(object sender, RoutedEventArgs e)
        {
            // The click handlers forward XAML events to the public methods and discard any return
            // value.
            ConnectDb();
        }

        private void OnDisconnectDbClick(object sender, RoutedEventArgs e)
        {
            DisconnectDb();
        }
        
        private void OnAddKeyValuePairClick(object sender, RoutedEventArgs e)
        {
            AddKeyValuePair();
        }

        private void OnRemoveKeyValuePairClick(object sender, RoutedEventArgs e)
        {
            RemoveKeyValuePair();
        }

        private void OnRemoveAllClick(object sender, RoutedEventArgs e)
        {
            RemoveAll();
        }

        private void OnFlushClick(object sender, RoutedEventArgs e)
        {
            Flush();
        }

        private void OnRefreshClick(object sender, RoutedEventArgs e)
        {
            RefreshDb();
        }

        private void OnCopyDatabaseClick(object sender, RoutedEventArgs e)
        {
            DuplicateDb();
        }

        private void OnDeleteDbClick(object sender, RoutedEventArgs e)
        {
            DeleteDb();
        }

        private void OnExportDataClick(object sender, RoutedEventArgs e)
        {
            ExportData();
        }

        private void OnRenameDbClick(object sender, RoutedEventArgs e)
        {
            RenameDb();
        }

        private void OnEditKeyValuePairClick(object sender, RoutedEventArgs e)
        {
            EditKeyValuePair();
        }

        private void OnCopyToClipboardClick(object sender, RoutedEventArgs e)
        {
            CopyKeyValuePair();
        }
    }
}
