using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Fantasy.Metro.Utils
{
    /// <summary>
    /// Shared values and image helpers for code that builds elements.
    /// </summary>
    public static class FantasyUtility
    {
        public static Brush TransparentBrush
        {
            get { return Brushes.Transparent; }
        }

        public static Thickness OneThickness
        {
            get { return new Thickness(1); }
        }

        public static Thickness MakeThickness(double left, double top, double right, double bottom)
        {
            return new Thickness(left, top, right, bottom);
        }

        /// <summary>
        /// Loads an image, such as a pack URI "/Assembly;component/Images/a.png".
        /// </summary>
        public static ImageSource GetImageSource(string path, UriKind uriKind)
        {
            return new BitmapImage(new Uri(path, uriKind));
        }

        public static Image GetImage(string path, Style style, UriKind uriKind)
        {
            return new Image { Source = GetImageSource(path, uriKind), Style = style };
        }
    }
}
