/*
 * Adds a pause flag and the thirty extra FSDataFDR2 values to a recorded position item and appends
 * them as columns to its text export. GetExportStringHeader and GetExportStringData both put the
 * base class's own header or data string into slot 0 of the same format string, followed by the
 * pause flag and the values in a fixed order, so names and data line up column by column. The
 * layout (tab-separated or fixed-width) and the number culture come from the shared
 * RecItem.ExpOptions at the moment each string is built.
 */
using System;
using System.Globalization;

using dorronor.FDRLib;
using dorronor.Utils;

namespace dorronor.FlightDataRecorderSz
{
    [Serializable]
    class RecItemUAPos2 : RecItemUAPos
    {
        #region Constants

        /// <summary>
        /// Column names written to the export header; the units are part of each name, so they must
        /// match the units requested in FSDataFDR2's data definition.
        /// </summary>
        private const string TagPause = "pause";
        private const string TagGroundVelocity = "groundVelocity(kn)";
        private const string TagAirspeedTrue = "trueAirspeed(kn)";
        private const string TagAirspeedIndicated = "indicatedAirspeed(kn)";
        private const string TagIncidenceAlpha = "incidenceAlpha(degr)";
        private const string TagIncidenceBeta = "incidenceBeta(degr)";
        private const string TagGpsGroundSpeed = "gpsGroundSpeed(kn)";
        private const string TagGpsGroundTrueHeading = "gpsTrueHeading(degr)";
        private const string TagNavGlideSlope = "navGlideSlope";
        private const string TagCgPercent = "cgLong(%)";
        private const string TagCgPercentLateral = "cgLat(%)";
        private const string TagAmbientDensityKgM3 = "ambDensity(kg/m3)";
        private const string TagAmbientDensitySlugFt3 = "ambDensity(slug/ft3)";
        private const string TagAmbientTemperatureInCelsius = "ambTemp(C)";
        private const string TagAmbientTemperatureInFahrenheit = "ambTemp(F)";
        private const string TagAmbientWindVelocity = "ambWindVelocity(kn)";
        private const string TagAmbientWindDirection = "ambWindDirect(degr)";
        private const string TagAmbientWindX = "ambWindX(kn)";
        private const string TagAmbientWindY = "ambWindY(kn)";
        private const string TagAmbientWindZ = "ambWindZ(kn)";
        private const string TagFuelTankCenterLevel = "fuelCenter(%)";
        private const string TagFuelTankCenter2Level = "fuelCenter2(%)";
        private const string TagFuelTankCenter3Level = "fuelCenter3(%)";
        private const string TagFuelTankLeftMainLevel = "fuelLeftMain(%)";
        private const string TagFuelTankLeftAuxLevel = "fuelLeftAux(%)";
        private const string TagFuelTankLeftTipLevel = "fuelLeftTip(%)";
        private const string TagFuelTankRightMainLevel = "fuelRightMain(%)";
        private const string TagFuelTankRightAuxLevel = "fuelRightAux(%)";
        private const string TagFuelTankRightTipLevel = "fuelRightTip(%)";
        private const string TagFuelTankExternal1Level = "fuelExt1(%)";
        private const string TagFuelTankExternal2Level = "fuelExt2(%)";

        #endregion

        #region Fields

        /// <summary>
        /// Recorded with each item next to the simulator data; it is not part of FSDataFDR2, so the
        /// caller supplies it.
        /// </summary>
        private bool isPauseOn;

        #endregion

        #region Constructor

        /// <summary>
        /// The data goes to the base item, and DataFDR2 reads it back through the base DataFDR
        /// property.
        /// </summary>
        public RecItemUAPos2(TimeSpan pSpanSinceStart, FSDataFDR2 pData, bool pIsPauseOn)
            :base(pSpanSinceStart, pData)
        {
            isPauseOn = pIsPauseOn;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Uses an as cast, so it yields null rather than throwing if DataFDR holds some other
        /// type.
        /// </summary>
        public FSDataFDR2 DataFDR2 { get { return DataFDR as FSDataFDR2; } }

        public bool IsPauseOn { get { return isPauseOn; } }

        #endregion

        #region RecItem Overrides

        /// <summary>
        /// Strings ignore numeric specifiers such as F4, but alignment widths still apply, so in
        /// fixed-width layout each name is right-aligned over its column; e.g.
        /// indicatedAirspeed(kn) has 21 characters and its slot {4,21} is exactly 21 wide. A name
        /// longer than its width is not cut and would shift the rest of the row.
        /// </summary>
        protected override string GetExportStringHeader()
        {
            // Argument order must mirror GetExportStringData: slot 0 is the base header, slot 1
            // the pause tag, and slots 2 to 31 the thirty value tags.
            return string.Format(FormatString, base.GetExportStringHeader(),
                TagPause,
                TagGroundVelocity,
                TagAirspeedTrue, TagAirspeedIndicated,
                TagIncidenceAlpha, TagIncidenceBeta,
                TagGpsGroundSpeed, TagGpsGroundTrueHeading, TagNavGlideSlope,
                TagCgPercent, TagCgPercentLateral,
                TagAmbientDensityKgM3, TagAmbientDensitySlugFt3,
                TagAmbientTemperatureInCelsius, TagAmbientTemperatureInFahrenheit, TagAmbientWindVelocity, TagAmbientWindDirection,
                TagAmbientWindX, TagAmbientWindY, TagAmbientWindZ,
                TagFuelTankCenterLevel, TagFuelTankCenter2Level, TagFuelTankCenter3Level,
                TagFuelTankLeftMainLevel, TagFuelTankLeftAuxLevel, TagFuelTankLeftTipLevel,
                TagFuelTankRightMainLevel, TagFuelTankRightAuxLevel, TagFuelTankRightTipLevel,
                TagFuelTankExternal1Level, TagFuelTankExternal2Level);
        }

        protected override string GetExportStringData()
        {
            // This culture sets the decimal separator for every value below, e.g. 12.5 at F4 is
            // written as 12.5000 or 12,5000 depending on it.
            CultureInfo ci = RecItem.ExpOptions.ExpCultureInfo;

            // Values take the same slots as the header tags. The pause flag goes through
            // SzUtils.BoolToString01, NavGlideSlope is written as an int, and the F specifiers
            // round the floats, e.g. 123.456789 at F4 becomes 123.4568.
            return string.Format(ci, FormatString, base.GetExportStringData(),
                SzUtils.BoolToString01(IsPauseOn),
                DataFDR2.GroundVelocity,
                DataFDR2.AirspeedTrue, DataFDR2.AirspeedIndicated,
                DataFDR2.IncidenceAlpha, DataFDR2.IncidenceBeta,
                DataFDR2.GpsGroundSpeed, DataFDR2.GpsGroundTrueHeading, DataFDR2.NavGlideSlope,
                DataFDR2.CgPercent, DataFDR2.CgPercentLateral,
                DataFDR2.AmbientDensityInKgM3, DataFDR2.AmbientDensityInSlugFt3,
                DataFDR2.AmbientTemperatureInCelsius, DataFDR2.AmbientTemperatureInFahrenheit, DataFDR2.AmbientWindVelocity, DataFDR2.AmbientWindDirection,
                DataFDR2.AmbientWindX, DataFDR2.AmbientWindY, DataFDR2.AmbientWindZ,
                DataFDR2.FuelTankCenterLevel, DataFDR2.FuelTankCenter2Level, DataFDR2.FuelTankCenter3Level,
                DataFDR2.FuelTankLeftMainLevel, DataFDR2.FuelTankLeftAuxLevel, DataFDR2.FuelTankLeftTipLevel,
                DataFDR2.FuelTankRightMainLevel, DataFDR2.FuelTankRightAuxLevel, DataFDR2.FuelTankRightTipLevel,
                DataFDR2.FuelTankExternal1Level, DataFDR2.FuelTankExternal2Level);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Each of the two string methods reads this separately, so a header and a data line share
        /// one layout only if ExpUseTabSeparator does not change between the calls.
        /// </summary>
        private string FormatString
        {
            get
            {
                if (RecItem.ExpOptions.ExpUseTabSeparator)
                {
                    return FormatTabs;
                }
                else
                {
                    return FormatBlanks;
                }
            }
        }

        /// <summary>
        /// Tab layout separates columns with one tab and no padding. Speeds, angles, wind and CG
        /// use F4, the two densities F6 and F8, and temperatures and fuel levels F2.
        /// </summary>
        private string FormatTabs
        {
            get
            {
                return "{0}" +
                    "\t{1}" +
                    "\t{2:F4}" +
                    "\t{3:F4}" +
                    "\t{4:F4}" +
                    "\t{5:F4}" +
                    "\t{6:F4}" +
                    "\t{7:F4}" +
                    "\t{8:F4}" +
                    "\t{9}" +
                    "\t{10:F4}" +
                    "\t{11:F4}" +
                    "\t{12:F6}" +
                    "\t{13:F8}" +
                    "\t{14:F2}" +
                    "\t{15:F2}" +
                    "\t{16:F4}" +
                    "\t{17:F4}" +
                    "\t{18:F4}" +
                    "\t{19:F4}" +
                    "\t{20:F4}" +
                    "\t{21:F2}" +
                    "\t{22:F2}" +
                    "\t{23:F2}" +
                    "\t{24:F2}" +
                    "\t{25:F2}" +
                    "\t{26:F2}" +
                    "\t{27:F2}" +
                    "\t{28:F2}" +
                    "\t{29:F2}" +
                    "\t{30:F2}" +
                    "\t{31:F2}";
            }
        }

        /// <summary>
        /// Fixed-width layout puts one blank before the six-wide pause column, two blanks before
        /// every other right-aligned column, and a trailing blank after the last one; e.g.
        /// {2,20:F4} writes 123.4568 as twelve blanks followed by its eight characters.
        /// </summary>
        private string FormatBlanks
        {
            get
            {
                return "{0}" +
                    " {1,6}" +
                    "  {2,20:F4}" +
                    "  {3,20:F4}" +
                    "  {4,21:F4}" +
                    "  {5,20:F4}" +
                    "  {6,20:F4}" +
                    "  {7,20:F4}" +
                    "  {8,20:F4}" +
                    "  {9,20}" +
                    "  {10,12:F4}" +
                    "  {11,12:F4}" +
                    "  {12,20:F6}" +
                    "  {13,22:F8}" +
                    "  {14,12:F2}" +
                    "  {15,12:F2}" +
                    "  {16,20:F4}" +
                    "  {17,20:F4}" +
                    "  {18,12:F4}" +
                    "  {19,12:F4}" +
                    "  {20,12:F4}" +
                    "  {21,20:F2}" +
                    "  {22,20:F2}" +
                    "  {23,20:F2}" +
                    "  {24,20:F2}" +
                    "  {25,20:F2}" +
                    "  {26,20:F2}" +
                    "  {27,20:F2}" +
                    "  {28,20:F2}" +
                    "  {29,20:F2}" +
                    "  {30,20:F2}" +
                    "  {31,20:F2} ";
            }
        }

        #endregion
    }
}
