using System;
using System.Linq;

using dorronor.SimObjects;
using dorronor.Utils;
using dorronor.SimConnectUtils;
using dorronor.UI;
using Microsoft.FlightSimulator.SimConnect;


namespace dorronor.FDRLib
{
    public class SimObjFDR : SimObjects.SimObjUserAcft
    {
        FSDataFDR _fsData;
        public FSDataFDR Data
        {
            get { return _fsData; }
        }

        #region SimObjExist

        // Summary:
        //     Gets position data from FS. To be defined in each derived class.
        public override void getPosFromFS()
        {
            getPosFromFS<FSDataFDR>();
        }

        //
        // Summary:
        //     init monitoring position of this aircraft with a delay between calls. monitorPos_2
        //     will be called when a SimConnect packet with the monitored
        //     data is completed. This may be triggered on each simulation frame, or within
        //     the specified delay (by Delta time) minimum.
        //
        // Parameters:
        //   pIntervalInSec:
        //     minimum delay in seconds between monitored events. Use 0 if no delay is to be
        //     applied.
        //
        //   pOnlyWhenChanged:
        //     true means that the monitoring should happen only when the data values
        //     have changed since the last event. (applies to On Frame monitoring, when pIntervalInSec
        //     = 0).
        public override void monitorPos(UInt32 pIntervalInSec, bool pOnlyWhenChanged)
        {
            base.monitorPos<FSDataFDR>(pIntervalInSec, pOnlyWhenChanged);
        }

        // Summary:
        //     init monitoring position of this aircraft with a delay between calls. monitorPos_2
        //     will be called when a SimConnect packet with the monitored
        //     data is completed. This may be triggered on each simulation frame, or within
        //     the specified delay (by Delta time) minimum.
        //
        // Parameters:
        //   pIntervalInSec:
        //     Minimum periodicity in seconds across which to send monitoring calls. Use 0 if no delay is to be
        //     applied.
        //
        //   pOnlyWhenChanged:
        //     true means that the monitoring should happen only when the data values
        //     have changed since the last event. (applies to On Frame monitoring, when pIntervalInSec
        //     = 0).
        public override void monitorPos(float pIntervalInSec, bool pOnlyWhenChanged)
        {
            base.monitorPos<FSDataFDR>(pIntervalInSec, pOnlyWhenChanged);
        }

        protected override void monitorPos_2(Object o)
        {
            FSDataFDR fsd = o as FSDataFDR;
            if (fsd == null)
            {
                SzUtils.checkParameterType(GetType() + " monitorPos_2", o, typeof(FSDataFDR));
            }

            _fsData = fsd;

            dorronor.SimConnectUtils.FSDataPosAll fsdp = o as dorronor.SimConnectUtils.FSDataPosAll;
            if (fsdp != null)
            {
                // let base also do its stuff
                base.monitorPos_2(fsdp); // base.monitorPos_2 is protected so need to call for base instance
            }
        }

        public virtual RecItemUAPos GetRecItem(TimeSpan pTimeStamp)
        {
            return new RecItemUAPos(pTimeStamp, Data);
        }

        #endregion // SimObjExist

        internal void PlayNext(FSDataFDR pNewValues)
        {
            if (!_objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished)
                return;

            FSDataFDR prevProps = _fsData;
            _fsData = pNewValues;

            SimConnectHandler.DataDefintionID ddid;
            ddid = simConnHndl.getDataDefinitionId(typeof(FSDataFDRSettable), FSDataFDRSettable.setupFunc);
            simConnHndl.simConnect.SetDataOnSimObject(ddid, objId.Value, SIMCONNECT_DATA_SET_FLAG.DEFAULT, _fsData.FSDataToSet);

            if (prevProps == null)
                return;

            SimConnectHandler.DataDefintionID ge;

            // GEAR_HANDLE_POSITION
            if (_fsData.IsGearRetractable)
            {
                if (!_fsData.FSDataToSetGear.Equals(prevProps.FSDataToSetGear))
                {
                    ge = simConnHndl.getDataDefinitionId(typeof(FSDataFDRSettableGear), FSDataFDRSettableGear.setupFunc);
                    simConnHndl.simConnect.SetDataOnSimObject(ge, objId.Value, SIMCONNECT_DATA_SET_FLAG.DEFAULT, _fsData.FSDataToSetGear);
                }
            }

            if (!prevProps.enginesOn && _fsData.enginesOn)
                startEngines();
            else
                if (prevProps.enginesOn && !_fsData.enginesOn)
                    shutdownEngines();

            _fsData.Lights.SyncWithFS(simConnHndl, objId.Value, prevProps.Lights);
        }

        public void PlayInit()
        {
            if (!_objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished)
                return;

            simConnHndl.transmitClientEvent(_objId.Value, "SLEW_OFF");
            simConnHndl.transmitClientEvent(_objId.Value, "PAUSE_OFF");

            simConnHndl.transmitClientEvent(_objId.Value, "FREEZE_LATITUDE_LONGITUDE_SET", 1);
            simConnHndl.transmitClientEvent(_objId.Value, "FREEZE_ALTITUDE_SET", 1);
            simConnHndl.transmitClientEvent(_objId.Value, "FREEZE_ATTITUDE_SET", 1);

            getPosFromFS();
        }

        public void PlayStop()
        {
            if (!_objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished)
                return;

            simConnHndl.transmitClientEvent(_objId.Value, "SLEW_ON");
            simConnHndl.transmitClientEvent(_objId.Value, "PAUSE_ON");

            simConnHndl.transmitClientEvent(_objId.Value, "FREEZE_LATITUDE_LONGITUDE_SET", 0);
            simConnHndl.transmitClientEvent(_objId.Value, "FREEZE_ALTITUDE_SET", 0);
            simConnHndl.transmitClientEvent(_objId.Value, "FREEZE_ATTITUDE_SET", 0);
        }
    }
}
