using System;

namespace Dranefen.General
{
	/// <summary>Easing of animations.</summary>
	public static class Tween
	{
		public enum TweenType
		{
			None,
			Default,
			InOut
		}

		/// <summary>Eases a fraction from 0 to 1; InOut speeds up then slows down with the given power.</summary>
		public static float Ease(TweenType type, float fraction, int power)
		{
			if (type != TweenType.InOut)
				return fraction;
			if (fraction < 0.5f)
				return (float)Math.Pow(fraction * 2, power) / 2;
			return 1 - (float)Math.Pow((1 - fraction) * 2, power) / 2;
		}
	}
}
