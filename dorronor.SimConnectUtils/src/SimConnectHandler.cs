/*
 * Wraps one SimConnect connection that is driven by window messages. open creates the client on a
 * window handle, and each WM_USER_SIMCONNECT message passed to receiveMessage makes SimConnect
 * dispatch its queued messages to the handlers here. Callers register data layouts through
 * getDataDefinitionId, send named simulator events, subscribe to the Sim, Pause and Frame system
 * events, and ask for object data or new AI objects. Each request stores a callback keyed by its
 * request id, and the matching received message looks up that callback and calls it. Handlers
 * added before the connection is open are kept and subscribed when the open message arrives, which
 * is also when the status becomes ConnectionEstablished; closing, whether by a call or by the
 * simulator's quit message, disposes the client and forgets definitions, mapped events and pending
 * requests, but keeps the system event handlers for the next connection.
 */
using System;
using System.Collections.Generic;
using Microsoft.FlightSimulator.SimConnect;
using dorronor.Utils;

namespace dorronor.SimConnectUtils
{
    /// <summary>
    /// Holds the connection to the simulator: its status, the data definitions, the client and
    /// system events and the data requests. Its messages are announced to the window that opened
    /// it and are handled by receiveMessage on that window's thread.
    /// </summary>
    public class SimConnectHandler
    {
        #region enums and delegates

        /// <summary>
        /// ConnectionEstablished is set only once the open message has been received, not when open
        /// returns.
        /// </summary>
        public enum Status { ConnectionClosed, ConnectionEstablished }

        /// <summary>
        /// System events that report a state: SimStart whether the simulation runs, Pause whether it
        /// is paused.
        /// </summary>
        public enum FSEventIdBool { SimStart, Pause }

        /// <summary>
        /// FiveSecs is the simulator's per-frame event.
        /// </summary>
        public enum FSEventIdFrame { FiveSecs }

        /// <summary>
        /// Ids are given out per registered data type, from First on.
        /// </summary>
        public enum DataDefintionID { First }

        public enum RequestID { First }

        /// <summary>
        /// Ids are handed out in order of first use per event name, cast from the dictionary count.
        /// </summary>
        private enum ClientEventID { First }

        /// <summary>
        /// The ids under which system events are subscribed and then recognized again in received
        /// messages; Frame is kept apart from the two boolean events.
        /// </summary>
        private enum SystemEventID { SimStart, Pause, Frame }

        /// <summary>
        /// Signature of the setup methods that getDataDefinitionId calls once per type, such as
        /// FSDataPosAbs.setupFunc.
        /// </summary>
        public delegate void SetupFunc(SimConnect pSimConnect, DataDefintionID pId);

        #endregion

        /// <summary>
        /// The user message that SimConnect posts to the window.
        /// </summary>
        public const int WM_USER_SIMCONNECT = 0x0402;

        /// <summary>
        /// Null while no connection exists; it is set at the end of open and reset in close.
        /// </summary>
        private SimConnect _simConnect;
        // held while the connection opens, so that its first message waits for _simConnect
        private readonly object _openLock = new object();
        private Status _status = Status.ConnectionClosed;
        /// <summary>
        /// The definition id given out for each type; close empties it, so on the next connection
        /// each setup runs again and ids restart at 0.
        /// </summary>
        private Dictionary<Type, DataDefintionID> _dataDefinitions = new Dictionary<Type, DataDefintionID>();
        private Dictionary<string, ClientEventID> _clientEvents = new Dictionary<string, ClientEventID>();
        /// <summary>
        /// One combined handler per event. This table and _frameHandlers survive close, so
        /// subscriptions made once are renewed by every later open message.
        /// </summary>
        private Dictionary<FSEventIdBool, EventHandler<EventArgsBool>> _boolHandlers = new Dictionary<FSEventIdBool, EventHandler<EventArgsBool>>();
        private Dictionary<FSEventIdFrame, EventHandler<EventArgsFSFrame>> _frameHandlers = new Dictionary<FSEventIdFrame, EventHandler<EventArgsFSFrame>>();
        /// <summary>
        /// Callbacks of pending data requests, keyed by request id; a once-only request removes its
        /// own entry when its data arrives.
        /// </summary>
        private Dictionary<uint, Action<object>> _dataRequests = new Dictionary<uint, Action<object>>();
        /// <summary>
        /// Callbacks waiting for an assigned AI object id; each entry is removed when its id
        /// arrives.
        /// </summary>
        private Dictionary<uint, Action<uint>> _createRequests = new Dictionary<uint, Action<uint>>();
        /// <summary>
        /// Counts up across data, create and remove requests and is not reset by close.
        /// </summary>
        private uint _nextRequestId;

        public SimConnectHandler()
        {
        }

        public event EventHandler StatusChanged;

        public Status status
        {
            get { return _status; }
        }

        public SimConnect simConnect
        {
            get { return _simConnect; }
        }

        #region connection

        /// <summary>
        /// Opens the connection; throws when the simulator does not answer. The status changes when
        /// the open message has been received.
        /// </summary>
        public void open(string pAppName, IntPtr pHWnd)
        {
            // The lock is held until _simConnect is set, so a receiveMessage call on another
            // thread waits here and then sees the new client.
            lock (_openLock)
            {
                // Throws if the simulator cannot be reached; in that case no handlers are attached
                // and _simConnect keeps its previous value.
                SimConnect sc = new SimConnect(pAppName, pHWnd, WM_USER_SIMCONNECT, null, 0);
                // Handlers are attached before the client is stored in _simConnect, so no received
                // message can reach a client that lacks them.
                sc.OnRecvOpen += new RecvOpenEventHandler(simConnect_OnRecvOpen);
                sc.OnRecvQuit += new RecvQuitEventHandler(simConnect_OnRecvQuit);
                sc.OnRecvEvent += new RecvEventEventHandler(simConnect_OnRecvEvent);
                sc.OnRecvEventFrame += new RecvEventFrameEventHandler(simConnect_OnRecvEventFrame);
                sc.OnRecvSimobjectData += new RecvSimobjectDataEventHandler(simConnect_OnRecvSimobjectData);
                sc.OnRecvAssignedObjectId += new RecvAssignedObjectIdEventHandler(simConnect_OnRecvAssignedObjectId);
                _simConnect = sc;
            }
        }

        public void close()
        {
            // Closing twice, or before any open, does nothing and raises no StatusChanged.
            if (_simConnect == null)
                return;
            // The client is disposed before the tables are cleared, because the ids in them belong
            // to that client and would not match a new one.
            _simConnect.Dispose();
            _simConnect = null;
            _dataDefinitions.Clear();
            _clientEvents.Clear();
            _dataRequests.Clear();
            _createRequests.Clear();
            // StatusChanged is raised last, so a listener sees a closed handler whose tables are
            // already empty.
            setStatus(Status.ConnectionClosed);
        }

        /// <summary>
        /// Handles the message when it is SimConnect's; false for any other message.
        /// </summary>
        public bool receiveMessage(int pMsg)
        {
            // Any other message is left to the caller's window procedure.
            if (pMsg != WM_USER_SIMCONNECT)
                return false;
            SimConnect sc;
            // Reading the client under the lock waits out an open that is still in progress.
            lock (_openLock)
                sc = _simConnect;
            // With no connection the message is still reported as handled.
            if (sc != null)
                sc.ReceiveMessage();
            return true;
        }

        private void setStatus(Status pStatus)
        {
            _status = pStatus;
            if (StatusChanged != null)
                StatusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs when SimConnect confirms the connection; subscribing here covers handlers that were
        /// added while _simConnect was still null, when subscribe did nothing.
        /// </summary>
        private void simConnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            // events subscribed before the connection existed
            foreach (FSEventIdBool id in new List<FSEventIdBool>(_boolHandlers.Keys))
                subscribe(id);
            // Each event is subscribed once per open, not once per handler.
            foreach (FSEventIdFrame id in _frameHandlers.Keys)
                subscribe(id);
            // The status changes only after the subscriptions, so StatusChanged listeners see an
            // established connection whose events have already been requested.
            setStatus(Status.ConnectionEstablished);
        }

        /// <summary>
        /// When the simulator quits, the handler closes just as if close had been called, including
        /// raising StatusChanged.
        /// </summary>
        private void simConnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            close();
        }

        #endregion

        #region data definitions and client events

        /// <summary>
        /// The definition id of a data type; the setup function registers it on first use.
        /// </summary>
        public DataDefintionID getDataDefinitionId(Type pDataType, SetupFunc pSetupFunc)
        {
            // Example: the first type asked for gets id 0 and runs its setup; a later call with
            // the same type returns 0 without running setup; a second type gets 1.
            DataDefintionID id;
            if (!_dataDefinitions.TryGetValue(pDataType, out id))
            {
                id = (DataDefintionID)_dataDefinitions.Count;
                // Setup runs before the id is stored, so if it throws the type stays unregistered
                // and the next call tries the same id again.
                pSetupFunc(_simConnect, id);
                _dataDefinitions[pDataType] = id;
            }
            return id;
        }

        /// <summary>
        /// Sends the event with data 0.
        /// </summary>
        public void transmitClientEvent(uint pObjectId, string pSimEventName)
        {
            transmitClientEvent(pObjectId, pSimEventName, 0);
        }

        /// <summary>
        /// Sends a simulator event to an object, mapping the event name once.
        /// </summary>
        public void transmitClientEvent(uint pObjectId, string pSimEventName, uint pData)
        {
            // Like definition ids, event ids follow the count: the first name mapped gets 0.
            // Because close empties _clientEvents, names are mapped again after a reconnect.
            ClientEventID id;
            if (!_clientEvents.TryGetValue(pSimEventName, out id))
            {
                id = (ClientEventID)_clientEvents.Count;
                _simConnect.MapClientEventToSimEvent(id, pSimEventName);
                _clientEvents[pSimEventName] = id;
            }
            // Sent at the highest priority, with the group id read as a priority.
            _simConnect.TransmitClientEvent(pObjectId, id, pData, SIMCONNECT_GROUP_PRIORITY.HIGHEST, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        }

        #endregion

        #region system events

        /// <summary>
        /// All handlers for one event are combined into a single delegate; the first subscription
        /// may come before open.
        /// </summary>
        public void subscribeToSystemEvent(FSEventIdBool pEventId, EventHandler<EventArgsBool> pHandler)
        {
            EventHandler<EventArgsBool> h;
            // h stays null when no handler is stored yet, and null plus pHandler is just pHandler.
            _boolHandlers.TryGetValue(pEventId, out h);
            _boolHandlers[pEventId] = h + pHandler;
            // the simulator answers with the current state
            subscribe(pEventId);
        }

        /// <summary>
        /// Removing a handler that is not registered leaves the delegate unchanged.
        /// </summary>
        public void unsubscribeFromSystemEvent(FSEventIdBool pEventId, EventHandler<EventArgsBool> pHandler)
        {
            EventHandler<EventArgsBool> h;
            if (!_boolHandlers.TryGetValue(pEventId, out h))
                return;
            h -= pHandler;
            // The event is unsubscribed in the simulator only when its last handler is gone; with
            // no connection, only the local entry is dropped.
            if (h != null)
                _boolHandlers[pEventId] = h;
            else
            {
                _boolHandlers.Remove(pEventId);
                if (_simConnect != null)
                    _simConnect.UnsubscribeFromSystemEvent(systemEventId(pEventId));
            }
        }

        /// <summary>
        /// Unlike the boolean events, Frame is subscribed only for its first handler, when h was
        /// still null.
        /// </summary>
        public void subscribeToSystemEvent(FSEventIdFrame pEventId, EventHandler<EventArgsFSFrame> pHandler)
        {
            EventHandler<EventArgsFSFrame> h;
            _frameHandlers.TryGetValue(pEventId, out h);
            _frameHandlers[pEventId] = h + pHandler;
            if (h == null)
                subscribe(pEventId);
        }

        public void unsubscribeFromSystemEvent(FSEventIdFrame pEventId, EventHandler<EventArgsFSFrame> pHandler)
        {
            EventHandler<EventArgsFSFrame> h;
            if (!_frameHandlers.TryGetValue(pEventId, out h))
                return;
            // As with the boolean events, the simulator subscription ends only with the last
            // handler.
            h -= pHandler;
            if (h != null)
                _frameHandlers[pEventId] = h;
            else
            {
                _frameHandlers.Remove(pEventId);
                if (_simConnect != null)
                    _simConnect.UnsubscribeFromSystemEvent(SystemEventID.Frame);
            }
        }

        /// <summary>
        /// Any value other than SimStart maps to Pause.
        /// </summary>
        private static SystemEventID systemEventId(FSEventIdBool pEventId)
        {
            return pEventId == FSEventIdBool.SimStart ? SystemEventID.SimStart : SystemEventID.Pause;
        }

        private void subscribe(FSEventIdBool pEventId)
        {
            // The simulator's Sim event reports whether the simulation runs, and Pause whether it
            // is paused. With no connection nothing is sent, and the open message subscribes
            // later.
            if (_simConnect != null)
                _simConnect.SubscribeToSystemEvent(systemEventId(pEventId), pEventId == FSEventIdBool.SimStart ? "Sim" : "Pause");
        }

        private void subscribe(FSEventIdFrame pEventId)
        {
            if (_simConnect != null)
                _simConnect.SubscribeToSystemEvent(SystemEventID.Frame, "Frame");
        }

        private void simConnect_OnRecvEvent(SimConnect sender, SIMCONNECT_RECV_EVENT data)
        {
            // Every event id other than SimStart is read as Pause, so the next line skips Frame,
            // which would otherwise reach the Pause handlers. A nonzero dwData becomes true, and
            // zero becomes false.
            FSEventIdBool id = (SystemEventID)data.uEventID == SystemEventID.SimStart ? FSEventIdBool.SimStart : FSEventIdBool.Pause;
            EventHandler<EventArgsBool> h;
            if ((SystemEventID)data.uEventID != SystemEventID.Frame && _boolHandlers.TryGetValue(id, out h))
                h(this, new EventArgsBool(data.dwData != 0));
        }

        private void simConnect_OnRecvEventFrame(SimConnect sender, SIMCONNECT_RECV_EVENT_FRAME data)
        {
            EventHandler<EventArgsFSFrame> h;
            // The frame data is not passed on; handlers get a new EventArgsFSFrame built without
            // arguments.
            if (_frameHandlers.TryGetValue(FSEventIdFrame.FiveSecs, out h))
                h(this, new EventArgsFSFrame());
        }

        #endregion

        #region data requests and AI objects

        /// <summary>
        /// Asks for the data of an object; pCallback gets each data object. The returned id stops
        /// the request in stopDataRequest.
        /// </summary>
        public RequestID requestData(uint pObjectId, DataDefintionID pDefId, SIMCONNECT_PERIOD pPeriod, uint pInterval, bool pOnlyWhenChanged, Action<object> pCallback)
        {
            // Example: with _nextRequestId at 5, this request gets 5 and the next request of any
            // kind gets 6.
            RequestID id = (RequestID)_nextRequestId++;
            _dataRequests[(uint)id] = pCallback;
            // A ONCE request replaces its stored callback with one that first removes its own
            // entry, so the table does not keep it after the single answer.
            if (pPeriod == SIMCONNECT_PERIOD.ONCE)
                _dataRequests[(uint)id] = o => { _dataRequests.Remove((uint)id); pCallback(o); };
            // pInterval is passed as the interval argument, and CHANGED asks the simulator to send
            // data only when values change.
            _simConnect.RequestDataOnSimObject(id, pDefId, pObjectId, pPeriod,
                pOnlyWhenChanged ? SIMCONNECT_DATA_REQUEST_FLAG.CHANGED : SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, pInterval, 0);
            return id;
        }

        public void stopDataRequest(RequestID pRequestId, uint pObjectId, DataDefintionID pDefId)
        {
            // Unknown ids, such as a request already stopped or a ONCE request that has answered,
            // stop here, as does a closed connection; otherwise the NEVER period ends the request
            // in the simulator.
            if (!_dataRequests.Remove((uint)pRequestId) || _simConnect == null)
                return;
            _simConnect.RequestDataOnSimObject(pRequestId, pDefId, pObjectId, SIMCONNECT_PERIOD.NEVER, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
        }

        /// <summary>
        /// Inserts an AI object; pCallback gets its object id once the simulator has assigned it.
        /// </summary>
        public void createSimObject(string pTitle, SIMCONNECT_DATA_INITPOSITION pInitPos, Action<uint> pCallback)
        {
            // The request id links the later assigned-id message to pCallback.
            RequestID id = (RequestID)_nextRequestId++;
            _createRequests[(uint)id] = pCallback;
            _simConnect.AICreateSimulatedObject(pTitle, pInitPos, id);
        }

        public void removeSimObject(uint pObjectId)
        {
            if (_simConnect != null)
                _simConnect.AIRemoveObject(pObjectId, (RequestID)_nextRequestId++);
        }

        private void simConnect_OnRecvSimobjectData(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data)
        {
            Action<object> callback;
            // Only the first element of dwData is passed on; messages for unknown request ids are
            // dropped.
            if (_dataRequests.TryGetValue(data.dwRequestID, out callback))
                callback(data.dwData[0]);
        }

        private void simConnect_OnRecvAssignedObjectId(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID data)
        {
            Action<uint> callback;
            if (_createRequests.TryGetValue(data.dwRequestID, out callback))
            {
                // The entry is removed before the callback runs, so each create request answers
                // only once, even if the callback throws.
                _createRequests.Remove(data.dwRequestID);
                callback(data.dwObjectID);
            }
        }

        #endregion
    }
}
