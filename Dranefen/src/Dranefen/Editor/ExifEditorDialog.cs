using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Editor
{
    /// <summary>
    /// Shows the EXIF text fields of an image and writes the changed ones into its file.
    /// </summary>
    /// <remarks>
    /// In a JPEG file only the EXIF block changes: it keeps all it held and gets new first and EXIF
    /// directories with the fields; the picture data stays as it is. Other files are saved again
    /// with the fields.
    /// </remarks>
    public partial class ExifEditorDialog : Form
    {
        #region Fields

        /// <summary>
        /// The fields shown, as EXIF tags with their names; all are text (ASCII) fields. Tags from
        /// 0x829A on belong to the EXIF directory, the others to the first one.
        /// </summary>
        static readonly int[]    fieldTags  = { 0x010E, 0x013B, 0x8298, 0x010F, 0x0110, 0x0131, 0x0132, 0x9003 };
        static readonly string[] fieldNames = { "Description", "Artist", "Copyright", "Camera maker", "Camera model", "Software", "Date modified", "Date taken" };

        const int AsciiType = 2;
        const int LongType = 4;
        const int ExifPointerTag = 0x8769;

        string             path;
        List<PropertyItem> properties;

        #endregion

        /// <summary>
        /// Raised before the file is written, so that whoever holds it open can let it go.
        /// </summary>
        public event EventHandler BeforeImageSaved;
        public event EventHandler AfterImageSaved;
        public event EventHandler AfterImageSaveFailed;

        public ExifEditorDialog(string path)
            : this(path, null)
        {
        }

        /// <param name="path">The image file.</param>
        /// <param name="image">The image as loaded from that file, or null to read the file.</param>
        public ExifEditorDialog(string path, Bitmap image)
        {
            InitializeComponent();

            this.path = path;
            if (image != null)
            {
                this.properties = new List<PropertyItem>(image.PropertyItems);
            }
            else
            {
                // Read from the file itself: libgdiplus reads no EXIF fields from a stream.
                using (Image fromFile = Image.FromFile(path))
                {
                    this.properties = new List<PropertyItem>(fromFile.PropertyItems);
                }
            }

            this.Text = string.Format("Edit Meta - {0}", Path.GetFileName(path));
            for (int i = 0; i < fieldTags.Length; i++)
            {
                PropertyItem item = this.properties.Find(p => p.Id == fieldTags[i]);
                this.dgvFields.Rows.Add(fieldNames[i], item == null ? string.Empty : Encoding.UTF8.GetString(item.Value, 0, item.Len).TrimEnd('\0'));
            }
        }

        #region Event handlers

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.dgvFields.EndEdit();
            Dictionary<int, string> fields = new Dictionary<int, string>();
            for (int i = 0; i < fieldTags.Length; i++)
            {
                fields[fieldTags[i]] = Convert.ToString(this.dgvFields.Rows[i].Cells[1].Value);
            }

            if (this.BeforeImageSaved != null)
                this.BeforeImageSaved(this, EventArgs.Empty);

            try
            {
                Save(fields);
            }
            catch (Exception ex)
            {
                if (this.AfterImageSaveFailed != null)
                    this.AfterImageSaveFailed(this, EventArgs.Empty);
                MsgBox.Show(string.Format("Unable to save the fields of \"{0}\".\r\n\r\n({1})", Path.GetFileName(this.path), ex.Message),
                            "Error", MessageBoxIcon.Error, this);
                return;
            }

            if (this.AfterImageSaved != null)
                this.AfterImageSaved(this, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Saving

        void Save(Dictionary<int, string> fields)
        {
            byte[] file = File.ReadAllBytes(this.path);

            if (file.Length > 3 && file[0] == 0xFF && file[1] == 0xD8)
            {
                File.WriteAllBytes(this.path, WriteJpegFields(file, fields));
                return;
            }

            using (Image image = Image.FromStream(new MemoryStream(file)))
            {
                foreach (KeyValuePair<int, string> field in fields)
                {
                    this.properties.RemoveAll(p => p.Id == field.Key);
                    if (field.Value.Length > 0)
                    {
                        PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
                        item.Id = field.Key;
                        item.Type = AsciiType;
                        item.Value = Encoding.UTF8.GetBytes(field.Value + "\0");
                        item.Len = item.Value.Length;
                        this.properties.Add(item);
                    }
                }
                foreach (PropertyItem item in this.properties)
                    image.SetPropertyItem(item);
                image.Save(this.path, image.RawFormat);
            }
        }

        /// <summary>
        /// Gives the JPEG file with the fields written into its EXIF block (APP1 "Exif"), which is
        /// made right after the start of image when the file has none.
        /// </summary>
        static byte[] WriteJpegFields(byte[] file, Dictionary<int, string> fields)
        {
            int start = 2, end = 2;
            byte[] tiff = { (byte)'I', (byte)'I', 42, 0, 0, 0, 0, 0 };
            for (int position = 2; position + 4 <= file.Length && file[position] == 0xFF && file[position + 1] != 0xDA; )
            {
                int length = (file[position + 2] << 8) | file[position + 3];
                if (file[position + 1] == 0xE1 && length >= 8 && Encoding.ASCII.GetString(file, position + 4, 4) == "Exif")
                {
                    start = position;
                    end = position + 2 + length;
                    tiff = new byte[length - 8];
                    Array.Copy(file, position + 10, tiff, 0, tiff.Length);
                    break;
                }
                position += length + 2;
            }

            tiff = WriteFields(tiff, fields);
            if (tiff.Length + 8 > 0xFFFF)
                throw new InvalidOperationException("The EXIF block would be too large.");

            MemoryStream output = new MemoryStream();
            output.Write(file, 0, start);
            output.Write(new byte[] { 0xFF, 0xE1, (byte)((tiff.Length + 8) >> 8), (byte)(tiff.Length + 8) }, 0, 4);
            output.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
            output.Write(tiff, 0, tiff.Length);
            output.Write(file, end, file.Length - end);
            return output.ToArray();
        }

        /// <summary>
        /// Gives the TIFF structure of an EXIF block with the fields set: its bytes stay as they are,
        /// and new first and EXIF directories follow them, holding the old entries with the fields
        /// changed. The first directory keeps its link to the next one (the thumbnail's).
        /// </summary>
        static byte[] WriteFields(byte[] tiff, Dictionary<int, string> fields)
        {
            bool big = tiff[0] == (byte)'M';
            int first = Read(tiff, 4, 4, big);
            List<byte[]> main = ReadDirectory(tiff, first, big);
            int next = first > 0 ? Read(tiff, first + 2 + 12 * main.Count, 4, big) : 0;
            byte[] pointer = main.Find(entry => Read(entry, 0, 2, big) == ExifPointerTag);
            List<byte[]> exif = pointer == null ? new List<byte[]>() : ReadDirectory(tiff, Read(pointer, 8, 4, big), big);

            MemoryStream output = new MemoryStream();
            output.Write(tiff, 0, tiff.Length);
            output.SetLength(output.Length + output.Length % 2);
            output.Position = output.Length;

            // The texts go after the old bytes, each at an even offset; short ones fit in their entry.
            foreach (KeyValuePair<int, string> field in fields)
            {
                List<byte[]> directory = field.Key >= 0x829A ? exif : main;
                directory.RemoveAll(entry => Read(entry, 0, 2, big) == field.Key);
                if (field.Value.Length == 0)
                    continue;

                byte[] text = Encoding.UTF8.GetBytes(field.Value + "\0");
                byte[] entry = Entry(field.Key, AsciiType, text.Length, 0, big);
                if (text.Length <= 4)
                {
                    Array.Copy(text, 0, entry, 8, text.Length);
                }
                else
                {
                    Write(entry, 8, (int)output.Position, 4, big);
                    output.Write(text, 0, text.Length);
                    output.SetLength(output.Length + output.Length % 2);
                    output.Position = output.Length;
                }
                directory.Add(entry);
            }

            main.RemoveAll(entry => Read(entry, 0, 2, big) == ExifPointerTag);
            if (exif.Count > 0)
            {
                main.Add(Entry(ExifPointerTag, LongType, 1, (int)output.Position, big));
                WriteDirectory(output, exif, 0, big);
            }
            int newFirst = (int)output.Position;
            WriteDirectory(output, main, next, big);

            byte[] result = output.ToArray();
            Write(result, 4, newFirst, 4, big);
            return result;
        }

        /// <summary>
        /// The 12-byte entries of a directory, as they are in the file.
        /// </summary>
        static List<byte[]> ReadDirectory(byte[] tiff, int offset, bool big)
        {
            List<byte[]> entries = new List<byte[]>();
            int count = offset > 0 ? Read(tiff, offset, 2, big) : 0;
            for (int i = 0; i < count; i++)
            {
                byte[] entry = new byte[12];
                Array.Copy(tiff, offset + 2 + 12 * i, entry, 0, 12);
                entries.Add(entry);
            }
            return entries;
        }

        static void WriteDirectory(MemoryStream output, List<byte[]> entries, int next, bool big)
        {
            entries.Sort((a, b) => Read(a, 0, 2, big).CompareTo(Read(b, 0, 2, big)));
            byte[] number = new byte[4];
            Write(number, 0, entries.Count, 2, big);
            output.Write(number, 0, 2);
            foreach (byte[] entry in entries)
                output.Write(entry, 0, 12);
            Write(number, 0, next, 4, big);
            output.Write(number, 0, 4);
        }

        static byte[] Entry(int tag, int type, int count, int value, bool big)
        {
            byte[] entry = new byte[12];
            Write(entry, 0, tag, 2, big);
            Write(entry, 2, type, 2, big);
            Write(entry, 4, count, 4, big);
            Write(entry, 8, value, 4, big);
            return entry;
        }

        /// <summary>
        /// Reads a 2- or 4-byte number in the block's byte order (big-endian "MM" or little-endian "II").
        /// </summary>
        static int Read(byte[] data, int offset, int size, bool big)
        {
            int value = 0;
            for (int i = 0; i < size; i++)
                value |= data[offset + i] << (8 * (big ? size - 1 - i : i));
            return value;
        }

        static void Write(byte[] data, int offset, int value, int size, bool big)
        {
            for (int i = 0; i < size; i++)
                data[offset + i] = (byte)(value >> (8 * (big ? size - 1 - i : i)));
        }

        #endregion
    }
}
