/*
 * Describes, as sequentially packed records, object data exchanged with the simulator through
 * SimConnect: a title plus full position, an absolute position and attitude, a ground position,
 * and a position above ground. Each type that has a setup method adds its simulation variables to
 * a data definition id and then registers its own type for that id, so SimConnect marshals the
 * data block into that type's fields. The variables must be added in exactly the field order, with
 * matching data types, because the block is filled by position and not by name. The setup methods
 * match SimConnectHandler.SetupFunc, so getDataDefinitionId can run them once per type.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.FlightSimulator.SimConnect;

namespace dorronor.SimConnectUtils
{
    /// <summary>
    /// Title and complete position of an object. Derived classes append their variables both to the
    /// fields and, in the same order, to FillDataDefinition.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class FSDataPosAll
    {
        /// <summary>
        /// ByValTStr with SizeConst 256 makes the title an inline 256-byte ANSI buffer, matching
        /// the STRING256 variable that FillDataDefinition adds first.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string title;
        /// <summary>
        /// With Pack = 1 the doubles follow the 256 title bytes with no padding, so latitude sits
        /// at offset 256 and each later field 8 bytes further on, one per FLOAT64 variable.
        /// </summary>
        public double latitude;
        public double longitude;
        public double altitude;
        public double altitudeAboveGround;
        public double heading;
        public double pitch;
        public double bank;

        /// <summary>
        /// Defines and registers the data of this class; each derived class registers its own.
        /// </summary>
        public virtual void setupDefintion(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            // Fills pId with the eight variables and only then binds it to FSDataPosAll, so data
            // arriving for pId is marshalled into this class.
            FillDataDefinition(pSimConnect, pId);
            pSimConnect.RegisterDataDefineStruct<FSDataPosAll>(pId);
        }

        /// <summary>
        /// Static and protected so that a derived class's definition can start with these eight
        /// variables before appending its own, keeping the base fields first.
        /// </summary>
        protected static void FillDataDefinition(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            // TITLE has no unit and maps to the 256-character title field; every later variable is
            // a FLOAT64 in degrees or feet, one per double field in declaration order.
            pSimConnect.AddToDataDefinition(pId, "TITLE", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            // PLANE ALTITUDE is measured above sea level, while PLANE ALT ABOVE GROUND on the next
            // line is measured above the terrain; both are in feet.
            pSimConnect.AddToDataDefinition(pId, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE ALT ABOVE GROUND", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE HEADING DEGREES TRUE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE PITCH DEGREES", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE BANK DEGREES", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        }
    }

    /// <summary>
    /// Absolute position and attitude (altitude in feet above sea level), settable on an object.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSDataPosAbs
    {
        /// <summary>
        /// The field order here (latitude, longitude, altitude, pitch, bank, heading) differs from
        /// FSDataPosAll, and FillDataDefinition below follows this order, not that one.
        /// </summary>
        public double latitude;
        public double longitude;
        public double altitude;
        public double pitch;
        public double bank;
        public double heading;

        /// <summary>
        /// Matches SetupFunc: it fills the definition and then registers this struct, so pId's data
        /// is marshalled with this layout.
        /// </summary>
        public static void setupFunc(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            FillDataDefinition(pSimConnect, pId);
            pSimConnect.RegisterDataDefineStruct<FSDataPosAbs>(pId);
        }

        /// <summary>
        /// The six values in field order, for types that begin with them.
        /// </summary>
        public static void FillDataDefinition(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            pSimConnect.AddToDataDefinition(pId, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE PITCH DEGREES", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE BANK DEGREES", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE HEADING DEGREES TRUE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        }
    }

    /// <summary>
    /// Position on the ground: latitude, longitude and heading.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSDataPosGround
    {
        /// <summary>
        /// Three packed doubles, 24 bytes, with no setup method in this type.
        /// </summary>
        public double latitude;
        public double longitude;
        public double heading;
    }

    /// <summary>
    /// Position with the altitude above ground in feet, settable on an object.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class FSDataPosAboveGround
    {
        /// <summary>
        /// Heading comes third here, before the altitude above ground; setupFunc adds its variables
        /// in this same order.
        /// </summary>
        public double latitude;
        public double longitude;
        public double heading;
        public double altitudeAboveGround;
        public double pitch;
        public double bank;

        /// <summary>
        /// Adds all six variables inline instead of reusing FSDataPosAbs.FillDataDefinition,
        /// because both the order and the altitude variable differ from that type.
        /// </summary>
        public static void setupFunc(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            pSimConnect.AddToDataDefinition(pId, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE HEADING DEGREES TRUE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE ALT ABOVE GROUND", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE PITCH DEGREES", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "PLANE BANK DEGREES", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.RegisterDataDefineStruct<FSDataPosAboveGround>(pId);
        }
    }
}
