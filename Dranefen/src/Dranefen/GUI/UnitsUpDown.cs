using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// An up-down box for lengths given in Units.
	/// </summary>
	public class UnitsUpDown : NumericUpDown
	{
		/// <summary>
		/// How many of each unit make one inch (unknwon counts as inches).
		/// </summary>
		private static readonly double[] s_UnitsPerInch = { 1.0, 1.0, 2.54, 25.4, 72.0, 6.0 };

		/// <summary>
		/// Returns the number that a length in "from" units is multiplied by to give it in "to" units,
		/// e.g. 2.54 from inches to cm.
		/// </summary>
		public static double GetConvertionRate(Units from, Units to)
		{
			return s_UnitsPerInch[(int)to] / s_UnitsPerInch[(int)from];
		}
	}
}
