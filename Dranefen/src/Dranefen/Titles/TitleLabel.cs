/*
 * Holds a title and display text formatted from it; ToString returns that text.
 */
namespace Dranefen.Titles
{
	internal sealed class TitleLabel
	{
		public string   Title;
		public string   DisplayText;



		public TitleLabel(string title, string titleWithExts)
		{
			this.Title = title;
			// title is format argument 0 and titleWithExts argument 1.
			this.DisplayText = string.Format(								StringDecoder.DecodeBase64Unicode("ewAwAH0AewAxAH0A")								,	title
																								, titleWithExts						);
		}

		public override string ToString()
		{
			return                 	DisplayText;
		}
	}
}
