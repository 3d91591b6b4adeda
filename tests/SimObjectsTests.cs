/*
 * Tests the simulator object layer on top of a connected SimConnectHandler. The constructor names
 * the call log before connecting and hands the handler to SimObjBase, so every object created in a
 * test uses it. Calls reads back the simulator calls of one kind from that log, which lets tests
 * check insertions, removals and events sent. The tests cover populations, monitoring of the user
 * aircraft, light switching, the aircraft title list and reordering of population rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using dorronor.FSPopulateUtils;
using dorronor.FSSimObjects;
using dorronor.SimConnectUtils;
using dorronor.SimObjects;
using Xunit;

namespace dorronor.Tests
{
    public class SimObjectsTests : IDisposable
    {
        private SimConnectHandler _handler;
        private string _log = Path.GetTempFileName();

        public SimObjectsTests()
        {
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", _log);
            _handler = SimConnectTests.Connect();
            // SimObjBase.SimConnectHndl is static, so it is reset to each test's own handler.
            SimObjBase.SimConnectHndl = _handler;
        }

        public void Dispose()
        {
            _handler.close();
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", null);
        }

        private string[] Calls(string pCall)
        {
            // The trailing space keeps a call name from matching longer names that start with it.
            return File.ReadAllLines(_log).Where(l => l.StartsWith(pCall + " ")).ToArray();
        }

        [Fact]
        public void APopulationInsertsItsObjectsAndClearDeletesThem()
        {
            FSPopulation population = new FSPopulation("test");
            SimObjCreaAlt obj = new SimObjCreaAlt("Beech Baron 58", 47.5, -122.3, 90, 0, 0, 3000, false);
            population.AddSimObj(obj);
            // Adding an object to a population does not insert it; only setting CreateInFS does.
            Assert.Equal(SimObjBase.Status.NotInserted, obj.status);

            population.CreateInFS = true;
            Assert.True(SimConnectTests.Pump(_handler, () => obj.status == SimObjBase.Status.Inserted));
            uint id = obj.objId.Value;

            SimObjCreaAlt other = new SimObjCreaAlt("Boeing 737-800", 47.6, -122.3, 0, 0, 0, 5000, false);
            // Replacing puts the new object at the old one's index, removes the old one from the
            // simulator and inserts the new one.
            population.ReplaceSimObject(obj, other);
            Assert.Same(other, population[0]);
            Assert.Equal(SimObjBase.Status.NotInserted, obj.status);
            Assert.True(SimConnectTests.Pump(_handler, () => other.status == SimObjBase.Status.Inserted));
            uint otherId = other.objId.Value;

            population.Clear();
            Assert.Equal(0, population.Count);
            // Each removal line is the call, the id and a space; the first line comes from the
            // replacement, the second from Clear.
            Assert.Equal(new[] { "AIRemoveObject " + id + " ", "AIRemoveObject " + otherId + " " }, Calls("AIRemoveObject"));
        }

        [Fact]
        public void MonitoringTheUserAircraftDeliversItsDataUntilStopped()
        {
            SimObjUAStatus acft = new SimObjUAStatus();
            int packets = 0;
            // An empty PropertyName marks a whole new data packet, so only those are counted.
            acft.PropertyChanged += (s, e) => { if (e.PropertyName == "") packets++; };
            acft.monitorPos(0, false);

            Assert.True(SimConnectTests.Pump(_handler, () => packets >= 2));
            Assert.Equal(SimObjBase.Status.Inserted, acft.status);
            Assert.Equal("Cessna Skyhawk 172SP", acft.title);

            acft.stopMonitorPos();
            // The first pass handles packets already queued; after 200 ms a second pass must bring
            // none.
            _handler.receiveMessage(SimConnectHandler.WM_USER_SIMCONNECT);
            int stopped = packets;
            System.Threading.Thread.Sleep(200);
            _handler.receiveMessage(SimConnectHandler.WM_USER_SIMCONNECT);
            Assert.Equal(stopped, packets);
        }

        [Fact]
        public void SyncWithFSTogglesOnlyTheLightsThatDiffer()
        {
            FSLightState before = new FSLightState();
            before.IsNavOn = true;
            before.IsLandingOn = true;
            FSLightState now = before;
            now.IsLandingOn = false;
            now.IsStrobeOn = true;

            now.SyncWithFS(_handler, 0, before);

            // Nav lights are on in both states and send nothing; landing lights go off and strobes
            // come on, so exactly those two toggles are sent, read from the third token of each
            // event line.
            Assert.Equal(new[] { "LANDING_LIGHTS_TOGGLE", "STROBES_TOGGLE" },
                Calls("TransmitClientEvent").Select(l => l.Split(' ')[2]).ToArray());
        }

        [Fact]
        public void FSSimObjListReadsTheTitlesOfTheInstalledAircraft()
        {
            string fsx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "fsx");
            FSSimObjList list = new FSSimObjList(fsx);

            // Titles match without regard to case; the sim= entry is not a title, and a null key
            // gives false.
            Assert.True(list.ContainsKey("Cessna Skyhawk 172SP"));
            Assert.True(list.ContainsKey("beech baron 58"));
            Assert.False(list.ContainsKey("sim=Cessna172SP"));
            Assert.False(list.ContainsKey(null));
        }

        [Fact]
        public void LfdNrMovesAnObjectAndRefusesAPositionOutOfRange()
        {
            List<SimObjCrea> list = new List<SimObjCrea>();
            for (int i = 0; i < 3; i++)
                list.Add(new SimObjCreaAlt("Beech Baron 58", i, 0, 0, 0, 0, 0, false));
            FSPopulationObj row = new FSPopulationObj(list, list[2]);

            // LfdNr counts from 1: setting it to 1 moves list[2] to the front without changing the
            // count.
            row.LfdNr = 1;
            Assert.Same(row.SimObj, list[0]);
            Assert.Equal(3, list.Count);
            // With three objects, 0 and 4 are rejected and the row keeps position 1.
            Assert.Throws<ArgumentOutOfRangeException>(() => row.LfdNr = 4);
            Assert.Throws<ArgumentOutOfRangeException>(() => row.LfdNr = 0);
            Assert.Equal(1, row.LfdNr);
        }
    }
}
