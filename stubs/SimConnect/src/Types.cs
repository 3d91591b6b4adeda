// STAND-IN: the data types of the SimConnect client library of Flight Simulator X, which cannot be
// had here. Only the members that the project's code uses.
using System;

namespace Microsoft.FlightSimulator.SimConnect
{
    /// <summary>
    /// Numbered from INT32 = 0 here; the real enum starts with INVALID and has more members, so the
    /// numeric values differ.
    /// </summary>
    public enum SIMCONNECT_DATATYPE { INT32, FLOAT32, FLOAT64, STRING256 }

    public enum SIMCONNECT_DATA_SET_FLAG { DEFAULT = 0 }

    public enum SIMCONNECT_PERIOD { NEVER, ONCE, VISUAL_FRAME, SIM_FRAME, SECOND }

    [Flags]
    public enum SIMCONNECT_DATA_REQUEST_FLAG { DEFAULT = 0, CHANGED = 1 }

    public enum SIMCONNECT_GROUP_PRIORITY : uint { HIGHEST = 1 }

    [Flags]
    public enum SIMCONNECT_EVENT_FLAG { DEFAULT = 0, GROUPID_IS_PRIORITY = 16 }

    public struct SIMCONNECT_DATA_INITPOSITION
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public double Pitch;
        public double Bank;
        public double Heading;
        public uint OnGround;
        public uint Airspeed;
    }

    /// <summary>
    /// The real class also carries dwSize and dwVersion.
    /// </summary>
    public class SIMCONNECT_RECV
    {
        public uint dwID;
    }

    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV
    {
        public string szApplicationName;
    }

    public class SIMCONNECT_RECV_QUIT : SIMCONNECT_RECV
    {
    }

    public class SIMCONNECT_RECV_EVENT : SIMCONNECT_RECV
    {
        public uint uEventID;
        public uint dwData;
    }

    public class SIMCONNECT_RECV_EVENT_FRAME : SIMCONNECT_RECV_EVENT
    {
        public float fFrameRate;
        public float fSimSpeed;
    }

    public class SIMCONNECT_RECV_SIMOBJECT_DATA : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public uint dwObjectID;
        public uint dwDefineID;
        public object[] dwData;
    }

    public class SIMCONNECT_RECV_ASSIGNED_OBJECT_ID : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public uint dwObjectID;
    }

    public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
    public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
    public delegate void RecvEventEventHandler(SimConnect sender, SIMCONNECT_RECV_EVENT data);
    public delegate void RecvEventFrameEventHandler(SimConnect sender, SIMCONNECT_RECV_EVENT_FRAME data);
    public delegate void RecvSimobjectDataEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data);
    public delegate void RecvAssignedObjectIdEventHandler(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID data);
}
