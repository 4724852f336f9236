using System;
using System.Collections.Generic;

namespace Fantasy.EventBus
{
    /// <summary>
    /// Event bus abstract class. 
    /// To implement actual tasks, implement IEventPusher and IEventReceiver interfaces
    /// </summary>
    public abstract class EventBus
    {
        /// <summary>
        /// Event receiver container
        /// </summary>
        private Dictionary<string, IEventReceiver> _eventReceivers;

        /// <summary>
        /// Register an event receiver
        /// </summary>
        /// <param name="eventReceiver"></param>
        public void RegisterEventReceiver(IEventReceiver eventReceiver)
        {
            if (eventReceiver == null)
            {
                throw new ArgumentNullException("Receiver object should not be null.");
            }
            var receiverName = eventReceiver.ReceiverName;
            // A second registration under an existing name replaces the earlier receiver, so each
            // name maps to exactly one receiver; the last registered wins.
            if (EventReceivers.ContainsKey(receiverName))
            {
                EventReceivers[receiverName] = eventReceiver;
            }
            else
            {
                // Names are compared ordinally and case-sensitively, the dictionary default; a
                // null ReceiverName makes Add throw ArgumentNullException.
                EventReceivers.Add(receiverName, eventReceiver);
            }
        }

        /// <summary>
        /// Push an event to the bus
        /// </summary>
        /// <param name="event"></param>
        public abstract void PushEvent(Event @event);

        /// <summary>
        /// Event receiver container with setter and getter
        /// </summary>
        protected Dictionary<string, IEventReceiver> EventReceivers
        {
            get
            {
                return _eventReceivers;
            }

            set
            {
                _eventReceivers = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public EventBus()
        {
            // The dictionary is created here so lookups never see null, but the protected setter
            // lets a subclass replace it, including with null.
            EventReceivers = new Dictionary<string, IEventReceiver>();
        }
    }
}
