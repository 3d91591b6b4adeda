/*
 * Tests the SimConnectHandler: connecting through a SimConnector background worker, subscribing to
 * system events, defining data and requesting it. Pump is the message loop the other test classes
 * use as well; it feeds the handler's messages and the form messages until a condition holds.
 * Connect builds on Pump to return a connected handler. Each test closes its handler at the end.
 */
using System;
using System.Diagnostics;
using System.Threading;
using dorronor.SimConnectUtils;
using dorronor.Utils;
using Microsoft.FlightSimulator.SimConnect;
using Xunit;

namespace dorronor.Tests
{
    public class SimConnectTests
    {
        /// <summary>
        /// Handles the handler's messages until the condition holds (at most five seconds).
        /// </summary>
        internal static bool Pump(SimConnectHandler pHandler, Func<bool> pUntil)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Every 10 ms, receiveMessage handles the handler's messages and DoEvents runs window
            // messages, including the background worker's completion.
            while (!pUntil() && sw.ElapsedMilliseconds < 5000)
            {
                pHandler.receiveMessage(SimConnectHandler.WM_USER_SIMCONNECT);
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is checked once more, so one that became true during the last pass
            // still counts.
            return pUntil();
        }

        internal static SimConnectHandler Connect(SimConnectHandler h = null)
        {
            // A handler passed in is connected; otherwise a new one is made.
            h = h ?? new SimConnectHandler();
            SimConnector connector = new SimConnector();
            connector.RunWorkerAsync(new SimConnectionData("tests", IntPtr.Zero, h, 3, 10));
            // Waits at most five seconds and returns the handler even if it never connected;
            // callers find out only through later failures.
            Pump(h, () => h.status == SimConnectHandler.Status.ConnectionEstablished);
            return h;
        }

        [Fact]
        public void ConnectingEstablishesTheConnectionAndAnnouncesIt()
        {
            SimConnectHandler h = new SimConnectHandler();
            int changes = 0;
            h.StatusChanged += (s, e) => changes++;
            Assert.Equal(SimConnectHandler.Status.ConnectionClosed, h.status);

            new SimConnector().RunWorkerAsync(new SimConnectionData("tests", IntPtr.Zero, h, 3, 10));

            Assert.True(Pump(h, () => h.status == SimConnectHandler.Status.ConnectionEstablished));
            // Connecting raises StatusChanged exactly once.
            Assert.Equal(1, changes);
            h.close();
            Assert.Equal(SimConnectHandler.Status.ConnectionClosed, h.status);
        }

        [Fact]
        public void EachSimStartSubscriberHearsThatTheSimulationRuns()
        {
            SimConnectHandler h = Connect();
            bool? running1 = null, running2 = null;
            h.subscribeToSystemEvent(SimConnectHandler.FSEventIdBool.SimStart, (s, e) => running1 = e.value);
            // Both subscribers to the same event must be called.
            h.subscribeToSystemEvent(SimConnectHandler.FSEventIdBool.SimStart, (s, e) => running2 = e.value);

            Assert.True(Pump(h, () => running1.HasValue && running2.HasValue));
            Assert.True(running1.Value && running2.Value);
            h.close();
        }

        [Fact]
        public void FrameSubscribersAreCalledEachFrameUntilTheyUnsubscribeWithANewDelegate()
        {
            SimConnectHandler h = Connect();
            int frames = 0;
            EventHandler<EventArgsFSFrame> handler = (s, e) => frames++;
            h.subscribeToSystemEvent(SimConnectHandler.FSEventIdFrame.FiveSecs, new EventHandler<EventArgsFSFrame>(handler));
            Assert.True(Pump(h, () => frames >= 3));

            // A new EventHandler wrapping the same delegate equals the one subscribed, since
            // delegate equality compares target and method, so removal by equality succeeds.
            h.unsubscribeFromSystemEvent(SimConnectHandler.FSEventIdFrame.FiveSecs, new EventHandler<EventArgsFSFrame>(handler));
            // The first pass handles frames already queued; after 200 ms a second pass must add
            // none.
            h.receiveMessage(SimConnectHandler.WM_USER_SIMCONNECT);
            int after = frames;
            Thread.Sleep(200);
            h.receiveMessage(SimConnectHandler.WM_USER_SIMCONNECT);
            Assert.Equal(after, frames);
            h.close();
        }

        [Fact]
        public void APositionWrittenToTheUserAircraftComesBackFromADataRequest()
        {
            SimConnectHandler h = Connect();
            FSDataPosAbs pos = new FSDataPosAbs { latitude = 48.1, longitude = 11.5, altitude = 1500, pitch = -2, bank = 5, heading = 270 };
            SimConnectHandler.DataDefintionID defAbs = h.getDataDefinitionId(typeof(FSDataPosAbs), FSDataPosAbs.setupFunc);
            // The second lookup for the same type must return the first id without calling its
            // setup function, which would throw.
            Assert.Equal(defAbs, h.getDataDefinitionId(typeof(FSDataPosAbs), (sc, id) => { throw new InvalidOperationException(); }));
            h.simConnect.SetDataOnSimObject(defAbs, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, pos);

            FSDataPosAll all = new FSDataPosAll();
            SimConnectHandler.DataDefintionID defAll = h.getDataDefinitionId(typeof(FSDataPosAll), all.setupDefintion);
            FSDataPosAll got = null;
            // A single (ONCE) request whose result arrives through the callback as an
            // FSDataPosAll.
            h.requestData(SimConnect.SIMCONNECT_OBJECT_ID_USER, defAll, SIMCONNECT_PERIOD.ONCE, 0, false, o => got = (FSDataPosAll)o);

            Assert.True(Pump(h, () => got != null));
            Assert.Equal(new[] { 48.1, 11.5, 1500, -2, 5, 270 }, new[] { got.latitude, got.longitude, got.altitude, got.pitch, got.bank, got.heading });
            // The title is filled by the request even though it was never written.
            Assert.False(string.IsNullOrEmpty(got.title));
            h.close();
        }
    }
}
