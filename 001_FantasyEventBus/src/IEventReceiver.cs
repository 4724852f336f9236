namespace Fantasy.EventBus
{
    /// <summary>
    /// Abstract interface of event receiver
    /// </summary>
    public interface IEventReceiver
    {
        /// <summary>
        /// Event receiver name
        /// </summary>
        string ReceiverName { get; }

        /// <summary>
        /// Event processing method
        /// </summary>
        /// <param name="event"></param>
        void ProcessReceivedEvent(Event @event);
    }
}
