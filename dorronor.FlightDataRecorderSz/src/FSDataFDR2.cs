/*
 * Extends the base flight-data record with thirty more simulator values (speeds, angles, centre of
 * gravity, air data, wind and fuel tank levels) and registers them with SimConnect.
 * FillDataDefinition adds the base variables first and then one simulation variable per new field,
 * and setupDefintionStatic then registers this type as the structure received data is copied into.
 * SimConnect fills the struct from the data block in definition order, so the AddToDataDefinition
 * calls must follow the declared field order, base fields first.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.FlightSimulator.SimConnect;

using dorronor.SimConnectUtils;
using dorronor.FDRLib;

namespace dorronor.FlightDataRecorderSz
{
    /// <summary>
    /// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding,
    /// matching the back-to-back values SimConnect delivers for each definition entry.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    class FSDataFDR2 : FSDataFDR
    {
        /// <summary>
        /// Each field receives the value of the AddToDataDefinition call in the same position
        /// below; adding or moving a field without the same change there shifts every later value.
        /// </summary>
        public float GroundVelocity;
        public float AirspeedTrue;
        public float AirspeedIndicated;
        public float IncidenceAlpha;
        public float IncidenceBeta;
        public float GpsGroundSpeed;
        public float GpsGroundTrueHeading;
        /// <summary>
        /// The only integer field: it pairs with the INT32 entry for NAV GLIDE SLOPE, so its four
        /// bytes are read as an int rather than a float.
        /// </summary>
        public int NavGlideSlope;
        public float CgPercent;
        public float CgPercentLateral;
        /// <summary>
        /// Density and temperature are each requested twice from one simulation variable, in
        /// different units, and fill two separate fields.
        /// </summary>
        public float AmbientDensityInKgM3;
        public float AmbientDensityInSlugFt3;
        public float AmbientTemperatureInCelsius;
        public float AmbientTemperatureInFahrenheit;
        public float AmbientWindVelocity;
        public float AmbientWindDirection;
        public float AmbientWindX;
        public float AmbientWindY;
        public float AmbientWindZ;
        public float FuelTankCenterLevel;
        public float FuelTankCenter2Level;
        public float FuelTankCenter3Level;
        public float FuelTankLeftMainLevel;
        public float FuelTankLeftAuxLevel;
        public float FuelTankLeftTipLevel;
        public float FuelTankRightMainLevel;
        public float FuelTankRightAuxLevel;
        public float FuelTankRightTipLevel;
        public float FuelTankExternal1Level;
        public float FuelTankExternal2Level;

        /// <summary>
        /// Forwards to the static version, so callers holding an FSDataFDR reference get this
        /// subclass's definition through the override.
        /// </summary>
        public override void setupDefintion(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            setupDefintionStatic(pSimConnect, pId);
        }

        /// <summary>
        /// The definition must be complete before RegisterDataDefineStruct tells SimConnect which
        /// managed type to build from data received for pId.
        /// </summary>
        public static void setupDefintionStatic(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            FillDataDefinition(pSimConnect, pId);
            pSimConnect.RegisterDataDefineStruct<FSDataFDR2>(pId);
        }

        /// <summary>
        /// Protected and static so a further subclass can call it first and then append its own
        /// variables, the same way this method builds on FSDataFDR.
        /// </summary>
        protected static void FillDataDefinition(SimConnect pSimConnect, SimConnectHandler.DataDefintionID pId)
        {
            // Base variables go first because the base class's fields come before this class's
            // fields in the object layout.
            FSDataFDR.FillDataDefinition(pSimConnect, pId);

            // An epsilon of 0.0 means any change counts when data is requested only on change, and
            // SIMCONNECT_UNUSED leaves the entry without a datum ID.
            pSimConnect.AddToDataDefinition(pId, "GROUND VELOCITY", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AIRSPEED TRUE", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AIRSPEED INDICATED", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "INCIDENCE ALPHA", "degrees", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "INCIDENCE BETA", "degrees", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GPS GROUND SPEED", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "GPS GROUND TRUE HEADING", "degrees", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "NAV GLIDE SLOPE", "number", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "CG PERCENT", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "CG PERCENT LATERAL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            // SimConnect does the unit conversion, so these two entries give the same density in
            // kilograms per cubic metre and in slugs per cubic foot.
            pSimConnect.AddToDataDefinition(pId, "AMBIENT DENSITY", "kilogram per cubic meter", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT DENSITY", "slugs per cubic feet", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT TEMPERATURE", "celsius", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT TEMPERATURE", "fahrenheit", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT WIND VELOCITY", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT WIND DIRECTION", "degrees", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT WIND X", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT WIND Y", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "AMBIENT WIND Z", "knots", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            // Fuel levels come in percent of each tank's capacity, e.g. 50.0 for a half-full tank.
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK CENTER LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK CENTER2 LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK CENTER3 LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK LEFT MAIN LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK LEFT AUX LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK LEFT TIP LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK RIGHT MAIN LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK RIGHT AUX LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK RIGHT TIP LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK EXTERNAL1 LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            pSimConnect.AddToDataDefinition(pId, "FUEL TANK EXTERNAL2 LEVEL", "percent", SIMCONNECT_DATATYPE.FLOAT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
        }
    }
}
