/*
 * Lets the user pick a time interval with two time-span track bars: a begin bar above and an end
 * bar below, inside a scrollable inner panel. When either bar's value changes, the control
 * repositions the value labels, the coloured rectangle running from the begin value to the end
 * value, and every mark label. It then raises its own event and hands the new value to the other
 * bar as its Lowerlimit or Upperlimit. Zooming widens or narrows both bars together, always
 * scaling from their width at construction. Marks live in a binding list, and its change events
 * add, remove or reconcile SzMarkLabel controls on the rectangle's parent.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


using dorronor.Utils;

namespace dorronor.UI
{
    [DefaultEvent("ValueChanged")]
    [ToolboxBitmap(typeof(TrackBar))]
    public partial class SzInterval : UserControl
    {
        /// <summary>
        /// Static, so a change through the MsgPrefix property applies to every instance at once.
        /// </summary>
        private static string _msgPrefix = "920";

        const double _defZoomFactor = 1.0;
        const string _defValueEnd = "00:00:01";
        const string _defRectIntervalColor = "DarkGreen";

        /// <summary>
        /// The factor actually in effect, read back from the begin bar's width after each zoom, so
        /// it can differ slightly from the value that was assigned.
        /// </summary>
        private double _zoomFactor;
        /// <summary>
        /// Begin bar width captured once in the constructor (200 with the designer sizes); every
        /// zoom scales from this, not from the current width.
        /// </summary>
        private int _origWidth;

        /// <summary>
        /// Each entry gets one SzMarkLabel on the rectangle's parent, kept in step by
        /// _marks_ListChanged.
        /// </summary>
        private SzBindingList<SzIntervalMarkBase> _marks = new SzBindingList<SzIntervalMarkBase>();

        public SzInterval()
        {
            // The designer controls must exist before anything below reads their sizes or values.
            InitializeComponent();

            // Must be read before ZoomFactor is assigned, because the setter multiplies by it and
            // divides by it.
            _origWidth = trackBarBeg.Width;
            ZoomFactor = _defZoomFactor;

            rectInterval.BackColor = Color.FromName(_defRectIntervalColor);
            // Gives the end bar a one-second start value, the same constant the ValueEnd default
            // attribute uses.
            trackBarEnd.Value = TimeSpan.Parse(_defValueEnd);

            // Bottom-aligns the end label with the end bar; with the designer sizes this gives 67
            // + 45 - 13 = 99.
            labelEnd.Location = new Point(labelEnd.Location.X, trackBarEnd.Location.Y + trackBarEnd.Height - labelEnd.Height);
            // Puts the rectangle's bottom on the begin bar's bottom in the same way: 22 + 45 - 12
            // = 55.
            rectInterval.Location = new Point(rectInterval.Location.X, trackBarBeg.Location.Y + trackBarBeg.Height - rectInterval.Height);

            // Calling both handlers directly, with no sender, lays out labels and rectangle for
            // the start values and sets the first cross limits.
            trackBarBeg_ValueChanged(null, null);
            trackBarEnd_ValueChanged(null, null);

            _marks.ListChanged += _marks_ListChanged;
        }

        #region Properties

        /// <summary>
        /// Read from the begin bar alone; the setter writes both bars, so they stay equal when
        /// changed through here. The DefaultValue attribute only guides the designer.
        /// </summary>
        [DefaultValue(typeof(TimeSpan), "00:01:00")]
        public TimeSpan Maximum
        {
            get
            {
                return trackBarBeg.Maximum;
            }

            set
            {
                trackBarBeg.Maximum = value;
                trackBarEnd.Maximum = value;
            }
        }

        /// <summary>
        /// Same pattern as Maximum: read from the begin bar, written to both.
        /// </summary>
        [DefaultValue(typeof(TimeSpan), "00:00:01")]
        public TimeSpan SmallChange
        {
            get
            {
                return trackBarBeg.SmallChange;
            }

            set
            {
                trackBarBeg.SmallChange = value;
                trackBarEnd.SmallChange = value;
            }
        }

        /// <summary>
        /// Goes straight to the begin bar; any ValueChanged the bar raises then runs
        /// trackBarBeg_ValueChanged.
        /// </summary>
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan ValueBeg
        {
            get
            {
                return trackBarBeg.Value;
            }

            set
            {
                trackBarBeg.Value = value;
            }
        }

        [DefaultValue(typeof(TimeSpan), _defValueEnd)]
        public TimeSpan ValueEnd
        {
            get
            {
                return trackBarEnd.Value;
            }

            set
            {
                trackBarEnd.Value = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowToolStrip
        {
            get {
                return toolStrip.Visible;
            }
            set {
                toolStrip.Visible = value;
            }
        }

        /// <summary>
        /// Written to both bars so they are enabled or disabled together; the getter reports the
        /// begin bar.
        /// </summary>
        [DefaultValue(true)]
        public bool EnabledTrackBars
        {
            get
            {
                return trackBarBeg.Enabled;
            }
            set
            {
                trackBarBeg.Enabled = value;
                trackBarEnd.Enabled = value;
            }
        }

        [DefaultValue(typeof(Color), _defRectIntervalColor)]
        public Color RectIntervalColor
        {
            get
            {
                return rectInterval.BackColor;
            }
            set
            {
                rectInterval.BackColor = value;
            }
        }

        /// <summary>
        /// One menu shared by both bars; the getter reports the begin bar's.
        /// </summary>
        [DefaultValue(null)]
        public ContextMenuStrip ContextMenuStripBars
        {
            get
            {
                return trackBarBeg.ContextMenuStrip;
            }
            set
            {
                trackBarBeg.ContextMenuStrip = value;
                trackBarEnd.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Width is truncated to whole pixels and the stored factor is recomputed from the width
        /// the bar actually took, then everything is laid out again. With a width of 200, assigning
        /// 1.5 gives 300 and factor 1.5, while 1 / 1.5 gives 133 and factor 0.665.
        /// </summary>
        [DefaultValue(_defZoomFactor)]
        public double ZoomFactor
        {
            get
            {
                return _zoomFactor;
            }
            set
            {
                trackBarBeg.Size = new Size((int)(_origWidth * value), trackBarBeg.Height);
                // Both bars must keep the same width, because the rectangle's left edge and the
                // marks are measured on the begin bar but its right edge on the end bar.
                trackBarEnd.Size = trackBarBeg.Size;
                _zoomFactor = (double)trackBarBeg.Width / (double)_origWidth;
                UpdLabels();
            }
        }

        /// <summary>
        /// The same list as MarksBind, exposed as a plain collection; both are hidden from the
        /// designer and its serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection<SzIntervalMarkBase> Marks
        {
            get { return _marks as ICollection<SzIntervalMarkBase>; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SzBindingList<SzIntervalMarkBase> MarksBind
        {
            get { return _marks; }
        }

        /// <summary>
        /// The panel that holds the rectangle (panelInner in the designer); mark labels are placed
        /// and searched there, and every mark method returns early while it is null.
        /// </summary>
        private Control MarkLabelParent
        {
            get
            {
                return rectInterval.Parent;
            }
        }

        public static string MsgPrefix { get { return _msgPrefix; } set { _msgPrefix = value; } }

        #endregion Properties

        #region Event handling

        /// <summary>
        /// Only forwards the bar's Scroll as ScrollBeg; layout follows from ValueChanged instead.
        /// </summary>
        private void trackBarBeg_Scroll(object sender, EventArgs e)
        {
            OnScrollBeg();
        }

        private void trackBarEnd_Scroll(object sender, EventArgs e)
        {
            OnScrollEnd();
        }

        /// <summary>
        /// Layout and ValueBegChanged come first, then the end bar's Lowerlimit follows the new
        /// begin value, so subscribers see the new value before the limit moves.
        /// </summary>
        private void trackBarBeg_ValueChanged(object sender, EventArgs e)
        {
            UpdLabels();
            OnValueBegChanged();
            trackBarEnd.Lowerlimit = trackBarBeg.Value;
        }

        /// <summary>
        /// Mirror of the begin handler: the new end value becomes the begin bar's Upperlimit.
        /// </summary>
        private void trackBarEnd_ValueChanged(object sender, EventArgs e)
        {
            UpdLabels();
            OnValueEndChanged();
            trackBarBeg.Upperlimit = trackBarEnd.Value;
        }

        /// <summary>
        /// A new Maximum rescales every pixel position, so the whole layout is redone.
        /// </summary>
        private void trackBarBeg_MaximumChanged(object sender, EventArgs e)
        {
            UpdLabels();
        }

        private void trackBarEnd_MaximumChanged(object sender, EventArgs e)
        {
            UpdLabels();
        }

        #endregion Event handling

        public void SetNewMaximum(TimeSpan pMax)
        {
            // The cross limits are cleared first so the old values cannot clamp the new range.
            // SelectAll then moves both bars, and the limits are set again afterwards, as the
            // ValueChanged handlers do, also when neither bar moved.
            trackBarBeg.Upperlimit = null;
            trackBarEnd.Lowerlimit = null;
            Maximum = pMax;
            SelectAll();
            trackBarEnd.Lowerlimit = trackBarBeg.Value;
            trackBarBeg.Upperlimit = trackBarEnd.Value;
        }

        /// <summary>
        /// Begin goes to its Minimum and end to its Maximum, so the interval spans the whole range;
        /// any ValueChanged the bars raise runs the handlers above.
        /// </summary>
        public void SelectAll()
        {
            trackBarBeg.Value = trackBarBeg.Minimum;
            trackBarEnd.Value = trackBarEnd.Maximum;
        }

        #region GUI event handling

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        /// <summary>
        /// Each click multiplies the factor read back, so zooming out and then in can lose a pixel:
        /// a width of 200 goes to 133 (factor 0.665), then back to 199, not 200.
        /// </summary>
        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomFactor *= 1.5;
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomFactor /= 1.5;
        }

        #endregion GUI event handling

        #region GUI methods

        /// <summary>
        /// Full relayout, run after every value, maximum or zoom change: first the two value
        /// labels, then the rectangle, then all mark labels.
        /// </summary>
        private void UpdLabels()
        {
            UpdLabel(labelBeg, trackBarBeg);
            UpdLabel(labelEnd, trackBarEnd);

            var left = GetTrackBarValueX(trackBarBeg, trackBarBeg.Value);
            // The bar's width is the End pixel minus the Beg pixel, using Value rather than
            // PointerValue.
            var width = GetTrackBarValueX(trackBarEnd, trackBarEnd.Value) - left;
            // Positions are computed in bar coordinates. Adding AutoScrollPosition.X, which is
            // zero or negative when the panel is scrolled, turns them into the panel's client
            // coordinates.
            var parent = rectInterval.Parent as ScrollableControl;
            if (parent != null)
            {
                left += parent.AutoScrollPosition.X;
            }

            var newRectIntervalBounds = new Rectangle(left, rectInterval.Location.Y, width, rectInterval.Height);
            // aby se to nezbytecne neprekreslovalo:
            if (rectInterval.Bounds != newRectIntervalBounds)
            {
                rectInterval.Bounds = newRectIntervalBounds;
            }

            // Mark labels use the same geometry, so they are redone whenever the rectangle could
            // have moved.
            _updMarkLabelPositions();
        }

        public event EventHandler ValueBegChanged;
        /// <summary>
        /// Raised after the display has been updated; the null check skips raising it when there
        /// are no subscribers.
        /// </summary>
        protected virtual void OnValueBegChanged()
        {
            if (ValueBegChanged != null)
                ValueBegChanged(this, new EventArgs());
        }

        public event EventHandler ValueEndChanged;
        protected virtual void OnValueEndChanged()
        {
            if (ValueEndChanged != null)
                ValueEndChanged(this, new EventArgs());
        }

        public event EventHandler ScrollBeg;
        protected virtual void OnScrollBeg()
        {
            if (ScrollBeg != null)
                ScrollBeg(this, new EventArgs());
        }

        public event EventHandler ScrollEnd;
        protected virtual void OnScrollEnd()
        {
            if (ScrollEnd != null)
                ScrollEnd(this, new EventArgs());
        }

        private static void UpdLabel(Label pLabel, SzTrackBarTimeSpan pTrackBar)
        {
            // Shows the bar's PointerValue, not its Value, passed through SzUtils.TimeSpanFloor.
            pLabel.Text = SzUtils.TimeSpanFloor(pTrackBar.PointerValue).ToString();

            var pointerX = GetTrackBarPointerX(pTrackBar);
            // Centres the label on the pointer and keeps it 7 pixels inside both ends. Example: a
            // pointer at 13 with a 49-pixel label gives 13 - 24 = -11, which is raised to 7.
            var labelX = pointerX - pLabel.Width / 2;
            labelX = Math.Max(labelX, 7);
            // Applied after the lower bound, so on a bar narrower than the label plus 14 pixels
            // the upper bound wins.
            labelX = Math.Min(labelX, pTrackBar.Width - 7 - pLabel.Width);

            var parent = pLabel.Parent as ScrollableControl;
            if (parent != null)
            {
                labelX += parent.AutoScrollPosition.X;
            }

            // The label moves and repaints only when its x actually changes; Refresh repaints it
            // at once.
            var newLocation = pLabel.Location;
            if (newLocation.X != labelX)
            {
                pLabel.Location = new Point(labelX, pLabel.Location.Y);
                pLabel.Refresh();
            }
        }

        /// <summary>
        /// vrati X-ovou souradnici pojezdu pro dany TimeSpan v ramci parent prvku g. TrackBaru
        /// </summary>
        private static int GetTrackBarPointerX(SzTrackBarTimeSpan pTrackBar)
        {
            return GetTrackBarValueX(pTrackBar, pTrackBar.PointerValue);
        }

        /// <summary>
        /// Maps a time span to an x inside the bar by linear scaling across a track that starts 13
        /// pixels from the left and ends 14 from the right. Example: a width of 200 gives a
        /// 173-pixel track, and 30 s of a 60 s Maximum gives (int)86.5 = 86, returned as 99.
        /// </summary>
        private static int GetTrackBarValueX(SzTrackBarTimeSpan pTrackBar, TimeSpan pTrackBarValue)
        {
            int trackWidth = pTrackBar.Width - 13 - 14;

            // X-ova souranice pojezdu trackBaru
            int x = 0;
            // With a zero Maximum every value maps to the left end, x = 13, instead of dividing by
            // zero.
            if (pTrackBar.Maximum.TotalMilliseconds != 0)
            {
                // Values above Maximum are cut to it and so land at the right end; the product is
                // computed in double and truncated by the cast.
                x = (int)(trackWidth * Math.Min(pTrackBarValue.TotalMilliseconds, pTrackBar.Maximum.TotalMilliseconds) / pTrackBar.Maximum.TotalMilliseconds);
            }
            return x + 13;
        }

        #endregion GUI methods

        #region Mark methods

        /// <summary>
        /// ItemAdded creates one label for the new entry. ItemDeleted no longer has the removed
        /// item, so every label is checked against the list, and Reset reconciles everything. Other
        /// change kinds are ignored here because each label follows its own mark through
        /// PropertyChanged.
        /// </summary>
        private void _marks_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    _addMarkLabel(_marks[e.NewIndex]);
                    break;
                case ListChangedType.ItemDeleted:
                    _delMarkLabelsWithoutMark();
                    break;
                case ListChangedType.Reset:
                    _resetMarkLabels();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// First drops labels whose mark is gone, then repositions the remaining ones, then creates
        /// labels for marks that have none; new labels are positioned as they are created.
        /// </summary>
        private void _resetMarkLabels()
        {
            _delMarkLabelsWithoutMark();
            _updMarkLabelPositions();

            _addMissingMarkLabels();
        }

        private void _addMissingMarkLabels()
        {
            if (MarkLabelParent == null)
            {
                return;
            }

            // Marks that already have a label, gathered once before the loop.
            List<SzIntervalMarkBase> marks = new List<SzIntervalMarkBase>();
            foreach (Control ctrl in MarkLabelParent.Controls)
            {
                SzMarkLabel markLabel = ctrl as SzMarkLabel;
                if (markLabel != null)
                {
                    marks.Add(markLabel.Mark);
                }
            }

            foreach (var mark in _marks)
            {
                if (!marks.Contains(mark))
                {
                    _addMarkLabel(mark);
                }
            }
        }

        private void _addMarkLabel(SzIntervalMarkBase pAddedMark)
        {
            if (MarkLabelParent == null)
            {
                return;
            }

            // Positioned before it is added to the parent, so it first appears in its place.
            var markLabel = new SzMarkLabel(pAddedMark);
            _setMarkLabelPosition(markLabel);

            toolTips.SetToolTip(markLabel, pAddedMark.InfoText);

            MarkLabelParent.Controls.Add(markLabel);
            // Brought to the front so it is drawn above the rectangle and the bars in the same
            // panel.
            markLabel.BringToFront();

            // Removed again in _delMarkLabelsWithoutMark when the label is discarded.
            markLabel.Mark.PropertyChanged += Mark_PropertyChanged;
        }

        private void Mark_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SzIntervalMarkBase mark = sender as SzIntervalMarkBase;
            if (mark == null)
            {
                return;
            }
            var markLabel = _getLabelForMark(mark);
            if (markLabel == null)
            {
                return;
            }
            // An empty property name stands for all properties, so it updates both the position
            // and the tooltip; other names are ignored.
            if (e.PropertyName == string.Empty || e.PropertyName == "TimeStamp")
            {
                _setMarkLabelPosition(markLabel);
            }
            if (e.PropertyName == string.Empty || e.PropertyName == "InfoText")
            {
                toolTips.SetToolTip(markLabel, mark.InfoText);
            }
        }

        private SzMarkLabel _getLabelForMark(SzIntervalMarkBase pMark)
        {
            if (MarkLabelParent == null)
            {
                return null;
            }

            foreach (Control item in MarkLabelParent.Controls)
            {
                SzMarkLabel markLabel = item as SzMarkLabel;
                // Compares by reference through the object casts, so any overloaded == on the mark
                // type is bypassed; the first match is returned.
                if (markLabel != null && (object)markLabel.Mark == (object)pMark)
                {
                    return markLabel;
                }
            }
            return null;
        }

        private void _delMarkLabelsWithoutMark()
        {
            if (MarkLabelParent == null)
            {
                return;
            }

            // Labels are collected first and removed afterwards, because removing from Controls
            // while enumerating it would change the collection being iterated.
            List<Control> toDelete = new List<Control>();
            foreach (Control ctrl in MarkLabelParent.Controls)
            {
                SzMarkLabel markLabel = ctrl as SzMarkLabel;
                if (markLabel != null && !_marks.Contains(markLabel.Mark))
                {
                    toDelete.Add(ctrl);
                }
            }
            foreach (var item in toDelete)
            {
                MarkLabelParent.Controls.Remove(item);
                // The label goes with its mark: it stops following the mark and frees its handle.
                ((SzMarkLabel)item).Mark.PropertyChanged -= Mark_PropertyChanged;
                item.Dispose();
            }
        }

        private void _updMarkLabelPositions()
        {
            if (MarkLabelParent == null)
            {
                return;
            }

            foreach (Control ctrl in MarkLabelParent.Controls)
            {
                SzMarkLabel markLabel = ctrl as SzMarkLabel;
                if (markLabel != null)
                {
                    _setMarkLabelPosition(markLabel);
                }
            }
        }

        private void _setMarkLabelPosition(SzMarkLabel markLabel)
        {
            // Measured on the begin bar, like the rectangle's left edge, so a mark at the begin
            // value sits at that edge; the label's left side, not its centre, goes there.
            var x = GetTrackBarValueX(trackBarBeg, markLabel.Mark.TimeStamp);
            var parent = trackBarBeg.Parent as ScrollableControl;
            if (parent != null)
            {
                x += parent.AutoScrollPosition.X;
            }

            // Centres the label vertically on the rectangle using integer division: a rectangle at
            // 55 with height 12 and a 6-pixel label gives 55 + 3 = 58.
            var y = rectInterval.Location.Y + (rectInterval.Height - markLabel.Height) / 2;

            var newLocation = new Point(x, y);
            if (markLabel.Location != newLocation)
            {
                markLabel.Location = newLocation;
            }
        }

        #endregion Mark methods
    }
}
