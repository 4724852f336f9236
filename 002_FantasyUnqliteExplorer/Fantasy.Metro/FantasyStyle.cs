/*
 * Holds shared Style objects for elements built in code, grouped in nested classes named after the
 * element type each style targets.
 */
using System.Windows;
using WpfControls = System.Windows.Controls;

namespace Fantasy.Metro
{
    /// <summary>
    /// Styles for elements made in code.
    /// </summary>
    public static class FantasyStyle
    {
        /// <summary>
        /// This nested Image hides WPF's Image inside FantasyStyle, which is why the element types
        /// are reached through the WpfControls alias.
        /// </summary>
        public static class Image
        {
            /// <summary>
            /// A 16x16 image.
            /// </summary>
            public static readonly Style FixedImage16 = new Style(typeof(WpfControls.Image))
            {
                Setters =
                {
                    new Setter(FrameworkElement.WidthProperty, 16.0),
                    new Setter(FrameworkElement.HeightProperty, 16.0)
                }
            };
        }

        /// <summary>
        /// Same clash as Image: the setters reach WPF's TextBlock through the alias.
        /// </summary>
        public static class TextBlock
        {
            /// <summary>
            /// Body text, centred on its line.
            /// </summary>
            public static readonly Style BodyText = new Style(typeof(WpfControls.TextBlock))
            {
                Setters =
                {
                    new Setter(WpfControls.TextBlock.FontSizeProperty, 13.0),
                    new Setter(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center)
                }
            };
        }
    }
}
