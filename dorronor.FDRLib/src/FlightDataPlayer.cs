/*
 * Plays back, shows and exports a recorded flight log in the simulator. Load reads the log's
 * records and keeps its start record, moving the player from Initial to Ready. PlayInit, PlayNext,
 * the pause methods and Stop then walk the records by scaled wall-clock time, while Show places
 * one position, or a thinned series over a range, as sim objects. Shown objects live in one lazily
 * created population, the loaded log and current position in _logFile, and per-run timing in
 * _playData, which Clear, Stop and each PlayInit replace. Status, pause, file and current-position
 * changes are reported through events, and the Is...Allowed properties gate each action by status.
 */
using System;
using System.Collections.Generic;

using dorronor.Utils;

namespace dorronor.FDRLib
{
public class FlightDataPlayer
{
	//
	// constants area
	//
#region constants

	public const float DefShowFrequency = 1;

	/// <summary>
	/// Positive ShowFrequency values must lie within these bounds, as checked in the property
	/// setter.
	/// </summary>
	public const float MinShowFrequency = 0.125f;
	public const float MaxShowFrequency = 4;

	/// <summary>
	/// The PlayFactor setter clamps every value into this range.
	/// </summary>
	private static readonly decimal MinPlayFactor = 0.03125m;    // 1/32
	private static readonly decimal MaxPlayFactor = 1000;

#endregion

	//
	// member's area
	//
#region members

	private PlayerStatus _status = PlayerStatus.Initial;

	/// <summary>
	/// Frequency used to thin the positions when a time range is shown.
	/// </summary>
	private float _showFrequency = DefShowFrequency;
	private decimal _playFactor = 1;

	/// <summary>
	/// Holds the loaded log, its start record and the currently shown position; Clear replaces it
	/// as a whole.
	/// </summary>
	private FltLogFileData _logFile = new FltLogFileData();

	/// <summary>
	/// Created on first use by the SimObjectsToShow property, so read it through that property.
	/// </summary>
	private dorronor.FSPopulateUtils.FSPopulation _simObjectsToShow = null;
	private string _alternativeFreezeImageTitle = null;
	private string _fallbackTitle = null;

	/// <summary>
	/// Per-run state. PlayData is a struct, so its fields are changed in place through this field;
	/// going through a property would change only a copy.
	/// </summary>
	private PlayData _playData = new PlayData();

#endregion
#region Status Mgmnt

	/// <summary>
	/// Releases the loaded file data and deletes any inserted simulation aircraft.
	/// </summary>
	/// <remarks>
	/// Play Status will be &quot;Initial&quot;.
	/// </remarks>
public virtual void Clear ()
{
	// Log and shown state are captured before the reset so FileChanged and CurrShownChanged fire
	// only when there was something to clear. Assigning _logFile directly bypasses the FlightLog
	// setter, so the event is raised by hand below.
	FDRFlightLogBase log = FlightLog;
	Boolean currShownChanged = (RecItemCurrShown != null);
	
	_logFile = new FltLogFileData();

	Status = PlayerStatus.Initial;
	SimObjectsToShow.CreateInFS = false;
	SimObjectsToShow.Clear();

	if (log != null)
		OnFileChanged();
	
	if (currShownChanged) 
		OnCurrShownChanged();
}

	/// <summary>
	/// Loads game flight info. if requested and the recorded positions into memory.
	/// </summary>
	/// <paramref name="pFlightLog">Flight log object whose data are to be loaded into memory.</paramref>
	/// <paramref name="pLoadFSFlight">Whether to load the flight info. from the sim.
	/// game (that is: the name of the user aircraft) too. If flight info.is already loaded, reloads it.
	/// </paramref>
	/// <remarks>
	/// Any data formerly loaded will be cleared.<para/>
	/// Property <see cref="IsLoadAllowed"/> should be set for loading.<para/>
	/// Play Status will be &quot;Ready&quot;.
	/// </remarks>
	/// <exception cref="System.IO.FileLoadException">The flight log holds no recorded items or no start info.</exception>
public virtual void Load (FDRFlightLogBase pFlightLog, Boolean pLoadFSFlight)
{
	// Refused while playing or showing, and returns silently.
	if (!IsLoadAllowed) return;

	// Flight info is read before Clear, so an exception here leaves the previous log loaded.
	if (pLoadFSFlight)
		pFlightLog.LoadFlightFS();

	Clear();

	// Each record is inspected once, to apply the fallback title and to pick up the start record.
	pFlightLog.LoadRecItems();
	foreach (RecItem recItem in pFlightLog.RecItemsAll)
	{
		LoadSingleRecItem(recItem);
	}
	
	// A log with no records or no start record is rejected. The player is cleared again so it
	// stays Initial rather than holding partial data.
	if (pFlightLog.RecItemsAll.Count == 0 || _logFile.RecItemStart == null)
	{
		Clear();
		throw new System.IO.FileLoadException();
	}

	pFlightLog.LoadEditInfo();

	// FlightLog is set last through its setter, which raises FileChanged only if the log differs
	// from the current one, which is null after Clear.
	Status = PlayerStatus.Ready;
	FlightLog = pFlightLog;
}

/// <summary>
/// sets internal members according the read simObject part
/// </summary>
/// <remarks>
/// empty or wrong titles on non-aircraft simObjects will be replaced by FallbackTitle
/// </remarks>
/// <paramref name="recItem"> a simObject of the flightdata
/// </paramref>
protected virtual void LoadSingleRecItem (RecItem recItem)
{
	// Positions get their title checked. If several start records exist, the last one read wins.
	if (recItem is RecItemUAPos)
	{
		_checkSimObjTitle((RecItemUAPos)recItem);
	}
	else if (recItem is RecItemStart)
	{
		_logFile.RecItemStart = (RecItemStart)recItem;
	}
}

private void _checkSimObjTitle (RecItemUAPos recItemUAPos)
{
	// Without a fallback title, unknown titles are left unchanged.
	if (recItemUAPos == null) return;
	if (string.IsNullOrEmpty(FallbackTitle)) return;

	// The title is rewritten on the log's own record, so the replacement also appears in later
	// shows and exports.
	if ( ! dorronor.SimObjects.SimObjBase.fsSimObjList.ContainsKey(recItemUAPos.DataFDR.title))
	{
		recItemUAPos.DataFDR.title = FallbackTitle;
	}
}
#endregion
#region Playing

/// <summary>
/// Initializes play.
/// </summary>
/// <paramref name="pTimePlayStart">Position where to start play - relative to the beginning of the flightlog./<para/>
/// </paramref>
/// <paramref name="pTimePlayStop">Position where to stop play. Must be true (pTimePlayStop > pTimePlayStart)./<para/>
/// </paramref>
/// <paramref name="pPlayMode">The mode of play - either by simulator objects or by a user controlled aircraft objects.
/// </paramref>
/// <remarks>
/// Property <see cref="IsStartPlayingAllowed"/> should be set for initializing play.
/// </remarks>
public virtual void PlayInit (TimeSpan pTimePlayStart, TimeSpan pTimePlayStop, PlayMode pPlayMode, Boolean pAutoRepeat)
{
	// Passes when a start is allowed, or when PlayNext restarts an auto-repeat run while still
	// Playing, which IsStartPlayingAllowed alone would refuse.
	if (!IsStartPlayingAllowed)
		if (!pAutoRepeat || Status != PlayerStatus.Playing) return;

	// Empty or reversed intervals are ignored.
	if (pTimePlayStop <= pTimePlayStart) return;

	// Objects or a user aircraft left from an earlier run are removed, without keeping the current
	// position.
	if (SimObjectsToShow.Count != 0 || _playData.UserAcft != null)
		_Stop(false);

	_playData = new PlayData();

	// The start index comes from SzUtils' search over the records, using a probe position at the
	// start time and RecItemComparer. A negative index aborts, with play data already reset.
	_playData.iCurr = SzUtils.BinarySearchInList_Low<RecItem>(RecItemsAll, new RecItemUAPos(pTimePlayStart, null), new RecItemComparer());
	if (_playData.iCurr < 0) return;

	// Finds the first position at or after the start index.
	Int32 iPileBeg = -1;
	for (Int32 i = _playData.iCurr; i >= 0  && i < RecItemsAll.Count; i++)
	{
		if (RecItemsAll[i] is RecItemUAPos)
		{
			iPileBeg = i;
			break;
		}
	}
	// Finds the last position before the start index.
	Int32 iPileBegBefore = -1;
	for (Int32 i = _playData.iCurr - 1; i >= 0  && i < RecItemsAll.Count; i--)
	{
		if (RecItemsAll[i] is RecItemUAPos)
		{
			iPileBegBefore = i;
			break;
		}
	}

	// With positions on both sides of the start, play starts exactly at the requested time;
	// otherwise it starts at the found record's own time.
	_playData.SpanToStart = (iPileBegBefore > 0 && iPileBeg > 0) ? pTimePlayStart : RecItemsAll[_playData.iCurr].SpanSinceStart;

	// Same search for the stop time; a stop index before the start index aborts.
	Int32 iStop = SzUtils.BinarySearchInList_High<RecItem>(RecItemsAll, new RecItemUAPos(pTimePlayStop, null), new RecItemComparer());
	if (iStop < 0 || iStop < _playData.iCurr) return;

	// The last position at or before the stop index and the first one after it decide, as for the
	// start, whether play ends at the requested time or at the stop record's time.
	Int32 iPileEnd = -1;
	for (Int32 j = iStop; j >= 0  && j < RecItemsAll.Count; j--)
	{
		if (RecItemsAll[j] is RecItemUAPos)
		{
			iPileEnd = j;
			break;
		}
	}
	Int32 iPileEndAfter = -1;
	for (Int32 j = iStop + 1; j >= 0  && j < RecItemsAll.Count; j++)
	{
		if (RecItemsAll[j] is RecItemUAPos)
		{
			iPileEndAfter = j;
			break;
		}
	}

	_playData.SpanToStop = (iPileEndAfter > 0 && iPileEnd > 0) ? pTimePlayStop : RecItemsAll[iStop].SpanSinceStart;

	_playData.playMode = pPlayMode;
	_playData.autoRepeat = pAutoRepeat;

	// MinValue marks "not paused". Both the wall-clock base and the played span start here, so the
	// first PlayNext measures from this moment.
	_playData.TimePlayingPauseOn = DateTime.MinValue;
	_playData.TimeLastStepPlayed = DateTime.Now;
	_playData.SpanPlayed = _playData.SpanToStart;

	// In user-aircraft mode the status becomes Playing only once the aircraft reports itself
	// inserted, in UserAcft_PropertyChanged. In object mode creation in the sim is enabled and
	// play starts at once.
	if (_playData.playMode == PlayMode.UserAcft)
	{
		_playData.UserAcft = new SimObjFDR();
		_playData.UserAcft.PropertyChanged +=
			new System.ComponentModel.PropertyChangedEventHandler(UserAcft_PropertyChanged);

		_playData.UserAcft.PlayInit();
	}
	else
	{
		SimObjectsToShow.CreateInFS = true;
		Status = PlayerStatus.Playing;
	}
}

	private void UserAcft_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		// Events from an aircraft of an earlier run are ignored.
		if (sender != _playData.UserAcft) return;

		if (e.PropertyName == "status")
			if (_playData.UserAcft.status == dorronor.SimObjects.SimObjBase.Status.Inserted)
		{
			// Removing a freshly built delegate works because delegates compare equal by target
			// and method, so the handler acts only on the first insertion.
			_playData.UserAcft.PropertyChanged -=
				new System.ComponentModel.PropertyChangedEventHandler(UserAcft_PropertyChanged);

			Status = PlayerStatus.Playing;
		}
	}

/// <summary>
/// play next position/event
/// </summary>
/// <remarks>
/// Only the objects within interval located since last played position and
/// the current time will be played.
/// </remarks>
public virtual void PlayNext ()
{
	// Meant to be called repeatedly; does nothing unless Playing and not paused.
	if (Status != PlayerStatus.Playing) return;
	if (IsPaused) return;

	try
	{
		DateTime now = DateTime.Now;
		// Wall time since the last step is scaled by PlayFactor and added to the played span.
		// Example: SpanPlayed 10 s, 200 ms elapsed and PlayFactor 2 give 2,000,000 ticks × 2 =
		// 4,000,000 ticks, so currPlayed is 10.4 s.
		TimeSpan currPlayed = _playData.SpanPlayed +
			TimeSpan.FromTicks((Int64)
			((now - _playData.TimeLastStepPlayed).Ticks * PlayFactor));

		// Past the stop time, auto-repeat restarts the same interval through PlayInit; otherwise
		// play stops.
		if (currPlayed > _playData.SpanToStop)
		{
			if (_playData.autoRepeat)
			{
				PlayInit(_playData.SpanToStart, _playData.SpanToStop, _playData.playMode, _playData.autoRepeat);
			}
			else Stop();
			return;
		}

		// The position for currPlayed is shown on every call, even between records.
		PlayBetween(currPlayed);

		// The time base advances only once the current record's time is reached. Until then
		// TimeLastStepPlayed stays put, so the next call measures elapsed time from the same
		// earlier instant.
		if (currPlayed >= RecItemsAll[_playData.iCurr].SpanSinceStart)
		{
			_playData.TimeLastStepPlayed = now;
			_playData.SpanPlayed = currPlayed;

			// Every record up to currPlayed is consumed, and non-position records go to
			// PlayOtherRecItem in log order.
			while (_playData.iCurr < RecItemsAll.Count &&
				RecItemsAll[_playData.iCurr].SpanSinceStart <= currPlayed)
			{
				RecItem recItem = RecItemsAll[_playData.iCurr];

				if (recItem is RecItemUAPos)
					; // showed in above PlayBetween call
				else
					PlayOtherRecItem(recItem);

				_playData.iCurr++;
			}
		}
	}
	catch (Exception e) { Stop(); throw e; }
}

/// <summary>
/// Plays internally objects between the last played position/event and the given time interval
/// </summary>
private void PlayBetween (TimeSpan timeBetween)
{
	// Ignored when not playing or when no log is loaded.
	if (Status != PlayerStatus.Playing || FlightLog == null) return;

	// The log resolves the time to a position record, whose data goes either to the user aircraft
	// or to the single shown object.
	RecItemUAPos recItemU2Play = FlightLog.GetRecItemPosForTimeStamp(timeBetween);

	FSDataFDR data = recItemU2Play.DataFDR;

	if (_playData.playMode == PlayMode.UserAcft)
	{
		_playData.UserAcft.PlayNext(data);
	}
	else
	{
		_showSingleSimObj(data.SimObj);
	}

	// Raises CurrShownChanged when the record differs.
	RecItemCurrShown = recItemU2Play;
}


/// <summary>
/// Hook for derived players; records other than positions do nothing here.
/// </summary>
protected virtual void PlayOtherRecItem (RecItem recItem)
{
}

public virtual void PlayPauseOn ()
{
	if (!IsPauseOnAllowed) return;

	// The pause moment is kept so PlayPauseOff can shift the time base.
	_playData.TimePlayingPauseOn = DateTime.Now;

	OnPausedChanged();
}

/// <summary>
/// Example: a 5 s pause moves TimeLastStepPlayed 5 s later, so PlayNext does not count the pause as
/// played time. Resetting to MinValue ends the pause.
/// </summary>
public void PlayPauseOff ()
{
	if (!IsPauseOffAllowed) return;

	// timing: shift start interval for add. time paused
	_playData.TimeLastStepPlayed += DateTime.Now - _playData.TimePlayingPauseOn;
	_playData.TimePlayingPauseOn = DateTime.MinValue;

	OnPausedChanged();
}

/// <summary>
/// Keeps exactly one shown object in step with the given one.
/// </summary>
private void _showSingleSimObj (SimObjCreaFDR pSimObj)
{
	// The first object is a clone, so the population holds its own instance rather than the log's
	// record.
	if (SimObjectsToShow.Count == 0)
	{
		dorronor.SimObjects.SimObjCrea simObj = (dorronor.SimObjects.SimObjCrea)pSimObj.Clone();
		SimObjectsToShow.AddSimObj(simObj);
	}
	else
	if (SimObjectsToShow[0].title == pSimObj.title &&
		SimObjectsToShow[0].status == dorronor.SimObjects.SimObjBase.Status.Inserted)
	{
		// Same title and already inserted: values are copied into the existing object instead of
		// adding a new one.
		SimObjectsToShow[0].CopyValuesFrom(pSimObj);
	}
	else
	{
		// A different title, or an object not yet inserted, is replaced by the given object.
		SimObjectsToShow.ReplaceSimObject(SimObjectsToShow[0], pSimObj);
	}
}

/// <summary>
/// Stops playing or showing.
/// </summary>
/// <remarks>
/// Stop will be ignored if the player is not active.<para/>
/// Play status will be PlayerStatus.Ready.<para/>
/// </remarks>
public virtual void Stop ()
{
	// Ignored unless playing or showing. The last shown position stays visible afterwards.
	if (!IsStopAllowed) return;

	_Stop(true);
	Status = PlayerStatus.Ready;
}

private void _Stop (Boolean keepCurrShown)
{
	// The user aircraft is stopped before the play data is reset, since the reset drops the only
	// reference to it.
	if (_playData.UserAcft != null)
    {
        _playData.UserAcft.PlayStop();
    }
    _playData = new PlayData();
	
	// When keeping, a population of anything but one object, such as a shown range, is emptied
	// first. The current position is then shown as the single object.
	if (keepCurrShown && RecItemCurrShown != null)
	{
		if (SimObjectsToShow.Count != 1)
		{
			SimObjectsToShow.CreateInFS = false;
			SimObjectsToShow.Clear();
		}

		SimObjectsToShow.CreateInFS = true;
		
		_showSingleSimObj(RecItemCurrShown.DataFDR.SimObj);
	}
	else
	{
		// Otherwise every object is removed and no position counts as shown.
		SimObjectsToShow.CreateInFS = false;
		SimObjectsToShow.Clear();
		RecItemCurrShown = null;
	}
}

#endregion
#region Showing
#region Environmental Data

	public dorronor.SimConnectUtils.FSDataPosAbs GetPosForTimeStamp (TimeSpan pTimeSpan)
	{
		// Returns a default position when no log is loaded.
		dorronor.SimConnectUtils.FSDataPosAbs retPos = new dorronor.SimConnectUtils.FSDataPosAbs();
		if (FlightLog != null)
			retPos = FlightLog.GetRecItemPosForTimeStamp(pTimeSpan).DataFDR.FSPos;

		return retPos;
	}

#endregion

	public virtual void Show (TimeSpan pTimeSpan)
	{
		if (!IsShowAllowed) return;

		// Several objects are collapsed to the current position before a single one is shown.
		if (SimObjectsToShow.Count > 1)
		{
			_Stop(true);
		}
		
		RecItemUAPos recItemUAPos = FlightLog.GetRecItemPosForTimeStamp(pTimeSpan);
		// If the found record has the same time as the one already shown, there is nothing to do.
		if (RecItemCurrShown != null
		 && RecItemCurrShown.SpanSinceStart == recItemUAPos.SpanSinceStart)
		{
			return;
		}

		_showSingleSimObj(recItemUAPos.DataFDR.SimObj);
		RecItemCurrShown = recItemUAPos;

		// Creation in the sim is enabled so the object appears.
		SimObjectsToShow.CreateInFS = true;
	}

	public virtual void Show (TimeSpan pBeg, TimeSpan pEnd)
	{
		if (!IsShowAllowed) return;

		// Earlier objects and the current-position marker are dropped, so the range starts from an
		// empty population.
		if (SimObjectsToShow.Count != 0) _Stop(false);

		// Creation stays off while the list is filled and is switched on once at the end.
		SimObjectsToShow.CreateInFS = false;
		
		// Positions between pBeg and pEnd, thinned by ShowFrequency.
		List<RecItemUAPos> recItemUAPosList = FlightLog.GetRecItemPosForInterval(pBeg, pEnd, ShowFrequency, false);
		
		foreach (RecItemUAPos recItemU in recItemUAPosList)
		{
			// Without an alternative title each recorded object is shown as it is. Otherwise a
			// substitute with that title is placed at each recorded position and attitude, with
			// engines off.
			if (string.IsNullOrEmpty(AlternativeFreezeImageTitle))
			{
				SimObjectsToShow.AddSimObj(recItemU.DataFDR.SimObj);
			}
			else
			{
				SimObjectsToShow.AddSimObj(
					new dorronor.SimObjects.SimObjCreaAlt(
						AlternativeFreezeImageTitle,
						recItemU.DataFDR.latitude,
						recItemU.DataFDR.longitude,
						recItemU.DataFDR.heading,
						recItemU.DataFDR.pitch,
						recItemU.DataFDR.bank,
						recItemU.DataFDR.altitude,
						false			// enginesOn
					)
				);
			}
		}

		// An empty range leaves the status unchanged and nothing shown.
		if (SimObjectsToShow.Count == 0) return;
		
		// A missing or out-of-range current position is moved to the first shown one. Comparisons
		// with a null TimeSpan? are false, hence the explicit null check.
		if (CurrShownTimeSpan == null
			|| CurrShownTimeSpan < pBeg || CurrShownTimeSpan > pEnd)
			// because it's probably SHOWING status and no "Stop()" will be called, this has to done:
			RecItemCurrShown = recItemUAPosList[0];

		SimObjectsToShow.CreateInFS = true;

		Status = PlayerStatus.Showing;
	}

#endregion
#region Data Exchange

/// <summary>
/// Writes four sections, each followed by a blank line: header, start info, positions and user
/// marks, with all times relative to pBeg.
/// </summary>
public virtual void Export (System.IO.TextWriter textWriter, TimeSpan pBeg, TimeSpan pEnd, Single pExpFrequency)
{
	if (!IsExportAllowed) return;
	
	ExportHeader(textWriter, pBeg, pEnd);
	textWriter.WriteLine();

	ExportStartInfo(textWriter, pBeg, pExpFrequency);
	textWriter.WriteLine();

	ExportUAPos(textWriter, pBeg, pEnd, pExpFrequency);
	textWriter.WriteLine();

	ExportMarksUserDef(textWriter, pBeg, pEnd);
	textWriter.WriteLine();
}

private void ExportHeader(System.IO.TextWriter textWriter, TimeSpan pBeg, TimeSpan pEnd)
{
	// Each header line starts with the export comment prefix.
	String formatTitle      = RecItem.ExpOptions.CommentPrefix + " Export of Flight Log \"{0}\"";
	String formatSource     = RecItem.ExpOptions.CommentPrefix + " Created by {0} {1} {2:d} {3:T}";
	String formatInterval   = RecItem.ExpOptions.CommentPrefix + " from {0} to {1}";

	textWriter.WriteLine(formatTitle, FlightLog.Key);
	textWriter.WriteLine(formatSource, System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion, DateTime.Now, DateTime.Now);

	// The interval line appears only for a sub-range of the log.
	if (pBeg != TimeSpan.Zero || pEnd < FlightLogLength)
		textWriter.WriteLine(formatInterval, pBeg, pEnd);
}

private void ExportStartInfo(System.IO.TextWriter textWriter, TimeSpan pBeg, Single pExpFrequency)
{
	// A negative frequency keeps the recording frequency. The start time moves by pBeg: a 5 min
	// offset into a log started at 10:00:00 exports a start of 10:05:00.
	Single freq2Export = (pExpFrequency < 0) ? FlightLogStartInfo.RecordingFrequency : pExpFrequency;
	RecItemStart startInfo2Export = CreateExportStartInfo(FlightLogStartInfo, freq2Export, FlightLogStartInfo.StartTime + pBeg);
	
	textWriter.Write(startInfo2Export.GetExportString(true));
}

/// <summary>
/// Hook for derived players; the original start record is not used here.
/// </summary>
protected virtual RecItemStart CreateExportStartInfo(RecItemStart pOriginalStartItem, Single pFrequency, DateTime pStartTime)
{
	return new RecItemStart(pFrequency, pStartTime);
}

private void ExportUAPos(System.IO.TextWriter textWriter, TimeSpan pBeg, TimeSpan pEnd, Single pExpFrequency)
{
	if (FlightLog == null) return;

	// ExportUAPosTypeMatch is passed through to the log's interval query.
	List<RecItemUAPos> recPos2Export =
		FlightLog.GetRecItemPosForInterval(pBeg, pEnd, pExpFrequency, ExportUAPosTypeMatch);
	
	// Times are rebased to pBeg, so a position 7 min into the log with pBeg 5 min is exported at 2
	// min. The list is copied first because it is cleared and refilled.
	if (pBeg != TimeSpan.Zero)
	{
		List<RecItemUAPos> posBuffer = new List<RecItemUAPos>(recPos2Export);
		recPos2Export.Clear();
		foreach (RecItemUAPos recPos in posBuffer)
		{
			recPos2Export.Add(new RecItemUAPos(recPos.SpanSinceStart - pBeg, recPos.DataFDR));
		}
	}

	// Only the first item is written with the flag set to true.
	for (Int32 i = 0; i < recPos2Export.Count; i++)
	{
		Boolean first = (i == 0);
		textWriter.Write(recPos2Export[i].GetExportString(first));
	}
}

private void ExportMarksUserDef(System.IO.TextWriter textWriter, TimeSpan pBeg, TimeSpan pEnd)
{
	if (FlightLog == null || FlightLog.EditInfo == null) return;
	
	// Marks within pBeg..pEnd, bounds included, are kept, with times rebased to pBeg as for
	// positions.
	List<MarkUserDef> marks2Export = new List<MarkUserDef>(FlightLog.EditInfo.MarksUserDef.Count);
	foreach (MarkUserDef mark in FlightLog.EditInfo.MarksUserDef)
	{
		if (mark.TimeStamp < pBeg) continue;
		if (mark.TimeStamp > pEnd) continue;
		
		marks2Export.Add(new MarkUserDef(mark.TimeStamp - pBeg, mark.InfoText));
	}
	
	for (Int32 i = 0; i < marks2Export.Count; i++)
	{
		Boolean first = (i == 0);
		textWriter.Write(marks2Export[i].GetExportString(first));
	}
}

	/// <summary>
	/// False here; derived players may override it to change the interval query used by export.
	/// </summary>
	protected virtual Boolean ExportUAPosTypeMatch
	{
		get { return false; }
	}

#endregion
#region Properties

	#region Environmental Data

		/// <summary>
		/// Setting a different log raises FileChanged.
		/// </summary>
		public FDRFlightLogBase FlightLog
		{
			get { return _logFile.FlightLog; }
			private set
			{
				if (_logFile.FlightLog == value) return;

				_logFile.FlightLog = value;
				OnFileChanged();
			}
		}

		/// <summary>
		/// The start record picked up during Load.
		/// </summary>
		internal RecItemStart FlightLogStartInfo
		{
			get { return _logFile.RecItemStart; }
		}

		public String FlightLogAcftTitle
		{
			get
			{
				String title = String.Empty;

				if (FlightLog != null) title = FlightLog.AcftTitle;

				return title;
			}
		}

		/// <summary>
		/// Zero when no log is loaded or its duration has no value.
		/// </summary>
		public TimeSpan FlightLogLength
		{
			get
			{
				TimeSpan timeSpan = TimeSpan.Zero;

				if (FlightLog != null) timeSpan = FlightLog.Duration.GetValueOrDefault();

				return timeSpan;
			}
		}

	#endregion
	#region Current Position

		/// <summary>
		/// Null when nothing is shown.
		/// </summary>
		public TimeSpan? CurrShownTimeSpan
		{
			get
			{
				if (RecItemCurrShown == null) return null;

				return RecItemCurrShown.SpanSinceStart;
			}
		}
		
		public dorronor.SimConnectUtils.FSDataPosAbs? CurrShownPos
		{
			get
			{
				if (RecItemCurrShown == null) return null;

				return RecItemCurrShown.DataFDR.FSPos;
			}
		}

		/// <summary>
		/// The setter raises CurrShownChanged only when the record changes.
		/// </summary>
		private RecItemUAPos RecItemCurrShown
		{
			get { return _logFile.RecItemCurrShown; }
			
			set
			{
				if (_logFile.RecItemCurrShown == value) return;
				
				_logFile.RecItemCurrShown = value;
				OnCurrShownChanged();
			}
		}
	#endregion

	public Single ShowFrequency
	{
		get { return _showFrequency; }

		set
		{
			// Positive values outside 0.125..4 throw, for example 8. Zero or negative values are
			// stored without a check.
			if (value > 0)
			{
				if (value > MaxShowFrequency || value < MinShowFrequency) throw new ArgumentOutOfRangeException("ShowFrequency");
			}

			_showFrequency = value;
		}
	}

	/// <summary>
	/// Playing and Showing are the active states that block loading, showing, exporting and
	/// starting.
	/// </summary>
	public Boolean IsActive
	{
		get { return _status == PlayerStatus.Playing || _status == PlayerStatus.Showing; }
	}

	public PlayerStatus Status
	{
		get { return _status; }

		private set
		{
			if (_status == value) return;

			_status = value;
			OnStatusChanged();
		}
	}
	
	public PlayMode PlayingMode
	{
		get { return _playData.playMode; }
	}
	
	/// <summary>
	/// Paused means Playing with a pause moment recorded.
	/// </summary>
	public Boolean IsPaused
	{
		get { return (Status == PlayerStatus.Playing && _playData.TimePlayingPauseOn != DateTime.MinValue); }
	}

	#region Action Enabled
	
		public Boolean IsLoadAllowed
		{
			get { return !IsActive; }
		}

		/// <summary>
		/// Needs an inactive player with a non-empty log.
		/// </summary>
		public Boolean IsStartPlayingAllowed
		{
			get { return !IsActive && FlightLog != null && RecItemsAll.Count > 0; }
		}

		public Boolean IsStopAllowed
		{
			get { return IsActive; }
		}

		public Boolean IsShowAllowed
		{
			// A log without a position, e.g. a recording stopped before its first sample, has
			// nothing to show.
			get { return !IsActive && FlightLog != null && RecItemsAll.Exists(ri => ri is RecItemUAPos); }
		}

		public Boolean IsPauseOnAllowed
		{
			get { return (Status == PlayerStatus.Playing && !IsPaused); }
		}

		public Boolean IsPauseOffAllowed
		{
			get { return (Status == PlayerStatus.Playing && IsPaused); }
		}

		public Boolean IsImportAllowed
		{
			get { return !IsActive; }
		}
		
		public Boolean IsExportAllowed
		{
			get { return !IsActive && FlightLog != null && RecItemsAll.Count > 0; }
		}

	#endregion

	/// <summary>
	/// Creation in the sim starts disabled, and callers switch it on when objects should appear.
	/// </summary>
	private dorronor.FSPopulateUtils.FSPopulation SimObjectsToShow
	{
		get
		{
			if (_simObjectsToShow == null)
			{
				_simObjectsToShow = new dorronor.FSPopulateUtils.FSPopulation("FlightDataPlayerPopulation");
				_simObjectsToShow.CreateInFS = false; // avoid inserting panel objects
			}
			
			return _simObjectsToShow;
		}
	}

	public decimal PlayFactor
	{
		get { return _playFactor; }

		set
		{
			// Example: 2000 becomes 1000, and 0.01 becomes 0.03125.
			_playFactor = Math.Max(Math.Min(value, MaxPlayFactor), MinPlayFactor);
		}
	}

	/// <summary>
	/// Returns a new empty list when no log is loaded, so callers can use Count and indexers
	/// without null checks.
	/// </summary>
	protected List<RecItem> RecItemsAll
	{
		get
		{
			if (FlightLog == null) return new List<RecItem>();

			return FlightLog.RecItemsAll;
		}
	}

	public String AlternativeFreezeImageTitle
	{
		get { return _alternativeFreezeImageTitle; }

		set
		{
			// A title missing from the known object list clears the setting instead of storing it.
			if (!dorronor.SimObjects.SimObjBase.fsSimObjList.ContainsKey(value))
			{
				_alternativeFreezeImageTitle = null;
				return;
			}

			_alternativeFreezeImageTitle = value;
		}
	}

	public String FallbackTitle
	{
		get { return _fallbackTitle; }

		set
		{
			// Same rule. A cleared fallback title disables title replacement during Load.
			if (!dorronor.SimObjects.SimObjBase.fsSimObjList.ContainsKey(value))
			{
				_fallbackTitle = null;
				return;
			}

			_fallbackTitle = value;
		}
	}

	/// <summary>
	/// Exposes the current run's start span to derived players.
	/// </summary>
	protected TimeSpan SpanToStart
	{
		get { return _playData.SpanToStart; }
	}

#endregion
#region Events

	public event System.EventHandler StatusChanged;
	/// <summary>
	/// Called only by the Status setter, on real changes.
	/// </summary>
	protected virtual void OnStatusChanged()
	{
		if (StatusChanged != null) StatusChanged(this, new System.EventArgs());
	}

	public event System.EventHandler PausedChanged;
	protected virtual void OnPausedChanged()
	{
		if (PausedChanged != null) PausedChanged(this, new System.EventArgs());
	}

	public event System.EventHandler FileChanged;
	protected virtual void OnFileChanged()
	{
		if (FileChanged != null) FileChanged(this, new System.EventArgs());
	}

	public event System.EventHandler CurrShownChanged;
	protected virtual void OnCurrShownChanged()
	{
		if (CurrShownChanged != null) CurrShownChanged(this, new System.EventArgs());
	}

#endregion
#region temp flight log file data
	/// <summary>
	/// Replaced as a whole by Clear.
	/// </summary>
	private struct FltLogFileData
	{
		public FDRFlightLogBase FlightLog;
		/// <remarks> belongs to FlightLog, for convenience only </remarks>
		public RecItemStart RecItemStart;
		/// <summary>
		/// The record last shown, set by play, by Show and by _Stop.
		/// </summary>
		public RecItemUAPos RecItemCurrShown;
	}

	/// <summary>
	/// Reset to its default by PlayInit and _Stop.
	/// </summary>
	private struct PlayData
	{
		public PlayMode playMode;
		public Boolean autoRepeat;

		public TimeSpan SpanToStart;
		public TimeSpan SpanToStop;
		/// <summary>
		/// DateTime.MinValue means not paused.
		/// </summary>
		public DateTime TimePlayingPauseOn;

		/// <summary>
		/// Index of the next record that PlayNext consumes.
		/// </summary>
		public Int32 iCurr;
		/// <summary>
		/// Wall-clock base from which PlayNext measures elapsed time.
		/// </summary>
		public DateTime TimeLastStepPlayed;
		public TimeSpan SpanPlayed;

		/// <summary>
		/// Set only in user-aircraft mode.
		/// </summary>
		public SimObjFDR UserAcft;
	}
#endregion
#region Enums

	public enum PlayMode
	{
		SimObj = 0,
		UserAcft = 1,
	}

	/// <summary>
	/// Ready after Load or Stop.
	/// </summary>
	public enum PlayerStatus
	{
		Initial = 0,
		Ready = 1,
		Showing = 2,
		Playing = 3,
	}

#endregion
}
}
