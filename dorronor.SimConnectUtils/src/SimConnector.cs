using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace dorronor.SimConnectUtils
{
    /// <summary>
    /// Opens the connection to the simulator in the background: up to NrTries tries, IntervalMs
    /// apart, with a progress report after each failed one. The result is true when connected and
    /// false when every try failed.
    /// </summary>
    public class SimConnector : BackgroundWorker
    {
        public SimConnector()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            SimConnectionData data = (SimConnectionData)e.Argument;
            e.Result = false;
            for (int i = 1; i <= data.NrTries; i++)
            {
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                try
                {
                    data.Handler.open(data.AppName, data.HWnd);
                    e.Result = true;
                    return;
                }
                catch (COMException)
                {
                    // the simulator does not run (yet)
                }
                ReportProgress(100 * i / data.NrTries);
                Thread.Sleep(data.IntervalMs);
            }
        }
    }

    /// <summary>
    /// What SimConnector needs to open a connection.
    /// </summary>
    public class SimConnectionData
    {
        public SimConnectionData(string pAppName, IntPtr pHWnd, SimConnectHandler pHandler, int pNrTries, int pIntervalMs)
        {
            AppName = pAppName;
            HWnd = pHWnd;
            Handler = pHandler;
            NrTries = pNrTries;
            IntervalMs = pIntervalMs;
        }

        public string AppName { get; private set; }
        public IntPtr HWnd { get; private set; }
        public SimConnectHandler Handler { get; private set; }
        public int NrTries { get; private set; }
        public int IntervalMs { get; private set; }
    }
}
