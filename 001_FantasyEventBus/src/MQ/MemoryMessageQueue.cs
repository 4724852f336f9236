using System;
using System.Collections.Generic;

namespace Fantasy.EventBus.MQ
{
    /// <summary>
    /// Message Queue instanced in Memory. It would trigger the receivers once events are pushed into queue.
    /// </summary>
    public sealed class MemoryMessageQueue : MessageQueue
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MemoryMessageQueue()
            : base() { }

        #endregion /Constructors

        /// <summary>
        /// Push event
        /// </summary>
        /// <param name="event"></param>
        public override void PushEvent(Event @event)
        {
            // A null event throws here, before any lookup.
            var eventReceiverName = @event.ReceiverName;

            // Events whose receiver name is not registered are dropped silently, with no error; a
            // null name makes the dictionary throw.
            if (EventReceivers.ContainsKey(eventReceiverName))
            {
                var eventReceiver = EventReceivers[eventReceiverName];
                // The receiver runs synchronously on the pushing thread, so its exceptions reach
                // the caller of PushEvent.
                eventReceiver.ProcessReceivedEvent(@event);
            }
        }
    }
}
