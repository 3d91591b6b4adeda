using System;

namespace dorronor.Utils
{
    /// <summary>
    /// A latitude/longitude pair in decimal degrees.
    /// </summary>
    [Serializable]
    public struct LatLon
    {
        public double Latitude;
        public double Longitude;

        public LatLon(double pLatitude, double pLongitude)
        {
            Latitude = pLatitude;
            Longitude = pLongitude;
        }
    }

    /// <summary>
    /// An absolute position (altitude in feet) with heading, pitch and bank in degrees.
    /// </summary>
    [Serializable]
    public struct PosAbs
    {
        public double Latitude;
        public double Longitude;
        public double Heading;
        public double AltitudeInFt;
        public double Pitch;
        public double Bank;

        public PosAbs(double pLatitude, double pLongitude, double pHeading, double pAltitudeInFt, double pPitch, double pBank)
        {
            Latitude = pLatitude;
            Longitude = pLongitude;
            Heading = pHeading;
            AltitudeInFt = pAltitudeInFt;
            Pitch = pPitch;
            Bank = pBank;
        }
    }

    /// <summary>
    /// An item that SzDataSelector filters by two criteria; every item gives the same captions for
    /// "all".
    /// </summary>
    public interface SzISelectable
    {
        string strAllCrit1 { get; }
        string strAllCrit2 { get; }
        string selCrit1 { get; }
        string selCrit2 { get; }
    }
}
