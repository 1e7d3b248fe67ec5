/*
 * A Direct3D 9 showroom control built on a WinForms Control: it holds the device, the present
 * parameters, the scene, a collection of boards carrying thumbnails, the selection and drag
 * collections, and the display settings exposed as properties. The constructor runs
 * InitializeShowroom, which sets up the painting styles, the board collection, a worker queue, a
 * resize idle command and two fonts. When the resize idle command fires, OnResizeIdle moves onto
 * the UI thread, refreshes the textures of thumbnails in the scene, and calls
 * FitBoardsAspectRatio. That method sets the board width from the control's shape, repositions
 * boards and thumbnails, rebuilds the board box mesh and updates the scene.
 */
using Dranefen.Showroom.Rendering;
using Dranefen.Introduction;
using SlimDX;
using SlimDX.Direct3D9;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Threading;

namespace Dranefen.Showroom
{
    public partial class ShowroomBase : Control, ITextureManager
    {
        /// <summary>
        /// Built in InitializeShowroom with a 300 interval and OnResizeIdle as its handler.
        /// </summary>
        private OnIdleCommand resizeIdleCommand;
        private bool showDeviceDiagnostics;
        private bool useThumbnailMipMapping = false;
        private int thumbnailMipMappingLevel = 0;
        private Font titleFont;
        private Font smallFont;
        private Device device;
        private bool deviceLost;
        private PresentParameters presentParameters;
        private int adapterOrdinal;
        private AdapterInformation adapter;
        private bool shadersSupported;
        private bool renderFlag;
        private bool fullScreen;
        /// <summary>
        /// Filled outside this code; readers get a copy through MultisampleCapabilities, so they
        /// cannot change this list.
        /// </summary>
        private List<MultisampleType> multisampleCapabilities = new List<MultisampleType>();
        private bool optionFlag;
        private Thread renderThread;

        private string errorMessage = string.Empty;
        private VertexBuffer vertexBuffer;
        private Scene scene;
        private BoardCollection boards;
        private int stateCounter;
        /// <summary>
        /// Created in the unsignaled state.
        /// </summary>
        private ManualResetEvent renderSignal = new ManualResetEvent(false);
        private bool isAnimating;
        private Mesh skyBoxMesh;
        private Material[] skyBoxMaterials;
        private Texture[] skyBoxTextures;
        private Light light = new Light();
        private Effect effect;
        private VertexDeclaration vertexDeclaration;
        private Texture texture1;
        private Texture texture2;
        private Texture boardTexture;
        private Texture texture4;
        private Texture lassoTexture;
        private Texture texture6;
        private Texture selectionMarkTexture;
        private int textureCounter;
        private Size lastSize;
        private Thumbnail hoverThumbnail;
        private int mouseX;
        private int mouseY;
        private Sprite sprite;
        private Texture previewTexture;
        public ShowroomBase()
        {
            this.InitializeShowroom();
        }

        private ShowroomMenuStrip generalContextMenu;
        private ShowroomMenuStrip boardContextMenu;
        private ShowroomMenuStrip thumbnailContextMenu;
        /// <summary>
        /// Holds 36 (0x24) vertices, allocated up front.
        /// </summary>
        private PositionNormalTexturedVertex[] cubeVertices = new PositionNormalTexturedVertex[0x24];
        /// <summary>
        /// The selection, drag and untextured collections are created once here and handed out by
        /// reference through their properties, so callers change these same instances.
        /// </summary>
        private ReferencedThumbnailCollection selectedThumbnails = new ReferencedThumbnailCollection();
        private ReferencedBoardCollection selectedBoards = new ReferencedBoardCollection();
        private ReferencedThumbnailCollection draggedItems = new ReferencedThumbnailCollection();
        private ReferencedThumbnailCollection untexturedThumbnails = new ReferencedThumbnailCollection();
        private List<string> fileList = new List<string>();
        private int fps = 100;
        private bool showSkyBox = true;
        private bool lassoing = false;
        private Point lassoStart;
        private Rectangle lassoRectangle = new Rectangle();
        /// <summary>
        /// Created with 1, where workerQueue gets the processor count.
        /// </summary>
        private ThreadQueueManager textureLoadQueue = new ThreadQueueManager(1);
        /// <summary>
        /// Its Interval is kept equal to thumbnailsPreviewInitTime by the ThumbnailsPreviewInitTime
        /// setter; both start at 500.
        /// </summary>
        private OnIdleCommand previewInitCommand = new OnIdleCommand(500);
        private bool showImagePreview = true;
        private int thumbnailsPreviewInitTime = 500;
        private ThreadQueueManager previewQueue = new ThreadQueueManager(1, 0xf4240);
        private Mesh thumbnailMesh;
        private Mesh boardMesh;
        private Control normalParent;
        private DockStyle normalDock;
        private System.Windows.Forms.Timer dragTimer = new System.Windows.Forms.Timer();
        private ImagePreviewSizes imagePreviewSize = ImagePreviewSizes.Large;
        private Texture texture8;
        private bool fitBoardsWidthToScreen = true;
        /// <summary>
        /// Upper limit on the width-to-height ratio used by FitBoardsAspectRatio; 0 turns off both
        /// the upper and the lower limit there.
        /// </summary>
        private float maximalBoardRatio = 1.33f;
        private Texture texture9;
        private bool initialized;
        private bool initializing;
        private Control fullScreenControl;
        private Form parentForm;
        private bool showImagesTitles = true;
        private Form fullScreenForm;
        private ThreadQueueManager workerQueue;
        /// <summary>
        /// Keyed by int; the key's meaning is set by the code that fills the dictionary.
        /// </summary>
        private Dictionary<int, TextureInfo> loadedTextures = new Dictionary<int, TextureInfo>();
        private System.Windows.Forms.Timer secondTimer = new System.Windows.Forms.Timer();
        private int valueX;
        private int valueY;
        private bool stateFlag = true;
        private int normalChildIndex;
        private bool updateRequested;

        private ContextMenuShow generalMenuShow;
        private ContextMenuShow boardMenuShow;
        private ContextMenuShow imageMenuShow;
        /// <summary>
        /// These three lock objects are internal so other types in the assembly can lock on the
        /// same instances.
        /// </summary>
        internal object deviceLock = new object();
        internal object timelineLock = new object();
        internal object textureLock = new object();
        private object syncRoot4 = new object();
        private object syncRoot5 = new object();
        private PaintEventHandler paintHandler;
        private ItemEventHandler itemClicked;
        private ItemEventHandler itemDoubleClicked;
        private ItemEventHandler itemEntered;
        private ItemEventHandler itemMouseDown;
        private ItemEventHandler itemMouseUp;
        private ItemEventHandler itemMouseWheel;
        private EventHandler eventHandler1;
        private EventHandler eventHandler2;
        private EventHandler eventHandler3;
        private EventHandler eventHandler4;
        private ProgressEventHandler progressHandler;
        private BoardEventEventHandler boardEventHandler1;
        private BoardEventEventHandler boardEventHandler2;
        private BoardEventEventHandler boardEventHandler3;
        private EventHandler eventHandler5;
        private EventHandler eventHandler6;
        private EventHandler eventHandler7;
        private EventHandler eventHandler8;
        private BoardStateEventHandler boardStateHandler;
        private EventHandler eventHandler9;
        private BoardEventEventHandler boardEventHandler4;
        private BoardEventEventHandler boardEventHandler5;
        private BoardEventEventHandler boardEventHandler6;
        /// <summary>
        /// Runs once, from the constructor, before any handle or device exists.
        /// </summary>
        private void InitializeShowroom()
        {
            // Opaque skips background erasing, AllPaintingInWmPaint does all painting in WM_PAINT,
            // and ResizeRedraw invalidates the control whenever its size changes.
            this.SetStyle(ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            this.boards = new BoardCollection(this);
            // Defaults to whether a debugger is attached when the control is built; the
            // ShowDeviceDiagnostics setter can override it later.
            this.showDeviceDiagnostics = Debugger.IsAttached;
            // One worker per logical processor; when all of them finish, OnWorkerQueueCompleted
            // runs.
            this.workerQueue = new ThreadQueueManager(Environment.ProcessorCount);
            this.workerQueue.AllThreadsCompleted += new EventHandler(this.OnWorkerQueueCompleted);
            this.resizeIdleCommand = new OnIdleCommand(300, new EventHandler(this.OnResizeIdle));
            // If creating either named font throws, both fonts are replaced in the catch block, so
            // the two always come from the same branch.
            try
            {
                this.titleFont = new Font(a.l("QwBlAG4AdAB1AHIAeQAgAEcAbwB0AGgAaQBjAA=="), 12f, FontStyle.Bold);
                this.smallFont = new Font(a.l("VgBlAHIAZABuAGEA"), 8f);
            }
            catch
            {
                // Same sizes and style as the named fonts, so layout that depends on the font size
                // stays the same.
                this.titleFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
                this.smallFont = new Font(FontFamily.GenericSansSerif, 8f);
            }
        }

        private void OnResizeIdle(object sender, EventArgs e)
        {
            // A disposed control, or one whose window is being re-created, cannot be invoked on.
            if (base.IsDisposed || (this.InvokeRequired && !base.IsHandleCreated))
                return;
            // When called from another thread, Invoke runs this same method on the UI thread and
            // blocks until it returns; there InvokeRequired is false, so the else branch does the
            // work.
            if (this.InvokeRequired)
            {
                base.Invoke(new EventHandler(this.OnResizeIdle));
            }
            else
            {
                // Textures are refreshed first, then the boards are refitted to the new control
                // size.
                this.RefreshThumbnailsInScene();
                this.FitBoardsAspectRatio();
            }
        }

        public int ThumbnailMipMappingLevel
        {
            get
            {
                return this.thumbnailMipMappingLevel;
            }
            set
            {
                this.thumbnailMipMappingLevel = value;
            }
        }

        public bool ShowDeviceDiagnostics
        {
            get
            {
                return this.showDeviceDiagnostics;
            }
            set
            {
                this.showDeviceDiagnostics = value;
            }
        }

        public bool ShowImagesTitles
        {
            get
            {
                return this.showImagesTitles;
            }
            set
            {
                this.showImagesTitles = value;
            }
        }

        public bool UseThumbnailMipMapping
        {
            get
            {
                return this.useThumbnailMipMapping;
            }
            set
            {
                this.useThumbnailMipMapping = value;
            }
        }
        /// <summary>
        /// Rebuilds the box mesh from the current board dimensions, so it must run after BoardWidth
        /// changes or the mesh keeps the old size.
        /// </summary>
        internal void CreateBoardMesh()
        {
            // Disposes the old mesh before it is replaced, so its Direct3D resources are released.
            Dranefen.General.Memory.DisposeObject(this.boardMesh);
            this.boardMesh = Mesh.CreateBox(this.device, this.Boards.BoardWidth, this.Boards.BoardHeight, this.Boards.BoardDepth);
        }

        [Browsable(false)]
        public bool ShadersSupported
        {
            get
            {
                return this.shadersSupported;
            }
        }

        [Browsable(false)]
        public List<MultisampleType> MultisampleCapabilities
        {
            get
            {
                // A fresh copy on every call; edits to the returned list have no effect on this
                // control.
                return new List<MultisampleType>(this.multisampleCapabilities);
            }
        }

        [Browsable(false)]
        public Device Device
        {
            get
            {
                return this.device;
            }
        }

        [Browsable(false)]
        internal Scene Scene
        {
            get
            {
                return this.scene;
            }
        }

        [Browsable(false)]
        public BoardCollection Boards
        {
            get
            {
                return this.boards;
            }
        }

        [Browsable(false)]
        public ReferencedThumbnailCollection SelectedThumbnails
        {
            get
            {
                return this.selectedThumbnails;
            }
        }

        [Browsable(false)]
        public ReferencedBoardCollection SelectedBoards
        {
            get
            {
                return this.selectedBoards;
            }
        }

        [Browsable(false)]
        public ReferencedThumbnailCollection DraggedItems
        {
            get
            {
                return this.draggedItems;
            }
        }

        [Browsable(false)]
        public ReferencedThumbnailCollection UntexturedThumbnails
        {
            get
            {
                return this.untexturedThumbnails;
            }
        }

        [Browsable(false)]
        public List<string> FileList
        {
            get
            {
                return this.fileList;
            }
        }

        [Browsable(false)]
        public bool IsAnimating
        {
            get
            {
                return this.isAnimating;
            }
        }

        [Browsable(false)]
        public bool IsLassoing
        {
            get
            {
                return this.lassoing;
            }
        }

        [Browsable(false)]
        public bool IsDragging
        {
            get
            {
                // Dragging is derived from DraggedItems rather than stored: any item in the
                // collection means a drag is in progress.
                return (this.DraggedItems.Count > 0);
            }
        }

        [Browsable(false)]
        public bool IsSwinging
        {
            get
            {
                return this.CurrentCamera.SwingEnabled;
            }
        }

        [Browsable(false)]
        public Camera CurrentCamera
        {
            get
            {
                // Looked up through the scene's timeline on every read, not cached, so it always
                // reflects the timeline's current camera.
                return this.Scene.GetTimeline().Cameras.CurrentCamera;
            }
        }

        [Browsable(false)]
        public bool IsFullScreen
        {
            get
            {
                return this.fullScreen;
            }
        }

        [Browsable(false)]
        public Thumbnail HoverThumbnail
        {
            get
            {
                return this.hoverThumbnail;
            }
        }

        [Browsable(false)]
        public bool Initialized
        {
            get
            {
                return this.initialized;
            }
        }

        [Browsable(false)]
        public bool Initializing
        {
            get
            {
                return this.initializing;
            }
        }

        [Browsable(false)]
        public MultisampleType MultiSample
        {
            get
            {
                if (this.presentParameters != null)
                {
                    return this.presentParameters.Multisample;
                }
                // Before presentParameters exists, None is reported whatever value was set
                // earlier.
                return MultisampleType.None;
            }
            set
            {
                // A value set before the device exists is ignored and not stored. Setting the
                // value already in use does nothing, so ResetDevice runs only on an actual change.
                if ((this.presentParameters != null) && (value != this.presentParameters.Multisample))
                {
                    this.presentParameters.Multisample = value;
                    this.ResetDevice();
                }
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer what counts as unchanged; the field initializer
        /// actually sets 100, so the two must be kept equal.
        /// </summary>
        [DefaultValue(100)]
        public int Fps
        {
            get
            {
                return this.fps;
            }
            set
            {
                this.fps = value;
            }
        }

        [DefaultValue(500)]
        public int ThumbnailsPreviewInitTime
        {
            get
            {
                return this.thumbnailsPreviewInitTime;
            }
            set
            {
                this.thumbnailsPreviewInitTime = value;
                // Pushes the new delay into previewInitCommand right away, so the field and the
                // command cannot drift apart.
                this.previewInitCommand.Interval = value;
            }
        }

        [DefaultValue((string)null)]
        public ShowroomMenuStrip GeneralContextMenu
        {
            get
            {
                return this.generalContextMenu;
            }
            set
            {
                this.generalContextMenu = value;
            }
        }

        [DefaultValue((string)null)]
        public ShowroomMenuStrip BoardContextMenu
        {
            get
            {
                return this.boardContextMenu;
            }
            set
            {
                this.boardContextMenu = value;
            }
        }

        [DefaultValue((string)null)]
        public ShowroomMenuStrip ThumbnailContextMenu
        {
            get
            {
                return this.thumbnailContextMenu;
            }
            set
            {
                this.thumbnailContextMenu = value;
            }
        }

        [DefaultValue(true)]
        public bool FitBoardsWidthToScreen
        {
            get
            {
                return this.fitBoardsWidthToScreen;
            }
            set
            {
                this.fitBoardsWidthToScreen = value;
            }
        }

        [DefaultValue(1.33f)]
        public float MaximalBoardRatio
        {
            get
            {
                return this.maximalBoardRatio;
            }
            set
            {
                this.maximalBoardRatio = value;
            }
        }

        /// <summary>
        /// Stored by the board collection, not by this control; this property only passes the value
        /// through.
        /// </summary>
        [DefaultValue(typeof(BoardCollection.FormationTypes), "Cylinder")]
        public BoardCollection.FormationTypes BoardsFormation
        {
            get
            {
                return this.Boards.Formation;
            }
            set
            {
                this.Boards.Formation = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowImagePreview
        {
            get
            {
                return this.showImagePreview;
            }
            set
            {
                this.showImagePreview = value;
            }
        }

        [DefaultValue(typeof(ImagePreviewSizes), "Large")]
        public ImagePreviewSizes ImagePreviewSize
        {
            get
            {
                return this.imagePreviewSize;
            }
            set
            {
                this.imagePreviewSize = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowSkyBox
        {
            get
            {
                return this.showSkyBox;
            }
            set
            {
                this.showSkyBox = value;
                // UpdateScene runs on every set, even when the value does not change.
                this.UpdateScene();
            }
        }

        /// <summary>
        /// Both menu overrides only pass through to the base control and are hidden from the
        /// designer and IntelliSense; the ShowroomMenuStrip properties are separate fields and
        /// never touch them.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            set
            {
                base.ContextMenu = value;
            }
        }
        /// <summary>
        /// Sets the board width to 10 times a clamped width-to-height ratio, then repositions
        /// everything that depends on it.
        /// </summary>
        public void FitBoardsAspectRatio()
        {
            if (this.Boards != null)
            {
                if (this.FitBoardsWidthToScreen)
                {
                    // Stays 1 when the height is 0, so a collapsed control gets a width of 10 and
                    // never divides by zero.
                    float ratio = 1f;
                    int height = base.Height;
                    if (height != 0)
                    {
                        ratio = ((float)base.Width) / ((float)height);
                        // Example with the default 1.33: 1600x900 gives 1.78, clamped to 1.33,
                        // width 13.3; 600x800 gives 0.75, raised to 1, width 10. With a limit of 0
                        // neither clamp applies, so 1600x900 gives 17.8.
                        if (this.maximalBoardRatio != 0f)
                        {
                            // The lower bound of 1 is checked only when the ratio is not above the
                            // limit, so a limit below 1 wins over the lower bound.
                            if (ratio > this.maximalBoardRatio)
                            {
                                ratio = this.maximalBoardRatio;
                            }
                            else if (ratio < 1f)
                            {
                                ratio = 1f;
                            }
                        }
                    }
                    this.Boards.BoardWidth = ratio * 10f;
                }
                else
                {
                    // With fitting turned off the width is fixed at 10, the same as a ratio of 1.
                    this.Boards.BoardWidth = 10f;
                }
                // Animation stays suspended on the boards and on each board's thumbnails while
                // they are repositioned; it resumes once the new positions are set.
                this.Boards.SuspendAnimation();
                this.Boards.Reposition();
                foreach (Board board in this.Boards)
                {
                    board.Thumbnails.SuspendAnimation();
                    board.Thumbnails.Reposition();
                    board.Thumbnails.ResumeAnimation();
                }
                this.Boards.ResumeAnimation();
                // Rebuilt only after the width and positions are final, so the mesh matches the
                // new BoardWidth.
                this.CreateBoardMesh();
                this.UpdateScene();
            }
        }

        /// <summary>
        /// Calls RefreshTexture only on thumbnails marked InScene; thumbnails not in the scene are left as they
        /// are.
        /// </summary>
        private void RefreshThumbnailsInScene()
        {
            // Walks every board and every thumbnail; boards with no thumbnails are skipped with no
            // work.
            foreach (Board board in this.Boards)
            {
                foreach (Thumbnail thumbnail in board.Thumbnails)
                {
                    if (thumbnail.InScene)
                    {
                        thumbnail.RefreshTexture();
                    }
                }
            }
        }
    }
}
