using System;

namespace Fantasy.EventBus
{
    /// <summary>
    /// Plain carrier with no validation; every property starts null, and Content and Tag accept any
    /// object type.
    /// </summary>
    public class Event
    {
        /// <summary>
        /// Event pusher name
        /// </summary>
        public string PusherName { get; set; }
        /// <summary>
        /// EVent receiver name
        /// </summary>
        public string ReceiverName { get; set; }
        /// <summary>
        /// Action name
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// Event content
        /// </summary>
        public object Content { get; set; }
        /// <summary>
        /// For quickly query
        /// </summary>
        public object Tag { get; set; }
    }
}
