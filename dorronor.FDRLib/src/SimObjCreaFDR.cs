/*
 * Shows one recorded flight-data record as a sim object, built through the base SimObjCreaAlt from
 * the record's title, position, attitude and engine state. After creation and on each update, the
 * settable data is written to the inserted object, with gear data written only when it changed and
 * lights synced against the previous record. CopyValuesFrom keeps the replaced record as
 * _dataBefore so these comparisons can be made.
 */
using System;

using Microsoft.FlightSimulator.SimConnect;

namespace dorronor.FDRLib
{
internal class SimObjCreaFDR : dorronor.SimObjects.SimObjCreaAlt
{
    protected FSDataFDR _data;
    /// <summary>
    /// Null until the first CopyValuesFrom with another FDR object.
    /// </summary>
    protected FSDataFDR _dataBefore = null;
    
    public SimObjCreaFDR(FSDataFDR pValues)
    : base
    (
        pValues.title,
        pValues.latitude,
        pValues.longitude,
        pValues.heading,
        pValues.pitch,
        pValues.bank,
        pValues.altitude,
        pValues.enginesOn
    )
    {
        _data = pValues;
    }

    #region Create/update in FS

    /// <summary>
    /// Right after creation, the full record is written to the new object.
    /// </summary>
    protected override void createInFS_2_additional ()
    {
        updateInFS();
    }

    protected override void updateInFS ()
    {
        // invoked e.g. while playing another recored position -- no producing objects

        if (status != dorronor.SimObjects.SimObjBase.Status.Inserted) return;
        // Nothing is sent without an object id and an established connection.
        if (! _objId.HasValue) return;
        if (SimConnectStatus != dorronor.SimConnectUtils.SimConnectHandler.Status.ConnectionEstablished) return;

        dorronor.SimConnectUtils.SimConnectHandler.DataDefintionID ddidData =
            simConnHndl.getDataDefinitionId(typeof(FSDataFDRSettable), FSDataFDRSettable.setupFunc);
            
        simConnHndl.simConnect.SetDataOnSimObject(
            ddidData,
            objId.Value,
            SIMCONNECT_DATA_SET_FLAG.DEFAULT,
            _data.FSDataToSet
        );

        // Gear is written for retractable gear on the first update, or when it differs from the
        // previous record.
        if (_data.IsGearRetractable && (_dataBefore == null || ! _data.FSDataToSetGear.Equals(_dataBefore.FSDataToSetGear)))
        {
            dorronor.SimConnectUtils.SimConnectHandler.DataDefintionID ddidDataGear =
                simConnHndl.getDataDefinitionId(
                    typeof(FSDataFDRSettableGear),
                    FSDataFDRSettableGear.setupFunc);
                
            simConnHndl.simConnect.SetDataOnSimObject(
                ddidDataGear,
                objId.Value,
                SIMCONNECT_DATA_SET_FLAG.DEFAULT,
                _data.FSDataToSetGear
            );
        }
        
        // Without a previous record, a default light state is the baseline.
        dorronor.SimObjects.FSLightState lightStateBefore =
            (_dataBefore == null) ? new dorronor.SimObjects.FSLightState() : _dataBefore.Lights;
            
        _data.Lights.SyncWithFS(simConnHndl, objId.Value, lightStateBefore);
    }

    public override void CopyValuesFrom(dorronor.SimObjects.SimObjCrea simObjCopy)
    {
        if (simObjCopy == null) return;
        
        SimObjCreaFDR simObjCopyFDR = simObjCopy as SimObjCreaFDR;
        
        if (simObjCopyFDR != null)
        {
            // Non-FDR sources leave both records unchanged, and only the base values are copied.
            _dataBefore = _data;
            _data = simObjCopyFDR._data;
        }

        base.CopyValuesFrom(simObjCopy);
    }
    #endregion
}
}
