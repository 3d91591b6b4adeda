/*
 * Keeps the recent-files menu list in the app's RecentFiles user setting, and labels each entry
 * with the Key of a flight log built from that file name.
 */
using System.Windows.Forms;

using dorronor.UI;

namespace dorronor.FlightDataRecorderSz
{
    internal class AppRecentFiles : AppRecentFilesBase
    {
        public AppRecentFiles(ToolStripMenuItem mnu, int nrFileNames) : base(mnu, nrFileNames) { }

        protected override void readFromProperties()
        {
            _recentFileList = Properties.Settings.Default.RecentFiles;
        }
        protected override void saveToProperties()
        {
            // This only assigns the setting and does not call Save().
            Properties.Settings.Default.RecentFiles = _recentFileList;
        }

        protected override string GetMenuItemTextCore(string pFileName)
        {
            FDRFlightLogSz log = FDRFlightLogSz.CreateFromFullFileName(pFileName, false);
            return log.Key;
        }
    }
}
