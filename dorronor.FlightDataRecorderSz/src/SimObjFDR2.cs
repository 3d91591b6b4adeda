/*
 * Extends the simulator object so positions are read as FSDataFDR2 and each recorded item also
 * carries whether the simulator is paused. Starting monitoring subscribes to the pause event and
 * stopping unsubscribes; monitorPos_2 keeps the latest data, and GetRecItem combines it with the
 * pause flag.
 */
using System;
using dorronor.FDRLib;
using dorronor.Utils;
using dorronor.SimObjects;

namespace dorronor.FlightDataRecorderSz
  {
  class SimObjFDR2 : SimObjFDR  
    {
    FSDataFDR2 _fsData2;
    /// <summary>
    /// Changed only by FSPaused, so it stays false until the first pause event arrives.
    /// </summary>
    bool _isPauseOn = false;

    #region monitor position

    public override void getPosFromFS ()
      {
      getPosFromFS<FSDataFDR2>();
      }

    public override void monitorPos(uint pIntervalInSec, bool pOnlyWhenChanged)
      {
      monitorPos<FSDataFDR2>(pIntervalInSec, pOnlyWhenChanged);
      simConnHndl.subscribeToSystemEvent(SimConnectUtils.SimConnectHandler.FSEventIdBool.Pause, FSPaused);
      }

    public override void monitorPos(float pIntervalInSec, bool pOnlyWhenChanged)
      {
      monitorPos<FSDataFDR2>(pIntervalInSec, pOnlyWhenChanged);
      simConnHndl.subscribeToSystemEvent(SimConnectUtils.SimConnectHandler.FSEventIdBool.Pause, FSPaused);
      }

    protected override void monitorPos_2 (object o)
      {
      if ((o as FSDataFDR2) == null)
	{
	SzUtils.checkParameterType(this.GetType() + " monitorPos_2", o, typeof(FSDataFDR2));
	}

      _fsData2 = (FSDataFDR2)o;

      // The base handler runs only when the data is also an FSDataFDR.
      if ((o as FSDataFDR) != null)
	{
	base.monitorPos_2(o);
	}
      }

    public override void stopMonitorPos ()
      {
      base.stopMonitorPos();
      simConnHndl.unsubscribeFromSystemEvent(SimConnectUtils.SimConnectHandler.FSEventIdBool.Pause, FSPaused);
      }

    private void FSPaused(object sender, EventArgsBool e)
      {
      _isPauseOn = e.value;
      }

    public override RecItemUAPos GetRecItem (TimeSpan pTimeStamp)
      {
      // Uses the last data stored by monitorPos_2, which is null before the first update.
      return new RecItemUAPos2(pTimeStamp,_fsData2, _isPauseOn);
      }
    #endregion
    }
  }
