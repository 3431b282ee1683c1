/*
 * Each test gets a fresh instance, so the constructor starts a server, writes the data file,
 * connects and switches the culture to German, and Dispose undoes those steps. Most tests open the
 * file or send script and DO commands, then check what TrsRmt hands back from the server's
 * replies. Tests that need device A look it up through OpenAndFindDevice rather than hard-coding
 * its ID.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Advent.TrsRmt.Stubs;
using Xunit;

namespace Advent.TrsRmt.Tests
{
    /// <summary>
    /// Each test drives TrsRmt, as MainForm does, against its own stand-in server on a free
    /// loopback port.
    /// </summary>
    public class TrsRmtTests : IDisposable
    {
        /// <summary>
        /// Device A has three events and one waveform: reference 1, start time -0.25, rate 1000,
        /// scale 0.5 and at most 2 samples a block. Its two SAMPLES lines give 5 samples, so 3
        /// blocks of 2, 2 and 1. Device B has no events. TYPE, TIME, WAVE and "&gt;" lines are not
        /// keywords to the server, so it stores them as the event's lines.
        /// </summary>
        private const string Data =
            "DEVICE=READY:A1:100231:AI-5120 Analog Input:2.4.1:B\n" +
            "DEVICE=READY:B7:100877:DO-3300:1.9.0:A\n" +
            "EVENT=A\nTYPE=3:Overcurrent\nTIME=2026:12:14:9:30:15:0.125\nWAVE=1:2\n>Channel=3\n>Peak=12.5 A\n" +
            "EVENT=A\nTYPE=5:Undervoltage\nTIME=2026:12:14:9:41:2:0.5\nWAVE=1:0\n" +
            "EVENT=A\nTYPE=7:Trip\nTIME=2026:12:14:10:5:48:2.75\nWAVE=0:0\n" +
            "WAVEFORM=A:1:-0.25:1000:0.5:2\nSAMPLES=0 100 -2\nSAMPLES=32767 -32768\n";

        /// <summary>
        /// Port 0 lets the listener take any free loopback port, and Server.Port reads back the
        /// port it was given.
        /// </summary>
        private readonly SimServer Server = new SimServer(0);
        private readonly Thread ServerThread;
        private readonly TrsRmt Remote = new TrsRmt();
        private readonly string DataFile = Path.GetTempFileName();
        /// <summary>
        /// Both start at _NOSTATUS, and GetStatus overwrites them through ref.
        /// </summary>
        private ScriptState SState = ScriptState._NOSTATUS, DState = ScriptState._NOSTATUS;
        /// <summary>
        /// Captured by the field initializer before the constructor switches cultures, so Dispose
        /// can put the original back.
        /// </summary>
        private readonly CultureInfo Culture = CultureInfo.CurrentCulture;

        public TrsRmtTests()
        {
            // A background thread, so a server still blocked in AcceptTcpClient does not keep the
            // test process alive after the tests end.
            ServerThread = new Thread(Server.Run) { IsBackground = true };
            ServerThread.Start();
            File.WriteAllText(DataFile, Data);
            Remote.Connect("127.0.0.1", Server.Port);
            // A comma decimal separator must not change how the server's dotted values are read.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        }
        public void Dispose()
        {
            // Restored first, so the culture is back even if Disconnect or the file delete throws.
            CultureInfo.CurrentCulture = Culture;
            Remote.Disconnect();
            File.Delete(DataFile);
        }
        /// <summary>
        /// Opens the data file and looks the device up by name, as MainForm does.
        /// </summary>
        private int OpenAndFindDevice()
        {
            Remote.OpenFile(DataFile);
            // DeviceID is a char, so 'A' is returned here as its numeric value and passed back to
            // GetEvent.
            return Remote.GetDevices().First(d => d.Name.Contains("AI-5120")).DeviceID;
        }

        [Fact]
        public void DisconnectThenConnectAgain()
        {
            Assert.True(Remote.IsConnected());
            Remote.Disconnect();
            Assert.False(Remote.IsConnected());
            // This works because the server goes back to AcceptTcpClient once a client's stream
            // ends without EXIT.
            Remote.Connect("127.0.0.1", Server.Port);
            Assert.True(Remote.IsConnected());
            // No file has been opened in this test, so the server's device list is still empty.
            Assert.Empty(Remote.GetDevices());
        }
        [Fact]
        public void OpenFileThenGetDevices()
        {
            Remote.OpenFile(DataFile);
            var Devices = Remote.GetDevices();
            Assert.Equal(2, Devices.Count);
            DeviceInfo D = Devices[0];
            Assert.Equal('A', D.DeviceID);
            // The expected values are the colon-separated fields of the first DEVICE line, in
            // order.
            Assert.Equal(new[] { "READY", "A1", "100231", "AI-5120 Analog Input", "2.4.1", "B" },
                new[] { D.Status, D.Identifier, D.SerialNumber, D.Name, D.SoftwareVersion, D.HardwareVersion });
        }
        [Fact]
        public void GetLogsAllAndByName()
        {
            Remote.OpenFile(DataFile);
            Remote.SetScriptSource("SET X 1");
            var All = Remote.GetLogs("");
            Assert.Equal(new[] { "FILE", "SCRIPT" }, All.Select(l => l.Name));
            Assert.Contains(DataFile, All[0].Contents);
            // Lowercase "script" still matches, because the server compares log names ignoring
            // case.
            Log Script = Assert.Single(Remote.GetLogs("script"));
            Assert.Equal("SCRIPT", Script.Name);
            // The test expects each logged line to come back followed by CRLF.
            Assert.Equal("SET X 1\r\n", Script.Contents);
        }
        [Fact]
        public void ScriptRunAndEndShowInStatus()
        {
            // RUN needs a source to be set first, otherwise the server replies with an error.
            Remote.SetScriptSource("SET X 1\r\nWAIT 2");
            Remote.SendScriptCommand(ScriptCommand.RUN);
            Remote.GetStatus(ref SState, ref DState);
            Assert.Equal(ScriptState.RUN, SState);
            // The server always reports DO as IDLE.
            Assert.Equal(ScriptState.IDLE, DState);
            Remote.SendScriptCommand(ScriptCommand.END);
            Remote.GetStatus(ref SState, ref DState);
            Assert.Equal(ScriptState.STOP, SState);
        }
        [Fact]
        public void DoStatementsShowInScriptLog()
        {
            Remote.DoStatements("SET Y 2\r\nSET Z 3");
            Assert.Equal("SET Y 2\r\nSET Z 3\r\n", Remote.GetLogs("SCRIPT")[0].Contents);
        }
        [Fact]
        public void ResetStopsScriptAndEmptiesLogs()
        {
            int Id = OpenAndFindDevice();
            Remote.SetScriptSource("SET X 1");
            Remote.SendScriptCommand(ScriptCommand.RUN);
            // LAST moves the device's position to the third event.
            Remote.GetEvent(Id, EventSelector.LAST);
            Remote.Reset();
            Remote.GetStatus(ref SState, ref DState);
            Assert.Equal(ScriptState.STOP, SState);
            Assert.All(Remote.GetLogs(""), l => Assert.Equal("", l.Contents));
            // RESET keeps the devices but moves each position back to -1, so NEXT returns the
            // first event again without reopening the file.
            Assert.Equal("Overcurrent", Remote.GetEvent(Id, EventSelector.NEXT).Name);
        }
        [Fact]
        public void GetEventMovesThroughEvents()
        {
            int Id = OpenAndFindDevice();
            Event First = Remote.GetEvent(Id, EventSelector.FIRST);
            Assert.Equal(3, First.EventType);
            Assert.Equal("Overcurrent", First.Name);
            // 0.125 comes from the last TIME field; under the German culture, a culture-sensitive
            // parse would treat the dot differently.
            Assert.Equal(0.125, First.Time);
            Assert.Equal(new DateTime(2026, 12, 14, 9, 30, 15), First.PCTime);
            Assert.Equal(1, First.ACWaveRefNum);
            Assert.Equal(2, First.DCWaveRefNum);
            // The ">" lines become fields split at '='. "12.5 A" is expected to stay a plain
            // string.
            Assert.Equal(new[] { "Channel=3", "Peak=12.5 A" }, First.Fields.Select(f => f.Name + "=" + f.Value));
            Assert.Equal("Undervoltage", Remote.GetEvent(Id, EventSelector.NEXT).Name);
            Assert.Equal("Trip", Remote.GetEvent(Id, EventSelector.LAST).Name);
            // NEXT after the last event gets a bare OK reply and the server keeps its position, so
            // the following PREV goes from the third event back to the second.
            Assert.Null(Remote.GetEvent(Id, EventSelector.NEXT));
            Assert.Equal("Undervoltage", Remote.GetEvent(Id, EventSelector.PREV).Name);
        }
        [Fact]
        public void GetWaveformInfoReadsHeader()
        {
            WaveformInfo Info = new WaveformInfo();
            // The server writes the INFO values with the invariant culture, so the client must
            // parse -0.25 and 0.5 the same way under German settings.
            Remote.GetWaveformInfo(OpenAndFindDevice(), 1, ref Info);
            Assert.Equal('A', Info.DeviceID);
            Assert.Equal(1, Info.WaveformRefNum);
            Assert.Equal(5, Info.NumSamples);
            Assert.Equal(-0.25, Info.StartTime);
            Assert.Equal(1000, Info.SampleRate);
            Assert.Equal(0.5, Info.ScaleFact);
            Assert.Equal(2, Info.MaxBlockSize);
            Assert.Equal(16, Info.BitsPerSample);
            // 3 is the ceiling of 5 samples divided by 2 per block.
            Assert.Equal(3, Info.NumBlocks);
        }
        [Fact]
        public void GetWaveformScalesEverySample()
        {
            Waveform Wave = new Waveform();
            Remote.GetWaveform(OpenAndFindDevice(), 1, ref Wave);
            // All three blocks are expected to be joined and scaled by 0.5. For example, 32767 ×
            // 0.5 = 16383.5, and -32768, sent as hex 8000, gives -16384.
            Assert.Equal(new[] { 0, 50, -1, 16383.5, -16384 }, Wave.Samples);
        }
        [Fact]
        public void ExitEndsServer()
        {
            Remote.Exit();
            Assert.False(Remote.IsConnected());
            // EXIT makes the server leave its loop and stop its listener, so the thread ends and a
            // new Connect is refused.
            Assert.True(ServerThread.Join(5000));
            Assert.Throws<SocketException>(() => Remote.Connect("127.0.0.1", Server.Port));
        }

        [Fact]
        public void ErrorAndWarningRepliesThrow()
        {
            var E = Assert.Throws<TrsRmt.TrsRmtException>(() => Remote.GetLogs("NOPE"));
            // The server replies "ERROR Unknown log NOPE", and the message is expected without
            // that prefix.
            Assert.Equal("Unknown log NOPE", E.Message);
            // END while the script is stopped draws a WARNING reply from the server, which is also
            // expected to throw.
            E = Assert.Throws<TrsRmt.TrsRmtException>(() => Remote.SendScriptCommand(ScriptCommand.END));
            Assert.StartsWith("WARNING: ", E.Message);
        }
        [Fact]
        public void CommandWhileNotConnectedThrows()
        {
            Remote.Disconnect();
            Assert.Throws<TrsRmt.TrsRmtException>(() => Remote.Reset());
        }
        [Fact]
        public void EventTimeWithTooFewFieldsThrows()
        {
            // The DEVICE line has its six fields, but TIME has only three, so parsing the first
            // event is expected to fail with TrsRmtException.
            File.WriteAllText(DataFile, "DEVICE=READY:A1:1:AI-5120:1:1\nEVENT=A\nTIME=2026:12:14\n");
            Assert.Throws<TrsRmt.TrsRmtException>(() => Remote.GetEvent(OpenAndFindDevice(), EventSelector.FIRST));
        }
        [Fact]
        public void SilentPeerTimesOut()
        {
            // This listener is never accepted from, so the connection opens but no request ever
            // gets an answer.
            TcpListener Silent = new TcpListener(IPAddress.Loopback, 0);
            Silent.Start();
            TrsRmt Client = new TrsRmt();
            Client.Connect("127.0.0.1", ((IPEndPoint)Silent.LocalEndpoint).Port);
            Client.SetTimeout(1);
            Stopwatch Watch = Stopwatch.StartNew();
            // Only the upper bound of five seconds is checked, and any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => Client.GetDevices());
            Assert.InRange(Watch.ElapsedMilliseconds, 0, 5000);
            Client.Disconnect();
            Silent.Stop();
        }
    }
}
