/*
 * Defines an abstract options object for the flight data recorder. Each public option wraps a
 * protected abstract storage property that a subclass supplies. The public getters and setters
 * clamp values, reject out-of-range values or substitute defaults before passing values through.
 * Small descriptor structs pair a value with a localized display text, and the GetAll… methods
 * build arrays of them to fill comboboxes. One instance is registered through SetInstance and read
 * through Instance. Product-key handling keeps a cached licensed user name next to the stored key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dorronor.FSSimObjects;
using dorronor.SimObjects;
using dorronor.UI;


namespace dorronor.FDRLib {
  /// <summary>
  /// Pairs an interval in seconds with its combobox text; GetAllShowFreqDescr also uses a negative
  /// interval for its "as recorded" entry.
  /// </summary>
  public struct FrequencyDescr {
    private float _freqInSec;
    public float freqInSec {
      get { return _freqInSec; }
      set { _freqInSec = value; }
    }

    private string _displayText;
    public string displayText {
      get { return _displayText; }
      set { _displayText = value; }
    }
  }

  /// <summary>
  /// Pairs a decimal play factor with its combobox text. Decimal keeps fractions such as 0.03125
  /// exact, so comparing a selection with a listed factor is reliable.
  /// </summary>
  public struct PlayFactorDescr {
    private decimal _factor;
    public decimal Factor {
      get { return _factor; }
      set { _factor = value; }
    }

    private string _displayText;
    public string displayText {
      get { return _displayText; }
      set { _displayText = value; }
    }
  }

  /// <summary>
  /// GetAllShowAircraftDescr builds entries of this type; an empty Title marks the entry that keeps
  /// the original aircraft.
  /// </summary>
  public struct ShowAcftDescr {
    private string _title; // SimObject.title if available
    public string Title {
      get { return _title; }
      set { _title = value; }
    }

    private string _displayText; // text to display in the combobox
    public string displayText {
      get { return _displayText; }
      set { _displayText = value; }
    }
  }

  public struct BoolDescr {
    private bool _val; // value
    public bool val {
      get { return _val; }
      set { _val = value; }
    }

    private string _displayText; // text to display in the combobox
    public string displayText {
      get { return _displayText; }
      set { _displayText = value; }
    }
  }

  
  /// <summary>
  /// Stores no option values itself except the cached licensed user. Persistence is left to the
  /// subclass through the abstract …Property members, and the Def… members supply defaults a
  /// subclass may override.
  /// </summary>
  public abstract class AppOptionsBase {
    /// <summary>
    /// Returns an instance of import/export options
    /// </summary>
    public abstract ExpImportOptionsBase ExpImportOptions { get; }

    /// <summary>
    /// A null value means the licensed user has not been worked out yet, and LicensedUser then
    /// triggers ValidateProductKey. An empty string means there is no licensed user.
    /// </summary>
    private string _licesendUser;


    #region RecordingFrequency
    /// <summary>
    /// The getter replaces a stored value outside the range with the default: a stored 4 exceeds
    /// Max 2 and reads as 0.5. The setter silently ignores out-of-range values, so setting 3 leaves
    /// the stored value unchanged. Min and Max are virtual, so the range depends on the subclass.
    /// </summary>
    public float RecordingFrequency {
      get {
        float f = RecodingFrequencyProperty;
        if (f < MinRecordingFrequency || f > MaxRecordingFrequency) {
          f = DefRecordingFrequency;
        }
        return f;
      }
      set {
        if (value >= MinRecordingFrequency &&
            value <= MaxRecordingFrequency) {
          RecodingFrequencyProperty = value;
        }
      }
    }
    public virtual float DefRecordingFrequency {
      get { return 0.5f; }
    }
    public virtual float MinRecordingFrequency {
      get { return 0.125f; }
    }
    public virtual float MaxRecordingFrequency {
      get { return 2; }
    }
    protected abstract float RecodingFrequencyProperty { get; set; }
    #endregion


    #region ShowFrequency
    /// <summary>
    /// Values of zero or below pass through both the getter and the setter unchecked, which lets
    /// the -1 "as recorded" choice be stored. Positive values are checked against
    /// FlightDataPlayer's bounds; out of range they read as DefShowFrequency and are ignored when
    /// set.
    /// </summary>
    public float ShowFrequency {
      get {
        float f = ShowFrequencyProperty;
        if (f > 0 && (f < FlightDataPlayer.MinShowFrequency || f > FlightDataPlayer.MaxShowFrequency)) {
          f = DefShowFrequency;
        }
        return f;
      }
      set {
        if (value <= 0 ||
            (value >= FlightDataPlayer.MinShowFrequency && value <= FlightDataPlayer.MaxShowFrequency)) {
          ShowFrequencyProperty = value;
        }
      }
    }
    public virtual float DefShowFrequency {
      get { return 1; }
    }
    protected abstract float ShowFrequencyProperty { get; set; }
    #endregion


    #region PlayFrequency
    /// <summary>
    /// Read-only and unvalidated, unlike the recording and show frequencies.
    /// </summary>
    public float PlayFrequency {
      get {
        return PlayFrequencyProperty;
      }
    }
    protected abstract float PlayFrequencyProperty { get; }
    #endregion



    #region PlayAutoRepeat
    public bool PlayAutoRepeat {
      get {
        return PlayAutoRepeatProperty;
      }
      set {
        PlayAutoRepeatProperty = value;
      }
    }
    public virtual bool DefPlayAutoRepeat {
      get { return false; }
    }
    protected abstract bool PlayAutoRepeatProperty { get; set; }
    #endregion
    
    

    #region SizeUserMarks
    /// <summary>
    /// Size.Empty in storage means "use DefMarkSize", and setting a value equal to DefMarkSize
    /// stores Size.Empty. A stored default therefore follows any later change of DefMarkSize. A 0x0
    /// size cannot be kept; it always reads back as the default.
    /// </summary>
    public Size SizeUserMarks {
      get {
        Size s = SizeUserMarksProperty;
        if (s == Size.Empty) {
          s = DefMarkSize;
        }
        return s;
      }
      set {
        if (value == DefMarkSize) {
          SizeUserMarksProperty = Size.Empty;
        } else {
          SizeUserMarksProperty = value;
        }
      }
    }
    public virtual Size DefMarkSize {
      get { return SzMarkLabel.DefMarkSize; }
    }
    protected abstract Size SizeUserMarksProperty { get; set; }
    #endregion



    #region SizeCurrPosition
    /// <summary>
    /// Uses the same Empty-means-default scheme and the same DefMarkSize as SizeUserMarks.
    /// </summary>
    public Size SizeCurrPosition {
      get {
        Size s = SizeCurrPositionProperty;
        if (s == Size.Empty) {
          s = DefMarkSize;
        }
        return s;
      }
      set {
        if (value == DefMarkSize) {
          SizeCurrPositionProperty = Size.Empty;
        } else {
          SizeCurrPositionProperty = value;
        }
      }
    }
    protected abstract Size SizeCurrPositionProperty { get; set; }
    #endregion


    #region ShowAircraftTitle
    public string ShowAircraftTitle {
      get { return ShowAircraftTitleProperty; }
      set { ShowAircraftTitleProperty = value; }
    }

    /// <summary>
    /// Returns the chosen title, or the small dummy aircraft title when none is chosen, whether the
    /// stored value is null or empty.
    /// </summary>
    public string FallbackAircraftTitle {
      get {
        return String.IsNullOrEmpty(ShowAircraftTitle) ?
          DefFallbackAircraftTitle : ShowAircraftTitle;
      }
    }
    
    public virtual string DefShowAircraftTitle {
      get { return ""; }
    }
    
    protected abstract string ShowAircraftTitleProperty { get; set; }
    protected abstract string DummyAircraftSmallProperty { get; }
    protected abstract string DummyAircraftMediumProperty { get; }
    protected abstract string DummyAircraftLargeProperty { get; }

    private string DefFallbackAircraftTitle {
      get {
        return DummyAircraftSmallProperty;
      }
    }

    /// <summary>
    /// The "original" entry is always first. Each dummy aircraft entry is added only when its title
    /// is a key in SimObjBase.fsSimObjList, so the result has between one and four entries. Reusing
    /// one struct variable is fine, because List.Add stores a copy of the value.
    /// </summary>
    public ShowAcftDescr[] GetAllShowAircraftDescr() {
      List<ShowAcftDescr> rc = new List<ShowAcftDescr>();
      ShowAcftDescr sad = new ShowAcftDescr();

      //
      // Original
      //
      sad.Title = "";
      sad.displayText = MsgMgr.getMsg("030ShowAircraftOriginal");
      rc.Add(sad);
      
      //
      // SmallAirCraft
      //
      sad.Title = DummyAircraftSmallProperty;
      if (SimObjBase.fsSimObjList.ContainsKey(sad.Title)) {
        sad.displayText = MsgMgr.getMsg("030ShowAircraftDummySmall");
        rc.Add(sad);
      }

      //
      // MediumAirCraft
      //
      sad.Title = DummyAircraftMediumProperty;
      if (SimObjBase.fsSimObjList.ContainsKey(sad.Title)) {
        sad.displayText = MsgMgr.getMsg("030ShowAircraftDummyMedium");
        rc.Add(sad);
      }

      //
      // LargeAirCraft
      //
      sad.Title = DummyAircraftLargeProperty;
      if (SimObjBase.fsSimObjList.ContainsKey(sad.Title)) {
        sad.displayText = MsgMgr.getMsg("030ShowAircraftDummyLarge");
        rc.Add(sad);
      }

      return rc.ToArray();
    }
    #endregion

    

    #region OutputDirectory
    public abstract string OutputDirectory { get; set; }
    #endregion



    #region Options for MiniFormStartupFS
    public bool StartupFS {
      get { return StartupFSProperty; }
      set { StartupFSProperty = value; }
    }
    public bool ActivateFS {
      get { return ActivateFSProperty; }
      set { ActivateFSProperty = value; }
    }

    public virtual bool DefStartupFS {
      get { return true; }
    }
    public virtual bool DefActivateFS {
      get { return true; }
    }
    protected abstract bool StartupFSProperty { get; set; }
    protected abstract bool ActivateFSProperty { get; set; }
    #endregion



    #region Options for MiniForm
    public bool ShowMiniFormRecording {
      get { return ShowMiniFormRecordingProperty; }
      set { ShowMiniFormRecordingProperty = value; }
    }
    public bool ShowMiniFormPlaying {
      get { return ShowMiniFormPlayingProperty; }
      set { ShowMiniFormPlayingProperty = value; }
    }
    public bool ShowMiniFormShowing {
      get { return ShowMiniFormShowingProperty; }
      set { ShowMiniFormShowingProperty = value; }
    }

    public virtual bool DefShowMiniFormRecording {
      get { return true; }
    }
    public virtual bool DefShowMiniFormPlaying {
      get { return true; }
    }
    public virtual bool DefShowMiniFormShowing {
      get { return true; }
    }
    protected abstract bool ShowMiniFormRecordingProperty { get; set; }
    protected abstract bool ShowMiniFormPlayingProperty { get; set; }
    protected abstract bool ShowMiniFormShowingProperty { get; set; }
    #endregion



    #region MiniFormPosition
    public ContentAlignment MiniFormPosition {
      get { return MiniFormPositionProperty; }
      set { MiniFormPositionProperty = value; }
    }
    public virtual ContentAlignment DefMiniFormPosition {
      get { return ContentAlignment.BottomCenter; }
    }
    protected abstract ContentAlignment MiniFormPositionProperty { get; set; }
    #endregion



    #region MiniFormTransparency
    /// <summary>
    /// The setter clamps to the Min/Max range, so 95 is stored as 90 and -5 as 0. The getter
    /// returns whatever storage holds without clamping.
    /// </summary>
    public int MiniFormTransparency {
      get { return MiniFormTransparencyProperty; }
      set {
        MiniFormTransparencyProperty = Math.Min(Math.Max(
          MinMiniFormTransparency, value), MaxMiniFormTransparency);
      }
    }
    /// <summary>
    /// calculated property for window opacity.
    /// The value is derived from MiniFormTransparency (in percent).
    /// </summary>
    public double MiniFormOpacity {
      // The difference is cast to double before dividing, so the result is not truncated by
      // integer division. With 25 percent transparency, (100 - 25) / 100 gives an opacity of 0.75;
      // at the maximum of 90 it gives 0.1.
      get {
        return ((double)(100 - MiniFormTransparency) / 100);
      }
    }
    public virtual int DefMiniFormTransparency {
      get { return 25; }
    }
    public virtual int MinMiniFormTransparency {
      get { return 0; }
    }
    public virtual int MaxMiniFormTransparency {
      get { return 90; }
    }
    protected abstract int MiniFormTransparencyProperty { get; set; }
    #endregion



    #region other Filght Options
    public bool ShowMarkList {
      get { return ShowMarkListProperty; }
      set { ShowMarkListProperty = value; }
    }
    public virtual bool DefShowMarkList {
      get { return true; }
    }
    protected abstract bool ShowMarkListProperty { get; set; }

    /// <summary>
    /// The default of 1 matches the factor-1 entry returned by GetAllPlayFactorDescr.
    /// </summary>
    public virtual decimal DefPlayFactor {
      get { return 1; }
    }
    #endregion



    #region LoadFSFlight
    public CheckState LoadFSFlight {
      get { return LoadFSFlightProperty; }
      set { LoadFSFlightProperty = value; }
    }
    public virtual CheckState DefLoadFSFlight {
      // Uses the third CheckState value as the default, so the option starts neither checked nor
      // unchecked.
      get { return CheckState.Indeterminate; }
    }
    protected abstract CheckState LoadFSFlightProperty { get; set; }
    #endregion



    #region FlightSim Process Name
    /// <summary>
    /// Name of the Simulators Process name (i.e. "FS10")
    /// </summary>
    public string FSProcessName {
      get {
        return FSProcessNameProperty;
      }
    }

    /// <summary>
    /// Name of the Simulators executable file name (i.e. "FS9.EXE")
    /// </summary>
    public string FSExe {
      get {
        // Comes from FSPFileMgr rather than from a subclass property, unlike FSProcessName.
        return FSPFileMgr.getFilename(FSPFileMgr.FileType.FSExe);
      }
    }

    protected abstract string FSProcessNameProperty { get; }
    #endregion



    #region instance
    /// <summary>
    /// Stays null until SetInstance is called, so Instance must not be used before that.
    /// </summary>
    private static AppOptionsBase _instance;

    /// <summary>
    /// The program's one options object.
    /// </summary>
    public static AppOptionsBase Instance {
      get { return _instance; }
    }

    public static void SetInstance(AppOptionsBase pInstance) {
      _instance = pInstance;
    }
    #endregion

    #region product/registration key
		/// <summary>
		/// A null or empty value clears both the key and the cached user. Any other value is stored
		/// only when CheckProductKey accepts it; a rejected key is ignored and the previous key and
		/// user stay in place.
		/// </summary>
		public string ProductKey {
      get { return ProductKeyProperty; }
      set {
				string userInKey;

				if (String.IsNullOrEmpty(value)) {
					ProductKeyProperty = String.Empty;
					_licesendUser = String.Empty;
				} else {
						if ((CheckProductKey(value, out userInKey))) {
							ProductKeyProperty = value;
							_licesendUser = userInKey;
						}
					}
			}
		}

		/// <summary>
		/// True exactly when no product key is stored, regardless of whether that key would pass
		/// validation.
		/// </summary>
		public bool IsDemoVersion {
			get {
				return String.IsNullOrEmpty(ProductKey);
			}
		}

		public string LicensedUser {
			get {
				// The user is validated lazily, on first access, while the cache is still null;
				// later calls return the cached name.
				if (_licesendUser == null) {
					ValidateProductKey();
				}

				return _licesendUser;
			}
		}

		private string GetManualFileName() {
			// The manual lives in a "Manuals" folder next to the startup folder, not inside it,
			// and is named after the current language with a .pdf extension. For a startup path of
			// C:\App\bin and language "en", the result is C:\App\Manuals\en.pdf.
			string szManualDir = Path.Combine(
				Path.GetDirectoryName(Application.StartupPath), "Manuals");

			string szManualFile = Path.ChangeExtension(MsgMgr.currLang, "pdf");

			return Path.Combine(szManualDir, szManualFile);
		}

		public string ManualPath {
			get {
				return GetManualFileName();
			}
		}

    protected abstract string ProductKeyProperty { get; set; }
    protected abstract bool IsFirstStartupProperty { get; set; }

    /// <summary>
    /// Verifies the Product Key.
    /// </summary>
    /// <param name="pKey">The Product Key to verify</param>
    /// <param name="pUserInKey">The Licensed-Name from pKey. Only valid if
    /// pKey is valid!</param>
    /// <returns>true, if Key is valid </returns>
    public virtual bool CheckProductKey(string pKey, out string pUserInKey) {
      // This base version accepts every key and reports an empty user name. With it, any non-empty
      // key is stored and LicensedUser is empty.
      pUserInKey = String.Empty;
      return true;
    }

    /// <summary>
    /// Rechecks the stored key. On success it refreshes the cached user name; on failure it clears
    /// both the key and the user.
    /// </summary>
    public void ValidateProductKey() {
			string userInKey;

      if (CheckProductKey(ProductKey, out userInKey)) {
				_licesendUser = userInKey;
			} else {
				// Assigning an empty key goes through the setter's empty branch, which also clears
				// _licesendUser. The next line repeats that step.
				ProductKey = String.Empty;
				_licesendUser = String.Empty;
			}
    }
    #endregion



    #region IsFirstStartup
    public bool IsFirstStartup {
      get { return IsFirstStartupProperty; }
      set { IsFirstStartupProperty = value; }
    }
    #endregion



    #region List of available options for Comboboxes
    /// <summary>
    /// Intervals are listed from longest to shortest. The list spans 2 to 0.125 seconds, the same
    /// bounds as the base Min/MaxRecordingFrequency, so every entry passes the RecordingFrequency
    /// setter unless a subclass narrows the range.
    /// </summary>
    public virtual FrequencyDescr[] GetAllRecordingFreqDescr() {
      List<FrequencyDescr> rc = new List<FrequencyDescr>();
      FrequencyDescr fi = new FrequencyDescr();

      // Freqrequency 2s
      fi.freqInSec = 2f;
      fi.displayText = MsgMgr.getMsg("030Freq_2");
      rc.Add(fi);

      // Freqrequency 1s
      fi.freqInSec = 1f;
      fi.displayText = MsgMgr.getMsg("030Freq_1");
      rc.Add(fi);

      // Freqrequency 1/2s
      fi.freqInSec = 0.5f;
      fi.displayText = MsgMgr.getMsg("030Freq_1/2");
      rc.Add(fi);

      // Freqrequency 1/4s
      fi.freqInSec = 0.25f;
      fi.displayText = MsgMgr.getMsg("030Freq_1/4");
      rc.Add(fi);

      // Freqrequency 1/8s
      fi.freqInSec = 0.125f;
      fi.displayText = MsgMgr.getMsg("030Freq_1/8");
      rc.Add(fi);

      return rc.ToArray();
    }

    /// <summary>
    /// Extends the recording list with a 4-second entry first and an "as recorded" entry last.
    /// </summary>
    public virtual FrequencyDescr[] GetAllShowFreqDescr() {
      List<FrequencyDescr> rc = new List<FrequencyDescr>();
      FrequencyDescr fi = new FrequencyDescr();

      // Freqrequency 4s
      fi.freqInSec = 4f;
      fi.displayText = MsgMgr.getMsg("030Freq_4");
      rc.Add(fi);

      // Freqrequency 2s
      fi.freqInSec = 2f;
      fi.displayText = MsgMgr.getMsg("030Freq_2");
      rc.Add(fi);

      // Freqrequency 1s
      fi.freqInSec = 1f;
      fi.displayText = MsgMgr.getMsg("030Freq_1");
      rc.Add(fi);

      // Freqrequency 1/2s
      fi.freqInSec = 0.5f;
      fi.displayText = MsgMgr.getMsg("030Freq_1/2");
      rc.Add(fi);

      // Freqrequency 1/4s
      fi.freqInSec = 0.25f;
      fi.displayText = MsgMgr.getMsg("030Freq_1/4");
      rc.Add(fi);

      // Freqrequency 1/8s
      fi.freqInSec = 0.125f;
      fi.displayText = MsgMgr.getMsg("030Freq_1/8");
      rc.Add(fi);

      // Frequency as recorded
      fi.freqInSec = -1;
      // The -1 interval is accepted by the ShowFrequency setter because values at or below zero
      // bypass its range check.
      fi.displayText = MsgMgr.getMsg("030Freq_AsRecorded");
      rc.Add(fi);
      
      return rc.ToArray();
    }

    /// <summary>
    /// The factors are the powers of two from 32 down to 1/32, listed from fastest to slowest; each
    /// fraction is written as an exact decimal.
    /// </summary>
    public virtual PlayFactorDescr[] GetAllPlayFactorDescr() {
      List<PlayFactorDescr> rc = new List<PlayFactorDescr>();
      PlayFactorDescr pfd = new PlayFactorDescr();
      
      // Factor 32
      pfd.Factor = 32;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_32");
      rc.Add(pfd);
      
      // Factor 16
      pfd.Factor = 16;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_16");
      rc.Add(pfd);
      
      // Factor 8
      pfd.Factor = 8;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_8");
      rc.Add(pfd);

      // Factor 4
      pfd.Factor = 4;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_4");
      rc.Add(pfd);
      
      // Factor 2
      pfd.Factor = 2;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_2");
      rc.Add(pfd);
      
      // Factor 1
      pfd.Factor = 1;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_1");
      rc.Add(pfd);
      
      // Factor 1/2
      pfd.Factor = 0.5m;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_1/2");
      rc.Add(pfd);

      // Factor 1/4
      pfd.Factor = 0.25m;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_1/4");
      rc.Add(pfd);

      // Factor 1/8
      pfd.Factor = 0.125m;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_1/8");
      rc.Add(pfd);

      // Factor 1/16
      pfd.Factor = 0.0625m;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_1/16");
      rc.Add(pfd);

      // Factor 1/32
      pfd.Factor = 0.03125m;
      pfd.displayText = MsgMgr.getMsg("030PlayFactor_1/32");
      rc.Add(pfd);

      return rc.ToArray();
    }
    #endregion
  }
}
