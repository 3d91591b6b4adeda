using dorronor.FlightDataRecorderSz.Properties;
using dorronor.UI;
using System.Drawing;

namespace dorronor.FlightDataRecorderSz
  {
  /// <summary>
  /// Colour settings for the graphs; the table from the settings and the fallback table hold the
  /// same seven types.
  /// </summary>
  class AppColorMgr : AppColorMgrBase
    {
    /// <summary>
    /// Clearing first means the table afterwards holds exactly the seven types read here.
    /// </summary>
    protected override void readFromProperties ()
      {
      _appColorDict.Clear();

      _appColorDict[ColorMgr.ColorType.Interval] = Settings.Default.ColorInterval;
      _appColorDict[ColorMgr.ColorType.CurrPosition] = Settings.Default.ColorCurrPosition;
      _appColorDict[ColorMgr.ColorType.UserMarks] = Settings.Default.ColorUserMarks;
      _appColorDict[ColorMgr.ColorType.Background] = Settings.Default.ColorBackground;
      _appColorDict[ColorMgr.ColorType.Line1] = Settings.Default.ColorLine1;
      _appColorDict[ColorMgr.ColorType.Line2] = Settings.Default.ColorLine2;
      _appColorDict[ColorMgr.ColorType.Grid] = Settings.Default.ColorGrid;
      }

    /// <summary>
    /// Fallback colours; the background and the second line share WhiteSmoke.
    /// </summary>
    protected override void setDefaultColors()
      {
      _appDefaultColorDict.Clear();
      _appDefaultColorDict[ColorMgr.ColorType.Interval] = Color.DarkGreen;
      _appDefaultColorDict[ColorMgr.ColorType.CurrPosition] = Color.DarkOrange;
      _appDefaultColorDict[ColorMgr.ColorType.UserMarks] = Color.Crimson;
      _appDefaultColorDict[ColorMgr.ColorType.Background] = Color.WhiteSmoke;
      _appDefaultColorDict[ColorMgr.ColorType.Line1] = Color.White;
      _appDefaultColorDict[ColorMgr.ColorType.Line2] = Color.WhiteSmoke;
      _appDefaultColorDict[ColorMgr.ColorType.Grid] = Color.Gainsboro;
      }

    /// <summary>
    /// All seven types must be in the current table, or the indexer throws and nothing is saved.
    /// </summary>
    protected override void saveToProperties ()
      {
      Settings.Default.ColorInterval = _appColorDict[ColorMgr.ColorType.Interval];
      Settings.Default.ColorCurrPosition = _appColorDict[ColorMgr.ColorType.CurrPosition];
      Settings.Default.ColorUserMarks = _appColorDict[ColorMgr.ColorType.UserMarks];
      Settings.Default.ColorBackground = _appColorDict[ColorMgr.ColorType.Background];
      Settings.Default.ColorLine1 = _appColorDict[ColorMgr.ColorType.Line1];
      Settings.Default.ColorLine2 = _appColorDict[ColorMgr.ColorType.Line2];
      Settings.Default.ColorGrid = _appColorDict[ColorMgr.ColorType.Grid];
      // Persists all user settings, not only the colours.
      Settings.Default.Save();
      }
    }
  }
