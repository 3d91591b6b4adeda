/*
 * Keeps the application's shared objects in static fields and hands them out through internal
 * properties. The message, font and color managers and the simulator object list are assigned from
 * outside through setters. The options, SimConnect handler, recorder and player have only getters
 * and are created by Initialize, so Initialize has to run before any of those four is read, or
 * they return null.
 */
using dorronor.FDRLib;
using dorronor.FSSimObjects;
using dorronor.Utils;
using dorronor.SimConnectUtils;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.UI;

namespace dorronor.FlightDataRecorderSz {
    static class AppData {
        static AppMsgMgr _appMsgMgr;
        static AppFontMgr _appFontMgr;
        static AppColorMgr _appColorMgr;
        static AppOptions _appOptions;
        static FSSimObjects.FSSimObjList _FSSimObjList;
        static SimConnectHandler _simConnectHandler;
        static FlightDataRecorderSz _flightDataRecorder;
        static FlightDataPlayer _flightDataPlayer;

        internal static AppMsgMgr AppMsgMgr {
            get { return AppData._appMsgMgr; }
            set { AppData._appMsgMgr = value; }
        }

        internal static AppFontMgr AppFontMgr {
            get { return AppData._appFontMgr; }
            set { AppData._appFontMgr = value; }
        }

        internal static AppColorMgr AppColorMgr {
            get { return AppData._appColorMgr; }
            set { AppData._appColorMgr = value; }
        }
        internal static AppOptions Options {
            get { return AppData._appOptions; }
        }

        internal static FSSimObjects.FSSimObjList FSSimObjList {
            get { return AppData._FSSimObjList; }
            set { AppData._FSSimObjList = value; }
        }

        internal static SimConnectHandler simConnectHandler {
            get { return _simConnectHandler; }
        }

        internal static FlightDataRecorderSz Recorder {
            get { return _flightDataRecorder; }
        }

        internal static FlightDataPlayer Player {
            get { return _flightDataPlayer; }
        }

        /// <summary>
        /// Each call creates all four read-only objects again, so a second call replaces the
        /// existing recorder, player and handler.
        /// </summary>
        public static void Initialize()
        {
            // Reuses the options object already held by AppOptionsBase.Instance and creates a new
            // AppOptions only when Instance is null.
            _appOptions = (AppOptions)AppOptionsBase.Instance ?? new AppOptions();

            _simConnectHandler = new SimConnectHandler();
            _flightDataRecorder = new FlightDataRecorderSz();
            _flightDataPlayer = new FlightDataPlayer();
        }
    }
}
