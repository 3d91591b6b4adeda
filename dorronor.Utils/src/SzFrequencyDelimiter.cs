using System.Diagnostics;

namespace dorronor.Utils
{
    /// <summary>
    /// Throttle: IsReady is true once WaitLimit milliseconds have passed since it was last true.
    /// </summary>
    public class SzFrequencyDelimiter
    {
        private Stopwatch _watch = new Stopwatch();
        private bool _reset = true;

        public SzFrequencyDelimiter()
        {
        }

        /// <summary>
        /// Milliseconds between two ready calls.
        /// </summary>
        public long WaitLimit { get; set; }

        /// <summary>
        /// The next IsReady is true.
        /// </summary>
        public void Reset()
        {
            _reset = true;
        }

        public bool IsReady
        {
            get
            {
                if (!_reset && _watch.ElapsedMilliseconds < WaitLimit)
                    return false;
                _reset = false;
                _watch.Restart();
                return true;
            }
        }
    }
}
