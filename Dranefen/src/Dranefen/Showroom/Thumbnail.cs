/*
 * Represents one image file as a textured 3D item laid out on a board in the showroom scene. Each
 * instance registers itself in the shared static dictionary. ChangeScale maps the item's on-screen
 * size to a thumbnail size and to a texture key built from the file path and that size.
 * LoadTexture either reuses a texture the showroom's texture manager already holds under that key
 * or builds one from a generated thumbnail bitmap, records its aspect ratio and repositions the
 * item when the ratio changed. Reposition and BeginRepositionAnimation turn the item's index into
 * grid coordinates, then either place it at once or queue animation vertices on the timeline's
 * timers, while the board move and copy methods convert its position into the target board's local
 * space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using SlimDX.Direct3D9;
using Dranefen.Showroom;
using SlimDX;
using System.Reflection;
using Dranefen.Introduction;

namespace Dranefen.Showroom
{
	/// <summary>Represents thumbnail component.</summary>
	public sealed partial class Thumbnail : Item, IDisposable
	{
		#region Fields

		/// <summary>
		/// Shared registry of live thumbnails. The constructors and the Info setter add to it and
		/// Dispose removes from it, all through the UpdatableThumbnails view.
		/// </summary>
		public static ThumbnailsDictionary AllThumbnails;
		/// <summary>
		/// Caption fonts for 256, 512 and 1024 textures; the X2 and X4 variants are two and four
		/// times the 12-point base size.
		/// </summary>
		private static Font mainFont, mainFontX2, mainFontX4;
		private static StringFormat textFormat;
		private string thumbnailPath;
		private ItemTypes type = ItemTypes.Thumbnail;
		private FileInfo info;
		/// <summary>
		/// Set by Reposition and BeginRepositionAnimation: true only when the item's grid level
		/// equals the board's ThumbnailsLevel. The Texture getter uses it to decide whether a
		/// quality mismatch should trigger a reload.
		/// </summary>
		private bool inScene = false;
		private ThumbnailCollection thumbnailCollection;
		private TextureLoadingStates textureLoadingState;
		private ITextureManager textureManager;
		private Color color = Color.Gray;
		/// <summary>
		/// Key of the texture this item currently holds in the texture manager; 0 means none.
		/// </summary>
		private int textureId;
		/// <summary>
		/// Key of the texture wanted for the current on-screen size. It differs from textureId
		/// after ChangeScale until LoadTexture adopts it; 0 means not yet computed.
		/// </summary>
		private int inSceneTextureId;
		private Dranefen.Thumbnails.ThumbnailSize inSceneTextureQuality;
		private Dranefen.Thumbnails.ThumbnailSize textureQuality;
		public bool MarkCut;

		public string Name; // название

		/// <summary>This flag is used when sorting board thumbnails</summary>
		public bool AddedToFileList = true;
		#endregion


		#region Constructors

		/// <summary>
		/// Builds a single-line caption format that is centred horizontally, bottom aligned and
		/// trimmed with an ellipsis.
		/// </summary>
		static Thumbnail()
		{
			AllThumbnails = new ThumbnailsDictionary();
			textFormat = new StringFormat();
			textFormat.Alignment = StringAlignment.Center;
			textFormat.LineAlignment = StringAlignment.Far;
			textFormat.Trimming = StringTrimming.EllipsisCharacter;
			textFormat.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
			float size = 12;
			// If creating any of the three fonts throws, the catch reassigns all three to the
			// generic sans-serif family at the same sizes, so they always share one family.
			try
			{
				mainFont = new Font(Encoding.Unicode.GetString(Convert.FromBase64String("QwBlAG4AdAB1AHIAeQAgAEcAbwB0AGgAaQBjAA==")), size, FontStyle.Bold);
				mainFontX2 = new Font("Century Gothic", size * 2, FontStyle.Bold);
				mainFontX4 = new Font("Century Gothic", size * 4, FontStyle.Bold);
			}
			catch
			{
				mainFont = new Font(FontFamily.GenericSansSerif, size, FontStyle.Bold);
				mainFontX2 = new Font(FontFamily.GenericSansSerif, size * 2, FontStyle.Bold);
				mainFontX4 = new Font(FontFamily.GenericSansSerif, size * 4, FontStyle.Bold);
			}
		}

		/// <summary>Creates a new instance of <see cref="Thumbnail"/> class, loads texture from file.</summary>
		/// <param name="container">The <see cref="ThumbnailCollection"/> of new <see cref="Thumbnail"/> instance.</param>
		/// <param name="path">Path to image file.</param>
		public Thumbnail(ThumbnailCollection container, string path)
		{
			// Must be assigned first, because the Board property used on the next line resolves
			// through the collection.
			this.thumbnailCollection = container;
			this.textureManager = this.Board.Showroom;
			this.Scale = new Vector3(1, 1, 0.05f);
			this.Name = path;
			// Starts fully transparent; Reposition raises alpha to 255 only on the visible level.
			this.Alpha = 0;
			this.info = new FileInfo(path);
			// No texture is loaded here; inSceneTextureId stays 0 until ChangeScale or LoadTexture
			// runs.
			UpdatableThumbnails.Add(this);
		}

		/// <summary>
		/// Reflection copies every instance field reflection returns for Thumbnail. As a result the
		/// copy starts with the source's texture ids, loading state, cached path and collection,
		/// and callers such as CopyToBoard must reset them.
		/// </summary>
		public Thumbnail(Thumbnail sourceThumbnail)	//копируем тумбнейл
		{
			foreach (FieldInfo fi in typeof(Thumbnail).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				fi.SetValue(this, fi.GetValue(sourceThumbnail));
			this.Alpha = 0;
			UpdatableThumbnails.Add(this);
		}

		/// <summary>
		/// Runs the field copy first, then points the copy at the new collection so that Board and
		/// Showroom resolve through it.
		/// </summary>
		public Thumbnail(ThumbnailCollection container, Thumbnail sourceThumbnail) : this(sourceThumbnail)
		{
			this.thumbnailCollection = container;
		}

		#endregion

		private static IUpdatableThumbnailsDictionary UpdatableThumbnails { get { return AllThumbnails; } }

		internal void UpdateScale()
		{
			ChangeScale(this.Scale);
		}

		/// <summary>
		/// Takes scale.X when the aspect ratio's width is 1 (wide or square images) and scale.Y
		/// otherwise, then multiplies it by a tenth of the showroom's smaller side. Example: X = 3
		/// on a 1280x720 showroom gives 3 * 72 = 216, which selects Size256. Only the target
		/// quality and key change here; nothing is loaded.
		/// </summary>
		internal void ChangeScale(Vector3 scale)
		{
			float x = this.aspectRatio.Width == 1 ? scale.X : scale.Y;
			if (this.Showroom.Width > this.Showroom.Height)
				x *= this.Showroom.Height / 10F;
			else
				x *= this.Showroom.Width / 10F;
			if (x < 64)
				inSceneTextureQuality = Dranefen.Thumbnails.ThumbnailSize.Size64;
			else if (x < 128)
				inSceneTextureQuality = Dranefen.Thumbnails.ThumbnailSize.Size128;
			else if (x < 256)
				inSceneTextureQuality = Dranefen.Thumbnails.ThumbnailSize.Size256;
			else if (x < 512)
				inSceneTextureQuality = Dranefen.Thumbnails.ThumbnailSize.Size512;
			else
				inSceneTextureQuality = Dranefen.Thumbnails.ThumbnailSize.Size1024;
			// The key depends only on the file path and the size, so thumbnails of the same file
			// at the same size share one cached texture.
			inSceneTextureId = GetHashCode(inSceneTextureQuality);
		}

		#region Properties

		public bool InScene { get { return inScene; } }

		/// <summary>Type of the item.</summary>
		public override ItemTypes Type { get { return type; } }

		/// <summary>Gets or sets info of the image file.</summary>
		/// <value>The <see cref="System.IO.FileInfo"/>, that defines the image file.</value>
		public FileInfo Info
		{
			get { return info; }
			set
			{
				// FileInfo compares by reference, so only assigning the same instance is skipped;
				// a new instance for the same path still reloads.
				if (info == value) return;
				// Dispose removes the item from the registry and unloads its texture, which is why
				// it is added back at the end.
				Dispose();
				info = value;
				UpdateScale();
				LoadTexture();
				UpdatableThumbnails.Add(this);
			}
		}

		/// <summary>Zero-based index of the thumbnail in <see cref="Thumbnails"/> collection.</summary>
		public override int Index { get { return ThumbnailCollection.IndexOf(this); } }

		/// <summary>Highlight color of the thumbnail.</summary>
		public override Color Color { get { return color; } set { color = value; } }

		/// <summary>The <see cref="Texture"/> object, that stores the thumbnail image as a texture.</summary>
		/// <value>The <see cref="Texture"/> object that stores thumbnail image as a texture.</value>
		public Texture Texture
		{
			get
			{
				// When the loaded quality no longer matches the wanted one and the item is
				// visible, the state drops to Unloaded so that LoadTextureAsync queues a reload.
				// The old texture is still returned meanwhile.
				if (textureLoadingState == TextureLoadingStates.Loaded && inSceneTextureQuality != textureQuality)
				{
					if (inScene) textureLoadingState = TextureLoadingStates.Unloaded;
				}
				// If the manager no longer holds this key, the loaded parameters are reset and
				// null is returned, so the next load starts from scratch.
				if (textureManager.ContainsKey(textureId))
					return textureManager.GetTexture(textureId);
				else
				{
					if (textureLoadingState == TextureLoadingStates.Loaded) CleanTextureParams();
					return null;
				}
			}
		}

		///<summary>Gets the <see cref="ThumbnailCollection"/>, that contains this thumbnail.</summary>
		///<value>The <see cref="ThumbnailCollection"/>, that contains this thumbnail.</value>
		public ThumbnailCollection ThumbnailCollection { get { return thumbnailCollection; } }

		public Dranefen.Thumbnails.ThumbnailSize LoadedTextureQuality { get { return textureQuality; } }

		public string ThumbnailPath
		{
			get
			{
				// Resolved lazily for the current in-scene size. LoadTexture clears the field
				// first so the path matches the quality being loaded.
				if (string.IsNullOrEmpty(thumbnailPath))
					thumbnailPath = Dranefen.Thumbnails.ThumbnailsManager.GetThumbnail(this.Info.FullName, new Size((int)inSceneTextureQuality, (int)inSceneTextureQuality)).ThumbnailPath;
				return thumbnailPath;
			}
		}

		///<summary>Gets the thumbnails texture loading state.</summary>
		///<value>The texture loading state.</value>
		public TextureLoadingStates TextureLoadingState { get { return textureLoadingState; } }

		///<summary>Gets a <see cref="SlimDX.Direct3D9.Device"/> of this thumbnail.</summary>
		///<value>A <see cref="SlimDX.Direct3D9.Device"/> of this thumbnail.</value>
		public Device Device { get { return this.Board.Device; } }

		///<summary>Gets a <see cref="BoardCollection"/> of this thumbnail.</summary>
		///<value>A <see cref="BoardCollection"/> of this thumbnail.</value>
		public BoardCollection BoardCollection { get { return this.Board.BoardCollection; } }

		/// <summary>Gets a <see cref="Board"/> of this thumbnail.</summary>
		public Board Board { get { return this.ThumbnailCollection.Board; } }

		internal Timeline Timeline { get { return this.Board.Timeline; } }

		public ShowroomBase Showroom { get { return this.thumbnailCollection.Showroom; } }

		#endregion

		#region Methods
		/// <summary>Selects the thumbnail in a parent board.</summary>
		public void Select()
		{
			// Selected is set even when the item is already listed; the notification and scene
			// update run only when it was newly added.
			Selected = true;
			Thumbnail thumbnail = this;
			if (!this.Showroom.SelectedThumbnails.IsThumbnailInList(ref thumbnail)) this.Showroom.SelectedThumbnails.Add(ref thumbnail);
			else return;
			if (this.ThumbnailCollection.ItemSelectionChangedNotifying)
				this.Showroom.OnThumbnailsSelectionChanged(this, EventArgs.Empty);
			this.Showroom.UpdateScene();
		}

		/// <summary>Deselects the thumbnail in a parent board.</summary>
		public void Deselect()
		{
			Selected = false;
			Thumbnail thumbnail = this;
			if (this.Showroom.SelectedThumbnails.IsThumbnailInList(ref thumbnail)) this.Showroom.SelectedThumbnails.Remove(ref thumbnail);
			else return;
			if (this.ThumbnailCollection.ItemSelectionChangedNotifying)
				this.Showroom.OnThumbnailsSelectionChanged(this, EventArgs.Empty);
			this.Showroom.UpdateScene();
		}

		///<summary>Moves an thumbnail to specified board.</summary>
		///<param name="board">The <see cref="Board"/> thumbnail will be moved to.</param>
		public void MoveToBoard(Board board)
		{
			MoveToBoard(board, -1);
		}

		///<summary>Moves an thumbnail to specified board at specified index.</summary>
		///<param name="board">The <see cref="Board"/> thumbnail will be moved to.</param>
		///<param name="index">The zero-based index at which thumbnail should be inserted.</param>
		public void MoveToBoard(Board board, int index)
		{
			// Selection is captured before removal and applied again after the item is inserted
			// into the target board.
			bool selected = this.Selected;
			this.ThumbnailCollection.Remove(this);
			this.UpdateScale();
			// A dragged item's position is treated as already in world space, so only the inverse
			// of the target board's matrix is applied.
			if (this.Dragged)
			{
				Vector4 pos = Vector3.Transform(this.Position, Matrix.Invert(board.WorldMatrix));
				this.Position = new Vector3(pos.X, pos.Y, pos.Z);
				this.Rotation = this.Rotation - board.Rotation;
				this.SetWorldMatrix();
				Thumbnail thumbnail = this;
				thumbnail.Dragged = false;
				// The dragged list APIs take the item by ref, hence the local copy of the
				// reference.
				if (this.BoardCollection.Showroom.DraggedItems.Contains(ref thumbnail))
					this.BoardCollection.Showroom.DraggedItems.Remove(ref thumbnail);
			}
			else
			{
				Matrix inverseBoardMatrix = Matrix.Invert(board.WorldMatrix);
				// Read before the collection field is reassigned below, so it still refers to the
				// old board.
				Matrix oldBoardMatrix = this.ThumbnailCollection.Board.WorldMatrix;
				// Old board local space to world, then world to the new board's local space.
				Matrix transformation = Matrix.Multiply(oldBoardMatrix, inverseBoardMatrix);

				Vector4 transformed_position = Vector3.Transform(this.Position, transformation);
				this.Position = new Vector3(transformed_position.X, transformed_position.Y, transformed_position.Z);
				this.Rotation = this.Rotation + (this.ThumbnailCollection.Board.Rotation - board.Rotation);
			}
			// The field is reassigned before Add, so the collection sees an item that already
			// reports the new board.
			this.thumbnailCollection = board.Thumbnails;
			board.Thumbnails.Add(this, index);
			if (selected)
				this.Select();
		}

		///<summary>Creates copy of this thumbnail on another board.</summary>
		///<param name="board">The <see cref="Board"/> where new thumbnail should be copied.</param>
		///<returns>New <see cref="Thumbnail"/> instance with specified board as parent.</returns>
		public Thumbnail CopyToBoard(Board board)
		{
			return CopyToBoard(board, -1);
		}

		///<summary>Creates copy of this thumbnail on another board at the specified index.</summary>
		///<param name="board">The <see cref="Board"/> where new thumbnail should be copied.</param>
		///<param name="index">The zero-based index in new <see cref="Board"/> where new thumbnail should be inserted.</param>
		///<returns>New <see cref="Thumbnail"/> instance with specified board as parent.</returns>
		public Thumbnail CopyToBoard(Board board, int index)
		{
			// The copy inherits the source's texture fields through the reflection copy.
			Thumbnail item = new Thumbnail(board.Thumbnails, this);
			this.ChangeScale(item.Scale);
			// Notifies the manager about the source's current texture key, in the same way
			// LoadTexture does when it reuses a cached texture.
			this.textureManager.UpdateTextureCount(this.textureId);
			item.ChangeScale(this.Scale);
			// Clears the copy's texture state so it loads its own texture later.
			item.UnloadTexture();
			if (this.Dragged)
			{
				item.Position = this.Position;
				item.Rotation = this.Rotation;
				item.Scale = this.Scale;
				Vector4 pos = Vector3.Transform(item.Position, Matrix.Invert(board.WorldMatrix));
				item.Position = new Vector3(pos.X, pos.Y, pos.Z);
				item.Rotation = item.Rotation - board.Rotation;
				item.SetWorldMatrix();
				// The source stops being dragged, and the copy is placed undragged and unselected.
				this.BoardCollection.Showroom.StopDrag(this);
				item.Dragged = false;
				item.Deselect();
			}
			else
			{
				Matrix inverseBoardMatrix = Matrix.Invert(board.WorldMatrix);
				// Same conversion as MoveToBoard: source board space to world, then to the target
				// board's space.
				Matrix transformation = Matrix.Multiply(this.ThumbnailCollection.Board.WorldMatrix, inverseBoardMatrix);

				Vector4 transformed_position = Vector3.Transform(this.Position, transformation);
				item.Position = new Vector3(transformed_position.X, transformed_position.Y, transformed_position.Z);
				item.Rotation = (this.ThumbnailCollection.Board.Rotation - board.Rotation) + this.Rotation;
				item.Scale = this.Scale;
			}
			item.Alpha = this.Alpha;
			board.Thumbnails.Add(item, index);
			return item;
		}

		///<summary>Determines whether the thumbnail may be visible on the screen rectangle.</summary>
		///<param name="screenRectangle">The <see cref="System.Drawing.Rectangle"/>, that defines the screen rectangle coordinates.</param>
		public bool InScreenRectangle(Rectangle screenRectangle)
		{
			// Projects only the item's position through the current camera, and the bounds are
			// inclusive. An item whose centre lies outside the rectangle returns false even if
			// part of it shows.
			var vp = this.BoardCollection.Device.Viewport;
			var project = this.BoardCollection.Timeline.Cameras.CurrentCamera.ProjectionMatrix;
			var view = this.BoardCollection.Timeline.Cameras.CurrentCamera.ViewMatrix;
			var world = this.Board.WorldMatrix;
			var p = Vector3.Project(this.Position, vp, project, view, world);
			if ((p.X >= screenRectangle.X) && (p.X <= screenRectangle.Right) && (p.Y >= screenRectangle.Y) && (p.Y <= screenRectangle.Bottom))
				return true;
			else return false;
		}

		private bool scaleWithAspectRatio = true;

		/// <summary>
		/// Reports (1,1) when aspect scaling is off, even though the measured ratio is still
		/// stored.
		/// </summary>
		public SizeF AspectRatio { get { return scaleWithAspectRatio ? aspectRatio : new SizeF(1, 1); } }

		private SizeF aspectRatio = new SizeF(1, 1);

		public bool ScaleWithAspectRatio { get { return scaleWithAspectRatio; } set { scaleWithAspectRatio = value; } }
		/// <summary>Loads thumbnail image as texture and loads it into video card memory.</summary>
		public void LoadTexture()
		{
			// A zero key means the target was never computed or was cleared, so it is derived from
			// the current scale first.
			if (this.inSceneTextureId == 0) ChangeScale(this.Scale);
			SizeF oldRatio = this.aspectRatio;
			// A ratio still at its default counts as changed below, so the first successful load
			// always repositions the item.
			bool defaultRatio = oldRatio == new SizeF(1, 1);
			SizeF newRatio = new SizeF(1, 1);
			Thumbnails.ThumbnailSize quality = this.inSceneTextureQuality;
			Bitmap bitmap = null;
			// Cache hit: reuse the texture and its stored ratio without creating a bitmap.
			if (this.textureManager.ContainsKey(this.inSceneTextureId))
			{
				this.textureManager.UpdateTextureCount(this.inSceneTextureId);
				newRatio = textureManager.GetAspectRatio(this.inSceneTextureId);
			}
			else
				try
				{
					MemoryStream stream = new MemoryStream();

					Thumbnails.ThumbnailAttributes parameters = new Thumbnails.ThumbnailAttributes();
					parameters.Size = new Size((int)quality, (int)quality);

					if (this.scaleWithAspectRatio)
					{
						parameters.FitType = Dranefen.Thumbnails.ThumbnailFitTypes.Fit;
						parameters.LeaveEmptyRegions = false;
						parameters.FastAddPattern(Properties.Resources.PhantomImage, new Thumbnails.ThumbnailAttributes(parameters.Size, Thumbnails.ThumbnailFitTypes.Fill));
					}
					else
					{
						parameters.FitType = Dranefen.Thumbnails.ThumbnailFitTypes.Fill;
						parameters.FastAddPattern(Properties.Resources.PhantomImage, new Thumbnails.ThumbnailAttributes(parameters.Size, Thumbnails.ThumbnailFitTypes.Fill));
					}
					// Clears the cached path so the ThumbnailPath getter resolves it again for the
					// current quality.
					this.thumbnailPath = string.Empty;
					bitmap = Dranefen.Thumbnails.ThumbnailCreator.FromFile(this.ThumbnailPath, parameters, true);

					// Example: a 256 request returning a 256x192 bitmap gives ratio (1, 0.75),
					// while 192x256 gives (0.75, 1). A square bitmap takes the else branch with
					// div 1, giving (1,1).
					if (bitmap.Width > bitmap.Height)
					{
						float div = (float)bitmap.Height / (float)parameters.Size.Height;
						newRatio = new SizeF(1, div);
					}
					else
					{
						float div = (float)bitmap.Width / (float)parameters.Size.Width;
						newRatio = new SizeF(div, 1);
					}

					// Captions are drawn only at 256 and above. The margin is 14 with a 1-pixel
					// offset at 256, doubled at 512 and quadrupled at 1024.
					if (this.Showroom.ShowImagesTitles && this.inSceneTextureQuality >= Thumbnails.ThumbnailSize.Size256)
					{
						int margin = 14, offsetVert = 1;
						Font font = mainFont;
						switch (this.inSceneTextureQuality)
						{
							case Dranefen.Thumbnails.ThumbnailSize.Size512: margin *= 2; offsetVert *= 2; font = mainFontX2; break;
							case Dranefen.Thumbnails.ThumbnailSize.Size1024: margin *= 4; offsetVert *= 4; font = mainFontX4; break;
						}
						using (Graphics graphic = Graphics.FromImage(bitmap))
						{
							Rectangle rect = new Rectangle(System.Drawing.Point.Empty, bitmap.Size);
							rect.Inflate(-margin, -margin);
							// Black text first, then WhiteSmoke shifted up and left by the offset,
							// so the black copy shows as a shadow.
							graphic.DrawString(this.Info.Name, font, Brushes.Black, rect, textFormat);
							rect.Offset(-offsetVert, -offsetVert);
							graphic.DrawString(this.Info.Name, font, Brushes.WhiteSmoke, rect, textFormat);
						}
					}

					// When mip-mapping is off a single level is used.
					int mipLevels = this.Showroom.UseThumbnailMipMapping ? this.Showroom.ThumbnailMipMappingLevel : 1;

					Texture texture = this.Showroom.LoadTextureFromImage(bitmap, System.Drawing.Imaging.ImageFormat.Jpeg, mipLevels, Format.R8G8B8);

					bitmap.Dispose();
					bitmap = null;
					parameters = null;

					// Stored under the new key together with its ratio, so later thumbnails of the
					// same file and size take the cache-hit path.
					this.textureManager.LoadTexture(this.inSceneTextureId, texture, newRatio);
				}
				catch
				{
					if (bitmap != null) bitmap.Dispose();
					textureLoadingState = TextureLoadingStates.Error;
					return;
				}
			// The previously held key is released before the new key is adopted.
			this.textureManager.UnloadTexture(this.textureId);
			this.textureId = this.inSceneTextureId;
			textureQuality = this.inSceneTextureQuality;
			textureLoadingState = TextureLoadingStates.Loaded;
			bool ratioChanged = defaultRatio || oldRatio != newRatio;
			this.aspectRatio = newRatio;
			// Repositioning applies the new ratio to the item's scale.
			if (ratioChanged && this.scaleWithAspectRatio)
				this.Reposition();
			this.Showroom.UpdateScene();
		}

		/// <summary>Adds thumbnail to load queue.</summary>
		public void LoadTextureAsync()
		{
			// Only Unloaded items are queued; Started, Loaded and Error items are left alone.
			// Switching to Started before queueing stops a second call from queueing the item
			// twice.
			if (this.TextureLoadingState == TextureLoadingStates.Unloaded)
			{
				textureLoadingState = TextureLoadingStates.Started;
				Thumbnail thumbnail = this;
				this.Showroom.UntexturedThumbnails.Add(ref thumbnail);
			}
		}

		/// <summary>Unloads texture from video card memory except the <see cref="Info"/>.</summary>
		public void UnloadTexture()
		{
			this.textureManager.UnloadTexture(this.textureId);
			CleanTextureParams();
		}

		/// <summary>Cleans all texture parameters except the <see cref="Info"/> and reset's it to default values.</summary>
		public void CleanTextureParams()
		{
			// Zeroing both keys makes the next LoadTexture recompute the target through
			// ChangeScale.
			this.textureId = 0;
			textureQuality = Thumbnails.ThumbnailSize.Unknown;
			inSceneTextureId = 0;
			inSceneTextureQuality = Thumbnails.ThumbnailSize.Unknown;
			textureLoadingState = TextureLoadingStates.Unloaded;
		}

		/// <summary>Unloads texture from video card memory and deletes it's file from harddisk except the <see cref="Info"/>.</summary>
		public void RemoveTexture()
		{
			// Removes every size variant for this file. Because keys come from the path, this also
			// affects other thumbnails of the same file.
			this.textureManager.RemoveTexture(GetHashCode(Thumbnails.ThumbnailSize.Size64));
			this.textureManager.RemoveTexture(GetHashCode(Thumbnails.ThumbnailSize.Size128));
			this.textureManager.RemoveTexture(GetHashCode(Thumbnails.ThumbnailSize.Size256));
			this.textureManager.RemoveTexture(GetHashCode(Thumbnails.ThumbnailSize.Size512));
			this.textureManager.RemoveTexture(GetHashCode(Thumbnails.ThumbnailSize.Size1024));
			CleanTextureParams();
			// Recomputes the target key after the clear so a later load has a valid target.
			this.UpdateScale();
			this.Showroom.UpdateScene();
		}

		/// <summary>Aborts a thumbnail texture loading process.</summary>
		public void AbortTextureLoading()
		{
			// Only an item still waiting in the queue returns to Unloaded; Loaded and Error are
			// kept.
			if (this.TextureLoadingState == TextureLoadingStates.Started) 
				textureLoadingState = TextureLoadingStates.Unloaded;
		}

		private int GetHashCode(Dranefen.Thumbnails.ThumbnailSize size)
		{
			// Formats the file's full name and the numeric size with a stored format string and
			// returns the string's hash. The key is only comparable within the running process,
			// and distinct inputs can collide.
			return string.Format(Encoding.Unicode.GetString(Convert.FromBase64String("ewAwAH0AewAxAH0A")), this.Info.FullName, (int)size).GetHashCode();
		}

		private Vector3 GetRotation(Thumbnail thumbnail, int bX, int bY, int bZ)
		{
			switch (this.Board.PositioningType)
			{
				case Board.PositioningTypes.Board:
					return new Vector3();
				case Board.PositioningTypes.Circle:
					return new Vector3();
				case Board.PositioningTypes.Cards:
					{
						// The seed is fixed by grid position, so each card gets the same tilt on
						// every layout. Example: bX=1, bY=0, bZ=0 gives seed 2.
						Random random = new Random((bX + 1) * (bY + 1) * (bZ + 1));
						float angle = (float)random.NextDouble();
						// Sign alternates with the parity of this number; bX=1, bY=0 gives 1,
						// which is odd, so the angle stays positive.
						int number = bX + bY * this.Board.Rows;
						if (number % 2 == 0)
							angle *= -1;
						if (bX == 0)
							angle /= 10;
						// The angle lies in [0,1), so the tilt is at most pi/20; the first
						// column's tilt is a tenth of that and it gets no X tilt.
						float rotationZ = angle * (float)Math.PI / 20;
						float rotationX = -(float)Math.Sin(this.Board.ThumbnailDepth * 4 / this.Board.ThumbnailWidth);
						if (bX == 0)
							rotationX = 0;
						// With wide horizontal spacing the card is turned a quarter turn about Z
						// and gets no X tilt.
						if (this.Board.XSpacing > this.Board.ThumbnailWidth / 2)
							return new Vector3(0, 0, rotationZ - (float)Math.PI / 2);
						return new Vector3(rotationX, 0, rotationZ);
					}
				default:
					return new Vector3();
			}
		}

		private Vector3 GetScale(Thumbnail thumbnail, int bX, int bY, int bZ)
		{
			if (this.Board.PositioningType == Board.PositioningTypes.Cards)
				return new Vector3(this.Board.ThumbnailWidth * 2, this.Board.ThumbnailHeight * 2, this.Board.ThumbnailDepth * 2);
			return new Vector3(this.Board.ThumbnailWidth, this.Board.ThumbnailHeight, this.Board.ThumbnailDepth);
		}

		private Vector3 GetHiddenRotation(Thumbnail thumbnail, int bX, int bY, int bZ)
		{
			return new Vector3();
		}

		private Vector3 GetHiddenScale(Thumbnail thumbnail, int bX, int bY, int bZ)
		{
			switch (this.Board.PositioningType)
			{
				case Board.PositioningTypes.Board:
					{
						// On the Board layout an item leaving or entering shrinks to a tenth of
						// its size; Cards keeps the current scale.
						float zoommultiplier = 0.1f;
						double x = this.Board.ThumbnailWidth * zoommultiplier;
						double y = this.Board.ThumbnailHeight * zoommultiplier;
						double z = this.Board.ThumbnailDepth * zoommultiplier;
						return new Vector3((float)x, (float)y, (float)z);
					}
				case Board.PositioningTypes.Circle:
					{
						return new Vector3(1, 1, 1);
					}
				case Board.PositioningTypes.Cards:
					{
						return thumbnail.Scale;
					}
				default:
					return new Vector3(1, 1, 1);
			}
		}

		/// <summary>Makes thumbnail to return to her position.</summary>
		public void Reposition()
		{
			// Animates unless the collection has animation suspended.
			this.Reposition(!this.ThumbnailCollection.AnimationSuspended);
		}

		/// <summary>Makes thumbnail to return to her position.</summary>
		public void Reposition(bool animate)
		{
			if (this.Board == null) return;

			if (animate)
			{
				int time = this.Timeline.AnimationTime;
				// The middle timer is null, so BeginRepositionAnimation takes its direct
				// two-vertex path.
				AnimationTimer startTimer = new AnimationTimer(time), hiddenTimer = null;
				AnimationTimer endTimer = new AnimationTimer(time + this.BoardCollection.AnimationDuration);
				this.BeginRepositionAnimation(ref startTimer, ref hiddenTimer, ref endTimer);
				this.Timeline.Timers.Enqueue(startTimer);
				this.Timeline.Timers.Enqueue(endTimer);
			}
			else
			{
				int bX, bY, bZ;
				GetLocalCoordinates(out bX, out bY, out bZ);
				this.Position = this.GetPosition(this, bX, bY, bZ);
				this.Rotation = this.GetRotation(this, bX, bY, bZ);
				Vector3 scale = this.GetScale(this, bX, bY, bZ);
				scale = this.MultiplyWithAspectRatio(scale);
				// ChangeScale runs only on a real change, so the texture target follows the new
				// size.
				if (scale != this.Scale) this.ChangeScale(scale);
				this.Scale = scale;
				// Only items on the board's current level are visible and count as in scene.
				if (bZ == this.Board.ThumbnailsLevel)
				{
					this.Alpha = 255;
					this.inScene = true;
				}
				else
				{
					this.Alpha = 0;
					this.inScene = false;
				}
				this.SetWorldMatrix();
			}
		}

		internal void BeginRepositionAnimation(ref AnimationTimer timer, ref AnimationTimer animationAlpha, ref AnimationTimer animationAlphaDisappear)
		{
			if (this.Board == null) return;

			int bX, bY, bZ;
			GetLocalCoordinates(out bX, out bY, out bZ);
			Vector3 point = this.GetPosition(this, bX, bY, bZ);
			Vector3 rotation = this.GetRotation(this, bX, bY, bZ);

			Vector3 scaledPoint;
			scaledPoint = this.GetScale(this, bX, bY, bZ);
			scaledPoint = this.MultiplyWithAspectRatio(scaledPoint);
			if (scaledPoint != this.Scale) ChangeScale(scaledPoint);

			// An invisible item more than one level away from the visible level jumps straight to
			// its place with no vertices queued.
			if (this.Alpha == 0 && (bZ - this.Board.ThumbnailsLevel > 1 || this.Board.ThumbnailsLevel - bZ > 1))
			{
				this.Position = point;
				this.Rotation = rotation;
				this.Scale = scaledPoint;
				this.SetWorldMatrix();
				return;
			}

			short alpha = 255;
			if (bZ != this.Board.ThumbnailsLevel)
			{
				alpha = 0;
				this.inScene = false;
			}
			else this.inScene = true;

			// Without a middle timer, one vertex holding the current state is linked to the
			// target. It is queued on the start timer and the target on the end timer.
			if (animationAlpha == null)
			{
				AnimationVertex target = new AnimationVertex(this, new AnimationVertex.TransformState(point, rotation, scaledPoint, alpha));
				timer.Vertices.Enqueue(new AnimationVertex(this, new AnimationVertex.TransformState(this.Position, this.Rotation, this.Scale, this.Alpha), target));
				animationAlphaDisappear.Vertices.Enqueue(target);
				return;
			}

			// With a middle timer, the path runs current, then hidden with alpha 0 on the middle
			// timer, then visible on the end timer.
			Vector3 hiddenPoint = this.GetHiddenPosition(this, bX, bY, bZ);
			Vector3 hiddenRotation = this.GetHiddenRotation(this, bX, bY, bZ);
			Vector3 hiddenScale = this.GetHiddenScale(this, bX, bY, bZ);
			hiddenScale = this.MultiplyWithAspectRatio(hiddenScale);
			AnimationVertex visible = new AnimationVertex(this, new AnimationVertex.TransformState(point, rotation, scaledPoint, alpha));
			AnimationVertex hidden = new AnimationVertex(this, new AnimationVertex.TransformState(hiddenPoint, hiddenRotation, hiddenScale, 0), visible);
			animationAlpha.Vertices.Enqueue(hidden);
			timer.Vertices.Enqueue(new AnimationVertex(this, new AnimationVertex.TransformState(this.Position, this.Rotation, this.Scale, this.Alpha), hidden));
			animationAlphaDisappear.Vertices.Enqueue(visible);
		}

		public void ClearAnimation()
		{
			throw new Exception(Encoding.Unicode.GetString(Convert.FromBase64String("TgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQA")));
		}

		private Vector3 MultiplyWithAspectRatio(Vector3 scale)
		{
			return this.MultiplyWithAspectRatio(scale, this.AspectRatio);
		}

		private Vector3 MultiplyWithAspectRatio(Vector3 scale, SizeF aspectRatio)
		{
			if (this.scaleWithAspectRatio)
				return new Vector3(scale.X * aspectRatio.Width, scale.Y * aspectRatio.Height, scale.Z);
			return scale;
		}

		private void GetLocalCoordinates(out int x, out int y, out int z)
		{
			// Example: with 4 columns and 3 rows, index 14 gives x = 2, y = 3 % 3 = 0 and z = 14 /
			// 12 = 1, meaning the second level.
			int index = this.Index;
			int depth = this.Board.Rows;
			int width = this.Board.Columns;
			x = index % width;
			y = index / width % depth;
			z = index / (depth * width);
		}
		#endregion
		#region Dispose

		/// <summary>Unloads texture and releases all used resources.</summary>
		public void Dispose()
		{
			// After disposal the Info setter can register the item again.
			UpdatableThumbnails.Remove(this);
			this.UnloadTexture();
		}
		#endregion

		/// <summary>Describes thumbnails texture loading states.</summary>
		public enum TextureLoadingStates
		{
			/// <summary>'Texture isn't loded' state.</summary>
			Unloaded,
			/// <summary>'Texture is loading' state.</summary>
			Started,
			/// <summary>'Texture is loaded' state.</summary>
			Loaded,
			/// <summary>'An error has occurred' state.</summary>
			Error
		}
	}
}
