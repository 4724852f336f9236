using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Fantasy.Metro.Controls
{
    /// <summary>
    /// A button that opens its ContextMenu beneath itself when clicked.
    /// </summary>
    public class FantasyDropDownButton : Button
    {
        protected override void OnClick()
        {
            base.OnClick();
            if (ContextMenu == null)
                return;
            ContextMenu.PlacementTarget = this;
            ContextMenu.Placement = PlacementMode.Bottom;
            ContextMenu.IsOpen = true;
        }
    }
}
