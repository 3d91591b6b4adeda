using System;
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
        [Fact]
        public void TheProgramConnectsToTheSimulatorAndEnablesRecordOnceTheSimulationRuns()
        {
            // the simulator's installer names its folder in the registry; the setting FSPath is empty
            string fsx = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "fsx"));
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\microsoft games\flight simulator\10.0");
            key.SetValue("SetupPath", fsx);
            dorronor.UI.MsgMgr.DirectoryName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Messages");
            try
            {
                new FormSplash().initApplication();
            }
            finally
            {
                key.DeleteValue("SetupPath");
            }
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
    }
}
