/*
 * A ToggleButton that carries two extra contents for its style to show. The two dependency
 * properties only store values, so any switching between them is left to the style that the static
 * constructor selects.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Fantasy.Metro.Controls
{
    /// <summary>
    /// An on/off switch; beside it shows OnContent while on and OffContent while off.
    /// </summary>
    public class FantasySwitch : ToggleButton
    {
        public static readonly DependencyProperty OnContentProperty =
            DependencyProperty.Register("OnContent", typeof(object), typeof(FantasySwitch));

        public static readonly DependencyProperty OffContentProperty =
            DependencyProperty.Register("OffContent", typeof(object), typeof(FantasySwitch));

        static FantasySwitch()
        {
            // Without this override the switch keeps ToggleButton's default style key and looks
            // like a plain toggle button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FantasySwitch), new FrameworkPropertyMetadata(typeof(FantasySwitch)));
        }

        public object OnContent
        {
            get { return GetValue(OnContentProperty); }
            set { SetValue(OnContentProperty, value); }
        }

        public object OffContent
        {
            get { return GetValue(OffContentProperty); }
            set { SetValue(OffContentProperty, value); }
        }
    }
}
