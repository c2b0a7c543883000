/*
 * A timer driven by polling: ExtTimer must be called repeatedly, and it runs the callback on the
 * caller's thread once Interval milliseconds have passed since Start, Reset or the last run, or
 * after Trigger. Start restarts the stopwatch only when the timer is disabled, so repeated Start
 * calls do not push back the next run.
 */
using System;
using System.Diagnostics;

namespace BridaLio.Utils.Threading
{
    public class ExtCallTimer : ISimpleTimer
    {
        private Action callback;

        private volatile bool triggered = false;

        private Stopwatch timerStopwatch = new Stopwatch();

        public int Interval { get; set; }

        public bool Enabled { get; set; } = false;

        public ExtCallTimer(Action callback) : this(callback, 0)
        {
        }

        public ExtCallTimer(Action callback, int interval)
        {
            this.callback = callback;
            this.Interval = interval;
        }

        public void Start()
        {
            if (!this.Enabled)
            {
                this.Enabled = true;
                timerStopwatch.Restart();
            }
        }

        public void Stop()
        {
            Enabled = false;
            timerStopwatch.Stop();
        }

        public void Reset()
        {
            timerStopwatch.Restart();
        }

        /// <summary>
        /// Runs the timer and calls the callback if the interval was elapsed or the timer was manually triggered.
        /// </summary>
        /// <returns>True if callback was called, false if not</returns>
        public bool ExtTimer()
        {
            // Call state worker method
            if (Enabled)
            {
                if (timerStopwatch.ElapsedMilliseconds >= this.Interval || triggered)
                {
                    try
                    {
                        // The flag is cleared before the callback, so a Trigger made during the
                        // callback causes another run on the next poll.
                        triggered = false;
                        this.callback.Invoke();
                        return true;
                    }
                    finally
                    {
                        // This runs even when the callback throws, and the exception still reaches
                        // the caller; if the callback called Stop, the stopwatch stays stopped.
                        if (Enabled)
                            timerStopwatch.Restart();
                    }
                }
            }
            return false;
        }

        public void Trigger()
        {
            triggered = true;
        }
    }
}
