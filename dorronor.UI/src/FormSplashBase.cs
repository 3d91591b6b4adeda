using System;
using System.Windows.Forms;
using System.Configuration;
using Microsoft.Win32;
using System.IO;
using dorronor.Utils;

namespace dorronor.UI
{
    public partial class FormSplashBase : Form
    {
        public FormSplashBase()
        {
            InitializeComponent();

            // Refresh paints the label now, without waiting for the message loop.
            labelStarting.Text = "Starting " + Path.GetFileName(Application.ExecutablePath) + "...";
            labelStarting.Refresh();
        }

        #region public methods to be either overridden or used

        public virtual void initApplication()
        {
            // derived classes should set up a msgmgr and a resmgr, do anything else before main window opens
        }
        #endregion
        #region protected methods to be either called from above or by derived class

        /// <summary>
        /// A non-empty setting always wins, and the registry is read only when it is empty. Either
        /// failure throws with the config file path so the user knows what to edit. FSPath is set
        /// only for an existing directory.
        /// </summary>
        protected virtual void SetFSPath(string pSettingFSPath)
        {
            string fspath = null;

            if (string.IsNullOrEmpty(pSettingFSPath))
            {
                fspath = GetFSPathFromRegistry();

                // check do they EXIST here?
                if (string.IsNullOrEmpty(fspath) || !Directory.Exists(fspath))
                {
                    Configuration c = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                    string msg = "Please enter Flight Simulator directory in " + c.FilePath + ".";
                    throw new Exception(msg);
                }
            }
            else
            {
                fspath = pSettingFSPath;

                if (!Directory.Exists(fspath))
                {
                    Configuration c = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                    string msg = "Directory \"" + fspath + "\" does not exist and cannot be used as Flight Simulator path. Please edit Flight Simulator directory in " + c.FilePath + ".";
                    throw new Exception(msg);
                }
            }

            FSPFileMgr.FSPath = fspath;
        }
        #endregion
        #region Private Local Helper Routines

        private string GetFSPathFromRegistry()
        {
            string rc = null;

            try
            {
                RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\microsoft games\flight simulator\10.0");

                // well, check for null, even though we expect it to not be null
                if (rk != null)
                {
                    object objDir = rk.GetValue("SetupPath");
                    rk.Close();

                    if (objDir != null)
                    {
                        // A value that is not a string gives null here, which the caller treats
                        // the same as not found.
                        rc = objDir as string;

                        // theoretically we should check Directory.Exists(rc), and also check for null here
                        // but we'll do this check in the caller because we want to know what drive it was on,
                        //  before we up and changed some things
                    }
                }
            }
            catch { }// trap all exceptions and just return null

            // Null on any failure (key missing, access denied), so the caller reports it as a
            // missing path.
            return rc;
        }
        #endregion
    }


}
