using Dranefen.General;

namespace Dranefen.Thumbnails
{
	/// <summary>
	/// An enum specifying the possible mode for thumbnail file sizing
	/// </summary>
	public enum ThumbnailFitTypes
	{
		/// <summary>
		/// Stretch the picture horizontally and/or vertically to fill the thumbnail box.
		/// </summary>
		StretchToFit,

		/// <summary>
		/// Do not stretch the picture horizontally or vertically but fit it according to box size. No distortion.
		/// </summary>
		FitWithoutStretch,

		/// <summary>
		/// Scale the image down to fit vertically, and then pad transparent space on the sides to make it conform to the required aspect ratio & size.
		/// </summary>
		ProportionalFit,

		/// <summary>
		/// Do not resize the picture horizontally or vertically but respect the picture dimensions. Pads transparent backgrounds to the sides to match the required size. No distortion.
		/// </summary>
		NoResize,

		/// <summary>
		/// Same as FitWithoutStretch.
		/// </summary>
		Fit = FitWithoutStretch,

		/// <summary>
		/// Same as StretchToFit.
		/// </summary>
		Fill = StretchToFit
	}
}
