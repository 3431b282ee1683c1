/*
 * Drives a remote server over TCP with a text protocol. Each command is framed between STX and
 * ETX, and the reply is read until one such frame arrives or the timeout passes. Connect must be
 * called first: it opens the stream, writer and reader that every later command shares, and
 * Disconnect or Exit closes them. SendCommand turns ERROR and WARNING replies into TrsRmtException
 * and splits other replies into CRLF lines. The public methods parse those lines into DeviceInfo,
 * Log, Event, status and waveform data. GetWaveform first calls GetWaveformInfo and then fetches
 * the samples block by block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Text;

namespace Advent.TrsRmt
{
    public class TrsRmt
    {
        /// <summary>
        /// Raised for ERROR and WARNING replies, for commands sent while not connected and for
        /// replies whose layout does not match; a reply that never completes raises
        /// TimeoutException instead.
        /// </summary>
        public class TrsRmtException : Exception
        {
            public TrsRmtException(string Msg) : base(Msg) { }
        }

        /// <summary>
        /// Frame markers: Write wraps every command in STX...ETX, and Send returns only the text
        /// between the first pair in the reply.
        /// </summary>
        private const char STX = '\x02';
        private const char ETX = '\x03';

        
        private TcpClient _Tcp = null;
        private StreamWriter _Writer = null;
        private StreamReader _Reader = null;

        /// <summary>
        /// Milliseconds; used both as the stream read/write timeout and as the overall limit of
        /// Send's read loop.
        /// </summary>
        private int _Timeout = 20000;

        /// <summary>
        /// Any earlier connection is closed first, so calling Connect again replaces the stream,
        /// writer and reader instead of keeping the old ones open.
        /// </summary>
        public void Connect(string ServerIP, int Port)
        {
            Disconnect();
            _Tcp = new TcpClient(ServerIP, Port);
            NetworkStream Str = _Tcp.GetStream();
            Str.WriteTimeout = _Timeout;
            Str.ReadTimeout = _Timeout;
            _Writer = new StreamWriter(Str);
            _Reader = new StreamReader(Str);
        }
        /// <summary>
        /// Calling it while not connected does nothing; afterwards Write throws TrsRmtException
        /// until Connect is called again.
        /// </summary>
        public void Disconnect()
        {
            if (_Writer != null) _Writer.Close();
            _Writer = null;

            if (_Reader != null) _Reader.Close();
            _Reader = null;

            if (_Tcp != null) _Tcp.Close();
            _Tcp = null;
        }
        private void Write(string Command)
        {
            if(_Writer == null) throw new TrsRmtException("Cannot send command " + Command + ": Not Connected");
            _Writer.Write(STX + Command + ETX);
            // Without the flush the command could sit in the writer's buffer while Send waits for
            // a reply.
            _Writer.Flush();
        }
        /// <summary>
        /// Returns the payload of the first complete STX...ETX frame. Each pass appends whatever
        /// Read delivered and rescans the whole text; the loop ends when a frame is found or
        /// _Timeout milliseconds have elapsed. Characters received after the ETX are not kept for
        /// the next call.
        /// </summary>
        private string Send(string Command)
        {
            Write(Command);
            StringBuilder Building = new StringBuilder();
            char[] Buffer = new char[1000];

            System.Diagnostics.Stopwatch Stopwatch = new System.Diagnostics.Stopwatch();
            Stopwatch.Start();

            do
            {
                int Read = _Reader.Read(Buffer, 0, Buffer.Length);
                if (Read > 0)
                {
                    Building.Append(Buffer,0,Read);
                }

                string Result = Building.ToString();
                int Start = Result.IndexOf(STX);
                int End = Result.IndexOf(ETX);
                if(Start >=0 && End >=0)
                {
                    // If the first ETX comes before the first STX, the command fails instead of
                    // searching further.
                    if(End>Start)
                    {
                        return Result.Substring(Start + 1, End - Start - 1);
                    }
                    throw new TrsRmtException("Unexpected ETX STX sequence in response to command " + Command);
                }

            } while (Stopwatch.ElapsedMilliseconds < _Timeout);
            throw new TimeoutException("Timed out while sending command " + Command);
        }
        /// <summary>
        /// Example: a reply 'ERROR  bad name' throws with message 'bad name', and 'A\r\n\r\nB\r\n'
        /// returns {'A','B'} because empty lines are dropped. Callers treat element 0 as a header
        /// line.
        /// </summary>
        private string[] SendCommand(string Command)
        {
            string Result = Send(Command);
            if(Result.StartsWith("ERROR"))
                throw new TrsRmtException(Result.Substring("ERROR".Length).TrimStart());
            if (Result.StartsWith("WARNING")) 
                throw new TrsRmtException("WARNING: " + Result.Substring("WARNING".Length).TrimStart());
            return Result.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Takes seconds, unlike the Timeout property, which is in milliseconds: SetTimeout(5)
        /// stores 5000. An open stream gets the new value at once; otherwise Connect applies it
        /// later.
        /// </summary>
        public void SetTimeout(int TimeoutSeconds)
        {
             _Timeout = TimeoutSeconds*1000;
            if (_Tcp == null) return;
            NetworkStream Str = _Tcp.GetStream();
            Str.WriteTimeout = _Timeout;
            Str.ReadTimeout = _Timeout;
        }

        /// <summary>
        /// Milliseconds; setting it behaves like SetTimeout without the conversion.
        /// </summary>
        public int Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                _Timeout = value;
                if (_Tcp == null) return;
                NetworkStream Str = _Tcp.GetStream();
                Str.WriteTimeout = _Timeout;
                Str.ReadTimeout = _Timeout;
            }
        }

        /// <summary>
        /// The first reply line is skipped and each later line becomes one DeviceInfo, so a reply
        /// holding only its first line gives an empty list.
        /// </summary>
        public List<DeviceInfo> GetDevices()
        {
            List<DeviceInfo> Result = new List<DeviceInfo>();
            var Response = SendCommand("GET DEVICES");
            if (Response.Length < 1) throw new TrsRmtException("Too few responses to GET DEVICES");
            for (int i = 1; i < Response.Length; i++)
                Result.Add(new DeviceInfo(Response[i]));
            return Result;
        }
        /// <summary>
        /// A line starting 'LOG' opens a new log named by the text after its '='. Each following
        /// '&gt;' line is appended, without the '&gt;', followed by CRLF. A log is stored when the
        /// next LOG line or the end of the reply is reached. Example: lines 'LOG=a', '&gt;x',
        /// '&gt;y', 'LOG=b' give Log('a', 'x\r\ny\r\n') and Log('b', '').
        /// </summary>
        public List<Log> GetLogs(string LogName)
        {
            List<Log> Result = new List<Log>();
            var Response = SendCommand("GET LOG " + LogName);
            int i = 0;
            string Name = null;
            StringBuilder Contents = new StringBuilder();

            for (i = 1; i < Response.Length; i++)
                if(Response[i].StartsWith("LOG"))
                {
                    // Contents is never null here, so only Name decides. Lines seen before the
                    // first LOG line are dropped when that line resets Contents.
                    if(Name!=null && Contents!=null)
                    {
                        Result.Add(new Log(Name,Contents.ToString()));
                        Name = "";
                        Contents = new StringBuilder();
                    }
                    int EqPos = Response[i].IndexOf('=');
                    // Without '=' the name is not set: after an earlier log it stays '', and
                    // before any log it stays null.
                    if(EqPos>0)
                    {
                        Name = Response[i].Substring(EqPos+1);
                        Contents = new StringBuilder();
                    }
                }
                else if (Response[i].StartsWith(">"))
                {
                    Contents.Append(Response[i].Substring(1) + "\r\n");
                }

            // Stores the last open log; if no LOG line appeared, Name is still null and the list
            // stays empty.
            if(Name!=null && Contents!=null)
            {
                Result.Add(new Log(Name,Contents.ToString()));
                Name = "";
                Contents = new StringBuilder();
            }


            return Result;
        }
        /// <summary>
        /// False before Connect and after Disconnect; otherwise reports the TcpClient's Connected
        /// flag.
        /// </summary>
        public bool IsConnected()
        {
            if (_Tcp == null) return false;
            return _Tcp.Connected;
        }
        /// <summary>
        /// Reply lines are discarded; only ERROR or WARNING replies surface, as exceptions.
        /// </summary>
        public void Reset()
        {
            SendCommand("RESET");
        }
        /// <summary>
        /// EXIT is written without waiting for a reply, and then the connection is closed locally.
        /// </summary>
        public void Exit()
        {
            Write("EXIT");
            Disconnect();
        }
        
        /// <summary>
        /// Sends a set of Statements to the PX1000
        /// </summary>
        /// <param name="ScriptStatements">
        /// see the script language syntax in the PX1000 Emulator Reference Manual.
        /// </param>
        public void DoStatements(string ScriptStatements)
        {
            SendCommand("DO " + ScriptStatements);
        }
        /// <summary>
        /// The name is appended after a single space without quoting; the same holds for
        /// SetScriptSource.
        /// </summary>
        public void OpenFile(string FileName)
        {
            SendCommand("FILE OPEN " + FileName);
        }
        public void SetScriptSource(string Script)
        {
            SendCommand("SCRIPT SOURCE " + Script);
        }
        /// <summary>
        /// The enum name is the command word; for example, ScriptCommand.PAUSE sends 'SCRIPT
        /// PAUSE'.
        /// </summary>
        public void SendScriptCommand(ScriptCommand Command)
        {
            SendCommand("SCRIPT " + Enum.GetName(typeof(ScriptCommand), Command));
        }



        /// <summary>
        /// DeviceId is sent as the character with that code, matching DeviceInfo.DeviceID: passing
        /// 'B' (66) with EventSelector.LAST sends 'DEV B GET EVENT LAST'. Returns null when the
        /// reply holds only its first line.
        /// </summary>
        public Event GetEvent(int DeviceId, EventSelector Selector)
        {

            int iEventType = 0;
            string sName = "";
            double fTime = 0;
            DateTime dtPC = DateTime.MinValue;
            int iACWaveRefNum = 0;
            int iDCWaveRefNum = 0;
            List<EventField> Fields = new List<EventField>();


            var Response = SendCommand("DEV " + (char)(DeviceId) + " GET EVENT " + Enum.GetName(typeof(EventSelector), Selector));
            if (Response.Length <= 1) return null;

            // Lines with no '=' after position 0 are skipped. '>'-prefixed lines become
            // EventFields in reply order, other keys fill the event's fixed values, and unknown
            // keys are ignored.
            for (var i = 1; i < Response.Length; i++)
            {
                var iPos = Response[i].IndexOf('=');
                if (iPos > 0)
                {
                    if (Response[i].StartsWith(">"))
                    {
                        // Example: '>Phase=2' gives field name 'Phase' and value '2'.
                        Fields.Add(new EventField(Response[i].Substring(1, iPos-1), Response[i].Substring(iPos + 1)));
                    }
                    else
                    {
                        switch (Response[i].Substring(0, iPos))
                        {
                            case "TYPE":
                                string[] sFields = Response[i].Substring(iPos+1).Split(':');
                                if (sFields.Length < 2) throw new TrsRmtException("Too few fields in Event TYPE response " + Response[i]);
                                // Example: 'TYPE=3:X' gives EventType 3 and Name 'X'.
                                iEventType = int.Parse(sFields[0]);
                                sName = sFields[1];
                                break;
                            case "TIME":
                                // TIME holds year:month:day:hour:minute:second of the PC clock,
                                // then the event's own time as an invariant-culture number in the
                                // seventh field.
                                sFields = Response[i].Substring(iPos + 1).Split(':');
                                if (sFields.Length < 7) throw new TrsRmtException("Too few fields in Event TIME response " + Response[i]);
                                int year = int.Parse(sFields[0]);
                                int month = int.Parse(sFields[1]);
                                int day = int.Parse(sFields[2]);
                                int hour = int.Parse(sFields[3]);
                                int minute = int.Parse(sFields[4]);
                                int second = int.Parse(sFields[5]);
                                fTime = double.Parse(sFields[6], CultureInfo.InvariantCulture);
                                // The DateTime constructor throws if the six fields do not form a
                                // valid date and time.
                                dtPC = new DateTime(year, month, day, hour, minute, second);
                                break;
                            case "WAVE":
                                sFields = Response[i].Substring(iPos + 1).Split(':');
                                if (sFields.Length < 2) throw new TrsRmtException("Too few fields in Event WAVE response " + Response[i]);
                                // AC and DC waveform reference numbers, usable as WaveformRefnum
                                // for GetWaveform.
                                iACWaveRefNum = int.Parse(sFields[0]);
                                iDCWaveRefNum = int.Parse(sFields[1]);
                                break;
                        }
                    }

                }
               
            }


            // Values absent from the reply keep their defaults: 0, '' and DateTime.MinValue.
            return new Event(sName, iEventType, fTime, dtPC, iACWaveRefNum, iDCWaveRefNum,Fields);
        }


        /// <summary>
        /// Both outputs start as _NOSTATUS and keep that value if the token after their key is
        /// missing or unknown. Example: a first line 'SCRIPT=RUN DO=idle' splits into SCRIPT, RUN,
        /// DO, idle and gives RUN and IDLE, since names match case-insensitively.
        /// </summary>
        public void GetStatus(ref ScriptState ScriptStatus, ref ScriptState DoStatus)
        {
            ScriptStatus = ScriptState._NOSTATUS;
            DoStatus = ScriptState._NOSTATUS;

            var Response = SendCommand("GET STATUS");
            if (Response.Length <= 0) throw new TrsRmtException("Too few fields in GET STATUS response");
            string[] Fields = Response[0].Split(new[] { "=", " " }, StringSplitOptions.RemoveEmptyEntries);

            // Both keys must appear in the text, even though the loop below would tolerate a
            // missing one.
            int ScriptPos = Response[0].IndexOf("SCRIPT=");
            int DoPos = Response[0].IndexOf("DO=");
            if(ScriptPos<0 || DoPos<0)
                throw new TrsRmtException("Invalid response to GET STATUS: " + Response[0]);

            for (int i = 0; i < Fields.Length; i++)
                switch (Fields[i])
                {
                    case "SCRIPT":
                        if (i < Fields.Length - 1)
                            ScriptStatus = NameToScriptState(Fields[i + 1]);
                        break;
                    case "DO":
                        if (i < Fields.Length - 1)
                            DoStatus = NameToScriptState(Fields[i + 1]);
                        break;

                }
        }

        /// <summary>
        /// Linear case-insensitive search over the enum names; no match gives _NOSTATUS.
        /// </summary>
        private ScriptState NameToScriptState(string ScriptStateName)
        {
            foreach (ScriptState s in Enum.GetValues(typeof(ScriptState)))
                if (string.Compare(Enum.GetName(typeof(ScriptState), s), ScriptStateName, true) == 0) return s;
            return ScriptState._NOSTATUS;
        }
        /// <summary>
        /// Info is reset first, so keys missing from the reply leave zeros, and NumSamples 0 makes
        /// GetWaveform return no samples. DeviceID and WaveformRefNum are copied from the
        /// arguments, not from the reply.
        /// </summary>
        public void GetWaveformInfo(int DeviceID, int WaveformRefNum, ref WaveformInfo Info)
        {
            Info.NumBlocks = 0;
            Info.BitsPerSample = 0;
            Info.DeviceID = DeviceID;
            Info.MaxBlockSize = 0;
            Info.NumSamples = 0;
            Info.SampleRate = 0;
            Info.ScaleFact = 0;
            Info.StartTime = 0;
            Info.WaveformRefNum = WaveformRefNum;

            string[] Responses = SendCommand("DEV " + ((char)DeviceID) + " GET WAVEINFO " + WaveformRefNum);
            // Every reply line, including the first, is cut at its first '='; a line without '='
            // makes Substring throw ArgumentOutOfRangeException. Unknown keys are ignored.
            foreach(string Response in Responses)
            {
                int iEq = Response.IndexOf('=');
                switch(Response.Substring(0,iEq).Trim())
                {
                    case "INFO" :
                        // Order is
                        // StartTime:NumSamples:SampleRate:ScaleFact:MaxBlockSize:BitsPerSample.
                        // The doubles are parsed with invariant culture, so '.' is the decimal
                        // point.
                        string[] Fields = Response.Substring(iEq+1).Split(':');
                        if(Fields.Length<6) throw new TrsRmtException("Too few fields in INFO response:" + Response);
                        Info.StartTime = double.Parse(Fields[0], CultureInfo.InvariantCulture);
                        Info.NumSamples = int.Parse(Fields[1]);
                        Info.SampleRate = double.Parse(Fields[2], CultureInfo.InvariantCulture);
                        Info.ScaleFact = double.Parse(Fields[3], CultureInfo.InvariantCulture);
                        Info.MaxBlockSize = int.Parse(Fields[4]);
                        Info.BitsPerSample = int.Parse(Fields[5]);
                    break;
                    case "BLOCKS" :
                        Info.NumBlocks = int.Parse(Response.Substring(iEq+1));
                    break;
                    
                }


            }
        }

        /// <summary>
        /// Downloads blocks 1..NumBlocks, stopping once NumSamples are read, and fills Samples with
        /// ScaleFact times each signed 16-bit value.
        /// </summary>
        public void GetWaveform(int DeviceID, int WaveformRefnum, ref Waveform Wave)
        {
            // Wave.Info is a struct field, passed by ref so that GetWaveformInfo fills it in
            // place.
            GetWaveformInfo(DeviceID, WaveformRefnum, ref Wave.Info);
            if(Wave.Info.NumSamples<=0)
            {
                Wave.Samples = new double[0];
                return;
            }

            // Samples is sized from NumSamples, which caps how many values are kept whatever the
            // blocks hold.
            Wave.Samples = new double[Wave.Info.NumSamples];
            int SampleNum = 0 ;
            // Blocks are numbered from 1, and each block is requested with its own command.
            for(int BlockNum = 1 ; BlockNum <= Wave.Info.NumBlocks ; BlockNum ++)
            {
                if(SampleNum >= Wave.Info.NumSamples ) return ; // Ignore overflow condition :-/ $%&^$%&!

                var Response = SendCommand("DEV " + ((char)DeviceID) + " GET WAVEBLOCK " + WaveformRefnum + " " + BlockNum);
                if (Response.Length < 2) throw new TrsRmtException("Too few responses to GET WAVEBLOCK");
                if(!Response[1].StartsWith("BLOCK=")) throw new TrsRmtException("Expected GET WAVEBLOCK to contain BLOCK= but got " + Response[1]);
                // BLOCK=count:bits. The count becomes NumValues, which drops by one per decoded
                // sample and is checked against zero after the block.
                string[] Fields = Response[1].Substring("BLOCK=".Length).Split(':');
                if (Fields.Length < 2) throw new TrsRmtException("Expected BLOCK= to have at least 2 fiels but got " + Fields.Length);
                int BitsPerSample = int.Parse(Fields[1]);
                if (BitsPerSample != 16) throw new TrsRmtException("Cannot download unsupported resolution of " + BitsPerSample + " bits per sample");
                int NumValues = int.Parse(Fields[0]);

                for (int i = 2 ; i < Response.Length; i ++)
                {

                    if(SampleNum > Wave.Info.NumSamples ) break; // Ignore overflow condition :-/ $%&^$%&!

                    if(!Response[i].StartsWith(">")) throw new TrsRmtException("Expected WAVEBLOCK response line " + i+" to start with '>'");
                    string Hex = (Response[i].Substring(1)).Trim();
                    // Each sample is 4 hex digits read as a signed 16-bit value: with ScaleFact
                    // 0.5, 'FFFE0004' gives -1.0 and 2.0.
                    for(int HexPos =0 ; HexPos < Hex.Length ; HexPos += 4)
                    {
                        if(SampleNum >= Wave.Info.NumSamples ) break; // Ignore overflow condition :-/ $%&^$%&!
                        Wave.Samples[SampleNum] = Wave.Info.ScaleFact * Int16.Parse(Hex.Substring(HexPos, 4), NumberStyles.HexNumber);
                        SampleNum ++;
                        NumValues --;
                    }
                }
                // The count in BLOCK= must match the samples actually read from this block, unless
                // they filled Samples and the rest were ignored.
                if(NumValues != 0 && SampleNum < Wave.Info.NumSamples)
                {
                    if(NumValues > 0) throw new TrsRmtException("Block " + BlockNum + " of waveform data contained " + NumValues + " too few samples");
                    if(NumValues < 0) throw new TrsRmtException("Block " + BlockNum + " of waveform data contained " + NumValues + " too many samples");
                }
            }
        }
    }
}
