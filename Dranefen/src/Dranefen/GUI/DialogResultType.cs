/*
 * Dialog answers, most with an "All" form; YesAndDontAskAgain and NoAndDontAskAgain share
 * YesToAll's and NoToAll's values.
 */
namespace Dranefen.GUI {
	public enum DialogResultType {
		None,
		OK,
		OKAll,
		Cancel,
		CancelAll,
		Abort,
		AbortAll,
		Retry,
		RetryAll,
		Ignore,
		IgnoreAll,
		Yes,
		YesToAll,
		No,
		NoToAll,
		YesAndDontAskAgain = YesToAll,
		NoAndDontAskAgain = NoToAll,
	}
}
