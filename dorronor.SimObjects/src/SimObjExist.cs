using System;
using System.Diagnostics;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.SimConnectUtils;

namespace dorronor.SimObjects {
    /// <summary>
    /// An object that exists in the simulator already, such as the user aircraft. It counts as
    /// inserted once its first data have arrived.
    /// </summary>
    public class SimObjExist : SimObjBase {
        private SimConnectHandler.RequestID? _monitorRequest;
        private SimConnectHandler.DataDefintionID _monitorDefId;
        private Stopwatch _sinceLastPacket = new Stopwatch();
        private double _minIntervalSec;

        public SimObjExist(uint pObjectId) {
            _objId = pObjectId;
        }

        /// <summary>
        /// Gets the position data once; derived classes ask for their own data type.
        /// </summary>
        public virtual void getPosFromFS() {
            getPosFromFS<FSDataPosAll>();
        }

        public void getPosFromFS<T>() where T : FSDataPosAll, new() {
            if (!_objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished) return;
            SimConnectHandler.DataDefintionID defId = simConnHndl.getDataDefinitionId(typeof(T), new T().setupDefintion);
            simConnHndl.requestData(_objId.Value, defId, SIMCONNECT_PERIOD.ONCE, 0, false, monitorPos_2);
        }

        /// <summary>
        /// Monitors the position: each frame for 0 seconds, else every pIntervalInSec seconds.
        /// monitorPos_2 gets each data packet.
        /// </summary>
        public virtual void monitorPos(uint pIntervalInSec, bool pOnlyWhenChanged) {
            monitorPos<FSDataPosAll>(pIntervalInSec, pOnlyWhenChanged);
        }

        public virtual void monitorPos(float pIntervalInSec, bool pOnlyWhenChanged) {
            monitorPos<FSDataPosAll>(pIntervalInSec, pOnlyWhenChanged);
        }

        public void monitorPos<T>(uint pIntervalInSec, bool pOnlyWhenChanged) where T : FSDataPosAll, new() {
            startMonitor<T>(pIntervalInSec == 0 ? SIMCONNECT_PERIOD.SIM_FRAME : SIMCONNECT_PERIOD.SECOND,
                pIntervalInSec == 0 ? 0 : pIntervalInSec - 1, pOnlyWhenChanged, 0);
        }

        /// <summary>
        /// Whole seconds are asked for per second; parts of a second per frame, passing on a packet
        /// once the interval has gone by.
        /// </summary>
        public void monitorPos<T>(float pIntervalInSec, bool pOnlyWhenChanged) where T : FSDataPosAll, new() {
            if (pIntervalInSec == Math.Floor(pIntervalInSec))
                monitorPos<T>((uint)pIntervalInSec, pOnlyWhenChanged);
            else
                startMonitor<T>(SIMCONNECT_PERIOD.SIM_FRAME, 0, pOnlyWhenChanged, pIntervalInSec);
        }

        private void startMonitor<T>(SIMCONNECT_PERIOD pPeriod, uint pInterval, bool pOnlyWhenChanged, double pMinIntervalSec) where T : FSDataPosAll, new() {
            if (!_objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished) return;
            stopMonitorPos();
            _minIntervalSec = pMinIntervalSec;
            _sinceLastPacket.Reset();
            _monitorDefId = simConnHndl.getDataDefinitionId(typeof(T), new T().setupDefintion);
            _monitorRequest = simConnHndl.requestData(_objId.Value, _monitorDefId, pPeriod, pInterval, pOnlyWhenChanged, monitorPacket);
        }

        private void monitorPacket(object o) {
            if (_sinceLastPacket.IsRunning && _sinceLastPacket.Elapsed.TotalSeconds < _minIntervalSec) return;
            _sinceLastPacket.Restart();
            monitorPos_2(o);
        }

        public virtual void stopMonitorPos() {
            if (!_monitorRequest.HasValue) return;
            if (simConnHndl != null)
                simConnHndl.stopDataRequest(_monitorRequest.Value, _objId.Value, _monitorDefId);
            _monitorRequest = null;
        }

        /// <summary>
        /// Takes a data packet: title and status follow it, and PropertyChanged with an empty name
        /// tells that the whole data changed.
        /// </summary>
        protected virtual void monitorPos_2(object o) {
            FSDataPosAll data = (FSDataPosAll)o;
            title = data.title;
            status = Status.Inserted;
            OnPropertyChanged(string.Empty);
        }

        public void startEngines() {
            if (_objId.HasValue && SimConnectStatus == SimConnectHandler.Status.ConnectionEstablished)
                simConnHndl.transmitClientEvent(_objId.Value, "ENGINE_AUTO_START");
        }

        public void shutdownEngines() {
            if (_objId.HasValue && SimConnectStatus == SimConnectHandler.Status.ConnectionEstablished)
                simConnHndl.transmitClientEvent(_objId.Value, "ENGINE_AUTO_SHUTDOWN");
        }
    }
}
