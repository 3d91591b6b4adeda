/*
 * Holds the on/off state of ten object lights and pushes changes to the simulator. Each property
 * reads and writes the matching flag of the wrapped _state value. SyncWithFS compares every flag
 * with a previous state and, for each light that differs, sends that light's toggle event through
 * SimConnectHandler.transmitClientEvent. Because the events toggle rather than set, pBefore must
 * match what the object actually shows; otherwise every differing light flips to the wrong state.
 */
using System;
using dorronor.SimConnectUtils;
using dorronor.Utils;

namespace dorronor.SimObjects {
    /// <summary>
    /// The ten lights of an object (the simulator's LIGHT STATES mask).
    /// </summary>
    [Serializable]
    public struct FSLightState {
        /// <summary>
        /// All ten properties read and write through this single field.
        /// </summary>
        private SzLightStateFS _state;

        public bool IsNavOn { get { return _state.IsNavOn; } set { _state.IsNavOn = value; } }
        public bool IsBeaconOn { get { return _state.IsBeaconOn; } set { _state.IsBeaconOn = value; } }
        public bool IsLandingOn { get { return _state.IsLandingOn; } set { _state.IsLandingOn = value; } }
        public bool IsTaxiOn { get { return _state.IsTaxiOn; } set { _state.IsTaxiOn = value; } }
        public bool IsStrobeOn { get { return _state.IsStrobeOn; } set { _state.IsStrobeOn = value; } }
        public bool IsPanelOn { get { return _state.IsPanelOn; } set { _state.IsPanelOn = value; } }
        public bool IsRecognitionOn { get { return _state.IsRecognitionOn; } set { _state.IsRecognitionOn = value; } }
        public bool IsWingOn { get { return _state.IsWingOn; } set { _state.IsWingOn = value; } }
        public bool IsLogoOn { get { return _state.IsLogoOn; } set { _state.IsLogoOn = value; } }
        public bool IsCabinOn { get { return _state.IsCabinOn; } set { _state.IsCabinOn = value; } }

        /// <summary>
        /// Toggles each light of the object that differs from pBefore, its state in the simulator.
        /// </summary>
        public void SyncWithFS(SimConnectHandler pHandler, uint pObjectId, FSLightState pBefore) {
            // Example: nav on here but off in pBefore sends TOGGLE_NAV_LIGHTS once, while on in
            // both sends nothing. The events go out in this fixed order, and each name is mapped
            // on first use.
            sync(pHandler, pObjectId, IsNavOn, pBefore.IsNavOn, "TOGGLE_NAV_LIGHTS");
            sync(pHandler, pObjectId, IsBeaconOn, pBefore.IsBeaconOn, "TOGGLE_BEACON_LIGHTS");
            sync(pHandler, pObjectId, IsLandingOn, pBefore.IsLandingOn, "LANDING_LIGHTS_TOGGLE");
            sync(pHandler, pObjectId, IsTaxiOn, pBefore.IsTaxiOn, "TOGGLE_TAXI_LIGHTS");
            sync(pHandler, pObjectId, IsStrobeOn, pBefore.IsStrobeOn, "STROBES_TOGGLE");
            sync(pHandler, pObjectId, IsPanelOn, pBefore.IsPanelOn, "PANEL_LIGHTS_TOGGLE");
            sync(pHandler, pObjectId, IsRecognitionOn, pBefore.IsRecognitionOn, "TOGGLE_RECOGNITION_LIGHTS");
            sync(pHandler, pObjectId, IsWingOn, pBefore.IsWingOn, "TOGGLE_WING_LIGHTS");
            sync(pHandler, pObjectId, IsLogoOn, pBefore.IsLogoOn, "TOGGLE_LOGO_LIGHTS");
            sync(pHandler, pObjectId, IsCabinOn, pBefore.IsCabinOn, "TOGGLE_CABIN_LIGHTS");
        }

        private static void sync(SimConnectHandler pHandler, uint pObjectId, bool pOn, bool pOnBefore, string pToggleEvent) {
            // Equal states send nothing.
            if (pOn != pOnBefore)
                pHandler.transmitClientEvent(pObjectId, pToggleEvent);
        }
    }
}
