/*
 * Reference point that also carries an airport ICAO code and a runway id, both fixed at
 * construction. It builds its display and tooltip texts from its own message keys.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;

using dorronor.Utils;

namespace dorronor.UI
{
	/// <summary>
	/// Represents a point on earth with given lat/lon/alt and a ICAO and runwayId
	/// </summary>
	[Serializable()]
	[DebuggerDisplay("Icao = {Icao}, Runway = {RunwayId}")]
	public class SzRefPointRunway : SzRefPoint
	{
		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		private string _icao;
		private string _runwayId;

		/* Constructors
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzRefPointRunway(double pLatitude, double pLongitude, double pAltitudeInMeters, double pHeading, string pAirportICAO, string pRunwayID)
			: base(pLatitude, pLongitude, pAltitudeInMeters, pHeading)
		{
			_icao = pAirportICAO;
			_runwayId = pRunwayID;
		}

		/// <summary>
		/// The overload chosen depends on the altitude type: an int is taken as feet and converted,
		/// a double as meters. For example, 1000 gives SzUtils.feetToMeters(1000), while 1000.0
		/// gives 1000 m.
		/// </summary>
		public SzRefPointRunway(double pLatitude, double pLongitude, int pAltitudeInFt, double pHeading, string pAirportICAO, string pRunwayID)
			: this(pLatitude, pLongitude, SzUtils.feetToMeters(pAltitudeInFt), pHeading, pAirportICAO, pRunwayID)
		{
		}

		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		/// <summary>
		/// Own message keys, e.g. "970RefPointRunway": the texts have two more placeholders, for
		/// the airport and the runway.
		/// </summary>
		protected static new string MsgKeyText { get { return MsgPrefix + "RefPointRunway"; } }
		/// <summary>
		/// Hiding with new binds by static type. DisplayText and ToolTipText here use these keys,
		/// while base code that names MsgKeyText keeps the base key.
		/// </summary>
		protected static new string MsgKeyToolTipText { get { return MsgPrefix + "RefPointRunwayToolTip"; } }

		[Category("Data")]
		public string Icao
		{
			get { return _icao; }
		}

		[Category("Data")]
		public string RunwayId
		{
			get { return _runwayId; }
		}

		public override string DisplayText
		{
			// Arguments 0 to 6 are latitude, longitude, feet with no decimals, then meters and
			// heading with two decimals, then Icao and RunwayId. The N formats follow the current
			// culture.
			get { return MsgMgr.getMsg(MsgKeyText, LatitudeStringSec, LongitudeStringSec, AltitudeInFt.ToString("N0"), AltitudeInMeters.ToString("N2"), Heading.ToString("N2"), Icao, RunwayId); }
		}

		public override string ToolTipText
		{
			get { return MsgMgr.getMsg(MsgKeyToolTipText, LatitudeStringSec, LongitudeStringSec, AltitudeInFt.ToString("N0"), AltitudeInMeters.ToString("N2"), Heading.ToString("N2"), Icao, RunwayId); }
		}
	}
}
