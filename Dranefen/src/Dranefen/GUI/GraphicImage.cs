using System.Drawing;

namespace Dranefen.GUI
{
	/// <summary>
	/// Image shown in an images list, with the object it stands for.
	/// </summary>
	public class GraphicImage
	{
		#region .Variables.
		private Bitmap image=null;                                                      // Shown image.
		private object tag=null;                                                        // Object the image stands for.
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the shown image.
		/// </summary>
		public Bitmap Image{get{return image;}}

		/// <summary>
		/// Gets or sets the object the image stands for (a file path or an album).
		/// </summary>
		public object Tag
		{
			get{return tag;}
			set{tag=value;}
		}
		#endregion

		#region .Methods.
		/// <summary>
		/// Loads the shown image from file, leaving the file free.
		/// </summary>
		/// <param name="path">Path of image file.</param>
		public void UpdateImage(string path)
		{
			using(Bitmap loaded=new Bitmap(path))
				image=new Bitmap(loaded);
		}
		#endregion
	}
}
