using System.Windows;
using System.Windows.Media;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Fantasy.Metro
{
    /// <summary>
    /// The windows' shared appearance.
    /// </summary>
    public sealed class AppearanceManager
    {
        /// <summary>
        /// The application resource that holds the accent brush; the controls draw with it.
        /// </summary>
        public const string AccentBrushKey = "AccentBrush";

        private static readonly AppearanceManager current = new AppearanceManager();

        private Color accentColor;

        private AppearanceManager()
        {
        }

        public static AppearanceManager Current
        {
            get { return current; }
        }

        /// <summary>
        /// Setting it puts a brush of that colour into the application's resources.
        /// </summary>
        public Color AccentColor
        {
            get { return accentColor; }
            set
            {
                accentColor = value;
                Application.Current.Resources[AccentBrushKey] = new SolidColorBrush(value);
            }
        }
    }
}
