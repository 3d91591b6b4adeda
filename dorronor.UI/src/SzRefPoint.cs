/*
 * Holds a fixed geographic reference point (latitude, longitude, altitude and heading), rounded
 * once in the constructor and read-only after that. Getters derive degree strings, a LatLon, a
 * PosAbs and the altitude in feet. DisplayText and ToolTipText build messages through MsgMgr,
 * using keys made from the static prefix.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;

using dorronor.Utils;

namespace dorronor.UI
{
    [Serializable]
    [DebuggerDisplay("Lat = {Latitude}, Lon = {Longitude}, AltFt = {AltitudeInFt}, Head = {Heading} ")]
    public class SzRefPoint
    {
        /// <summary>
        /// Static, so changing it changes both message keys for every instance; with this value the
        /// display key is "970RefPoint".
        /// </summary>
        private static string _msgPrefix = "970";
        /// <summary>
        /// Decimal places that the constructor's rounding keeps for each of the four values.
        /// </summary>
        public const int DecLatitude = 7;
        public const int DecLongitude = 7;
        public const int DecAltitude = 4;
        public const int DecHeading = 4;

        private double _latitude;
        private double _longitude;
        private double _altitude;
        private double _heading;

        /// <summary>
        /// Altitude here is in meters; each value is rounded to its Dec constant and never changes
        /// afterwards.
        /// </summary>
        public SzRefPoint(double pLatitude, double pLongitude, double pAltitudeInMeters, double pHeading)
        {
            _latitude = SzUtils.RoundDoubleWithDecimals(pLatitude, DecLatitude);
            _longitude = SzUtils.RoundDoubleWithDecimals(pLongitude, DecLongitude);
            _altitude = SzUtils.RoundDoubleWithDecimals(pAltitudeInMeters, DecAltitude);
            _heading = SzUtils.RoundDoubleWithDecimals(pHeading, DecHeading);
        }

        /// <summary>
        /// The overload is chosen by the altitude argument's type: an int such as 300 picks this
        /// constructor and is read as feet, while 300.0 picks the meters one.
        /// </summary>
        public SzRefPoint(double pLatitude, double pLongitude, int pAltitudeInFt, double pHeading) :
            this(pLatitude, pLongitude, SzUtils.feetToMeters(pAltitudeInFt), pHeading)
        {
        }

        [Category("Data")]
        public double Latitude
        {
            get { return _latitude; }
        }
        public string LatitudeString { get { return SzUtils.latFltToStrDegMin(Latitude); } }
        public string LatitudeStringSec { get { return SzUtils.latFltToStrDegMinSec(Latitude); } }

        [Category("Data")]
        public double Longitude
        {
            get { return _longitude; }
        }
        public string LongitudeString { get { return SzUtils.lonFltToStrDegMin(Longitude); } }
        public string LongitudeStringSec { get { return SzUtils.lonFltToStrDegMinSec(Longitude); } }

        public LatLon LatLongitude
        {
            get { return new LatLon(Latitude, Longitude); }
        }

        [Category("Data")]
        public double AltitudeInMeters
        {
            get { return _altitude; }
        }
        public int AltitudeInFt
        {
            // Rounded to whole feet, so feet given to the int constructor come back unchanged.
            get { return (int)Math.Round(SzUtils.metersToFeet(_altitude)); }
        }

        [Category("Data")]
        public double Heading
        {
            get { return _heading; }
        }

        public PosAbs Pos
        {
            get
            {
                // Altitude is passed as rounded whole feet, not meters; the last two arguments
                // are always zero here.
                return new PosAbs(Latitude, Longitude, Heading, AltitudeInFt, 0.0, 0.0);
            }
        }

        public static string MsgPrefix { get { return _msgPrefix; } set { _msgPrefix = value; } }
        protected static string MsgKeyText { get { return MsgPrefix + "RefPoint"; } }
        protected static string MsgKeyToolTipText { get { return MsgPrefix + "RefPointToolTip"; } }

        public virtual string DisplayText
        {
            get
            {
                // Both texts pass the same five arguments in the same order and differ only in
                // their key; N0 and N2 format with the current culture.
                return MsgMgr.getMsg(MsgKeyText,
                    LatitudeStringSec,
                    LongitudeStringSec,
                    AltitudeInFt.ToString("N0"),
                    AltitudeInMeters.ToString("N2"),
                    Heading.ToString("N2"));
            }
        }

        /// <summary>
        /// Virtual like DisplayText, so a subclass can replace either text independently.
        /// </summary>
        public virtual string ToolTipText
        {
            get
            {
                return MsgMgr.getMsg(MsgKeyToolTipText,
                    LatitudeStringSec,
                    LongitudeStringSec,
                    AltitudeInFt.ToString("N0"),
                    AltitudeInMeters.ToString("N2"),
                    Heading.ToString("N2"));
            }
        }
    }//class SzRefPoint

}//namespace sz.UI
