/*
 * Controls a remote server from a Windows Forms window through one shared TrsRmt client.
 * Connecting enables the tab pages and disconnecting disables them again. Most button handlers
 * make a single remote call inside try/catch, turn the result into tab-aligned text, and show any
 * failure in a message box so it does not escape the UI thread. A one-second timer polls script
 * status while connected. The event and waveform handlers first look up a device ID by name, then
 * pass it to the client with the user's selector or reference number; a fetched waveform can also
 * be saved as a text file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Advent.TrsRmt;
using System.IO;

namespace TrsRmt_CSharp_Example {
    public partial class MainForm : Form {
        /// <summary>
        /// The single client used by every handler; its IsConnected state is what TryConnect and
        /// the timer check, and the form keeps no separate connection flag.
        /// </summary>
        private TrsRmt Remote = new TrsRmt();

        public MainForm() {
            InitializeComponent();
            // Closing the window runs the same local disconnect as the Disconnect button.
            FormClosing += new FormClosingEventHandler(MyFormClosing);

            // The combo holds only EventSelector values, so btn_GetEvent_Click can cast
            // SelectedItem back directly; selecting index 0 keeps SelectedItem non-null, but it
            // throws if the enum has no values.
            cbo_EventSelector.Items.Clear();
            foreach (Enum O in Enum.GetValues(typeof(EventSelector))) {
                cbo_EventSelector.Items.Add(O);
            }
            cbo_EventSelector.SelectedIndex = 0;

            // Builds 20 tab stops at 30, 110, 190 … up to 30 + 80 × 19 = 1550 pixels, so the
            // "Label:\tvalue" lines written into these boxes line up in common columns.
            int[] Tabs = new int[20];
            for (int i = 0; i < Tabs.Length; i++) {
                Tabs[i] = 30 + 80 * i;
            }
            rtb_EventInfo.SelectionTabs = Tabs;
            rtb_DeviceInfo.SelectionTabs = Tabs;
            rtb_Script.SelectionTabs = Tabs;
        }
        //----------------------------------------------------------------------------------------------------
        private void MyFormClosing(object sender, EventArgs e) {
            Disconnect();
        }
        /// <summary>
        /// Returns early when already connected, so repeated clicks do not reconnect; the buttons
        /// and tabs change only after Connect returns without throwing.
        /// </summary>
        private void TryConnect() {
            try {
                if (Remote.IsConnected()) return;
                // int.Parse throws on a non-numeric port, and the catch below reports it like any
                // connection error.
                Remote.Connect(txt_ServerIP.Text, int.Parse(txt_Port.Text));
                btn_Connect.Enabled = false;
                MainTab.Enabled = true;
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        private void Disconnect() {
            // Reverses the UI changes TryConnect makes; it has no try/catch of its own, so errors
            // go to its caller.
            Remote.Disconnect();
            btn_Connect.Enabled = true;
            MainTab.Enabled = false;
        }
        private void btn_Connect_Click(object sender, EventArgs e) {
            TryConnect();
        }
        //----------------------------------------------------------------------------------------------------
        private void btn_GetLog_Click(object sender, EventArgs e) {
            try {
                // The old log tabs are cleared only after GetLogs succeeds, so a failed request
                // leaves the previous logs on screen.
                List<Log> Logs = Remote.GetLogs(txt_LogFilter.Text);
                LogTab.TabPages.Clear();
                foreach (Log L in Logs) {
                    TabPage Page = new TabPage(L.Name);
                    LogTab.TabPages.Add(Page);
                    // Each log gets its own page titled with the log name; the text box is sized
                    // once to the page's client area at creation.
                    RichTextBox TextBox = new RichTextBox();
                    TextBox.Text = L.Contents;
                    Page.Controls.Add(TextBox);
                    TextBox.Top = 0;
                    TextBox.Left = 0;
                    TextBox.Width = Page.ClientRectangle.Width;
                    TextBox.Height = Page.ClientRectangle.Height;
                }
            } catch(Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        private void btn_Disconnect_Click(object sender, EventArgs e) {
            Disconnect();
        }
        private void btn_GetDevices_Click(object sender, EventArgs e) {
            try {
                // As with logs, the previous text is replaced only after the call succeeds; an
                // empty device list leaves the box empty.
                List<DeviceInfo> Devices = Remote.GetDevices();
                rtb_DeviceInfo.Text = "";
                StringBuilder Builder = new StringBuilder();
                // One block per device, separated by a blank line.
                foreach (DeviceInfo Info in Devices) {
                    Builder.AppendLine("DeviceID:\t" + Info.DeviceID);
                    Builder.AppendLine("Identifier:\t" + Info.Identifier);
                    Builder.AppendLine("Name:\t" + Info.Name);
                    Builder.AppendLine("Serial Number:\t" + Info.SerialNumber);
                    Builder.AppendLine("Software Version:\t" + Info.SoftwareVersion);
                    Builder.AppendLine("Hardware Version:\t" + Info.HardwareVersion);
                    Builder.AppendLine();
                }
                rtb_DeviceInfo.Text = Builder.ToString();
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        //----------------------------------------------------------------------------------------------------
        private void btn_OpenFile_Click(object sender, EventArgs e) {
            try {
                Remote.OpenFile(txt_OpenPath.Text);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        private void btn_Reset_Click(object sender, EventArgs e) {
            try {
                Remote.Reset();
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        private void btn_ShutDown_Click(object sender, EventArgs e) {
            try {
                // Any answer other than Yes returns without a remote call. If Exit throws, the
                // local Disconnect is skipped and the UI stays in its connected state.
                if (MessageBox.Show("You are about to shutdown TRSSIM. This will disconnect you and prevent you from reconnecting until TRSSIM is restarted. Continue?", "Confirm TRSSIM Shutdown", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                Remote.Exit();
                Disconnect();
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        //----------------------------------------------------------------------------------------------------
        private void btn_SetScriptSource_Click(object sender, EventArgs e) {
            try {
                string Text = rtb_Script.Text;
                // The text box's text uses bare LF line ends; each one becomes CR LF before
                // sending. The Do Statements handler prepares its text the same way.
                Text = Text.Replace("\n", "\r\n");

                Remote.SetScriptSource(Text);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        //----------------------------------------------------------------------------------------------------
        private void btn_DoStatements_Click(object sender, EventArgs e) {
            try {
                string Text = rtb_Script.Text;
                Text = Text.Replace("\n", "\r\n");

                Remote.DoStatements(Text);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        //----------------------------------------------------------------------------------------------------
        private void btn_StartScript_Click(object sender, EventArgs e) {
            try {
                // Run and Stop only send a command; the resulting state appears in
                // lbl_ScriptStatus on the next timer poll.
                Remote.SendScriptCommand(ScriptCommand.RUN);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        private void btn_StopScript_Click(object sender, EventArgs e) {
            try {
                Remote.SendScriptCommand(ScriptCommand.END);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        private void timer_Update_Tick(object sender, EventArgs e) {
            // Polling is paused for the whole tick so a slow status call or an open message box
            // cannot start another tick on top of it. Every path turns it back on; after an
            // error, once the message box is closed.
            timer_Update.Enabled = false;
            try {
                // _NOSTATUS is only the starting value for the two ref arguments, which GetStatus
                // overwrites.
                ScriptState SState = ScriptState._NOSTATUS, DState = ScriptState._NOSTATUS;
                if (!Remote.IsConnected()) {
                    timer_Update.Enabled = true;
                    return;
                }
                Remote.GetStatus(ref SState, ref DState);

                // If a returned value is not a named ScriptState member, Enum.GetName returns null
                // and that part of the label is left blank.
                lbl_ScriptStatus.Text = "Status: Script=" + Enum.GetName(SState.GetType(), SState) + " Do=" + Enum.GetName(DState.GetType(), DState);

                timer_Update.Enabled = true;
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
                timer_Update.Enabled = true;
            }
        }
        //----------------------------------------------------------------------------------------------------
        private int GetDeviceID_For_EventCapableDevice() {
            //Just in the interest of being brief for this demo, this method will grab the first device with "AI-5120" in the name.
            //It is not guaranteed to work on every machine, incase it fails, pick a device from the list generated in the tab "Devices"
            //And use it in GetEvent_Click(...)
            foreach (DeviceInfo Info in Remote.GetDevices()) {
                // Contains is case-sensitive, and the first matching device in list order wins.
                if (Info.Name.Contains("AI-5120")) {
                    return Info.DeviceID;
                }
            }
            // -1 is the "not found" sentinel; every caller checks for a value below zero and
            // throws a descriptive exception.
            return -1;
        }
        private void btn_GetEvent_Click(object sender, EventArgs e) {
            try {
                // The box is cleared before the lookup, so after any failure it stays empty rather
                // than showing an older event.
                rtb_EventInfo.Text = "";

                int DeviceID = GetDeviceID_For_EventCapableDevice();
                if (DeviceID < 0) throw new Exception("No devices with event capability are present in TRSSIM");

                Event Evt = Remote.GetEvent(DeviceID, (EventSelector) cbo_EventSelector.SelectedItem);
                // A null result is reported as a missing event instead of causing a null
                // dereference below.
                if (Evt == null) throw new Exception("No such event exists");
                
                StringBuilder Builder = new StringBuilder();
                Builder.AppendLine("Event Name:\t" + Evt.Name);
                Builder.AppendLine("Event Type:\t" + Evt.EventType);
                Builder.AppendLine("Event Time:\t" + Evt.Time);
                Builder.AppendLine("PC Time:\t" + Evt.PCTime);
                Builder.AppendLine("ACWaveRefNum:\t" + Evt.ACWaveRefNum);
                Builder.AppendLine("DCWaveRefNum:\t" + Evt.DCWaveRefNum);
                // The fields section appears only when there are fields; for example, two fields
                // give a "2 Fields" line followed by two indented "name:\tvalue" lines.
                if (Evt.Fields.Count > 0) {
                    Builder.AppendLine(Evt.Fields.Count + " Fields");
                    foreach (EventField F in Evt.Fields) {
                        Builder.AppendLine("\t" + F.Name + ":\t" + F.Value);
                    }
                }

                rtb_EventInfo.Text = Builder.ToString();
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        //----------------------------------------------------------------------------------------------------

        private void btn_GetWaveformInfo_Click(object sender, EventArgs e) {
            try {
                int DeviceID = GetDeviceID_For_EventCapableDevice();
                if (DeviceID < 0) throw new Exception("No devices with waveform capability are present in TRSSIM");
                // GetWaveformInfo resets every field of this ref argument before filling it, so its
                // initial contents are never used.
                WaveformInfo W = new WaveformInfo();
                // A non-numeric reference number makes int.Parse throw before any remote call, and
                // the catch reports it.
                Remote.GetWaveformInfo(DeviceID, int.Parse(txt_WaveformRefNum.Text), ref W);

                DisplayWaveformInfo(W);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        /// <summary>
        /// Shared by both waveform handlers, so the info view looks the same whether only the info
        /// or the full waveform was fetched.
        /// </summary>
        private void DisplayWaveformInfo(WaveformInfo W) {
            rtb_WaveformInfo.Text = "";
            StringBuilder Builder = new StringBuilder();
            Builder.AppendLine("DeviceID:\t" + W.DeviceID);
            Builder.AppendLine("Waveform RefNum:\t" + W.WaveformRefNum);
            Builder.AppendLine("NumSamples:\t" + W.NumSamples);
            Builder.AppendLine("SampleRate:\t" + W.SampleRate);
            Builder.AppendLine("StartTime:\t" + W.StartTime);
            Builder.AppendLine("BitsPerSample:\t" + W.BitsPerSample);

            rtb_WaveformInfo.Text = Builder.ToString();
        }

        private void btn_GetWaveform_Click(object sender, EventArgs e) {
            try {
                int DeviceID = GetDeviceID_For_EventCapableDevice();
                if (DeviceID < 0) throw new Exception("No devices with waveform capability are present in TRSSIM");
                Waveform WFORM = new Waveform();
                Remote.GetWaveform(DeviceID, int.Parse(txt_WaveformRefNum.Text), ref WFORM);
                // The info is shown before the save dialog opens, so it remains visible even if
                // the user cancels saving.
                DisplayWaveformInfo(WFORM.Info);
                WriteWaveformToFile(WFORM);
            } catch (Exception E) {
                MessageBox.Show("Error:" + E.Message);
            }
        }
        /// <summary>
        /// Cancelling the dialog returns without writing anything. File.CreateText overwrites an
        /// existing file. The layout is the header lines, a "Samples" line, then one sample per
        /// line.
        /// </summary>
        private void WriteWaveformToFile(Waveform W) {
            SaveFileDialog SaveFile = new SaveFileDialog();
            SaveFile.Title = "Save waveform to file";
            if (SaveFile.ShowDialog() != DialogResult.OK) return;

            StreamWriter Writer = File.CreateText(SaveFile.FileName);
            try {
                Writer.WriteLine("Waveform");
                Writer.WriteLine("DeviceID:\t" + W.Info.DeviceID);
                Writer.WriteLine("Waveform RefNum:\t" + W.Info.WaveformRefNum);
                Writer.WriteLine("NumSamples:\t" + W.Info.NumSamples);
                Writer.WriteLine("SampleRate:\t" + W.Info.SampleRate);
                Writer.WriteLine("StartTime:\t" + W.Info.StartTime);
                Writer.WriteLine("BitsPerSample:\t" + W.Info.BitsPerSample);
                Writer.WriteLine("Samples");
                for (int i = 0; i < W.Samples.Length; i++) {
                    Writer.WriteLine(W.Samples[i]);
                }
                Writer.Close();
            } catch (Exception E) {
                // On a write error the file is closed and the exception is rethrown to
                // btn_GetWaveform_Click, which shows it.
                Writer.Close();
                throw E;
            }
        }
    }
}
