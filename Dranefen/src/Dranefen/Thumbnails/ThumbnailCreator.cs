/*
 * Turns an image file or a loaded Image into a new 32-bit ARGB Bitmap shaped by
 * ThumbnailAttributes. Both file overloads decode the file and pass the image to FromImage.
 * FromImage selects a frame and works out a scale from the fit type. It then sizes the canvas,
 * fills the background and draws the image centred. Last, it draws each pattern across the whole
 * canvas, after rendering it through FromImage with the pattern's own attributes. The caller owns
 * the returned bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Dranefen.Thumbnails
{
	#region ThumbnailCreator
	/// <summary>
	/// Makes thumbnails from images
	/// </summary>
	public static class ThumbnailCreator
	{
		#region Public Methods
		static public Bitmap FromFile(string path, ThumbnailAttributes attributes, int frame)
		{
			using (Image image = Image.FromFile(path))
				return FromImage(image, attributes, frame);
		}

		/// <summary>
		/// Makes a thumbnail of the first frame, reading the file at once so it is not kept open
		/// </summary>
		static public Bitmap FromFile(string path, ThumbnailAttributes attributes, bool loadInMemory)
		{
			// All bytes are read first so the file is not held open; the stream stays alive until
			// FromImage returns.
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
			using (Image image = Image.FromStream(stream))
				return FromImage(image, attributes, 0);
		}

		static public Bitmap FromImage(Image image, ThumbnailAttributes attributes, int frame)
		{
			// A frame number past the frame count leaves the current active frame in place.
			if (frame > 0 && image.FrameDimensionsList.Length > 0)
			{
				FrameDimension dimension = new FrameDimension(image.FrameDimensionsList[0]);
				if (frame < image.GetFrameCount(dimension))
					image.SelectActiveFrame(dimension, frame);
			}

			Size box = attributes.Size;
			float scale;
			switch (attributes.FitType)
			{
				case ThumbnailFitTypes.NoResize:
					scale = 1;
					break;
				case ThumbnailFitTypes.StretchToFit:
					scale = 0;
					break;
				default:
					// The smaller ratio keeps both sides inside the box: 400x200 into 100x100
					// gives min(0.25, 0.5) = 0.25, drawn as 100x50.
					scale = Math.Min((float)box.Width / image.Width, (float)box.Height / image.Height);
					break;
			}

			// Scale 0 means stretch to the whole box; otherwise each side is rounded and kept at
			// least 1 pixel.
			Size drawn = scale == 0 ? box : new Size(Math.Max(1, (int)Math.Round(image.Width * scale)), Math.Max(1, (int)Math.Round(image.Height * scale)));
			Size canvas = attributes.LeaveEmptyRegions ? box : drawn;

			Bitmap result = new Bitmap(canvas.Width, canvas.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			{
				if (attributes.BackgroundBrush != null)
					g.FillRectangle(attributes.BackgroundBrush, 0, 0, canvas.Width, canvas.Height);

				bool enlarged = drawn.Width > image.Width || drawn.Height > image.Height;
				g.InterpolationMode = enlarged && attributes.UseNearestNeighborIfSmaller ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				// The offset centres the image, so 100x50 on a 100x100 canvas starts at y = 25;
				// without empty regions the offset is 0.
				g.DrawImage(image, new Rectangle((canvas.Width - drawn.Width) / 2, (canvas.Height - drawn.Height) / 2, drawn.Width, drawn.Height));

				foreach (KeyValuePair<Image, ThumbnailAttributes> pattern in attributes.Patterns)
					using (Bitmap patternImage = FromImage(pattern.Key, pattern.Value, 0))
						g.DrawImage(patternImage, new Rectangle(0, 0, canvas.Width, canvas.Height));
			}

			return result;
		}
		#endregion
	}
	#endregion
}
