/*
 * Describes one export destination for display. The constructor loads an icon from the
 * application's packed Images resources and stores a label with the destination value that
 * DataExporter.Create turns into an exporter. All three values are set only there.
 */
namespace Fantasy.UnqliteExplorer.Models
{
    using System;
    using Fantasy.Infrastructure;
    using Fantasy.Metro.Utils;
    using System.Windows.Media;


    public class DestinationItem
    {
        public DestinationItem(string imageName, string displayName, ImportExportDestination destination)
        {
            // With no image name the item has no icon. Otherwise a name such as db.png becomes the
            // relative pack path ending in component/Images/db.png.
            if (imageName.IsNullOrEmpty())
            {
                this.Icon = null;
            }
            else
            {
                string imagePath = string.Format(@"/Fantasy.UnqliteExplorer;component/Images/{0}", imageName);
                this.Icon = FantasyUtility.GetImageSource(imagePath, UriKind.Relative);
            }
            this.DisplayName = displayName;
            this.Destination = destination;
        }

        public ImageSource Icon { get; private set; }
        
        public string DisplayName { get; private set; }

        public ImportExportDestination Destination { get; private set; }
    }
}
