using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The Network tab's jobs and the global EQ, in the running program against the lispeakers
    /// stand-in (two boxes of two channels, like two MAIN cabinets of the sample model). build.sh
    /// copies the stand-in next to the tests and preloads libptyioctl.so so that Mono opens its pty.
    /// </summary>
    public class NetworkJobsTests
    {
        /// <summary>
        /// The stand-in's port link, the requests it logged, and the running program's panels.
        /// </summary>
        private class Session
        {
            public string Port;
            public List<string> Log = new List<string>();
            public FrmMain Main;
            public FrmProperties Props;

            /// <summary>
            /// Runs action and returns the requests the boxes received meanwhile, as "op N address A".
            /// </summary>
            public List<string> Sent(Action action)
            {
                // The stand-in's log reaches this process a little after its replies.
                Thread.Sleep(300);
                lock (Log) Log.Clear();
                action();
                Thread.Sleep(300);
                lock (Log) return Log.Select(l => l.Substring(8, l.IndexOf(',') - 8)).ToList();
            }

            /// <summary>
            /// Runs a button's handler, answering its message boxes with reply; returns their texts.
            /// </summary>
            public List<string> Click(string handler, DialogResult reply = DialogResult.OK)
            {
                return Gui.Modal(() => Gui.Invoke(Props, handler, null, EventArgs.Empty), reply);
            }

            /// <summary>
            /// Whether the properties panel's control of that name is enabled.
            /// </summary>
            public bool On(string name)
            {
                return Gui.Field<Control>(Props, name).Enabled;
            }

            /// <summary>
            /// What box address holds now, read back with GETFILTER.
            /// </summary>
            public DSPDataRead Box(byte address)
            {
                DSPDataRead data = new DSPDataRead();
                Assert.Equal(0, Program.ComObj.CmdReadFilter(address, data));
                return data;
            }
        }

        /// <summary>
        /// Starts the stand-in on a link of its own and the program, makes a project with one
        /// system of two MAIN boxes, chooses the link in Settings > COMM settings, and runs
        /// scenario.
        /// </summary>
        private static void Run(Action<Session> scenario)
        {
            Session s = new Session();
            s.Port = Path.Combine(Path.GetTempPath(), "ttyLiArNet" + Process.GetCurrentProcess().Id);
            Process speakers = new Process();
            speakers.StartInfo = new ProcessStartInfo("./lispeakers", s.Port + " 2 2") { UseShellExecute = false, RedirectStandardOutput = true };
            speakers.OutputDataReceived += (o, e) => { if (e.Data != null && e.Data.StartsWith("request")) lock (s.Log) s.Log.Add(e.Data); };
            speakers.Start();
            speakers.BeginOutputReadLine();
            try
            {
                for (int i = 0; i < 50 && !File.Exists(s.Port); i++)
                    Thread.Sleep(100);
                List<string> unanswered = Gui.RunProgram(main =>
                {
                    s.Main = main;
                    Gui.NewProject(main, Path.GetTempPath());
                    Gui.Invoke(main, "TopTSP_Btn_Add_Click", null, EventArgs.Empty);
                    s.Props = main.frmProperties;
                    for (int i = 0; i < 2; i++)
                        Gui.Invoke(s.Props, "btnSysElemAdd_Click", null, EventArgs.Empty);
                    Program.SysComPorts = new[] { s.Port };
                    Gui.Modal(() => Gui.Invoke(main, "itm_Main_COMMsettings_Click", null, EventArgs.Empty), DialogResult.OK, form =>
                    {
                        Gui.Field<ComboBox>(form, "cmbPort").SelectedItem = s.Port;
                        Gui.Field<Button>(form, "btnOk").PerformClick();
                    });
                    scenario(s);
                });
                Assert.Empty(unanswered);
            }
            finally
            {
                speakers.Kill();
                speakers.WaitForExit();
                File.Delete(s.Port);
            }
        }

        /// <summary>
        /// Connect and Identify, as the scenarios after Connect start.
        /// </summary>
        private static void ConnectAndIdentify(Session s)
        {
            Assert.Empty(s.Click("btnConnect_Click"));
            // The reader thread makes its reply handles at start; a user's next click comes later.
            Thread.Sleep(500);
            Assert.Equal(new[] { "2 boxes found" }, s.Click("btnDSP_Identify_Click"));
        }

        /// <summary>
        /// Settings the project sends: per-source delays (as digital pointing leaves them), the
        /// first box at -3 dB with its sources at 2 and 3 degrees on a ground-stacked array, and a
        /// global EQ band. Returns the system.
        /// </summary>
        private static CLASystem ChangeSettings()
        {
            CLASystem system = Program.GetCurrentSystem();
            Program.project.SelectFrame("GROUNDSTACK", ref system);
            system.delay_src.AddRange(Delays);
            system.boxes[0].gain = 4;
            system.boxes[0].sourceangles = new[] { 3, 4 };
            Program.project.globalEQ.filter[2].enable = true;
            Program.project.globalEQ.filter[2].idx_gain = 6;
            return system;
        }

        private static readonly float[] Delays = { 0.001f, 0.0021f, 0.0005f, 0.003f };

        /// <summary>
        /// What a write sends: delays, gains and preset, global EQ and angles, to each box in turn.
        /// </summary>
        private static readonly string[] Writes = { "op 3 address 1", "op 7 address 1", "op 9 address 1", "op 8 address 1",
                                                    "op 3 address 2", "op 7 address 2", "op 9 address 2", "op 8 address 2" };

        /// <summary>
        /// What Check settings and Download read: each box's settings.
        /// </summary>
        private static readonly string[] Reads = { "op 4 address 1", "op 4 address 2" };

        /// <summary>
        /// Toolbar Run on the system's sectional view, made the active document as a click on its
        /// tab makes it (the strip does so inside the panel's layout suspension); returns its map.
        /// </summary>
        private static float[] RunSection(Session s)
        {
            FrmSectionalView section = s.Main.frmSectionalView[0];
            section.DockPanel.SuspendLayout(true);
            section.Pane.ActiveContent = section;
            section.DockPanel.ResumeLayout(true, true);
            Assert.Same(section, section.DockPanel.ActiveDocument);
            Gui.Invoke(s.Main, "TopTSP_Btn_Run_Click", null, EventArgs.Empty);
            return (float[])section.GetpData().Clone();
        }

        [Fact]
        public void ConnectRefusesNoPortAndAPortThatDoesNotOpenAndDisconnects()
        {
            Run(s =>
            {
                FrmProperties p = s.Props;
                // Without a port it asks for one; a port that does not open is refused with a
                // message; the chosen port connects.
                string chosen = Program.CurrComPort;
                Assert.Equal(s.Port, chosen);
                Program.CurrComPort = "";
                Assert.Equal(new[] { "Select a COM port" }, s.Click("btnConnect_Click"));
                Assert.False(Program.ComObj.GetPortStatus());
                Program.CurrComPort = s.Port + "-gone";
                Assert.Equal(new[] { "Error opening " + s.Port + "-gone" }, s.Click("btnConnect_Click"));
                Assert.False(Program.ComObj.GetPortStatus());
                Program.CurrComPort = chosen;
                Assert.Empty(s.Click("btnConnect_Click"));
                Assert.True(Program.ComObj.GetPortStatus());
                Assert.Equal(s.Port + ": Connected", Gui.Field<TextBox>(p, "txtPortStatus").Text);
                Assert.True(s.On("btnDSP_Identify"));
                Assert.False(s.On("btnDSP_Write"));
                Thread.Sleep(500);

                Assert.Empty(s.Click("btnConnect_Click"));
                Assert.False(Program.ComObj.GetPortStatus());
                Assert.Equal(s.Port + ": Disconnected", Gui.Field<TextBox>(p, "txtPortStatus").Text);
                Assert.False(s.On("btnDSP_Identify"));
            });
        }

        [Fact]
        public void IdentifyAddressesTheBoxesAndCheckOpensTheArrayButtonsWhenAllAreFound()
        {
            Run(s =>
            {
                FrmProperties p = s.Props;
                Assert.Empty(s.Click("btnConnect_Click"));
                Thread.Sleep(500);
                List<string> texts = null;
                Assert.Equal(new[] { "op 1 address 1" }, s.Sent(() => texts = s.Click("btnDSP_Identify_Click")));
                Assert.Equal(new[] { "2 boxes found" }, texts);
                Assert.True(Program.ComObj.network_checked && Program.ComObj.bAllBoxes);
                Assert.Equal(new[] { "1", "2" }, p.network.ctrlElements.Select(r => r.txtAddress.Text));
                Assert.Equal(new[] { "op 2 address 0" }, s.Sent(() => texts = s.Click("btnDSP_Check_Click")));
                Assert.Equal(new[] { "2 boxes found" }, texts);
                Assert.Equal(new byte[] { 1, 2 }, Program.ComObj.rollCall);
                Assert.True(s.On("btnDSP_Download") && s.On("btnDSP_WriteArray"));

                // With fewer boxes on the network than in the project they are found, but the
                // array-wide buttons stay closed.
                Gui.Invoke(p, "btnSysElemAdd_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "2 boxes found" }, s.Click("btnDSP_Check_Click"));
                Assert.False(Program.ComObj.bAllBoxes);
                Assert.True(s.On("btnDSP_Read"));
                Assert.False(s.On("btnDSP_Download") || s.On("btnDSP_WriteArray") || s.On("btnDSP_ReadArray"));
            });
        }

        [Fact]
        public void MuteFromARowAndMuteAllReachTheBoxesAndTheSimulation()
        {
            Run(s =>
            {
                FrmProperties p = s.Props;
                List<CLASystemBox> boxes = Program.GetCurrentSystem().boxes;

                // Offline, Mute ALL mutes the project's boxes and sends nothing.
                p.SelectTab("Network");
                CheckBox muteAll = Gui.Field<CheckBox>(p, "chkMuteAll");
                Assert.Empty(s.Sent(() => muteAll.Checked = true));
                Assert.True(boxes.All(b => b.mute));
                muteAll.Checked = false;

                ConnectAndIdentify(s);
                float[] both = RunSection(s);
                Assert.Equal(new[] { "op 5 address 1" }, s.Sent(() => p.network.ctrlElements[0].chkMute.Checked = true));
                Assert.True(boxes[0].mute && !boxes[1].mute);
                // One of the two boxes muted: the map loses about half its sound energy (3 dB,
                // less where the two interfered).
                Func<float[], double> energy = m => 10 * Math.Log10(m.Average(l => Math.Pow(10, l / 10.0)));
                Assert.InRange(energy(both) - energy(RunSection(s)), 1.5, 4.5);

                Assert.Equal(new[] { "op 5 address 1", "op 5 address 2" }, s.Sent(() => muteAll.Checked = true));
                Assert.True(boxes.All(b => b.mute));
                Assert.Equal(new[] { "op 6 address 1", "op 6 address 2" }, s.Sent(() => muteAll.Checked = false));
                Assert.True(boxes.All(b => !b.mute));
            });
        }

        [Fact]
        public void ARowsGainGoesToItsBox()
        {
            Run(s =>
            {
                // Each box's row is as wide as the Frame row (its constants give 314 to the
                // Frame's 312), its gain and mute under their headers.
                s.Props.SelectTab("Network");
                int frame = Gui.Field<Label>(s.Props.network, "ctrlFrame").Width;
                foreach (UCNetworkElement r in s.Props.network.ctrlElements)
                {
                    Assert.InRange(r.Width, frame, frame + 2);
                    foreach (var column in new[] { Tuple.Create("lblGain", (Control)r.cmbGain), Tuple.Create("lblMute", (Control)r.chkMute) })
                    {
                        Control header = Gui.Field<Control>(s.Props, column.Item1);
                        int centre = header.PointToScreen(Point.Empty).X + header.Width / 2;
                        int left = column.Item2.PointToScreen(Point.Empty).X;
                        Assert.InRange(centre, left, left + column.Item2.Width);
                    }
                }
                ConnectAndIdentify(s);
                UCNetworkElement row = s.Props.network.ctrlElements[0];
                // -3 dB, the 4th of the model's gains; the rebuilt row still shows it.
                Assert.Equal(new[] { "op 7 address 1" }, s.Sent(() => row.cmbGain.SelectedIndex = 3));
                Assert.Equal(4, Program.GetCurrentSystem().boxes[0].gain);
                Assert.Equal(3, s.Box(1).total_gain);
                s.Click("btnDSP_Check_Click");
                Assert.Equal("-3", s.Props.network.ctrlElements[0].cmbGain.Text);
            });
        }

        [Fact]
        public void WriteAndWriteArraySendEachBoxItsSettings()
        {
            Run(s =>
            {
                ConnectAndIdentify(s);
                ChangeSettings();
                List<string> texts = null;
                Assert.Equal(Writes, s.Sent(() => texts = s.Click("btnDSP_Write_Click")));
                Assert.Equal(new[] { "Write completed" }, texts);
                Assert.Equal(3, s.Box(1).total_gain);
                Assert.Equal(Writes, s.Sent(() => texts = s.Click("btnDSP_WriteArray_Click")));
                Assert.Equal(new[] { "Write completed" }, texts);
            });
        }

        [Fact]
        public void CheckAndReadArrayFindTheBoxesAsWritten()
        {
            Run(s =>
            {
                ConnectAndIdentify(s);
                ChangeSettings();
                Assert.Equal(new[] { "Check failed. DSP needs to be updated" }, s.Click("btnDSP_Read_Click"));
                s.Click("btnDSP_Write_Click");
                List<string> texts = null;
                Assert.Equal(Reads, s.Sent(() => texts = s.Click("btnDSP_Read_Click")));
                Assert.Equal(new[] { "Current settings verified" }, texts);
                Assert.Equal(Reads, s.Sent(() => texts = s.Click("btnDSP_ReadArray_Click")));
                Assert.Equal(new[] { "Current settings verified" }, texts);

                // A box's reply that comes after its request gave up (here to one sent past the
                // program) does not stand for the next request's.
                Gui.Field<SerialPort>(Program.ComObj, "sport").Write(new byte[] { 0x55, 7, 2, 4, 0, 0, 0, 13, 0xAA }, 0, 9);
                Thread.Sleep(300);
                Assert.Equal(new[] { "Current settings verified" }, s.Click("btnDSP_Read_Click"));
            });
        }

        [Fact]
        public void DownloadBringsTheBoxesSettingsBackIntoTheProject()
        {
            Run(s =>
            {
                ConnectAndIdentify(s);
                CLASystem system = ChangeSettings();
                // The second cabinet delayed 1.5 ms from its row: Write adds it to its sources'.
                Gui.Field<ComboBox>(s.Props.system.ctrlElements[1], "cmbDelay").SelectedIndex = 3;
                s.Click("btnDSP_Write_Click");
                uint[] written = s.Box(2).settings.delay;

                // After the project changed, the boxes' settings come back into it: the sources'
                // delays to the nearest eighth of a sample at 48 kHz, less their cabinet's delay.
                system.delay_src.Clear();
                system.boxes[0].gain = 1;
                system.boxes[0].sourceangles = new[] { 1, 1 };
                Program.project.globalEQ.filter[2].idx_gain = 30;
                Assert.Equal(new[] { "Check failed. DSP needs to be updated" }, s.Click("btnDSP_Read_Click"));
                List<string> texts = null;
                Assert.Equal(Reads, s.Sent(() => texts = s.Click("btnDSP_Download_Click")));
                Assert.Equal(new[] { "Current settings will be overwritten.\nContinue?", "Download successfully terminated." }, texts);
                system = Program.GetCurrentSystem();
                Assert.Equal(4, system.boxes[0].gain);
                Assert.Equal(new[] { 3, 4 }, system.boxes[0].sourceangles);
                Assert.Equal(6, Program.project.globalEQ.filter[2].idx_gain);
                Assert.Equal(Delays.Length, system.delay_src.Count);
                for (int i = 0; i < Delays.Length; i++)
                    Assert.InRange(system.delay_src[i] - Delays[i], -0.6f / 8 / 48000, 0.6f / 8 / 48000);
                Assert.Equal(new[] { "Current settings verified" }, s.Click("btnDSP_Read_Click"));

                // A second Write sends the same delays as the first.
                s.Click("btnDSP_Write_Click");
                Assert.Equal(written, s.Box(2).settings.delay);
            });
        }

        [Fact]
        public void ResetReturnsTheBoxesToTheirDefaults()
        {
            Run(s =>
            {
                ConnectAndIdentify(s);
                ChangeSettings();
                s.Click("btnDSP_Write_Click");
                List<string> texts = null;
                Assert.Equal(new[] { "op 15 address 1" }, s.Sent(() => texts = s.Click("btnDSP_Reset_Click")));
                Assert.Equal(new[] { "Reset completed" }, texts);
                Assert.False(Program.ComObj.network_checked);
                Assert.False(s.On("btnDSP_Read"));
                Assert.Equal(0, s.Box(1).total_gain);
                Assert.Equal(new uint[] { 0, 0 }, s.Box(2).settings.delay);
            });
        }

        [Fact]
        public void GlobalEqualization()
        {
            Run(s =>
            {
                FrmGlobalEQ eq = s.Main.frmGlobalEQ;
                Gui.Invoke(s.Props, "btnGlobalEQ_Click", null, EventArgs.Empty);
                Assert.True(eq.Visible);
                CheckBox onOff = Gui.Field<CheckBox>(eq, "chkEqOnOff");
                Assert.False(onOff.Enabled);
                ConnectAndIdentify(s);
                Assert.True(onOff.Enabled);

                // Fields follow the band's type: frequency always, gain for shelving and
                // parametric, Q for parametric only. While equalization is off nothing is sent.
                Func<string, Control> f = name => Gui.Field<Control>(eq, name);
                Assert.Empty(s.Sent(() =>
                {
                    Gui.Field<CheckBox>(eq, "chkEnable1").Checked = true;
                    Gui.Field<CheckBox>(eq, "chkEnable2").Checked = true;
                    Gui.Field<CheckBox>(eq, "chkEnable3").Checked = true;
                    Gui.Field<ComboBox>(eq, "cmbGain3").SelectedIndex = 0;
                }));
                Assert.True(f("cmbFreq1").Enabled && !f("cmbGain1").Enabled && !f("cmbQ1").Enabled);
                Assert.True(f("cmbGain2").Enabled && !f("cmbQ2").Enabled);
                Assert.True(f("cmbGain3").Enabled && f("cmbQ3").Enabled);
                Gui.Field<ComboBox>(eq, "cmbFilter3").SelectedIndex = 1;
                Assert.False(f("cmbQ3").Enabled);
                Gui.Field<ComboBox>(eq, "cmbFilter3").SelectedIndex = 2;
                Assert.False(f("cmbFilter4").Enabled || f("cmbFreq4").Enabled);
                Assert.Equal(new[] { true, true, true, false, false }, Program.project.globalEQ.filter.Select(b => b.enable));
                Assert.Equal(0, Program.project.globalEQ.filter[2].idx_gain);

                float[] off = RunSection(s);

                // Equalization ON writes the EQ to both boxes; each band edit then does too.
                Assert.Equal(new[] { "op 9 address 1", "op 9 address 2" }, s.Sent(() => onOff.Checked = true));
                Assert.Equal(new byte[] { 1, 2, 34, 0, 13 }, s.Box(2).eq_params.Skip(10).Take(5));
                Assert.Equal(new[] { "op 9 address 1", "op 9 address 2" }, s.Sent(() => Gui.Field<ComboBox>(eq, "cmbQ3").SelectedIndex = 10));
                Assert.Equal(10, s.Box(1).eq_params[14]);

                // The sectional Run follows: +12 dB around 1 kHz raises the 1 kHz map.
                float[] on = RunSection(s);
                Assert.Equal(off.Length, on.Length);
                Assert.InRange(on.Zip(off, (a, b) => a - b).Average(), 3f, 12f);

                // OFF writes the bypassed EQ and the Run is back to the flat one.
                Assert.Equal(new[] { "op 9 address 1", "op 9 address 2" }, s.Sent(() => onOff.Checked = false));
                Assert.Equal(off, RunSection(s));

                Gui.Invoke(eq, "btnClose_Click", null, EventArgs.Empty);
                Assert.False(eq.Visible);
            });
        }
    }
}
