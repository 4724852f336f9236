using System.Windows.Controls;

namespace Fantasy.Metro.Controls
{
    /// <summary>
    /// The area in which a page shows its content.
    /// </summary>
    public class FantasyContentControl : ContentControl
    {
    }
}
