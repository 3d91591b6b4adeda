/*
 * Recorder for this application. New flight logs are created as FDRFlightLogSz, and the user
 * aircraft object is chosen from the recording level in the options. The UserAcft getter keeps one
 * cached aircraft object and replaces it whenever its type no longer matches the level, so a
 * change of the option takes effect on the next read.
 */
using dorronor.FDRLib;
using dorronor.SimConnectUtils;
using dorronor.Utils;
using System.Windows.Forms;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.FSSimObjects;
using dorronor.UI;

namespace dorronor.FlightDataRecorderSz {
    class FlightDataRecorderSz : FlightDataRecorder {
        SimObjFDR _userAcftSz;

        #region Create...

        protected override FDRFlightLogBase _CreateNewFlightLog()
        {
            return FDRFlightLogSz.CreateNew();
        }

        #endregion
        /// <summary>
        /// description of the user-controlled aircraft (position, speed, etc...)
        /// </summary>
        protected override SimObjFDR UserAcft {
            get {
                var recordingLevel = AppData.Options.RecordingLevel;
                // DataSet2 needs a SimObjFDR2, and any other level uses a plain SimObjFDR. The
                // exact type is compared, so a SimObjFDR2 left from DataSet2 is replaced even
                // though it derives from SimObjFDR.
                if( recordingLevel == AppOptions.DataToBeRecorded.DataSet2 ) {
                    if( _userAcftSz != null )
                        if(_userAcftSz.GetType() != typeof(SimObjFDR2)) {
                            // The handler is detached before the old object is dropped, so that
                            // object no longer calls UserAcft_PropertyChanged on this recorder.
                            _userAcftSz.PropertyChanged -= UserAcft_PropertyChanged;
                            _userAcftSz = null;
                        }
                    if( _userAcftSz == null ) {
                        // Each new object is subscribed at once, so whichever object is returned
                        // reports its property changes.
                        _userAcftSz = new SimObjFDR2( );
                        _userAcftSz.PropertyChanged += UserAcft_PropertyChanged;
                    }
                } else {
                    if( _userAcftSz != null )
                        if(_userAcftSz.GetType() != typeof( SimObjFDR )) {
                            _userAcftSz.PropertyChanged -= UserAcft_PropertyChanged;
                            _userAcftSz = null;
                        }
                    if( _userAcftSz == null ) {
                        _userAcftSz = new SimObjFDR( );
                        _userAcftSz.PropertyChanged += UserAcft_PropertyChanged;
                    }
                }
                return _userAcftSz;
            }
        }

    }
}
