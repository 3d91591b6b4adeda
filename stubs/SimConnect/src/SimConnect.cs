// STAND-IN for Microsoft.FlightSimulator.SimConnect, the client library of Flight Simulator X, which
// cannot be had here. It is a plain in-process simulator with the members the project's code calls:
// it keeps the objects (the user aircraft, id 0, and the AI objects it creates) with the values of
// the simulation variables written to them, answers data requests, maps and applies client events,
// raises system events from a timer and saves and loads flight files. Like SimConnect, it queues its
// messages and announces them by posting the user message to the given window; ReceiveMessage
// dispatches them on the caller's thread. When SIMCONNECT_STANDIN_LOG names a file, each call is
// appended there as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.FlightSimulator.SimConnect
{
    public class SimConnect : IDisposable
    {
        public const uint SIMCONNECT_OBJECT_ID_USER = 0;
        public const uint SIMCONNECT_UNUSED = uint.MaxValue;

        /// <summary>Simulation frames per second of the stand-in.</summary>
        private const int FramesPerSecond = 20;

        /// <summary>
        /// Timed events here follow a fixed 20-per-second timer rather than the simulator's frames:
        /// 6HZ fires every 20 / 6 = 3 ticks, about 6.7 times a second, where the real library sends
        /// it six times a second.
        /// </summary>
        private static readonly Dictionary<string, int> TimedEvents = new Dictionary<string, int>
        {
            { "FRAME", 1 }, { "6HZ", FramesPerSecond / 6 }, { "1SEC", FramesPerSecond }, { "4SEC", 4 * FramesPerSecond }
        };

        private static readonly string[] LightEvents =
        {
            "TOGGLE_NAV_LIGHTS", "TOGGLE_BEACON_LIGHTS", "LANDING_LIGHTS_TOGGLE", "TOGGLE_TAXI_LIGHTS", "STROBES_TOGGLE",
            "PANEL_LIGHTS_TOGGLE", "TOGGLE_RECOGNITION_LIGHTS", "TOGGLE_WING_LIGHTS", "TOGGLE_LOGO_LIGHTS", "TOGGLE_CABIN_LIGHTS"
        };

        private class DataRequest
        {
            public uint RequestId, DefineId, ObjectId, Interval;
            public SIMCONNECT_PERIOD Period;
            public bool OnlyWhenChanged;
            public long NextFrame;
            public string LastSent;
        }

        private readonly object _lock = new object();
        private readonly IntPtr _hWnd;
        private readonly uint _userEventWin32;
        private readonly EventWaitHandle _eventHandle;
        private readonly Queue<Action> _messages = new Queue<Action>();
        private readonly Dictionary<uint, Dictionary<string, object>> _objects = new Dictionary<uint, Dictionary<string, object>>();
        private readonly Dictionary<uint, List<string>> _definitions = new Dictionary<uint, List<string>>();
        private readonly Dictionary<uint, Type> _registered = new Dictionary<uint, Type>();
        private readonly Dictionary<uint, DataRequest> _requests = new Dictionary<uint, DataRequest>();
        private readonly Dictionary<uint, string> _clientEvents = new Dictionary<uint, string>();
        private readonly Dictionary<uint, string> _systemEvents = new Dictionary<uint, string>();
        private readonly System.Threading.Timer _timer;
        private uint _nextObjectId = 1;
        private long _frame;
        private bool _paused;
        private bool _posted;
        private bool _closed;

        public event RecvOpenEventHandler OnRecvOpen;
        /// <summary>
        /// Never raised by this stub; the real library raises it when the simulator closes.
        /// </summary>
        public event RecvQuitEventHandler OnRecvQuit;
        public event RecvEventEventHandler OnRecvEvent;
        public event RecvEventFrameEventHandler OnRecvEventFrame;
        public event RecvSimobjectDataEventHandler OnRecvSimobjectData;
        public event RecvAssignedObjectIdEventHandler OnRecvAssignedObjectId;

        /// <summary>
        /// Unlike the real library, which throws a COMException when no simulator answers, this
        /// constructor always succeeds, seeds the user aircraft with fixed values and queues the
        /// open message at once.
        /// </summary>
        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            _hWnd = hWnd;
            _userEventWin32 = UserEventWin32;
            _eventHandle = hEventHandle as EventWaitHandle;
            _objects[SIMCONNECT_OBJECT_ID_USER] = new Dictionary<string, object>
            {
                { "TITLE", "Cessna Skyhawk 172SP" }, { "PLANE LATITUDE", 47.4612 }, { "PLANE LONGITUDE", -122.3085 },
                { "PLANE ALTITUDE", 433.0 }, { "PLANE HEADING DEGREES TRUE", 160.0 }, { "SIM ON GROUND", 1.0 },
                { "GEAR HANDLE POSITION", 1.0 }, { "SIMULATION RATE", 1.0 }
            };
            trace("Open", null, szName);
            enqueue(() => { if (OnRecvOpen != null) OnRecvOpen(this, new SIMCONNECT_RECV_OPEN { szApplicationName = "Flight Simulator X" }); });
            _timer = new System.Threading.Timer(tick, null, 1000 / FramesPerSecond, 1000 / FramesPerSecond);
        }

        #region messages

        public void ReceiveMessage()
        {
            List<Action> todo;
            lock (_lock)
            {
                _posted = false;
                todo = _messages.ToList();
                _messages.Clear();
            }
            foreach (Action a in todo)
                a();
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_closed)
                    return;
                _closed = true;
                _messages.Clear();
            }
            _timer.Dispose();
            trace("Close", null);
        }

        private void enqueue(Action pMessage)
        {
            bool post;
            lock (_lock)
            {
                if (_closed)
                    return;
                _messages.Enqueue(pMessage);
                post = !_posted;
                _posted = true;
            }
            if (!post)
                return;
            if (_eventHandle != null)
                _eventHandle.Set();
            if (_hWnd != IntPtr.Zero)
                postMessage(_hWnd, _userEventWin32);
        }

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageWin32(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private static void postMessage(IntPtr pHWnd, uint pMsg)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                PostMessageWin32(pHWnd, pMsg, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            // Mono's Windows Forms has its own message queues, reached through the internal XplatUI.
            Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            MethodInfo post = xplatUI.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4);
            Type msgType = post.GetParameters()[1].ParameterType;
            post.Invoke(null, new object[] { pHWnd, Enum.ToObject(msgType, (int)pMsg), IntPtr.Zero, IntPtr.Zero });
        }

        private void tick(object pState)
        {
            List<Action> due = new List<Action>();
            lock (_lock)
            {
                if (_closed)
                    return;
                _frame++;
                foreach (KeyValuePair<uint, string> ev in _systemEvents)
                {
                    int every;
                    if (TimedEvents.TryGetValue(ev.Value, out every) && _frame % every == 0)
                    {
                        uint id = ev.Key;
                        // Frame rate and speed are fixed at 20 and 1 here, whatever SIMULATION
                        // RATE or pause hold; the real library reports the measured values.
                        due.Add(() => { if (OnRecvEventFrame != null) OnRecvEventFrame(this, new SIMCONNECT_RECV_EVENT_FRAME { uEventID = id, fFrameRate = FramesPerSecond, fSimSpeed = 1 }); });
                    }
                }
                foreach (DataRequest r in _requests.Values.ToList())
                {
                    if (r.Period == SIMCONNECT_PERIOD.ONCE || r.Period == SIMCONNECT_PERIOD.NEVER || _frame < r.NextFrame)
                        continue;
                    long frames = r.Period == SIMCONNECT_PERIOD.SECOND ? FramesPerSecond : 1;
                    r.NextFrame = _frame + frames * (r.Interval + 1);
                    Action answer = answerRequest(r);
                    if (answer != null)
                        due.Add(answer);
                }
            }
            foreach (Action a in due)
                enqueue(a);
        }

        #endregion

        #region data

        /// <summary>
        /// Units, datatype, epsilon and DatumID are ignored: values are kept as written, as
        /// doubles, with no unit conversion, whereas the real library converts to the units named.
        /// </summary>
        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID)
        {
            lock (_lock)
            {
                uint id = Convert.ToUInt32(DefineID);
                if (!_definitions.ContainsKey(id))
                    _definitions[id] = new List<string>();
                _definitions[id].Add(DatumName.Trim().ToUpperInvariant());
            }
            trace("AddToDataDefinition", null, DefineID, DatumName, UnitsName, DatumType);
        }

        public void RegisterDataDefineStruct<T>(Enum dwID)
        {
            lock (_lock)
                _registered[Convert.ToUInt32(dwID)] = typeof(T);
            trace("RegisterDataDefineStruct", null, dwID, typeof(T).Name);
        }

        public void SetDataOnSimObject(Enum DefineID, uint ObjectID, SIMCONNECT_DATA_SET_FLAG Flags, object pDataSet)
        {
            List<object> written = new List<object>();
            lock (_lock)
            {
                List<string> datums = _definitions[Convert.ToUInt32(DefineID)];
                Dictionary<string, object> vars;
                if (_objects.TryGetValue(ObjectID, out vars))
                {
                    List<FieldInfo> fields = layoutFields(pDataSet.GetType());
                    for (int i = 0; i < datums.Count && i < fields.Count; i++)
                    {
                        vars[datums[i]] = toStored(fields[i].GetValue(pDataSet));
                        written.Add(datums[i] + "=" + Convert.ToString(vars[datums[i]], CultureInfo.InvariantCulture));
                    }
                }
            }
            trace("SetDataOnSimObject", ObjectID, written.ToArray());
        }

        /// <summary>
        /// Origin and limit are ignored here, so a request neither skips its first periods nor
        /// stops after a count as it would in the real library; VISUAL_FRAME is handled like
        /// SIM_FRAME, once per 50 ms tick.
        /// </summary>
        public void RequestDataOnSimObject(Enum RequestID, Enum DefineID, uint ObjectID, SIMCONNECT_PERIOD Period, SIMCONNECT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit)
        {
            DataRequest r = new DataRequest
            {
                RequestId = Convert.ToUInt32(RequestID), DefineId = Convert.ToUInt32(DefineID), ObjectId = ObjectID,
                Period = Period, Interval = interval, OnlyWhenChanged = (Flags & SIMCONNECT_DATA_REQUEST_FLAG.CHANGED) != 0
            };
            Action answer = null;
            lock (_lock)
            {
                _requests.Remove(r.RequestId);
                if (Period == SIMCONNECT_PERIOD.ONCE)
                    answer = answerRequest(r);
                else if (Period != SIMCONNECT_PERIOD.NEVER)
                    _requests[r.RequestId] = r;
                r.NextFrame = _frame + 1;
            }
            trace("RequestDataOnSimObject", ObjectID, RequestID, DefineID, Period, Flags, interval);
            if (answer != null)
                enqueue(answer);
        }

        /// <summary>
        /// The data of a request as an object of the registered type, or null when nothing is to be
        /// sent (unknown object, or unchanged values when only changes are asked for).
        /// </summary>
        private Action answerRequest(DataRequest r)
        {
            Dictionary<string, object> vars;
            if (!_objects.TryGetValue(r.ObjectId, out vars))
                return null;
            List<string> datums = _definitions[r.DefineId];
            Type type = _registered[r.DefineId];
            object data = Activator.CreateInstance(type);
            List<FieldInfo> fields = layoutFields(type);
            for (int i = 0; i < datums.Count && i < fields.Count; i++)
            {
                object value;
                vars.TryGetValue(datums[i], out value);
                fields[i].SetValue(data, fromStored(value, fields[i].FieldType));
            }
            string sent = string.Join("|", datums.Select(d => vars.ContainsKey(d) ? Convert.ToString(vars[d], CultureInfo.InvariantCulture) : ""));
            if (r.OnlyWhenChanged && sent == r.LastSent)
                return null;
            r.LastSent = sent;
            SIMCONNECT_RECV_SIMOBJECT_DATA msg = new SIMCONNECT_RECV_SIMOBJECT_DATA
            {
                dwRequestID = r.RequestId, dwObjectID = r.ObjectId, dwDefineID = r.DefineId, dwData = new object[] { data }
            };
            return () => { if (OnRecvSimobjectData != null) OnRecvSimobjectData(this, msg); };
        }

        /// <summary>
        /// Instance fields in layout order, those of the base class first.
        /// </summary>
        private static List<FieldInfo> layoutFields(Type pType)
        {
            List<FieldInfo> res = new List<FieldInfo>();
            for (Type t = pType; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                res.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .OrderBy(f => f.MetadataToken));
            return res;
        }

        private static object toStored(object pValue)
        {
            if (pValue == null || pValue is string)
                return pValue ?? "";
            if (pValue is bool)
                return (bool)pValue ? 1.0 : 0.0;
            Type t = pValue.GetType();
            if (!t.IsPrimitive && !t.IsEnum)
                return toStored(layoutFields(t)[0].GetValue(pValue));   // a struct around one value
            return Convert.ToDouble(pValue, CultureInfo.InvariantCulture);
        }

        private static object fromStored(object pValue, Type pType)
        {
            if (pType == typeof(string))
                return pValue as string ?? "";
            double d = pValue is double ? (double)pValue : 0.0;
            if (pType == typeof(bool))
                return d != 0.0;
            if (pType.IsEnum)
                return Enum.ToObject(pType, (long)d);
            if (!pType.IsPrimitive)
            {
                object res = Activator.CreateInstance(pType);
                FieldInfo inner = layoutFields(pType)[0];
                inner.SetValue(res, fromStored(pValue, inner.FieldType));
                return res;
            }
            return Convert.ChangeType(pType == typeof(double) || pType == typeof(float) ? d : Math.Round(d), pType, CultureInfo.InvariantCulture);
        }

        #endregion

        #region AI objects

        /// <summary>
        /// Any container title gives a new object here; the real library fails the creation when no
        /// aircraft with that title is installed.
        /// </summary>
        public void AICreateSimulatedObject(string szContainerTitle, SIMCONNECT_DATA_INITPOSITION InitPos, Enum RequestID)
        {
            uint objId;
            lock (_lock)
            {
                objId = _nextObjectId++;
                _objects[objId] = new Dictionary<string, object>
                {
                    { "TITLE", szContainerTitle }, { "PLANE LATITUDE", InitPos.Latitude }, { "PLANE LONGITUDE", InitPos.Longitude },
                    { "PLANE ALTITUDE", InitPos.Altitude }, { "PLANE PITCH DEGREES", InitPos.Pitch }, { "PLANE BANK DEGREES", InitPos.Bank },
                    { "PLANE HEADING DEGREES TRUE", InitPos.Heading }, { "SIM ON GROUND", (double)InitPos.OnGround },
                    { "AIRSPEED TRUE", (double)InitPos.Airspeed }
                };
            }
            trace("AICreateSimulatedObject", objId, szContainerTitle, InitPos.Latitude, InitPos.Longitude, InitPos.Altitude);
            uint requestId = Convert.ToUInt32(RequestID);
            enqueue(() => { if (OnRecvAssignedObjectId != null) OnRecvAssignedObjectId(this, new SIMCONNECT_RECV_ASSIGNED_OBJECT_ID { dwRequestID = requestId, dwObjectID = objId }); });
        }

        public void AIRemoveObject(uint ObjectID, Enum RequestID)
        {
            lock (_lock)
            {
                if (ObjectID != SIMCONNECT_OBJECT_ID_USER)
                    _objects.Remove(ObjectID);
            }
            trace("AIRemoveObject", ObjectID);
        }

        #endregion

        #region events

        public void MapClientEventToSimEvent(Enum EventID, string EventName)
        {
            lock (_lock)
                _clientEvents[Convert.ToUInt32(EventID)] = EventName.Trim().ToUpperInvariant();
            trace("MapClientEventToSimEvent", null, EventID, EventName);
        }

        /// <summary>
        /// Only light toggles, slew on and off, engine auto start and shutdown, FREEZE_..._SET and
        /// pause change anything in this stub, and GroupID and Flags are ignored; every other event
        /// is accepted without effect, whereas the real simulator acts on it.
        /// </summary>
        public void TransmitClientEvent(uint ObjectID, Enum EventID, uint dwData, Enum GroupID, SIMCONNECT_EVENT_FLAG Flags)
        {
            string name;
            bool? pauseChanged = null;
            lock (_lock)
            {
                name = _clientEvents[Convert.ToUInt32(EventID)];
                Dictionary<string, object> vars;
                if (_objects.TryGetValue(ObjectID, out vars))
                {
                    int light = Array.IndexOf(LightEvents, name);
                    if (light >= 0)
                    {
                        object old;
                        vars.TryGetValue("LIGHT STATES", out old);
                        vars["LIGHT STATES"] = (double)((int)(old is double ? (double)old : 0.0) ^ (1 << light));
                    }
                    else if (name == "SLEW_ON" || name == "SLEW_OFF")
                        vars["IS SLEW ACTIVE"] = name == "SLEW_ON" ? 1.0 : 0.0;
                    else if (name == "ENGINE_AUTO_START" || name == "ENGINE_AUTO_SHUTDOWN")
                        vars["GENERAL ENG COMBUSTION:1"] = name == "ENGINE_AUTO_START" ? 1.0 : 0.0;
                    else if (name.StartsWith("FREEZE_") && name.EndsWith("_SET"))
                        vars[name] = (double)dwData;
                }
                if (name == "PAUSE_ON" || name == "PAUSE_OFF")
                {
                    pauseChanged = _paused != (name == "PAUSE_ON");
                    _paused = name == "PAUSE_ON";
                }
            }
            trace("TransmitClientEvent", ObjectID, name, dwData);
            if (pauseChanged == true)
                raiseSystemEvent("PAUSE", _paused ? 1u : 0u);
        }

        public void SubscribeToSystemEvent(Enum EventID, string SystemEventName)
        {
            uint id = Convert.ToUInt32(EventID);
            string name = SystemEventName.Trim().ToUpperInvariant();
            lock (_lock)
                _systemEvents[id] = name;
            trace("SubscribeToSystemEvent", null, EventID, SystemEventName);
            // state events are answered at once with the current state
            if (name == "SIM")
                raiseEvent(id, 1);
            else if (name == "PAUSE")
                raiseEvent(id, _paused ? 1u : 0u);
        }

        public void UnsubscribeFromSystemEvent(Enum EventID)
        {
            lock (_lock)
                _systemEvents.Remove(Convert.ToUInt32(EventID));
            trace("UnsubscribeFromSystemEvent", null, EventID);
        }

        private void raiseSystemEvent(string pName, uint pData)
        {
            List<uint> ids;
            lock (_lock)
                ids = _systemEvents.Where(e => e.Value == pName).Select(e => e.Key).ToList();
            foreach (uint id in ids)
                raiseEvent(id, pData);
        }

        private void raiseEvent(uint pEventId, uint pData)
        {
            enqueue(() => { if (OnRecvEvent != null) OnRecvEvent(this, new SIMCONNECT_RECV_EVENT { uEventID = pEventId, dwData = pData }); });
        }

        #endregion

        #region flights

        private static readonly string[] FlightVars = { "PLANE LATITUDE", "PLANE LONGITUDE", "PLANE ALTITUDE", "PLANE PITCH DEGREES", "PLANE BANK DEGREES", "PLANE HEADING DEGREES TRUE" };

        /// <summary>
        /// Writes the user aircraft's title and position to a flight file.
        /// </summary>
        public void FlightSave(string szFileName, string szTitle, string szDescription, uint Flags)
        {
            // Writes a short plain-text file with the two titles, the aircraft title and six
            // position variables, not the full flight file the real library saves; Flags is
            // ignored.
            List<string> lines = new List<string> { "[Main]", "Title=" + szTitle, "Description=" + szDescription, "[Sim.0]" };
            lock (_lock)
            {
                Dictionary<string, object> user = _objects[SIMCONNECT_OBJECT_ID_USER];
                lines.Add("Sim=" + user["TITLE"]);
                lines.Add("[SimVars.0]");
                foreach (string v in FlightVars)
                    lines.Add(v + "=" + Convert.ToString(user.ContainsKey(v) ? user[v] : 0.0, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(szFileName, lines);
            trace("FlightSave", SIMCONNECT_OBJECT_ID_USER, szFileName);
        }

        /// <summary>
        /// Reads a flight file written by FlightSave back into the user aircraft.
        /// </summary>
        public void FlightLoad(string szFileName)
        {
            // Restores only the aircraft title and the six position variables and skips every
            // other key, unlike a real flight load.
            string[] lines = File.ReadAllLines(szFileName);
            lock (_lock)
            {
                Dictionary<string, object> user = _objects[SIMCONNECT_OBJECT_ID_USER];
                foreach (string line in lines)
                {
                    int eq = line.IndexOf('=');
                    if (eq < 0)
                        continue;
                    string key = line.Substring(0, eq).Trim().ToUpperInvariant();
                    string value = line.Substring(eq + 1).Trim();
                    if (key == "SIM")
                        user["TITLE"] = value;
                    else if (FlightVars.Contains(key))
                        user[key] = double.Parse(value, CultureInfo.InvariantCulture);
                }
            }
            trace("FlightLoad", SIMCONNECT_OBJECT_ID_USER, szFileName);
        }

        #endregion

        private static void trace(string pCall, uint? pObjectId, params object[] pValues)
        {
            string log = Environment.GetEnvironmentVariable("SIMCONNECT_STANDIN_LOG");
            if (string.IsNullOrEmpty(log))
                return;
            string line = pCall + " " + (pObjectId.HasValue ? pObjectId.Value.ToString() : "-") + " "
                + string.Join(" ", pValues.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
            lock (typeof(SimConnect))
                File.AppendAllText(log, line + Environment.NewLine);
        }
    }
}
