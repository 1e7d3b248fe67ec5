/*
 * Internal message box contract: reports whether asynchronous invocation is needed, and shows
 * modally over an owner.
 */
namespace Dranefen.GUI {
	internal interface IMessageBoxForm {
		bool AsyncInvokeRequired { get; }

		void ShowModal(System.Windows.Forms.IWin32Window owner);
	}
}
