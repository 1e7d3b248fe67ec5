/*
 * Declares what an application host offers the rest of the program: the active panel, a basket of
 * image filenames with counts, selection, adding, removing and clearing, an extra details area and
 * the preferences panel, plus events for panel and basket changes.
 */
using System;

namespace Dranefen.General
{
	public interface IApplicationHost
	{
		event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged;

		event EventHandler BasketChanged;

		string CurrentBasketFile { get; }

		int BasketImagesCount { get; }

		int BasketSelectionCount { get; }

		// Basket Support
		string[] GetFilenamesFromBasket();
		string[] GetSelectedFilenamesFromBasket();
		void UpdateBasketFile(string filename);

		bool AddImageToBasket(string path);
		void RemoveCurrentImageFromBasket();
		void RemoveSelectionFromBasket();

		void RepositionBasketImages();
		void ClearBasket();

		void UpdateExtraDetails(string caption, string content);
		void UpdateExtraDetails(string imagePath);

		void LaunchPreferencesPanel();

		BaseApplicationPanel ActivePanel
		{
			get;
		}
	}
}
