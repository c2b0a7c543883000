// Stand-in for DotSpatial.Positioning (GPS library): reads NMEA 0183 sentences from a device and
// keeps the position and fix state of the GGA and RMC sentences.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace DotSpatial.Positioning
{
    /// <summary>
    /// One NMEA sentence: "$TTSSS,field,field,...*hh" (talker TT, sentence type SSS, optional
    /// checksum hh = XOR of all characters between "$" and "*").
    /// </summary>
    internal sealed class NmeaSentence
    {
        public string Type { get; private set; }
        public string[] Fields { get; private set; }

        public static bool TryParse(string line, out NmeaSentence sentence)
        {
            sentence = null;
            if (line == null)
                return false;
            line = line.Trim();
            if (line.Length < 7 || line[0] != '$')
                return false;

            string body = line.Substring(1);
            int star = body.IndexOf('*');
            if (star >= 0)
            {
                int checksum;
                if (!int.TryParse(body.Substring(star + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out checksum))
                    return false;
                body = body.Substring(0, star);
                int sum = 0;
                foreach (char c in body)
                    sum ^= c;
                if (sum != checksum)
                    return false;
            }

            string[] fields = body.Split(',');
            if (fields[0].Length < 5)
                return false;
            sentence = new NmeaSentence { Type = fields[0].Substring(fields[0].Length - 3), Fields = fields };
            return true;
        }

        public string this[int index]
        {
            get { return index < Fields.Length ? Fields[index] : ""; }
        }

        /// <summary>
        /// Reads "ddmm.mmmm,N" / "dddmm.mmmm,E" at the given index as decimal degrees; NaN if
        /// empty or malformed.
        /// </summary>
        public double ReadCoordinate(int index)
        {
            string value = this[index];
            string hemisphere = this[index + 1];
            double raw;
            if (value.Length == 0 || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out raw))
                return double.NaN;
            double degrees = Math.Floor(raw / 100);
            double result = degrees + (raw - degrees * 100) / 60;
            switch (hemisphere)
            {
                case "N":
                case "E":
                    return result;
                case "S":
                case "W":
                    return -result;
                default:
                    return double.NaN;
            }
        }
    }

    /// <summary>
    /// Interprets the NMEA sentences of a GPS receiver on its own reading thread.
    /// </summary>
    public class NmeaInterpreter
    {
        private Thread readThread;
        private volatile bool stopping;

        public NmeaInterpreter()
        {
            Position = Position.Invalid;
        }

        public event EventHandler Started;
        public event EventHandler Stopped;
        public event EventHandler FixAcquired;
        public event EventHandler FixLost;
        public event EventHandler<PositionEventArgs> PositionChanged;
        public event EventHandler<ExceptionEventArgs> ExceptionOccurred;

        /// <summary>
        /// When true, positions are taken only from sentences that report a fix.
        /// </summary>
        public bool IsFixRequired { get; set; }

        public Device Device { get; private set; }

        public bool IsRunning { get; private set; }

        public bool IsFixed { get; private set; }

        public Position Position { get; private set; }

        /// <summary>
        /// Opens the device and starts reading; throws if the device cannot be opened.
        /// </summary>
        public void Start(Device device)
        {
            Stop();
            Stream stream = device.Open();
            Device = device;
            stopping = false;
            IsRunning = true;
            readThread = new Thread(() => ReadLoop(stream)) { IsBackground = true, Name = "NMEA interpreter" };
            readThread.Start();
            Started?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            if (!IsRunning)
                return;
            stopping = true;
            // Closing the device ends a read that is waiting for data.
            Device.Close();
            if (readThread != null && readThread != Thread.CurrentThread)
                readThread.Join(3000);
            readThread = null;
            IsRunning = false;
            SetFixed(false);
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        private void ReadLoop(Stream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            while (!stopping)
            {
                try
                {
                    string line = reader.ReadLine();
                    if (line == null)
                        break;
                    Parse(line);
                }
                catch (TimeoutException)
                {
                    // no sentence within the read timeout: keep listening
                }
                catch (Exception ex)
                {
                    if (stopping)
                        break;
                    ExceptionOccurred?.Invoke(this, new ExceptionEventArgs(ex));
                    break;
                }
            }
            // The device went away (end of stream or read error) without Stop being called.
            if (!stopping)
                ThreadPool.QueueUserWorkItem(_ => Stop());
        }

        /// <summary>
        /// Takes one NMEA sentence; sentences other than a valid GGA or RMC are ignored.
        /// </summary>
        public void Parse(string line)
        {
            NmeaSentence sentence;
            if (!NmeaSentence.TryParse(line, out sentence))
                return;

            bool fix;
            Position position;
            switch (sentence.Type)
            {
                case "GGA":
                    // $--GGA,time,lat,N/S,lon,E/W,quality(0 = no fix),...
                    fix = sentence[6].Length > 0 && sentence[6] != "0";
                    position = new Position(new Longitude(sentence.ReadCoordinate(4)), new Latitude(sentence.ReadCoordinate(2)));
                    break;
                case "RMC":
                    // $--RMC,time,status(A = valid, V = warning),lat,N/S,lon,E/W,...
                    fix = sentence[2] == "A";
                    position = new Position(new Longitude(sentence.ReadCoordinate(5)), new Latitude(sentence.ReadCoordinate(3)));
                    break;
                default:
                    return;
            }

            SetFixed(fix);
            if (!position.IsInvalid && (fix || !IsFixRequired) && !position.Equals(Position))
            {
                Position = position;
                PositionChanged?.Invoke(this, new PositionEventArgs(position));
            }
        }

        private void SetFixed(bool fix)
        {
            if (fix == IsFixed)
                return;
            IsFixed = fix;
            if (fix)
                FixAcquired?.Invoke(this, EventArgs.Empty);
            else
                FixLost?.Invoke(this, EventArgs.Empty);
        }
    }
}
