/*
 * Holds the explorer's fixed user-facing text as compile-time constants. These include dialog
 * titles, feedback prompts, required-field messages, delete confirmations, labels for the data
 * destinations and the library's site address. Being internal, the class is visible only inside
 * this assembly.
 */
namespace Fantasy.UnqliteExplorer
{
    internal static class ApplicationStrings
    {
        public const string AppTitle = "Unqlite Explorer";

        public const string CreateDbTitle = "Create database";

        public const string OpenDbTitle = "Connect database";

        public const string DuplicateDbTitle = "Duplicate database";

        public const string ExportDataTitle = "Export data";

        public const string AboutTitle = "About Unqlite Explorer";

        public const string FeedbackTitle = "Feedback";

        /// <summary>
        /// The smile and frown prompt titles pair with the two FeedbackFlag members by name only.
        /// </summary>
        public const string FeedbackSendSmileTitle = "What did you like?";

        public const string FeedbackSendFrownTitle = "Is there anything I can do better?";

        public const string AddKeyValuePairTitle = "Add key/value pair";

        public const string EditKeyValuePairTitle = "Edit key/value pair";

        public const string RenameDbTitle = "Rename database";

        public const string OpenFolderDescription = "Select folder";

        /// <summary>
        /// Each required-field message names every part of the input that must be filled, not just
        /// one.
        /// </summary>
        public const string DbLocationAndNameRequired = "Location and name of the database must be filled.";

        public const string NewDbNameRequired = "The new name of the database must be filled.";

        public const string ExportFileFullNameRequired = "Location and name of the export file must be specified.";

        public const string ConfirmDeleteDatabase = "Are you sure to delete this database?";

        public const string ConfirmRemoveAll = "Are you sure to delete all key/values ?";

        /// <summary>
        /// The four destination labels follow the member order of ImportExportDestination, but
        /// nothing in this code ties a label to its member.
        /// </summary>
        public const string DestinationUnqliteDb = "Unqlite database";

        public const string DestinationMsExcel = "Microsoft excel";

        public const string DestinationFlatFile = "Flat file destination";

        public const string DestinationXmlFile = "XML file destination";

        public const string UnqliteSiteUrl = "http://www.unqlite.org/";
    }
}
