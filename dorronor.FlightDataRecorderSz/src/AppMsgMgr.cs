/*
 * Ties the message manager base to the app's user settings: the stored language becomes a
 * MsgLanguage on read, and on save its languageKey is written back and persisted at once.
 */
using dorronor.UI;

namespace dorronor.FlightDataRecorderSz
{
    internal class AppMsgMgr : AppMsgMgrBase
    {
        public AppMsgMgr(string pLanguageDir) : base(pLanguageDir)
        {
        }

        protected override void readFromProperties()
        {
            _appLanguage = new MsgLanguage(Properties.Settings.Default.Language);
        }
        protected override void saveToProperties()
        {
            Properties.Settings.Default.Language = _appLanguage.languageKey;
            Properties.Settings.Default.Save();
        }
    }
}
