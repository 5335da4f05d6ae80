/*
 * Checks how handlers added and removed through the DS5Lib event interfaces map onto the stub's
 * connection points. Each test attaches or detaches units on a StubApplication to raise events,
 * writes what the handlers hear into a shared list, and compares that list with the expected
 * order. The last test builds a provider directly over a container whose first FindConnectionPoint
 * fails. It shows that the failed add throws and that its handler is not kept.
 */
namespace DS5Lib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using DS5Stub;
    using Xunit;

    /// <summary>
    /// The rules of the event providers and sink helpers that the event jobs rest on. No test removes
    /// the last handler of a source: that ends in Marshal.ReleaseComObject, which needs Windows.
    /// </summary>
    public class EventProviderTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the server and heard start empty every
        /// time.
        /// </summary>
        private readonly StubApplication server = new StubApplication();

        private readonly List<string> heard = new List<string>();

        [Fact]
        public void RemovingOneOfTwoHandlersLeavesTheOtherCalled()
        {
            Application app = this.server;
            _IApplicationEvents_OnDS5AddedEventHandler first = () => this.heard.Add("first");
            app.OnDS5Added += first;
            app.OnDS5Added += () => this.heard.Add("second");

            app.OnDS5Added -= first;
            // Attach raises OnDS5Added, which only the second handler should still receive.
            this.server.Attach("A1");

            Assert.Equal(new[] { "second" }, this.heard);
        }

        [Fact]
        public void AHandlerAddedTwiceIsCalledOnceAfterOneRemove()
        {
            Application app = this.server;
            _IApplicationEvents_OnDS5AddedEventHandler handler = () => this.heard.Add("added");
            app.OnDS5Added += handler;
            app.OnDS5Added += handler;

            // One remove takes away one of the two registrations, so one call remains.
            app.OnDS5Added -= handler;
            this.server.Attach("A1");

            Assert.Equal(new[] { "added" }, this.heard);
        }

        [Fact]
        public void RemovingAHandlerNeverAddedDoesNothing()
        {
            Device unit = this.server.Attach("A1");
            _IDeviceEvents_ChangedEventHandler never = () => this.heard.Add("never");

            unit.Changed -= never;
            unit.Disconnected += () => this.heard.Add("disconnected");
            unit.Changed -= never;
            // A new lambda is a different delegate from any that was added, so this remove matches
            // nothing.
            unit.Disconnected -= () => this.heard.Add("other");
            this.server.Detach((StubDevice) unit);

            Assert.Equal(new[] { "disconnected" }, this.heard);
        }

        [Fact]
        public void AnEventWithNoHandlerOfItsKindIsDropped()
        {
            Application app = this.server;
            app.OnDS5Added += () => this.heard.Add("added");

            // Detach raises OnDS5Removed, which has no handler here, so only the event from Attach
            // is heard.
            this.server.Detach(this.server.Attach("A1"));

            Assert.Equal(new[] { "added" }, this.heard);
        }

        [Fact]
        public void AFailedConnectionMakesTheAddThrowAndTheNextAddRetries()
        {
            FailingOnce container = new FailingOnce(this.server.Attach("A1"));
            _IDeviceEvents_Event events = EventSource<_IDeviceEvents_Event>.CreateProvider(container);

            // The first add's FindConnectionPoint throws, and the COMException reaches the caller.
            // The second add looks again, so Calls ends at 2 and only the second handler hears
            // Detach.
            Assert.Throws<COMException>(() => events.Disconnected += () => this.heard.Add("lost"));
            events.Disconnected += () => this.heard.Add("disconnected");
            this.server.Detach(container.Unit);

            Assert.Equal(2, container.Calls);
            Assert.Equal(new[] { "disconnected" }, this.heard);
        }

        /// <summary>
        /// A container whose first FindConnectionPoint fails; later ones find the unit's.
        /// </summary>
        private sealed class FailingOnce : IConnectionPointContainer
        {
            internal FailingOnce(StubDevice unit)
            {
                this.Unit = unit;
            }

            internal StubDevice Unit { get; }

            internal int Calls { get; private set; }

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                // Calls counts every lookup; only the first, made while the count is still 0,
                // throws.
                if (this.Calls++ == 0)
                {
                    throw new COMException("no connection yet", unchecked((int) 0x80040200));
                }
                this.Unit.FindConnectionPoint(ref riid, out ppCP);
            }

            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
        }
    }
}
