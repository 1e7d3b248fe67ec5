using System;
using System.Collections.Generic;
using System.Drawing;

using Dranefen.General.Threading;
using Dranefen.Thumbnails;

namespace Dranefen.GUI
{
	public sealed partial class FolderTreeView
	{
		#region .Constructors.
		/// <summary>
		/// Creates folder tree view.
		/// </summary>
		public FolderTreeView()
		{
			roots=new List<RootFolderTreeNode>();
			threadManager=new ThreadQueueManager(1);
			onIdleUpdate=new OnIdleUpdateList<FolderTreeNode>();
			onIdleUpdate.Updated+=new EventHandler(onIdleUpdate_Updated);
		}
		#endregion

		#region .Methods.
		// Draw the thumbnails of the first count files in a square grid on image; no files gives a null image.
		private void setImage(List<string> files,ref Bitmap image,int count)
		{
			if(files.Count==0)
			{
				image.Dispose();
				image=null;
				return;
			}

			int columns=(int)Math.Sqrt(count);
			int cell=image.Width/columns;
			using(Graphics graphics=Graphics.FromImage(image))
				for(int i=0;i<count && i<files.Count;i++)
				{
					ThumbnailData data=ThumbnailsManager.GetThumbnail(files[i],new Size(cell-2,cell-2));
					using(Bitmap thumbnail=new Bitmap(data.ThumbnailPath))
					{
						// Centre in its cell.
						int x=(i%columns)*cell+(cell-thumbnail.Width)/2;
						int y=(i/columns)*cell+(cell-thumbnail.Height)/2;
						graphics.DrawImage(thumbnail,new Rectangle(x,y,thumbnail.Width,thumbnail.Height));
					}
				}
		}
		#endregion
	}
}
