using System.Windows.Forms;

namespace Dranefen.Showroom
{
    /// <summary>
    /// A context menu that includes information about the clicked
    /// showroom item.
    /// </summary>
    public sealed class ShowroomMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// The clicked showroom item.
        /// </summary>
        public Item ClickedItem = null;

        /// <summary>
        /// General refers whether the control is general or a thumbnail.
        /// </summary>
        public bool General = false;

        /// <summary>
        /// Creates a new ShowroomMenuStrip object.
        /// </summary>
        public ShowroomMenuStrip()
        {
            Dock = DockStyle.None;
            DropShadowEnabled = false;
        }
    }
}
