/*
 * Two abstract bases for application settings, each leaving storage to subclasses through
 * readFromProperties and saveToProperties. AppMsgMgrBase reads the saved language when
 * constructed, loads MsgMgr with its key, and saves again whenever AppLanguage is assigned; a
 * single shared instance is kept only if SetInstance is called. AppRecentFilesBase keeps a
 * most-recent-first list of file paths, trims it to MaxCount, saves it and rebuilds a menu of
 * numbered items after every change. Clicking one of those items raises RecentFileClicked with
 * that item's full path.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.IO;

namespace dorronor.UI
{
    public abstract class AppMsgMgrBase
    {
        public MsgLanguage AppLanguage
        { 
            get { return _appLanguage; }
            set
            {
                _appLanguage = value;
                // The setter only stores and saves; it does not call MsgMgr.load, so messages
                // already loaded stay in effect.
                saveToProperties();
            }
        }

        protected MsgLanguage _appLanguage;

        protected abstract void readFromProperties();
        protected abstract void saveToProperties();

        protected AppMsgMgrBase()
        {
            // This abstract call runs before the derived constructor body, so an override cannot
            // rely on state set there, and it must leave _appLanguage set because languageKey is
            // read right after.
            readFromProperties();
            MsgMgr.load(_appLanguage.languageKey);
        }

        /// <summary>
        /// As the default constructor, with the messages taken from pLanguageDir when it is given.
        /// </summary>
        protected AppMsgMgrBase(string pLanguageDir)
        {
            // The directory is set before load so the load uses it; a null or empty argument keeps
            // MsgMgr's current directory.
            if (!String.IsNullOrEmpty(pLanguageDir))
                MsgMgr.DirectoryName = pLanguageDir;
            readFromProperties();
            MsgMgr.load(_appLanguage.languageKey);
        }

        /// <summary>
        /// Stays null until SetInstance is called; neither constructor assigns it.
        /// </summary>
        private static AppMsgMgrBase _instance;

        /// <summary>
        /// The program's one message manager.
        /// </summary>
        public static AppMsgMgrBase Instance
        {
            get { return _instance; }
        }

        public static void SetInstance(AppMsgMgrBase pInstance)
        {
            _instance = pInstance;
        }


    }

    public abstract class AppRecentFilesBase
    {
        public event EventHandler<dorronor.Utils.EventArgsString> RecentFileClicked;

        protected virtual void OnRecentFileClicked(string pFile)
        {
            if (RecentFileClicked != null)
                RecentFileClicked(this, new dorronor.Utils.EventArgsString(pFile));
        }

        public int MaxCount
        {
            get { return _maxCount; }
            set
            {
                // Values below 1 are clamped, so MaxCount = 0 gives 1; the list is then trimmed
                // and saved before the menu is rebuilt.
                _maxCount = Math.Max(value, 1);
                updateFileList();
                setupMenu();
            }
        }

        private int _maxCount = 6;
        private ToolStripMenuItem _clientMenu;
        protected StringCollection _recentFileList;

        protected abstract void readFromProperties();
        protected abstract void saveToProperties();

        public AppRecentFilesBase(ToolStripMenuItem mnu, int nrFileNames)
        {
            _clientMenu = mnu;
            this.readFromProperties();
            // readFromProperties may leave the list null; an empty list lets the rest of the class
            // skip null checks.
            if (_recentFileList == null)
                _recentFileList = new StringCollection();
            // Assigning through the property trims the loaded list, saves it and fills the menu,
            // so the menu is populated by the end of the constructor.
            MaxCount = nrFileNames;

            _clientMenu.Visible = SetVisible;
            _clientMenu.Enabled = SetEnabled;
        }

        public virtual void Add(string filePath)
        {
            if (String.IsNullOrEmpty(filePath))
                return;

            // A path already at the top changes nothing, so nothing is saved or rebuilt.
            if (_recentFileList.Count > 0 && _recentFileList[0] == filePath)
                return;

            _recentFileList.Insert(0, filePath);

            // Removes every later copy of an earlier entry, keeping the new one at index 0: [b, a,
            // c] plus "a" becomes [a, b, a, c], then k = 2 matches index 0 and the result is [a,
            // b, c]. The comparison is exact, so paths differing only in case stay separate.
            for (int k = _recentFileList.Count - 1; k > 0; k--)
                for (int i = 0; i < k; i++)
                    if (_recentFileList[k] == _recentFileList[i])
                    {
                        _recentFileList.RemoveAt(k);
                        break;
                    }
            updateFileList();
            setupMenu();
        }

        private void setupMenu()
        {
            //Menüliste löschen
            _clientMenu.DropDownItems.Clear();
            //und nur Liste aus den aktuellen Files neu bilden
            int lfdNr = 0;
            foreach(string file in _recentFileList)
            {
                SzToolStripMenuItem mI = new SzToolStripMenuItem();
                // lfdNr starts at 1; "&1 report.txt" makes the digit the mnemonic, and from ten
                // onward only the first digit follows the ampersand.
                mI.Text = GetMenuItemText(file, ++lfdNr);
                mI.ToolTipText = file;
                // Tag keeps the full path that the click handler reads back, while the text may
                // show only the file name.
                mI.Tag = file;
                mI.Click += new EventHandler(mnuItm_Click);
                _clientMenu.DropDownItems.Add(mI);
            }
            _clientMenu.Visible = SetVisible;
            _clientMenu.Enabled = SetEnabled;
        }

        protected virtual string GetMenuItemText(string pFileName, int pLfdNr)
        {
            return String.Format("&{0} {1}", pLfdNr, GetMenuItemTextCore(pFileName));
        }

        protected virtual string GetMenuItemTextCore(string pFileName)
        {
            // Only the file name is shown; the full path is still available in the tooltip.
            return Path.GetFileName(pFileName);
        }

        private void mnuItm_Click(object sender, EventArgs e)
        {
            var myItm = sender as ToolStripMenuItem;
            if (myItm == null)
                return;
            OnRecentFileClicked((string)myItm.Tag);
        }

        private void updateFileList()
        {
            //Anzahl der Elemente aktualisieren
            for (int i = _recentFileList.Count - 1; i > _maxCount - 1; i--)
                _recentFileList.RemoveAt(i);
            saveToProperties();
        }

        protected virtual bool SetEnabled
        {
            // The menu is enabled only while it holds at least one file entry.
            get { return _clientMenu.DropDownItems.Count > 0; }
        }
        public bool IsEnabled
        {
            // Reports the menu's current state, which the constructor and setupMenu set from
            // SetEnabled.
            get { return _clientMenu.Enabled; }
        }

        protected virtual bool SetVisible
        {
            get { return true; }
        }
        public bool IsVisible
        {
            get { return _clientMenu.Visible; }
        }
    }
}
