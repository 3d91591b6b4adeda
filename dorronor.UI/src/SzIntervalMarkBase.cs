using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace dorronor.UI
{
	/// <summary>
	/// Time mark with tooltip text that reports changes; subclasses supply color, size, menu and
	/// read-only state.
	/// </summary>
	[Serializable]
	public abstract class SzIntervalMarkBase : INotifyPropertyChanged, System.ICloneable
	{
		#region construction, data members and properties
		private TimeSpan _timeSpan; //main data for this TimeMark
		private string _infoText;  //the text as result at tooltip

		public abstract bool ReadOnly { get; }
		public abstract Color MarkColor { get; }
		public abstract Size MarkSize { get; }
		public abstract ContextMenuStrip MarkContextMenu { get; }

		public SzIntervalMarkBase(TimeSpan pTimeSpan, string pInfoText)
		{
			_timeSpan = pTimeSpan;
			_infoText = pInfoText; 
		}

		/// <summary>
		/// Clone is used on binding and only shallow copy is required
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			// shallow copy just clone otherwise missing data is undiscoverable
			SzIntervalMarkBase c = (SzIntervalMarkBase)this.MemberwiseClone();
			// The copy must not share subscribers, or bindings on the clone would get the
			// original's events.
			c.PropertyChanged = null;     //don't duplicate handlers
			return c;
		}
		#endregion construction, data members and properties

		#region TimeStamp
		[Category("Data")]
		public virtual TimeSpan TimeStamp
		{
			get { return _timeSpan; }
			set
			{
				// Setting the same value raises no event.
				if (_timeSpan == value) return;
				// The whole-second value is taken before the change so TimeStampSec is reported
				// only if it really changed, e.g. 10.2s to 10.7s raises TimeStamp alone.
				TimeSpan xold = this.TimeStampSec;
				_timeSpan = value;
				OnPropertyChanged("TimeStamp");
				if (xold != TimeStampSec) 
					OnPropertyChanged("TimeStampSec");
			}
		}

		/// <summary>
		/// TimeStamp without MilliSec
		/// </summary>
		public TimeSpan TimeStampSec
		{
			// Drops the milliseconds: 1d 02:03:04.567 gives 1d 02:03:04.
			get {
			TimeSpan x = TimeStamp;
				return new TimeSpan(x.Days,TimeStamp.Hours,TimeStamp.Minutes,TimeStamp.Seconds,0); }
		}
		#endregion

		#region InfoText methods/events
		[Category("Data")]
		public virtual string InfoText
		{
			get { return _infoText; }
			set
			{
				// Setting equal text raises no event.
				if (_infoText == value) return;
				_infoText = value;
				OnPropertyChanged("InfoText");
			}
		}

		#endregion methods/events

		#region INotifyPropertyChanged
		// Subscribers are not part of the mark and are not serialized with it.
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string pPropertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
		}
		#endregion INotifyPropertyChanged
	}
}
