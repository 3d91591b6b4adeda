using System;
using System.Reflection;
using System.Windows.Forms;
using dorronor.FlightDataRecorderSz.Properties;
using dorronor.Utils;
using dorronor.UI;
using dorronor.FDRLib;
using dorronor.ProductKeyAna;

namespace dorronor.FlightDataRecorderSz
  {
  internal partial class FormSplash : FormSplashBase
    {
    /// <summary>
    /// Order matters: settings must be upgraded and reloaded before options and messages read them,
    /// and both singletons must be registered before the shared objects are created.
    /// </summary>
    public override void initApplication()
      {
	  // Carries user settings over from an earlier install before anything reads them, only while
	  // this version's settings were never saved (SaveProperties clears IsFirstStartup), so later
	  // changes are not overwritten by the earlier install's.
	  if (Settings.Default.IsFirstStartup)
	    Settings.Default.Upgrade();										// first thing to do
	  Settings.Default.Reload();
	  _appOptions = new AppOptions();                   // create now that propeties are available
	  AppOptionsBase.SetInstance(_appOptions);

	  // Messages are loaded from the language folder named in the settings, so this needs the
	  // reloaded values.
	  _appMsgMgr = new AppMsgMgr(Settings.Default.LanguageDir);
	  AppMsgMgrBase.SetInstance(_appMsgMgr);

	  createSharedObjects();
      }

    protected override string ProductName
      {
      get { return AssemblyProduct; }
      }

    public override string ProductVersionString
      {
      get { return AssemblyVersionLong; }
      }

    public override string CompanyName
      {
      get { return AssemblyCompany; }
      }

    public override string SplashFileName
      {
      get { return "Resources\\SplashScreen.jpg"; }
      }

    public override string FileNameDescription
      {
      get { return AssemblyLocation; }
      }

    /// <summary>
    /// Yields an empty string when the assembly has no product attribute.
    /// </summary>
    private string AssemblyProduct
      {
      get
	{
	object[] attributes = Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
	if (attributes.Length == 0) return string.Empty;
	return ((AssemblyProductAttribute)attributes[0]).Product;
	}
      }

    public override string AssemblyVersion
      {
      get { return Assembly.GetName().Version.ToString(); }
      }

    /// <summary>
    /// Major and minor version on one line and the build number on the next, for example 1.4 then
    /// 12 from version 1.4.12.0.
    /// </summary>
    private string AssemblyVersionLong
      {
      get
	{
	var version = Assembly.GetName().Version;
	return version.Major.toStr() + "." + version.Minor.toStr() + Environment.NewLine + version.Build.toStr();
	}
      }

    private string AssemblyCompany
      {
      get
	{
	object[] attributes = Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
	if (attributes.Length == 0) return string.Empty;
	return ((AssemblyCompanyAttribute)attributes[0]).Company;
	}
      }

    private string AssemblyLocation
      {
      get
	{
	return Assembly.Location;
	}
      }
    }
  }
