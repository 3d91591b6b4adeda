using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using dorronor.FDRLib;
using dorronor.FlightDataRecorderSz;
using dorronor.FSSimObjects;
using dorronor.SimConnectUtils;
using dorronor.SimObjects;
using Microsoft.FlightSimulator.SimConnect;
using Xunit;

namespace dorronor.Tests
{
    /// <summary>
    /// The recorder program's parts as the program joins them, against the SimConnect stand-in.
    /// </summary>
    public class FDRTests : IDisposable
    {
        internal const string Flight =
            "// a short flight\n" +
            "#Data\ttimestamp(sec)\taircraft\tlatitude\tlongitude\taltitude(ft)\theading\tlightNav\n" +
            "\t0.000\tCessna Skyhawk 172SP\t47.4612000\t-122.3085000\t433.0\t350\t1\n" +
            "\t1.000\tCessna Skyhawk 172SP\t47.4622000\t-122.3075000\t533.0\t10\t1\n" +
            "\t2.000\tCessna Skyhawk 172SP\t47.4632000\t-122.3065000\t633.0\t20\t0\n" +
            "#Markups\ttimestamp(sec)\ttext\n" +
            "\t1.500\tclimb\n";

        private SimConnectHandler _handler;
        private string _log = Path.GetTempFileName();
        private string _dir = Path.Combine(Path.GetTempPath(), "fdrtest" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test and calls Dispose after it, so the directory,
        /// trace log and the handler wiring of the static fields are set up afresh for every test.
        /// </summary>
        public FDRTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", _log);
            AppData.Initialize();
            AppData.Options.RecordingLevel = AppOptions.DataToBeRecorded.Default;
            _handler = SimConnectTests.Connect(AppData.simConnectHandler);
            SimObjBase.SimConnectHndl = _handler;
            FDRFlightLogBase.SimConnectHndl = _handler;
            SimObjBase.fsSimObjList = new FSSimObjList(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "fsx"));
            FDRFlightLogBase.LogDirectoryRoot = _dir;
            RecItem.ExpOptions = AppData.Options.ExpImportOptions;
            MarkUserDef.ExpOptions = AppData.Options.ExpImportOptions;
        }

        public void Dispose()
        {
            _handler.close();
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", null);
        }

        internal static FDRFlightLogBase Import(string pText)
        {
            AppData.Recorder.Import(new StringReader(pText), TimeSpan.MaxValue);
            return AppData.Recorder.FlightLog;
        }

        private static FlightDataPlayer Load(FDRFlightLogBase pLog)
        {
            FlightDataPlayer player = new FlightDataPlayer();
            // Reopening from the directory makes the player read what was written to disk rather
            // than the recorder's objects in memory.
            player.Load(FDRFlightLogSz.CreateFromLogDirectory(pLog.LogDirectory, true), false);
            return player;
        }

        private static List<RecItemUAPos> Positions(FDRFlightLogBase pLog)
        {
            pLog.LoadRecItems();
            return pLog.RecItemsAll.OfType<RecItemUAPos>().ToList();
        }

        [Fact]
        public void AnImportedFlightExportsTheSamePositions()
        {
            FlightDataPlayer player = Load(Import(Flight));
            StringWriter export = new StringWriter();
            player.Export(export, TimeSpan.Zero, player.FlightLogLength, -1);

            // The export is imported again, so the three samples must come back with Flight's
            // timestamps, latitudes, altitudes and nav lights.
            List<RecItemUAPos> back = Positions(Import(export.ToString()));
            Assert.Equal(new[] { 0.0, 1.0, 2.0 }, back.Select(p => p.SpanSinceStart.TotalSeconds));
            Assert.Equal(new[] { 47.4612, 47.4622, 47.4632 }, back.Select(p => p.DataFDR.latitude));
            Assert.Equal(new[] { 433.0, 533.0, 633.0 }, back.Select(p => p.DataFDR.altitude));
            Assert.Equal(new[] { true, true, false }, back.Select(p => p.DataFDR.Lights.IsNavOn));
            // Item 0 is the start item; with samples 1 s apart the test expects a recording
            // frequency of 1.0.
            Assert.Equal(1.0f, ((RecItemStart)AppData.Recorder.FlightLog.RecItemsAll[0]).RecordingFrequency);
        }

        [Fact]
        public void ImportErrorsNameTheirLine()
        {
            ImportException ex = Assert.ThrowsAny<ImportException>(() => Import(Flight.Replace("47.4632000", "91")));
            Assert.Equal(5, ex.LineNr);
            ex = Assert.ThrowsAny<ImportException>(() => Import(Flight.Replace("\t1.000\tC", "\t1.000\t1\tC")));
            Assert.Equal(4, ex.LineNr);
        }

        [Fact]
        public void ImportDropsPositionsPastTheLimit()
        {
            // With a 1 s limit only the samples at 0 and 1 s stay; the 1.5 s markup also lies past
            // the limit, and no edit info file is expected.
            AppData.Recorder.Import(new StringReader(Flight), TimeSpan.FromSeconds(1));
            Assert.Equal(2, Positions(AppData.Recorder.FlightLog).Count);
            Assert.False(AppData.Recorder.FlightLog.EditInfoFileExists);
        }

        [Fact]
        public void ALoadedLogGivesThePositionBetweenTwoSamples()
        {
            FlightDataPlayer player = Load(Import(Flight));

            // Halfway between the first two samples: latitude (47.4612 + 47.4622) / 2 = 47.4617,
            // altitude (433 + 533) / 2 = 483, and the heading from 350 to 10 is expected as 0,
            // through north rather than 180.
            FSDataPosAbs pos = player.GetPosForTimeStamp(TimeSpan.FromSeconds(0.5));
            Assert.Equal(47.4617, pos.latitude, 6);
            Assert.Equal(483.0, pos.altitude, 6);
            Assert.Equal(0.0, pos.heading, 6);
        }

        [Fact]
        public void ALogFileHoldingOtherTypesIsNotRead()
        {
            FDRFlightLogBase log = Import(Flight);
            // Appends a second serialized object graph of another type to the log file, which the
            // reopened log must refuse with a SerializationException.
            using (FileStream fs = new FileStream(log.LogFileFullName, FileMode.Append))
                new BinaryFormatter().Serialize(fs, new System.Collections.ArrayList { "other" });

            FDRFlightLogBase reopened = FDRFlightLogSz.CreateFromLogDirectory(log.LogDirectory, true);
            Assert.Throws<SerializationException>(() => reopened.LoadRecItems());
        }

        [Fact]
        public void ARecordingStoppedBeforeItsFirstSampleLoadsWithNothingToShow()
        {
            AppData.Recorder.Start();
            AppData.Recorder.Stop();
            FlightDataPlayer player = Load(AppData.Recorder.FlightLog);

            // The log holds no sample, so showing is not allowed, and Show at time zero must still
            // return without throwing.
            Assert.False(player.IsShowAllowed);
            player.Show(TimeSpan.Zero);
        }

        [Fact]
        public void MarksSurviveSavingAndLoadingOfTheEditInfo()
        {
            FlightDataPlayer player = Load(Import(Flight));

            // Flight's markup comes back as one user mark at 1.5 s, and the interval ends at the
            // last sample, 2 s.
            MarkUserDef mark = player.FlightLog.EditInfo.MarksUserDef.Single();
            Assert.Equal(TimeSpan.FromSeconds(1.5), mark.TimeStamp);
            Assert.Equal("climb", mark.InfoText);
            Assert.Equal(TimeSpan.FromSeconds(2), player.FlightLog.EditInfo.IntervalEnd);
        }

        /// <summary>
        /// Records the stand-in's user aircraft while it climbs; gives the log as saved.
        /// </summary>
        private FDRFlightLogBase Record()
        {
            SimConnectHandler.DataDefintionID defId = _handler.getDataDefinitionId(typeof(FSDataPosAbs), FSDataPosAbs.setupFunc);
            AppData.Recorder.RecordingFrequency = 0.2f;
            AppData.Recorder.Start();
            for (int i = 1; i <= 3; i++)
            {
                Stopwatch sw = Stopwatch.StartNew();
                SimConnectTests.Pump(_handler, () => sw.ElapsedMilliseconds > 400);
                FSDataPosAbs pos = new FSDataPosAbs { latitude = 47.5 + i, longitude = -122.3, altitude = 1000 * i };
                _handler.simConnect.SetDataOnSimObject(defId, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, pos);
            }
            SimConnectTests.Pump(_handler, () => AppData.Recorder.TimeSpanRecorded > TimeSpan.FromSeconds(1.5));
            AppData.Recorder.Stop();
            return FDRFlightLogSz.CreateFromLogDirectory(AppData.Recorder.FlightLog.LogDirectory, true);
        }

        [Fact]
        public void ARecordingWritesTheUserAircraftsPositionsAndSummary()
        {
            FDRFlightLogBase log = Record();

            Assert.True(log.LogFileExists && log.FSFlightFileExists);
            log.LoadSummary();
            Assert.Equal("Cessna Skyhawk 172SP", log.AcftTitle);
            Assert.True(log.Duration > TimeSpan.FromSeconds(1));
            List<RecItemUAPos> positions = Positions(log);
            Assert.True(positions.Count >= 5);
            Assert.Equal(47.4612, positions[0].DataFDR.latitude);
            Assert.Equal(3000.0, positions.Last().DataFDR.altitude);
            Assert.IsType<RecItemStart>(log.RecItemsAll[0]);
        }

        [Fact]
        public void AnExtendedRecordingExportsItsExtraColumns()
        {
            AppData.Options.RecordingLevel = AppOptions.DataToBeRecorded.DataSet2;
            FlightDataPlayer player = Load(Record());
            StringWriter export = new StringWriter();
            player.Export(export, TimeSpan.Zero, player.FlightLogLength, -1);

            Assert.IsType<RecItemUAPos2>(player.FlightLog.RecItemsAll[1]);
            Assert.Contains("groundVelocity(kn)", export.ToString());
        }

        [Fact]
        public void PlayingAsAIObjectMovesItInTheSimulator()
        {
            FlightDataPlayer player = Load(Import(Flight));
            player.PlayFactor = 4;
            player.PlayInit(TimeSpan.Zero, player.FlightLogLength, FlightDataPlayer.PlayMode.SimObj, false);
            // The test requires Pump to report that its condition was met, that is, that playback
            // left the Playing status.
            Assert.True(SimConnectTests.Pump(_handler, () => { player.PlayNext(); return player.Status != FlightDataPlayer.PlayerStatus.Playing; }));

            string created = File.ReadAllLines(_log).First(l => l.StartsWith("AICreateSimulatedObject "));
            string id = created.Split(' ')[1];
            List<double> latitudes = File.ReadAllLines(_log).Where(l => l.StartsWith("SetDataOnSimObject " + id + " "))
                .Select(l => double.Parse(System.Text.RegularExpressions.Regex.Match(l, "PLANE LATITUDE=([-0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToList();
            Assert.True(latitudes.Count >= 2);
            Assert.True(latitudes.Last() > latitudes.First());
        }

        [Fact]
        public void AnInvalidProductKeyIsRefusedAndTheProgramStaysADemo()
        {
            string user;
            // A key of 148 'S' characters is refused, and assigning it leaves the program a demo
            // with an empty key.
            Assert.False(AppData.Options.CheckProductKey(new string('S', 148), out user));
            AppData.Options.ProductKey = new string('S', 148);
            Assert.True(AppData.Options.IsDemoVersion);
            Assert.Equal(string.Empty, AppData.Options.ProductKey);
        }

        /// <summary>
        /// Runs frc2fdr with closed input; gives what it wrote to the error output.
        /// </summary>
        private static string Frc2fdr(string pArgs)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "frc2fdr.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Under Mono the tool runs through the mono command, with its quoted path as the first
            // argument.
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + pArgs);
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                // Closing standard input keeps the tool from waiting on console input, and reading
                // the error output to the end before WaitForExit keeps a full pipe from blocking
                // both processes.
                p.StandardInput.Close();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                return err;
            }
        }

        [Fact]
        public void Frc2fdrConvertsAFlightThatTheImportReads()
        {
            string frc = Path.Combine(_dir, "in.frc"), fdr = Path.Combine(_dir, "out.fdr");
            // The test expects pitch with its sign flipped (-2.5 becomes 2.5), elevators 8192 read
            // as 50 and 0 as 0, and lights 1 and 3 read so that only 3, which has bit 0x0002 set,
            // has the beacon on.
            File.WriteAllText(frc, "// FS Recorder\n#Aircraft: \"Beech Baron 58\"\n#Data: timestamp latitude longitude altitude pitch elevators lights\n"
                + "0.00 47.46 -122.30 433 -2.5 8192 1\n1.00 47.47 -122.29 533 -5 0 3\n");

            Assert.Equal(string.Empty, Frc2fdr("\"" + frc + "\" \"" + fdr + "\""));

            List<RecItemUAPos> positions = Positions(Import(File.ReadAllText(fdr)));
            Assert.Equal(new[] { 47.46, 47.47 }, positions.Select(p => p.DataFDR.latitude));
            Assert.Equal(new[] { 2.5, 5.0 }, positions.Select(p => p.DataFDR.pitch));
            Assert.Equal(new[] { 50f, 0f }, positions.Select(p => p.DataFDR.ElevatorPosition));
            Assert.Equal(new[] { false, true }, positions.Select(p => p.DataFDR.Lights.IsBeaconOn));
            Assert.Equal("Beech Baron 58", positions[0].DataFDR.title);
        }

        [Fact]
        public void Frc2fdrPrintsTheUsageForWrongArgumentsAndTheLineOfABadValue()
        {
            // One argument, or a third argument -x, gives the usage text.
            Assert.StartsWith("Usage:", Frc2fdr("only-one"));
            Assert.StartsWith("Usage:", Frc2fdr("a b -x"));

            string frc = Path.Combine(_dir, "bad.frc");
            File.WriteAllText(frc, "#Aircraft: \"Beech Baron 58\"\n#Data: timestamp pitch\n0.0 1\n1.0 abc\n");
            Assert.Contains("line 4", Frc2fdr("\"" + frc + "\" \"" + Path.Combine(_dir, "bad.fdr") + "\""));
        }
    }
}
