using System.Linq;

namespace Fantasy.EventBus.MQ
{
    /// <summary>
    /// Message queue class, this would work as an event store and it provides methods
    /// to let other components push events into it.
    /// 
    /// Event store could be in memory or from an actual MQ
    /// </summary>
    public abstract class MessageQueue : EventBus
    {
        #region Constructors

        /// <summary>
        /// Constructor for message queue class
        /// </summary>
        public MessageQueue()
        {
        }

        #endregion /Constructors

        #region Public methods

        /// <summary>
        /// Push event
        /// </summary>
        /// <param name="event"></param>
        public abstract override void PushEvent(Event @event);

        #endregion /Public methods
    }
}
