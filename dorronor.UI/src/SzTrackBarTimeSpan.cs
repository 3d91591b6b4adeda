/*
 * Track bar that works in TimeSpan values while the underlying slider counts whole seconds from 0.
 * Value keeps the exact TimeSpan, clamped to the range and to optional internal limits, and moves
 * the slider to its second, rounded up or down per RoundSliderUp. Dragging writes the slider's
 * second back into Value. Changing Maximum resets tick spacing and large change from
 * DefaultTickFrequency, raises MaximumChanged and clamps the value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using dorronor.Utils;

namespace dorronor.UI
{
	[ToolboxBitmap(typeof(TrackBar))]
	public class SzTrackBarTimeSpan : TrackBar
	{
		/* Constants
		 * ------------------------------------------------------------------------------------------------------------ */
		internal const string _defValue = "00:00:00";
		/// <summary>
		/// Stored as strings so they serve both the DefaultValue(typeof(TimeSpan), ...) attributes
		/// and TimeSpan.Parse in the constructor.
		/// </summary>
		internal const string _defMaximum = "00:01:00";
		internal const string _defSmallChange = "00:00:01";
		private const bool _defRoundSliderValueUp = true;
		
		/* Variables
		 * ------------------------------------------------------------------------------------------------------------ */
		private TimeSpan _value;
		private TimeSpan _maximum;
		private bool _roundSliderUp = _defRoundSliderValueUp;
		/// <summary>
		/// Null means no limit. Setting a limit does not move the current value; it applies at the
		/// next Value assignment.
		/// </summary>
		private TimeSpan? _lowerLimit = null;
		private TimeSpan? _upperLimit = null;

		/* Constructors
		 * ------------------------------------------------------------------------------------------------------------ */
		public SzTrackBarTimeSpan()
		{
			// Maximum is set before Value because Value clamps against it. The default Value
			// equals the zero _value, so that assignment returns early.
			base.Minimum = 0;
			Maximum = TimeSpan.Parse(_defMaximum);
			Value = TimeSpan.Parse(_defValue);
			SmallChange = TimeSpan.Parse(_defSmallChange);
		}

		/* Properties
		 * ------------------------------------------------------------------------------------------------------------ */
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new TimeSpan Minimum
		{
			get { return SecToTimeSpan(base.Minimum); }
		}

		[DefaultValue(typeof(TimeSpan), _defMaximum)]
		public new TimeSpan Maximum
		{
			get { return SecToTimeSpan(base.Maximum); }
			set
			{
				// The comparison uses the exact TimeSpan, while the getter returns the slider's
				// seconds. Setting 90.4 s stores 91 on the slider, and Maximum then reads 91 s.
				if (_maximum == value)
				{
					return;
				}

				TimeSpan tsVal = Value;

				_maximum = value;
				base.Maximum = TimeSpanToSec(_maximum);

				// For example, a 90 s maximum gives ticks and large steps of 15 s.
				TickFrequency = DefaultTickFrequency;
				LargeChange = TickFrequency;

				// Raised before clamping, so handlers still see the old value.
				OnMaximumChanged();

				// A value above the new maximum is clamped to it.
				if (_value > Maximum)
					_value = Maximum;

				// The event fires only when the TimeSpan itself changed.
				if (tsVal != Value)  // determine value cahnge by comparing the property not the backing member
				{
					base.OnValueChanged(new EventArgs());
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal TimeSpan? Lowerlimit
		{
			get { return _lowerLimit; }
			set
			{
				_lowerLimit = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal TimeSpan? Upperlimit
		{
			get { return _upperLimit; }
			set
			{
				_upperLimit = value;
			}
		}

		[DefaultValue(typeof(TimeSpan), _defValue)]
		public TimeSpan Value
		{
			get { return _value; }
			set
			{
				if (_value == value)
				{
					return;
				}

				// The range is applied first and the limits after, so a limit wins over Minimum
				// and Maximum.
				TimeSpan scrollValue = value;
				if (scrollValue < Minimum)
				{
					scrollValue = Minimum;
				}
				if (scrollValue > Maximum)
				{
					scrollValue = Maximum;
				}
				if (Lowerlimit != null)
				{
					if (scrollValue < Lowerlimit.Value)
					{
						scrollValue = Lowerlimit.Value;
					}
				}
				if (Upperlimit != null)
				{
					if (scrollValue > Upperlimit.Value)
					{
						scrollValue = Upperlimit.Value;
					}
				}

				TimeSpan oldValue = _value;
				
				_value = scrollValue;
				// With rounding up, 12.3 s puts the slider at 13, and PointerValue reads 13 s
				// while Value keeps 12.3 s. Rounding down gives 12.
				base.Value = TimeSpanToSec(_value, RoundSliderUp);
				
				// A value clamped back to the current one raises no event, for example setting
				// beyond Maximum while already at Maximum.
				if (oldValue != _value)
				{
					base.OnValueChanged(new EventArgs());
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan PointerValue
		{
			get { return TimeSpan.FromSeconds(base.Value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new TimeSpan TickFrequency
		{
			get { return SecToTimeSpan(base.TickFrequency); }
			set { base.TickFrequency = TimeSpanToSec(value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan DefaultTickFrequency
		{
			get
			{
				TimeSpan ts;

				// The thresholds are inclusive: a 2 h maximum falls in the up-to-3 h band and gets
				// 15 min ticks.
				if (Maximum <= new TimeSpan(0, 0, 20))
				{
					ts = new TimeSpan(0, 0, 1);
				}
				else if (Maximum <= new TimeSpan(0, 1, 0))
				{
					ts = new TimeSpan(0, 0, 5);
				}
				else if (Maximum <= new TimeSpan(0, 4, 0))
				{
					ts = new TimeSpan(0, 0, 15);
				}
				else if (Maximum <= new TimeSpan(0, 20, 0))
				{
					ts = new TimeSpan(0, 1, 0);
				}
				else if (Maximum <= new TimeSpan(1, 0, 0))
				{
					ts = new TimeSpan(0, 5, 0);
				}
				else if (Maximum <= new TimeSpan(3, 0, 0))
				{
					ts = new TimeSpan(0, 15, 0);
				}
				else if (Maximum <= new TimeSpan(20, 0, 0))
				{
					ts = new TimeSpan(1, 0, 0);
				}
				else if (Maximum <= new TimeSpan(60, 0, 0))
				{
					ts = new TimeSpan(5, 0, 0);
				}
				else
				{
					ts = new TimeSpan(10, 0, 0);
				}

				return ts;
			}
		}

		[DefaultValue(typeof(TimeSpan), _defSmallChange)]
		public new TimeSpan SmallChange
		{
			get { return SecToTimeSpan(base.SmallChange); }
			set { base.SmallChange = TimeSpanToSec(value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new TimeSpan LargeChange
		{
			get { return SecToTimeSpan(base.LargeChange); }
			set { base.LargeChange = TimeSpanToSec(value); }
		}

		[DefaultValue(_defRoundSliderValueUp)]
		public bool RoundSliderUp
		{
			get { return _roundSliderUp; }
			set { _roundSliderUp = value; }
		}

		/* Private methods
		 * ------------------------------------------------------------------------------------------------------------ */
		private static TimeSpan SecToTimeSpan(int seconds)
		{
			return new TimeSpan(0, 0, seconds);
		}

		private static int TimeSpanToSec(TimeSpan timeSpan)
		{
			// Every conversion except the slider position rounds up, so a SmallChange of 1.5 s
			// becomes 2 s.
			return TimeSpanToSec(timeSpan, true);
		}

		private static int TimeSpanToSec(TimeSpan timeSpan, bool pRoundUp)
		{
			if (pRoundUp)
			{
				return (int)Math.Ceiling(timeSpan.TotalSeconds); // round up as this so that "go" is correctly set after timeout
			}
			else
			{
				return (int)Math.Floor(timeSpan.TotalSeconds);
			}
		}

		/* Events
		 * ------------------------------------------------------------------------------------------------------------ */
		public event EventHandler MaximumChanged;

		/* Methods
		 * ------------------------------------------------------------------------------------------------------------ */
		protected virtual void OnMaximumChanged()
		{
			if (MaximumChanged != null)
			{
				MaximumChanged(this, new EventArgs());
			}
		}

		protected override void OnScroll(EventArgs e)
		{
			// keep order !!
			base.OnScroll(e);

			// The slider holds only whole seconds, so a drag replaces any fraction: from 12.3 s,
			// moving to 20 gives exactly 20 s.
			Value = SecToTimeSpan(base.Value);
		}

		/// <summary>
		/// This is empty so that the base track bar's own calls, made whenever the slider moves,
		/// raise nothing. ValueChanged then comes only from the explicit base.OnValueChanged calls
		/// in the Value and Maximum setters.
		/// </summary>
		protected override void OnValueChanged(EventArgs e)
		{
			// NOT TO BE DONE IF USED AS PLC BIND
		}
	}
}
