using System;
using System.Linq;
using dorronor.SimObjects;
using dorronor.Utils;

namespace dorronor.FDRLib
{
    /// <summary>
    /// UAPos recordable items.
    /// </summary>
    [Serializable]
    public class RecItemUAPos
      : RecItem
    {
        #region Constants

        /// <summary>
        /// Export tag for time stamp [sec].
        /// </summary>
        public const string TagTimeStamp = "timestamp(sec)";

        /// <summary>
        /// Export tag for aircraft title.
        /// </summary>
        public const string TagAcftTitle = "aircraft";

        /// <summary>
        /// Export tag for latitude.
        /// </summary>
        public const string TagLatitude = "latitude";
        /// <summary>
        /// Export tag for longitude.
        /// </summary>
        public const string TagLongitude = "longitude";

        /// <summary>
        /// Export tag for heading.
        /// </summary>
        public const string TagHeading = "heading";

        /// <summary>
        /// Export tag for altitude above mean sea level in feet.
        /// </summary>
        public const string TagAltitudeFt = "altitude(ft)";
        /// <summary>
        /// Export tag for altitude above mean sea level in meters.
        /// </summary>
        public const string TagAltitudeM = "altitude(m)";
        /// <summary>
        /// Export tag for altitude above ground in feet.
        /// </summary>
        private const string TagAboveGroundFt = "aboveGround(ft)";
        /// <summary>
        /// Export tag for altitude above ground in meters.
        /// </summary>
        private const string TagAboveGroundM = "aboveGround(m)";

        /// <summary>
        /// Export tag for pitch.
        /// </summary>
        public const string TagPitch = "pitch";
        /// <summary>
        /// Export tag for bank.
        /// </summary>
        public const string TagBank = "bank";

        /// <summary>
        /// Export tag for aircraft on ground.
        /// </summary>
        public const string TagOnground = "onground";
        /// <summary>
        /// Export tag for vertical speed.
        /// </summary>
        private const string TagVerticalSpeed = "verticalSpeed(ft/min)";
        /// <summary>
        /// Export tag for RPM of engine 1.
        /// </summary>
        public const string TagEnginesRpm1 = "engine1Rpm";

        /// <summary>
        /// Export tag for elevator position [%].
        /// </summary>
        public const string TagElevator = "elevatPct";
        /// <summary>
        /// Export tag for alieron position [%].
        /// </summary>
        public const string TagAileron = "aileronPct";
        /// <summary>
        /// Export tag for rudder position [%].
        /// </summary>
        public const string TagRudder = "rudderPct";
        /// <summary>
        /// Export tag for spoilers handle position [%].
        /// </summary>
        public const string TagSpoilersHandlePosition = "spoilersHandlePct";
        /// <summary>
        /// Export tag for flaps handle index.
        /// </summary>
        public const string TagFlapsIndex = "flapsHandleIdx";
        /// <summary>
        /// Export tag for flaps trailing edge left position [%].
        /// </summary>
        private const string TagFlapsTrailLeftPct = "flapsTrailLeftPct";
        /// <summary>
        /// Export tag for flaps trailing edge right position [%].
        /// </summary>
        private const string TagFlapsTrailRightPct = "flapsTrailRightPct";
        /// <summary>
        /// Export tag for flaps leading edge left position [%].
        /// </summary>
        private const string TagFlapsLeadLeftPct = "flapsLeadLeftPct";
        /// <summary>
        /// Export tag for flaps leading edge right position [%].
        /// </summary>
        private const string TagFlapsLeadRightPct = "flapsLeadRightPct";

        /// <summary>
        /// Export tag for is aircraft with retractable gear?
        /// </summary>
        private const string TagIsGearRetractable = "isGearRetractable";
        /// <summary>
        /// Export tag for center gear position [%].
        /// </summary>
        private const string TagGearCenterPosition = "gearCenterPct";
        /// <summary>
        /// Export tag for left gear position [%].
        /// </summary>
        private const string TagGearLeftPosition = "gearLeftPct";
        /// <summary>
        /// Export tag for right gear position [%].
        /// </summary>
        private const string TagGearRightPosition = "gearRightPct";
        /// <summary>
        /// Export tag for gear handle applied?
        /// </summary>
        public const string TagGearHandlePos = "gearHandlePos";

        /// <summary>
        /// Export tag for cabin lights on.
        /// </summary>
        public const string TagLightCabin = "lightCabin";
        /// <summary>
        /// Export tag for logo lights on.
        /// </summary>
        public const string TagLightLogo = "lightLogo";
        /// <summary>
        /// Export tag for wing lights on.
        /// </summary>
        public const string TagLightWing = "lightWing";
        /// <summary>
        /// Export tag for recognition lights on.
        /// </summary>
        public const string TagLightRecognition = "lightRecogn";
        /// <summary>
        /// Export tag for panel lights on.
        /// </summary>
        public const string TagLightPanel = "lightPanel";
        /// <summary>
        /// Export tag for strobe lights on.
        /// </summary>
        public const string TagLightStrobe = "lightStrobe";
        /// <summary>
        /// Export tag for taxi lights on.
        /// </summary>
        public const string TagLightTaxi = "lightTaxi";
        /// <summary>
        /// Export tag for landing lights on.
        /// </summary>
        public const string TagLightLanding = "lightLanding";
        /// <summary>
        /// Export tag for beacon lights on.
        /// </summary>
        public const string TagLightBeacon = "lightBeacon";
        /// <summary>
        /// Export tag for nav lights on.
        /// </summary>
        public const string TagLightNav = "lightNav";

        /// <summary>
        /// Export tag for smoke enabled.
        /// </summary>
        public const string TagSmokeActive = "smoke";
        /// <summary>
        /// Export tag for slew active.
        /// </summary>
        private const string TagSlewActive = "slew";
        /// <summary>
        /// Export tag for SimRate.
        /// </summary>
        private const string TagSimRate = "simRate";

        /// <summary>
        /// Snapshot of simulator data that this item exports; Parse fills it from imported text
        /// before constructing the item.
        /// </summary>
        private FSDataFDR _dataFDR;

        #endregion Constants

        #region Construction

        /// <summary>
        /// Initialises a new instance of RecItemUAPos class.
        /// </summary>
        /// <param name="pData">Data retrieved from simulator.</param>
        public RecItemUAPos(TimeSpan pSpanSinceStart, FSDataFDR pData)
          : base(pSpanSinceStart)
        {
          // The reference is stored as given. An FSDataFDR passed in is not validated here, so
          // every field the exporter reads must already be set.
          _dataFDR=pData;
        }

        /// <summary>
        /// A position without data, as a key for searches by time.
        /// </summary>
        public RecItemUAPos(TimeSpan pSpanSinceStart)
          : this(pSpanSinceStart,null)
        {
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Read-only view of the recorded snapshot. It is shared by export and by any replay that
        /// reads this item.
        /// </summary>
        public FSDataFDR DataFDR
        {
          get { return _dataFDR; }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Retrieves the export header string.
        /// </summary>
        protected override string GetExportStringHeader()
        {
          // Header tags must stay in the same order as the arguments in GetExportStringData,
          // because both use the same FormatString placeholders {1}..{39}. No culture is passed
          // here, which is harmless because every argument is a plain string.
          return String.Format(FormatString
            , base.GetExportStringHeader()
            , TagTimeStamp
            , TagAcftTitle
            , TagLatitude
            , TagLongitude
            , TagHeading
            , ExpOptions.ExpUseMetricUnitsForAltitude ? TagAltitudeM : TagAltitudeFt
            , ExpOptions.ExpUseMetricUnitsForAltitude ? TagAboveGroundM : TagAboveGroundFt
            , TagPitch
            , TagBank
            , TagOnground
            , TagVerticalSpeed
            , TagEnginesRpm1
            , TagElevator
            , TagAileron
            , TagRudder
            , TagSpoilersHandlePosition
            , TagFlapsIndex
            , TagFlapsTrailLeftPct
            , TagFlapsTrailRightPct
            , TagFlapsLeadLeftPct
            , TagFlapsLeadRightPct
            , TagIsGearRetractable
            , TagGearCenterPosition
            , TagGearLeftPosition
            , TagGearRightPosition
            , TagGearHandlePos
            , TagLightCabin
            , TagLightLogo
            , TagLightWing
            , TagLightRecognition
            , TagLightPanel
            , TagLightStrobe
            , TagLightTaxi
            , TagLightLanding
            , TagLightBeacon
            , TagLightNav
            , TagSmokeActive
            , TagSlewActive
            , TagSimRate
          );
        }

        /// <summary>
        /// Retrieves the export data string.
        /// </summary>
        protected override string GetExportStringData()
        {
            // The argument order must match the header and the format specifiers. For example,
            // {16:F0} formats the spoilers handle as a whole number and {17:D} needs an integer
            // for the flaps index. Passing a float to "D" would throw a FormatException. Altitudes
            // are converted to meters only when the metric option is set, so that the header tag
            // chosen above matches the unit written.
            return String.Format(
            ExpOptions.ExpCultureInfo,
            this.FormatString,
            base.GetExportStringData(),
            this.SpanSinceStart.TotalSeconds,
            ExpOptions.QuoteString(this.DataFDR.title),
            this.DataFDR.latitude,
            this.DataFDR.longitude,
            this.DataFDR.heading,
            ExpOptions.ExpUseMetricUnitsForAltitude ? this.DataFDR.altitude.feetToMeters() : this.DataFDR.altitude,
            ExpOptions.ExpUseMetricUnitsForAltitude ? this.DataFDR.altitudeAboveGround.feetToMeters() : this.DataFDR.altitudeAboveGround,
            this.DataFDR.pitch,
            this.DataFDR.bank,
            this.DataFDR.onGround.BoolToString01(),
            this.DataFDR.VerticalSpeedFtPerMin,
            this.DataFDR._enginesRpm,
            this.DataFDR.ElevatorPosition,
            this.DataFDR.AileronPosition,
            this.DataFDR.RudderPosition,
            this.DataFDR.SpoilersHandlePosition,
            this.DataFDR.FlapsHandleIndex,
            this.DataFDR.FlapsTrailingEdgeLeftPct,
            this.DataFDR.FlapsTrailingEdgeRightPct,
            this.DataFDR.FlapsLeadingEdgeLeftPct,
            this.DataFDR.FlapsLeadingEdgeRightPct,
            this.DataFDR.IsGearRetractable.BoolToString01(),
            this.DataFDR.gearCenterPosition,
            this.DataFDR.gearLeftPosition,
            this.DataFDR.gearRightPosition,
            this.DataFDR.gearHandleApplied.BoolToString01(),
            this.DataFDR.Lights.IsCabinOn.BoolToString01(),
            this.DataFDR.Lights.IsLogoOn.BoolToString01(),
            this.DataFDR.Lights.IsWingOn.BoolToString01(),
            this.DataFDR.Lights.IsRecognitionOn.BoolToString01(),
            this.DataFDR.Lights.IsPanelOn.BoolToString01(),
            this.DataFDR.Lights.IsStrobeOn.BoolToString01(),
            this.DataFDR.Lights.IsTaxiOn.BoolToString01(),
            this.DataFDR.Lights.IsLandingOn.BoolToString01(),
            this.DataFDR.Lights.IsBeaconOn.BoolToString01(),
            this.DataFDR.Lights.IsNavOn.BoolToString01(),
            this.DataFDR.SmokeEnabled.BoolToString01(),
            this.DataFDR.IsSlewActive.BoolToString01(),
            this.DataFDR.SimRate
            );
        }

        #endregion Overrides

        #region External Methods

        /// <summary>
        /// Imports data from export string.
        /// </summary>
        /// <param name="pHeaderTags">the array with all header tags.</param>
        /// <param name="pDataStrings">the array with all data strings.</param>
        public static RecItemUAPos Parse(String[] pHeaderTags,String[] pDataStrings)
        {
          // Validation of the header and data arrays happens before any indexing. The loop below
          // indexes pHeaderTags by the length of pDataStrings.
          ExpOptions.CheckParseParameters(pHeaderTags,pDataStrings);
          // Mandatory values start as null so that CheckImportValueSpecified can tell a missing
          // column from a parsed zero.
          TimeSpan? tmStamp=null;
          String aircraftTitle=null;
          double? latitude=null;
          double? longitude=null;
          double? altitude=null;
          // Default values for optional data
          FSDataFDR recData=new FSDataFDR();
          // Optional columns that are absent from the imported text keep these defaults. A missing
          // gear handle column reads as applied (true), and a missing sim rate reads as 1.
          recData.heading=0.0;
          recData.pitch=0.0;
          recData.bank=0.0;
          recData.altitudeAboveGround=0.0;
          recData.onGround=false;
          recData.VerticalSpeedFtPerMin=0.0;
          recData._enginesRpm=0;
          recData.ElevatorPosition=0f;
          recData.AileronPosition=0f;
          recData.RudderPosition=0f;
          recData.SpoilersHandlePosition=0f;
          recData.FlapsHandleIndex=0;
          recData.FlapsTrailingEdgeLeftPct=0f;
          recData.FlapsTrailingEdgeRightPct=0f;
          recData.FlapsLeadingEdgeLeftPct=0f;
          recData.FlapsLeadingEdgeRightPct=0f;
          recData.IsGearRetractable=false;
          recData.gearCenterPosition=0f;
          recData.gearLeftPosition=0f;
          recData.gearRightPosition=0f;
          recData.gearHandleApplied=true;
          // All light flags start off. The individual light columns below overwrite single members
          // of this struct.
          recData.Lights=default(FSLightState);
          recData.SmokeEnabled=false;
          recData.IsSlewActive=false;
          recData.SimRate=1f;

          // Columns are matched by tag name, not position, so the column order in the file does
          // not matter. Unknown tags are ignored. If a tag appears twice, the last value wins.
          for(int ii=0; ii<pDataStrings.Length; ii++)
          { // Loop over all data strings (one time per header tag)
            if(pHeaderTags[ii].Equals(TagTimeStamp,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to time stamp
              // The time stamp column holds seconds since recording start, for example 12.5 gives
              // 00:00:12.5.
              tmStamp=ExpOptions.ParseTimeSpanFromSeconds(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagAcftTitle,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to aircraft title
              aircraftTitle=pDataStrings[ii];
            }
            else if(pHeaderTags[ii].Equals(TagLatitude,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to latitude
              // Range checks are applied while parsing. The latitude limits exclude the exact
              // poles.
              latitude=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-89.999999,89.999999);
            }
            else if(pHeaderTags[ii].Equals(TagLongitude,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to longitude
              longitude=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-180.0,180.0);
            }
            else if(pHeaderTags[ii].Equals(TagHeading,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to heading
              recData.heading=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],0.0,359.999999);
            }
            else if(pHeaderTags[ii].Equals(TagAltitudeFt,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to altitude above MSL in FEET
              altitude=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-1000,50000);
            }
            else if(pHeaderTags[ii].Equals(TagAltitudeM,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to altitude above MSL in METER
              // Metric input is range-checked against the same limits as feet (-1000 to 50000 ft,
              // converted to meters). It is then stored in feet, because FSDataFDR holds feet
              // internally.
              altitude=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-1000.0.feetToMeters(),50000.0.feetToMeters()).metersToFeet();
            }
            else if(pHeaderTags[ii].Equals(TagAboveGroundFt,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to altitude above ground in FEET
              recData.altitudeAboveGround=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-1000,50000);
            }
            else if(pHeaderTags[ii].Equals(TagAboveGroundM,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to altitude above ground in METER
              // Same conversion as for MSL altitude: the value is parsed in meters and stored in
              // feet.
              recData.altitudeAboveGround=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-1000.0.feetToMeters(),50000.0.feetToMeters()).metersToFeet();
            }
            else if(pHeaderTags[ii].Equals(TagPitch,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to pitch
              recData.pitch=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-90.0,90.0);
            }
            else if(pHeaderTags[ii].Equals(TagBank,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to bank
              recData.bank=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii],-180.0,180.0);
            }
            else if(pHeaderTags[ii].Equals(TagOnground,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to on ground
              recData.onGround=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagVerticalSpeed,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to vertical speed
              // No range limit applies to vertical speed.
              recData.VerticalSpeedFtPerMin=ExpOptions.ParseDouble(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagEnginesRpm1,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to RPM of engine 1
              recData._enginesRpm=ExpOptions.ParseInt(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagElevator,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to elevator position
              recData.ElevatorPosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],-100,100);
            }
            else if(pHeaderTags[ii].Equals(TagAileron,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to aileron position
              recData.AileronPosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],-100,100);
            }
            else if(pHeaderTags[ii].Equals(TagRudder,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to rudder position
              recData.RudderPosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],-100,100);
            }
            else if(pHeaderTags[ii].Equals(TagSpoilersHandlePosition,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to spoilers handle
              recData.SpoilersHandlePosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagFlapsIndex,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to flaps index
              recData.FlapsHandleIndex=ExpOptions.ParseInt(pHeaderTags[ii],pDataStrings[ii],0,20);
            }
            else if(pHeaderTags[ii].Equals(TagFlapsTrailLeftPct,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to flaps trailing edge left
              recData.FlapsTrailingEdgeLeftPct=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagFlapsTrailRightPct,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to flaps trailing edge right
              recData.FlapsTrailingEdgeRightPct=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagFlapsLeadLeftPct,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to flaps leading edge left
              recData.FlapsLeadingEdgeLeftPct=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagFlapsLeadRightPct,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to flaps leading edge right
              recData.FlapsLeadingEdgeRightPct=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagIsGearRetractable,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to is aircraft with retractable gear
              recData.IsGearRetractable=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagGearCenterPosition,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to center gear position
              recData.gearCenterPosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagGearLeftPosition,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to left gear position
              recData.gearLeftPosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagGearRightPosition,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to right gear position
              recData.gearRightPosition=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0,100);
            }
            else if(pHeaderTags[ii].Equals(TagGearHandlePos,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to gear handle applied
              recData.gearHandleApplied=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightCabin,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to cabin lights
              recData.Lights.IsCabinOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightLogo,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to logo lights
              recData.Lights.IsLogoOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightWing,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to wing lights
              recData.Lights.IsWingOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightRecognition,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to recognition lights
              recData.Lights.IsRecognitionOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightPanel,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to panel lights
              recData.Lights.IsPanelOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightStrobe,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to Strobe lights
              recData.Lights.IsStrobeOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightTaxi,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to taxi lights
              recData.Lights.IsTaxiOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightLanding,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to landing lights
              recData.Lights.IsLandingOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightBeacon,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to beacon lights
              recData.Lights.IsBeaconOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagLightNav,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to nav lights
              recData.Lights.IsNavOn=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagSmokeActive,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to smoke enabled
              recData.SmokeEnabled=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagSlewActive,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to slew active
              recData.IsSlewActive=ExpOptions.ParseBool(pHeaderTags[ii],pDataStrings[ii]);
            }
            else if(pHeaderTags[ii].Equals(TagSimRate,StringComparison.InvariantCultureIgnoreCase))
            { // Current header tag refers to SimRate
              // The sim rate is accepted only between 0.25 and 128.
              recData.SimRate=ExpOptions.ParseFloat(pHeaderTags[ii],pDataStrings[ii],0.250f,128f);
            }
          } // Loop over all data strings (one time per header tag)
          // Check for mandatory values
          ExpOptions.CheckImportValueSpecified(TagTimeStamp,tmStamp);
          // If a mandatory column is missing, the check fails here. The altitude check reports the
          // feet tag even when the file used meters.
          ExpOptions.CheckImportValueSpecified(TagAcftTitle,aircraftTitle);
          ExpOptions.CheckImportValueSpecified(TagLatitude,latitude);
          ExpOptions.CheckImportValueSpecified(TagLongitude,longitude);
          ExpOptions.CheckImportValueSpecified(TagAltitudeFt,altitude);
          recData.title=aircraftTitle;
          // The .Value reads are guarded by the checks above, so none of them is null at this
          // point.
          recData.latitude=latitude.Value;
          recData.longitude=longitude.Value;
          recData.altitude=altitude.Value;
          // All data checked, create new record item UAPos
          return new RecItemUAPos(tmStamp.Value,recData);
        }

        #endregion External Methods

        #region Private Properties

        /// <summary>
        /// Retrieves the export key name.
        /// </summary>
        override protected string ExportKey
        {
          // Data rows are marked with ExpOptions.TagData. This key lets the reader tell them apart
          // from start rows.
          get { return ExpOptions.TagData; }
        }

        /// <summary>
        /// Retrieves the data format string.
        /// </summary>
        private string FormatString
        {
          get
          {
            // The separator choice is read on every call. Header and data must be produced under
            // the same option setting, or their columns will not line up.
            if(ExpOptions.ExpUseTabSeparator)
            {
              return FormatTabs;
            }
            return FormatBlanks;
          }
        }
        /// <summary>
        /// Retrieves the data format string for tab separated export.
        /// </summary>
        private string FormatTabs
        {
          get
          {
            return "{0}"
              +"\t{1:F3}"
              +"\t{2}"
              +"\t{3:F7}"
              +"\t{4:F7}"
              +"\t{5:F4}"
              +"\t{6:F4}"
              +"\t{7:F4}"
              +"\t{8:F4}"
              +"\t{9:F4}"
              +"\t{10}"
              +"\t{11:F4}"
              +"\t{12}"
              +"\t{13:F4}"
              +"\t{14:F4}"
              +"\t{15:F4}"
              +"\t{16:F0}"
              +"\t{17:D}"
              +"\t{18:F2}"
              +"\t{19:F2}"
              +"\t{20:F2}"
              +"\t{21:F2}"
              +"\t{22}"
              +"\t{23:F2}"
              +"\t{24:F2}"
              +"\t{25:F2}"
              +"\t{26}"
              +"\t{27}"
              +"\t{28}"
              +"\t{29}"
              +"\t{30}"
              +"\t{31}"
              +"\t{32}"
              +"\t{33}"
              +"\t{34}"
              +"\t{35}"
              +"\t{36}"
              +"\t{37}"
              +"\t{38}"
              +"\t{39:F2}"
              ;
          }
        }
        /// <summary>
        /// Retrieves the data format string for blank separated export.
        /// </summary>
        private string FormatBlanks
        {
          get
          {
            // Column widths here are for readability only. Field {2}, the quoted title, is
            // left-aligned to 30 characters but is not truncated, so a longer title shifts the
            // columns after it.
            return "{0} {1,14:F3} "
              +" {2,-30} "
              +" {3,12:F7} "
              +" {4,12:F7} "
              +" {5,10:F4} "
              +" {6,12:F4} "
              +" {7,15:F4} "
              +" {8,9:F4} "
              +" {9,9:F4} "
              +" {10,10} "
              +" {11,21:F4} "
              +" {12,10} "
              +" {13,10:F4}"
              +" {14,10:F4}"
              +" {15,10:F4}"
              +" {16,17:F0}"
              +" {17,15:D}"
              +" {18,18:F2} "
              +" {19,18:F2} "
              +" {20,18:F2} "
              +" {21,18:F2} "
              +" {22,18} "
              +" {23,13:F2} "
              +" {24,13:F2} "
              +" {25,13:F2} "
              +" {26,13} "
              +" {27,12} "
              +" {28,12} "
              +" {29,12} "
              +" {30,12} "
              +" {31,12} "
              +" {32,12} "
              +" {33,12} "
              +" {34,12} "
              +" {35,12} "
              +" {36,12} "
              +" {37,6} "
              +" {38,6} "
              +" {39,9:F2} "
              ;
          }
        }

        #endregion Private Properties
    }
}
