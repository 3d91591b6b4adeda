/*
 * Maps seven chart and mark-list colors between the base class's color dictionaries and the
 * application's user settings. readFromProperties fills the current dictionary from settings,
 * setDefaultColors fills a separate default dictionary with fixed colors, and saveToProperties
 * writes the current dictionary back and persists it. All three methods cover the same seven
 * ColorType keys.
 */
using dorronor.FlightDataRecorderSz.Properties;
using dorronor.UI;
using System.Drawing;

namespace dorronor.FlightDataRecorderSz
  {
  class AppColorMgr : AppColorMgrBase
    {
    protected override void readFromProperties ()
      {
      // Clearing first means only the seven keys set below remain, whatever the dictionary held
      // before.
      _appColorDict.Clear();

      _appColorDict[ColorMgr.ColorType.RecordingIntervalRectangle] = Settings.Default.ColorInterval;
      _appColorDict[ColorMgr.ColorType.MarkCurrentPosition] = Settings.Default.ColorCurrPosition;
      _appColorDict[ColorMgr.ColorType.MarkUserDefined] = Settings.Default.ColorUserMarks;
      _appColorDict[ColorMgr.ColorType.FlightLogIntervalBackground] = Settings.Default.ColorBackground;
      // Setting names differ from the type names here: MarkList pairs with ColorLine1, MarkListAlt
      // with ColorLine2 and MarkListLines with ColorGrid, and saveToProperties must keep the same
      // pairs.
      _appColorDict[ColorMgr.ColorType.MarkList] = Settings.Default.ColorLine1;
      _appColorDict[ColorMgr.ColorType.MarkListAlt] = Settings.Default.ColorLine2;
      _appColorDict[ColorMgr.ColorType.MarkListLines] = Settings.Default.ColorGrid;
      }

    protected override void setDefaultColors()
      {
      _appDefaultColorDict.Clear();
      _appDefaultColorDict[ColorMgr.ColorType.RecordingIntervalRectangle] = Color.DarkGreen;
      _appDefaultColorDict[ColorMgr.ColorType.MarkCurrentPosition] = Color.DarkOrange;
      _appDefaultColorDict[ColorMgr.ColorType.MarkUserDefined] = Color.Crimson;
      _appDefaultColorDict[ColorMgr.ColorType.FlightLogIntervalBackground] = Color.WhiteSmoke;
      _appDefaultColorDict[ColorMgr.ColorType.MarkList] = Color.White;
      _appDefaultColorDict[ColorMgr.ColorType.MarkListAlt] = Color.WhiteSmoke;
      _appDefaultColorDict[ColorMgr.ColorType.MarkListLines] = Color.Gainsboro;
      }

    protected override void saveToProperties ()
      {
      // Every key is read back, so all seven must be in the dictionary, as readFromProperties
      // leaves them.
      Settings.Default.ColorInterval = _appColorDict[ColorMgr.ColorType.RecordingIntervalRectangle];
      Settings.Default.ColorCurrPosition = _appColorDict[ColorMgr.ColorType.MarkCurrentPosition];
      Settings.Default.ColorUserMarks = _appColorDict[ColorMgr.ColorType.MarkUserDefined];
      Settings.Default.ColorBackground = _appColorDict[ColorMgr.ColorType.FlightLogIntervalBackground];
      Settings.Default.ColorLine1 = _appColorDict[ColorMgr.ColorType.MarkList];
      Settings.Default.ColorLine2 = _appColorDict[ColorMgr.ColorType.MarkListAlt];
      Settings.Default.ColorGrid = _appColorDict[ColorMgr.ColorType.MarkListLines];
      Settings.Default.Save();
      }
    }
  }
