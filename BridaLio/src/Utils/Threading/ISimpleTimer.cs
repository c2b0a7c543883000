/*
 * Timer contract with a settable interval and enabled flag, plus start, stop and reset.
 */
namespace BridaLio.Utils.Threading
{
    public interface ISimpleTimer
    {
        int Interval { get; set; }
        bool Enabled { get; set; }

        void Start();

        void Stop();

        void Reset();
    }
}
