using System.Collections;
using System.Windows;

namespace Fantasy.Metro.Controls
{
    /// <summary>
    /// A dialog window: its content, with the Buttons in a row beneath it.
    /// </summary>
    public class FantasyDialog : FantasyWindow
    {
        public static readonly DependencyProperty ButtonsProperty =
            DependencyProperty.Register("Buttons", typeof(IEnumerable), typeof(FantasyDialog));

        static FantasyDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FantasyDialog), new FrameworkPropertyMetadata(typeof(FantasyDialog)));
        }

        /// <summary>
        /// The buttons the frame shows under the content; null shows none, and the content's own
        /// buttons close the dialog.
        /// </summary>
        public IEnumerable Buttons
        {
            get { return (IEnumerable)GetValue(ButtonsProperty); }
            set { SetValue(ButtonsProperty, value); }
        }
    }
}
