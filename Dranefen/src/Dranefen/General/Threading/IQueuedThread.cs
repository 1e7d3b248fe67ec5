using System.Threading;

namespace Dranefen.General.Threading
{
	/// <summary>
	/// A custom implementation for a thread object in order
	/// to support the <c>IQueueProcessor</c> and <c>QueuedThreadContainer</c> classes
	/// </summary>
	public interface IQueuedThread
	{
		/// <summary>
		/// The thread instance used
		/// </summary>
		Thread Instance { get; }

		/// <summary>
		/// The current state of the thread
		/// in the processing queue
		/// </summary>
		QueuedThreadState State { get; }
	}
}
