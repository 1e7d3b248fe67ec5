using System;
using System.Collections;
using System.Collections.Generic;

using Dranefen.General;

namespace Dranefen.GUI
{
	/// <summary>
	/// List of items updated together once no item was added for a while.
	/// </summary>
	/// <typeparam name="T">Type of items.</typeparam>
	public class OnIdleUpdateList<T>:IEnumerable<T>
	{
		#region .Variables.
		private List<T> items=new List<T>();                                            // Items waiting for update.
		private OnIdleCommand command=null;                                             // Idle timer.
		#endregion

		#region .Events.
		/// <summary>
		/// Occurs when the items are to be updated; they leave the list afterwards.
		/// </summary>
		public event EventHandler Updated;
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates list.
		/// </summary>
		public OnIdleUpdateList()
		{
			command=new OnIdleCommand(100);
			command.Idle+=new EventHandler(command_Idle);
		}
		#endregion

		#region .Methods.
		// Update items.
		private void command_Idle(object sender,EventArgs e)
		{
			T[] updated;
			lock(items)updated=items.ToArray();

			if(Updated!=null)Updated(this,EventArgs.Empty);

			lock(items)
				foreach(T item in updated)
					items.Remove(item);
		}

		/// <summary>
		/// Gets whether item waits for update.
		/// </summary>
		public bool Contains(T item)
		{
			lock(items)return items.Contains(item);
		}

		/// <summary>
		/// Adds item for update in idle time.
		/// </summary>
		public void Add(T item)
		{
			lock(items)items.Add(item);
			command.Touch();
		}

		/// <summary>
		/// Drops waiting items.
		/// </summary>
		public void Cancel()
		{
			command.Stop();
			lock(items)items.Clear();
		}

		/// <summary>
		/// Enumerates a copy of the waiting items.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			lock(items)return new List<T>(items).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
