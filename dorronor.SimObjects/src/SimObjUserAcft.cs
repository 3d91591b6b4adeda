using Microsoft.FlightSimulator.SimConnect;
using dorronor.SimConnectUtils;


namespace dorronor.SimObjects {
    /// <summary>
    /// Always bound to the user aircraft object id.
    /// </summary>
    public class SimObjUserAcft : SimObjExist {
        public SimObjUserAcft() : base(SimConnect.SIMCONNECT_OBJECT_ID_USER) {
        }

        public void updateInFS(FSDataPosAbs pNewValues) {
            // Without an object id or a connected link nothing is sent; the call silently returns.
            if (!objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished)
                return;

            var defId = simConnHndl.getDataDefinitionId(typeof(FSDataPosAbs), FSDataPosAbs.setupFunc);
            simConnHndl.simConnect.SetDataOnSimObject(defId, objId.Value, SIMCONNECT_DATA_SET_FLAG.DEFAULT, pNewValues);
        }
        
        public void updateInFS(FSDataPosGround pNewValues) {
            if (!objId.HasValue || SimConnectStatus != SimConnectHandler.Status.ConnectionEstablished)
                return;

            // Ground input is turned into an above-ground record so the aircraft is placed
            // relative to terrain rather than at an absolute altitude: 10 feet up, wings level,
            // nose level, keeping only lat, lon and heading.
            var d = new FSDataPosAboveGround();
            d.latitude = pNewValues.latitude;
            d.longitude = pNewValues.longitude;
            d.heading = pNewValues.heading;
            d.altitudeAboveGround = 10.0;
            d.pitch = 0.0;
            d.bank = 0.0;

            var defId = simConnHndl.getDataDefinitionId(typeof(FSDataPosAboveGround), FSDataPosAboveGround.setupFunc);
            simConnHndl.simConnect.SetDataOnSimObject(defId, objId.Value, SIMCONNECT_DATA_SET_FLAG.DEFAULT, d);
        }
    }
}
