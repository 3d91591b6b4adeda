/*
 * Finds running processes by name and brings the first one that owns a main window to the
 * foreground through the Win32 SetForegroundWindow call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace dorronor.Utils
{
    /// <summary>
    /// Looks for running programs by process name and brings one to the front.
    /// </summary>
    public static class ProcessUtils
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static bool IsApplicationRunning(string pProcessName)
        {
            return Process.GetProcessesByName(pProcessName).Length > 0;
        }

        public static void ActivateApplicationByProcessName(string pProcessName)
        {
            // Processes without a main window (handle zero) are skipped, and if none has one
            // nothing happens; GetProcessesByName expects the name without the .exe extension.
            foreach (Process p in Process.GetProcessesByName(pProcessName))
            {
                if (p.MainWindowHandle != IntPtr.Zero)
                {
                    SetForegroundWindow(p.MainWindowHandle);
                    return;
                }
            }
        }
    }
}
