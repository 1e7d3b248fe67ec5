namespace Dranefen.ImageViewer
{
	/// <summary>
	/// The possible actions to perform for quick edit
	/// </summary>
	public enum QuickEditActions
	{
		/// <summary>
		/// Member order sets the underlying values 0 to 14. Program's quick-edit handler maps each
		/// of the first twelve names to one batch action; the showroom maps the last three to the
		/// automatic fixes.
		/// </summary>
		RotateClockwise,
		RotateCounterclockwise,
		FlipHorizontally,
		FlipVertically,
		ResizeTo800x600,
		ResizeTo1024x768,
		ResizeTo1920x1440,
		IncreaseBy100,
		ReduceBy50,
		FixBrightness,
		FixLevels,
		RemoveNoise,
		AutoFixNormal,
		AutoFixStrong,
		AutoFixStrongest
	}
}
