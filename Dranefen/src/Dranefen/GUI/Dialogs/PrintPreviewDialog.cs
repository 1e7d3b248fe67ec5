using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Dranefen.GUI.Dialogs {
	/// <summary>
	/// Shows how the images print, one image a page, and prints them. An image prints at its own size
	/// (pixels and resolution) and is reduced to the page's margins when it is larger.
	/// </summary>
	public partial class PrintPreviewDialog : SkinnedForm {
		/// <summary>
		/// The pages: an Image given by the caller (the caller keeps it) or the path of a file, read
		/// while its page prints.
		/// </summary>
		private List<object> m_Pages = new List<object>();
		/// <summary>
		/// The printed size of each page's image in inches, filled while the pages print.
		/// </summary>
		private List<SizeF> m_PrintedSizes = new List<SizeF>();
		private int m_NextPage;
		private Units m_Units = Units.cm;

		public PrintPreviewDialog() {
			InitializeComponent();
		}

		#region Properties

		/// <summary>
		/// The units the printed size is shown in.
		/// </summary>
		public Units Units {
			get { return m_Units; }
			set {
				m_Units = value;
				UpdatePrintedSize();
			}
		}

		public string DocumentName {
			get { return pdDocument.DocumentName; }
			set {
				pdDocument.DocumentName = value;
				Text = string.Format("Print Preview - {0}", value);
			}
		}

		#endregion

		#region SetImage

		public void SetImage(Image image) {
			SetPages(new object[] { image });
		}

		public void SetImage(List<Image> images) {
			SetPages(images.ToArray());
		}

		public void SetImage(string imagePath) {
			SetPages(new object[] { imagePath });
		}

		public void SetImage(List<string> imagePaths) {
			SetPages(imagePaths.ToArray());
		}

		private void SetPages(object[] pages) {
			m_Pages = new List<object>(pages);
			m_PrintedSizes.Clear();
			nudPage.Maximum = Math.Max(1, m_Pages.Count);
			nudPage.Value = 1;
			lblPages.Text = string.Format("of {0}", m_Pages.Count);
			ppcPreview.StartPage = 0;
			ppcPreview.InvalidatePreview();
		}

		#endregion

		#region Printing

		private void pdDocument_BeginPrint(object sender, PrintEventArgs e) {
			m_NextPage = 0;
			m_PrintedSizes.Clear();
		}

		private void pdDocument_PrintPage(object sender, PrintPageEventArgs e) {
			Image image = m_Pages[m_NextPage] as Image;
			string path = m_Pages[m_NextPage] as string;
			if (path != null)
				image = Image.FromFile(path);

			try {
				// Inches, from the image's pixels and resolution (96 dpi for a file that gives none, as
				// on the screen); reduced to the margins when larger.
				float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96;
				float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96;
				SizeF size = new SizeF(image.Width / dpiX, image.Height / dpiY);
				float reduce = Math.Min(1f, Math.Min(e.MarginBounds.Width / 100f / size.Width, e.MarginBounds.Height / 100f / size.Height));
				size = new SizeF(size.Width * reduce, size.Height * reduce);
				m_PrintedSizes.Add(size);

				// Page units are hundredths of an inch; the image is centred between the margins.
				RectangleF place = new RectangleF(e.MarginBounds.X + (e.MarginBounds.Width - size.Width * 100) / 2,
					e.MarginBounds.Y + (e.MarginBounds.Height - size.Height * 100) / 2, size.Width * 100, size.Height * 100);
				e.Graphics.DrawImage(image, place);
			}
			finally {
				if (path != null)
					image.Dispose();
			}

			m_NextPage++;
			e.HasMorePages = m_NextPage < m_Pages.Count;
		}

		private void pdDocument_EndPrint(object sender, PrintEventArgs e) {
			UpdatePrintedSize();
		}

		private void UpdatePrintedSize() {
			int page = (int)nudPage.Value - 1;
			if (page < m_PrintedSizes.Count) {
				float rate = (float)UnitsUpDown.GetConvertionRate(Units.inches, m_Units);
				lblPrintedSize.Text = string.Format("Printed size: {0:0.0} x {1:0.0} {2}", m_PrintedSizes[page].Width * rate, m_PrintedSizes[page].Height * rate, m_Units);
			}
			else {
				lblPrintedSize.Text = string.Empty;
			}
		}

		#endregion

		#region Event handlers

		private void nudPage_ValueChanged(object sender, EventArgs e) {
			ppcPreview.StartPage = (int)nudPage.Value - 1;
			UpdatePrintedSize();
		}

		private void btnPrint_Click(object sender, EventArgs e) {
			pdPrint.Document = pdDocument;
			if (pdPrint.ShowDialog(this) == DialogResult.OK) {
				// The preview leaves its own controller on the document (under Mono), which would draw
				// the pages into the preview again instead of sending them to the printer.
				pdDocument.PrintController = new StandardPrintController();
				pdDocument.Print();
				DialogResult = DialogResult.OK;
			}
		}

		private void btnClose_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
		}

		#endregion
	}
}
