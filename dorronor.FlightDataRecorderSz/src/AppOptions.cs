/*
 * Supplies the application's options to the shared options base by routing each abstract property
 * to a matching user setting, and adds rules of its own on top of that storage. Some properties
 * are read-only and only expose a setting, such as the play frequency, the dummy aircraft titles
 * and the simulator process name. The output directory falls back to a default data directory, the
 * recording level is checked against its enum, and product keys are accepted only when their
 * analysed product tag matches. Two methods build the lists of choices for play factors and
 * recording levels, with texts from the message manager.
 */
using System;
using System.Collections.Generic;
using dorronor.FlightDataRecorderSz.Properties;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using dorronor.FSPopulateUtils;
using dorronor.UI;
using dorronor.Utils;
using dorronor.FDRLib;
using dorronor.ProductKeyAna;

namespace dorronor.FlightDataRecorderSz
  {
  internal class AppOptions : AppOptionsBase
    {
    /// <summary>
    /// Created once with the options object and returned by ExpImportOptions for its whole
    /// lifetime.
    /// </summary>
    private ExpImportOptionsBase _expImportOptions = new ExpImportOptions();

    public override ExpImportOptionsBase ExpImportOptions
      {
      get { return _expImportOptions; }
      }

    protected override float RecodingFrequencyProperty
      {
      get { return Settings.Default.RecordingFrequency; }
      set { Settings.Default.RecordingFrequency = value; }
      }

    protected override float ShowFrequencyProperty
      {
      get { return Settings.Default.ShowFrequency; }
      set { Settings.Default.ShowFrequency = value; }
      }

    protected override float PlayFrequencyProperty
      {
      get { return Settings.Default.PlayFrequency; }
      }

    protected override bool PlayAutoRepeatProperty
      {
      get { return Settings.Default.PlayAutoRepeat; }
      set { Settings.Default.PlayAutoRepeat = value; }
      }

    protected override Size SizeUserMarksProperty
      {
      get { return Settings.Default.SizeUserMarks; }
      set { Settings.Default.SizeUserMarks = value; }
      }

    protected override Size SizeCurrPositionProperty
      {
      get { return Settings.Default.SizeCurrPosition; }
      set { Settings.Default.SizeCurrPosition = value; }
      }

    /// <summary>
    /// The aircraft title is stored in the FreezeImageAircraft setting, not in a setting named
    /// after this property.
    /// </summary>
    protected override string ShowAircraftTitleProperty
      {
      get { return Settings.Default.FreezeImageAircraft; }
      set { Settings.Default.FreezeImageAircraft = value; }
      }

    protected override string DummyAircraftSmallProperty
      {
      get { return Settings.Default.DummyAircraftSmall; }
      }

    protected override string DummyAircraftMediumProperty
      {
      get { return Settings.Default.DummyAircraftMedium; }
      }

    protected override string DummyAircraftLargeProperty
      {
      get { return Settings.Default.DummyAircraftLarge; }
      }

    protected override bool StartupFSProperty
      {
      get
	{
	return Settings.Default.StartupFS;
	}
      set
	{
	Settings.Default.StartupFS = value;
	}
      }

    protected override bool ActivateFSProperty
      {
      get
	{
	return Settings.Default.ActivateFS;
	}
      set
	{
	Settings.Default.ActivateFS = value;
	}
      }

    protected override bool ShowMiniFormRecordingProperty
      {
      get
	{
	return Settings.Default.ShowMiniFormRecording;
	}
      set
	{
	Settings.Default.ShowMiniFormRecording = value;
	}
      }

    protected override bool ShowMiniFormPlayingProperty
      {
      get
	{
	return Settings.Default.ShowMiniFormPlaying;
	}
      set
	{
	Settings.Default.ShowMiniFormPlaying = value;
	}
      }

    protected override bool ShowMiniFormShowingProperty
      {
      get
	{
	return Settings.Default.ShowMiniFormShowing;
	}
      set
	{
	Settings.Default.ShowMiniFormShowing = value;
	}
      }

    protected override ContentAlignment MiniFormPositionProperty
      {
      get
	{
	return Settings.Default.MiniFormPosition;
	}
      set
	{
	Settings.Default.MiniFormPosition = value;
	}
      }

    protected override int MiniFormTransparencyProperty
      {
      get
	{
	return Settings.Default.MiniFormTransparency;
	}
      set
	{
	Settings.Default.MiniFormTransparency = value;
	}
      }

    protected override CheckState LoadFSFlightProperty
      {
      get
	{
	return Settings.Default.LoadFSFlight;
	}
      set
	{
	Settings.Default.LoadFSFlight = value;
	}
      }

    protected override string FSProcessNameProperty
      {
      get { return Settings.Default.FSProcessName; }
      }

    protected override bool ShowMarkListProperty
      {
      get
	{
	return Settings.Default.ShowMarkList;
	}
      set
	{
	Settings.Default.ShowMarkList = value;
	}
      }

    protected override string ProductKeyProperty
      {
      get
	{
	return Settings.Default.ProductKey;
	}
      set
	{
	Settings.Default.ProductKey = value;
	}
      }

    protected override bool IsFirstStartupProperty
      {
      get
	{
	return Settings.Default.IsFirstStartup;
	}
      set
	{
	Settings.Default.IsFirstStartup = value;
	}
      }

    /// <summary>
    /// Product tag that CheckProductKey requires the analysed key to carry.
    /// </summary>
    private string ValidProductInfo
      {
      get { return "FDR1"; }
      }

    public string TutorialFlightPath
      {
      get
	{
	// Goes one level above the startup folder: with StartupPath X\bin the result is
	// X\TutorialFlight.
	return Path.Combine(Path.GetDirectoryName(Application.StartupPath), "TutorialFlight");
	}
      }

    public override string OutputDirectory
      {
      get
        {
        string res = OutputDirectoryProperty;

        // A stored path is used only while that directory exists; an empty, null or vanished path
        // yields the default data directory, which is not written back to settings.
        if (string.IsNullOrEmpty(res) || !Directory.Exists(res))
          {
	  res = DefaultDataDirectory;
          }

        return res;
        }

      set
	{
	// A value naming a directory that does not exist is dropped without error, and the earlier
	// setting stays.
	if (Directory.Exists(value))
	  {
	  OutputDirectoryProperty = value;
	  }
      }
      }

    protected string OutputDirectoryProperty
      {
      get { return Settings.Default.OutputDirectory; }
      set { Settings.Default.OutputDirectory = value; }
      }

    public string DefaultDataDirectory
      {
      get
	{
	return FSPFileMgr.getPath(FSPFileMgr.DirType.MyDefaultDataDirectory);
	}
      }

    /// <summary>
    /// Stored in settings as its int value, so the numbers 1 and 2 must stay stable.
    /// </summary>
    public enum DataToBeRecorded { Default = 1, DataSet2 = 2 };

    public DataToBeRecorded RecordingLevel
      {
      get
	{
	DataToBeRecorded res = DefaultRecordingLevel;

	int val = Settings.Default.RecordingLevel;

	// Guards against stored values outside the enum: 2 gives DataSet2, while 0 or 3 leave the
	// Default level.
	if (Enum.IsDefined(typeof(DataToBeRecorded), val))
	  {
	  res = (DataToBeRecorded)val;
	  }

	return res;
	}
      set
	{
	Settings.Default.RecordingLevel = (int)value;
	}
      }

    public DataToBeRecorded DefaultRecordingLevel
      {
      get { return DataToBeRecorded.Default; }
      }

    public override bool CheckProductKey(string pKey, out string pUserInKey)
      {
      // Set before anything else so every false result leaves an empty user part.
      pUserInKey = string.Empty;
      string userInKey;
      string productInfo;

      try
        {
	KeyAnalyser.AnalyseKey(pKey, out userInKey, out productInfo);
        }
      catch
        {
        // Any exception from key analysis is treated as an invalid key rather than passed on.
        return false;
        }

      // A key that analyses without error but carries another product tag is rejected here.
      if (productInfo != ValidProductInfo)
        {
        return false;
        }

      pUserInKey = userInKey;
      return true;
      }

    public override PlayFactorDescr[] GetAllPlayFactorDescr()
      {
      List<PlayFactorDescr> res = new List<PlayFactorDescr>();
      PlayFactorDescr descr = new PlayFactorDescr();

      // The application's own factors come first, from 1000 down to 64, each with its message
      // text.
      descr.Factor = 1000;
      descr.displayText = MsgMgr.getMsg("030PlayFactor_1000");
      res.Add(descr);

      descr.Factor = 500;
      descr.displayText = MsgMgr.getMsg("030PlayFactor_500");
      res.Add(descr);

      descr.Factor = 250;
      descr.displayText = MsgMgr.getMsg("030PlayFactor_250");
      res.Add(descr);

      descr.Factor = 125;
      descr.displayText = MsgMgr.getMsg("030PlayFactor_125");
      res.Add(descr);

      descr.Factor = 64;
      descr.displayText = MsgMgr.getMsg("030PlayFactor_64");
      res.Add(descr);

      // Base class entries follow the five factors above, and callers receive the list in this
      // order.
      res.AddRange(base.GetAllPlayFactorDescr());

      return res.ToArray();
      }

    public SzValueDescr<DataToBeRecorded>[] GetAllDataToBeRecordedDescr()
      {
      List<SzValueDescr<DataToBeRecorded>> res = new List<SzValueDescr<DataToBeRecorded>>();
      // Each recording level gets its own descriptor, Default first and DataSet2 second, with
      // texts from the message manager.
      SzValueDescr<DataToBeRecorded> descr = new SzValueDescr<DataToBeRecorded>(DataToBeRecorded.Default);

      descr.Text = MsgMgr.getMsg("030RecordingLevelNormal");
      res.Add(descr);

      descr = new SzValueDescr<DataToBeRecorded>(DataToBeRecorded.DataSet2);
      descr.Text = MsgMgr.getMsg("030RecordingLevelExt1");
      res.Add(descr);

      return res.ToArray();
      }
    }
  }
