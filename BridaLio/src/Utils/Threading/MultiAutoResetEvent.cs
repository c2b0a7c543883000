/*
 * Set releases every thread waiting at that moment, and the last one to leave clears the signal. A
 * Set with no waiter stays pending, so the next WaitOne passes straight through and clears it.
 */
using System.Threading;

namespace BridaLio.Utils.Threading
{
    public class MultiAutoResetEvent
    {
        public MultiAutoResetEvent()
        {
        }

        private volatile bool signal;
        private int blocked;

        private readonly object locker = new object();

        public void WaitOne()
        {
            lock (locker)
            {
                blocked += 1;
                while (!signal)
                {
                    Monitor.Wait(locker);
                }
                blocked -= 1;
                if (blocked == 0)
                {
                    signal = false;
                }
            }
        }
        public void Set()
        {
            lock (locker)
            {
                signal = true;
                Monitor.PulseAll(locker);
            }
        }
    }
}
