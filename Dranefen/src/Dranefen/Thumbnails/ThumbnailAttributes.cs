using System;
using System.Collections.Generic;
using System.Drawing;

namespace Dranefen.Thumbnails
{
	#region ThumbnailAttributes
	/// <summary>
	/// Describes how a thumbnail is made from an image
	/// </summary>
	public class ThumbnailAttributes : IDisposable
	{
		#region Private Members
		private List<KeyValuePair<Image, ThumbnailAttributes>> _patterns = new List<KeyValuePair<Image, ThumbnailAttributes>>();
		#endregion

		#region Constructors
		public ThumbnailAttributes()
		{
			FitType = ThumbnailFitTypes.ProportionalFit;
			LeaveEmptyRegions = true;
		}

		public ThumbnailAttributes(Size size, ThumbnailFitTypes fitType) : this()
		{
			Size = size;
			FitType = fitType;
		}
		#endregion

		#region Public Properties
		public ThumbnailFitTypes FitType { get; set; }

		public Brush BackgroundBrush { get; set; }

		public Size Size { get; set; }

		/// <summary>
		/// When false, the thumbnail is only as large as the fitted image, without padding
		/// </summary>
		public bool LeaveEmptyRegions { get; set; }

		public bool UseNearestNeighborIfSmaller { get; set; }

		internal List<KeyValuePair<Image, ThumbnailAttributes>> Patterns
		{
			get { return _patterns; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds an image drawn over the thumbnail, made with its own attributes
		/// </summary>
		public void FastAddPattern(Image pattern, ThumbnailAttributes patternAttributes)
		{
			_patterns.Add(new KeyValuePair<Image, ThumbnailAttributes>(pattern, patternAttributes));
		}

		public void Dispose()
		{
			if (BackgroundBrush != null)
				BackgroundBrush.Dispose();

			foreach (KeyValuePair<Image, ThumbnailAttributes> pattern in _patterns)
				pattern.Value.Dispose();
		}
		#endregion
	}
	#endregion
}
