/*
 * Drives the running program through its own GUI handlers to check the line-array system jobs on a
 * fresh project. Each test hands a scenario to Run, which starts the program, makes a new project
 * and passes in the main form and its properties panel. The helpers Add, Fill, Go, Drag, Mouse and
 * ClickTab stand in for toolbar clicks, typed fields, the autosplay button, mouse drags and tab
 * clicks by invoking the forms' handlers by name through Gui. State is shared through
 * Program.project and the current system, so order inside a scenario matters: field edits land on
 * whichever system is current when they are made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The line-array jobs (systems, their array and its mechanics) in the running program, on a
    /// project of the sample model made with File > New.
    /// </summary>
    public class SystemJobsTests
    {
        /// <summary>
        /// Wraps every test: the strings Gui.RunProgram hands back must be empty after the scenario
        /// ends, so any message the program produced while the scenario ran fails the test even
        /// when every assertion passed.
        /// </summary>
        private static void Run(Action<FrmMain, FrmProperties> scenario)
        {
            List<string> messages = Gui.RunProgram(main =>
            {
                // The project is created under the system temp folder, so each run starts from the
                // sample model with no systems.
                Gui.NewProject(main, Path.GetTempPath());
                scenario(main, main.frmProperties);
            });
            Assert.Empty(messages);
        }

        /// <summary>
        /// Toolbar Add, and "add system element" n times on the new system.
        /// </summary>
        private static CLASystem Add(FrmMain main, int boxes)
        {
            // The toolbar handler appends a system and makes it current (the first test checks
            // both), which is why the element-add handler afterwards fills the new system and why
            // Last() returns it.
            Gui.Invoke(main, "TopTSP_Btn_Add_Click", null, EventArgs.Empty);
            for (int i = 0; i < boxes; i++)
                Gui.Invoke(main.frmProperties, "btnSysElemAdd_Click", null, EventArgs.Empty);
            return Program.project.systems.Last();
        }

        /// <summary>
        /// Types text into a numeric box of the properties and leaves it.
        /// </summary>
        private static void Fill(FrmProperties props, string box, string text)
        {
            // Setting Text alone changes nothing in the model; the Validating handler is what
            // reads the box. The box itself is passed as sender, so the shared handler can tell
            // which field was typed into.
            TextBox txt = Gui.Field<TextBox>(props, box);
            txt.Text = text;
            Gui.Invoke(props, "textbox_Validating", txt, new CancelEventArgs());
        }

        /// <summary>
        /// Sets the splay type and mode combos by item text, then presses GO. The strings must
        /// match the combo items exactly, as in "Autosplay" / "sources (mixed)".
        /// </summary>
        private static void Go(FrmProperties props, string type, string mode)
        {
            props.cmbSplayType.SelectedItem = type;
            props.cmbAutosplay.SelectedItem = mode;
            Gui.Invoke(props, "btnAutosplayGO_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// A left-button drag from one point to another, as the view's MouseMove handler sees it:
        /// hover, press, move, release.
        /// </summary>
        private static void Drag(Control view, string handler, Point from, Point to)
        {
            // Hover at from, press at from, move to to with the button held, release at to. Every
            // step goes through the one handler, so only the button in each MouseEventArgs tells a
            // press from a move or a release.
            foreach (MouseEventArgs e in new[] { Mouse(MouseButtons.None, from), Mouse(MouseButtons.Left, from),
                                                 Mouse(MouseButtons.Left, to), Mouse(MouseButtons.None, to) })
                Gui.Invoke(view, handler, view, e);
        }

        private static MouseEventArgs Mouse(MouseButtons b, Point p)
        {
            // Clicks is 1 when a button is given and 0 for a plain hover; the wheel delta is
            // always 0.
            return new MouseEventArgs(b, b == MouseButtons.None ? 0 : 1, p.X, p.Y, 0);
        }

        /// <summary>
        /// A left click on the tab of a view, as its tab strip receives it.
        /// </summary>
        private static void ClickTab(DockContent view)
        {
            // The tab strip's non-public HitTest(Point) is found by reflection and probed from x =
            // 0 at half the strip's height, stepping right one pixel at a time until it reports
            // this view's index among the pane's displayed contents.
            Control strip = view.Pane.TabStripControl;
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            MethodInfo hit = strip.GetType().GetMethod("HitTest", flags, null, new[] { typeof(Point) }, null);
            Point p = new Point(0, strip.Height / 2);
            while ((int)hit.Invoke(strip, new object[] { p }) != view.Pane.DisplayingContents.IndexOf(view)) p.X++;
            // The first hit pixel lies on the tab's left edge; 5 px further in keeps the click
            // inside the tab.
            p.X += 5;
            // The pointer is moved to the same spot in screen coordinates, so the screen position
            // agrees with the point in the event before OnMouseDown is invoked.
            Cursor.Position = strip.PointToScreen(p);
            strip.GetType().GetMethod("OnMouseDown", flags).Invoke(strip, new object[] { Mouse(MouseButtons.Left, p) });
        }

        [Fact]
        public void AddOpensTheSectionalViewOfTheNewSystem()
        {
            Run((main, props) =>
            {
                // Both systems are added with no cabinets. The second must end up current, with
                // the sectional views kept in system order and the second view, titled by its
                // 1-based place, being the active document of the dock panel.
                CLASystem first = Add(main, 0);
                CLASystem second = Add(main, 0);

                Assert.Equal(new[] { first, second }, Program.project.systems);
                Assert.Same(second, Program.GetCurrentSystem());
                Assert.Equal(new[] { first, second }, main.frmSectionalView.Select(v => v.GetReferenceSystem()));
                Assert.Equal("SECTIONAL view / 2", main.frmSectionalView[1].Text);
                Assert.Same(main.frmSectionalView[1], Gui.Field<DockPanel>(main, "dockPanelMain").ActiveDocument);
                // Adding a system also switches the properties to the System Setup tab and shows
                // the default frame.
                Assert.Equal("tabPag_General_SystemSetup", Gui.Field<TabControl>(props, "tabGeneral").SelectedTab.Name);
                Assert.Equal("Flying bar (Flown)", Gui.Field<ComboBox>(props, "cmbSystemFrame").Text);
            });
        }

        [Fact]
        public void RemoveTakesTheCurrentSystemAndRenumbersTheViews()
        {
            Run((main, props) =>
            {
                // Three systems with 1, 2 and 0 cabinets; b is made current because Remove acts on
                // the current system.
                CLASystem a = Add(main, 1), b = Add(main, 2), c = Add(main, 0);
                Program.SetCurrentSystem(b);

                Gui.Invoke(main, "TopTSP_Btn_Remove_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { a, c }, Program.project.systems);
                // After removal no system is current. The sectional views are rebuilt for a and c
                // and renumbered 1 and 2, and the plan view holds one CSys element per remaining
                // system.
                Assert.Null(Program.GetCurrentSystem());
                Assert.Equal(new[] { a, c }, main.frmSectionalView.Select(v => v.GetReferenceSystem()));
                Assert.Equal(new[] { "SECTIONAL view / 1", "SECTIONAL view / 2" }, main.frmSectionalView.Select(v => v.Text));
                Assert.Equal(2, Gui.Field<List<CElement>>(main.frmPlanView, "elements").OfType<CSys>().Count());
            });
        }

        [Fact]
        public void PlanClickAndSectionalTabSelectTheSystem()
        {
            Run((main, props) =>
            {
                CLASystem a = Add(main, 1), b = Add(main, 0);
                FrmPlanView plan = main.frmPlanView;
                // RealToScreen turns a's model position into plan pixels, so the press lands on
                // a's symbol.
                Point pa = plan.RealToScreen(new CLAPoint2D(a.position.x, a.position.y));

                // Pressing on a's symbol selects it and loads its single cabinet row into the
                // properties; pressing 40 px down and right of it hits nothing and clears the
                // selection.
                Gui.Invoke(plan, "FrmPlanView_MouseDown", plan, Mouse(MouseButtons.Left, pa));
                Assert.Same(a, Program.GetCurrentSystem());
                Assert.Single(props.system.ctrlElements);
                Gui.Invoke(plan, "FrmPlanView_MouseDown", plan, Mouse(MouseButtons.Left, new Point(pa.X + 40, pa.Y + 40)));
                Assert.Null(Program.GetCurrentSystem());
                // The pointer on a system's line, 10 m from the symbol, highlights the line.
                CSourceLine line = Gui.Field<List<CElement>>(plan, "elements").OfType<CSourceLine>().First();
                // First() takes the first source line in the plan's element list, and the test
                // expects that to be a's, the first system added. The pointer is 10 m along x from
                // a, with no button held.
                Gui.Invoke(plan, "FrmPlanView_MouseMove", plan, Mouse(MouseButtons.None, plan.RealToScreen(new CLAPoint2D(a.position.x + 10, a.position.y))));
                Assert.True(Gui.Field<bool>(line, "mouse_hover"));

                // b is made current first, so the tab click has to change the selection: clicking
                // view 0 selects a, and view 1 brings back b.
                Program.SetCurrentSystem(b);
                ClickTab(main.frmSectionalView[0]);
                Assert.Same(a, Program.GetCurrentSystem());
                ClickTab(main.frmSectionalView[1]);
                Assert.Same(b, Program.GetCurrentSystem());
            });
        }

        [Fact]
        public void FieldsAndDragsPlaceTheSystem()
        {
            Run((main, props) =>
            {
                // b, with one cabinet, is current after its Add, so the fields below edit b. PHI
                // goes to 30 and back to 0, so the rotation ends equal to a's.
                CLASystem a = Add(main, 0), b = Add(main, 1);
                Fill(props, "txtPosX", "10");
                Fill(props, "txtPosY", "8.5");
                Fill(props, "txtPHI", "30");
                Fill(props, "txtPHI", "0");
                Assert.Equal(new[] { 10f, 8.5f, 0f }, new[] { b.position.x, b.position.y, b.rotation });

                // Dragged to 5 px off system 1's line (same rotation), it is dropped onto it.
                FrmPlanView plan = main.frmPlanView;
                // from is b's symbol at (10, 8.5). The target sits at plan (20, 0), moved 5 screen
                // pixels up. The drop keeps the unsnapped x to three decimals but sets y to
                // exactly 0, and the Pos Y box shows it with two decimals.
                Point from = plan.RealToScreen(new CLAPoint2D(10, 8.5f));
                Point to = plan.RealToScreen(new CLAPoint2D(20, 0));
                to.Y -= 5;
                // The press comes first and picks b under the pointer; Drag then sends its own
                // hover, press, move and release.
                Gui.Invoke(plan, "FrmPlanView_MouseDown", plan, Mouse(MouseButtons.Left, from));
                Drag(plan, "FrmPlanView_MouseMove", from, to);
                Assert.Equal(plan.ScreenToReal(to).x, b.position.x, 3);
                Assert.Equal(0f, b.position.y);
                Assert.Equal("0.00", Gui.Field<TextBox>(props, "txtPosY").Text);

                // In the sectional view a cabinet drags the whole array; the frame's pin point
                // becomes the position.
                FrmSectionalView view = main.frmSectionalView[1];
                List<CElement> elements = Gui.Field<List<CElement>>(view, "elements");
                // The last polygon of group 0 is taken as a cabinet of b. indexFrame locates the
                // frame element, whose control point 0 is the pin.
                CPolygon box = elements.OfType<CPolygon>().Last(p => p.Group == 0);
                Point pin = elements[Gui.Field<int>(view, "indexFrame")].GetControlPoint(0);
                // The cabinet moves by (40, -30) px, and the position must equal the pin moved by
                // the same pixels and mapped back: the section's horizontal gives x, its vertical
                // gives z, and y is set to 0. z above 7 shows the array was lifted.
                Drag(view, "FrmSectionalView_MouseMove", box.Centroid(), box.Centroid() + new Size(40, -30));
                CLAPoint2D dropped = view.ScreenToReal(pin + new Size(40, -30));
                Assert.Equal(new[] { dropped.x, 0f, dropped.y }, new[] { b.position.x, b.position.y, b.position.z });
                Assert.True(b.position.z > 7f);

                // Both turned to 90° on the same plan x, 5 m apart: system 1's section shows both.
                Fill(props, "txtPosX", "0");
                Fill(props, "txtPosY", "5");
                Fill(props, "txtPHI", "90");
                Program.SetCurrentSystem(a);
                Fill(props, "txtPHI", "90");
                Assert.Equal(new[] { a, b }, main.frmSectionalView[0].systems);
            });
        }

        [Fact]
        public void FrameChangeIsConfirmedAndPinpointTiltsTheArray()
        {
            Run((main, props) =>
            {
                // A flown array with two cabinets; the pinpoint combo starts at "1".
                // GetCenterOfMass fills the centre, weight and hang angle through its ref
                // arguments for the pinpoint passed in.
                CLASystem sys = Add(main, 2);
                ComboBox frame = Gui.Field<ComboBox>(props, "cmbSystemFrame");
                ComboBox pinpoint = Gui.Field<ComboBox>(props, "cmbPinpoint");
                Assert.Equal("1", pinpoint.Text);
                CLAPoint2D com = new CLAPoint2D();
                float weight = 0, tilt1 = 0, tilt6 = 0;
                sys.GetCenterOfMass(sys.frame.GetPinpoint(), ref com, ref weight, ref tilt1);

                // Setting the combo's value writes straight through to frame.pinpoint, with no
                // further event needed.
                pinpoint.SelectedValue = 6;
                Assert.Equal(6, sys.frame.pinpoint);
                sys.GetCenterOfMass(sys.frame.GetPinpoint(), ref com, ref weight, ref tilt6);
                Assert.True(tilt1 * tilt6 < 0);   // hung from the front, then from the back

                // Changing the frame opens a dialog; Gui.Modal runs the change and answers with
                // the given form's No button. Refused, the frame, the combo and both cabinets stay
                // as they were.
                Gui.Modal(() => frame.SelectedValue = "GROUNDSTACK", DialogResult.OK, f => Gui.Invoke(f, "BTN_no_Click", null, EventArgs.Empty));
                Assert.Equal("FLYBAR", sys.frame.name);
                Assert.Equal("FLYBAR", frame.SelectedValue);
                Assert.Equal(2, sys.boxes.Count);

                // Answered Yes, the frame becomes GROUNDSTACK, the pinpoint resets to 1, and the
                // cabinets, their rows and their polygons in the section are all cleared, leaving
                // one polygon.
                Gui.Modal(() => frame.SelectedValue = "GROUNDSTACK", DialogResult.OK, f => Gui.Invoke(f, "BTN_yes_Click", null, EventArgs.Empty));
                Assert.Equal("GROUNDSTACK", sys.frame.name);
                Assert.Equal(1, sys.frame.pinpoint);
                Assert.Equal("1", pinpoint.Text);
                pinpoint.SelectedValue = 2;
                Assert.Equal(2, sys.frame.pinpoint);
                Assert.Empty(sys.boxes);
                Assert.Empty(props.system.ctrlElements);
                Assert.Single(Gui.Field<List<CElement>>(main.frmSectionalView[0], "elements").OfType<CPolygon>());
            });
        }

        [Fact]
        public void CabinetsAreAddedChangedAndRemoved()
        {
            Run((main, props) =>
            {
                // Three cabinets; the first row's gain shows "0" at the start.
                CLASystem sys = Add(main, 3);
                Assert.Equal(3, sys.boxes.Count);
                UCSystemElement row = props.system.ctrlElements[0];
                Assert.Equal("0", row.cmbGain.Text);

                // Index 3 gives gain 4 and index 2 gives delay 3: each combo stores its index plus
                // one.
                row.cmbGain.SelectedIndex = 3;
                Gui.Field<ComboBox>(row, "cmbDelay").SelectedIndex = 2;
                Assert.Equal(new[] { 4, 3 }, new[] { sys.boxes[0].gain, sys.boxes[0].delay });

                // Only the middle cabinet changes type, and its row takes the colour of box type 1
                // of the model.
                Gui.Field<ComboBox>(props.system.ctrlElements[1], "cmbElement").SelectedValue = "COMPACT";
                Assert.Equal(new[] { "MAIN", "COMPACT", "MAIN" }, sys.boxes.Select(x => x.name));
                Assert.Equal(Program.project.model.GetBoxtypes()[1].rgb, props.system.ctrlElements[1].BackColor);

                // Each row's combos, the rebuilt one's too, sit under the list's column headers.
                string[] headers = { "BoxType", "SrcAng", "SrcGain", "Gain", "Delay", "Tilt" };
                foreach (UCSystemElement r in props.system.ctrlElements)
                {
                    Control[] combos = { Gui.Field<Control>(r, "cmbElement"), r.cmbSourceAngleN[0], r.cmbSourceGainN[0], r.cmbGain, Gui.Field<Control>(r, "cmbDelay"), r.cmbElementAngle };
                    for (int i = 0; i < headers.Length; i++)
                    {
                        Control header = Gui.Field<Control>(props, "lblSystemSetup" + headers[i]);
                        int centre = props.PointToClient(header.Parent.PointToScreen(header.Location)).X + header.Width / 2;
                        int left = props.PointToClient(combos[i].PointToScreen(Point.Empty)).X;
                        Assert.InRange(centre, left, left + combos[i].Width);
                    }
                }

                // The row's own remove button takes out that exact cabinet object and its row,
                // leaving two of each.
                CLASystemBox removed = sys.boxes[1];
                Gui.Invoke(props.system.ctrlElements[1], "btnRemove_Click", null, EventArgs.Empty);
                Assert.Equal(2, sys.boxes.Count);
                Assert.DoesNotContain(removed, sys.boxes);
                Assert.Equal(2, props.system.ctrlElements.Count);
            });
        }

        [Fact]
        public void TiltSourceAnglesAndGainsAreSetByHand()
        {
            Run((main, props) =>
            {
                CLASystem sys = Add(main, 2);
                // Tilt index 4 stores 4 in the cabinet while the combo shows "-4": the shown angle
                // is the stored one negated.
                UCSystemElement second = props.system.ctrlElements[1];
                float tilt = 0;
                second.cmbElementAngle.SelectedIndex = 4;
                sys.boxes[1].GetBoxAngle(ref tilt);
                Assert.Equal(4f, tilt);
                Assert.Equal("-4", second.cmbElementAngle.Text);

                // No splay has been run since the boxes were added.
                Assert.Empty(sys.theta);
                // Source combos follow the same index-plus-one rule: index 3 gives 4 and index 2
                // gives 3. The entries left untouched keep 1.
                props.system.ctrlElements[0].cmbSourceAngleN[1].SelectedIndex = 3;
                props.system.ctrlElements[0].cmbSourceGainN[0].SelectedIndex = 2;
                Assert.Equal(new[] { 1, 4 }, sys.boxes[0].sourceangles);
                Assert.Equal(new[] { 3, 1 }, sys.boxes[0].sourcegains);
            });
        }

        [Fact]
        public void AutosplayModesAndManualPointing()
        {
            Run((main, props) =>
            {
                // The audience area is added before the system, so every autosplay below runs with
                // one area in the project.
                Gui.Invoke(props, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                CLASystem sys = Add(main, 4);

                // Cabinets mode bends some box angles above 1. Mixed sources resets all box angles
                // to 1 and splays through source angles instead. Digital resets source angles to 1
                // and sets some positive source delays.
                Go(props, "Autosplay", "cabinets");
                Assert.Contains(sys.boxes, x => x.boxangle > 1);
                Go(props, "Autosplay", "sources (mixed)");
                Assert.All(sys.boxes, x => Assert.Equal(1, x.boxangle));
                Assert.Contains(sys.boxes, x => x.sourceangles.Any(s => s > 1));
                Go(props, "Autosplay", "digital");
                Assert.All(sys.boxes, x => Assert.Equal(new[] { 1, 1 }, x.sourceangles));
                Assert.Contains(sys.delay_src, d => d > 0);

                // Manual: angle 3 down over 5 degrees spreads both source types from 1 to 5.
                props.cmbSplayType.SelectedItem = "Manual";
                // Splay type is set to Manual before the angle and beamwidth are typed. The four
                // cabinets then get source indices 2, 3, 5, 6 for both source types.
                Fill(props, "txtAngle", "-3");
                Fill(props, "txtBeamwidth", "5");
                Go(props, "Manual", "symmetric");
                Assert.Equal(new[] { 2, 3, 5, 6 }, sys.boxes.Select(x => x.sourceangles[0]));
                Assert.Equal(new[] { 2, 3, 5, 6 }, sys.boxes.Select(x => x.sourceangles[1]));

                // Pointing up is out of the sources' range: refused, last valid values restored.
                Fill(props, "txtAngle", "3");
                // Gui.Modal returns the texts of the dialogs shown while the action runs; here
                // there is exactly one. sys.angleDP keeps 3 while the box goes back to "-3.0": the
                // stored angle has the opposite sign of the text, which is shown with one decimal.
                List<string> texts = Gui.Modal(() => Go(props, "Manual", "symmetric"));
                Assert.Equal(new[] { "Invalidate Param(s)." }, texts);
                Assert.Equal(3f, sys.angleDP);
                Assert.Equal("-3.0", props.txtAngle.Text);

                // A model allowing 1 degree between neighbouring sources of one box. Here each box
                // holds one source of a type, so the limit binds none of them: the top source
                // keeps its 3 degrees although the one in the box below takes 5.
                Program.project.model.SetGlobalParams(1, 1);
                // The array is raised to 5 m and mixed autosplay runs again; the top two cabinets
                // get 4 and 6.
                Fill(props, "txtPosZ", "5");
                Go(props, "Autosplay", "sources (mixed)");
                Assert.Equal(new[] { 4, 6 }, sys.boxes.Take(2).Select(x => x.sourceangles[0]));

                // Asymmetric over two cabinets, with a second area off the system's plane: the
                // edges, 1 and 5 degrees, go to the top and bottom sources.
                Gui.Invoke(props, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                // The second area's depth is committed through that area row's own Validating
                // handler, just as Fill does for the properties panel.
                TextBox depth = Gui.Field<TextBox>(props.audiences.ctrlAreas[1], "txt_Ly");
                depth.Text = "10";
                Gui.Invoke(props.audiences.ctrlAreas[1], "textbox_Validating", depth, new CancelEventArgs());
                // A new two-cabinet system at 4 m becomes current, so the manual fields and GO
                // below act on it and not on sys.
                CLASystem pair = Add(main, 2);
                Fill(props, "txtPosZ", "4");
                props.cmbSplayType.SelectedItem = "Manual";
                Fill(props, "txtAngle", "-3");
                Fill(props, "txtBeamwidth", "5");
                Go(props, "Manual", "asymmetric");
                Assert.Equal(new[] { 2, 6 }, pair.boxes.Select(x => x.sourceangles[0]));
            });
        }

        [Fact]
        public void PresetIsKeptPerSystem()
        {
            Run((main, props) =>
            {
                // Two systems with one cabinet each; b is current. The preset list holds exactly
                // two entries.
                CLASystem a = Add(main, 1), b = Add(main, 1);
                CheckBox enabled = Gui.Field<CheckBox>(props, "chkPresetEnabled");
                ComboBox preset = Gui.Field<ComboBox>(props, "cmbPreset");
                Assert.Equal(new[] { "Flat", "Long throw" }, preset.Items.Cast<string>());

                // Checking the box and picking the second preset are written to b at once.
                enabled.Checked = true;
                preset.SelectedIndex = 1;
                Assert.True(b.preset_enabled);
                Assert.Equal("Long throw", props.GetCmbPresetSelectItems());

                // Switching to a reloads its own settings: unchecked and "Flat". Switching back
                // restores b's index 1, and unchecking writes false back to b.
                Program.SetCurrentSystem(a);
                Assert.False(enabled.Checked);
                Assert.Equal("Flat", preset.Text);
                Program.SetCurrentSystem(b);
                Assert.True(props.GetPresetEnabledStatus());
                Assert.Equal(1, b.preset_indexsel);
                enabled.Checked = false;
                Assert.False(b.preset_enabled);
            });
        }

        [Fact]
        public void MechanicalViewFollowsTheArray()
        {
            Run((main, props) =>
            {
                // Tabs opened before the first Add lay their controls out inside the page after
                // it (under Mono the hidden controls kept their designer places, off the page).
                foreach (string tab in new[] { "MechanicalSetup", "Network", "SystemSetup" })
                    props.SelectTab(tab);
                CLASystem sys = Add(main, 2);
                // Each listed control's bottom must lie within its parent's client height, meaning
                // it is laid out on its page.
                foreach (string name in new[] { "txtTotalWeight", "btnConnect", "cmbPreset" })
                {
                    Control control = Gui.Field<Control>(props, name);
                    Assert.InRange(control.Bottom, 0, control.Parent.ClientSize.Height);
                }
                List<CBlock> blocks() => Gui.Field<List<CBlock>>(props.mechanical_view, "blocks");
                props.SelectTab("MechanicalSetup");
                // With FLYBAR and two MAIN cabinets the total is 103. This matches the sum
                // ArrayRules checks: 18 + 42.5 + 42.5 = 103; with the second cabinet COMPACT it is
                // 18 + 42.5 + 21 = 81.5; without the first MAIN it is 18 + 21 = 39.
                Assert.Equal("103", props.txtTotalWeight.Text);
                // Centre of mass, six pinpoints, the frame, two cabinets.
                Assert.Equal(10, blocks().Count);
                Assert.Equal(Color.Yellow, ((CPoint)blocks()[1]).BackgroundColor);

                // Dragging the chosen pinpoint carries the rigging (frame, cabinets), not the
                // centre of mass.
                Func<int, Point> at = i => Gui.Field<Point[]>(blocks()[i], "vertexes")[0];
                // The first vertex of every block is recorded before the drag. Moving pinpoint 1
                // right by 30 px must move block 0 by 0 and pinpoints 1 and 6, the frame and the
                // last cabinet by 30 each.
                Point[] before = Enumerable.Range(0, 10).Select(at).ToArray();
                Drag(props.mechanical_view, "UCMechanicalView_MouseMove", before[1], before[1] + new Size(30, 0));
                Assert.Equal(new[] { 0, 30, 30, 30, 30 }, new[] { 0, 1, 6, 7, 9 }.Select(i => at(i).X - before[i].X));

                props.SelectTab("SystemSetup");
                Gui.Field<ComboBox>(props.system.ctrlElements[1], "cmbElement").SelectedValue = "COMPACT";
                // After choosing pinpoint 3, blocks 1 to 3 show blue, blue, yellow: only the
                // chosen pinpoint is yellow. Block 9, the second cabinet, takes COMPACT's colour.
                Gui.Field<ComboBox>(props, "cmbPinpoint").SelectedValue = 3;
                props.SelectTab("MechanicalSetup");
                Assert.Equal("81.5", props.txtTotalWeight.Text);
                Assert.Equal(new[] { Color.Blue, Color.Blue, Color.Yellow }, blocks().Skip(1).Take(3).Select(p => ((CPoint)p).BackgroundColor));
                Assert.Equal(Program.project.model.GetBoxtypes()[1].rgb, ((CFigure)blocks()[9]).BackgroundColor);

                // The last cabinet is pressed and the button let go outside the view; after the
                // removal the view is hovered again.
                Point[] box = Gui.Field<Point[]>(blocks()[9], "vertexes");
                // The press point is the average of the cabinet's vertexes; the press itself goes
                // through the MouseMove handler with the left button held.
                Point mid = new Point((int)box.Average(p => p.X), (int)box.Average(p => p.Y));
                Gui.Invoke(props.mechanical_view, "UCMechanicalView_MouseMove", props.mechanical_view, Mouse(MouseButtons.Left, mid));
                Gui.Invoke(props.system.ctrlElements[0], "btnRemove_Click", null, EventArgs.Empty);
                Gui.Invoke(props.mechanical_view, "UCMechanicalView_MouseMove", props.mechanical_view, Mouse(MouseButtons.None, mid));
                // Removing row 0 takes out the first MAIN, so the weight drops to 39 and one block
                // goes, leaving 9.
                Assert.Equal("39", props.txtTotalWeight.Text);
                Assert.Equal(9, blocks().Count);
            });
        }

        /// <summary>
        /// The rules under the jobs: weight and hang of an array, the PHI limits, the range a
        /// digital pointing must keep within the sources' angles, the 10 px snap.
        /// </summary>
        [Fact]
        public void ArrayRules()
        {
            Run((main, props) =>
            {
                // A system with no cabinets is added first, so sys is the second one and its line
                // is not the only one in the plan.
                CLASystem other = Add(main, 0);
                CLASystem sys = Add(main, 2);
                Gui.Field<ComboBox>(props.system.ctrlElements[1], "cmbElement").SelectedValue = "COMPACT";
                Fill(props, "txtPosX", "10");
                Fill(props, "txtPosY", "5");
                CLAPoint2D com = new CLAPoint2D();
                foreach (int pin in new[] { 1, 4, 6 })
                {
                    float weight = 0, angle = 0, x = 0, y = 0;
                    // For pinpoints 1, 4 and 6 the weight stays the same, and the centre of mass,
                    // turned by the hang angle about the pinpoint, lands on the pinpoint's x to
                    // three decimals.
                    Program.project.SelectPinpoint(pin, ref sys);
                    sys.GetCenterOfMass(sys.frame.GetPinpoint(), ref com, ref weight, ref angle);
                    com.GetRotatedPoint(angle, sys.frame.GetPinpoint(), ref x, ref y);
                    Assert.Equal(18f + 42.5f + 21f, weight);
                    Assert.Equal(sys.frame.GetPinpoint().x, x, 3);   // hangs under its pinpoint
                }

                // PHI is clamped to -90..90: 120 stores 90 and -95 shows "-90". It is reset to 0
                // before the snap checks.
                Fill(props, "txtPHI", "120");
                Assert.Equal(90f, sys.rotation);
                Fill(props, "txtPHI", "-95");
                Assert.Equal("-90", Gui.Field<TextBox>(props, "txtPHI").Text);
                Fill(props, "txtPHI", "0");

                // Angles 0..6: angle -/+ 0.4 x beamwidth must stay inside.
                Func<float, float, bool> valid = (a, bw) => (bool)Gui.Invoke(props, "ValidateDigitalPointParams", a, bw);
                Assert.True(valid(1, 2.4f));
                Assert.True(valid(5, 2.4f));
                Assert.Equal(2, Gui.Modal(() => { Assert.False(valid(1, 2.6f)); Assert.False(valid(5, 2.6f)); }).Count);

                // Snap onto the other system's line within 10 px, not beyond.
                FrmPlanView plan = main.frmPlanView;
                // Targets are 100 px right of the plan origin's pixel and off px above it. from is
                // taken again on each pass because the first drag moves sys.
                Point at = plan.RealToScreen(new CLAPoint2D(0, 0));
                foreach (int off in new[] { 9, 13 })
                {
                    Point from = plan.RealToScreen(new CLAPoint2D(sys.position.x, sys.position.y));
                    Point to = new Point(at.X + 100, at.Y - off);
                    Gui.Invoke(plan, "FrmPlanView_MouseDown", plan, Mouse(MouseButtons.Left, from));
                    Drag(plan, "FrmPlanView_MouseMove", from, to);
                    // At 9 px the drop snaps y to 0; at 13 px y is whatever ScreenToReal gives for
                    // the target.
                    Assert.Equal(off < 10 ? 0f : plan.ScreenToReal(to).y, sys.position.y, 3);
                }
            });
        }
    }
}
