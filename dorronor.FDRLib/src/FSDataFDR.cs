/*
 * Defines the user-aircraft sample that is received from SimConnect and stored in the log,
 * together with the smaller blocks set on the aircraft while playing. Each type registers its
 * SimConnect data definition in the same order as its fields. That order, with the sequential
 * packed layout, is what lets SimConnect fill or read the objects directly. FSDataFDR also turns a
 * sample into an AI object, a bare position or the settable blocks. It interpolates between two
 * samples so that times between recorded ones can be played.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.SimConnectUtils;
using dorronor.SimObjects;

namespace dorronor.FDRLib
{
    /// <summary>
    /// One recorded sample of the user aircraft. Sequential layout with Pack 1: the fields follow
    /// the SimConnect data block, base fields first, in the order of FillDataDefinition; derived
    /// classes append theirs to both.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class FSDataFDR : FSDataPosAll
    {
        /// <summary>
        /// Each bool is registered as INT32; a bool field with default marshaling takes four bytes,
        /// which matches.
        /// </summary>
        public bool onGround;
        public double VerticalSpeedFtPerMin;
        /// <summary>
        /// RPM of engine 1 only, received as INT32.
        /// </summary>
        public int _enginesRpm;
        /// <summary>
        /// Control surfaces -100 to 100 percent, spoilers handle 0 to 100.
        /// </summary>
        public float ElevatorPosition;
        public float AileronPosition;
        public float RudderPosition;
        public float SpoilersHandlePosition;
        public int FlapsHandleIndex;
        public float FlapsTrailingEdgeLeftPct;
        public float FlapsTrailingEdgeRightPct;
        public float FlapsLeadingEdgeLeftPct;
        public float FlapsLeadingEdgeRightPct;
        public bool IsGearRetractable;
        public float gearCenterPosition;
        public float gearLeftPosition;
        public float gearRightPosition;
        public bool gearHandleApplied;
        /// <summary>
        /// Registered as an INT32 mask, so this field must stay four bytes wide to keep the layout.
        /// </summary>
        public FSLightState Lights;
        public bool SmokeEnabled;
        public bool IsSlewActive;
        public float SimRate;
        /// <summary>
        /// Combustion state of engine 1 only.
        /// </summary>
        public bool enginesOn;

        /// <summary>
        /// Builds the definition with all fields, then registers FSDataFDR so that data received
        /// under pId arrives as objects of this class.
        /// </summary>
        public override void setupDefintion(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            FillDataDefinition(pSimConnect, pId);
            pSimConnect.RegisterDataDefineStruct<FSDataFDR>(pId);
        }

        /// <summary>
        /// Hides the base method with new so that each class adds its entries after those of its
        /// base. The call order must follow the field order, base first, or values land in the
        /// wrong fields.
        /// </summary>
        protected static new void FillDataDefinition(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            FSDataPosAll.FillDataDefinition(pSimConnect, pId);

            // Each entry below matches the next field in declaration order, and its SimConnect
            // type matches the field size: FLOAT64 for double, FLOAT32 for float, INT32 for int
            // and bool.
            pSimConnect.AddToDataDefinition(pId, "SIM ON GROUND", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "VERTICAL SPEED", "feet per minute", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GENERAL ENG RPM:1", "rpm", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "ELEVATOR POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AILERON POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "RUDDER POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "SPOILERS HANDLE POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FLAPS HANDLE INDEX", "number", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "TRAILING EDGE FLAPS LEFT PERCENT", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "TRAILING EDGE FLAPS RIGHT PERCENT", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "LEADING EDGE FLAPS LEFT PERCENT", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "LEADING EDGE FLAPS RIGHT PERCENT", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "IS GEAR RETRACTABLE", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GEAR CENTER POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GEAR LEFT POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GEAR RIGHT POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GEAR HANDLE POSITION", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "LIGHT STATES", "mask", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "SMOKE ENABLE", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "IS SLEW ACTIVE", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "SIMULATION RATE", "number", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GENERAL ENG COMBUSTION:1", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        }

        /// <summary>
        /// An AI object showing this sample.
        /// </summary>
        internal SimObjCreaFDR SimObj
        {
            // A new object is made on every read, so each access gives a separate instance.
            get { return new SimObjCreaFDR(this); }
        }

        public FSDataPosAbs FSPos
        {
            get
            {
                // Only position and attitude are copied; altitude above ground and the rest of the
                // sample are left out.
                FSDataPosAbs pos = new FSDataPosAbs();
                pos.latitude = latitude;
                pos.longitude = longitude;
                pos.altitude = altitude;
                pos.pitch = pitch;
                pos.bank = bank;
                pos.heading = heading;
                return pos;
            }
        }

        public FSDataFDRSettable FSDataToSet
        {
            get
            {
                // Flap percentages, gear positions and lights are not part of this block; the gear
                // handle goes separately through FSDataToSetGear.
                FSDataFDRSettable d = new FSDataFDRSettable();
                d.latitude = latitude;
                d.longitude = longitude;
                d.altitude = altitude;
                d.pitch = pitch;
                d.bank = bank;
                d.heading = heading;
                d.ElevatorPosition = ElevatorPosition;
                d.AileronPosition = AileronPosition;
                d.RudderPosition = RudderPosition;
                d.SpoilersHandlePosition = SpoilersHandlePosition;
                d.FlapsHandleIndex = FlapsHandleIndex;
                d.SmokeEnabled = SmokeEnabled;
                return d;
            }
        }

        public FSDataFDRSettableGear FSDataToSetGear
        {
            get
            {
                FSDataFDRSettableGear d = new FSDataFDRSettableGear();
                d.gearHandleApplied = gearHandleApplied;
                return d;
            }
        }

        /// <summary>
        /// The sample at pTime between the samples pA at pTimeA and pB at pTimeB: positions,
        /// attitude and control positions linearly, the rest as in pA. Null without both samples.
        /// </summary>
        public static FSDataFDR Interpolate(FSDataFDR pA, TimeSpan pTimeA, FSDataFDR pB, TimeSpan pTimeB, TimeSpan pTime)
        {
            if (pA == null || pB == null)
                return null;
            // Equal or reversed times return pA itself, not a copy, so changes to the result would
            // change pA.
            if (pTimeB <= pTimeA)
                return pA;

            // f is the fraction of the way from pTimeA to pTimeB: samples at 10 s and 12 s with
            // pTime at 11 s give f = 0.5.
            double f = (pTime - pTimeA).TotalMilliseconds / (pTimeB - pTimeA).TotalMilliseconds;
            // Clamped to 0..1, so a time outside the pair gives the nearer sample's values instead
            // of extrapolating: pTime at 13 s gives 1.5, clamped to 1.
            f = Math.Max(0.0, Math.Min(1.0, f));

            // The shallow copy keeps every field of pA that is not interpolated below, such as
            // onGround, the engine values, the flaps handle index, the gear handle and the lights.
            FSDataFDR res = (FSDataFDR)pA.MemberwiseClone();
            res.latitude = between(pA.latitude, pB.latitude, f);
            res.longitude = between(pA.longitude, pB.longitude, f);
            res.altitude = between(pA.altitude, pB.altitude, f);
            res.altitudeAboveGround = between(pA.altitudeAboveGround, pB.altitudeAboveGround, f);
            // Heading stays in 0 to 360 and bank in -180 to 180, each going the short way round;
            // pitch is interpolated plainly.
            res.heading = angleBetween(pA.heading, pB.heading, f, 0.0);
            res.pitch = between(pA.pitch, pB.pitch, f);
            res.bank = angleBetween(pA.bank, pB.bank, f, -180.0);
            res.VerticalSpeedFtPerMin = between(pA.VerticalSpeedFtPerMin, pB.VerticalSpeedFtPerMin, f);
            res.ElevatorPosition = (float)between(pA.ElevatorPosition, pB.ElevatorPosition, f);
            res.AileronPosition = (float)between(pA.AileronPosition, pB.AileronPosition, f);
            res.RudderPosition = (float)between(pA.RudderPosition, pB.RudderPosition, f);
            res.SpoilersHandlePosition = (float)between(pA.SpoilersHandlePosition, pB.SpoilersHandlePosition, f);
            res.FlapsTrailingEdgeLeftPct = (float)between(pA.FlapsTrailingEdgeLeftPct, pB.FlapsTrailingEdgeLeftPct, f);
            res.FlapsTrailingEdgeRightPct = (float)between(pA.FlapsTrailingEdgeRightPct, pB.FlapsTrailingEdgeRightPct, f);
            res.FlapsLeadingEdgeLeftPct = (float)between(pA.FlapsLeadingEdgeLeftPct, pB.FlapsLeadingEdgeLeftPct, f);
            res.FlapsLeadingEdgeRightPct = (float)between(pA.FlapsLeadingEdgeRightPct, pB.FlapsLeadingEdgeRightPct, f);
            res.gearCenterPosition = (float)between(pA.gearCenterPosition, pB.gearCenterPosition, f);
            res.gearLeftPosition = (float)between(pA.gearLeftPosition, pB.gearLeftPosition, f);
            res.gearRightPosition = (float)between(pA.gearRightPosition, pB.gearRightPosition, f);
            return res;
        }

        private static double between(double pA, double pB, double pFactor)
        {
            // A factor of 0 gives pA and a factor of 1 gives pB.
            return pA + (pB - pA) * pFactor;
        }

        /// <summary>
        /// Angles go the short way round, e.g. from 350 to 10 through 0; the result lies in
        /// pLow to pLow + 360.
        /// </summary>
        private static double angleBetween(double pA, double pB, double pFactor, double pLow)
        {
            // C# % keeps the sign of the dividend, hence the 540 added before the second %. For A
            // 350 and B 10: -340 % 360 = -340, plus 540 is 200, % 360 is 200, minus 180 is 20. The
            // delta thus lies from -180 up to below 180.
            double delta = ((pB - pA) % 360.0 + 540.0) % 360.0 - 180.0;
            // With factor 0.5 this gives 350 + 20 * 0.5 = 360.
            double res = pA + delta * pFactor;
            // Folded back into pLow to pLow + 360, again adding 360 to undo a negative %: 360 with
            // pLow 0 becomes 0.
            return ((res - pLow) % 360.0 + 360.0) % 360.0 + pLow;
        }
    }

    /// <summary>
    /// The part of a sample that is set on the aircraft while playing.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSDataFDRSettable
    {
        public double latitude;
        public double longitude;
        public double altitude;
        public double pitch;
        public double bank;
        public double heading;
        public float ElevatorPosition;
        public float AileronPosition;
        public float RudderPosition;
        public float SpoilersHandlePosition;
        public int FlapsHandleIndex;
        /// <summary>
        /// Registered as INT32, which matches the four bytes of a default-marshaled bool.
        /// </summary>
        public bool SmokeEnabled;

        /// <summary>
        /// FSDataPosAbs.FillDataDefinition is called first, matching the six position and attitude
        /// fields at the start of the struct. The entries after it follow the remaining fields in
        /// order, and the struct is then registered for pId.
        /// </summary>
        public static void setupFunc(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            FSDataPosAbs.FillDataDefinition(pSimConnect, pId);
            pSimConnect.AddToDataDefinition(pId, "ELEVATOR POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AILERON POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "RUDDER POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "SPOILERS HANDLE POSITION", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FLAPS HANDLE INDEX", "number", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "SMOKE ENABLE", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.RegisterDataDefineStruct<FSDataFDRSettable>(pId);
        }
    }

    /// <summary>
    /// The gear handle (GEAR HANDLE POSITION), set on aircraft with retractable gear.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FSDataFDRSettableGear
    {
        /// <summary>
        /// Registered as INT32, like the other bool fields.
        /// </summary>
        public bool gearHandleApplied;

        /// <summary>
        /// Defines the single GEAR HANDLE POSITION entry for pId and registers the struct to match
        /// it.
        /// </summary>
        public static void setupFunc(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            pSimConnect.AddToDataDefinition(pId, "GEAR HANDLE POSITION", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.RegisterDataDefineStruct<FSDataFDRSettableGear>(pId);
        }
    }
}
