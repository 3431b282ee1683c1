namespace TrsRmt_CSharp_Example {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.MainTab = new System.Windows.Forms.TabControl();
            this.tabLogs = new System.Windows.Forms.TabPage();
            this.LogTab = new System.Windows.Forms.TabControl();
            this.txt_LogFilter = new System.Windows.Forms.TextBox();
            this.btn_GetLog = new System.Windows.Forms.Button();
            this.tabDevices = new System.Windows.Forms.TabPage();
            this.rtb_DeviceInfo = new System.Windows.Forms.RichTextBox();
            this.btn_GetDevices = new System.Windows.Forms.Button();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.txt_OpenPath = new System.Windows.Forms.TextBox();
            this.btn_OpenFile = new System.Windows.Forms.Button();
            this.btn_ShutDown = new System.Windows.Forms.Button();
            this.btn_Reset = new System.Windows.Forms.Button();
            this.tabScripting = new System.Windows.Forms.TabPage();
            this.lbl_ScriptStatus = new System.Windows.Forms.Label();
            this.btn_StopScript = new System.Windows.Forms.Button();
            this.btn_StartScript = new System.Windows.Forms.Button();
            this.btn_DoStatements = new System.Windows.Forms.Button();
            this.btn_SetScriptSource = new System.Windows.Forms.Button();
            this.rtb_Script = new System.Windows.Forms.RichTextBox();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.rtb_EventInfo = new System.Windows.Forms.RichTextBox();
            this.btn_GetEvent = new System.Windows.Forms.Button();
            this.cbo_EventSelector = new System.Windows.Forms.ComboBox();
            this.tabWaveforms = new System.Windows.Forms.TabPage();
            this.btn_GetWaveform = new System.Windows.Forms.Button();
            this.rtb_WaveformInfo = new System.Windows.Forms.RichTextBox();
            this.txt_WaveformRefNum = new System.Windows.Forms.TextBox();
            this.btn_GetWaveformInfo = new System.Windows.Forms.Button();
            this.btn_Disconnect = new System.Windows.Forms.Button();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_ServerIP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.timer_Update = new System.Windows.Forms.Timer(this.components);
            this.MainTab.SuspendLayout();
            this.tabLogs.SuspendLayout();
            this.tabDevices.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabScripting.SuspendLayout();
            this.tabEvents.SuspendLayout();
            this.tabWaveforms.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTab
            // 
            this.MainTab.Controls.Add(this.tabLogs);
            this.MainTab.Controls.Add(this.tabDevices);
            this.MainTab.Controls.Add(this.tabGeneral);
            this.MainTab.Controls.Add(this.tabScripting);
            this.MainTab.Controls.Add(this.tabEvents);
            this.MainTab.Controls.Add(this.tabWaveforms);
            this.MainTab.Enabled = false;
            this.MainTab.Location = new System.Drawing.Point(12, 33);
            this.MainTab.Name = "MainTab";
            this.MainTab.SelectedIndex = 0;
            this.MainTab.Size = new System.Drawing.Size(875, 433);
            this.MainTab.TabIndex = 7;
            // 
            // tabLogs
            // 
            this.tabLogs.Controls.Add(this.LogTab);
            this.tabLogs.Controls.Add(this.txt_LogFilter);
            this.tabLogs.Controls.Add(this.btn_GetLog);
            this.tabLogs.Location = new System.Drawing.Point(4, 22);
            this.tabLogs.Name = "tabLogs";
            this.tabLogs.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogs.Size = new System.Drawing.Size(867, 407);
            this.tabLogs.TabIndex = 0;
            this.tabLogs.Text = "Logs";
            this.tabLogs.UseVisualStyleBackColor = true;
            // 
            // LogTab
            // 
            this.LogTab.Location = new System.Drawing.Point(6, 34);
            this.LogTab.Name = "LogTab";
            this.LogTab.SelectedIndex = 0;
            this.LogTab.Size = new System.Drawing.Size(855, 358);
            this.LogTab.TabIndex = 2;
            // 
            // txt_LogFilter
            // 
            this.txt_LogFilter.Location = new System.Drawing.Point(106, 8);
            this.txt_LogFilter.Name = "txt_LogFilter";
            this.txt_LogFilter.Size = new System.Drawing.Size(155, 20);
            this.txt_LogFilter.TabIndex = 1;
            // 
            // btn_GetLog
            // 
            this.btn_GetLog.Location = new System.Drawing.Point(6, 6);
            this.btn_GetLog.Name = "btn_GetLog";
            this.btn_GetLog.Size = new System.Drawing.Size(89, 22);
            this.btn_GetLog.TabIndex = 0;
            this.btn_GetLog.Text = "Get Log(s)";
            this.btn_GetLog.UseVisualStyleBackColor = true;
            this.btn_GetLog.Click += new System.EventHandler(this.btn_GetLog_Click);
            // 
            // tabDevices
            // 
            this.tabDevices.Controls.Add(this.rtb_DeviceInfo);
            this.tabDevices.Controls.Add(this.btn_GetDevices);
            this.tabDevices.Location = new System.Drawing.Point(4, 22);
            this.tabDevices.Name = "tabDevices";
            this.tabDevices.Padding = new System.Windows.Forms.Padding(3);
            this.tabDevices.Size = new System.Drawing.Size(867, 407);
            this.tabDevices.TabIndex = 1;
            this.tabDevices.Text = "Devices";
            this.tabDevices.UseVisualStyleBackColor = true;
            // 
            // rtb_DeviceInfo
            // 
            this.rtb_DeviceInfo.Location = new System.Drawing.Point(118, 8);
            this.rtb_DeviceInfo.Name = "rtb_DeviceInfo";
            this.rtb_DeviceInfo.Size = new System.Drawing.Size(743, 393);
            this.rtb_DeviceInfo.TabIndex = 1;
            this.rtb_DeviceInfo.Text = "";
            // 
            // btn_GetDevices
            // 
            this.btn_GetDevices.Location = new System.Drawing.Point(6, 8);
            this.btn_GetDevices.Name = "btn_GetDevices";
            this.btn_GetDevices.Size = new System.Drawing.Size(106, 24);
            this.btn_GetDevices.TabIndex = 0;
            this.btn_GetDevices.Text = "Get Device Info";
            this.btn_GetDevices.UseVisualStyleBackColor = true;
            this.btn_GetDevices.Click += new System.EventHandler(this.btn_GetDevices_Click);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.txt_OpenPath);
            this.tabGeneral.Controls.Add(this.btn_OpenFile);
            this.tabGeneral.Controls.Add(this.btn_ShutDown);
            this.tabGeneral.Controls.Add(this.btn_Reset);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(867, 407);
            this.tabGeneral.TabIndex = 2;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // txt_OpenPath
            // 
            this.txt_OpenPath.Location = new System.Drawing.Point(147, 20);
            this.txt_OpenPath.Name = "txt_OpenPath";
            this.txt_OpenPath.Size = new System.Drawing.Size(219, 20);
            this.txt_OpenPath.TabIndex = 3;
            // 
            // btn_OpenFile
            // 
            this.btn_OpenFile.Location = new System.Drawing.Point(21, 20);
            this.btn_OpenFile.Name = "btn_OpenFile";
            this.btn_OpenFile.Size = new System.Drawing.Size(117, 24);
            this.btn_OpenFile.TabIndex = 2;
            this.btn_OpenFile.Text = "Open File";
            this.btn_OpenFile.UseVisualStyleBackColor = true;
            this.btn_OpenFile.Click += new System.EventHandler(this.btn_OpenFile_Click);
            // 
            // btn_ShutDown
            // 
            this.btn_ShutDown.Location = new System.Drawing.Point(21, 80);
            this.btn_ShutDown.Name = "btn_ShutDown";
            this.btn_ShutDown.Size = new System.Drawing.Size(117, 24);
            this.btn_ShutDown.TabIndex = 1;
            this.btn_ShutDown.Text = "Shutdown TRSSIM";
            this.btn_ShutDown.UseVisualStyleBackColor = true;
            this.btn_ShutDown.Click += new System.EventHandler(this.btn_ShutDown_Click);
            // 
            // btn_Reset
            // 
            this.btn_Reset.Location = new System.Drawing.Point(21, 50);
            this.btn_Reset.Name = "btn_Reset";
            this.btn_Reset.Size = new System.Drawing.Size(117, 24);
            this.btn_Reset.TabIndex = 0;
            this.btn_Reset.Text = "Reset TRSSIM";
            this.btn_Reset.UseVisualStyleBackColor = true;
            this.btn_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            // 
            // tabScripting
            // 
            this.tabScripting.Controls.Add(this.lbl_ScriptStatus);
            this.tabScripting.Controls.Add(this.btn_StopScript);
            this.tabScripting.Controls.Add(this.btn_StartScript);
            this.tabScripting.Controls.Add(this.btn_DoStatements);
            this.tabScripting.Controls.Add(this.btn_SetScriptSource);
            this.tabScripting.Controls.Add(this.rtb_Script);
            this.tabScripting.Location = new System.Drawing.Point(4, 22);
            this.tabScripting.Name = "tabScripting";
            this.tabScripting.Size = new System.Drawing.Size(867, 407);
            this.tabScripting.TabIndex = 3;
            this.tabScripting.Text = "Scripting";
            this.tabScripting.UseVisualStyleBackColor = true;
            // 
            // lbl_ScriptStatus
            // 
            this.lbl_ScriptStatus.AutoSize = true;
            this.lbl_ScriptStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ScriptStatus.Location = new System.Drawing.Point(177, 9);
            this.lbl_ScriptStatus.Name = "lbl_ScriptStatus";
            this.lbl_ScriptStatus.Size = new System.Drawing.Size(43, 13);
            this.lbl_ScriptStatus.TabIndex = 5;
            this.lbl_ScriptStatus.Text = "Status";
            // 
            // btn_StopScript
            // 
            this.btn_StopScript.Location = new System.Drawing.Point(47, 91);
            this.btn_StopScript.Name = "btn_StopScript";
            this.btn_StopScript.Size = new System.Drawing.Size(89, 22);
            this.btn_StopScript.TabIndex = 4;
            this.btn_StopScript.Text = "Stop Script";
            this.btn_StopScript.UseVisualStyleBackColor = true;
            this.btn_StopScript.Click += new System.EventHandler(this.btn_StopScript_Click);
            // 
            // btn_StartScript
            // 
            this.btn_StartScript.Location = new System.Drawing.Point(47, 63);
            this.btn_StartScript.Name = "btn_StartScript";
            this.btn_StartScript.Size = new System.Drawing.Size(90, 22);
            this.btn_StartScript.TabIndex = 3;
            this.btn_StartScript.Text = "Run Script";
            this.btn_StartScript.UseVisualStyleBackColor = true;
            this.btn_StartScript.Click += new System.EventHandler(this.btn_StartScript_Click);
            // 
            // btn_DoStatements
            // 
            this.btn_DoStatements.Location = new System.Drawing.Point(15, 145);
            this.btn_DoStatements.Name = "btn_DoStatements";
            this.btn_DoStatements.Size = new System.Drawing.Size(126, 23);
            this.btn_DoStatements.TabIndex = 2;
            this.btn_DoStatements.Text = "Do Statements ->";
            this.btn_DoStatements.UseVisualStyleBackColor = true;
            this.btn_DoStatements.Click += new System.EventHandler(this.btn_DoStatements_Click);
            // 
            // btn_SetScriptSource
            // 
            this.btn_SetScriptSource.Location = new System.Drawing.Point(12, 34);
            this.btn_SetScriptSource.Name = "btn_SetScriptSource";
            this.btn_SetScriptSource.Size = new System.Drawing.Size(126, 23);
            this.btn_SetScriptSource.TabIndex = 1;
            this.btn_SetScriptSource.Text = "Set Script ->";
            this.btn_SetScriptSource.UseVisualStyleBackColor = true;
            this.btn_SetScriptSource.Click += new System.EventHandler(this.btn_SetScriptSource_Click);
            // 
            // rtb_Script
            // 
            this.rtb_Script.AcceptsTab = true;
            this.rtb_Script.Location = new System.Drawing.Point(147, 34);
            this.rtb_Script.Name = "rtb_Script";
            this.rtb_Script.Size = new System.Drawing.Size(699, 340);
            this.rtb_Script.TabIndex = 0;
            this.rtb_Script.Text = "";
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.rtb_EventInfo);
            this.tabEvents.Controls.Add(this.btn_GetEvent);
            this.tabEvents.Controls.Add(this.cbo_EventSelector);
            this.tabEvents.Location = new System.Drawing.Point(4, 22);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Size = new System.Drawing.Size(867, 407);
            this.tabEvents.TabIndex = 4;
            this.tabEvents.Text = "Events";
            this.tabEvents.UseVisualStyleBackColor = true;
            // 
            // rtb_EventInfo
            // 
            this.rtb_EventInfo.AcceptsTab = true;
            this.rtb_EventInfo.Location = new System.Drawing.Point(14, 43);
            this.rtb_EventInfo.Name = "rtb_EventInfo";
            this.rtb_EventInfo.Size = new System.Drawing.Size(838, 348);
            this.rtb_EventInfo.TabIndex = 2;
            this.rtb_EventInfo.Text = "";
            // 
            // btn_GetEvent
            // 
            this.btn_GetEvent.Location = new System.Drawing.Point(14, 16);
            this.btn_GetEvent.Name = "btn_GetEvent";
            this.btn_GetEvent.Size = new System.Drawing.Size(96, 21);
            this.btn_GetEvent.TabIndex = 1;
            this.btn_GetEvent.Text = "Get Event->";
            this.btn_GetEvent.UseVisualStyleBackColor = true;
            this.btn_GetEvent.Click += new System.EventHandler(this.btn_GetEvent_Click);
            // 
            // cbo_EventSelector
            // 
            this.cbo_EventSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_EventSelector.FormattingEnabled = true;
            this.cbo_EventSelector.Location = new System.Drawing.Point(116, 16);
            this.cbo_EventSelector.Name = "cbo_EventSelector";
            this.cbo_EventSelector.Size = new System.Drawing.Size(173, 21);
            this.cbo_EventSelector.TabIndex = 0;
            // 
            // tabWaveforms
            // 
            this.tabWaveforms.Controls.Add(this.btn_GetWaveform);
            this.tabWaveforms.Controls.Add(this.rtb_WaveformInfo);
            this.tabWaveforms.Controls.Add(this.txt_WaveformRefNum);
            this.tabWaveforms.Controls.Add(this.btn_GetWaveformInfo);
            this.tabWaveforms.Location = new System.Drawing.Point(4, 22);
            this.tabWaveforms.Name = "tabWaveforms";
            this.tabWaveforms.Size = new System.Drawing.Size(867, 407);
            this.tabWaveforms.TabIndex = 5;
            this.tabWaveforms.Text = "Waveforms";
            this.tabWaveforms.UseVisualStyleBackColor = true;
            // 
            // btn_GetWaveform
            // 
            this.btn_GetWaveform.Location = new System.Drawing.Point(19, 44);
            this.btn_GetWaveform.Name = "btn_GetWaveform";
            this.btn_GetWaveform.Size = new System.Drawing.Size(119, 25);
            this.btn_GetWaveform.TabIndex = 3;
            this.btn_GetWaveform.Text = "Get Waveform  ->";
            this.btn_GetWaveform.UseVisualStyleBackColor = true;
            this.btn_GetWaveform.Click += new System.EventHandler(this.btn_GetWaveform_Click);
            // 
            // rtb_WaveformInfo
            // 
            this.rtb_WaveformInfo.Location = new System.Drawing.Point(19, 75);
            this.rtb_WaveformInfo.Name = "rtb_WaveformInfo";
            this.rtb_WaveformInfo.Size = new System.Drawing.Size(833, 315);
            this.rtb_WaveformInfo.TabIndex = 2;
            this.rtb_WaveformInfo.Text = "";
            // 
            // txt_WaveformRefNum
            // 
            this.txt_WaveformRefNum.Location = new System.Drawing.Point(147, 17);
            this.txt_WaveformRefNum.Name = "txt_WaveformRefNum";
            this.txt_WaveformRefNum.Size = new System.Drawing.Size(62, 20);
            this.txt_WaveformRefNum.TabIndex = 1;
            this.txt_WaveformRefNum.Text = "1";
            this.txt_WaveformRefNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_GetWaveformInfo
            // 
            this.btn_GetWaveformInfo.Location = new System.Drawing.Point(19, 14);
            this.btn_GetWaveformInfo.Name = "btn_GetWaveformInfo";
            this.btn_GetWaveformInfo.Size = new System.Drawing.Size(119, 25);
            this.btn_GetWaveformInfo.TabIndex = 0;
            this.btn_GetWaveformInfo.Text = "Get Waveform Info ->";
            this.btn_GetWaveformInfo.UseVisualStyleBackColor = true;
            this.btn_GetWaveformInfo.Click += new System.EventHandler(this.btn_GetWaveformInfo_Click);
            // 
            // btn_Disconnect
            // 
            this.btn_Disconnect.Location = new System.Drawing.Point(338, 3);
            this.btn_Disconnect.Name = "btn_Disconnect";
            this.btn_Disconnect.Size = new System.Drawing.Size(83, 24);
            this.btn_Disconnect.TabIndex = 11;
            this.btn_Disconnect.Text = "Disconnect";
            this.btn_Disconnect.UseVisualStyleBackColor = true;
            this.btn_Disconnect.Click += new System.EventHandler(this.btn_Disconnect_Click);
            // 
            // btn_Connect
            // 
            this.btn_Connect.Location = new System.Drawing.Point(249, 3);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(83, 24);
            this.btn_Connect.TabIndex = 10;
            this.btn_Connect.Text = "Connect";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // txt_Port
            // 
            this.txt_Port.Location = new System.Drawing.Point(196, 6);
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.Size = new System.Drawing.Size(47, 20);
            this.txt_Port.TabIndex = 12;
            this.txt_Port.Text = "5000";
            this.txt_Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "TRSSIM IP";
            // 
            // txt_ServerIP
            // 
            this.txt_ServerIP.Location = new System.Drawing.Point(88, 6);
            this.txt_ServerIP.Name = "txt_ServerIP";
            this.txt_ServerIP.Size = new System.Drawing.Size(66, 20);
            this.txt_ServerIP.TabIndex = 10;
            this.txt_ServerIP.Text = "127.0.01";
            this.txt_ServerIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(160, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Port";
            // 
            // timer_Update
            // 
            this.timer_Update.Enabled = true;
            this.timer_Update.Interval = 1000;
            this.timer_Update.Tick += new System.EventHandler(this.timer_Update_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 478);
            this.Controls.Add(this.btn_Disconnect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_Connect);
            this.Controls.Add(this.txt_Port);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_ServerIP);
            this.Controls.Add(this.MainTab);
            this.Name = "MainForm";
            this.Text = "TRSSIM Remote Control C# Example";
            this.MainTab.ResumeLayout(false);
            this.tabLogs.ResumeLayout(false);
            this.tabLogs.PerformLayout();
            this.tabDevices.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabScripting.ResumeLayout(false);
            this.tabScripting.PerformLayout();
            this.tabEvents.ResumeLayout(false);
            this.tabWaveforms.ResumeLayout(false);
            this.tabWaveforms.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl MainTab;
        private System.Windows.Forms.TabPage tabLogs;
        private System.Windows.Forms.Button btn_Disconnect;
        private System.Windows.Forms.Button btn_Connect;
        private System.Windows.Forms.TextBox txt_Port;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_ServerIP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl LogTab;
        private System.Windows.Forms.TextBox txt_LogFilter;
        private System.Windows.Forms.Button btn_GetLog;
        private System.Windows.Forms.TabPage tabDevices;
        private System.Windows.Forms.RichTextBox rtb_DeviceInfo;
        private System.Windows.Forms.Button btn_GetDevices;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Button btn_ShutDown;
        private System.Windows.Forms.Button btn_Reset;
        private System.Windows.Forms.Button btn_OpenFile;
        private System.Windows.Forms.TextBox txt_OpenPath;
        private System.Windows.Forms.TabPage tabScripting;
        private System.Windows.Forms.Button btn_SetScriptSource;
        private System.Windows.Forms.RichTextBox rtb_Script;
        private System.Windows.Forms.Button btn_DoStatements;
        private System.Windows.Forms.Button btn_StopScript;
        private System.Windows.Forms.Button btn_StartScript;
        private System.Windows.Forms.Timer timer_Update;
        private System.Windows.Forms.Label lbl_ScriptStatus;
        private System.Windows.Forms.TabPage tabEvents;
        private System.Windows.Forms.ComboBox cbo_EventSelector;
        private System.Windows.Forms.RichTextBox rtb_EventInfo;
        private System.Windows.Forms.Button btn_GetEvent;
        private System.Windows.Forms.TabPage tabWaveforms;
        private System.Windows.Forms.RichTextBox rtb_WaveformInfo;
        private System.Windows.Forms.TextBox txt_WaveformRefNum;
        private System.Windows.Forms.Button btn_GetWaveformInfo;
        private System.Windows.Forms.Button btn_GetWaveform;
    }
}
