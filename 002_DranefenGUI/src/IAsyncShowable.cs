namespace Dranefen.GUI {
	/// <summary>
	/// Pairs an invoke-required check with a show call that takes an owner window.
	/// </summary>
	internal interface IAsyncShowable {
		bool AsyncInvokeRequired { get; }

		void ShowAsync(System.Windows.Forms.IWin32Window owner);
	}
}
