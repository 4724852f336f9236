using System;

namespace Fantasy.EventBus
{
    /// <summary>
    /// Arguments passed to event handler when events arrive
    /// </summary>
    public class EventBusEventArgs : EventArgs
    {
        private Event _event;

        /// <summary>
        /// Constructor with event param
        /// </summary>
        /// <param name="event"></param>
        public EventBusEventArgs(Event @event)
        {
            // The event is stored as given, with no null check, so Event may be null.
            Event = @event;
        }

        /// <summary>
        /// Arrived event
        /// </summary>
        public Event Event
        {
            get
            {
                return _event;
            }

            // The private setter means the arrived event cannot be swapped after construction.
            private set
            {
                _event = value;
            }
        }
    }
}
