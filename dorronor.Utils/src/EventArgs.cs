using System;

namespace dorronor.Utils
{
    /// <summary>
    /// Event data holding one string, e.g. the full path of a file.
    /// </summary>
    public class EventArgsString : EventArgs
    {
        private string _value;

        public EventArgsString(string pValue)
        {
            _value = pValue;
        }

        public string value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Event data holding one flag, e.g. whether the simulation runs or is paused.
    /// </summary>
    public class EventArgsBool : EventArgs
    {
        private bool _value;

        public EventArgsBool(bool pValue)
        {
            _value = pValue;
        }

        public bool value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Event data of the simulator's frame event.
    /// </summary>
    public class EventArgsFSFrame : EventArgs
    {
    }
}
