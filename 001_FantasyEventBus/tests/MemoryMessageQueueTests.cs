/*
 * Pins down MemoryMessageQueue's routing rules with RecordingReceiver. Events go to the receiver
 * registered under exactly the event's ReceiverName, and a later registration under the same name
 * takes over. Registering null throws, and a receiver's exception comes back out of PushEvent.
 */
using System;
using System.Collections.Generic;
using Fantasy.EventBus.MQ;
using Xunit;

namespace Fantasy.EventBus.Tests
{
    public class MemoryMessageQueueTests
    {
        /// <summary>
        /// Records each delivered event in order, or throws ToThrow instead when it is set, so one
        /// type serves both the delivery and the failure tests.
        /// </summary>
        private sealed class RecordingReceiver : IEventReceiver
        {
            public RecordingReceiver(string name) { ReceiverName = name; }

            public string ReceiverName { get; }

            public List<Event> Received { get; } = new List<Event>();

            public Exception ToThrow { get; set; }

            public void ProcessReceivedEvent(Event @event)
            {
                if (ToThrow != null)
                    throw ToThrow;
                Received.Add(@event);
            }
        }

        [Fact]
        public void PushedEventReachesReceiverRegisteredUnderItsName()
        {
            var queue = new MemoryMessageQueue();
            var receiver = new RecordingReceiver("orders");
            queue.RegisterEventReceiver(receiver);

            var pushed = new Event { PusherName = "shop", ReceiverName = "orders", Action = "placed", Content = 7 };
            queue.PushEvent(pushed);

            // Assert.Single yields the sole recorded event, and Assert.Same then requires that
            // very instance, so the queue hands over the pushed object rather than a copy.
            Assert.Same(pushed, Assert.Single(receiver.Received));
        }

        [Fact]
        public void EventForUnknownNameIsDropped()
        {
            var queue = new MemoryMessageQueue();
            var receiver = new RecordingReceiver("orders");
            queue.RegisterEventReceiver(receiver);

            // "Orders" differs from the registered "orders" only in case, so this shows that names
            // are matched case-sensitively.
            queue.PushEvent(new Event { ReceiverName = "Orders" });

            Assert.Empty(receiver.Received);
        }

        [Fact]
        public void SecondRegistrationUnderANameReplacesTheFirst()
        {
            var queue = new MemoryMessageQueue();
            var first = new RecordingReceiver("orders");
            var second = new RecordingReceiver("orders");
            queue.RegisterEventReceiver(first);
            queue.RegisterEventReceiver(second);

            queue.PushEvent(new Event { ReceiverName = "orders" });

            Assert.Empty(first.Received);
            Assert.Single(second.Received);
        }

        [Fact]
        public void NullReceiverIsRefused()
        {
            var queue = new MemoryMessageQueue();

            Assert.Throws<ArgumentNullException>(() => queue.RegisterEventReceiver(null));
        }

        [Fact]
        public void ReceiverExceptionReachesThePusher()
        {
            var queue = new MemoryMessageQueue();
            var failure = new InvalidOperationException("boom");
            queue.RegisterEventReceiver(new RecordingReceiver("orders") { ToThrow = failure });

            var thrown = Assert.Throws<InvalidOperationException>(() => queue.PushEvent(new Event { ReceiverName = "orders" }));
            // Getting back the same instance means PushEvent neither wraps nor replaces the
            // receiver's exception.
            Assert.Same(failure, thrown);
        }
    }
}
