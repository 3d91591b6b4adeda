/*
 * Builds paths for an external program's executable, configuration and scenery files, and for this
 * application's own data folders. getFilename joins a folder from getPath with a fixed file name.
 * getPath derives folders from the Windows special folders, or from the installation folder stored
 * through FSPath. That folder is shared static state and must be set before any FSDir-based path
 * is requested: until then getPath(FSDir) returns null, and Path.Combine throws on it.
 */
using System;

using System.IO;
using System.Windows.Forms;

namespace dorronor.UI
{
    public class FSPFileMgr
    {
        #region enum FileType

        public enum FileType
        {
            FSExe, FSConfig, FSSceneryCFG
        }

        #endregion

        #region enum DirType

        public enum DirType
        {
            FSDir,
            FSAppData, FSCommonAppData,
            UserAppData,
            MyBglCache, MyDefaultDataDirectory
        }

        #endregion

        #region static getFilename, getPath

        public static string getFilename(FileType fileType)
        {
            // Stays empty for a FileType value the switch does not handle.
            string fn = string.Empty;

            switch (fileType)
            {
                case FileType.FSExe:
                    fn = Path.Combine(getPath(DirType.FSDir), "fsx.exe");
                    break;
                case FileType.FSConfig:
                    fn = Path.Combine(getPath(DirType.FSAppData), "fsx.cfg");
                    break;
                // The scenery file is looked for first under the common application-data folder.
                // If it is not there, the installation-folder path is returned without checking
                // that it exists.
                case FileType.FSSceneryCFG:
                    fn = Path.Combine(getPath(DirType.FSCommonAppData), "scenery.cfg");
                    if (!File.Exists(fn))
                        fn = Path.Combine(getPath(DirType.FSDir), "scenery.cfg");
                    break;
            }

            return fn;
        }

        public static string getPath(DirType dirType)
        {
            string dir = string.Empty;
            string dirCommonAppData, dirAppData;

            switch (dirType)
            {
                case DirType.FSDir:
                    dir = _fsPath;
                    break;
                case DirType.FSAppData:
                    dirAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    dir = Path.Combine(dirAppData, "Microsoft\\FSX");
                    break;
                case DirType.FSCommonAppData:
                    dirCommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    dir = Path.Combine(dirCommonAppData, "Microsoft\\FSX");
                    break;
                // Spaces in the company and product names become underscores, so company "My Co"
                // and product "Tool X" give <roaming app data>\My_Co\Tool_X.
                case DirType.UserAppData:
                    dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    dir = Path.Combine(dir, Application.CompanyName.Replace(' ', '_'));
                    dir = Path.Combine(dir, Application.ProductName.Replace(' ', '_'));
                    break;
                // Both folders sit under UserAppData, resolved by a recursive call; nothing here
                // creates them on disk.
                case DirType.MyBglCache:
                    dir = Path.Combine(FSPFileMgr.getPath(FSPFileMgr.DirType.UserAppData), "BglCache");
                    break;
                case DirType.MyDefaultDataDirectory:
                    dir = Path.Combine(FSPFileMgr.getPath(FSPFileMgr.DirType.UserAppData), "Data");
                    break;
            }

            return dir;
        }

        #endregion

        #region static FSPath

        /// <summary>
        /// Null until FSPath is assigned. The property has no getter, so the value is read through
        /// getPath(DirType.FSDir).
        /// </summary>
        private static String _fsPath;
        public static String FSPath
        {
            set
            {
                // A folder that does not exist is rejected and the previous value is kept; the
                // exception message quotes the rejected path.
                if (!Directory.Exists(value))
                    throw new DirectoryNotFoundException("\"" + value + "\" does not exist");
                _fsPath = value;
            }
        }

        #endregion
    }
}
