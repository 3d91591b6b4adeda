using System.Windows.Forms;
using dorronor.UI;

namespace dorronor.FlightDataRecorderSz
{
    /// <summary>
    /// About box of the program: product, version, company and the licensed user, or the demo.
    /// </summary>
    internal class DialogAboutSz : SzAboutBoxBase
    {
        protected override string AboutLicence
        {
            get
            {
                if (AppData.Options.IsDemoVersion)
                    return MsgMgr.getMsg("010DemoMode");
                return MsgMgr.getMsg("055LicensedUser", AppData.Options.LicensedUser);
            }
        }
    }
}
