namespace Fantasy.EventBus
{
    /// <summary>
    /// Abstract interface of event pusher, which typically is an event store behind it.
    /// </summary>
    public interface IEventPusher
    {
        /// <summary>
        /// Push event
        /// </summary>
        /// <param name="event">Event be pushed</param>
        void PushEvent(Event @event);
    }
}
