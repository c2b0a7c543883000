// Stand-in for the maker's firmware download server: the console program.
// Usage: mono FirmwareServer.exe [port] [folder]   (port 8021, folder "Firmware" in the current directory)
using System;
using System.Threading;

namespace FirmwareServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8021;
            string folder = args.Length > 1 ? args[1] : "Firmware";

            var stopped = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
            using (var server = new FirmwareServer(port, folder))
            {
                server.Start();
                Console.WriteLine("Firmware server: {0} on {1} (Ctrl+C ends)", folder, server.Url);
                stopped.Wait();
            }
        }
    }
}
