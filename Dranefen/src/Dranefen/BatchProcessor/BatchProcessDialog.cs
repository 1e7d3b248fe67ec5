using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// Runs batch actions on files, shows the progress and writes each file back in its own format.
    /// </summary>
    /// <remarks>
    /// It closes with <see cref="DialogResult.OK"/> when every file is done, <see cref="DialogResult.Cancel"/>
    /// when the user cancels, and <see cref="DialogResult.Abort"/> when a file fails.
    /// </remarks>
    public partial class BatchProcessDialog : Form
    {
        #region Fields

        string[]       files;
        IBatchAction[] actions;
        bool           showErrors;
        volatile bool  cancelled;
        bool           finished;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchProcessDialog"/> class.
        /// </summary>
        /// <param name="files">Files to change.</param>
        /// <param name="actions">Actions to run on each file, in order.</param>
        /// <param name="showErrors">True to show a message when a file fails; false when the caller reports it.</param>
        public BatchProcessDialog(string[] files, IBatchAction[] actions, bool showErrors)
        {
            InitializeComponent();

            this.files = files;
            this.actions = actions;
            this.showErrors = showErrors;
        }

        #region Event handlers

        private void BatchProcessDialog_Shown(object sender, EventArgs e)
        {
            Thread worker = new Thread(ProcessFiles);
            worker.IsBackground = true;
            worker.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.btnCancel.Enabled = false;
            this.cancelled = true;
        }

        private void BatchProcessDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the dialog while it works cancels as the Cancel button does; the dialog closes once the worker is done.
            if (!this.finished)
            {
                e.Cancel = true;
                btnCancel_Click(sender, e);
            }
        }
        #endregion

        #region Privates

        /// <summary>
        /// Runs the actions on each file; it runs in a separate thread.
        /// </summary>
        private void ProcessFiles()
        {
            DialogResult result = DialogResult.OK;
            Exception error = null;
            try
            {
                for (int i = 0; i < this.files.Length && result == DialogResult.OK; i++)
                {
                    int index = i;
                    this.BeginInvoke(new MethodInvoker(delegate { ShowProgress(index); }));
                    if (!ProcessFile(this.files[i]))
                    {
                        result = DialogResult.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
                result = DialogResult.Abort;
            }
            this.BeginInvoke(new MethodInvoker(delegate { Finish(result, error); }));
        }

        /// <summary>
        /// Runs the actions on a file and writes it back in its own format.
        /// </summary>
        /// <returns>False when the user cancelled before the file was written.</returns>
        private bool ProcessFile(string file)
        {
            Bitmap image;
            ImageFormat format;
            using (FileStream stream = File.OpenRead(file))
            using (Image original = Image.FromStream(stream))
            {
                format = original.RawFormat;
                image = new Bitmap(original);
            }

            try
            {
                foreach (IBatchAction action in this.actions)
                {
                    if (this.cancelled)
                    {
                        return false;
                    }
                    Bitmap result = action.Apply(image);
                    if (result != image)
                    {
                        image.Dispose();
                        image = result;
                    }
                }
                if (this.cancelled)
                {
                    return false;
                }

                using (FileStream output = File.Create(file))
                {
                    image.Save(output, format);
                }
                return true;
            }
            finally
            {
                image.Dispose();
            }
        }

        private void ShowProgress(int index)
        {
            this.lblStatus.Text = string.Format("Processing \"{0}\" ({1} of {2})...",
                                                Path.GetFileName(this.files[index]), index + 1, this.files.Length);
            this.pbProgress.Value = index * 100 / this.files.Length;
        }

        private void Finish(DialogResult result, Exception error)
        {
            if (error != null && this.showErrors)
            {
                MessageBox.Show(this, string.Format("Unable to process the images.\r\n\r\n({0})", error.Message),
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (result == DialogResult.OK)
            {
                this.pbProgress.Value = this.pbProgress.Maximum;
            }
            this.finished = true;
            this.DialogResult = result;
        }
        #endregion
    }
}
