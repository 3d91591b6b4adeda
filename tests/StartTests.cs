/*
 * Starts the program as its splash screen does and checks what a first start gives.
 * InitApplication points the simulator's registry entry at the stubs/fsx folder, sets the messages
 * folder, runs the splash screen's setup, then removes the registry value again; the other test
 * classes call it before building a form. One test checks that the record button is enabled only
 * once the connection is established. Another launches the built program in its own process with
 * fresh settings folders and checks the tutorial flight it installs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using dorronor.FDRLib;
using dorronor.FlightDataRecorderSz;
using dorronor.SimConnectUtils;
using Xunit;

namespace dorronor.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Sets the program up as its splash screen does; gives the simulator's folder.
        /// </summary>
        internal static string InitApplication()
        {
            // the simulator's installer names its folder in the registry; the setting FSPath is empty
            string fsx = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "fsx"));
            // CreateSubKey opens the key or creates it; writing under LocalMachine needs the
            // rights to do so.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\microsoft games\flight simulator\10.0");
            key.SetValue("SetupPath", fsx);
            // Message texts are read from the Messages folder next to the test binaries.
            dorronor.UI.MsgMgr.DirectoryName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Messages");
            try
            {
                new FormSplash().initApplication();
            }
            finally
            {
                // The value is removed even when setup throws, so the registry is never left
                // pointing at the test folder.
                key.DeleteValue("SetupPath");
            }
            return fsx;
        }

        [Fact]
        public void TheProgramConnectsToTheSimulatorAndEnablesRecordOnceTheSimulationRuns()
        {
            string fsx = InitApplication();
            // With FSPath empty, the simulator folder comes from the registry value set above.
            Assert.Equal(fsx, dorronor.UI.FSPFileMgr.getPath(dorronor.UI.FSPFileMgr.DirType.FSDir));
            FormMainSz form = new FormMainSz();
            form.Setup();
            ToolStripItem record = (ToolStripItem)typeof(FormMainBase).GetField("buttonStartRecording", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Assert.False(record.Enabled);

            Assert.True(SimConnectTests.Pump(AppData.simConnectHandler, () => record.Enabled));
            Assert.Equal(SimConnectHandler.Status.ConnectionEstablished, AppData.simConnectHandler.status);
            Assert.Equal("Record", record.ToolTipText);
            AppData.simConnectHandler.close();
            form.Dispose();
        }

        [Fact]
        public void TheFirstStartInstallsTheTutorialFlightWhereTheOpenDialogListsIt()
        {
            string home = Path.Combine(Path.GetTempPath(), "fdrhome" + Guid.NewGuid().ToString("N"));
            string output = Path.Combine(home, ".config", "dorronor", "FlightDataRecorderSz", "Data");
            string bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "dorronor.FlightDataRecorderSz", "bin", "Debug");
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\microsoft games\flight simulator\10.0");
            key.SetValue("SetupPath", Path.Combine(bin, "..", "..", "..", "stubs", "fsx"));
            // Flush writes the value before the separate process reads it.
            key.Flush();
            // The Mono.Runtime type exists only under Mono, where the program is started through
            // the mono command with its path quoted.
            bool mono = Type.GetType("Mono.Runtime") != null;
            string exe = Path.Combine(bin, "FlightDataRecorderSz.exe");
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "");
            psi.UseShellExecute = false;
            // fresh settings and output folder; the registry stays the user's
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
            using (Process program = Process.Start(psi))
            {
                try
                {
                    Stopwatch sw = Stopwatch.StartNew();
                    // Waits up to 30 seconds for the tutorial log; whether it arrived is checked
                    // through the dialog below.
                    while (!File.Exists(Path.Combine(output, "TutorialFlight", "SzFDR.fltlog")) && sw.ElapsedMilliseconds < 30000)
                        System.Threading.Thread.Sleep(100);
                }
                finally
                {
                    // The program is killed and the registry value removed even if waiting throws.
                    program.Kill();
                    key.DeleteValue("SetupPath");
                }
            }

            DialogFltLogOpenSz dialog = new DialogFltLogOpenSz();
            dialog.FltLogDirectory = output;
            dialog.Show();
            Application.DoEvents();
            // The open dialog must select the tutorial flight and read its duration as 180
            // seconds.
            Assert.Equal("TutorialFlight", dialog.SelectedFlightLog.Key);
            Assert.Equal(TimeSpan.FromSeconds(180), dialog.SelectedFlightLog.Duration);
            dialog.Close();
        }
    }
}
