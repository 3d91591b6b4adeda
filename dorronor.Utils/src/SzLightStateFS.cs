/*
 * Holds the simulator's light mask as one integer and exposes each of its ten lights as a boolean
 * property that reads or writes a single bit, so the mask and the flags always agree; the default
 * value has every light off.
 */
using System;

namespace dorronor.Utils
{
    /// <summary>
    /// The ten light flags of the simulator's LIGHT STATES mask, one bit each.
    /// </summary>
    [Serializable]
    public struct SzLightStateFS
    {
        private const int Nav = 0x0001, Beacon = 0x0002, Landing = 0x0004, Taxi = 0x0008, Strobe = 0x0010;
        private const int Panel = 0x0020, Recognition = 0x0040, Wing = 0x0080, Logo = 0x0100, Cabin = 0x0200;

        private int _hexVal;

        /// <summary>
        /// The mask as the simulator gives it, 0 to 1023.
        /// </summary>
        public int HexVal
        {
            get { return _hexVal; }
            // Only the low ten bits are kept: 0x0403 is stored as 0x0003, Nav and Beacon on.
            set { _hexVal = value & 0x03FF; }
        }

        public bool IsNavOn { get { return isOn(Nav); } set { setOn(Nav, value); } }
        public bool IsBeaconOn { get { return isOn(Beacon); } set { setOn(Beacon, value); } }
        public bool IsLandingOn { get { return isOn(Landing); } set { setOn(Landing, value); } }
        public bool IsTaxiOn { get { return isOn(Taxi); } set { setOn(Taxi, value); } }
        public bool IsStrobeOn { get { return isOn(Strobe); } set { setOn(Strobe, value); } }
        public bool IsPanelOn { get { return isOn(Panel); } set { setOn(Panel, value); } }
        public bool IsRecognitionOn { get { return isOn(Recognition); } set { setOn(Recognition, value); } }
        public bool IsWingOn { get { return isOn(Wing); } set { setOn(Wing, value); } }
        public bool IsLogoOn { get { return isOn(Logo); } set { setOn(Logo, value); } }
        public bool IsCabinOn { get { return isOn(Cabin); } set { setOn(Cabin, value); } }

        private bool isOn(int pBit)
        {
            return (_hexVal & pBit) != 0;
        }

        private void setOn(int pBit, bool pOn)
        {
            // Sets or clears just this bit: with the mask at 3, turning Beacon (2) off leaves 1,
            // with only Nav on.
            _hexVal = pOn ? _hexVal | pBit : _hexVal & ~pBit;
        }
    }
}
