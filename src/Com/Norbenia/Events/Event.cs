using System;

namespace Com.Norbenia.Events
{
	public class Event : EventArgs
	{
		/// <summary>
		/// The constructor sets only EventType and leaves Target null.
		/// </summary>
		public Event(string eventType)
		{
			this.EventType = eventType;
		}


		#region IEvent members
		public string EventType;
		public EventDispatcher Target;
		#endregion

		/// <summary>
		/// Creates a copy of the Event object and sets the value of each property to match that of the original.
		/// </summary>
		public virtual Event clone()
		{
			return (Event)MemberwiseClone();
		}
	}
}
