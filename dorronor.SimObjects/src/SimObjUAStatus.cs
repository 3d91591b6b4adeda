using dorronor.SimConnectUtils;

namespace dorronor.SimObjects {
    /// <summary>
    /// Watches the user aircraft (its title and status) and moves it.
    /// </summary>
    public class SimObjUAStatus : SimObjUserAcft {
        /// <summary>
        /// Moves the user aircraft to the position; with pSlew it is put into slew mode first, so
        /// that it stays there.
        /// </summary>
        public void updateInFS(FSDataPosAbs pNewValues, bool pSlew) {
            if (pSlew && objId.HasValue && SimConnectStatus == SimConnectHandler.Status.ConnectionEstablished)
                simConnHndl.transmitClientEvent(objId.Value, "SLEW_ON");
            updateInFS(pNewValues);
        }
    }
}
