namespace Dranefen.General.Networking
{
	/// <summary>
	/// An enum for determining how the speed
	/// calculation is performed
	/// </summary>
	public enum SpeedCalculationType
	{
		/// <summary>
		/// The normal method of calculation
		/// </summary>
		Overall,
		/// <summary>
		/// An estimate of the current speed
		/// </summary>
		Instantaneous,
	}
}
