using System;
using System.Collections.Generic;
using Easy.MessageHub;
using Xunit;

namespace K12SmartLessonIClicker.Stubs.Tests
{
    public class MessageHubTests
    {
        private class PageEvent { }
        private class OpenPageEvent : PageEvent { }

        [Fact]
        public void PublishReachesMatchingSubscribersWhileOneFailsAndOthersSubscribeOrUnsubscribe()
        {
            var hub = MessageHub.Instance;
            var received = new List<string>();
            var late = Guid.Empty;
            var closing = Guid.Empty;
            // As a page opened by a handler subscribes in its Load, and a closing page unsubscribes.
            var failing = hub.Subscribe<PageEvent>(m => { throw new InvalidOperationException(); });
            var opening = hub.Subscribe<OpenPageEvent>(m =>
            {
                received.Add("open");
                if (late == Guid.Empty) late = hub.Subscribe<OpenPageEvent>(x => received.Add("late"));
                hub.Unsubscribe(closing);
            });
            closing = hub.Subscribe<PageEvent>(m => received.Add("closing"));
            var other = hub.Subscribe<string>(m => received.Add("string"));

            hub.Publish(new OpenPageEvent());
            Assert.Contains("open", received);
            Assert.DoesNotContain("string", received);
            Assert.True(hub.IsSubscribed(late));
            Assert.False(hub.IsSubscribed(closing));

            received.Clear();
            hub.Publish(new OpenPageEvent());
            Assert.Equal(new[] { "open", "late" }, received);

            foreach (var token in new[] { failing, opening, late, other }) hub.Unsubscribe(token);
        }
    }
}
