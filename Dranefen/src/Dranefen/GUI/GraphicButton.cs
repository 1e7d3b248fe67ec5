using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// A struct, so copies share the same four bitmaps; disposing one copy releases the images for
	/// all of them.
	/// </summary>
	public struct GraphicButton : IDisposable
	{
		/// <summary>
		/// Gets the size of the buttons in bitmap units
		/// </summary>
		/// <value>The size of the button.</value>
		public Size Size { get { return this.Normal.Size; } }
		/// <summary>
		/// Gets the height of the buttons in bitmap units
		/// </summary>
		/// <value>The height of the button.</value>
		public int Height { get { return this.Normal.Height; } }
		/// <summary>
		/// Gets the width of the buttons in bitmap units
		/// </summary>
		/// <value>The width of the button.</value>
		public int Width { get { return this.Normal.Width; } }
		/// <summary>
		/// Normal button image bitmap
		/// </summary>
		public Bitmap Normal;
		/// <summary>
		/// Hover button image bitmap
		/// </summary>
		public Bitmap Hover;
		/// <summary>
		/// Click button image bitmap
		/// </summary>
		public Bitmap Active;
		/// <summary>
		/// Disabled button image bitmap
		/// </summary>
		public Bitmap Disabled;

		/// <summary>
		/// Releases all resource used by the <see cref="GUI.GraphicButton"/> object.
		/// </summary>
		/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="GUI.GraphicButton"/>;. The
		/// <see cref="Dispose"/> method leaves the <see cref="GUI.GraphicButton"/> in an unusable state;. After
		/// calling <see cref="Dispose"/>;, you must release all references to the
		/// <see cref="GUI.GraphicButton"/>; so the garbage collector can reclaim the memory that it was
		/// occupying.
		/// 
		/// You must invoke <see cref="Dispose"/> method for all <see cref="GraphicButton"/> objevts. Preferably,
		/// use in a try/finally block to ensure that method is called.</remarks>
		public void Dispose()
		{
			// Each image is released separately, so one shared bitmap assigned to several states
			// is disposed more than once.
			Dranefen.General.Memory.DisposeObject( this.Normal );
			Dranefen.General.Memory.DisposeObject( this.Hover );
			Dranefen.General.Memory.DisposeObject( this.Active );
			Dranefen.General.Memory.DisposeObject( this.Disabled );
		}
	}
}
