using dorronor.FDRLib;
using dorronor.FSSimObjects;
using dorronor.SimObjects;
using dorronor.UI;
using dorronor.FlightDataRecorderSz.Properties;

namespace dorronor.FlightDataRecorderSz
  {
  internal partial class FormSplash
    {
    private AppOptions _appOptions;
    private AppMsgMgr _appMsgMgr;

    /// <summary>
    /// Builds what the flight logs and the main window work on: the shared objects of AppData, the
    /// simulator folder and its aircraft, and the connection that logs and sim objects use.
    /// </summary>
    private void createSharedObjects()
      {
      SetFSPath(Settings.Default.FSPath);
      AppData.Initialize();
      AppData.AppMsgMgr = _appMsgMgr;
      AppData.AppFontMgr = new AppFontMgr();
      AppData.AppColorMgr = new AppColorMgr();
      AppData.FSSimObjList = new FSSimObjList(FSPFileMgr.getPath(FSPFileMgr.DirType.FSDir));
      SimObjBase.fsSimObjList = AppData.FSSimObjList;
      SimObjBase.SimConnectHndl = AppData.simConnectHandler;
      FDRFlightLogBase.SimConnectHndl = AppData.simConnectHandler;
      }
    }
  }
