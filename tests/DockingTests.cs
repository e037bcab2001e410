using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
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
        /// Lays out panes as FrmMain.LoadDockFormLayout does: two documents, a pane at the bottom
        /// split by a second one, and a pane on the left; drags the side panes' splitters.
        /// </summary>
        [Fact]
        public void SidePanesShowAndTabClickSwitchesActiveDocument()
        {
            using (Form form = new Form { ClientSize = new Size(800, 600), IsMdiContainer = true })
            {
                DockPanel panel = new DockPanel { Dock = DockStyle.Fill, Theme = new CDockTheme(new DockPanelSkin()) };
                form.Controls.Add(panel);
                form.Show();
                DockContent plan = new DockContent { Text = "Plan" }, section = new DockContent { Text = "Section" };
                DockContent freq = new DockContent(), spl = new DockContent(), props = new DockContent();
                plan.Show(panel, DockState.Document);
                section.Show(panel, DockState.Document);
                freq.Show(panel, DockState.DockBottom);
                spl.Show(freq.Pane, DockAlignment.Right, 0.5);
                props.Show(panel, DockState.DockLeft);
                Application.DoEvents();

                foreach (DockContent side in new[] { freq, spl, props })
                {
                    Rectangle bounds = panel.RectangleToClient(side.Pane.RectangleToScreen(side.Pane.ClientRectangle));
                    Assert.False(bounds.IsEmpty);
                    Assert.Same(side.Pane.DockWindow, panel.GetChildAtPoint(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2)));
                }

                // The dock windows' splitters drag: the left pane widens by the distance dragged,
                // the bottom one grows when dragged up, and a drag past the panel stops short of it.
                foreach (var drag in new[] { Tuple.Create(props, 100, 0, 100), Tuple.Create(freq, 0, -50, 50), Tuple.Create(props, -2000, 0, 0) })
                {
                    DockWindow window = drag.Item1.Pane.DockWindow;
                    Control splitter = window.Controls.OfType<SplitterBase>().Single();
                    Size before = window.Size;
                    Gui.Invoke(splitter, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                    Gui.Invoke(splitter, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1 + drag.Item2, 1 + drag.Item3, 0));
                    if (drag.Item4 != 0)
                        Assert.Equal(drag.Item4, window.Width - before.Width + window.Height - before.Height);
                    else
                        Assert.InRange(window.Width, 20, 30);
                }

                Assert.Same(section, panel.ActiveDocument);
                Control strip = plan.Pane.TabStripControl;
                Cursor.Position = strip.PointToScreen(new Point(4, strip.Height / 2));
                strip.GetType().GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 4, strip.Height / 2, 0) });
                Assert.Same(plan, panel.ActiveDocument);
            }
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
