// Stand-in for the USB radio stick / network gateway and the lights behind it: the console program.
// Usage: mono DeviceStandIn.exe [port] [datafile]   (port 9999, DeviceStandIn.xml beside the exe)
using System;
using System.IO;
using System.Threading;

namespace DeviceStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9999;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.xml");
            var data = StandInData.Load(dataFile);

            var stopped = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
            using (var server = new StandInServer(port, data.Devices, Console.Out))
            {
                server.Start();
                Console.WriteLine("Device stand-in: {0} devices on 127.0.0.1:{1} (Ctrl+C ends)", data.Devices.Count, port);
                stopped.Wait();
            }
        }
    }
}
