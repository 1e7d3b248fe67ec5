using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dranefen.Flickr;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.ImageIO.Filtering;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.Editor
{
    /// <summary>
    /// The main program's editor: shows an image, lists the filter plug-ins of the program folder with
    /// their previews, applies one with the settings chosen in its editor, and saves the image.
    /// </summary>
    public partial class EditorPanel : BaseApplicationPanel
    {
        #region Fields

        public static EditorConfiguration Configuration = new EditorConfiguration();

        string      path;
        string      flickrPhotoId;
        ImageFormat format;
        Bitmap      image;
        bool        changed;
        Thread      filterThread;

        #endregion

        public EditorPanel()
        {
            InitializeComponent();

            // A plug-in is a public class with a public constructor without arguments, in a DLL beside the
            // program; the library's own filters (the quick edits) are not plug-ins.
            string library = Assembly.GetExecutingAssembly().Location;
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(library), "*.dll"))
            {
                if (file == library)
                {
                    continue;
                }

                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception)
                {
                    continue; // not an assembly, or one whose references are missing
                }
                foreach (Type type in types)
                {
                    if (type.IsSubclassOf(typeof(CommonFilteringPlugin)) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        AddPlugin((CommonFilteringPlugin)Activator.CreateInstance(type));
                    }
                }
            }
        }

        #region Public members

        public void SetImage(string path)
        {
            SetImage(path, Path.GetFileName(path), null);
        }

        /// <param name="flickrPhotoId">The Flickr photo the image was downloaded from; a save replaces it.</param>
        public void SetImage(string path, string title, string flickrPhotoId)
        {
            if (!UnloadPanel(false))
            {
                return;
            }

            using (Bitmap file = new Bitmap(path))
            {
                this.format = file.RawFormat;
                ShowImage(new Bitmap(file));
            }
            this.path = path;
            this.flickrPhotoId = flickrPhotoId;
            this.titleHeader.Text = title;

            // The previews are shown on the edited image (PreviewImageTypes.Image1, the only preview picture).
            foreach (Dranefen.GUI.PictureBox box in this.filtersPanel.Controls)
            {
                CommonFilteringPlugin plugin = (CommonFilteringPlugin)box.Tag;
                Bitmap preview = new Bitmap(this.image, new Size(120, 120 * this.image.Height / this.image.Width));
                new FilterProcessor(preview).Apply(plugin, plugin.PreviewParameters, new Rectangle[] { new Rectangle(Point.Empty, preview.Size) }, true);
                box.Image = preview;
            }
        }

        /// <summary>
        /// Lets go of the image; unsaved changes are saved or dropped as the user answers, unless forced.
        /// </summary>
        /// <returns>False when the user cancelled.</returns>
        public bool UnloadPanel(bool force)
        {
            if (this.changed && !force)
            {
                switch (MsgBox.Show("Save the changes to " + Path.GetFileName(this.path) + "?", "Editor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, this))
                {
                    case DialogResultType.Yes:
                        Save();
                        break;
                    case DialogResultType.No:
                        break;
                    default:
                        return false;
                }
            }

            this.changed = false;
            this.path = null;
            this.titleHeader.Text = string.Empty;
            ShowImage(null);
            return true;
        }

        public override void AbortAllOperations()
        {
            if (this.filterThread != null)
            {
                this.filterThread.Abort();
            }
        }

        public override bool OnBasketImageDoubleClicked(string imagePath, MouseEventArgs e)
        {
            SetImage(imagePath);
            return true;
        }

        /// <summary>
        /// An unchanged image follows what another panel did to its file.
        /// </summary>
        public override void OnHostReportsFileEvent(BaseApplicationPanel sender, FileEventArgs e)
        {
            if (e.ImagePath != this.path || this.changed)
            {
                return;
            }

            if (e.FileEventType == FileEventType.Deleted)
            {
                UnloadPanel(true);
            }
            else if (e.FileEventType == FileEventType.Changed)
            {
                SetImage(this.path, this.titleHeader.Text, this.flickrPhotoId);
            }
        }

        #endregion

        #region Private members

        private void AddPlugin(CommonFilteringPlugin plugin)
        {
            Dranefen.GUI.PictureBox box = new Dranefen.GUI.PictureBox();
            box.Tag = plugin;
            box.Text = plugin.Name;
            box.Dock = DockStyle.Top;
            box.Height = 110;
            box.Click += new EventHandler(this.pluginBox_Click);
            this.toolTip.SetToolTipText(box, plugin.Description);
            this.filtersPanel.Controls.Add(box);
        }

        private void ShowImage(Bitmap bitmap)
        {
            if (this.image != null)
            {
                this.image.Dispose();
            }
            this.image = bitmap;
            this.imageBox.Image = bitmap;
        }

        /// <summary>
        /// Shows the plug-in's settings editor in a dialog.
        /// </summary>
        /// <returns>The parameters chosen, or null when the dialog was closed.</returns>
        private FilterParameters AskParameters(CommonFilteringPlugin plugin)
        {
            using (Form dialog = new Form())
            {
                FilterSettingsEditor editor = plugin.CreateSettingsDialog();
                Dranefen.GUI.Button okButton = new Dranefen.GUI.Button();
                okButton.Name = "okButton";
                okButton.Text = "OK";
                okButton.DialogResult = DialogResult.OK;
                okButton.Dock = DockStyle.Bottom;
                okButton.Height = 28;
                editor.Dock = DockStyle.Fill;
                dialog.ClientSize = new Size(editor.Width, editor.Height + okButton.Height);
                dialog.Controls.Add(editor);
                dialog.Controls.Add(okButton);
                dialog.Text = plugin.Name;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowInTaskbar = false;
                return dialog.ShowDialog(this) == DialogResult.OK ? editor.Parameters : null;
            }
        }

        /// <summary>
        /// Applies the plug-in to a copy of the image in a separate thread, then shows the copy.
        /// </summary>
        private void Apply(CommonFilteringPlugin plugin, FilterParameters parameters)
        {
            Bitmap result = new Bitmap(this.image);
            FilterProcessor processor = new FilterProcessor(result);
            processor.FilterProgress += delegate(object sender, FilterProgressEventArgs e)
            {
                BeginInvoke(new MethodInvoker(delegate { this.progressBar.Value = e.Percent; }));
            };
            this.filterThread = new Thread(delegate()
            {
                // An abort ends the thread inside Apply.
                processor.Apply(plugin, parameters, new Rectangle[] { new Rectangle(Point.Empty, result.Size) }, true);
                BeginInvoke(new MethodInvoker(delegate
                {
                    ShowImage(result);
                    this.changed = true;
                }));
            });
            this.filterThread.Start();
        }

        private void Save()
        {
            this.image.Save(this.path, this.format);
            this.changed = false;
            RaiseFileEvent(new FileEventArgs(this.path, FileEventType.Changed));
            if (this.flickrPhotoId != null)
            {
                FlickrPanel.UploadPhotos(new PhotoUploadDetails[] { new PhotoUploadDetails(this.path, this.flickrPhotoId) }, FindForm());
            }
        }

        #endregion

        #region Event handlers

        private void pluginBox_Click(object sender, EventArgs e)
        {
            if (this.image == null)
            {
                return;
            }

            CommonFilteringPlugin plugin = (CommonFilteringPlugin)((Control)sender).Tag;
            FilterParameters parameters = AskParameters(plugin);
            if (parameters != null)
            {
                Apply(plugin, parameters);
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (this.changed)
            {
                Save();
            }
        }

        #endregion
    }
}
