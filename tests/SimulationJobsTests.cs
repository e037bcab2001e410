using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// Audience areas, the legend, the frequency-response markers and the SPL runs (plan and
    /// sectional view), with a project of the sample model holding one flown system of three
    /// MAIN cabinets and one audience area, all made through the program's own handlers.
    /// </summary>
    public class SimulationJobsTests
    {
        /// <summary>File > New, toolbar Add, three cabinets, Audience tab "add audience area".</summary>
        static void Setup(FrmMain main)
        {
            Gui.NewProject(main, Path.GetTempPath());
            Gui.Invoke(main, "TopTSP_Btn_Add_Click", null, EventArgs.Empty);
            for (int i = 0; i < 3; i++) Gui.Invoke(main.frmProperties, "btnSysElemAdd_Click", null, EventArgs.Empty);
            Gui.Invoke(main.frmProperties, "btnAddAudienceArea_Click", null, EventArgs.Empty);
        }

        static UCAudienceArea Area(FrmMain main, int i)
        {
            return main.frmProperties.audiences.ctrlAreas[i];
        }

        /// <summary>Types text into a field of an area and leaves it.</summary>
        static void Type(UCAudienceArea area, string box, string text)
        {
            TextBox txt = Gui.Field<TextBox>(area, box);
            txt.Text = text;
            Gui.Invoke(area, "textbox_Validating", txt, new CancelEventArgs());
        }

        /// <summary>Clicks a view's tab, then Run on the toolbar.</summary>
        static void Run(FrmMain main, DockContent view)
        {
            Control strip = view.Pane.TabStripControl;
            MethodInfo hit = strip.GetType().GetMethod("HitTest", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Point) }, null);
            int x = 0;
            while ((int)hit.Invoke(strip, new object[] { new Point(x, strip.Height / 2) }) != view.Pane.DisplayingContents.IndexOf(view)) x += 4;
            Cursor.Position = strip.PointToScreen(new Point(x, strip.Height / 2));
            strip.GetType().GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, strip.Height / 2, 0) });
            Assert.Same(view, Gui.Field<DockPanel>(main, "dockPanelMain").ActiveDocument);
            Gui.Invoke(main, "TopTSP_Btn_Run_Click", null, EventArgs.Empty);
        }

        /// <summary>Moves the mouse over (x, y) metres of a view (button as given); returns the status read-out.</summary>
        static string Hover(FrmMain main, Form view, float x, float y, MouseButtons button = MouseButtons.None)
        {
            Point p = (Point)Gui.Invoke(view, "RealToScreen", new CLAPoint2D(x, y));
            Gui.Invoke(view, view is FrmPlanView ? "FrmPlanView_MouseMove" : "FrmSectionalView_MouseMove", view, new MouseEventArgs(button, 0, p.X, p.Y, 0));
            return Gui.Field<ToolStripStatusLabel>(main, "sts_lbl_XYSPL").Text;
        }

        /// <summary>The SPL in dB of a read-out ("..., SPL = 112.34 dB").</summary>
        static double Spl(string readout)
        {
            string s = readout.Substring(readout.IndexOf("SPL = ") + 6).Replace(" dB", "");
            return double.Parse(s, NumberStyles.Float, CultureInfo.CurrentCulture);
        }

        [Fact]
        public void AudienceAreasAreAddedEditedRefusedOutsideTheLimitsAndRemoved()
        {
            Gui.RunProgram(main =>
            {
                Setup(main);
                Gui.Invoke(main.frmProperties, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "audience1", "audience2" }, Program.project.areas.Select(a => a.name));
                Assert.Equal(2, Gui.Field<ToolStripComboBox>(main, "TopTSP_Cmb_Area").Items.Count);

                Type(Area(main, 0), "txt_Z1", "4");
                Assert.Equal(4f, Program.project.areas[0].z1);
                // The project reaches x = 60 m: a 100 m long area is refused and the field restored.
                Assert.Equal(new[] { "Audience exceeded project target area." }, Gui.Modal(() => Type(Area(main, 0), "txt_Lx", "100")));
                Assert.Equal(50f, Program.project.areas[0].Lx);
                Assert.Equal("50.00", Gui.Field<TextBox>(Area(main, 0), "txt_Lx").Text);
                // Not a number: the parse error is shown and the field restored.
                Assert.Single(Gui.Modal(() => Type(Area(main, 0), "txt_X0", "abc")));
                Assert.Equal("0.00", Gui.Field<TextBox>(Area(main, 0), "txt_X0").Text);

                // Colour: the colour dialog answered with magenta.
                Gui.Modal(() => Gui.Invoke(Area(main, 1), "btnColor_Click", null, EventArgs.Empty), DialogResult.OK, form =>
                {
                    ColorDialog dialog = (ColorDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    dialog.Color = Color.Magenta;
                    form.DialogResult = DialogResult.OK;
                });
                Assert.Equal(Color.Magenta.ToArgb(), Program.project.areas[1].color.ToArgb());

                Gui.Invoke(Area(main, 0), "btnRemoveArea_Click", null, EventArgs.Empty);
                Assert.Equal("audience2", Program.project.areas.Single().name);
                Assert.Single(main.frmProperties.audiences.ctrlAreas);
            });
        }

        [Fact]
        public void TheQuestionMarkOpensTheLegend()
        {
            Gui.RunProgram(main =>
            {
                Setup(main);
                string shown = null;
                Gui.Modal(() => Gui.Invoke(main.frmProperties, "btnLegend_Click", null, EventArgs.Empty), DialogResult.OK,
                    form => { shown = form.GetType().Name; Gui.Field<Button>(form, "btnClose").PerformClick(); });
                Assert.Equal("FrmLegend", shown);
            });
        }

        [Fact]
        public void DraggingAMarkerPutsItOnTheListenersLineAndRedrawsTheFrequencyResponse()
        {
            Gui.RunProgram(main =>
            {
                Setup(main);
                FrmSectionalView section = main.frmSectionalView[0];
                Run(main, section);
                CLAMark mark = Program.project.systems[0].marks[0];
                // The marker is shown on the area's line at ear height (1.7 m above the floor at x = 0).
                CElement marker = Gui.Field<System.Collections.Generic.List<CElement>>(section, "elements").First(el => el.Group == (int)GROUP_ID.MARKS_GROUP_ID);
                CLAPoint2D tip = section.ScreenToReal(marker.GetControlPoint(0));
                Assert.Equal(0, tip.x, 1);
                float above = tip.y + 0.5f;   // inside the marker's body
                Hover(main, section, tip.x, above);
                Hover(main, section, tip.x, above, MouseButtons.Left);
                for (float x = 1; x <= 20; x++) Hover(main, section, x, above, MouseButtons.Left);
                Hover(main, section, 20, above);

                Assert.InRange(mark.Position2D.x, 18, 22);
                Assert.Equal(1.7, mark.Position2D.y, 1);
                Assert.False(Gui.Field<Label>(main.frmFreqResp, "lblSystemMessage").Visible);

                // On an area rising 4 m over its 50 m, the marker is let go where the mouse moves
                // on after the drag: it lies on the line there.
                Type(Area(main, 0), "txt_Z1", "4");
                marker = Gui.Field<System.Collections.Generic.List<CElement>>(section, "elements").First(el => el.Group == (int)GROUP_ID.MARKS_GROUP_ID);
                tip = section.ScreenToReal(marker.GetControlPoint(0));
                Hover(main, section, tip.x, tip.y + 0.5f, MouseButtons.Left);
                Hover(main, section, 30, tip.y + 0.5f, MouseButtons.Left);
                Hover(main, section, 35, tip.y + 0.5f);
                Assert.Equal(1.7 + 4 * mark.Position2D.x / 50, mark.Position2D.y, 1);
            });
        }

        [Fact]
        public void RunOnThePlanViewMapsTheAudienceAreaWithProgress()
        {
            Gui.RunProgram(main =>
            {
                Setup(main);
                Type(Area(main, 0), "txt_Lx", "20");
                Type(Area(main, 0), "txt_Y0", "-5");
                Type(Area(main, 0), "txt_Ly", "10");
                Run(main, main.frmPlanView);

                ToolStripProgressBar bar = Gui.Field<ToolStripProgressBar>(main, "sts_prg_SimulationProgress");
                Assert.Equal(3 * 6, bar.Maximum);   // 3 bands of the octave x 6 sources
                Assert.Equal(bar.Maximum, bar.Value);
                double near = Spl(Hover(main, main.frmPlanView, 4, 0));
                double far = Spl(Hover(main, main.frmPlanView, 19.5f, 0));
                Assert.InRange(near, 105, 140);
                Assert.InRange(far, 95, near - 3);
            });
        }

        [Fact]
        public void RunOnASectionalViewMapsItAndFillsTheAudienceSplAndTheFrequencyResponse()
        {
            Gui.RunProgram(main =>
            {
                Setup(main);
                FrmSectionalView section = main.frmSectionalView[0];
                Run(main, section);

                Assert.True(section.GetpData().Length > 100);
                // On the beam, 5 m in front of a three-cabinet array: loud.
                Assert.InRange(Spl(Hover(main, section, 5, 8)), 120, 145);
                PointF[,] curve = Gui.Field<PointF[,]>(main.frmSPLAudience, "fdata");
                Assert.True(curve.Length > 10);
                Assert.Equal(0, curve[0, 0].X, 0);
                Assert.Equal(50, curve[0, curve.Length - 1].X, 0);
                PointF[,] response = Gui.Field<PointF[,]>(main.frmFreqResp, "fdata");
                Assert.InRange(response[0, 5].Y, 100, 140);   // the 1 kHz octave at marker 1
            });
        }

        [Fact]
        public void TheAreaComboPicksTheAudienceCurveAndHoveringReadsPositionAndSpl()
        {
            Gui.RunProgram(main =>
            {
                Setup(main);
                Gui.Invoke(main.frmProperties, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                Type(Area(main, 1), "txt_X0", "10");   // up to the project's limit, x = 60 m
                FrmSectionalView section = main.frmSectionalView[0];
                Run(main, section);

                ToolStripComboBox combo = Gui.Field<ToolStripComboBox>(main, "TopTSP_Cmb_Area");
                Assert.Equal(0, Gui.Field<PointF[,]>(main.frmSPLAudience, "fdata")[0, 0].X, 0);
                combo.SelectedIndex = 1;
                PointF[,] curve = Gui.Field<PointF[,]>(main.frmSPLAudience, "fdata");
                Assert.Equal(10, curve[0, 0].X, 0);
                Assert.Equal(60, curve[0, curve.Length - 1].X, 0);
                combo.SelectedIndex = 0;
                Assert.Equal(0, Gui.Field<PointF[,]>(main.frmSPLAudience, "fdata")[0, 0].X, 0);

                string readout = Hover(main, section, 20, 10);
                Assert.Matches(@"^U = 20\.0\d, Z = (9\.9|10\.0)\d, SPL = 1\d\d\.\d\d dB$", readout);
                // On the floor the read-out is the floor's level, not that of the map's top.
                Assert.InRange(Spl(Hover(main, section, 20, 0)) - Spl(Hover(main, section, 20, 0.3f)), -1, 1);
            });
        }
    }
}
