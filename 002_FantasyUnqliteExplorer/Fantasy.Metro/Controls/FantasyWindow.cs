using System.Windows;

namespace Fantasy.Metro.Controls
{
    /// <summary>
    /// A window framed in the accent colour.
    /// </summary>
    public class FantasyWindow : Window
    {
        public FantasyWindow()
        {
            BorderThickness = new Thickness(1);
            SetResourceReference(BorderBrushProperty, AppearanceManager.AccentBrushKey);
        }
    }
}
