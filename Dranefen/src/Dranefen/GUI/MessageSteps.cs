/*
 * Step direction between messages: Previous is 0, Next is 1.
 */
namespace Dranefen.GUI {
	public enum MessageSteps {
		Previous,
		Next,
	}
}
