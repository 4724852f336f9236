/*
 * Registers ConsoleReceiver with an in-memory queue and pushes three events. The queue delivers
 * each event to the receiver whose ReceiverName equals the event's ReceiverName, so the first two
 * events are printed and the third finds no receiver.
 */
using System;
using Fantasy.EventBus;
using Fantasy.EventBus.MQ;

namespace Fantasy.EventBus.Example
{
    /// <summary>
    /// Prints every event it receives.
    /// </summary>
    internal sealed class ConsoleReceiver : IEventReceiver
    {
        public string ReceiverName => "console";

        public void ProcessReceivedEvent(Event @event)
        {
            // Content is an object, so 42 prints as "42"; the first event prints "console got
            // greet from example: hello".
            Console.WriteLine($"{ReceiverName} got {@event.Action} from {@event.PusherName}: {@event.Content}");
        }
    }

    internal static class Program
    {
        private static void Main()
        {
            var queue = new MemoryMessageQueue();
            queue.RegisterEventReceiver(new ConsoleReceiver());

            queue.PushEvent(new Event { PusherName = "example", ReceiverName = "console", Action = "greet", Content = "hello" });
            queue.PushEvent(new Event { PusherName = "example", ReceiverName = "console", Action = "count", Content = 42 });
            // Nobody is registered as "nobody", so this event is dropped.
            queue.PushEvent(new Event { PusherName = "example", ReceiverName = "nobody", Action = "lost", Content = "unseen" });
        }
    }
}
