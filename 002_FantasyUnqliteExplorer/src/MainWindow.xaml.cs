/*
 * Sets up the main window: after its markup loads it sets the shared accent colour, and when the
 * window starts closing it closes every database held by UnqliteManager.
 */
namespace Fantasy.UnqliteExplorer
{
    using System.Windows;
    using System.Windows.Media;
    using Fantasy.Metro;
    using Fantasy.Metro.Controls;
    using Fantasy.Metro.Utils;
    using Fantasy.UnqliteExplorer.Contents;
    using System.Data.Unqlite;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : FantasyWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            AppearanceManager appearance = AppearanceManager.Current;
            // The sums give an opaque colour of red 149, green 198 and blue 89.
            appearance.AccentColor = Color.FromArgb(255, 118 + 31, 167 + 31, 56 + 33);

            Closing += (s, e) =>
            {
                UnqliteManager.DisconnectAll();
            };
        }
    }
}
