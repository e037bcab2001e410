/*
 * Drives the started program through its own menu handlers, dialog buttons and Validating
 * handlers, then checks the project in Program's static fields, the panes' dock states and the
 * files written under fresh temp folders. Each test body runs inside Gui.RunProgram, and most
 * first open a project with Gui.NewProject, since the project jobs need one. Modal dialogs are
 * answered from outside: Menu wraps a handler call in Gui.Modal with a reply and per-dialog
 * answers, FileAnswer fills Mono's file dialog through its private fields, and Click answers
 * message boxes from a timer while a button's click is blocked. The lists these helpers and
 * RunProgram return are compared with message box texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// Start-up and the project, file, view and settings jobs, run in the started program.
    /// </summary>
    public class ProjectJobsTests
    {
        /// <summary>
        /// Each call gives a folder of its own under the temp path, named with a 32-digit GUID, so
        /// tests never read or overwrite each other's project, model or image files.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "liar-prj-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Answers a file dialog (Mono's) as a user does: types the path in the file name box and
        /// presses Open or Save.
        /// </summary>
        private static Action<Form> FileAnswer(string path)
        {
            // The form handed in is the dialog's window; its private "owner" field leads back to
            // the FileDialog, whose private name box and Open/Save button are then used. If Mono's
            // field names differ, GetField returns null and the answer throws.
            return form =>
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                object dialog = form.GetType().GetField("owner", flags).GetValue(form);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            };
        }

        /// <summary>
        /// Clicks a button of an open dialog, closes with reply the message boxes the click opens
        /// and cancels any other dialog it opens (a nested Gui.Modal would also cancel the open
        /// dialog itself). Returns the message boxes' texts.
        /// </summary>
        private static List<string> Click(Form form, string button, DialogResult reply = DialogResult.OK)
        {
            // The timer must start before the click, because a click that opens a message box
            // blocks in that box's modal loop; the ticks, every 50 ms, run inside that loop on the
            // UI thread and answer from there.
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first, since setting DialogResult closes forms and would
                // change the collection during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                    if (box.GetType().Name == "MessageBoxForm" && box.Visible && box.DialogResult == DialogResult.None)
                    {
                        // The text is read from the message box form's private "msgbox_text"
                        // field, so texts are collected in the order the boxes appear.
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = reply;
                        // At most one box is answered per tick; a box that opens on that answer is
                        // taken on a later tick.
                        return;
                    }
                    else if (box != form && box.Modal && box.Visible)
                        box.DialogResult = DialogResult.Cancel;
            };
            // The finally block stops and disposes the timer even when the click throws, so no
            // tick reaches into later steps of the test.
            timer.Start();
            try { Gui.Field<Button>(form, button).PerformClick(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Calls the named handler of main with a null sender and empty EventArgs, while Gui.Modal
        /// answers the dialogs it opens; the tests compare the returned list with message box
        /// texts.
        /// </summary>
        private static List<string> Menu(FrmMain main, string handler, DialogResult reply = DialogResult.OK, params Action<Form>[] answers)
        {
            return Gui.Modal(() => Gui.Invoke(main, handler, null, EventArgs.Empty), reply, answers);
        }

        /// <summary>Types text into a box of form and leaves it (its Validating handler).</summary>
        private static void Type(object form, string box, string text, string handler = "textbox_Validating")
        {
            // The text is set first and the handler is then called with the box as sender and a
            // fresh CancelEventArgs, as focus leaving the box would do. String fields such as the
            // author need "textbox_string_Validating" in place of the default.
            TextBox target = Gui.Field<TextBox>(form, box);
            target.Text = text;
            Gui.Invoke(form, handler, target, new CancelEventArgs());
        }

        private static bool SaveEnabled(FrmMain main)
        {
            // The tests read the Save item's Enabled state as the sign of whether a project is
            // open after Close or a refused Load.
            return Gui.Field<ToolStripMenuItem>(main, "itm_Main_File_Save").Enabled;
        }

        [Fact]
        public void ProgramStartsWithTheSampleModelAndNoProject()
        {
            // Before any project exists, only New-type jobs are offered: View, Settings and Run
            // stay disabled, with exactly one model loaded.
            List<string> messages = Gui.RunProgram(main =>
            {
                Assert.Null(FrmSplash.SplashForm);
                Assert.Single(Program.models);
                Assert.Null(Program.project);
                Assert.True(Gui.Field<ToolStripMenuItem>(main, "itm_Main_File_New").Enabled);
                Assert.False(Gui.Field<ToolStripMenuItem>(main, "itm_Main_View").Enabled);
                Assert.False(Gui.Field<ToolStripMenuItem>(main, "itm_Main_Settings").Enabled);
                Assert.False(main.toolStripTop.Items["TopTSP_Btn_Run"].Enabled);
            });
            Assert.Empty(messages);
        }

        [Fact]
        public void NewProjectRefusesBadLimitsThenOpensItsViews()
        {
            string folder = NewFolder();
            List<string> refused = null;
            // Starts as Abort so the check below fails unless the refused click left the dialog
            // open without creating a project.
            DialogResult afterRefusal = DialogResult.Abort;
            Gui.RunProgram(main =>
            {
                Menu(main, "itm_Main_File_New_Click", DialogResult.OK, form =>
                {
                    // The folder lacks a trailing separator, yet the expected path below is built
                    // with Path.Combine, so the program must add the separator itself.
                    Gui.Field<TextBox>(form, "txtLocation").Text = folder;   // no trailing separator
                    Gui.Field<TextBox>(form, "txtXInf").Text = "70";         // above X sup (60)
                    // X inf 70 against X sup 60 must be refused; Click collects the single message
                    // box so the refusal's text can be checked.
                    refused = Click(form, "btnOk");
                    afterRefusal = Program.project == null ? form.DialogResult : DialogResult.Abort;
                    Gui.Field<TextBox>(form, "txtXInf").Text = "-5";
                    // A plain click suffices here: -5 is within the limits, so no box opens and
                    // the dialog closes with the new project.
                    Gui.Field<Button>(form, "btnOk").PerformClick();
                });
                Assert.Equal(new[] { "Invalid input data range" }, refused);
                Assert.Equal(DialogResult.None, afterRefusal);   // the dialog stays open
                Assert.Equal(-5f, Program.project.BL.x);
                Assert.Equal(60f, Program.project.TR.x);
                // With no name typed, the project file defaults to project1.prj in the chosen
                // folder.
                Assert.Equal(Path.Combine(folder, "project1.prj"), Program.path);
                Assert.Equal(Program.path, main.stsMain.Items["sts_lbl_ProjectPath"].Text);
                Assert.Equal(DockState.Document, main.frmPlanView.DockState);
                Assert.Equal(DockState.DockLeft, main.frmProperties.DockState);
                Assert.Equal(DockState.DockBottom, main.frmFreqResp.DockState);
                Assert.Equal(DockState.DockBottom, main.frmSPLAudience.DockState);
            });
        }

        /// <summary>
        /// Writes a project as a version without the split frequency and the systems' EQ did.
        /// </summary>
        private class Older : ISerializationSurrogate
        {
            /// <summary>
            /// Lets the real object fill a scratch SerializationInfo, then copies every entry
            /// except index_split_freq and globalEQ, with its declared type, into the info actually
            /// written. The cast requires obj to implement ISerializable.
            /// </summary>
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                SerializationInfo all = new SerializationInfo(obj.GetType(), new FormatterConverter());
                ((ISerializable)obj).GetObjectData(all, context);
                foreach (SerializationEntry e in all)
                    if (e.Name != "index_split_freq" && e.Name != "globalEQ")
                        info.AddValue(e.Name, e.Value, e.ObjectType);
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                // Only writing goes through the surrogate; the program reads the file back without
                // it, so this path is never reached in these tests.
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void LoadRebuildsTheSavedProjectAndRefusesAMissingModel()
        {
            // saved holds the full project, other the same project with an unknown model name, and
            // old the project written without the two fields.
            string folder = NewFolder(), saved = Path.Combine(folder, "hall.prj"), other = Path.Combine(folder, "other.prj"), old = Path.Combine(folder, "old.prj");
            List<string> missing = null;
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, folder);
                // One system and two audience areas, plus a temperature of 25, give Load something
                // to rebuild and the asserts below something to compare.
                main.toolStripTop.Items["TopTSP_Btn_Add"].PerformClick();
                Gui.Invoke(main.frmProperties, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                Gui.Invoke(main.frmProperties, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                Program.project.temperature = 25;
                Menu(main, "itm_Main_File_SaveAs_Click", DialogResult.OK, FileAnswer(saved));
                // After Save As to saved, the model name is changed so that other names a model
                // that does not exist; the in-memory copy is then discarded by answering No at
                // Close.
                Program.project.model_name = "GONE";
                Menu(main, "itm_Main_File_SaveAs_Click", DialogResult.OK, FileAnswer(other));
                Menu(main, "itm_Main_File_Close_Click", DialogResult.No);

                Menu(main, "itm_Main_File_Load_Click", DialogResult.OK, FileAnswer(saved));
                Assert.Single(Program.project.systems);
                // Load rebuilds one sectional view for the one saved system.
                Assert.Single(main.frmSectionalView);
                Assert.Equal(2, Program.project.areas.Count);
                Assert.Equal(25f, Program.project.temperature);
                Assert.Equal(saved, main.stsMain.Items["sts_lbl_ProjectPath"].Text);

                // A file of an older version, without the split frequency and the systems' EQ,
                // loads after a warning for each, with a new project's split frequency and EQ.
                SurrogateSelector older = new SurrogateSelector();
                // The surrogate is registered for both the project and its system type, with
                // StreamingContextStates.All so it matches the context the formatter uses, so each
                // object drops its own two fields.
                foreach (Type type in new[] { typeof(CLAProject), typeof(CLASystem) })
                    older.AddSurrogate(type, new StreamingContext(StreamingContextStates.All), new Older());
                using (Stream file = File.Create(old))
                    new BinaryFormatter { SurrogateSelector = older }.Serialize(file, Program.project);
                Assert.Equal(Enumerable.Repeat("Project file is outdated.\nUpload may be corrupted.", 2),
                             Menu(main, "itm_Main_File_Load_Click", DialogResult.OK, FileAnswer(old)));
                Assert.Single(Program.project.systems);
                // The missing fields take the defaults a new project has: the settings' split
                // frequency and a new CLAGlobalEQ's filter frequencies.
                Assert.Equal(Program.settings.index_split_freq, Program.project.index_split_freq);
                Assert.Equal(new CLAGlobalEQ().filter.Select(f => f.idx_freq), Program.project.globalEQ.filter.Select(f => f.idx_freq));

                // The model check refuses the file with a message naming the model and its
                // version, and no project is left open, so Save is disabled.
                missing = Menu(main, "itm_Main_File_Load_Click", DialogResult.OK, FileAnswer(other));
                Assert.False(SaveEnabled(main));
            });
            Assert.Equal(new[] { "Model GONE 1.0 not found or out of date" }, missing);
        }

        [Fact]
        public void SaveAsWritesTheChosenFileAndSaveWritesItAgain()
        {
            string file = Path.Combine(NewFolder(), "first.prj");
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, Path.GetDirectoryName(file));
                Type(main.frmProperties, "txtAuthor", "Alice", "textbox_string_Validating");
                Menu(main, "itm_Main_File_SaveAs_Click", DialogResult.OK, FileAnswer(file));
                // Save As clears the changed flag and makes the chosen file the project path,
                // shown in the status bar.
                Assert.False(Program.project.changed);
                Assert.Equal(file, Program.path);
                Assert.Equal(file, main.stsMain.Items["sts_lbl_ProjectPath"].Text);
                Type(main.frmProperties, "txtAuthor", "Bob", "textbox_string_Validating");
                // Editing the author sets the project changed again; Save then writes to the same
                // path with no dialog and no message.
                Assert.Empty(Menu(main, "itm_Main_File_Save_Click"));
                Assert.False(Program.project.changed);
            });
            // Read back after the program has ended: the file holds the second author, so Save
            // overwrote what Save As wrote.
            Assert.Equal("Bob", FileSerializer<CLAProject>.DeSerialize(file).author);
        }

        [Fact]
        public void CloseOffersToSaveAndExitEndsTheProgram()
        {
            List<string> close = null, exit = null;
            List<string> left = Gui.RunProgram(main =>
            {
                Gui.NewProject(main, NewFolder());
                // Both prompts are answered No, so nothing is saved; Close disposes the properties
                // pane and disables Save and Close.
                close = Menu(main, "itm_Main_File_Close_Click", DialogResult.No);
                Assert.Null(Program.project);
                Assert.True(main.frmProperties.IsDisposed);
                Assert.False(SaveEnabled(main));
                Assert.False(Gui.Field<ToolStripMenuItem>(main, "itm_Main_File_Close").Enabled);
                // Close left no project, so a new one is opened before Exit is tried.
                Gui.NewProject(main, NewFolder());
                exit = Menu(main, "itm_Main_File_Exit_Click", DialogResult.No);
                Assert.True(main.IsDisposed);
            });
            Assert.Equal(new[] { "Save changes to current project?" }, close);
            Assert.Equal(new[] { "Save changes to current project?" }, exit);
            // After Exit has disposed the main form, no further message remains.
            Assert.Empty(left);
        }

        [Fact]
        public void ImportCopiesTheModelAndAsksBeforeOverwriting()
        {
            // The sample model is copied from the Models folder under the working directory to a
            // new name, so the import adds a file not yet in the models path.
            string model = Path.Combine(NewFolder(), "Imported.mdl");
            File.Copy(Path.Combine("Models", "SampleArray.mdl"), model);
            Gui.RunProgram(main =>
            {
                Assert.Equal(new[] { "Model successfully imported.\nIt is necessary to restart the software." },
                    Menu(main, "itm_Main_File_Import_Click", DialogResult.OK, FileAnswer(model)));
                // ModelsPath is joined by plain concatenation, so it ends with a separator.
                Assert.True(File.Exists(Program.ModelsPath + "Imported.mdl"));
                Assert.Equal(new[] { "Model alredy exist. The file will be overwritten.\n Continue?" },
                    Menu(main, "itm_Main_File_Import_Click", DialogResult.No, FileAnswer(model)));
            });
        }

        [Fact]
        public void ViewItemsShowAndHidePanesAndResetLayoutRestoresThem()
        {
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, NewFolder());
                ToolStripMenuItem view = Gui.Field<ToolStripMenuItem>(main, "itm_Main_View");
                ToolStripMenuItem properties = Gui.Field<ToolStripMenuItem>(main, "itm_Main_View_GeneralProperties");
                ToolStripMenuItem audience = Gui.Field<ToolStripMenuItem>(main, "itm_Main_View_SPLAudience");
                ToolStripMenuItem response = Gui.Field<ToolStripMenuItem>(main, "itm_Main_View_FrequencyResponse");
                // Each DropDownOpening call brings the check marks in line with the panes' current
                // state, so the clicks after it toggle the right way.
                Gui.Invoke(main, "itm_Main_View_DropDownOpening", view, EventArgs.Empty);
                properties.PerformClick();
                response.PerformClick();
                Assert.True(main.frmProperties.IsHidden);
                Assert.True(main.frmFreqResp.IsHidden);
                Assert.False(main.frmSPLAudience.IsHidden);
                // Hiding a pane directly, as closing it would, is reflected only at the next
                // DropDownOpening, where all three items are then unchecked.
                main.frmSPLAudience.Hide();   // as its pane would be closed
                Gui.Invoke(main, "itm_Main_View_DropDownOpening", view, EventArgs.Empty);
                Assert.False(properties.Checked || audience.Checked || response.Checked);
                properties.PerformClick();
                Assert.False(main.frmProperties.IsHidden);
                // Showing the properties pane again puts it back in its own dock place, on the
                // left.
                Assert.Equal(DockState.DockLeft, main.frmProperties.DockState);

                // Reset Layout shows all three panes again and docks the two charts at the bottom.
                Gui.Field<ToolStripMenuItem>(main, "itm_Main_View_ResetLayout").PerformClick();
                Gui.Invoke(main, "itm_Main_View_DropDownOpening", view, EventArgs.Empty);
                Assert.True(properties.Checked && audience.Checked && response.Checked);
                Assert.Equal(DockState.DockBottom, main.frmFreqResp.DockState);
                Assert.Equal(DockState.DockBottom, main.frmSPLAudience.DockState);
            });
        }

        [Fact]
        public void MapImageLoadsIntoThePlanViewAndIsRemoved()
        {
            string picture = Path.Combine(NewFolder(), "map.png");
            // A 20 by 10 pixel bitmap is saved to the temp folder for the file dialog to choose.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(20, 10)) bitmap.Save(picture);
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, NewFolder());
                Menu(main, "itm_Main_Settings_MapImage_Load_Click", DialogResult.OK, FileAnswer(picture));
                // The loaded image is held in the plan view surface's private "image" field;
                // Remove sets it back to null.
                Assert.NotNull(Gui.Field<System.Drawing.Image>(main.frmPlanView.surface, "image"));
                Gui.Invoke(main, "itm_Main_Settings_MapImage_Remove_Click", null, EventArgs.Empty);
                Assert.Null(Gui.Field<System.Drawing.Image>(main.frmPlanView.surface, "image"));
            });
        }

        [Fact]
        public void MapResolutionSetsTheGridStepAndItsTick()
        {
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, NewFolder());
                // A new project starts with a 0.2 step; Low sets 0.5 and High 0.1, and each click
                // unchecks the other resolution items.
                Assert.Equal(0.2f, main.map_resolution);
                Gui.Field<ToolStripMenuItem>(main, "itm_Main_Settings_MapResolution_Low").PerformClick();
                Assert.Equal(0.5f, main.map_resolution);
                Assert.False(Gui.Field<ToolStripMenuItem>(main, "itm_Main_Settings_MapResolution_Medium").Checked);
                Gui.Field<ToolStripMenuItem>(main, "itm_Main_Settings_MapResolution_High").PerformClick();
                Assert.Equal(0.1f, main.map_resolution);
                Assert.False(Gui.Field<ToolStripMenuItem>(main, "itm_Main_Settings_MapResolution_Low").Checked);
            });
        }

        [Fact]
        public void OptionsSetTheViewRangesAndTheListeningPlanes()
        {
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, NewFolder());
                // One system and one area are added, so the options dialog has a sectional view
                // and an area elevation to set.
                main.toolStripTop.Items["TopTSP_Btn_Add"].PerformClick();
                Gui.Invoke(main.frmProperties, "btnAddAudienceArea_Click", null, EventArgs.Empty);
                Menu(main, "itm_Main_Options_Click", DialogResult.OK, form =>
                {
                    Gui.Field<TextBox>(form, "txtMinSect").Text = "90";
                    Gui.Field<TextBox>(form, "txtMaxPlan").Text = "120";
                    // ctrlElements[0] is the dialog's control for the first area; its elevation is
                    // set through its Validating handler before OK.
                    Type(((FrmOptions)form).ctrlElements[0], "txtElevation", "5");
                    Gui.Field<Button>(form, "btnOk").PerformClick();
                });
                // The typed 90 becomes the sectional view's ZMin and 120 the plan view's ZMax.
                Assert.Equal(90.0, main.frmSectionalView[0].surface.ZMin);
                Assert.Equal(120.0, main.frmPlanView.surface.ZMax);
                Assert.Equal(5f, Program.project.areas[0].elevation);
            });
        }

        [Fact]
        public void ChosenPortShowsInTheNetworkTab()
        {
            Gui.RunProgram(main =>
            {
                // SysComPorts is set before the project opens; index 1 picks the second port.
                Program.SysComPorts = new[] { "/dev/ttyS0", "/dev/ttyUSB3" };   // as found at start
                Gui.NewProject(main, NewFolder());
                Menu(main, "itm_Main_COMMsettings_Click", DialogResult.OK, form =>
                {
                    Gui.Field<ComboBox>(form, "cmbPort").SelectedIndex = 1;
                    Gui.Field<Button>(form, "btnOk").PerformClick();
                });
                Assert.Equal("/dev/ttyUSB3", Program.CurrComPort);
                // The network tab shows the chosen port followed by its state, Disconnected here.
                Assert.Equal("/dev/ttyUSB3: Disconnected", Gui.Field<TextBox>(main.frmProperties, "txtPortStatus").Text);
            });
        }

        [Fact]
        public void ProjectTabFieldsAndClimateTakeEffectWithoutASystem()
        {
            List<string> bad = null;
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, NewFolder());
                // No system exists, yet the project tab's fields and the climate still take
                // effect.
                Assert.Null(Program.GetCurrentSystem());
                Type(main.frmProperties, "txtAuthor", "Alice", "textbox_string_Validating");
                Type(main.frmProperties, "txtNotes", "stage left", "textbox_string_Validating");
                Type(main.frmProperties, "txtTemperature", "25");
                Type(main.frmProperties, "txtHumidity", "40");
                // A pressure that does not parse shows one message box and the box reverts to its
                // previous text, 1010.
                bad = Gui.Modal(() => Type(main.frmProperties, "txtPressure", "abc"));
                Assert.Equal("Alice", Program.project.author);
                Assert.Equal("stage left", Program.project.notes);
                Assert.Equal(25f, Program.project.temperature);
                Assert.Equal(40f, Program.project.humidity);
                Assert.Equal("1010", Gui.Field<TextBox>(main.frmProperties, "txtPressure").Text);
                // The speed of sound grows by 0.62 per degree: at 25 degrees that adds 15.5 to
                // FrmMain.CSOUND.
                Assert.Equal(FrmMain.CSOUND + 0.62f * 25, main.GetCSOUND());
            });
            Assert.Equal(new[] { "Not a valid value" }, bad);
        }

        [Fact]
        public void NewProjectSavesTheChangedOneIntoItsOwnFile()
        {
            string folder = NewFolder(), old = Path.Combine(folder, "old.prj");
            Gui.RunProgram(main =>
            {
                Gui.NewProject(main, folder);
                // Save As gives the project its own file, old.prj, before the author is changed.
                Menu(main, "itm_Main_File_SaveAs_Click", DialogResult.OK, FileAnswer(old));
                Type(main.frmProperties, "txtAuthor", "Alice", "textbox_string_Validating");
                Menu(main, "itm_Main_File_New_Click", DialogResult.OK, form =>
                {
                    Gui.Field<TextBox>(form, "txtProjectName").Text = "next";
                    // Yes answers the save question for the changed project, which goes into its
                    // own file, old.prj, and not into the new project's file.
                    Click(form, "btnOk", DialogResult.Yes);
                });
                Assert.Equal(Path.Combine(folder, "next.prj"), Program.path);
            });
            Assert.Equal("Alice", FileSerializer<CLAProject>.DeSerialize(old).author);
            // The new project next.prj becomes the path, but it is not written by being created.
            Assert.False(File.Exists(Path.Combine(folder, "next.prj")));
        }
    }
}
