using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The network jobs' exchange with the boxes, against the lispeakers stand-in that build.sh
    /// copies next to the tests; build.sh also preloads libptyioctl.so so that Mono opens its pty.
    /// </summary>
    public class SerialTests
    {
        [Fact]
        public void WrittenDelaysReadBackFromTheBox()
        {
            string port = Path.Combine(Path.GetTempPath(), "ttyLiAr" + Process.GetCurrentProcess().Id);
            FrmMain oldMain = Program.mainform;
            Process speakers = Process.Start(new ProcessStartInfo("./lispeakers", port + " 2 3") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                for (int i = 0; i < 50 && !File.Exists(port); i++)
                    Thread.Sleep(100);
                // Open enables the two DSP buttons of the properties panel; nothing else of the
                // forms is used, so only those are built.
                FrmProperties props = (FrmProperties)FormatterServices.GetUninitializedObject(typeof(FrmProperties));
                props.btnDSP_Check = new Button();
                props.btnDSP_Identify = new Button();
                Program.mainform = (FrmMain)FormatterServices.GetUninitializedObject(typeof(FrmMain));
                Program.mainform.frmProperties = props;
                GC.SuppressFinalize(props);
                GC.SuppressFinalize(Program.mainform);

                CComm comm = new CComm();
                comm.dsp_settings.Add(new DSPSettings(1, 2));
                comm.dsp_settings.Add(new DSPSettings(2, 3));
                comm.dsp_settings[1].delay[2] = 70000;
                comm.dsp_settings[1].index_filter[2] = 5;
                Assert.Equal(0, comm.Open(port));
                // The reader thread creates the reply handles; a user's click comes later than this.
                Thread.Sleep(500);
                try
                {
                    Assert.Equal(0, comm.CmdIdentifyLoudspeaker());
                    Assert.Equal(2, comm.nBoxes);
                    Assert.Equal(0, comm.CmdCheckLoudspeaker());
                    Assert.Equal(new byte[] { 1, 2 }, comm.rollCall.ToArray());
                    Assert.Equal(0, comm.CmdWriteFilter(2));
                    DSPDataRead read = new DSPDataRead();
                    Assert.Equal(0, comm.CmdReadFilter(2, read));
                    Assert.Equal(comm.dsp_settings[1].delay, read.settings.delay);
                    Assert.Equal(comm.dsp_settings[1].index_filter, read.settings.index_filter);
                }
                finally
                {
                    comm.Close();
                }
            }
            finally
            {
                speakers.Kill();
                speakers.WaitForExit();
                File.Delete(port);
                Program.mainform = oldMain;
            }
        }
    }
}
