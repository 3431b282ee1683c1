// A plain stand-in for the simulator server, not the server itself. It answers what TrsRmt sends,
// in the shapes its parsers read, from devices, events and waveforms read out of a plain data file
// (format in README.md). No script language is interpreted, so DO statements are only logged and
// the DO state is always IDLE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Advent.TrsRmt.Stubs
{
    public class SimServer
    {
        private const char STX = '\x02';
        private const char ETX = '\x03';

        private class Device
        {
            public string Line;
            public char ID;
            public List<List<string>> Events = new List<List<string>>();
            /// <summary>
            /// Index into Events; -1 is before the first event.
            /// </summary>
            public int Position = -1;
        }
        private class WaveformData
        {
            public char DeviceID;
            public int RefNum;
            public double StartTime;
            public double SampleRate;
            public double ScaleFact;
            public int MaxBlockSize;
            public List<short> Samples = new List<short>();
        }

        private readonly TcpListener _Listener;
        private List<Device> _Devices = new List<Device>();
        private List<WaveformData> _Waveforms = new List<WaveformData>();
        private readonly Dictionary<string, List<string>> _Logs = new Dictionary<string, List<string>> { { "FILE", new List<string>() }, { "SCRIPT", new List<string>() } };
        private string _ScriptSource = null;
        private string _ScriptStatus = "STOP";

        public static void Main(string[] Args)
        {
            SimServer Server = new SimServer(Args.Length > 0 ? int.Parse(Args[0]) : 5000);
            Console.WriteLine("Stand-in simulator server listening on 127.0.0.1:" + Server.Port);
            Server.Run();
        }
        public SimServer(int Port)
        {
            _Listener = new TcpListener(IPAddress.Loopback, Port);
            _Listener.Start();
        }
        public int Port
        {
            get
            {
                return ((IPEndPoint)_Listener.LocalEndpoint).Port;
            }
        }
        /// <summary>
        /// Serves one connection at a time until a client sends EXIT.
        /// </summary>
        public void Run()
        {
            bool Running = true;
            while (Running)
                using (TcpClient Client = _Listener.AcceptTcpClient())
                {
                    try
                    {
                        Running = Serve(Client.GetStream());
                    }
                    catch (IOException) { }  // The client went away; wait for the next one.
                }
            _Listener.Stop();
        }
        /// <summary>
        /// Answers each STX..ETX request; false once EXIT arrives, true when the client disconnects.
        /// </summary>
        private bool Serve(NetworkStream Stream)
        {
            StreamReader Reader = new StreamReader(Stream, Encoding.UTF8);
            StreamWriter Writer = new StreamWriter(Stream, new UTF8Encoding(false));
            StringBuilder Request = null;
            int C;
            while ((C = Reader.Read()) >= 0)
            {
                if (C == STX) Request = new StringBuilder();
                else if (C == ETX && Request != null)
                {
                    if (Request.ToString() == "EXIT") return false;
                    Writer.Write(STX + Answer(Request.ToString()) + ETX);
                    Writer.Flush();
                    Request = null;
                }
                else if (Request != null) Request.Append((char)C);
            }
            return true;
        }
        private string Answer(string Request)
        {
            try
            {
                if (Request.StartsWith("DO "))
                {
                    _Logs["SCRIPT"].AddRange(SplitLines(Request.Substring(3)));
                    return "OK";
                }
                if (Request.StartsWith("DEV ")) return DeviceCommand(Request.Split(' '));
                string[] Words = Request.Split(new[] { ' ' }, 3);
                string Rest = Words.Length > 2 ? Words[2] : "";
                switch (Words[0] + (Words.Length > 1 ? " " + Words[1] : ""))
                {
                    case "FILE OPEN": return OpenFile(Rest);
                    case "GET DEVICES": return Ok(_Devices.Select(d => "DEVICE=" + d.Line));
                    case "GET LOG": return GetLogs(Rest.Trim());
                    case "GET STATUS": return "SCRIPT=" + _ScriptStatus + " DO=IDLE";
                    case "SCRIPT SOURCE":
                        _ScriptSource = Rest;
                        _Logs["SCRIPT"].AddRange(SplitLines(Rest));
                        return "OK";
                    case "SCRIPT RUN":
                    case "SCRIPT END":
                    case "SCRIPT PAUSE":
                    case "SCRIPT RESUME":
                        return Script(Words[1]);
                    case "RESET":
                        _ScriptSource = null;
                        _ScriptStatus = "STOP";
                        foreach (Device Dev in _Devices) Dev.Position = -1;
                        foreach (List<string> Log in _Logs.Values) Log.Clear();
                        return "OK";
                }
                throw new Exception("Unknown command " + Request);
            }
            catch (Exception E)
            {
                return "ERROR " + E.Message;
            }
        }
        private static string Ok(IEnumerable<string> Lines)
        {
            return string.Join("\r\n", new[] { "OK" }.Concat(Lines));
        }
        private static string[] SplitLines(string Text)
        {
            return Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        }
        private string Script(string Command)
        {
            _Logs["SCRIPT"].Add("SCRIPT " + Command);
            switch (Command)
            {
                case "RUN":
                    if (string.IsNullOrEmpty(_ScriptSource)) throw new Exception("No script source has been set");
                    _ScriptStatus = "RUN";
                    break;
                case "END":
                case "PAUSE":
                    if (_ScriptStatus == "STOP") return "WARNING No script is running";
                    _ScriptStatus = Command == "END" ? "STOP" : "PAUSE";
                    break;
                case "RESUME":
                    if (_ScriptStatus != "PAUSE") return "WARNING The script is not paused";
                    _ScriptStatus = "RUN";
                    break;
            }
            return "OK";
        }
        private string GetLogs(string Name)
        {
            List<string> Names = _Logs.Keys.Where(n => Name == "" || string.Compare(n, Name, true) == 0).ToList();
            if (Names.Count == 0) throw new Exception("Unknown log " + Name);
            return Ok(Names.SelectMany(n => new[] { "LOG=" + n }.Concat(_Logs[n].Select(l => ">" + l))));
        }
        /// <summary>
        /// Replaces the devices, events and waveforms held only when the whole file reads.
        /// </summary>
        private string OpenFile(string Path)
        {
            List<Device> Devices = new List<Device>();
            List<WaveformData> Waveforms = new List<WaveformData>();
            List<string> EventLines = null;
            WaveformData Wave = null;
            int NumEvents = 0;
            try
            {
                foreach (string Line in File.ReadAllLines(Path))
                {
                    int Eq = Line.IndexOf('=');
                    string Value = Line.Substring(Eq + 1);
                    string[] Fields = Value.Split(':');
                    switch (Eq > 0 ? Line.Substring(0, Eq) : "")
                    {
                        case "DEVICE":
                            Devices.Add(new Device { Line = Value, ID = Fields[1][0] });
                            EventLines = null;
                            Wave = null;
                            break;
                        case "EVENT":
                            EventLines = new List<string>();
                            Devices.First(d => d.ID == Value[0]).Events.Add(EventLines);
                            NumEvents++;
                            Wave = null;
                            break;
                        case "WAVEFORM":
                            Wave = new WaveformData
                            {
                                DeviceID = Fields[0][0],
                                RefNum = int.Parse(Fields[1]),
                                StartTime = double.Parse(Fields[2], CultureInfo.InvariantCulture),
                                SampleRate = double.Parse(Fields[3], CultureInfo.InvariantCulture),
                                ScaleFact = double.Parse(Fields[4], CultureInfo.InvariantCulture),
                                MaxBlockSize = int.Parse(Fields[5])
                            };
                            Waveforms.Add(Wave);
                            EventLines = null;
                            break;
                        case "SAMPLES":
                            Wave.Samples.AddRange(Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(short.Parse));
                            break;
                        default:
                            if (EventLines != null && Line.Trim() != "") EventLines.Add(Line);
                            else if (Line.Trim() != "") throw new Exception("Unexpected line " + Line);
                            break;
                    }
                }
            }
            catch (Exception E)
            {
                throw new Exception("Cannot read file " + Path + ": " + E.Message);
            }
            _Devices = Devices;
            _Waveforms = Waveforms;
            _Logs["FILE"].Add(Path + ": " + Devices.Count + " devices, " + NumEvents + " events, " + Waveforms.Count + " waveforms");
            return "OK";
        }
        /// <summary>
        /// DEV id GET EVENT selector, DEV id GET WAVEINFO ref and DEV id GET WAVEBLOCK ref block.
        /// </summary>
        private string DeviceCommand(string[] Words)
        {
            Device Dev = _Devices.FirstOrDefault(d => d.ID.ToString() == Words[1]);
            if (Dev == null) throw new Exception("Unknown device " + Words[1]);
            string Command = string.Join(" ", Words.Skip(2).Take(2));
            string Argument = Words.Length > 4 ? Words[4] : "";
            if (Command == "GET EVENT")
            {
                int Target;
                switch (Argument)
                {
                    case "FIRST": Target = 0; break;
                    case "LAST": Target = Dev.Events.Count - 1; break;
                    case "NEXT": Target = Dev.Position + 1; break;
                    case "PREV": Target = Dev.Position - 1; break;
                    case "CURRENT": Target = Dev.Position; break;
                    default: throw new Exception("Unknown event selector " + Argument);
                }
                // No event there: the reply is OK alone and the position stays.
                if (Target < 0 || Target >= Dev.Events.Count) return "OK";
                Dev.Position = Target;
                return Ok(Dev.Events[Target]);
            }
            if (Command != "GET WAVEINFO" && Command != "GET WAVEBLOCK") throw new Exception("Unknown device command " + Command);
            WaveformData Wave = _Waveforms.FirstOrDefault(w => w.DeviceID == Dev.ID && w.RefNum.ToString() == Argument);
            if (Wave == null) throw new Exception("Unknown waveform " + Argument);
            int NumBlocks = (Wave.Samples.Count + Wave.MaxBlockSize - 1) / Wave.MaxBlockSize;
            if (Command == "GET WAVEINFO")
                return string.Format(CultureInfo.InvariantCulture, "INFO={0}:{1}:{2}:{3}:{4}:16\r\nBLOCKS={5}",
                    Wave.StartTime, Wave.Samples.Count, Wave.SampleRate, Wave.ScaleFact, Wave.MaxBlockSize, NumBlocks);
            int Block;
            if (Words.Length < 6 || !int.TryParse(Words[5], out Block) || Block < 1 || Block > NumBlocks) throw new Exception("Unknown block of waveform " + Argument);
            List<short> Samples = Wave.Samples.Skip((Block - 1) * Wave.MaxBlockSize).Take(Wave.MaxBlockSize).ToList();
            List<string> Lines = new List<string> { "BLOCK=" + Samples.Count + ":16" };
            // Four hex digits a sample, two's complement, sixteen samples to a line.
            for (int i = 0; i < Samples.Count; i += 16)
                Lines.Add(">" + string.Concat(Samples.Skip(i).Take(16).Select(s => ((ushort)s).ToString("X4"))));
            return Ok(Lines);
        }
    }
}
