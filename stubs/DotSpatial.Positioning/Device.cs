// Stand-in for DotSpatial.Positioning (GPS library): the GPS devices (serial ports) and their
// detection.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace DotSpatial.Positioning
{
    /// <summary>
    /// A source of NMEA sentences.
    /// </summary>
    public abstract class Device
    {
        /// <summary>
        /// Opens the device and returns the stream its NMEA sentences arrive on.
        /// </summary>
        public abstract Stream Open();

        public abstract void Close();
    }

    /// <summary>
    /// A GPS receiver on a serial (COM) port.
    /// </summary>
    public class SerialDevice : Device
    {
        private SerialPort serialPort;

        public SerialDevice(string port)
            : this(port, 4800)
        {
        }

        public SerialDevice(string port, int baudRate)
        {
            Port = port;
            BaudRate = baudRate;
        }

        public string Port { get; private set; }

        public int BaudRate { get; private set; }

        public override Stream Open()
        {
            serialPort = new SerialPort(Port, BaudRate);
            serialPort.ReadTimeout = 2000;
            serialPort.Open();
            return serialPort.BaseStream;
        }

        public override void Close()
        {
            if (serialPort != null)
            {
                serialPort.Close();
                serialPort = null;
            }
        }

        public override string ToString()
        {
            return Port + " (" + BaudRate + " baud)";
        }
    }

    public class DeviceEventArgs : EventArgs
    {
        public DeviceEventArgs(Device device)
        {
            Device = device;
        }

        public Device Device { get; private set; }
    }

    /// <summary>
    /// Finds GPS receivers: every serial port is listened to at the usual NMEA baud rates, and a
    /// port that sends a valid NMEA sentence is reported.
    /// </summary>
    public static class Devices
    {
        private static readonly int[] BaudRates = { 4800, 9600 };

        public static bool AllowBluetoothConnections { get; set; }

        public static bool AllowSerialConnections { get; set; } = true;

        public static bool IsBluetoothDetectionEnabled { get; set; }

        public static event EventHandler<DeviceEventArgs> DeviceDetected;

        public static event EventHandler DeviceDetectionCompleted;

        public static void BeginDetection()
        {
            var thread = new Thread(Detect) { IsBackground = true, Name = "GPS detection" };
            thread.Start();
        }

        private static void Detect()
        {
            // Bluetooth receivers are not looked for: only serial ports.
            if (AllowSerialConnections)
            {
                foreach (string port in SerialPort.GetPortNames())
                {
                    foreach (int baudRate in BaudRates)
                    {
                        var device = new SerialDevice(port, baudRate);
                        if (SendsNmea(device))
                        {
                            DeviceDetected?.Invoke(null, new DeviceEventArgs(device));
                            break;
                        }
                    }
                }
            }
            DeviceDetectionCompleted?.Invoke(null, EventArgs.Empty);
        }

        private static bool SendsNmea(Device device)
        {
            try
            {
                var reader = new StreamReader(device.Open(), System.Text.Encoding.ASCII);
                DateTime end = DateTime.Now.AddSeconds(3);
                while (DateTime.Now < end)
                {
                    if (NmeaSentence.TryParse(reader.ReadLine(), out _))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // port busy, no data (timeout) or not a serial port: no receiver here
            }
            finally
            {
                device.Close();
            }
            return false;
        }
    }
}
