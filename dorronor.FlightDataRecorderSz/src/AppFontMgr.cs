/*
 * Maps six UI font roles between the base class's font dictionaries and user settings.
 * readFromProperties loads the current fonts from settings, setDefaultFonts builds fixed
 * 8.25-point defaults, and saveToProperties writes the current fonts back and persists them.
 */
using dorronor.UI;
using dorronor.FlightDataRecorderSz.Properties;
using System.Drawing;

namespace dorronor.FlightDataRecorderSz
  {
  class AppFontMgr : AppFontMgrBase
    {
    protected override void readFromProperties ()
      {
	  _appFontDict.Clear();
	  _appFontDict[FontMgr.FontType.Data] = Settings.Default.FontData;
	  _appFontDict[FontMgr.FontType.Menu] = Settings.Default.FontMenu;
	  _appFontDict[FontMgr.FontType.OnForm] = Settings.Default.FontOnForm;
	  _appFontDict[FontMgr.FontType.Grid] = Settings.Default.FontGrid;
	  // Button pairs with the FontButtons setting and Fixed1 with FontFixed, and saveToProperties
	  // uses the same pairs.
	  _appFontDict[FontMgr.FontType.Button] = Settings.Default.FontButtons;
	  _appFontDict[FontMgr.FontType.Fixed1] = Settings.Default.FontFixed;
	  }

    protected override void setDefaultFonts ()
      {
	  _appDefaultFontDict.Clear();
	  _appDefaultFontDict[FontMgr.FontType.Data] = new Font("Microsoft Sans Serif", 8.25F);
	  _appDefaultFontDict[FontMgr.FontType.Menu] = new Font("Tahoma", 8.25F);
	  _appDefaultFontDict[FontMgr.FontType.OnForm] = new Font("Microsoft Sans Serif", 8.25F);
	  _appDefaultFontDict[FontMgr.FontType.Grid] = new Font("Microsoft Sans Serif", 8.25F);
	  _appDefaultFontDict[FontMgr.FontType.Button] = new Font("Microsoft Sans Serif", 8.25F);
	  // Fixed1 is the only default with a monospaced face; the others use proportional faces.
	  _appDefaultFontDict[FontMgr.FontType.Fixed1] = new Font("Courier New", 8.25F);
      }

    protected override void saveToProperties ()
      {
      // All six keys are read back, so the dictionary must hold each of them, as
      // readFromProperties leaves it.
      Settings.Default.FontData = _appFontDict[FontMgr.FontType.Data];
      Settings.Default.FontMenu = _appFontDict[FontMgr.FontType.Menu];
      Settings.Default.FontOnForm = _appFontDict[FontMgr.FontType.OnForm];
      Settings.Default.FontGrid = _appFontDict[FontMgr.FontType.Grid];
      Settings.Default.FontButtons = _appFontDict[FontMgr.FontType.Button];
      Settings.Default.FontFixed = _appFontDict[FontMgr.FontType.Fixed1];
      Settings.Default.Save();
      }
    }
  }
