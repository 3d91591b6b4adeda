/*
 * Drives the program's main window the way a user does, with each test getting its own window that
 * is shown, connected through SimConnect and holding a loaded flight. The constructor's steps must
 * run in order: create the output folder and name the call log, initialise the application, set
 * the output folder, set up and show the form while closing the product key dialog, wait for the
 * record button, then load the flight. Field and Click reach the private controls declared on the
 * form's base type through reflection. Answering closes the modal dialogs that a click opens, and
 * OnScreen captures pixels for comparisons. Dispose closes the connection shared through AppData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dorronor.FDRLib;
using dorronor.FlightDataRecorderSz;
using dorronor.UI;
using Xunit;

namespace dorronor.Tests
{
    /// <summary>
    /// The main window as the program starts it, shown, connected to the stand-in and holding a
    /// loaded flight; its buttons and menus are clicked as a user does.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A GUID without hyphens gives each test instance its own output folder, so repeated runs
        /// never share files.
        /// </summary>
        private string _dir = Path.Combine(Path.GetTempPath(), "fdrmain" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// GetTempFileName creates the file empty; tests read it back line by line, so a test
        /// counts its lines first when only the calls after a click matter.
        /// </summary>
        private string _log = Path.GetTempFileName();
        private FormMainSz _form;

        public MainFormTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", _log);
            StartTests.InitApplication();
            AppData.Options.OutputDirectory = _dir;
            _form = new FormMainSz();
            _form.Setup();
            // the product key dialog comes up at start: the demo goes on
            Answering(() => _form.Show(), f => f.Close());
            // The record button is enabled only once the connection is up and the simulation runs;
            // Pump gives up after five seconds and returns false, which fails the construction.
            Assert.True(SimConnectTests.Pump(AppData.simConnectHandler, () => Field<ToolStripItem>("buttonStartRecording").Enabled));
            // _load is private on FormMainBase, so it is invoked through reflection with the
            // imported test flight, CheckState.Unchecked and false, leaving a flight in
            // AppData.Player for every test.
            typeof(FormMainBase).GetMethod("_load", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_form, new object[] { FDRTests.Import(FDRTests.Flight), CheckState.Unchecked, false });
        }

        public void Dispose()
        {
            AppData.simConnectHandler.close();
            _form.Dispose();
            // Clearing the variable keeps later tests from writing into this instance's log file.
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", null);
        }

        private T Field<T>(string pName)
        {
            return Field<T>(_form, pName);
        }

        private T Field<T>(object pObject, string pName)
        {
            // The field is looked up on the object's base type, where these controls are private
            // instance fields; an unknown name makes GetField return null and GetValue then
            // throws.
            return (T)pObject.GetType().BaseType.GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pObject);
        }

        private void Click(string pName)
        {
            Field<ToolStripItem>(pName).PerformClick();
            // DoEvents runs the messages the click queued before the test checks its effects.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs pAction and waits until each answer has been given: every modal window that comes
        /// up is handed to the next answer, which closes it.
        /// </summary>
        private static void Answering(Action pAction, params Action<Form>[] pAnswers)
        {
            // Answers are used in order, one for each modal window that appears.
            Queue<Action<Form>> answers = new Queue<Action<Form>>(pAnswers);
            Form answered = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // While the window last answered is still visible, it is not answered again as
                    // it closes.
                    if (answered != null && answered.Visible) return;
                    // The last visible modal form in Application.OpenForms is the most recently
                    // opened one.
                    answered = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (answered != null && answers.Count > 0) answers.Dequeue()(answered);
                };
                timer.Start();
                // A modal dialog opened by pAction runs its own message loop, so the timer answers
                // it from inside that loop and pAction returns only after it has closed.
                pAction();
                Stopwatch sw = Stopwatch.StartNew();
                // Pumps for at most ten seconds while answers remain or the answered form is still
                // shown; with two answers given but only one dialog opened, this waits the full
                // ten seconds and Assert.Empty then fails.
                while ((answers.Count > 0 || (answered != null && answered.Visible)) && sw.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
            }
            Assert.Empty(answers);
        }

        /// <summary>
        /// Gives what the screen shows of the control once the window has settled.
        /// </summary>
        private static Bitmap OnScreen(Control pControl)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Half a second of message handling lets the window finish repainting before capture.
            while (sw.ElapsedMilliseconds < 500)
                Application.DoEvents();
            Bitmap shot = new Bitmap(pControl.Width, pControl.Height);
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(pControl.PointToScreen(Point.Empty), Point.Empty, pControl.Size);
            return shot;
        }

        [Fact]
        public void ImportingKeepsTheMarksAndIntervalOfTheOpenLog()
        {
            FDRFlightLogBase open = AppData.Player.FlightLog;
            SzInterval interval = Field<SzInterval>("flightLogInterval");
            interval.Marks.Add(new MarkUserDef(TimeSpan.FromSeconds(0.5), "added"));
            interval.ValueBeg = TimeSpan.FromSeconds(1);
            // With the options dialog switched off, the save question is the only modal window the
            // import opens.
            AppData.Options.ExpImportOptions.ShowOptionsAtImport = false;
            Clipboard.SetText(FDRTests.Flight);

            // the question whether to save the flight in the simulator: No
            Answering(() => Click("menuFileImportFromClipboard"), f => f.DialogResult = DialogResult.No);

            // Importing replaces the open log, so the old log is reopened from its directory to
            // read the edit info saved for it.
            Assert.NotEqual(open.LogDirectory, AppData.Player.FlightLog.LogDirectory);
            FDRFlightLogBase reopened = FDRFlightLogSz.CreateFromLogDirectory(open.LogDirectory, true);
            reopened.LoadEditInfo();
            EditingInfo saved = reopened.EditInfo;
            Assert.Equal(TimeSpan.FromSeconds(1), saved.IntervalBeg);
            // Both the added mark and the flight's own "climb" mark must be saved; sorting makes
            // the check independent of mark order.
            Assert.Equal(new[] { "added", "climb" }, saved.MarksUserDef.Select(m => m.InfoText).OrderBy(t => t));
        }

        [Fact]
        public void TheOptionsDialogShowsThePageOfTheDirectionAskedFor()
        {
            AppData.Options.ExpImportOptions.ShowOptionsAtExport = true;
            AppData.Options.ExpImportOptions.ShowOptionsAtImport = true;
            bool[] shown = null;
            // Exporting first shows the export page, so the import that follows must switch the
            // dialog to its import page.
            Answering(() => Click("menuFileExportToClipboard"), f => f.DialogResult = DialogResult.Cancel);
            Answering(() => Click("menuFileImportFromClipboard"), f =>
            {
                shown = new[] { Field<TabPage>(f, "tabPageExport").Visible, Field<TabPage>(f, "tabPageImport").Visible };
                f.DialogResult = DialogResult.Cancel;
            });

            Assert.Equal(new[] { false, true }, shown);
        }

        [Fact]
        public void TheMiniWindowIsTheToolbarWhereTheOptionsPutItAndFullWindowBringsTheTimelineBack()
        {
            AppData.Options.MiniFormPosition = ContentAlignment.TopLeft;
            SzInterval interval = Field<SzInterval>("flightLogInterval");
            Size full = _form.ClientSize;
            Bitmap before = OnScreen(interval);

            Click("buttonSetMiniForm");
            // In mini mode the client area shrinks to the toolbar, the window moves to the
            // top-left corner of the primary screen's working area, stays on top, and the timeline
            // is hidden.
            Assert.Equal(Field<ToolStrip>("toolStrip").Size, _form.ClientSize);
            Assert.Equal(Screen.PrimaryScreen.WorkingArea.Location, _form.Location);
            Assert.True(_form.TopMost);
            Assert.False(interval.Visible);

            Click("buttonResetMiniForm");
            Assert.Equal(full, _form.ClientSize);
            Assert.False(_form.TopMost);
            Bitmap after = OnScreen(interval);
            // Every pixel of the timeline must look the same as before mini mode.
            for (int x = 0; x < before.Width; x++)
                for (int y = 0; y < before.Height; y++)
                    Assert.Equal(before.GetPixel(x, y), after.GetPixel(x, y));
        }

        [Fact]
        public void ARecordingFrequencyConfirmedInMoreOptionsIsUsedAndSaved()
        {
            float chosen = 0;
            Answering(() => Click("menuMoreOptions"), f =>
            {
                ComboBox frequency = Field<ComboBox>(f, "comboBoxRecordingFreq");
                // Moving to the next entry, wrapping to 0 after the last, picks a value different
                // from the current one whenever there are at least two entries.
                frequency.SelectedIndex = (frequency.SelectedIndex + 1) % frequency.Items.Count;
                chosen = (float)frequency.SelectedValue;
                Field<Button>(f, "buttonOK").PerformClick();
            });

            Assert.Equal(chosen, AppData.Recorder.RecordingFrequency);
            // Reload reads the stored settings back, so the check proves the value was saved and
            // not only held in memory.
            FlightDataRecorderSz.Properties.Settings.Default.Reload();
            Assert.Equal(chosen, FlightDataRecorderSz.Properties.Settings.Default.RecordingFrequency);
        }

        [Fact]
        public void ZoomStepsByOneAndAHalfAndZoomOutStopsAtHalfTheDesignedWidth()
        {
            SzInterval interval = Field<SzInterval>("flightLogInterval");
            double start = interval.ZoomFactor;

            Click("buttonZoomIn");
            // Zooming in multiplies the factor by 1.5 and zooming out divides it back; values are
            // compared to two decimals.
            Assert.Equal(start * 1.5, interval.ZoomFactor, 2);
            Click("buttonZoomOut");
            Assert.Equal(start, interval.ZoomFactor, 2);
            // From a start of 1, five zoom-outs would reach about 0.13, so ending at 0.5 shows
            // where zooming out stops.
            for (int i = 0; i < 5; i++)
                Click("buttonZoomOut");
            Assert.Equal(0.5, interval.ZoomFactor, 2);
        }

        [Fact]
        public void ShowPutsAFrozenAircraftAtEachShowIntervalAndStopRemovesThem()
        {
            AppData.Player.ShowFrequency = 1;
            int before = File.ReadAllLines(_log).Length;

            Click("buttonShow");
            Assert.True(SimConnectTests.Pump(AppData.simConnectHandler, () => AppData.Player.Status == FlightDataPlayer.PlayerStatus.Showing));
            // Only creations logged after the click count.
            string[] created = File.ReadAllLines(_log).Skip(before).Where(l => l.StartsWith("AICreateSimulatedObject ")).ToArray();
            // The third token from the end of each creation line is compared, one line per
            // aircraft placed.
            Assert.Equal(new[] { "47.4612", "47.4622", "47.4632" }, created.Select(l => l.Split(' ').Reverse().ElementAt(2)));

            Click("buttonStop");
            IEnumerable<string> removed = File.ReadAllLines(_log).Where(l => l.StartsWith("AIRemoveObject ")).Select(l => l.Split(' ')[1]);
            // Except leaves each created object id (second token) missing from the removal lines;
            // none may remain.
            Assert.Empty(created.Select(l => l.Split(' ')[1]).Except(removed));
        }
    }
}
