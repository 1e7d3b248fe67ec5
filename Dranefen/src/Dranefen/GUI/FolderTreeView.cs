using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Dranefen;
using Dranefen.General;
using Dranefen.General.Threading;

using Dranefen.GUI.Components;
using Dranefen.Skin;

namespace Dranefen.GUI
{
	/// <summary>
	/// Folder tree view.
	/// </summary>
	public sealed partial class FolderTreeView:GraphicTreeView
	{
		#region .Variables.
		private ExtendedCachedFoldersCollection cache=null;                             // Collection of cached folders.
		private List<RootFolderTreeNode> roots=null;                                    // List of root nodes.
		static readonly internal int TILE_SIZE_SMALL=32;                                // Tile size 32x32 pixel.
		static readonly internal int TILE_SIZE_MEDIUM=64;                               // Tile size 64x64 pixel.
		static readonly internal int TILE_SIZE_LARGE=128;                               // Tile size 128x128 pixel.
		#endregion

		#region .Fields.
		private ThreadQueueManager threadManager=null;                                  // Thread manager which updates images in background.
		private OnIdleUpdateList<FolderTreeNode> onIdleUpdate=null;                     // Idle updating manager.
		private string cacheFolder=null;                                                // Path to cache folder.
		private Font smallFont=null,mediumFont=null;                                    // Secondary fonts.
		#endregion

		#region .Properties.
		[Editor(typeof(FolderNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		/// <summary>
		/// Gets or sets the folder where located the cache database file. The change takes effect only after refreshing.
		/// </summary>
		public string CacheFolder
		{
			get{return cacheFolder;}
			set
			{
				// Save folder.
				cacheFolder=value;

				// Create folder.
				if(!(string.IsNullOrEmpty(value)))
				{
					if(!Directory.Exists(cacheFolder))Directory.CreateDirectory(cacheFolder);
					
					// Create collection.
					cache=new ExtendedCachedFoldersCollection(value);
				}
			}
		}

		/// <summary>
		/// Gets the collection of cached folders.
		/// </summary>
		internal ExtendedCachedFoldersCollection Cache{get{return cache;}}
		#endregion

		#region .Methods.

		#region .Events.
		// Update externals on idle.
		private void onIdleUpdate_Updated(object sender,EventArgs e)
		{
			// Only nodes that are visible and not fully loaded are enumerated; the root node is
			// skipped because it is not a ChildFolderTreeNode.
			foreach(FolderTreeNode node in onIdleUpdate)
				if(	node.IsVisible &&
					node.LogicalNode.LoadingState!=NodeLoadingState.Full &&
					node.LogicalNode is ChildFolderTreeNode)
					((ChildFolderTreeNode)node.LogicalNode).DoQuickEnumeration();
		}
		#endregion

		#region .Others.
		// Create small image for folder.
		private void createSmallImage(FolderTreeNode node)
		{
			// Already created?
			if(node.isSmallImageCreated)return;

				// Create image.
				Bitmap image=new Bitmap(TILE_SIZE_SMALL,TILE_SIZE_SMALL);
				{
					// Get data.
					FolderData data=node.LogicalNode.FolderData;

					// Folder has images?
					setImage(data.Files,ref image,1);
					// setImage may replace the bitmap with null, meaning no picture tile could be
					// made. In that case the skin placeholder is shown, but the extended folder
					// data is left without a small image.
					if(image==null)node.smallImage=Skin.Skin.Skin_FolderTreeViewImageBackground_SmallEmpty;
					else
					{
						node.smallImage=image;
						// Storing the tile in the extended folder data puts it in the disk cache
						// that FlushCacheChanges saves. This works only when the folder data is
						// ExtendedFolderData, since the cast gives null for any other type.
						getExtendedFolderData(node).SmallImage=node.smallImage;
					}
				}

			// Save.
			node.isSmallImageCreated=true;
			// The created flag is set before addImage, so a second call for the same node returns
			// early and does not redo the work.
			addImage(node);
		}

		// Create medium image for folder.
		private void createMediumImage(FolderTreeNode node)
		{
			// Already created?
			if(node.isMediumImageCreated)return;

				// Create image.
				Bitmap image=new Bitmap(TILE_SIZE_MEDIUM,TILE_SIZE_MEDIUM);
				{
					// Get data.
					FolderData data=node.LogicalNode.FolderData;

					// Folder has images?
					setImage(data.Files,ref image,4);
					// A null bitmap after setImage means no medium tile; the placeholder is shown
					// and the cache entry is left alone.
					if(image==null)node.mediumImage=Skin.Skin.Skin_FolderTreeViewImageBackground_MediumEmpty;
					else
					{
						node.mediumImage=image;
						getExtendedFolderData(node).MediumImage=node.mediumImage;
					}
				}

			// Save.
			node.isMediumImageCreated=true;
			addImage(node);
		}

		// Create large image for folder.
		private void createLargeImage(FolderTreeNode node)
		{
			// Already created?
			if(node.isLargeImageCreated)return;

				// Create image.
				Bitmap image=new Bitmap(TILE_SIZE_LARGE,TILE_SIZE_LARGE);
				{
					// Get data.
					FolderData data=node.LogicalNode.FolderData;

					// Folder has images?
					setImage(data.Files,ref image,9);
					// A null bitmap after setImage means no large tile; the placeholder is shown
					// and the cache entry is left alone.
					if(image==null)node.largeImage=Skin.Skin.Skin_FolderTreeViewImageBackground_LargeEmpty;
					else
					{
						node.largeImage=image;
						getExtendedFolderData(node).LargeImage=node.largeImage;
					}
				}

			// Save.
			node.isLargeImageCreated=true;
			addImage(node);
		}

		// Return extended folder data of node's logical node.
		private ExtendedFolderData getExtendedFolderData(FolderTreeNode node){return node.LogicalNode.FolderData as ExtendedFolderData;}

		// Load the missing image of current size for folder.
		private void loadImages(QueuedThreadState state)
		{
			// Runs on a worker queued by addImage, so it only fills the one tile size that matches
			// the current ItemHeight; other sizes stay null until the row height changes and the
			// node is drawn again.
			FolderTreeNode node=state.Parameters[0] as FolderTreeNode;

			// Visible?
			if(node.IsVisible)
			{
				// Need small image?
				if(ItemHeight<=TILE_SIZE_SMALL && node.smallImage==null)
					createSmallImage(node);

				// Need medium image?
				else if(ItemHeight<=TILE_SIZE_MEDIUM && node.mediumImage==null)
					createMediumImage(node);

				// Need large image?
				else if(node.largeImage==null)
					createLargeImage(node);
			}
				
			// Image is updated.
			node.isWaitingForImage=false;
			// The flag is cleared before the redraw request, so the next OnDrawNode skips the
			// processing overlay; a node that was not visible also ends up here and is queued
			// again the next time it is drawn.
			node.RefreshImage(false);
		}

		// Set image for folder.
		private void addImage(FolderTreeNode node)
		{
			// Nodes without this flag are never given a tile and never queued for a background
			// load.
			if(!node.canHaveImage)return;

			// Select image.
			Bitmap image=null;
			// Tile size follows the row height: up to 32 pixels uses the small tile, 33 to 64 the
			// medium one, anything larger the large one. For example, an ItemHeight of 40 selects
			// the 64x64 tile.
			if(ItemHeight<=TILE_SIZE_SMALL)
				image=node.smallImage;
			else if(ItemHeight<=TILE_SIZE_MEDIUM)
				image=node.mediumImage;
			else
				image=node.largeImage;
			
			// Add image.
			if(image!=null)
			{
				node.Image=image;
				return;
			}
			else
			{
				// The empty skin image stands in until the worker finishes, and the method goes on
				// to queue the load.
				if(ItemHeight<=TILE_SIZE_SMALL)node.Image=Skin.Skin.Skin_FolderTreeViewImageBackground_SmallEmpty;
				else if(ItemHeight<=TILE_SIZE_MEDIUM)node.Image=Skin.Skin.Skin_FolderTreeViewImageBackground_MediumEmpty;
				else node.Image=Skin.Skin.Skin_FolderTreeViewImageBackground_LargeEmpty;
			}

			// Queue folder thread.
			if(node.isWaitingForImage==false)
			{
				// isWaitingForImage keeps repeated draws of the same row from queueing more than
				// one load at a time.
				node.isWaitingForImage=true;
				threadManager.EnqueueThread(new QueuedThreadStart(loadImages),node);
			}
		}
		#endregion

		#region .Overrided.
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.TreeView"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Abort worker.
			Abort();
			// Abort has already stopped this manager and cancelled the idle updates; stopping them
			// again here is harmless because it does not wait for the threads.
			threadManager.Abort(AbortMethods.ComparleIgnoreErrorsDontWait,true);

			// Abort update.
			onIdleUpdate.Cancel();

			// Free memory.
			Memory.DisposeObject(smallFont);
			Memory.DisposeObject(mediumFont);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Draws node.
		/// </summary>
		/// <param name="e">Draw node event args.</param>
		protected override void OnDrawNode(GraphicTreeDrawNodeEventArgs e)
		{
			// Is a folder node?
			FolderTreeNode node=e.Node as FolderTreeNode;
			// A tile is requested only after the folder has loaded fully. Until then the node
			// waits in the idle list so its contents can be enumerated when the UI is idle, and
			// Contains keeps it from being added twice.
			if(node.LogicalNode.LoadingState==NodeLoadingState.Full)addImage(node);
			else
				if(onIdleUpdate.Contains(node)==false)
					// Add item for update in idle time.
					onIdleUpdate.Add(node);
			
			// Status of node?
			NodeLoadingState state=node.LogicalNode.LoadingState;
			// The processing image is drawn as a square with sides equal to the row height at the
			// left of the row, before the base drawing, and it stays until both loading and the
			// tile are done.
			if(state!=NodeLoadingState.Full || node.isWaitingForImage)
			{
				// Not loaded node - draw update image.
				Graphics graphics=e.Graphics;
					Bitmap bitmap=Skin.Skin.Skin_ImagesFolderTreeView_ProcessingSubFolders;
					Rectangle rc=e.Bounds;
					graphics.DrawImage(bitmap,new Rectangle(rc.X,rc.Y,rc.Height,rc.Height));
			}

			base.OnDrawNode(e);
		}

		/// <summary>
		/// Shows tooltip for node.
		/// </summary>
		/// <param name="node">Node to show tooltip.</param>
		protected override void OnShowNodeToolTip(GraphicTreeNode node)
		{
			// Set tooltip text.
			FolderTreeNode folderNode=node as FolderTreeNode;
			this.NodesToolTip.SetToolTipText(this,folderNode.LogicalNode.Path);
		}

		/// <summary>
		/// Draws text of the node.
		/// </summary>
		/// <param name="node">Node to draw.</param>
		/// <param name="e">Paint event args.</param>
		/// <param name="foreColor">ForeColor of node.</param>
		/// <param name="textBox">Text box to draw text.</param>
		protected override void OnDrawNodeText(GraphicTreeNode node,PaintEventArgs e,Color foreColor,Rectangle textBox)
		{
			// Draw root nodes bigger.
			if(node.Parent.IsRoot)
			{
				// Init fonts.
				if(smallFont==null)
				{
					var fontFamily=Font==null?this.Font.FontFamily:Font.FontFamily;
					var size=Font==null?this.Font.Size:Font.Size;
					// The fonts are created once, on first use, and are kept for all later draws,
					// so a later change to Font does not reach them.
					smallFont=new Font(fontFamily,size*1.1f);
				}

				if(mediumFont==null)
				{
					var fontFamily=node.Font==null?this.Font.FontFamily:node.Font.FontFamily;
					var size=Font==null?this.Font.Size:Font.Size;
					mediumFont=new Font(fontFamily,size*0.8f);
				}
				
				// Draw.
				FolderTreeNode folderNode=node as FolderTreeNode;

				TextFormatFlags flags=TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.Bottom;
				int width=Width - textBox.X;
				// A root row is split into two halves: the name sits on the bottom edge of the top
				// half and the path on the top edge of the bottom half. Both halves leave room for
				// the vertical scroll bar.
				Rectangle rct=new Rectangle(textBox.X,textBox.Y,width - SystemInformation.VerticalScrollBarWidth,textBox.Height/2);
				TextRenderer.DrawText(e.Graphics,node.Text,smallFont,rct,foreColor,flags);
			
				// Set path font.
				flags&=~TextFormatFlags.Bottom;
				flags|=TextFormatFlags.Top;

				// Draw path.
				rct.Y=textBox.Y + textBox.Height/2;
				rct.Width=Width - textBox.X - SystemInformation.VerticalScrollBarWidth;
				rct.Height=textBox.Height/2;
				TextRenderer.DrawText(e.Graphics,folderNode.LogicalNode.Path,mediumFont,rct,foreColor,flags);
			}
			else
				base.OnDrawNodeText(node,e,foreColor,textBox);
		}
		#endregion

		#region .Public.
		/// <summary>
		/// Adds root node in folder tree.
		/// </summary>
		/// <param name="root">Path to root.</param>
		/// <param name="patterns">Patterns list in form: look in C# MSDN help for StartsWith.</param>
		/// <param name="maxLoadingDepth">Max loading depth.</param>
		/// <param name="loadAll">Should load empty folders with no children.</param>
		public void AddRoot(string root,string[] patterns,int maxLoadingDepth,bool loadAll)
		{
			// Create node.
			RootFolderTreeNode rootNode;
			
			// Loading runs at below normal thread priority so the UI stays responsive.
			rootNode=new RootFolderTreeNode(root,patterns,ThreadPriority.BelowNormal);
			rootNode.MaxLoadingDepth=maxLoadingDepth;
			rootNode.LoadEmptyFolders=loadAll;
			
			// Save object.
			roots.Add(rootNode);

			// Add node.
			FolderTreeNode node=new FolderTreeNode(rootNode);
			this.Nodes.Add(node);
			// This is set after the node is added to Nodes and before BeginLoading, so the root
			// can get a tile as soon as it is drawn.
			node.canHaveImage=true;

			// Start real loading.
			rootNode.BeginLoading();
		}

		/// <summary>
		/// Removes root item.
		/// </summary>
		/// <param name="root">Root to remove.</param>
		public void RemoveRoot(string root)
		{
			// Get roots.
			DirectoryInfo folder=new DirectoryInfo(root);

			// Removes nodes.
			foreach(FolderTreeNode n in Nodes)
			{
				DirectoryInfo d=new DirectoryInfo(n.LogicalNode.Path);
				// The paths are compared after DirectoryInfo normalises them into full paths. The
				// comparison is ordinal, so paths that differ only in case do not match.
				if(d.FullName==folder.FullName)
				{
					Nodes.Remove(n);
					(n.LogicalNode as RootFolderTreeNode).AbortLoading();
					this.roots.Remove(n.LogicalNode as RootFolderTreeNode);
					// The break ends the loop right after Remove, so the enumeration is not
					// continued over the changed collection; only the first match is removed.
					break;
				}
			}
		}

		/// <summary>
		/// Clears all roots.
		/// </summary>
		public void ClearRoots()
		{
			foreach(RootFolderTreeNode n in roots)
				n.AbortLoading();
			roots.Clear();
			Nodes.Clear();
		}

		/// <summary>
		/// Aborts all internal loaders.
		/// </summary>
		public void Abort()
		{
			// The lock stops two aborts from overlapping while the list of roots is walked.
			lock(this)
			{
				// Abort roots.
				foreach(RootFolderTreeNode n in roots)
					n.AbortLoading();

				// Abort loading images.
				threadManager.Abort(AbortMethods.ComparleIgnoreErrorsDontWait,true);
				onIdleUpdate.Cancel();
			}
		}

		/// <summary>
		/// Gets roots paths.
		/// </summary>
		/// <returns>List of paths.</returns>
		public List<string> GetRoots()
		{
			List<string> paths=new List<string>();

			// Enumerate nodes.
			foreach(FolderTreeNode node in Nodes)
				paths.Add(node.LogicalNode.Path);

			return paths;
		}

		/// <summary>
		/// Gets files list from all folders.
		/// </summary>
		/// <returns>List of files.</returns>
		public List<string> GetFilesList()
		{
			List<string> files=new List<string>();

			// Enumerate nodes.
			foreach(FolderTreeNode node in Nodes)
				files.AddRange(node.GetFilesList(true));

			return files;
		}

		/// <summary>
		/// Gets files list from selected folders.
		/// </summary>
		/// <returns>List of files.</returns>
		public List<string> GetSelectionFilesList()
		{
			List<string> files=new List<string>();

			// Enumerate nodes.
			foreach(FolderTreeNode node in Selection)
				files.AddRange(node.GetFilesList(true));

			return files;
		}

		/// <summary>
		/// Flushes all changes to database.
		/// </summary>
		public void FlushCacheChanges()
		{
			// This needs CacheFolder to be set to a non-empty path first, because otherwise cache
			// is null.
			cache.Save();
		}

		/// <summary>
		/// Compacts cache file in cache folder.
		/// </summary>
		public void CompactCacheFolder()
		{
			cache.Compact();
		}
		#endregion

		#endregion
	}
}
