using System;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.SimConnectUtils;
using dorronor.Utils;

namespace dorronor.SimObjects {
    /// <summary>
    /// An AI object that this program inserts into the simulator and removes again. Without an
    /// altitude it is placed on the ground.
    /// </summary>
    public class SimObjCrea : SimObjBase, ICloneable {
        private double _latitude;
        private double _longitude;
        private double? _heading;
        private double? _altitude;
        private double? _pitch;
        private double? _bank;
        private bool _engineAutoStart;
        private bool _removeWhenInserted;

        public SimObjCrea(string pTitle, double pLatitude, double pLongitude, double? pHeading, double? pAltitude, double? pPitch, double? pBank, bool pEngineAutoStart) {
            title = pTitle;
            _latitude = pLatitude;
            _longitude = pLongitude;
            _heading = pHeading;
            _altitude = pAltitude;
            _pitch = pPitch;
            _bank = pBank;
            _engineAutoStart = pEngineAutoStart;
        }

        public string DisplayName { get { return GetDisplayName(title); } }
        public bool ExistsInFS { get { return fsSimObjList != null && fsSimObjList.ContainsKey(title); } }
        public string LatitudeString { get { return SzUtils.latFltToStrDegMin(_latitude); } }
        public string LongitudeString { get { return SzUtils.lonFltToStrDegMin(_longitude); } }
        public double? heading { get { return _heading; } }
        public double? altitude { get { return _altitude; } }
        public double? pitch { get { return _pitch; } }
        public double? bank { get { return _bank; } }
        public bool engineAutoStart { get { return _engineAutoStart; } }

        public object Clone() {
            SimObjCrea copy = (SimObjCrea)MemberwiseClone();
            copy.resetCopy();
            copy._removeWhenInserted = false;
            return copy;
        }

        /// <summary>
        /// Takes the position of another object; an inserted object moves there.
        /// </summary>
        public virtual void CopyValuesFrom(SimObjCrea pSimObj) {
            _latitude = pSimObj._latitude;
            _longitude = pSimObj._longitude;
            _heading = pSimObj._heading;
            _altitude = pSimObj._altitude;
            _pitch = pSimObj._pitch;
            _bank = pSimObj._bank;
            _engineAutoStart = pSimObj._engineAutoStart;
            if (status == Status.Inserted)
                updateInFS();
        }

        #region create, update and remove in FS

        /// <summary>
        /// Inserts the object; it is Inserted once the simulator has given it an object id.
        /// </summary>
        public void createInFS() {
            if (status != Status.NotInserted || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished) return;
            status = Status.Inserting;
            _removeWhenInserted = false;

            SIMCONNECT_DATA_INITPOSITION pos = new SIMCONNECT_DATA_INITPOSITION();
            pos.Latitude = _latitude;
            pos.Longitude = _longitude;
            pos.Altitude = _altitude ?? 0.0;
            pos.Heading = _heading ?? 0.0;
            pos.Pitch = _pitch ?? 0.0;
            pos.Bank = _bank ?? 0.0;
            pos.OnGround = _altitude.HasValue ? 0u : 1u;
            simConnHndl.createSimObject(title, pos, createInFS_2);
        }

        private void createInFS_2(uint pObjectId) {
            _objId = pObjectId;
            if (_removeWhenInserted) {
                removeFromFS();
                return;
            }
            status = Status.Inserted;
            if (_engineAutoStart)
                simConnHndl.transmitClientEvent(pObjectId, "ENGINE_AUTO_START");
            createInFS_2_additional();
        }

        /// <summary>
        /// Called once the object is inserted, for what derived classes send in addition.
        /// </summary>
        protected virtual void createInFS_2_additional() {
        }

        /// <summary>
        /// Sends the position to the inserted object.
        /// </summary>
        protected virtual void updateInFS() {
            if (status != Status.Inserted || !_objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished) return;
            FSDataPosAbs pos = new FSDataPosAbs();
            pos.latitude = _latitude;
            pos.longitude = _longitude;
            pos.altitude = _altitude ?? 0.0;
            pos.heading = _heading ?? 0.0;
            pos.pitch = _pitch ?? 0.0;
            pos.bank = _bank ?? 0.0;
            SimConnectHandler.DataDefintionID defId = simConnHndl.getDataDefinitionId(typeof(FSDataPosAbs), FSDataPosAbs.setupFunc);
            simConnHndl.simConnect.SetDataOnSimObject(defId, _objId.Value, SIMCONNECT_DATA_SET_FLAG.DEFAULT, pos);
        }

        /// <summary>
        /// Deletes the object from the simulator; one still being inserted is deleted as soon as
        /// it has its id.
        /// </summary>
        public void removeFromFS() {
            if (status == Status.Inserting && !_objId.HasValue) {
                _removeWhenInserted = true;
                return;
            }
            if (_objId.HasValue && SimConnectStatus == SimConnectHandler.Status.ConnectionEstablished)
                simConnHndl.removeSimObject(_objId.Value);
            _objId = null;
            status = Status.NotInserted;
        }

        #endregion
    }

    /// <summary>
    /// An AI object at an absolute position (altitude in feet above sea level).
    /// </summary>
    public class SimObjCreaAlt : SimObjCrea {
        public SimObjCreaAlt(string pTitle, double pLatitude, double pLongitude, double pHeading, double pPitch, double pBank, double pAltitudeFt, bool pEnginesOn)
            : base(pTitle, pLatitude, pLongitude, pHeading, pAltitudeFt, pPitch, pBank, pEnginesOn) {
        }
    }
}
