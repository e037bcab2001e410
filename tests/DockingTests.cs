using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The main window's docking theme under Mono (needs a display) and the forms' resources.
    /// </summary>
    public class DockingTests
    {
        /// <summary>
        /// The program's side panes after File > New: their dock windows' splitters drag. The
        /// Properties pane widens by the distance dragged, the bottom panes grow when dragged up,
        /// and a drag past the panel stops short of it.
        /// </summary>
        [Fact]
        public void SidePaneSplittersDragWithinThePanel()
        {
            Assert.Empty(Gui.RunProgram(main =>
            {
                Gui.NewProject(main, Path.GetTempPath());
                DockWindow left = main.frmProperties.Pane.DockWindow, bottom = main.frmFreqResp.Pane.DockWindow;
                foreach (var drag in new[] { Tuple.Create(left, 100, 0, 100), Tuple.Create(bottom, 0, -50, 50), Tuple.Create(left, -2000, 0, 0) })
                {
                    DockWindow window = drag.Item1;
                    Control splitter = window.Controls.OfType<SplitterBase>().Single();
                    Size before = window.Size;
                    Gui.Invoke(splitter, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                    Gui.Invoke(splitter, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1 + drag.Item2, 1 + drag.Item3, 0));
                    if (drag.Item4 != 0)
                        Assert.Equal(drag.Item4, window.Width - before.Width + window.Height - before.Height);
                    else
                        Assert.InRange(window.Width, 20, 30);
                }
            }));
        }

        [Fact]
        public void FormResourcesLoad()
        {
            foreach (Type form in new[] { typeof(FrmMain), typeof(FrmFreqResp), typeof(FrmPlanView), typeof(FrmProperties), typeof(FrmSectionalView), typeof(FrmSPLAudience) })
                Assert.IsType<Icon>(new ComponentResourceManager(form).GetObject("$this.Icon"));
            ComponentResourceManager main = new ComponentResourceManager(typeof(FrmMain));
            foreach (string label in new[] { "TopTSP_Lbl_Frequency", "TopTSP_Lbl_Bandwidth", "TopTSP_Lbl_Level" })
                Assert.NotNull(main.GetObject(label + ".Image") as Image);
            foreach (Bitmap image in new[] { Properties.Resources.addsys, Properties.Resources.audience, Properties.Resources.delsys, Properties.Resources.splash, Properties.Resources.start })
                Assert.NotNull(image);
            Assert.Equal(new Size(450, 250), Properties.Resources.splash.Size);
        }
    }
}
