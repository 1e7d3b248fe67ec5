using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Helpers that pop a context menu up at a point given as fractions of the control's size and
	/// the menu's size.
	/// </summary>
	public static class General
	{
		public static void OpenControlContextMenu( Control control, ContextMenuStrip menu )
		{
			// Defaults put the menu's top-left corner at the control's bottom-left corner, so the
			// menu drops down under the control.
			OpenControlContextMenu( control, menu, 0.0f, 1.0f,  0.0f, 0.0f, 0, 0 );
		}
		public static void OpenControlContextMenu( Control control, ContextMenuStrip menu, float controlX, float controlY )
		{
			OpenControlContextMenu( control, menu, controlX, controlY, 0.0f, 0.0f, 0, 0 );
		}
		public static void OpenControlContextMenu( Control control, ContextMenuStrip menu, float controlX, float controlY, float menuX, float menuY )
		{
			OpenControlContextMenu( control, menu, controlX, controlY, menuX, menuY, 0 , 0 );
		}
		public static void OpenControlContextMenu( Control control, ContextMenuStrip menu, float controlX, float controlY, float menuX, float menuY, int xPadding, int yPadding )
		{
			Control parent = control.Parent;
			// Without a parent there is no container to place the menu against, so nothing is
			// shown.
			if( parent == null )
			{
				return;
			}

			//Get the location of the top left side of the rectangle
			Point menuLocation = Point.Empty;
			menuLocation.X = menuLocation.X + (int)( control.Width * controlX );
			menuLocation.Y = menuLocation.Y + (int)( control.Height * controlY );

			//Move the menu to the location completely inside the control
			menuLocation.X = menuLocation.X + (int)( menu.Width * menuX );
			// Negative fractions pull the menu back over the control, e.g. menuY -1 with controlY
			// 0 puts the menu's bottom edge on the control's top.
			menuLocation.Y = menuLocation.Y + (int)( menu.Height * menuY );

			//Add the padding offset to the surrounding corners of the rectangle
			menuLocation.X = menuLocation.X + xPadding;
			menuLocation.Y = menuLocation.Y + yPadding;

			//Remove half of the control's border size
			menuLocation.X = menuLocation.X - ( control.Width - control.ClientRectangle.Width )/ 2;
			// Example: Width 104 with ClientRectangle.Width 100 gives a 2 pixel shift left.
			menuLocation.Y = menuLocation.Y - ( control.Height - control.ClientRectangle.Height )/ 2;

			// The location is relative to the control, not the screen, so where the control sits in
			// its parent (a skinned form's inner panel included) needs no offset.
			menu.Show( control, menuLocation );
		}
	}
}
