/*
 * Draws a borderless window whose frame is cut from a skin bitmap into nine pieces: four corners,
 * four edges and a centre. The constructor cuts the pieces and the button images and builds corner
 * outlines. OnResize then recomputes nine form rectangles, the container panel bounds and the
 * window Region on every size change. OnPaint draws the frame, caption and buttons from those
 * rectangles, and the mouse handlers use the same rectangles to move the form by its top strip,
 * resize it from the right, bottom and bottom-right edges, and click the caption buttons. A
 * serialisable colour-and-path design, optionally taken from an owning SkinnedForm, can be saved
 * and loaded with BinaryFormatter and pushed to child controls.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Dranefen.Skin;
using Dranefen.General;
using Dranefen.GUI;

namespace Dranefen.GUI {
	/// <summary>
	/// These attributes attach SkinnedFormDesigner as the design-time designer and keep the form
	/// visible to design tools.
	/// </summary>
	[Designer(typeof(Design.SkinnedFormDesigner))]
	[DesignTimeVisible(true)]
	public class SkinnedForm : Form
	{
		/// <summary>
		/// Per-control skin entry holding an image path and a base colour, which default to an
		/// empty path and opaque dark grey (50, 50, 50). It is [Serializable] with public fields,
		/// so its field names are part of the format SaveSkin writes, and renaming them changes
		/// what LoadSkin can read.
		/// </summary>
		[Serializable]
		public class ControlSkinStructure {
			public string Path              = string.Empty;
			public Color  BaseColor         = Color.FromArgb(255, 50, 50, 50);
			
			public ControlSkinStructure() {}
			
			public ControlSkinStructure(string path, Color baseColor) {
				Path      = path;
				BaseColor = baseColor;
			}
			
			/// <summary>
			/// Resets to an empty path and Color.Empty, not to the dark grey that the field
			/// initialiser gives.
			/// </summary>
			public void Clear() {
				Path      = string.Empty;
				BaseColor = Color.Empty;
			}
		}
		/// <summary>
		/// Whole skin design: one fallback colour plus thirteen per-control entries. OnPaint fills
		/// the frame background with BasicBaseColor, and SaveSkin and LoadSkin serialise this
		/// object as one unit.
		/// </summary>
		[Serializable]
		public class SkinDesignStructure {
			public Color                 BasicBaseColor = Color.FromArgb(255, 50, 50, 50);
			public ControlSkinStructure  Button         = new ControlSkinStructure();
			public ControlSkinStructure  IconButton     = new ControlSkinStructure();
			public ControlSkinStructure  TabButton      = new ControlSkinStructure();
			public ControlSkinStructure  CheckBox       = new ControlSkinStructure();
			public ControlSkinStructure  HorizontalTrackBar  = new ControlSkinStructure();
			public ControlSkinStructure  Panel          = new ControlSkinStructure();
			public ControlSkinStructure  PictureBox     = new ControlSkinStructure();
			public ControlSkinStructure  ProgressBar    = new ControlSkinStructure();
			public ControlSkinStructure  RadioButton    = new ControlSkinStructure();
			public ControlSkinStructure  TaskPanel      = new ControlSkinStructure();
			public ControlSkinStructure  VerticalTrackBar    = new ControlSkinStructure();
			public ControlSkinStructure  Menu           = new ControlSkinStructure();
			public ControlSkinStructure  Header         = new ControlSkinStructure();
			
			/// <summary>
			/// Clears only the thirteen control entries; BasicBaseColor keeps its value.
			/// </summary>
			public void Clear() {
				Button.Clear();
				IconButton.Clear();
				TabButton.Clear();
				CheckBox.Clear();
				HorizontalTrackBar.Clear();
				Panel.Clear();
				PictureBox.Clear();
				ProgressBar.Clear();
				RadioButton.Clear();
				TaskPanel.Clear();
				VerticalTrackBar.Clear();
				Menu.Clear();
				Header.Clear();
			}
			
			/// <summary>
			/// Gives BasicBaseColor and every control entry's BaseColor the same colour, leaving
			/// each Path unchanged.
			/// </summary>
			public void ApplyColorToAll(Color color) {
				BasicBaseColor = color;
				Button.BaseColor = color;
				IconButton.BaseColor = color;
				TabButton.BaseColor = color;
				CheckBox.BaseColor = color;
				HorizontalTrackBar.BaseColor = color;
				Panel.BaseColor = color;
				PictureBox.BaseColor = color;
				ProgressBar.BaseColor = color;
				RadioButton.BaseColor = color;
				TaskPanel.BaseColor = color;
				VerticalTrackBar.BaseColor = color;
				Menu.BaseColor = color;
				Header.BaseColor = color;
			}
		}
		/// <summary>
		/// Nine rectangles in form coordinates, one per skin piece, recomputed from the current
		/// Width and Height by SetDesignRectsByImageDimensions. Painting, the window Region, the
		/// container panel and every mouse hit test read them.
		/// </summary>
		protected class FormDesignRectanglesStructure {
			public Rectangle TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight;
		}
		/// <summary>
		/// Restricts the types LoadSkin's BinaryFormatter may build. The type name is compared with
		/// the full names of SkinDesignStructure, ControlSkinStructure and Color, and the assembly
		/// name is not looked at. Any other name throws SerializationException carrying that name,
		/// which aborts Deserialize.
		/// </summary>
		private sealed class SkinDesignBinder : SerializationBinder {
			public override Type BindToType(string assemblyName, string typeName) {
				if (typeName == typeof(SkinDesignStructure).FullName) return typeof(SkinDesignStructure);
				if (typeName == typeof(ControlSkinStructure).FullName) return typeof(ControlSkinStructure);
				if (typeName == typeof(Color).FullName) return typeof(Color);
				throw new SerializationException(typeName);
			}
		}
		/// <summary>
		/// Button images and their hit rectangles. CalcButtonsPositions fills the regions, and a
		/// region is only drawn or hit-tested together with the CanClose or CanSize flag that shows
		/// it, so a hidden button's old region has no effect.
		/// </summary>
		protected GraphicButton CloseButton, MaximizeButton, MinimizeButton;
		protected Rectangle CloseButtonRegion         = Rectangle.Empty;
		protected Rectangle MaximizeButtonRegion      = Rectangle.Empty;
		protected Rectangle MinimizeButtonRegion      = Rectangle.Empty;
		/// <summary>
		/// Set by InitializeButtons. Until then CalcButtonsPositions does nothing, which covers
		/// OnResize calls made before the buttons exist.
		/// </summary>
		protected bool      ButtonsInitialized;
		/// <summary>
		/// The full frame sheet, held only during the constructor: it is cut into SkinImages, then
		/// disposed and set to null.
		/// </summary>
		protected Bitmap    SkinImage;
		/// <summary>
		/// Source rectangles inside the sheet, filled by InitializeImageCoordinations before any
		/// piece is cut.
		/// </summary>
		protected ImageCoords ImageCoords            = new ImageCoords();
		protected ImagesStructure SkinImages          = new ImagesStructure();
		protected FormDesignRectanglesStructure FormDesignRectangles = new FormDesignRectanglesStructure();
		/// <summary>
		/// Choose how OnPaint fills the span between corners with each edge piece; both start as
		/// Stretch.
		/// </summary>
		protected TextureWrapMode HorizontalWrap      = TextureWrapMode.Stretch;
		protected TextureWrapMode VerticalWrap        = TextureWrapMode.Stretch;
		/// <summary>
		/// Resize directions. OnMouseDown only ever sets SE, S or E, and OnMouseUp returns to None.
		/// </summary>
		public enum SizeModes {
			None, 
			N, 
			W, 
			E, 
			S, 
			NE, 
			NW, 
			SE, 
			SW
		}
		
		/// <summary>
		/// Host for the form's content. OnResize keeps it exactly over the Center rectangle, inside
		/// the painted frame.
		/// </summary>
		public Panel ContainerPanel;
		private IContainer components;
		
		/// <summary>
		/// Outlines of the four corner pieces, placed at the origin and built once by
		/// CalculateRegions. GetRegion moves copies of them into place.
		/// </summary>
		private GraphicsPath topLeftPath;
		private GraphicsPath topRightPath;
		private GraphicsPath bottomLeftPath;
		private GraphicsPath bottomRightPath;
		/// <summary>
		/// A 16 by 16 copy of Icon, created on the first paint that needs it and reused afterwards.
		/// </summary>
		private Icon captionIcon;
		private Point lastNonstateLocation = new Point();
		
		/// <summary>
		/// The steps are ordered by what each needs: coordinates before cutting, cutting before the
		/// sheet is disposed, pieces before the design rectangles and corner outlines, and all of
		/// these before the final OnResize builds the first Region and container bounds. The
		/// DisplaySettingsChanged subscription is on a static event and is removed in Dispose.
		/// </summary>
		public SkinnedForm() : base()
		{
			// Initializing
			InitializeComponent();
			// The form paints every pixel itself. Opaque skips background erasing, ResizeRedraw
			// repaints on every size change because the frame depends on size, and the
			// double-buffering flags draw off-screen first.
			SetStyle(ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			
			// Get skin image
			SkinImage = Skin.Skin.Skin_Graphics_Form;
			
			// Initialize image coordinations
			InitializeImageCoordinations();
			
			// Load images
			SkinImages.TopLeft        = LoadAnImage(SkinImage, ImageCoords.TopLeft);
			SkinImages.Top            = LoadAnImage(SkinImage, ImageCoords.Top);
			SkinImages.TopRight       = LoadAnImage(SkinImage, ImageCoords.TopRight);
			SkinImages.Left           = LoadAnImage(SkinImage, ImageCoords.Left);
			SkinImages.Center         = LoadAnImage(SkinImage, ImageCoords.Center);
			SkinImages.Right          = LoadAnImage(SkinImage, ImageCoords.Right);
			SkinImages.BottomLeft     = LoadAnImage(SkinImage, ImageCoords.BottomLeft);
			SkinImages.Bottom         = LoadAnImage(SkinImage, ImageCoords.Bottom);
			SkinImages.BottomRight    = LoadAnImage(SkinImage, ImageCoords.BottomRight);
			
			// Each piece is a separate bitmap drawn by LoadAnImage, so the sheet can be released
			// here.
			SkinImage.Dispose();
			SkinImage = null;
			
			// Initialize Close, Minimize and Maximize buttons
			InitializeButtons();
			
			// Set design rects by images dimensions
			SetDesignRectsByImageDimensions();
			
			// Create Form region by skin images data
			CalculateRegions();
			
			// Set fixed form sizes
			SetMaximizedBounds();
			
			// Watch display configuration changes
			Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingsChanged);
			
			// Force region redraw
			OnResize(EventArgs.Empty);
		}
		
		/// <summary>
		/// Designer-style setup. The panel gets a temporary 200 by 100 size at the origin, which
		/// OnResize replaces with the Center rectangle. The form starts at 478 by 345 with no
		/// system border and a minimum of 100 by 50, and ShowIcon = false keeps OnPaint from
		/// drawing a caption icon.
		/// </summary>
		private void InitializeComponent() {
			ContainerPanel = new Panel();
			SuspendLayout();
			ContainerPanel.Location = new Point(0, 0);
			ContainerPanel.Name = GString.S("QwBvAG4AdABhAGkAbgBlAHIAUABhAG4AZQBsAA==");
			ContainerPanel.Size = new Size(200, 100);
			ContainerPanel.TabIndex = 0;
			ClientSize = new Size(478, 345);
			Controls.Add(ContainerPanel);
			FormBorderStyle = FormBorderStyle.None;
			MinimumSize = new Size(100, 50);
			Name = GString.S("UwBrAGkAbgBuAGUAZABGAG8AcgBtAA==");
			Text = GString.S("RABlAGYAYQB1AGwAdAA=");
			ShowIcon = false;
			ResumeLayout(false);
		}
		
		#region Properties
		
		/// <summary>
		/// Adds window styles to the base ones so the borderless window still has a system menu and
		/// minimize box, and child windows such as ContainerPanel are clipped out of the form's own
		/// painting.
		/// </summary>
		protected override CreateParams CreateParams {
			get {
				CreateParams cParams = base.CreateParams;
				
				cParams.Style |= (0x02000000 | // WS_CLIPCHILDREN
				                  0x00080000 | // WS_SYSMENU
				                  0x00020000   // WS_MINIMIZEBOX
				                 );
				cParams.ExStyle &= ~0x00000001; // WS_EX_DLGMODALFRAME (from ShowIcon = false): Mono cuts 6 px off a borderless window for it
				
				return cParams;
			}
		}
		
		private Color _BackColor = Color.FromArgb(255, 255, 255, 255);
		/// <summary>
		/// Returns the owning form's BackColor when InheritDesign is true and the owner is a
		/// SkinnedForm, which repeats up an ownership chain. Otherwise it returns the opaque white
		/// in _BackColor. The setter discards any assigned value.
		/// </summary>
		public override Color BackColor {
			get {
				return (Owner != null && InheritDesign && (Owner is SkinnedForm)) ? ((SkinnedForm)Owner).BackColor : _BackColor;
			}
			set {
			}
		}
		
		private bool _InheritDesign = true;
		public bool InheritDesign {
			get { return this._InheritDesign; }
			set { this._InheritDesign = value; }
		}
		
		private SkinDesignStructure _SkinDesign = new SkinDesignStructure();
		public SkinDesignStructure SkinDesign {
			// Uses the same owner lookup as BackColor, but the setter always writes this form's
			// own field. While the form inherits, an assignment (including the one made by
			// LoadSkin) only shows once InheritDesign is false or the owner changes.
			get { return (Owner != null && InheritDesign && (Owner is SkinnedForm)) ? ((SkinnedForm)Owner).SkinDesign : _SkinDesign; }
			set { _SkinDesign = value; }
		}
		
		private string _SkinPath = string.Empty;
		[Editor(
			typeof(System.Windows.Forms.Design.FileNameEditor),
			typeof(UITypeEditor))]
		[DefaultValue("")]
		public string SkinPath {
			get { return _SkinPath; }
			// Reloads only when the path actually changes. Setting an empty string stores it, but
			// LoadSkin then does nothing, so the current design stays.
			set {
				if (value != _SkinPath) {
					_SkinPath = value;
					LoadSkin(_SkinPath);
				}
			}
		}
		
		private bool _CanClose = true;
		public bool CanClose {
			get { return _CanClose; }
			// Buttons are packed from the right, so hiding or showing the close button shifts the
			// other two; the repaint shows the change.
			set {
				_CanClose = value;
				CalcButtonsPositions();
				Invalidate();
			}
		}
		
		private bool _CanMove = true;
		public bool CanMove {
			get { return _CanMove; }
			set { _CanMove = value; }
		}
		
		private bool _CanSize = true;
		public bool CanSize {
			get { return _CanSize; }
			// Controls the maximize and minimize buttons together, and also whether edge dragging
			// or double-clicking the top strip can resize the form.
			set {
				_CanSize = value;
				CalcButtonsPositions();
				Invalidate();
			}
		}
		
		/// <summary>
		/// The caption is painted by OnPaint rather than by the system, so a new Text must trigger
		/// a repaint.
		/// </summary>
		public override string Text {
			get { return base.Text; }
			set {
				base.Text = value;
				Invalidate();
			}
		}
		
		Font _CaptionFont = new Font(GString.S("03D6F855D2A1B07B92098A"), 8, FontStyle.Bold);
		public Font CaptionFont {
			get { return _CaptionFont; }
			set {
				_CaptionFont = value;
				Invalidate();
			}
		}
		
		private bool _ShowInTaskbar = true;
		/// <summary>
		/// Hides the base property. The value is always stored, but it is only passed to
		/// Form.ShowInTaskbar outside design mode.
		/// </summary>
		public bool ShowInTaskbar {
			get { return _ShowInTaskbar; }
			set {
				_ShowInTaskbar = value;
				if (!DesignMode)
					base.ShowInTaskbar = _ShowInTaskbar;
			}
		}
		
		/// <summary>
		/// The form area minus the container rectangle, rebuilt by OnResize. OnPaint fills it with
		/// BasicBaseColor as the frame background.
		/// </summary>
		private Region DesignRegion = new Region();
		
		/// <summary>
		/// The setter only repaints when a different bitmap is assigned, so OnMouseMove can set the
		/// hover state on every move without causing a paint each time; the two properties below
		/// work the same way.
		/// </summary>
		protected Bitmap CurrentCloseImage {
			get { return _CurrentCloseImage; }
			set {
				if (_CurrentCloseImage != value) {
					_CurrentCloseImage = value;
					Invalidate();
				}
			}
		}
		private Bitmap _CurrentCloseImage;
		
		protected Bitmap CurrentMaximizeImage {
			get { return _CurrentMaximizeImage; }
			set {
				if (_CurrentMaximizeImage != value) {
					_CurrentMaximizeImage = value;
					Invalidate();
				}
			}
		}
		private Bitmap _CurrentMaximizeImage;
		
		protected Bitmap CurrentMinimizeImage {
			get { return _CurrentMinimizeImage; }
			set {
				if (_CurrentMinimizeImage != value) {
					_CurrentMinimizeImage = value;
					Invalidate();
				}
			}
		}
		private Bitmap _CurrentMinimizeImage;
		#endregion
		
		#region Methods
		/// <summary>
		/// Turns each corner piece into an outline by passing pure green with TransparencyMode.Key
		/// to Conversions.BitmapToRegion. The paths stay at the origin and are built only once,
		/// because GetRegion works on translated copies of them.
		/// </summary>
		protected void CalculateRegions() {
			// Calculate form region
			topLeftPath     = Conversions.BitmapToRegion(SkinImages.TopLeft, Color.FromArgb(  0, 255,   0), TransparencyMode.Key, new Point(     0,      0));
			topRightPath    = Conversions.BitmapToRegion(SkinImages.TopRight, Color.FromArgb(  0, 255,   0), TransparencyMode.Key, new Point(     0,      0));
			bottomLeftPath  = Conversions.BitmapToRegion(SkinImages.BottomLeft, Color.FromArgb(  0, 255,   0), TransparencyMode.Key, new Point(     0,      0));
			bottomRightPath = Conversions.BitmapToRegion(SkinImages.BottomRight, Color.FromArgb(  0, 255,   0), TransparencyMode.Key, new Point(     0,      0));
		}
		
		/// <summary>
		/// Builds the window shape from the corner outlines plus the Top, Left, Center, Right and
		/// Bottom rectangles; the top-left outline already sits at the origin. Before
		/// CalculateRegions has run it returns an empty Region.
		/// </summary>
		protected Region GetRegion() {
			if (topLeftPath == null)
				return new Region();
			
			Matrix matrix = new Matrix();
			GraphicsPath topRight = new GraphicsPath();
			GraphicsPath bottomLeft = new GraphicsPath();
			GraphicsPath bottomRight = new GraphicsPath();
			// The stored corner paths are copied before being transformed, so the originals stay
			// at the origin for the next resize.
			topRight.AddPath(topRightPath, true);
			bottomLeft.AddPath(bottomLeftPath, true);
			bottomRight.AddPath(bottomRightPath, true);
			GraphicsPath path = new GraphicsPath();
			
			// Move the corners to their places
			matrix.Translate(Width - SkinImages.TopRight.Width, 0);
			// The matrix accumulates translations. Top-right moves by (Width - TopRight.Width, 0),
			// bottom-right by that plus (0, Height - BottomRight.Height), and bottom-left by the
			// total plus (-Width + BottomRight.Width, 0), which puts it at x = BottomRight.Width -
			// TopRight.Width. With the 5-pixel-wide corners cut here that is x = 0, and on a 478
			// by 345 form bottom-right lands at (473, 340).
			topRight.Transform(matrix);
			matrix.Translate(0, Height - SkinImages.BottomRight.Height);
			bottomRight.Transform(matrix);
			matrix.Translate(-Width + SkinImages.BottomRight.Width, 0);
			bottomLeft.Transform(matrix);
			
			path.AddPath(topLeftPath, true);
			path.AddPath(topRight, true);
			path.AddPath(bottomLeft, true);
			path.AddPath(bottomRight, true);
			path.AddRectangle(FormDesignRectangles.Top);
			path.AddRectangle(FormDesignRectangles.Left);
			path.AddRectangle(FormDesignRectangles.Center);
			path.AddRectangle(FormDesignRectangles.Right);
			path.AddRectangle(FormDesignRectangles.Bottom);
			
			// The caller owns the returned Region; the temporary paths and the matrix are disposed
			// here.
			Region region = new Region(path);
			matrix.Dispose();
			path.Dispose();
			topRight.Dispose();
			bottomLeft.Dispose();
			bottomRight.Dispose();
			return region;
		}
		
		/// <summary>
		/// Copies the rect area of img into a new 32-bit premultiplied ARGB bitmap of the same
		/// size, placed at its origin. For example, the TopRight coordinates (113, 0, 5, 27) give a
		/// 5 by 27 bitmap. The caller owns the result, and it no longer depends on img.
		/// </summary>
		private Bitmap LoadAnImage(Bitmap img, Rectangle rect) {
			// Create bitmap
			Bitmap bitmap = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppPArgb);
			using (Graphics graph = Graphics.FromImage(bitmap)) {
				graph.DrawImage(img, new Rectangle(new Point(), rect.Size), rect, GraphicsUnit.Pixel);
			}
			
			// Return the complete bitmap
			return bitmap;
		}
		
		/// <summary>
		/// Lays the nine rectangles over the current form size: corners keep their piece size,
		/// while edges and centre take up the rest. For a 478 by 345 form with the pieces cut here,
		/// Top is (5, 0, 468, 27), Center is (5, 27, 468, 313) and Bottom is (5, 340, 468, 5).
		/// Nothing happens until the pieces are loaded.
		/// </summary>
		private void SetDesignRectsByImageDimensions() {
			if (SkinImages.TopLeft != null) {
				Rectangle rect = FormDesignRectangles.TopLeft;
				rect.X      = 0;
				rect.Y      = 0;
				rect.Width  = SkinImages.TopLeft.Width;
				rect.Height = SkinImages.TopLeft.Height;
				FormDesignRectangles.TopLeft = rect;
				
				rect = FormDesignRectangles.Top;
				rect.X      = SkinImages.TopLeft.Width;   // Left width
				rect.Y      = 0;
				rect.Width  = Width - (SkinImages.TopLeft.Width + SkinImages.TopRight.Width);
				rect.Height = SkinImages.Top.Height;
				FormDesignRectangles.Top = rect;
				
				rect = FormDesignRectangles.TopRight;
				rect.X      = Width - SkinImages.TopRight.Width;
				rect.Y      = 0;
				rect.Width  = SkinImages.TopRight.Width;
				rect.Height = SkinImages.TopRight.Height;
				FormDesignRectangles.TopRight = rect;
				
				rect = FormDesignRectangles.Left;
				rect.X      = 0;
				rect.Y      = SkinImages.TopLeft.Height;
				rect.Width  = SkinImages.Left.Width;
				rect.Height = Height - (SkinImages.TopLeft.Height + SkinImages.BottomLeft.Height);
				FormDesignRectangles.Left = rect;
				
				rect = FormDesignRectangles.Center;
				rect.X      = SkinImages.TopLeft.Width;
				rect.Y      = SkinImages.TopLeft.Height;
				rect.Width  = Width - (SkinImages.Left.Width + SkinImages.Right.Width);
				rect.Height = Height - (SkinImages.Top.Height + SkinImages.Bottom.Height);
				FormDesignRectangles.Center = rect;
				
				rect = FormDesignRectangles.Right;
				rect.X      = Width - SkinImages.Right.Width;
				rect.Y      = SkinImages.TopRight.Height;
				rect.Width  = SkinImages.Right.Width;
				rect.Height = Height - (SkinImages.TopRight.Height + SkinImages.BottomRight.Height);
				FormDesignRectangles.Right = rect;
				
				rect = FormDesignRectangles.BottomLeft;
				rect.X      = 0;
				rect.Y      = Height - SkinImages.BottomLeft.Height;
				rect.Width  = SkinImages.BottomLeft.Width;
				rect.Height = SkinImages.BottomLeft.Height;
				FormDesignRectangles.BottomLeft = rect;
				
				rect = FormDesignRectangles.Bottom;
				rect.X      = SkinImages.BottomLeft.Width;   // Left width
				rect.Y      = Height - SkinImages.BottomLeft.Height;
				rect.Width  = Width - (SkinImages.BottomLeft.Width + SkinImages.BottomRight.Width);
				rect.Height = SkinImages.Bottom.Height;
				FormDesignRectangles.Bottom = rect;
				
				rect = FormDesignRectangles.BottomRight;
				rect.X      = Width - SkinImages.BottomRight.Width;
				rect.Y      = Height - SkinImages.BottomLeft.Height;
				rect.Width  = SkinImages.BottomRight.Width;
				rect.Height = SkinImages.BottomRight.Height;
				FormDesignRectangles.BottomRight = rect;
			}
		}
		
		/// <summary>
		/// Cuts the sheet around a 108 by 43 centre at (5, 27). The borders are what is left of a
		/// 118 by 75 area, so x1 = 5, x2 = 118 - 113 = 5, y1 = 27 and y2 = 75 - 70 = 5. This gives
		/// TopLeft (0, 0, 5, 27), Top (5, 0, 108, 27) and TopRight (113, 0, 5, 27), and the bottom
		/// row starts at y = 70.
		/// </summary>
		private void InitializeImageCoordinations() {
			int left = 5, top = 27, width = 108, height = 43;
			Rectangle center = new Rectangle(left, top, width, height);
			int x1 = center.X, x2 = 118 - (center.X + center.Width), y1 = center.Y, y2 = 75 - (center.Y + center.Height);
			ImageCoords.TopLeft     = new Rectangle(0           , 0, x1, y1);
			ImageCoords.Top         = new Rectangle(0 + x1      , 0, center.Width                  , y1);
			ImageCoords.TopRight    = new Rectangle(center.X + center.Width, 0, x2                      , y1);
			ImageCoords.Left        = new Rectangle(0      , y1,             x1, center.Height);
			ImageCoords.Center      = center;
			ImageCoords.Right       = new Rectangle(center.X + center.Width, y1,             x2, center.Height);
			ImageCoords.BottomLeft  = new Rectangle(0           , y1 + center.Height, x1, y2      );
			ImageCoords.Bottom      = new Rectangle(0 + x1      , y1 + center.Height, center.Width, y2      );
			ImageCoords.BottomRight = new Rectangle(center.X + center.Width, y1 + center.Height, x2, y2      );
		}
		
		/// <summary>
		/// Walks the direct children of node and copies the text of the two recognised child
		/// elements into skin.Path or, through Conversions.ColorFromString, into skin.BaseColor.
		/// Other children are ignored, and a repeated element overwrites the earlier value.
		/// </summary>
		private void ProcessTagAndValue(System.Xml.XmlNode node, ControlSkinStructure skin) {
			for (System.Xml.XmlNode child = node.FirstChild; child != null; child = child.NextSibling) {
				if (child.Name == GString.S("018061806306"))
					skin.Path = child.InnerText;
				else if (child.Name == GString.S("010F180730051D1B081A0B160C0F"))
					skin.BaseColor = Conversions.ColorFromString(child.InnerText);
			}
		}

		/// <summary>
		/// A resolution or monitor change alters the screen geometry, so the layout and Region are
		/// rebuilt through OnResize.
		/// </summary>
		private void OnDisplaySettingsChanged(object sender, EventArgs e) {
			OnResize(EventArgs.Empty);
		}
		/// <summary>
		/// Lets a maximized form overhang the working area so that its side borders, its bottom
		/// border and two pixels at the top fall outside it. With 5-pixel borders and a 1920 by
		/// 1040 working area the bounds are (-5, -2, 1930, 1047). MaximumSize gets the same size,
		/// so normal resizing cannot exceed it.
		/// </summary>
		private void SetMaximizedBounds() {
			Rectangle bounds = Screen.FromControl(this).WorkingArea;
			bounds.Location = new Point();
			if (SkinImages.Top != null) {
				bounds.Width += SkinImages.Left.Width + SkinImages.Right.Width;
				bounds.X -= SkinImages.Left.Width;
				bounds.Height += SkinImages.Bottom.Height;
				bounds.Y -= 2;
				bounds.Height += 2;
			}
			MaximizedBounds = bounds;
			MaximumSize = MaximizedBounds.Size;
		}
		
		private void CloseButton_OnClick() {
			Close();
		}
		
		/// <summary>
		/// The location is saved before maximizing and restored after returning to Normal, so the
		/// form comes back to where it was.
		/// </summary>
		private void ToggleMaximize()
		{
			if (WindowState != FormWindowState.Maximized) {
				lastNonstateLocation = Location;
				WindowState = FormWindowState.Maximized;
			} else {
				WindowState = FormWindowState.Normal;
				Location = lastNonstateLocation;
			}
		}
		
		private void MaximizeButton_OnClick()
		{
			ToggleMaximize();
		}
		
		private void MinimizeButton_OnClick() {
			WindowState = FormWindowState.Minimized;
		}
		
		#region Events
		/// <summary>
		/// Moving to another monitor changes which working area applies, so the maximized bounds
		/// are recomputed before the base raises LocationChanged.
		/// </summary>
		protected override void OnLocationChanged(EventArgs e) {
			SetMaximizedBounds();
			base.OnLocationChanged(e);
		}
		
		/// <summary>
		/// The button sheet holds three 18 by 20 columns: minimize at x = 0, maximize at 18 and
		/// close at 36. Its rows are normal (y = 0), hover (y = 20) and disabled (y = 40). The
		/// method is virtual so a derived form can supply other buttons, but it must set
		/// ButtonsInitialized before CalcButtonsPositions will place them.
		/// </summary>
		protected virtual void InitializeButtons() {
			Bitmap image = Skin.Skin.Skin_Graphics_Form_Buttons;
			
			// get close button strips: normal, hover and disabled
			CloseButton = default(GraphicButton);
			CloseButton.Normal = LoadAnImage(image, new Rectangle(36, 0, 18, 20));
			CloseButton.Hover = LoadAnImage(image, new Rectangle(36, 20, 18, 20));
			CloseButton.Disabled = LoadAnImage(image, new Rectangle(36, 40, 18, 20));
			
			// get maximize button strips: normal, hover and disabled
			MaximizeButton = default(GraphicButton);
			MaximizeButton.Normal = LoadAnImage(image, new Rectangle(18, 0, 18, 20));
			MaximizeButton.Hover = LoadAnImage(image, new Rectangle(18, 20, 18, 20));
			MaximizeButton.Disabled = LoadAnImage(image, new Rectangle(18, 40, 18, 20));
			
			// get minimize button strips: normal, hover and disabled
			MinimizeButton = default(GraphicButton);
			MinimizeButton.Normal = LoadAnImage(image, new Rectangle(0, 0, 18, 20));
			MinimizeButton.Hover = LoadAnImage(image, new Rectangle(0, 20, 18, 20));
			MinimizeButton.Disabled = LoadAnImage(image, new Rectangle(0, 40, 18, 20));
			image.Dispose();
			
			// Set before the image setters and CalcButtonsPositions so the positions are computed
			// now instead of skipped.
			ButtonsInitialized = true;
			
			CurrentCloseImage = CloseButton.Normal;
			CurrentMaximizeImage = MaximizeButton.Normal;
			CurrentMinimizeImage = MinimizeButton.Normal;
			CalcButtonsPositions();
		}
		
		/// <summary>
		/// Draws at natural size: the close button only when CanClose, the other two only when
		/// CanSize, matching the hit tests in the mouse handlers.
		/// </summary>
		protected virtual void PaintButtons(PaintEventArgs e) {
			if (CanClose)
				e.Graphics.DrawImageUnscaled(CurrentCloseImage, CloseButtonRegion.Location);
			if (CanSize) {
				e.Graphics.DrawImageUnscaled(CurrentMaximizeImage, MaximizeButtonRegion.Location);
				e.Graphics.DrawImageUnscaled(CurrentMinimizeImage, MinimizeButtonRegion.Location);
			}
		}
		
		/// <summary>
		/// Places the visible buttons right to left, starting 5 pixels inside the right edge and 3
		/// pixels from the top, each in the slot next to the one on its right. If each button is 18
		/// wide and the form is 478 wide, close is at x = 455, maximize at 437 and minimize at 419.
		/// Without the close button, maximize moves to 455.
		/// </summary>
		protected virtual void CalcButtonsPositions() {
			if (ButtonsInitialized) {
				int x =  this.Width - 5;
				int y = 3;
				
				if (CanClose) {
					x -= CloseButton.Width;
					
					CloseButtonRegion = new Rectangle(new Point(x, y), CloseButton.Size);
				}
				
				if (CanSize) {
					x -= MaximizeButton.Width;
					
					MaximizeButtonRegion = new Rectangle(new Point(x, y), MaximizeButton.Size);
					
					x -= MinimizeButton.Width;
					
					MinimizeButtonRegion = new Rectangle(new Point(x, y), MinimizeButton.Size);
				}
			}
		}
		
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Paints in layers: the background over DesignRegion, the four corners at natural size,
		/// the four edges between the corners, the centre, then the caption shadow, the caption and
		/// the buttons. Sizes come from Width and Height rather than the clip rectangle, so every
		/// paint redraws the whole frame.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			#region Constants
			//the following specifies how image edeges are handled.
			//TextureBrushes handle the edges by reflecting the image across the edge.
			ImageAttributes imgAtt = new ImageAttributes();
			imgAtt.SetWrapMode(WrapMode.TileFlipXY);
			#endregion
			#region Draw Back Color
			// SkinDesign may come from the owning form, so an owned window paints with its owner's
			// base colour.
			using (SolidBrush back = new SolidBrush(SkinDesign.BasicBaseColor)) {
				e.Graphics.FillRegion(back, DesignRegion);
			}
			#endregion
			#region Draw Top left corner
			e.Graphics.DrawImageUnscaled(SkinImages.TopLeft, new Point(0, 0));
			#endregion
			#region Top Right Image
			//draw the top right corner
			e.Graphics.DrawImageUnscaled(SkinImages.TopRight, new Point((ClientRectangle.Width - SkinImages.TopRight.Width), 0));
			#endregion
			#region Bottom Left Image
			//the is the bottom left image
			e.Graphics.DrawImageUnscaled(SkinImages.BottomLeft, new Point(0, ClientRectangle.Height - SkinImages.BottomLeft.Height));
			#endregion
			#region Bottom Right Image
			//here is the bottom right corner
			e.Graphics.DrawImageUnscaled(SkinImages.BottomRight, new Point((ClientRectangle.Width - SkinImages.BottomRight.Width), ClientRectangle.Height - SkinImages.BottomRight.Height));
			#endregion
			#region Draw Top and Bottom Images
			//enough corners, make the connecting parts.
			if ((HorizontalWrap == TextureWrapMode.Stretch)) {
				//first the top part.
				using (TextureBrush filler = new TextureBrush(SkinImages.Top, new Rectangle(new Point(0, 0), SkinImages.Top.Size), imgAtt)) {
					// With Stretch, a texture brush repeats the piece along the span. Translating
					// the brush to the span's start makes the first repetition begin at the
					// piece's first pixel.
					filler.ResetTransform();
					filler.TranslateTransform(SkinImages.TopLeft.Width, 0);
					e.Graphics.FillRectangle(filler, new Rectangle(new Point(SkinImages.TopLeft.Width, 0),
					                                              new Size((this.Width - (SkinImages.TopLeft.Width + SkinImages.TopRight.Width)), SkinImages.Top.Height)));
				}
				//the bottom part
				using (TextureBrush filler = new TextureBrush(SkinImages.Bottom, new Rectangle(new Point(0, 0), SkinImages.Bottom.Size), imgAtt)) {
					filler.ResetTransform();
					filler.TranslateTransform(SkinImages.BottomLeft.Width, this.Height - SkinImages.BottomLeft.Height);
					e.Graphics.FillRectangle(filler, new Rectangle(new Point(SkinImages.BottomLeft.Width, this.Height - SkinImages.BottomLeft.Height),
					                                              new Size((this.Width - (SkinImages.BottomLeft.Width + SkinImages.BottomRight.Width)),
				                                                       SkinImages.Bottom.Height)));
				}
			} else {
				// In the other mode, DrawImage scales the whole piece once to fill the span
				// between the corners.
				e.Graphics.DrawImage(
					SkinImages.Top,
					new Rectangle(new Point(SkinImages.TopLeft.Width, 0),
					              new Size(this.Width - (SkinImages.TopLeft.Width + SkinImages.TopRight.Width), SkinImages.Top.Height)),
					0,
					0,
					SkinImages.Top.Width,
					SkinImages.Top.Height,
					GraphicsUnit.Pixel,
					imgAtt
				);
				e.Graphics.DrawImage(
					SkinImages.Bottom,
					new Rectangle(new Point(SkinImages.BottomLeft.Width, this.Height - SkinImages.BottomLeft.Height),
					              new Size(this.Width - (SkinImages.BottomLeft.Width + SkinImages.BottomRight.Width), SkinImages.Bottom.Height)),
					0,
					0,
					SkinImages.Bottom.Width,
					SkinImages.Bottom.Height,
					GraphicsUnit.Pixel,
					imgAtt
				);
			}

			#endregion
			#region Draw Left and Right Images
			if ((VerticalWrap == TextureWrapMode.Stretch)) {
				//the left and right parts,
				//first the left part, removing the corners
				using (TextureBrush filler = new TextureBrush(SkinImages.Left, new Rectangle(new Point(0, 0), SkinImages.Left.Size), imgAtt)) {
					// The vertical edges use the same scheme: the left strip starts below TopLeft
					// and the right strip below TopRight, each ending above its bottom corner.
					filler.ResetTransform();
					filler.TranslateTransform(0, SkinImages.TopLeft.Height);
					e.Graphics.FillRectangle(filler, new Rectangle(new Point(0, SkinImages.TopLeft.Height),
					                                              new Size(SkinImages.Left.Width,
					                                                       this.Height - (SkinImages.TopLeft.Height + SkinImages.BottomLeft.Height))));
				}
				//then the right part, also removing the corners
				using (TextureBrush filler = new TextureBrush(SkinImages.Right, new Rectangle(new Point(0, 0), SkinImages.Right.Size), imgAtt)) {
					filler.ResetTransform();
					filler.TranslateTransform(this.Width - SkinImages.Right.Width, SkinImages.TopRight.Height);
					e.Graphics.FillRectangle(
						filler,
						new Rectangle(
							new Point((this.Width - SkinImages.Right.Width), SkinImages.TopRight.Height),
							new Size(
								SkinImages.Right.Width,
								((this.Height - SkinImages.TopRight.Height) - SkinImages.BottomRight.Height)
							)
						)
					);
				}
			} else {
				e.Graphics.DrawImage(
					SkinImages.Left,
					new Rectangle(new Point(0, SkinImages.TopLeft.Height),
					              new Size(SkinImages.Left.Width, this.Height - (SkinImages.TopLeft.Height + SkinImages.BottomLeft.Height))),
					0,
					0,
					SkinImages.Left.Width,
					SkinImages.Left.Height,
					GraphicsUnit.Pixel,
					imgAtt
				);
				e.Graphics.DrawImage(
					SkinImages.Right,
					new Rectangle(new Point(this.Width - SkinImages.Right.Width, SkinImages.TopRight.Height),
					              new Size(SkinImages.Right.Width, this.Height - (SkinImages.TopRight.Height + SkinImages.BottomRight.Height))),
					0,
					0,
					SkinImages.Right.Width,
					SkinImages.Right.Height,
					GraphicsUnit.Pixel,
					imgAtt
				);
			}

			#endregion
			#region Draw Center
			//and now the center!
			using (TextureBrush filler = new TextureBrush(SkinImages.Center, new Rectangle(new Point(0, 0), SkinImages.Center.Size))) {
				// The centre texture is aligned to (Left.Width, Top.Height) so it starts at the
				// Center rectangle's corner; no ImageAttributes are passed here.
				filler.ResetTransform();
				filler.TranslateTransform(SkinImages.Left.Width, SkinImages.Top.Height);
				e.Graphics.FillRectangle(filler, FormDesignRectangles.Center);
			}
			#endregion

			//draw the title
			Size textSize = TextRenderer.MeasureText(e.Graphics, Text, CaptionFont);
			// The caption box spans the top strip between the corners and is centred vertically on
			// the strip's height, with its own height taken from the measured text.
			Rectangle textRect = new Rectangle(
				SkinImages.TopLeft.Width,
				(SkinImages.Top.Height - textSize.Height) / 2,
				Width - SkinImages.TopLeft.Width - SkinImages.TopRight.Width,
				textSize.Height);
			
			//icon
			if (ShowIcon && Icon != null) {
				// Only runs when a caller has turned ShowIcon on. The icon is drawn 3 pixels right
				// of the corner, and the text moves 19 pixels to the right.
				int iconSize = 16;
				int iconSpacing = 3;
				
				if (captionIcon == null)
					captionIcon = new Icon(Icon, new Size(iconSize, iconSize));

				if (captionIcon != null) {
					e.Graphics.DrawIcon(captionIcon, new Rectangle(SkinImages.TopLeft.Width + iconSpacing, (SkinImages.Top.Height - iconSize) / 2, iconSize, iconSize));
					
					textRect.X += iconSize + iconSpacing;
				}
			}
			
			// Narrows the caption so it stops at the leftmost visible button: at CloseButtonRegion
			// when only close shows, otherwise at the minimize slot. For a 478-wide form with
			// minimize at 419 the width shrinks by 59, and EndEllipsis shortens any text that
			// still does not fit.
			if (!string.IsNullOrEmpty(Text)) {
				if (CanClose && !CanSize)
					textRect.Width -= (Width - CloseButtonRegion.Left);
				else if (CanClose || CanSize)
					textRect.Width -= (Width - MinimizeButtonRegion.Left);
				
				// The active form gets a white caption. An inactive one gets a colour that
				// Drawing.ColorTransparentToSolid computes from white, 128 and BasicBaseColor.
				Color color = (System.Windows.Forms.Form.ActiveForm == this) ? Color.White :
					Dranefen.General.Drawing.ColorTransparentToSolid(Color.White, 128, SkinDesign.BasicBaseColor);
				TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
				
				// A black copy one pixel down and to the right is drawn first as a shadow; the
				// offsets are then undone and the caption is drawn over it.
				textRect.X+=1;
				textRect.Y+=1;
				TextRenderer.DrawText(e.Graphics, this.Text, CaptionFont, textRect, Color.Black, flags);
				
				textRect.X-=1;
				textRect.Y-=1;
				TextRenderer.DrawText(e.Graphics, this.Text, CaptionFont, textRect, color, flags);
			}
			
			// The buttons are drawn last so they sit above the frame and the caption.
			imgAtt.Dispose();
			PaintButtons(e);
		}
		
		/// <summary>
		/// Repainting on activation and deactivation switches the caption colour chosen in OnPaint.
		/// </summary>
		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);
			Invalidate();
		}
		protected override void OnDeactivate(EventArgs e) {
			base.OnDeactivate(e);
			Invalidate();
		}
		/// <summary>
		/// Button placement, the design rectangles and GetRegion each skip their work while the
		/// buttons or pieces are missing, and the panel is null-checked, so OnResize may run before
		/// the constructor has loaded the skin. The design rectangles must be current before the
		/// panel bounds, the Region and DesignRegion are taken from them. base.OnResize runs last
		/// so Resize handlers see the new layout.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			CalcButtonsPositions();
			SetDesignRectsByImageDimensions();
			
			Rectangle contRect = GetContainerPanelRectangle();
			
			if (ContainerPanel != null) {
				ContainerPanel.Location = contRect.Location;
				ContainerPanel.Size = contRect.Size;
			}
			
			Region dsRegion = GetRegion();
			// When maximized, the shape is cut to a primary-screen-sized rectangle that starts
			// Left.Width pixels in, which removes the left border strip from the window shape.
			if (WindowState == FormWindowState.Maximized) {
				Rectangle rscreen = Screen.PrimaryScreen.Bounds;
				rscreen.Location = new Point(FormDesignRectangles.Left.Width, rscreen.Y);
				dsRegion.Intersect(rscreen);
			}
			// The Region being replaced is disposed before the new one is assigned.
			if (this.Region != null)
				this.Region.Dispose();
			this.Region = dsRegion;
			
			// DesignRegion covers the whole form except the container rectangle, so the background
			// fill in OnPaint does not draw under the panel.
			Memory.DisposeObject(DesignRegion);
			DesignRegion = new Region(new Rectangle(Point.Empty, Size));
			
			// If excluding the rectangle fails, a new Exception is thrown whose message is
			// formatted from the original message and contRect.
			try {
				DesignRegion.Exclude(contRect);
			} catch (Exception ex) {
				throw new Exception(String.Format(GString.S("010C09090103050414210D190F1C1A1E08142415001A3C231A0E1C2E2D19591F081C00071C3E180B0C2D0A053926001F061E3C172E002A3006103F1017020A352C144839601D0F471F081C000716051B2D1E1F65001B2E1F3F060C0300003B04110A1823365A6F314B371601050708360C3A0215002B1407160B470B1600030026462D130B293D0B0816130D00461B032A0C2529293927051005191C291915102D2017030B13613C07160B3D2B2B0E31180318015201281D770015450F0B360D06091F0E192F2501071A032A3F324A0D3F15030B1146202730040C0508390207016400340A10034F1C153A051B0E099688AD0B"), ex.Message, contRect));
			}
			
			base.OnResize(e);
		}
		
		/// <summary>
		/// Drag state shared by the mouse handlers: set in OnMouseDown, used in OnMouseMove and
		/// cleared in OnMouseUp. mouseDownLocation is in client coordinates.
		/// </summary>
		private Point mouseDownLocation;
		private Size sizeOnMouseDown = new Size();
		private SizeModes sizeMode = SizeModes.None;
		private bool isMoving = false;
		
		/// <summary>
		/// A press on a visible caption button starts nothing and leaves the action to OnMouseUp.
		/// Otherwise, a press on the top strip starts a move if CanMove. In Normal state with
		/// CanSize, a press on the bottom-right corner, bottom edge or right edge starts an SE, S
		/// or E resize and records the current size.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			bool onButton = (CanClose && Geometry.IsPointInRectangle(e.Location, CloseButtonRegion))
				|| (CanSize && Geometry.IsPointInRectangle(e.Location, MaximizeButtonRegion))
				|| (CanSize && Geometry.IsPointInRectangle(e.Location, MinimizeButtonRegion));
			
			if (!onButton) {
				mouseDownLocation = e.Location;
				if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.Top) && CanMove) {
					isMoving = true;
				} else if ((WindowState == FormWindowState.Normal) && CanSize) {
					if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.BottomRight)) {
						sizeMode = SizeModes.SE;
						sizeOnMouseDown = Size;
					} else if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.Bottom)) {
						sizeMode = SizeModes.S;
						sizeOnMouseDown = Size;
					} else if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.Right)) {
						sizeMode = SizeModes.E;
						sizeOnMouseDown = Size;
					}
				}
			}
			
			base.OnMouseDown(e);
		}
		
		protected override void OnMouseMove(MouseEventArgs e) {
			if (isMoving == true) {
				// Client coordinates move with the form, so adding the cursor's offset from the
				// press point keeps that point under the cursor. For example, with the form at
				// (300, 200), a press at (100, 10) and the cursor now at client (105, 12), the new
				// location is (305, 202).
				this.Location = new Point((Left + e.Location.X) - mouseDownLocation.X, (Top + e.Location.Y) - mouseDownLocation.Y);
			} else if (sizeMode != SizeModes.None) {
				// The top-left corner stays put while resizing, so the client position grows with
				// the drag. A 478 by 345 form pressed at (475, 342) with the cursor now at (495,
				// 352) becomes 498 by 355. S and E keep the other dimension from sizeOnMouseDown.
				switch(sizeMode)
				{
				 case SizeModes.SE:
					Size = new Size(
						(sizeOnMouseDown.Width + e.Location.X) - mouseDownLocation.X,
						(sizeOnMouseDown.Height + e.Location.Y) - mouseDownLocation.Y
					);
					break;
				 case SizeModes.S:
					Size = new Size(sizeOnMouseDown.Width, (sizeOnMouseDown.Height + e.Location.Y) - mouseDownLocation.Y);
					break;
				 case SizeModes.E:
					Size = new Size(
						(sizeOnMouseDown.Width + e.Location.X) - mouseDownLocation.X,
						sizeOnMouseDown.Height
					);
					break;
				}
			}
			
			// Resize cursors are offered only where a resize could start, and the cursor is not
			// changed during a drag.
			if (sizeMode == SizeModes.None && CanSize && (WindowState == FormWindowState.Normal)) {
				if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.BottomRight)) {
					Cursor = Cursors.SizeNWSE;
				} else if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.Bottom)) {
					Cursor = Cursors.SizeNS;
				} else if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.Right)) {
					Cursor = Cursors.SizeWE;
				} else {
					Cursor = Cursors.Arrow;
				}
			}
			
			// Hover images follow the cursor on every move, and the property setters only repaint
			// when the image actually changes.
			if (CanClose && Geometry.IsPointInRectangle(e.Location, CloseButtonRegion)) {
				CurrentCloseImage = CloseButton.Hover;
			} else {
				CurrentCloseImage = CloseButton.Normal;
			}
			
			if (CanSize && Geometry.IsPointInRectangle(e.Location, MaximizeButtonRegion)) {
				CurrentMaximizeImage = MaximizeButton.Hover;
			} else {
				CurrentMaximizeImage = MaximizeButton.Normal;
			}
			
			if (CanSize && Geometry.IsPointInRectangle(e.Location, MinimizeButtonRegion)) {
				CurrentMinimizeImage = MinimizeButton.Hover;
			} else {
				CurrentMinimizeImage = MinimizeButton.Normal;
			}
			
			base.OnMouseMove(e);
		}
		
		/// <summary>
		/// Restores the arrow so a resize cursor does not stay after the pointer leaves the form.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e) {
			Cursor = Cursors.Arrow;
			base.OnMouseLeave(e);
		}
		
		/// <summary>
		/// The button action depends only on where the mouse is released, checked in the order
		/// close, maximize, minimize. Any release then ends a move or resize.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			if (CanClose && Geometry.IsPointInRectangle(e.Location, CloseButtonRegion)) {
				CloseButton_OnClick();
			} else if (CanSize && Geometry.IsPointInRectangle(e.Location, MaximizeButtonRegion)) {
				MaximizeButton_OnClick();
			} else if (CanSize && Geometry.IsPointInRectangle(e.Location, MinimizeButtonRegion)) {
				MinimizeButton_OnClick();
			}

			isMoving = false;

			sizeMode = SizeModes.None;
			base.OnMouseUp(e);
		}
		
		/// <summary>
		/// Double-clicking the top strip toggles maximize, but only when CanSize.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			if (CanSize == true) {
				if (Geometry.IsPointInRectangle(e.Location, FormDesignRectangles.Top)) {
					ToggleMaximize();
				}
			}
			base.OnMouseDoubleClick(e);
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
		}
		#endregion
		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
		}
		
		private bool Alt_F4_Closing = false;
		/// <summary>
		/// Alt+F4 is seen here before the close it triggers. When CanClose is false, the flag marks
		/// that close for cancellation in OnClosing.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) {
			if (keyData == (Keys.F4 | Keys.Alt))
				if (!CanClose)
					Alt_F4_Closing = true;
			return base.ProcessDialogKey(keyData);
		}
		
		/// <summary>
		/// With CanClose false, only a close flagged by Alt+F4 is cancelled, and the flag is reset;
		/// closes requested from code go ahead. With CanClose true nothing changes.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			if (!CanClose) {
				e.Cancel = Alt_F4_Closing;
				Alt_F4_Closing = false;
			}
			base.OnClosing(e);
		}
		
		/// <summary>
		/// Depth-first over the whole control tree: BaseControl instances refresh through
		/// UpdateSkin, other controls are only invalidated, and every control's children are
		/// visited in turn, including those of BaseControls.
		/// </summary>
		public void UpdateChildrenSkin(Control parent) {
			foreach (Control control in parent.Controls) {
				if (control is BaseControl) {
					((BaseControl)control).UpdateSkin();
				} else {
					control.Invalidate();
				}
				UpdateChildrenSkin(control);
			}
		}
		/// <summary>
		/// Repaints this form and refreshes all descendants with layout suspended meanwhile.
		/// </summary>
		public void UpdateChildrenSkin() {
			this.Invalidate();
			this.SuspendLayout();
			UpdateChildrenSkin(this);
			this.ResumeLayout();
		}

		/// <summary>
		/// Writes the effective SkinDesign, which may be the owner's when this form inherits, using
		/// BinaryFormatter. An existing file is overwritten, and the stream is closed even if
		/// serialisation throws.
		/// </summary>
		public void SaveSkin(string filename) {
			if (SkinDesign != null) {
				Stream writer = null;
				BinaryFormatter binaryConverter = null;
				
				try {
					writer = File.Open(filename, FileMode.Create);
					binaryConverter = new BinaryFormatter();
					binaryConverter.Serialize(writer, SkinDesign);     
				} finally {
					
					if (writer != null) {
						writer.Close();
						writer.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// Does nothing for a null or empty name. Outside design mode only the file name part is
		/// kept and appended by plain string concatenation to the executing assembly's directory
		/// and a fixed segment, so any directory passed in is ignored. In design mode the name is
		/// used as given. The result replaces this form's own design, every descendant control is
		/// then refreshed, and exceptions reach the caller.
		/// </summary>
		public void LoadSkin(string filename) {
			if (!string.IsNullOrEmpty(filename)) {
				try {
					if (!DesignMode) {
						FileInfo fi = new FileInfo(filename);
						Assembly assembly = Assembly.GetExecutingAssembly();
						string path = assembly.Location;
						
						DirectoryInfo parent = new DirectoryInfo(path).Parent;
						
						string dir = GString.S("05F75F1D8E8900");
						string item = fi.Name;
						
						filename = parent.FullName + dir + item;
					}
					Stream reader = null;
					BinaryFormatter binaryConverter = null;
					
					try {
						reader = File.Open(filename, FileMode.Open);
						binaryConverter = new BinaryFormatter();
						// The binder limits deserialisation to the three types named in
						// SkinDesignBinder; any other type name makes Deserialize throw.
						binaryConverter.Binder = new SkinDesignBinder();
						
						SkinDesign = (SkinDesignStructure) binaryConverter.Deserialize(reader);
					} finally {
						if (reader != null) {
							reader.Close();
							reader.Dispose();
						}
					}
					
					UpdateChildrenSkin();
				} catch (Exception e) {
					throw e;
				}
			}
		}
		
		/// <summary>
		/// Returns the Center rectangle as of the last SetDesignRectsByImageDimensions call, which
		/// runs on every resize.
		/// </summary>
		public Rectangle GetContainerPanelRectangle() {
			return FormDesignRectangles.Center;
		}
		#endregion
		#region Dispose
		/// <summary>
		/// The SystemEvents subscription is removed whether or not disposing is true; a new
		/// delegate for the same method and target matches the one added in the constructor. The
		/// GDI objects are also released on both paths, and components only when disposing.
		/// </summary>
		protected override void Dispose(bool disposing) {
			Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new EventHandler(OnDisplaySettingsChanged);
			Memory.DisposeObject(SkinImage);

			Memory.DisposeObject(DesignRegion);
			Memory.DisposeObject(topLeftPath);
			Memory.DisposeObject(topRightPath);
			Memory.DisposeObject(bottomLeftPath);
			Memory.DisposeObject(bottomRightPath);
			Memory.DisposeObject(_CaptionFont);
			Memory.DisposeObject(CloseButton);
			Memory.DisposeObject(MaximizeButton);
			Memory.DisposeObject(MinimizeButton);
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
