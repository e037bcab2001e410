/*
 * Drives a dockable property panel whose five tabs edit the open project and the system
 * Program.GetCurrentSystem() returns. InitGUIFromProject loads the Project page and hides the
 * three system pages; UpdateSelectedSystemGUI refills and shows them when a system is selected,
 * and edits flow back through handlers that set project.changed. The GO button resets all angles
 * and runs AutoSplay or a manual splay, which compute source angles, snap them to allowed angles
 * and refill delay_src, using the sourcetype_list that cmbAutosplay_FillItems rebuilds. Network
 * buttons send commands through Program.ComObj, whose network_checked and bAllBoxes flags
 * UpdateNetworkPanel turns into button states.
 */
using LiAr.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace LiAr
{
    public partial class FrmProperties : DockContent
    {
        /// <summary>
        /// Step to which angle and beamwidth are snapped, as 0.5 * Math.Round(v / 0.5). For 3.3
        /// that is Round(6.6) = 7, giving 3.5. Math.Round rounds halves to even by default, so 3.25
        /// gives Round(6.5) = 6 and thus 3.0, not 3.5.
        /// </summary>
        private const float editDigitalPoint_approx = 0.5f;
        private const float editSysPos_approx = 0.01f;

        /// <summary>
        /// Builds and holds the per-area controls on the Audience page; UpdateAudienceAreas and
        /// DisposeCurrentProject work through its ctrlAreas list.
        /// </summary>
        public CLAAudiences audiences;
        /// <summary>
        /// Owns the rows in panLineArraySetup. Its ctrlElements list is indexed by box position,
        /// and ResetSplay and the splay routines write each box's and each source's chosen angle
        /// into those rows' combo boxes.
        /// </summary>
        public CLASystemLayout system;
        /// <summary>
        /// Owns the rows inside panNetworkSetup. CreateLayout rebuilds them whenever the network
        /// state changes, and chkMuteAll_CheckedChanged ticks the mute box of each of its
        /// ctrlElements.
        /// </summary>
        public CLANetworkLayout network;
        /// <summary>
        /// Mechanical view that fills panMechanicalSetup; it is refreshed after changes that move
        /// boxes or alter their angles.
        /// </summary>
        public UCMechanicalView mechanical_view;
        /// <summary>
        /// Raised by btnAutosplayGO_Click for the length of a run. While it is true
        /// UpdateSourcesDelayLine does nothing, because the run computes delay_src itself.
        /// </summary>
        public bool bAutosplayRunning;

        /// <summary>
        /// Distinct source type codes of the current system's boxes, in the order first met,
        /// rebuilt by CreateSourceTypeList. The splay routines and ValidateDigitalPointParams make
        /// one pass per index of this list, so it has to be rebuilt after the boxes change.
        /// </summary>
        public List<int> sourcetype_list;
        /// <summary>
        /// These four public tables are filled once in the constructor, with fixed sizes of 64, 61,
        /// 33 and 5 entries.
        /// </summary>
        public float[] items_freq;
        public float[] items_gain;
        public float[] items_Q;
        public int[] items_type;

        /// <summary>
        /// Builds the form. The designer controls come first, because every later step uses them.
        /// Next come the helper objects that populate the Audience, System setup, Network and
        /// Mechanical pages, and last the fixed value tables.
        /// </summary>
        public FrmProperties()
        {
            InitializeComponent();

            // Replaces the AutoScaleMode of None set in InitializeComponent with the program-wide
            // mode, so this panel scales like the rest of the application.
            this.AutoScaleMode = Program.SWScaleMode;

            // AllPaintingInWmPaint, DoubleBuffer and UserPaint together make the form paint into
            // an off-screen buffer during WM_PAINT only. This keeps the many nested controls from
            // flickering on redraw.
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            int xL = 5;
            // Audience areas start 10 pixels below the add button. With the designer values the
            // button sits at y = 3 and is 24 high, so the first area is placed at (5, 37).
            int yL = btnAddAudienceArea.Location.Y + btnAddAudienceArea.Size.Height+10;
            this.audiences = new CLAAudiences(this.tabPag_General_Audience, new Point(xL, yL));
            // Line array rows go inside the bordered scroll panel on System setup, under its fixed
            // column header labels, which ClearControls leaves in place.
            this.system = new CLASystemLayout(this.panLineArraySetup);
            // Network rows go into the inner panel of panNetworkSetup_container, above the Write
            // and Read Array buttons that share the container.
            this.network = new CLANetworkLayout(this.panNetworkSetup);

            this.mechanical_view = new UCMechanicalView(this.panMechanicalSetup);

            // Docked to fill, so the view follows panMechanicalSetup, which is itself anchored on
            // all four sides of the page.
            this.mechanical_view.Dock = DockStyle.Fill;
            this.panMechanicalSetup.Controls.Add(this.mechanical_view);

            this.sourcetype_list = new List<int>();

            // Starting texts for the digital pointing boxes. cmbSplayType_SelectedIndexChanged
            // parses these back in Manual mode with '.' as the decimal separator, so they have to
            // hold numbers in that form.
            this.txtAngle.Text = "0.0";
            this.txtBeamwidth.Text = "0.0";
            this.bAutosplayRunning = false;
            this.txtTotalWeight.Text = "0";

            // Sixty-four ascending entries, from 20 at index 0 to 28961 at index 63, each set one
            // by one with no formula.
            this.items_freq = new float[64];
            this.items_freq[0] = 20;
            this.items_freq[1] = 22;
            this.items_freq[2] = 25;
            this.items_freq[3] = 28;
            this.items_freq[4] = 32;
            this.items_freq[5] = 36;
            this.items_freq[6] = 40;
            this.items_freq[7] = 45;
            this.items_freq[8] = 50;
            this.items_freq[9] = 57;
            this.items_freq[10] = 63;
            this.items_freq[11] = 71;
            this.items_freq[12] = 80;
            this.items_freq[13] = 90;
            this.items_freq[14] = 101;
            this.items_freq[15] = 113;
            this.items_freq[16] = 127;
            this.items_freq[17] = 143;
            this.items_freq[18] = 160;
            this.items_freq[19] = 180;
            this.items_freq[20] = 202;
            this.items_freq[21] = 226;
            this.items_freq[22] = 254;
            this.items_freq[23] = 285;
            this.items_freq[24] = 320;
            this.items_freq[25] = 359;
            this.items_freq[26] = 403;
            this.items_freq[27] = 453;
            this.items_freq[28] = 508;
            this.items_freq[29] = 570;
            this.items_freq[30] = 640;
            this.items_freq[31] = 718;
            this.items_freq[32] = 806;
            this.items_freq[33] = 905;
            this.items_freq[34] = 1016;
            this.items_freq[35] = 1140;
            this.items_freq[36] = 1280;
            this.items_freq[37] = 1437;
            this.items_freq[38] = 1613;
            this.items_freq[39] = 1810;
            this.items_freq[40] = 2032;
            this.items_freq[41] = 2281;
            this.items_freq[42] = 2560;
            this.items_freq[43] = 2874;
            this.items_freq[44] = 3225;
            this.items_freq[45] = 3620;
            this.items_freq[46] = 4064;
            this.items_freq[47] = 4561;
            this.items_freq[48] = 5120;
            this.items_freq[49] = 5747;
            this.items_freq[50] = 6451;
            this.items_freq[51] = 7241;
            this.items_freq[52] = 8127;
            this.items_freq[53] = 9123;
            this.items_freq[54] = 10240;
            this.items_freq[55] = 11494;
            this.items_freq[56] = 12902;
            this.items_freq[57] = 14482;
            this.items_freq[58] = 16255;
            this.items_freq[59] = 18246;
            this.items_freq[60] = 20480;
            this.items_freq[61] = 22987;
            this.items_freq[62] = 25802;
            this.items_freq[63] = 28961;

            // Sixty-one descending entries from 12 to -30: steps of 0.5 down to -12, then steps of
            // 1 down to -20, then steps of 2 down to -30. No entry is 0, since index 23 holds 0.5
            // and index 24 holds -0.5.
            this.items_gain = new float[61];
            this.items_gain[0] = 12;
            this.items_gain[1] = 11.5f;
            this.items_gain[2] = 11;
            this.items_gain[3] = 10.5f;
            this.items_gain[4] = 10;
            this.items_gain[5] = 9.5f;
            this.items_gain[6] = 9;
            this.items_gain[7] = 8.5f;
            this.items_gain[8] = 8;
            this.items_gain[9] = 7.5f;
            this.items_gain[10] = 7;
            this.items_gain[11] = 6.5f;
            this.items_gain[12] = 6;
            this.items_gain[13] = 5.5f;
            this.items_gain[14] = 5;
            this.items_gain[15] = 4.5f;
            this.items_gain[16] = 4;
            this.items_gain[17] = 3.5f;
            this.items_gain[18] = 3;
            this.items_gain[19] = 2.5f;
            this.items_gain[20] = 2;
            this.items_gain[21] = 1.5f;
            this.items_gain[22] = 1;
            this.items_gain[23] = 0.5f;
            this.items_gain[24] = -0.5f;
            this.items_gain[25] = -1;
            this.items_gain[26] = -1.5f;
            this.items_gain[27] = -2;
            this.items_gain[28] = -2.5f;
            this.items_gain[29] = -3;
            this.items_gain[30] = -3.5f;
            this.items_gain[31] = -4;
            this.items_gain[32] = -4.5f;
            this.items_gain[33] = -5;
            this.items_gain[34] = -5.5f;
            this.items_gain[35] = -6;
            this.items_gain[36] = -6.5f;
            this.items_gain[37] = -7;
            this.items_gain[38] = -7.5f;
            this.items_gain[39] = -8;
            this.items_gain[40] = -8.5f;
            this.items_gain[41] = -9;
            this.items_gain[42] = -9.5f;
            this.items_gain[43] = -10;
            this.items_gain[44] = -10.5f;
            this.items_gain[45] = -11;
            this.items_gain[46] = -11.5f;
            this.items_gain[47] = -12;
            this.items_gain[48] = -13;
            this.items_gain[49] = -14;
            this.items_gain[50] = -15;
            this.items_gain[51] = -16;
            this.items_gain[52] = -17;
            this.items_gain[53] = -18;
            this.items_gain[54] = -19;
            this.items_gain[55] = -20;
            this.items_gain[56] = -22;
            this.items_gain[57] = -24;
            this.items_gain[58] = -26;
            this.items_gain[59] = -28;
            this.items_gain[60] = -30;

            // Thirty-three ascending entries from 0.45 to 18 with uneven steps, so a value can
            // only be found by looking up its index here.
            this.items_Q = new float[33];
            this.items_Q[0] = 0.45f;
            this.items_Q[1] = 0.5f;
            this.items_Q[2] = 0.57f;
            this.items_Q[3] = 0.64f;
            this.items_Q[4] = 0.7f;
            this.items_Q[5] = 0.8f;
            this.items_Q[6] = 0.9f;
            this.items_Q[7] = 1;
            this.items_Q[8] = 1.1f;
            this.items_Q[9] = 1.3f;
            this.items_Q[10] = 1.4f;
            this.items_Q[11] = 1.6f;
            this.items_Q[12] = 1.8f;
            this.items_Q[13] = 2;
            this.items_Q[14] = 2.3f;
            this.items_Q[15] = 2.5f;
            this.items_Q[16] = 2.8f;
            this.items_Q[17] = 3.2f;
            this.items_Q[18] = 3.6f;
            this.items_Q[19] = 4;
            this.items_Q[20] = 4.5f;
            this.items_Q[21] = 5.1f;
            this.items_Q[22] = 5.7f;
            this.items_Q[23] = 6.4f;
            this.items_Q[24] = 7.2f;
            this.items_Q[25] = 8;
            this.items_Q[26] = 9;
            this.items_Q[27] = 10;
            this.items_Q[28] = 11;
            this.items_Q[29] = 13;
            this.items_Q[30] = 14;
            this.items_Q[31] = 16;
            this.items_Q[32] = 18;

            // Five FILTERTYPE codes in a fixed order, bypass first and off last, so position k in
            // this array gives the filter type stored there.
            items_type = new int[5];
            items_type[0] = (int)FILTERTYPE.FILTERTYPE_BYPASS;
            items_type[1] = (int)FILTERTYPE.FILTERTYPE_PEAKING;
            items_type[2] = (int)FILTERTYPE.FILTERTYPE_PEAKING_MINUS;
            items_type[3] = (int)FILTERTYPE.FILTERTYPE_SHELVING;
            items_type[4] = (int)FILTERTYPE.FILTERTYPE_OFF;

        }
        /// <summary>
        /// Hides the System setup page's contents until a system is selected and leaves only the
        /// message label showing. TabSystem_Enable reverses this. UpdateSelectedSystemGUI and
        /// InitGUIFromProject call both.
        /// </summary>
        public void TabSystem_Disable()
        {
            // Under Mono a hidden control does not follow its anchors when the page is resized,
            // and showing the page takes its stale place as its anchor distance. The page's layout
            // is therefore held (once, however often this runs) until Enable resumes it.
            this.tabPag_General_SystemSetup.ResumeLayout();
            this.tabPag_General_SystemSetup.SuspendLayout();
            // lblSystemMessage is itself a child of the page, so this loop hides it too; the next
            // step shows it again.
            foreach (Control ctrl in this.tabPag_General_SystemSetup.Controls)
            {
                ctrl.Visible = false;
            }
            this.lblSystemMessage.Visible = true;

        }
        /// <summary>
        /// Shows every control on the page, resumes the layout held by TabSystem_Disable so
        /// anchored controls settle at the page's current size, and then hides the message label
        /// that the loop just showed.
        /// </summary>
        public void TabSystem_Enable()
        {
            foreach (Control ctrl in this.tabPag_General_SystemSetup.Controls)
            {
                ctrl.Visible = true;
            }
            // Layout resumes only after every control is visible again, so all of them are placed
            // in one pass.
            this.tabPag_General_SystemSetup.ResumeLayout();
            this.lblSystemMessage.Visible = false;
        }
        /// <summary>
        /// Same pattern as TabSystem_Disable for the Network page. The layout is held once, every
        /// child including the message label is hidden, and then the label is shown.
        /// </summary>
        public void TabNetwork_Disable()
        {
            this.tabPag_General_Network.ResumeLayout();
            this.tabPag_General_Network.SuspendLayout();
            foreach (Control ctrl in this.tabPag_General_Network.Controls)
            {
                ctrl.Visible = false;
            }
            this.lblNetworkMessage.Visible = true;
        }
        /// <summary>
        /// Reverses TabNetwork_Disable. As on System setup, the layout resumes only after every
        /// control is visible again.
        /// </summary>
        public void TabNetwork_Enable()
        {
            foreach (Control ctrl in this.tabPag_General_Network.Controls)
            {
                ctrl.Visible = true;
            }
            this.tabPag_General_Network.ResumeLayout();
            this.lblNetworkMessage.Visible = false;
        }
        /// <summary>
        /// Same pattern for the Mechanical setup page, whose children are the mechanical view
        /// panel, the weight box with its label, and the message label.
        /// </summary>
        public void TabMechanical_Disable()
        {
            this.tabPag_General_MechanicalSetup.ResumeLayout();
            this.tabPag_General_MechanicalSetup.SuspendLayout();
            foreach (Control ctrl in this.tabPag_General_MechanicalSetup.Controls)
            {
                ctrl.Visible = false;
            }
            this.lblMechanicalMessage.Visible = true;
        }
        /// <summary>
        /// Reverses TabMechanical_Disable in the same order as the other Enable methods.
        /// </summary>
        public void TabMechanical_Enable()
        {
            foreach (Control ctrl in this.tabPag_General_MechanicalSetup.Controls)
            {
                ctrl.Visible = true;
            }
            this.tabPag_General_MechanicalSetup.ResumeLayout();
            this.lblMechanicalMessage.Visible = false;
        }

        /// <summary>
        /// Refills the System setup, Network and Mechanical pages from the current system, or
        /// empties and hides them when none is selected. Several combo boxes are rebound here.
        /// Handlers that would act on these changes made by code are detached around them, or their
        /// effects are undone afterwards.
        /// </summary>
        public void UpdateSelectedSystemGUI()
        {
            CLASystem currsys = Program.GetCurrentSystem();
            if (currsys != null)
            {

                //update mechanical view
                this.mechanical_view.UpdateGUI();

                //update System tab
                this.cmbSystemFrame.SelectedValueChanged -= new System.EventHandler(this.cmbSystemFrame_SelectedIndexChanged);

                // The frame change handler was detached just before this, so rebinding the list
                // and setting SelectedValue cannot open the frame change dialog. The handler
                // listens to SelectedValueChanged; the designer wires nothing to this combo.
                this.cmbSystemFrame.DataSource = Program.project.GetSystemFrames();
                this.cmbSystemFrame.DisplayMember = "frame";
                this.cmbSystemFrame.ValueMember = "ID_frame";

                // Selects the entry whose ID_frame equals the system's frame name;
                // cmbSystemFrame_SelectedIndexChanged compares SelectedValue with the same name.
                this.cmbSystemFrame.SelectedValue = currsys.frame.name;

                // Reattached with a new delegate. Removing with -= works on a fresh delegate
                // because delegates of the same method and target compare equal, so repeated calls
                // keep exactly one subscription.
                this.cmbSystemFrame.SelectedValueChanged += new System.EventHandler(this.cmbSystemFrame_SelectedIndexChanged);

                // The pinpoint list is rebuilt the same way, with its handler off, so preselecting
                // the stored pinpoint does not call SelectPinpoint or redraw.
                this.cmbPinpoint.SelectedValueChanged -= new System.EventHandler(this.cmbPinpoint_SelectedIndexChanged);

                // assign the list to the ComboBox
                this.cmbPinpoint.DataSource = Program.project.GetFramePinpoints(ref currsys);

                // define the name to display
                this.cmbPinpoint.DisplayMember = "pinpoint";
                // cmbPinpoint_SelectedIndexChanged turns SelectedValue into an int with
                // Convert.ToInt32, so ID_pinpoint values have to convert that way.
                this.cmbPinpoint.ValueMember = "ID_pinpoint";

                // pre-select a value
                this.cmbPinpoint.SelectedValue = currsys.frame.pinpoint;

                this.cmbPinpoint.SelectedValueChanged += new System.EventHandler(this.cmbPinpoint_SelectedIndexChanged);

                // Position is shown with two decimals and rotation with none, both in the current
                // culture. VerifyValue parses them back with the current culture and then rewrites
                // them in its own '.' format.
                this.txtPosX.Text = currsys.position.x.ToString("N2");
                this.txtPosY.Text = currsys.position.y.ToString("N2");
                this.txtPosZ.Text = currsys.position.z.ToString("N2");
                // With N0 a rotation of 12.6 shows as 13; the stored value keeps its decimals.
                this.txtPHI.Text = currsys.rotation.ToString("N0");

                // The angle box always shows the negated angleDP, so an angleDP of 5 is shown as
                // -5.0. VerifyValue, cmbSplayType_SelectedIndexChanged and btnAutosplayGO_Click
                // apply the same -1 when reading the box back.
                int aMul = -1;
                this.txtAngle.Text = (aMul * currsys.angleDP).ToString("N1");

                this.txtBeamwidth.Text = currsys.beamwidthDP.ToString("N1");
                // Saved because setting cmbSplayType below runs cmbSplayType_SelectedIndexChanged,
                // which rebuilds cmbAutosplay and selects its first entry. That selection passes
                // through cmbAutosplay_SelectedIndexChanged and can overwrite index_autosplay. The
                // saved value is put back once the pages are enabled.
                int current_autosplay = currsys.index_autosplay;
                
                
                
                // A negative stored splay type, such as -1, leaves the combo as it is.
                if (currsys.index_splaytype >= 0)
                {
                    // A changed selection fires cmbSplayType_SelectedIndexChanged, which refills
                    // cmbAutosplay and, in Manual mode, reparses and rounds the angle and
                    // beamwidth boxes. Setting the same index again fires nothing.
                    this.cmbSplayType.SelectedIndex = currsys.index_splaytype;
                    // In Manual mode the boxes show the values snapped to 0.5 steps, but angleDP
                    // itself is not changed here. An angleDP of 2.3 shows as -2.5, since 2.3 / 0.5
                    // = 4.6 rounds to 5.
                    if (this.cmbSplayType.SelectedItem.ToString() == "Manual")
                    {
                        float angle_new = (float)(editDigitalPoint_approx * Math.Round(currsys.angleDP / editDigitalPoint_approx));
                        this.txtAngle.Text = (aMul * angle_new).ToString("N1");
                        float beamwidth_new = (float)(editDigitalPoint_approx * Math.Round(currsys.beamwidthDP / editDigitalPoint_approx));
                        this.txtBeamwidth.Text = beamwidth_new.ToString("N1");

                    }
                }


                // If the value changes, this raises chkPresetEnabled_CheckedChanged, which only
                // writes the same value back to the system.
                this.chkPresetEnabled.Checked = Program.GetCurrentSystem().preset_enabled;
                // Preset names are relisted in model order, so preset_indexsel has to be -1 or a
                // valid index into that list; ComboBox rejects any other value.
                this.cmbPreset.Items.Clear();
                foreach (CLAPreset preset in Program.project.model.GetPresets())
                    this.cmbPreset.Items.Add(preset.name);
                this.cmbPreset.SelectedIndex = Program.GetCurrentSystem().preset_indexsel;

                //update lineary setup
                this.system.resetLayout();
                // add current system to panel
                foreach (CLASystemBox box in currsys.boxes)
                {
                    // Rows are added in box order, so ctrlElements[i] belongs to boxes[i].
                    // ResetSplay and the splay routines index ctrlElements by box position and
                    // depend on this.
                    this.system.addElement(box);
                }
                // Drawn once after every row exists, not once per row.
                this.system.DrawLayout();


                //upadte network tab
                bool bRollCall = false;
                // The second CreateLayout flag is whether the last roll call returned any entries.
                if (Program.ComObj.rollCall.Count > 0) bRollCall = true;
                this.network.CreateLayout(Program.ComObj.network_checked, bRollCall);
                // Button states follow the port and the result of the last identify or check.
                this.UpdateNetworkPanel();

                // Resyncs Mute ALL from the boxes' mute flags without sending any commands; see
                // SetCtrl_chkMuteAll_status.
                Program.mainform.frmProperties.SetCtrl_chkMuteAll_status();

                // Pages are shown only after their contents are filled, so the held layout runs
                // once on the final content.
                this.TabSystem_Enable();
                this.TabNetwork_Enable();
                this.TabMechanical_Enable();

                // Undoes the overwrite that the splay type change above can cause.
                currsys.index_autosplay = current_autosplay;

                // The saved entry is reselected only when the rebuilt option list has entries.
                if (currsys.index_autosplay >= 0)
                {
                    if (cmbAutosplay.Items.Count > 0)
                    {
                        this.cmbAutosplay.SelectedIndex = currsys.index_autosplay;
                    }
                }
            }
            else
            {
                // With no system, the rows of both layouts are removed before the pages are
                // hidden, so nothing from the previous system stays on them.
                this.system.resetLayout();
                this.TabSystem_Disable();
                this.network.resetLayout();
                this.TabNetwork_Disable();
                this.TabMechanical_Disable();
            }
        }
        /// <summary>
        /// Recreates the area controls from the project's area list, in project order, after
        /// emptying the control list.
        /// </summary>
        public void UpdateAudienceAreas()
        {

            this.audiences.ctrlAreas.Clear();
            foreach (CLAAudienceArea area in Program.project.areas)
                this.audiences.addArea(area);

        }
        /// <summary>
        /// Loads a whole project into the panel. It fills the Project page, hides the system pages,
        /// rebuilds the audience list, and last lets UpdateSelectedSystemGUI show the system pages
        /// again if a system is already selected. DownloadSettingsFunction calls it again after
        /// taking values from the DSPs.
        /// </summary>
        public void InitGUIFromProject()
        {
            //update project tab
            this.txtProjectName.Text = Program.project.name;
            this.txtAuthor.Text = Program.project.author;
            this.dtpDate.Value = Program.project.date;
            this.txtLocation.Text = Program.project.location;
            // Numbers are written with default ToString in the current culture; once validated,
            // VerifyValue rewrites them with no decimals.
            this.txtTemperature.Text = Program.project.temperature.ToString();
            this.txtPressure.Text = Program.project.pressure.ToString();
            this.txtHumidity.Text = Program.project.humidity.ToString();
            this.txtNotes.Text = Program.project.notes;

            TabSystem_Disable();  // set to disabled until a system is selected
            TabNetwork_Disable();
            TabMechanical_Disable();

            this.UpdateAudienceAreas();

            //update frame panel
            this.UpdateSelectedSystemGUI();
        }
        /// <summary>
        /// Enables the DSP buttons in tiers. With the port closed, all are off. With it open,
        /// Identify and Check are on. Once an identify or check has succeeded (network_checked),
        /// Check settings, Write and Reset are also on. Download and the two Array buttons are on
        /// only when bAllBoxes is set, meaning the boxes found matched the project's total.
        /// </summary>
        public void UpdateNetworkPanel()
        {
            if (Program.ComObj.GetPortStatus())
            {
                this.btnDSP_Identify.Enabled = true;
                this.btnDSP_Check.Enabled = true;
                if (Program.ComObj.network_checked)
                {
                    this.btnDSP_Read.Enabled = true;
                    this.btnDSP_Write.Enabled = true;
                    this.btnDSP_Reset.Enabled = true;
                    if (Program.ComObj.bAllBoxes)
                    {
                        this.btnDSP_WriteArray.Enabled = true;
                        this.btnDSP_ReadArray.Enabled = true;
                        this.btnDSP_Download.Enabled = true;
                    }
                    else
                    {
                        this.btnDSP_WriteArray.Enabled = false;
                        this.btnDSP_ReadArray.Enabled = false;
                        this.btnDSP_Download.Enabled = false;
                    }
                }
                else
                {
                    this.btnDSP_Read.Enabled = false;
                    this.btnDSP_Write.Enabled = false;
                    this.btnDSP_Reset.Enabled = false;
                    this.btnDSP_Download.Enabled = false;
                    this.btnDSP_WriteArray.Enabled = false;
                    this.btnDSP_ReadArray.Enabled = false;
                }
                // For example "COM3: Connected"; the name is whatever Program.CurrComPort holds.
                this.txtPortStatus.Text = Program.CurrComPort + ": Connected";
                this.btnConnect.Text = "Disconnect";
            }
            else
            {
                this.btnDSP_Identify.Enabled = false;
                this.btnDSP_Check.Enabled = false;
                this.btnDSP_Read.Enabled = false;
                this.btnDSP_Write.Enabled = false;
                this.btnDSP_Reset.Enabled = false;
                this.btnDSP_Download.Enabled = false;
                this.btnDSP_WriteArray.Enabled = false;
                this.btnDSP_ReadArray.Enabled = false;
                // An empty port name means no port was chosen, so no name is shown.
                if (Program.CurrComPort == "")
                    this.txtPortStatus.Text = "Disconnected";
                else
                    this.txtPortStatus.Text = Program.CurrComPort + ": Disconnected";
                this.btnConnect.Text = "Connect";
            }
        }

        /// <summary>
        /// Selects a page by a fixed name. The indexes follow the order in which the designer adds
        /// the pages (Project, Audience, System setup, Network, Mechanical setup), so reordering
        /// the pages means changing this map. An unknown name leaves the selection alone. A changed
        /// index raises tabGeneral_SelectedIndexChanged.
        /// </summary>
        public void SelectTab(string name)
        {
            switch (name)
            {
                case "Project":
                    this.tabGeneral.SelectedIndex = 0;
                    break;
                case "Audience":
                    this.tabGeneral.SelectedIndex = 1;
                    break;
                case "SystemSetup":
                    this.tabGeneral.SelectedIndex = 2;
                    break;
                case "Network":
                    this.tabGeneral.SelectedIndex = 3;
                    break;
                case "MechanicalSetup":
                    this.tabGeneral.SelectedIndex = 4;
                    break;
                default:
                    break;
            } // switch (name)
        }

        /// <summary>
        /// Only two pages do work when shown. Mechanical setup refreshes its view. Network rebuilds
        /// its rows from network_checked and resets the button states. That rebuild always passes
        /// false for the wrong-address flag, so marks set by a failed check disappear when the page
        /// is shown again.
        /// </summary>
        private void tabGeneral_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabGeneral.SelectedTab.Name)
            {
                case "tabPag_General_Project":
                    break;
                case "tabPag_General_SystemSetup":
                    break;
                case "tabPag_General_Audience":
                    break;
                case "tabPag_General_MechanicalSetup":
                    this.mechanical_view.UpdateGUI();
                    break;
                case "tabPag_General_Network":
                    if (Program.ComObj.network_checked) { this.network.CreateLayout(true, false); }
                    else this.network.CreateLayout(false, false);
                    this.UpdateNetworkPanel();
                    break;
                default: break;
            } // switch (this.tabGeneral.SelectedTab.Name)
        }

        /// <summary>
        /// Runs on SelectedValueChanged once UpdateSelectedSystemGUI has attached it. A new frame
        /// is applied only after the user confirms in FrmMsgBoxFrame, and applying it discards the
        /// system's boxes and delays. Declining puts the old frame back in the combo.
        /// </summary>
        private void cmbSystemFrame_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLASystem sys = Program.GetCurrentSystem();
            // Re-entering with the system's own frame, as happens when the choice is reverted
            // below, does nothing.
            if (this.cmbSystemFrame.SelectedValue.ToString() != Program.GetCurrentSystem().frame.name)
            {
                // When the current frame is not valid, the new choice is neither applied nor
                // reverted.
                if (Program.GetCurrentSystem().frame.valid)
                {
                    bool isstacked = false;
                    DialogResult boxResult = DialogResult.Cancel;

                    // Looks up the chosen frame in the model only to tell the dialog whether it is
                    // stacked; if no name matches, isstacked stays false.
                    foreach (CLAFrame frame in Program.project.model.GetFrames())
                    {
                        if (frame.name == this.cmbSystemFrame.SelectedValue.ToString())
                        {
                            if (frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                                isstacked = true;
                            break;
                        }
                    }

                    // Only DialogResult.Yes applies the change; any other result, including
                    // closing the dialog, reverts it.
                    FrmMsgBoxFrame frmMsgBoxFrame = new FrmMsgBoxFrame(isstacked);
                    boxResult = frmMsgBoxFrame.ShowDialog(this);
                    if (boxResult == DialogResult.Yes)
                    {
                        Program.project.SelectFrame(this.cmbSystemFrame.SelectedValue.ToString(), ref sys);
                        Program.project.SelectPinpoint(1, ref sys);

                        // The pinpoint list depends on the frame, so it is rebound for the new
                        // frame with its handler off, as in UpdateSelectedSystemGUI.
                        this.cmbPinpoint.SelectedValueChanged -= new System.EventHandler(this.cmbPinpoint_SelectedIndexChanged);
                        this.cmbPinpoint.DataSource = Program.project.GetFramePinpoints(ref sys);
                        this.cmbPinpoint.DisplayMember = "pinpoint";
                        this.cmbPinpoint.ValueMember = "ID_pinpoint";
                        this.cmbPinpoint.SelectedValue = sys.frame.pinpoint;
                        this.cmbPinpoint.SelectedValueChanged += new System.EventHandler(this.cmbPinpoint_SelectedIndexChanged);

                        // The new frame starts at pinpoint 1, which the rebound list shows. Boxes and
                        // per-source delays are cleared, because their geometry belonged to the old frame.
                        sys.delay_src.Clear();

                        // Rows are removed before the box list is emptied, and the drawings are
                        // updated last so they show the empty array.
                        this.system.resetLayout();
                        sys.boxes.Clear();
                        Program.mainform.UpdateSystemDrawings();
                    }
                    else
                        this.cmbSystemFrame.SelectedValue = Program.GetCurrentSystem().frame.name;

                } // if (Program.GetCurrentSystem().frame.valid)
            }
        }

        /// <summary>
        /// Applies a pinpoint the user picked. Only a value that differs from the system's current
        /// pinpoint, on a valid frame, calls SelectPinpoint and redraws. Rebinding in
        /// UpdateSelectedSystemGUI and cmbSystemFrame_SelectedIndexChanged happens with this
        /// handler detached.
        /// </summary>
        private void cmbPinpoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLASystem currsys = Program.GetCurrentSystem();
            if (Convert.ToInt32(cmbPinpoint.SelectedValue) != currsys.frame.pinpoint)
            {
                if (currsys.frame.valid)
                {
                    
                    Program.project.SelectPinpoint(Convert.ToInt32(cmbPinpoint.SelectedValue), ref currsys);
                    Program.mainform.UpdateSystemDrawings();
                }
            }
        }

        /// <summary>
        /// Removes every system row and then every audience area control, each list from its last
        /// index down. With n fixed at the start, index n - i - 1 stays valid even if RemoveElement
        /// or RemoveArea takes its entry out of the list; with 3 rows it visits 2, 1, 0.
        /// </summary>
        public void DisposeCurrentProject()
        {
            int n = this.system.ctrlElements.Count;
            for (int i = 0; i < n; i++)
                this.system.ctrlElements[n - i - 1].RemoveElement();

            n = this.audiences.ctrlAreas.Count;
            for (int i = 0; i < n; i++)
                this.audiences.ctrlAreas[n - i - 1].RemoveArea();
        }

        /// <summary>
        /// On Enter, moves focus to the next tab stop of the main form, searching forward into
        /// nested controls and wrapping at the end. Marking the key handled keeps the Enter
        /// character from reaching the box.
        /// </summary>
        private void textbox_string_KeyPress(object sender, KeyPressEventArgs e)
        {
            // if we read <ENTER> then select next control,
            // that means the Validating event is called automatically
            if (e.KeyChar == (char)Keys.Enter)
            {
                bool ret = Program.mainform.SelectNextControl((System.Windows.Forms.Control)sender, true, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the four free-text Project boxes into the project. The project is marked changed
        /// only when the text differs, so tabbing through unchanged boxes leaves the flag alone.
        /// e.Cancel is never set, so focus always moves on. Boxes with other names are ignored.
        /// </summary>
        private void textbox_string_Validating(object sender, CancelEventArgs e)
        {
            switch (((TextBox)sender).Name)
            {
                case "txtProjectName":
                    if (Program.project.name != ((TextBox)sender).Text)
                    {
                        Program.project.name = ((TextBox)sender).Text;
                        Program.project.changed = true;
                    }
                    break;
                case "txtAuthor":
                    if (Program.project.author != ((TextBox)sender).Text)
                    {
                        Program.project.author = ((TextBox)sender).Text;
                        Program.project.changed = true;

                    }
                    break;
                case "txtLocation":
                    if (Program.project.location != ((TextBox)sender).Text)
                    {
                        Program.project.location = ((TextBox)sender).Text;
                        Program.project.changed = true;

                    }
                    break;
                case "txtNotes":
                    if (Program.project.notes != ((TextBox)sender).Text)
                    {
                        Program.project.notes = ((TextBox)sender).Text;
                        Program.project.changed = true;

                    }
                    break;
                default:
                    break;
            }
        } // private void textbox_string_Validating(object sender, CancelEventArgs e)

        /// <summary>
        /// Enter on a numeric box stores its value at once through VerifyValue and then moves focus
        /// on. If focus leaves the box, Validating runs VerifyValue a second time on the text the
        /// first pass rewrote. For an angle of -3.3, the first pass stores 3.5 and writes -3.5; the
        /// second pass finds 3.5 equal to angleDP and stores nothing new.
        /// </summary>
        private void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // if we read <ENTER> then select next control,
            // that means the Validating event is called automatically
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.VerifyValue(sender);
                bool ret = Program.mainform.SelectNextControl((System.Windows.Forms.Control)sender, true, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Never sets e.Cancel. An invalid entry is not kept but replaced by the last stored value,
        /// and focus moves on.
        /// </summary>
        private void textbox_Validating(object sender, CancelEventArgs e)
        {
            this.VerifyValue(sender);
        }

        /// <summary>
        /// Same Enter handling as the text boxes, for the date picker.
        /// </summary>
        private void dtpDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                bool ret = Program.mainform.SelectNextControl((DateTimePicker)sender, true, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the picker's date whenever it loses focus and marks the project changed even if
        /// the date is unchanged. The text handlers compare first; this one does not.
        /// </summary>
        private void dtpDate_Validating(object sender, CancelEventArgs e)
        {
            Program.project.date = ((DateTimePicker)sender).Value;
            Program.project.changed = true;
        }

        /// <summary>
        /// Parses a numeric box with the current culture. On success it stores the value in the
        /// system or project field the box belongs to; on failure it warns. Either way it rewrites
        /// the box from the stored value, so an invalid entry is replaced by the last good one.
        /// Nothing happens when the box is read-only, or when no system is selected and the box is
        /// not one of the Project tab's (temperature, pressure, humidity).
        /// </summary>
        private void VerifyValue(object sender)
        {
            float value;
            CLASystem sys = Program.GetCurrentSystem();
            // Used only for writing values back: '.' as decimal separator and no group separator
            // whatever the culture, so 1234.5 with two digits is written 1234.50. Parsing below
            // uses the current culture instead. Each case sets the digit count it needs.
            NumberFormatInfo _Provider = new NumberFormatInfo();
            _Provider.NumberDecimalSeparator = ".";
            _Provider.NumberGroupSeparator = String.Empty;
            _Provider.NumberGroupSizes = new int[] { 3 };
            _Provider.NumberDecimalDigits = 1;

            // sys is null when no system is selected. Only the Project page boxes avoid
            // dereferencing it in both switches below.
            if (sys != null || ((TextBox)sender).Parent == tabPag_General_Project)
            {
                // The angle and beamwidth boxes are read-only in Autosplay mode, so there their
                // values change only through the splay code.
                if (((TextBox)sender).ReadOnly == false)
                {
                    // Accepts only an optional leading sign and a decimal point in the current
                    // culture's format. In a culture using '.', "-2.5" parses, while " 2.5", "1e3"
                    // and grouped digits such as "1,000.5" fail and bring up the warning below.
                    if (Single.TryParse(((TextBox)sender).Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.CurrentInfo, out value))
                    {
                        switch (((TextBox)sender).Name)
                        {
                            // A position change is applied and the drawings are redrawn right
                            // away.
                            case "txtPosX":
                                sys.position.x = value;
                                Program.project.changed = true;
                                Program.mainform.UpdateSystemDrawings();
                                break;
                            case "txtPosY":
                                sys.position.y = value;
                                Program.project.changed = true;
                                Program.mainform.UpdateSystemDrawings();
                                break;
                            case "txtPosZ":
                                sys.position.z = value;
                                Program.project.changed = true;
                                Program.mainform.UpdateSystemDrawings();
                                break;
                            // Rotation is clamped to -90..90, so 120 is stored as 90 and the box
                            // is rewritten as 90 with no decimals. The second switch below writes
                            // it again in the same format.
                            case "txtPHI":
                                _Provider.NumberDecimalDigits = 0;
                                Boolean bSat = false;
                                if (value > 90)
                                {
                                    value = 90;
                                    bSat = true;
                                }
                                if (value < -90)
                                {
                                    value = -90;
                                    bSat = true;
                                }
                                sys.rotation = value;
                                if (bSat)
                                    ((TextBox)sender).Text = sys.rotation.ToString("N", _Provider);
                                Program.project.changed = true;
                                Program.mainform.UpdateSystemDrawings();
                                break;
                            case "txtTemperature":
                                Program.project.temperature = value;
                                Program.project.changed = true;
                                break;
                            case "txtPressure":
                                Program.project.pressure = value;
                                Program.project.changed = true;
                                break;
                            case "txtHumidity":
                                Program.project.humidity = value;
                                Program.project.changed = true;
                                break;
                            // The box shows the negated angle, so the parsed value is negated
                            // before comparing. Entering -3.3 gives 3.3; that differs from the
                            // stored angle, so it is snapped to 0.5 * Round(6.6) = 3.5 and stored.
                            // Entering the stored value again changes nothing.
                            case "txtAngle":
                                int aMul = -1;
                                if ((aMul * value) != sys.angleDP)
                                {
                                    value = (float)(editDigitalPoint_approx * Math.Round(((aMul * value) / editDigitalPoint_approx)));
                                    if (sys != null)
                                    {
                                        sys.angleDP = value;
                                    }
                                }

                                Program.project.changed = true;

                                break;
                            // Beamwidth is snapped the same way and stored only when it differs:
                            // 10.2 becomes 0.5 * Round(20.4) = 10.0.
                            case "txtBeamwidth":
                                if (value != sys.beamwidthDP)
                                {
                                    value = (float)(editDigitalPoint_approx * Math.Round((value / editDigitalPoint_approx)));

                                    sys.beamwidthDP = value;

                                    Program.project.changed = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A parse failure stores nothing. The switch below then refills the box
                        // with the value already stored, which discards the bad text.
                        System.Windows.Forms.MessageBox.Show(this, "Not a valid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // Runs after every entry, valid or not. Each box is rewritten from its stored
                    // value in the '.' format and the project is marked changed; for system boxes
                    // the drawings are updated again too. Position gets two decimals; rotation,
                    // temperature, pressure and humidity none; angle and beamwidth one.
                    switch (((TextBox)sender).Name)
                    {
                        case "txtPosX":
                            _Provider.NumberDecimalDigits = 2;
                            ((TextBox)sender).Text = sys.position.x.ToString("N", _Provider);
                            Program.project.changed = true;
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txtPosY":
                            _Provider.NumberDecimalDigits = 2;
                            ((TextBox)sender).Text = sys.position.y.ToString("N", _Provider);
                            Program.project.changed = true;
                            Program.mainform.UpdateSystemDrawings();

                            break;
                        case "txtPosZ":
                            _Provider.NumberDecimalDigits = 2;
                            ((TextBox)sender).Text = sys.position.z.ToString("N", _Provider);
                            Program.project.changed = true;
                            Program.mainform.UpdateSystemDrawings();

                            break;
                        case "txtPHI":
                            _Provider.NumberDecimalDigits = 0;
                            ((TextBox)sender).Text = sys.rotation.ToString("N", _Provider);
                            Program.project.changed = true;
                            Program.mainform.UpdateSystemDrawings();

                            break;
                        case "txtTemperature":
                            // Temperature, pressure and humidity are shown rounded while the
                            // stored value keeps its decimals: 21.6 stays stored as 21.6 but shows
                            // as 22.
                            _Provider.NumberDecimalDigits = 0;

                            Program.project.changed = true;
                            ((TextBox)sender).Text = Program.project.temperature.ToString("N", _Provider);
                            break;
                        case "txtPressure":
                            _Provider.NumberDecimalDigits = 0;

                            Program.project.changed = true;
                            ((TextBox)sender).Text = Program.project.pressure.ToString("N", _Provider);
                            break;
                        case "txtHumidity":
                            _Provider.NumberDecimalDigits = 0;

                            Program.project.changed = true;
                            ((TextBox)sender).Text = Program.project.humidity.ToString("N", _Provider);
                            break;
                        // The angle is shown negated, as in UpdateSelectedSystemGUI, so a stored
                        // 3.5 is written as -3.5.
                        case "txtAngle":
                            _Provider.NumberDecimalDigits = 1;

                            Program.project.changed = true;

                            if (sys != null)
                            {

                                int aMul = -1;
                                ((TextBox)sender).Text = (aMul * sys.angleDP).ToString("N", _Provider);
                            }
                            break;
                        case "txtBeamwidth":
                            _Provider.NumberDecimalDigits = 1;

                            Program.project.changed = true;
                            if (sys != null)
                                ((TextBox)sender).Text = sys.beamwidthDP.ToString("N", _Provider);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls the page back to its origin before adding, because a control added to a scrolled
        /// auto-scrolling container is placed relative to the scrolled view. The main form's area
        /// list is then refilled so it includes the new area.
        /// </summary>
        private void btnAddAudienceArea_Click(object sender, EventArgs e)
        {
            this.tabPag_General_Audience.VerticalScroll.Value = 0;
            this.tabPag_General_Audience.HorizontalScroll.Value = 0;
            this.audiences.addNewArea();
            Program.mainform.FillAreaComboBox();
        }
        /// <summary>
        /// Adds a row through system.addNewElement and discards the splay state built for the old
        /// array. theta is cleared, so UpdateSourcesDelayLine stops recomputing until the next
        /// splay run, and angle and beamwidth are zeroed. Clearing network_checked makes the next
        /// UpdateNetworkPanel turn Check settings, Write and Reset off until Identify or Check runs
        /// again.
        /// </summary>
        private void btnSysElemAdd_Click(object sender, EventArgs e)
        {
            // Same scroll reset as for audience areas, so the new row is placed relative to the
            // panel's origin.
            this.panLineArraySetup_ResetScroll();
            this.system.addNewElement();
            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                if (sys.theta != null)
                    sys.theta.Clear();

                sys.angleDP = 0;
                sys.beamwidthDP = 0;
                int aMul = -1;

                this.txtAngle.Text = (aMul * sys.angleDP).ToString("N1");
                this.txtBeamwidth.Text = sys.beamwidthDP.ToString("N1");

            }
            this.mechanical_view.UpdateGUI();
            Program.ComObj.network_checked = false;
            Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
        }
        /// <summary>
        /// Shows the system's angle and beamwidth with one decimal in the current culture, the
        /// angle negated. Nothing changes when no system is selected.
        /// </summary>
        public void UpdateDigitalPointingEdtBox()
        {
            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                int aMul = -1;
                this.txtAngle.Text = (aMul * sys.angleDP).ToString("N1");
                this.txtBeamwidth.Text = sys.beamwidthDP.ToString("N1");
            }
        }

        /// <summary>
        /// Public so the line array rows can be laid out from the panel's origin before one is
        /// added.
        /// </summary>
        public void panLineArraySetup_ResetScroll()
        {
            this.panLineArraySetup.VerticalScroll.Value = 0;
            this.panLineArraySetup.HorizontalScroll.Value = 0;
        }
        public void panNetworkSetup_ResetScroll()
        {
            this.panNetworkSetup.VerticalScroll.Value = 0;
            this.panNetworkSetup.HorizontalScroll.Value = 0;
        }

        /// <summary>
        /// Removes the line array rows from the panel, walking backward so a removal does not shift
        /// the indexes still to visit. Only children whose runtime type name is exactly
        /// LiAr.UCSystemElement are removed. The six column header labels stay, and a subclass
        /// would not match.
        /// </summary>
        public void ClearControls()
        {

            for (int cnt = panLineArraySetup.Controls.Count - 1; cnt >= 0; cnt--)
            {
                if (panLineArraySetup.Controls[cnt].GetType().ToString().Equals("LiAr.UCSystemElement"))
                    panLineArraySetup.Controls.Remove(panLineArraySetup.Controls[cnt]);
            }
        }

        /// <summary>
        /// Writes a position chosen elsewhere into the boxes and into the current system, then
        /// rebuilds the mechanical blocks. The texts are set even when no system is selected.
        /// </summary>
        public void SetSystemPosition(float x0, float y0, float z0)
        {
            this.txtPosX.Text = x0.ToString("N2");
            this.txtPosY.Text = y0.ToString("N2");
            this.txtPosZ.Text = z0.ToString("N2");

            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                sys.position.x = x0;
                sys.position.y = y0;
                sys.position.z = z0;
            }


            this.mechanical_view.CreateBlocks();
        }



        public bool GetPresetEnabledStatus()
        {
            return this.chkPresetEnabled.Checked;
        }
        /// <summary>
        /// Needs a selected preset: with none, SelectedItem is null and ToString throws
        /// NullReferenceException.
        /// </summary>
        public string GetCmbPresetSelectItems()
        {
            return this.cmbPreset.SelectedItem.ToString();
        }

        /// <summary>
        /// Switches the current system between automatic and manual splay. The option list is
        /// rebuilt for the new mode. Autosplay locks the angle and beamwidth boxes; Manual unlocks
        /// them and snaps the values they hold to 0.5 steps. The chosen index is stored last.
        /// </summary>
        private void cmbSplayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                this.cmbAutosplay.Items.Clear();
                this.cmbAutosplay_FillItems();
                if (this.cmbSplayType.SelectedItem.ToString() == "Autosplay")
                {
                    this.txtAngle.ReadOnly = true;
                    this.txtBeamwidth.ReadOnly = true;
                }
                if (this.cmbSplayType.SelectedItem.ToString() == "Manual")
                {
                    this.txtAngle.ReadOnly = false;
                    this.txtBeamwidth.ReadOnly = false;


                    // Parsing uses '.' as decimal separator whatever the culture, so the boxes
                    // have to hold numbers in that format; otherwise Convert.ToSingle throws
                    // FormatException.
                    NumberFormatInfo _Provider = new NumberFormatInfo();
                    _Provider.NumberDecimalSeparator = ".";
                    _Provider.NumberGroupSeparator = String.Empty;
                    _Provider.NumberGroupSizes = new int[] { 3 };
                    _Provider.NumberDecimalDigits = 1;




                    // The box shows the negated angle: "-2.3" becomes angleDP 2.3, is snapped to
                    // 2.5 and is written back as "-2.5".
                    int aMul = -1;
                    sys.angleDP = (aMul * Convert.ToSingle(this.txtAngle.Text, _Provider));

                    sys.angleDP = (float)(editDigitalPoint_approx * Math.Round(sys.angleDP / editDigitalPoint_approx));
                    this.txtAngle.Text = (((aMul * sys.angleDP))).ToString("N", _Provider);

                    // Beamwidth goes through the same steps without the sign flip.
                    sys.beamwidthDP = Convert.ToSingle(this.txtBeamwidth.Text, _Provider);
                    sys.beamwidthDP = (float)(editDigitalPoint_approx * Math.Round(sys.beamwidthDP / editDigitalPoint_approx));
                    this.txtBeamwidth.Text = ((sys.beamwidthDP)).ToString("N", _Provider);


                }
                sys.index_splaytype = this.cmbSplayType.SelectedIndex;
            }
        }

        /// <summary>
        /// Runs the splay chosen by the two combos on the current system. Autosplay resets every
        /// angle and fits the array to the audience areas. Manual first checks the requested angle
        /// and beamwidth against the sources' angle ranges, and only then resets and applies a
        /// symmetric or asymmetric spread.
        /// </summary>
        private void btnAutosplayGO_Click(object sender, EventArgs e)
        {
            CLASystem sys = Program.GetCurrentSystem();

            if (sys != null)
            {
                // Keeps UpdateSourcesDelayLine idle while this run sets angles and fills delay_src
                // itself.
                this.bAutosplayRunning = true;
                if (this.cmbSplayType.SelectedItem.ToString() == "Autosplay")
                {
                    // Each run starts with all angles at their 0 entry and with delay_src and
                    // theta empty, so the splay routines can append delay and theta entries from
                    // scratch.
                    ResetSplay();

                    if (this.cmbAutosplay.Items.Count > 0)
                    {
                        // These names have to match the ones cmbAutosplay_FillItems adds; any
                        // other entry zeroes angle and beamwidth instead.
                        if (this.cmbAutosplay.SelectedItem.ToString() == "cabinets")
                            this.AutoSplay(AUTOSPLAY.CABINETS);
                        else if (this.cmbAutosplay.SelectedItem.ToString() == "sources (mixed)")
                            this.AutoSplay(AUTOSPLAY.SOURCES);
                        else if (this.cmbAutosplay.SelectedItem.ToString() == "digital")
                            this.AutoSplay(AUTOSPLAY.DIGITAL);
                        else
                        {
                            //not a valid element in the list, initialize all parameters
                            sys.angleDP = 0;
                            this.txtAngle.Text = (-sys.angleDP).ToString("N1");
                            sys.beamwidthDP = 0;
                            this.txtBeamwidth.Text = (sys.beamwidthDP).ToString("N1");
                        }
                    }
                    else
                    {
                        //not a valid element in the list, initialize all parameters
                        sys.angleDP = 0;
                        this.txtAngle.Text = (-sys.angleDP).ToString("N1");
                        sys.beamwidthDP = 0;
                        this.txtBeamwidth.Text = (sys.beamwidthDP).ToString("N1");
                    }
                }
                if (this.cmbSplayType.SelectedItem.ToString() == "Manual")
                {
                    // Uses the stored angleDP and beamwidthDP, already snapped by VerifyValue or
                    // cmbSplayType_SelectedIndexChanged; on success the validation stores them
                    // again.
                    if (this.ValidateDigitalPointParams(sys.angleDP, sys.beamwidthDP))
                    {
                        ResetSplay();
                        // Remembered so that a later invalid request can fall back to these
                        // values.
                        sys.angleDP_lastvalid = sys.angleDP;
                        sys.beamwidthDP_lastvalid = sys.beamwidthDP;

                        // symmetric and asymmetric are offered only when some box allows sources
                        // or digital splay. With an empty list the array is left reset but
                        // unsplayed.
                        if (this.cmbAutosplay.Items.Count > 0)
                        {
                            if (this.cmbAutosplay.SelectedItem.ToString() == "symmetric")
                                this.ManualSplay_Symmetric();
                            if (this.cmbAutosplay.SelectedItem.ToString() == "asymmetric")
                                this.ManualSplay_Asymmetric();
                        }
                    }
                    else
                    {
                        //unvalid angle and beamwidth, restore last valid values
                        sys.angleDP = sys.angleDP_lastvalid;
                        // Falls back to the last values that passed validation, and rewrites both
                        // boxes in the '.' format with the angle negated.
                        sys.beamwidthDP = sys.beamwidthDP_lastvalid;



                        NumberFormatInfo _Provider = new NumberFormatInfo();
                        _Provider.NumberDecimalSeparator = ".";
                        _Provider.NumberGroupSeparator = String.Empty;
                        _Provider.NumberGroupSizes = new int[] { 3 };
                        _Provider.NumberDecimalDigits = 1;

                        this.txtAngle.Text = (-sys.angleDP).ToString("N", _Provider);
                        this.txtBeamwidth.Text = sys.beamwidthDP.ToString("N", _Provider);
                    }

                }

                this.bAutosplayRunning = false;
            }

        }
        /// <summary>
        /// Fills the splay option list for the current mode from the splay types the system's boxes
        /// allow, selects the first option, and rebuilds sourcetype_list. Autosplay offers
        /// cabinets, sources (mixed) and digital, in that fixed order, for each type some box
        /// allows. Manual offers symmetric and asymmetric when any box allows sources or digital.
        /// </summary>
        public void cmbAutosplay_FillItems()
        {
            if (Program.project != null)
            {
                this.cmbAutosplay.Items.Clear();


                // Needs a selected splay type; otherwise SelectedItem is null and ToString throws.
                if (this.cmbSplayType.SelectedItem.ToString() == "Autosplay")
                {
                    bool bCabinets = false;
                    bool bSources = false;
                    bool bDigital = false;
                    bool bbreak = false;
                    if (Program.GetCurrentSystem() != null)
                    {
                        // Scanning stops once all three types have been seen, since no later box
                        // can add a new option.
                        foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                        {
                            foreach (int spt in box.m_boxtype.splaytypes)
                            {
                                // The codes in each box type's splaytypes list are read as
                                // BOX_SPLAYTYPE values.
                                BOX_SPLAYTYPE sptype = (BOX_SPLAYTYPE)spt;
                                if (!bCabinets && (sptype == BOX_SPLAYTYPE.CABINETS))
                                {
                                    bCabinets = true;
                                    if (bCabinets && (bSources != false) && (bDigital != false))
                                        bbreak = true;
                                }
                                else if (!bSources && (sptype == BOX_SPLAYTYPE.SOURCES))
                                {
                                    bSources = true;
                                    if (bCabinets && (bSources != false) && (bDigital != false))
                                        bbreak = true;
                                }
                                else if (!bDigital && (sptype == BOX_SPLAYTYPE.DIGITAL))
                                {
                                    bDigital = true;
                                    if (bCabinets && (bSources != false) && (bDigital != false))
                                        bbreak = true;
                                }
                            }
                            if (bbreak)
                                break;

                        }
                    }
                    if (bCabinets)
                        this.cmbAutosplay.Items.Add("cabinets");
                    if (bSources)
                        this.cmbAutosplay.Items.Add("sources (mixed)");
                    if (bDigital)
                        this.cmbAutosplay.Items.Add("digital");
                }
                else if (this.cmbSplayType.SelectedItem.ToString() == "Manual")
                {
                    bool bDigital = false;
                    if (Program.GetCurrentSystem() != null)
                    {
                        foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                        {
                            foreach (int spt in box.m_boxtype.splaytypes)
                            {
                                BOX_SPLAYTYPE sptype = (BOX_SPLAYTYPE)spt;
                                // One box allowing either type is enough, so the scan stops at the
                                // first one.
                                if ((sptype == BOX_SPLAYTYPE.DIGITAL) || (sptype == BOX_SPLAYTYPE.SOURCES))
                                    bDigital = true;
                            }
                            if(bDigital)
                                break;

                        }
                    }
                    if (bDigital)
                    {
                        this.cmbAutosplay.Items.Add("symmetric");
                        this.cmbAutosplay.Items.Add("asymmetric");
                    }
                }


                // Selecting entry 0 passes through cmbAutosplay_SelectedIndexChanged, which stores
                // 0 as the system's index_autosplay.
                if (this.cmbAutosplay.Items.Count > 0)
                    this.cmbAutosplay.SelectedIndex = 0;

            }
            // Runs even without a project, because CreateSourceTypeList checks for one itself.
            this.CreateSourceTypeList();
        }
        /// <summary>
        /// Fits the current system to the audience areas. It takes the bounding box of every area's
        /// vertical drawing as seen from the system. Then, once per source type (or once in total
        /// for cabinets), it computes target angles with AutoSplay_Params, snaps them to allowed
        /// angles within the splay limit, and writes the choices to the project and the row combos.
        /// For sources and digital it also adds line delays. Last, angleDP and beamwidthDP are
        /// derived from the results.
        /// </summary>
        private void AutoSplay(AUTOSPLAY type)
        {
            float[] x_arr;
            float[] theta;
            float[] xs_new;
            float[] ys_new;

            float x1;
            float y1;
            float x2;
            float y2;
            float xs;
            float ys;


            if (Program.project != null)
            {
                // With no areas at all nothing is done; the caller has already run ResetSplay.
                if (Program.project.areas.Count > 0)
                {


                    bool first = true;
                    float x11 = 0;
                    float y11 = 0;
                    float x12 = 0;
                    float y12 = 0;
                    float xmin = 0;
                    float ymin = 0;
                    float xmax = 0;
                    float ymax = 0;
                    int nStep = 1;

                    int nsrctype_max = 0;
                    int index_box = 0;

                    List<float> fAngleDPs = new List<float>();
                    List<float> fBeamwidths = new List<float>();
                    List<int> index_sel1L = new List<int>();
                    List<int> index_sel2L = new List<int>();

                    // One entry per source of the system, in box order. Entry [1] holds the
                    // source's CLAPoint2D position, and the entry's index is the flat source index
                    // used by delay_src.
                    List<object[]> sources = Program.mainform.GetSystemSources(Program.GetCurrentSystem());

                    foreach (CLAAudienceArea area in Program.project.areas)
                    {
                        // Areas that return no drawing are skipped.
                        List<CLAPoint2D> vpnts = area.GetVerticalDrawings(Program.GetCurrentSystem().position, Program.GetCurrentSystem().rotation);
                        if (vpnts != null)
                        {
                            // x and y bounds are taken separately, with y raised by the area's
                            // elevation, and merged over all areas. Points (2, 1) and (8, 3) at
                            // elevation 0.5 give x from 2 to 8 and y from 1.5 to 3.5.
                            x11 = Math.Min(vpnts[0].x, vpnts[1].x);
                            y11 = Math.Min(vpnts[0].y, vpnts[1].y) + area.elevation;
                            x12 = Math.Max(vpnts[0].x, vpnts[1].x);
                            y12 = Math.Max(vpnts[0].y, vpnts[1].y) + area.elevation;

                            if (first)
                            {
                                xmin = x11;
                                ymin = y11;
                                xmax = x12;
                                ymax = y12;
                                first = false;
                            }
                            else
                            {
                                if (x11 < xmin)
                                    xmin = x11;
                                if (y11 < ymin)
                                    ymin = y11;
                                if (x12 > xmax)
                                    xmax = x12;
                                if (y12 > ymax)
                                    ymax = y12;
                            }

                        }
                    }
                    // first is still true when no area produced a drawing, so nothing is splayed.
                    if (first)
                        return; // no audience area



                    if (type == AUTOSPLAY.CABINETS)
                        nsrctype_max = 1; // one beamwidt/angle_dp for all the cabinets
                    else
                        nsrctype_max = sourcetype_list.Count; // one beamwidt/angle_dp *for each source type*


                    //declare delay_src list
                    foreach (object[] sourceinfo in Program.mainform.GetSystemSources(Program.GetCurrentSystem()))
                        Program.GetCurrentSystem().delay_src.Add(0);

                    // ResetSplay emptied delay_src, so it now holds one zero per source; the delay
                    // step below adds into these entries.
                    CLASystem sys = Program.GetCurrentSystem();

                    int isrctype;
                    for (isrctype = 0; isrctype < nsrctype_max; isrctype++)
                    {
                        // Both selections are rebuilt for each source type: index_sel1L holds box
                        // positions, index_sel2L holds flat source indexes into sources.
                        index_sel1L.Clear();
                        index_sel2L.Clear();
                        // bMatch is not cleared between boxes, so from the first box whose type
                        // allows cabinet splay onward every box is selected along with all its
                        // sources. index_box counts boxes.
                        if (type == AUTOSPLAY.CABINETS)
                        {
                            int ibox = 0;
                            int count = 0;
                            bool bMatch = false;
                            foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                            {
                                // Compares the AUTOSPLAY value's integer with the box's
                                // BOX_SPLAYTYPE codes, so the two enums have to give cabinets and
                                // digital the same number.
                                if (box.m_boxtype.splaytypes.Contains((int)type))
                                    bMatch = true;

                                foreach (CLASource src in box.m_boxtype.sources)
                                {
                                    if(bMatch)
                                        index_sel2L.Add(count);
                                    count++;
                                }

                                if(bMatch)
                                    index_sel1L.Add(ibox);
                                ibox++;
                            }
                            index_box = index_sel1L.Count;
                        }
                        else if (type == AUTOSPLAY.SOURCES)
                        {
                            int ibox = 0;
                            int count = 0;
                            bool bSources = false;
                            bool bMatch = false;
                            foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                            {

                                // Sources mode takes the sources of the current type from boxes
                                // that allow sources or cabinet splay; index_box counts those
                                // sources.
                                if (box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.SOURCES) || box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.CABINETS))
                                    bSources = true;
                                else
                                    bSources = false;
                                bMatch = false;
                                foreach (CLASource src in box.m_boxtype.sources)
                                {
                                    if (bSources && (src.sourcetype == sourcetype_list[isrctype]))
                                    {
                                        bMatch = true;
                                        index_sel2L.Add(count);
                                    }
                                        count++;
                                }
                                if(bSources && bMatch)
                                    index_sel1L.Add(ibox);
                                ibox++;
                            }
                            index_box = index_sel2L.Count;
                        }
                        else if (type == AUTOSPLAY.DIGITAL)
                        {
                            int ibox = 0;
                            int count = 0;
                            bool bDigital = false;
                            bool bMatch = false;
                            foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                            {
                                // Digital mode takes them only from boxes that allow digital
                                // splay.
                                if (box.m_boxtype.splaytypes.Contains((int)type))
                                    bDigital = true;
                                else
                                    bDigital = false;
                                bMatch = false;
                                foreach (CLASource src in box.m_boxtype.sources)
                                {
                                    if (bDigital && (src.sourcetype == sourcetype_list[isrctype]))
                                    {
                                        bMatch = true;
                                        index_sel2L.Add(count);
                                    }
                                    count++;
                                }
                                if (bDigital && bMatch)
                                    index_sel1L.Add(ibox);
                                ibox++;
                            }
                            index_box = index_sel2L.Count;
                        }

                        // A source type with no matching sources is skipped; it only gets zero
                        // fAngleDPs and fBeamwidths entries, so both lists keep one entry per type.
                        if (index_box > 0)
                        {
                            // x_arr holds one half-gap per pair of neighbours, so it has one entry
                            // fewer than index_box; theta and the new positions hold one entry per
                            // element.
                            x_arr = new float[index_box - 1];
                            theta = new float[index_box];
                            xs_new = new float[index_box];
                            ys_new = new float[index_box];

                            // nStep is 1, so this body runs once and the istep == nStep - 1 tests
                            // below are always true.
                            for (int istep = 0; istep < nStep; istep++)
                            {
                                //load constants
                                xs = ((CLAPoint2D)sources[index_sel2L[0]][1]).x;
                                ys = ((CLAPoint2D)sources[index_sel2L[0]][1]).y;

                                // For cabinets each half-gap is half the length of the box's
                                // nextpivot vector: (0.3, 0.4) has length 0.5 and gives 0.25. The
                                // loop reads only the first index_box - 1 selected boxes.
                                if (type == AUTOSPLAY.CABINETS)
                                {
                                    for (int ii = 0; ii < (index_box - 1); ii++)
                                    {
                                        CLASystemBox pivotbox = Program.GetCurrentSystem().boxes[index_sel1L[ii]];
                                        x_arr[ii] = (float)(Math.Sqrt(Math.Pow(pivotbox.m_boxtype.nextpivot.x, 2) + Math.Pow(pivotbox.m_boxtype.nextpivot.y, 2)) / 2);
                                    }
                                }
                                else if ((type == AUTOSPLAY.DIGITAL) || (type == AUTOSPLAY.SOURCES))
                                {
                                    // For sources and digital each half-gap is half the straight
                                    // distance between consecutive selected sources: (0, 0) and
                                    // (0, -0.3) give 0.15.
                                    for (int ii = 0; ii < (index_box - 1); ii++)
                                    {
                                        x1 = ((CLAPoint2D)sources[index_sel2L[ii]][1]).x;
                                        y1 = ((CLAPoint2D)sources[index_sel2L[ii]][1]).y;
                                        x2 = ((CLAPoint2D)sources[index_sel2L[ii + 1]][1]).x;
                                        y2 = ((CLAPoint2D)sources[index_sel2L[ii + 1]][1]).y;
                                        x_arr[ii] = (float)(Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2)) / 2);
                                    }
                                }

                                //vertex computation
                                AutoSplay_Params(xmin, ymin, xmax, ymax,
                                        xs, ys, index_box, x_arr, theta, xs_new, ys_new,  Program.GetCurrentSystem().frame.m_frame.type);
                                // The area bounds' lower-left and upper-right corners form the
                                // target line. theta comes back in whole degrees and is kept in
                                // sys.theta, where UpdateSourcesDelayLine later reads theta[0][0].
                                if (istep == (nStep - 1))
                                    Program.GetCurrentSystem().theta.Add(theta);

                                List<SourceInfo> sourcesINFO = new List<SourceInfo>();
                                // Cabinets get one entry per selected box, holding the connector's
                                // allowed angles. Here index_box is the position within the
                                // selection, and ctrlElements and SelectBoxAngle below are indexed
                                // by that same position.
                                if (type == AUTOSPLAY.CABINETS)
                                {
                                    for (int ibox = 0; ibox < index_box; ibox++)
                                    {
                                        List<float> list_angles = new List<float>();
                                        foreach (float fangle in Program.GetCurrentSystem().boxes[index_sel1L[ibox]].m_connector.angles)
                                        {
                                            list_angles.Add(fangle);
                                        }
                                        SourceInfo item = new SourceInfo();
                                        item.index_box = ibox;
                                        item.index_source = 0;
                                        item.list_angles = list_angles;
                                        sourcesINFO.Add(item);
                                    }
                                }
                                else if (type == AUTOSPLAY.SOURCES)
                                {
                                    // Sources get one entry per matching source, holding its real
                                    // box index and its index inside the box, in the same order as
                                    // index_sel2L. Digital leaves this list empty because its
                                    // angles are used unsnapped.
                                    int count = 0;
                                    for (int ibox = 0; ibox < index_sel1L.Count; ibox++)
                                    {
                                        count = 0;
                                        foreach (CLASource src in Program.GetCurrentSystem().boxes[index_sel1L[ibox]].m_boxtype.sources)
                                        {
                                            if (src.sourcetype == sourcetype_list[isrctype])
                                            {
                                                List<float> list_angles = new List<float>();
                                                foreach (float fangle in src.angles)
                                                {
                                                    list_angles.Add(fangle);
                                                }
                                                SourceInfo item = new SourceInfo();
                                                item.index_box = index_sel1L[ibox];
                                                item.index_source = count;
                                                item.list_angles = list_angles;
                                                sourcesINFO.Add(item);
                                            }
                                            count++;
                                        }
                                    }
                                }

                                float angle2send = 0;
                                float angle_last2send = 0;
                                int index_angle_new = 0;
                                int sign = -1;
                                bool bfirst = true;
                                // Flown frames flip the sign of the computed angles; other frames
                                // keep it.
                                if (Program.GetCurrentSystem().frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)//elevable
                                    sign = -1;
                                else
                                    sign = 1;
                                // One entry per pass of the outer loop, so fAngleDPs[isrctype]
                                // and fBeamwidths[isrctype] belong to source type isrctype.
                                fBeamwidths.Add(0);
                                fAngleDPs.Add(0);
                                // Walks from the last selected element back to the first, so each
                                // choice can be kept within the splay limit of the one after it.
                                for (int ibox = (index_box - 1); ibox >= 0; ibox--)
                                {
                                    float angle_real;
                                    if (type == AUTOSPLAY.CABINETS)
                                    {
                                        // Cabinet angles are relative: box ibox gets the
                                        // difference from its predecessor, and the first box gets
                                        // its absolute angle. Thetas 2, 5, 9 give 2, 3, 4.
                                        if (ibox > 0)
                                            angle_real = theta[ibox] - theta[ibox - 1];
                                        else
                                            angle_real = theta[ibox];
                                    }
                                    else if (type == AUTOSPLAY.SOURCES)
                                    {
                                        if (ibox < (index_box - 1))
                                        {
                                            // At the last source of a box (the first met walking
                                            // backwards), the splay-limit restriction is lifted,
                                            // since the limit applies only between sources inside
                                            // one box.
                                            if (sourcesINFO[ibox].index_box != sourcesINFO[ibox + 1].index_box)
                                                bfirst = true;
                                        }
                                        angle_real = theta[ibox];
                                    }
                                    else
                                        angle_real = theta[ibox];
                                    angle_real = angle_real * sign;


                                    //**only sources and cabinets**
                                    if ((type == AUTOSPLAY.CABINETS) || (type == AUTOSPLAY.SOURCES))
                                    {
                                        // Picks the allowed angle nearest angle_real. The first
                                        // list entry always starts as the candidate. A later entry
                                        // replaces it when at least as near, so ties go to the
                                        // later one, and, except right after a box boundary, only
                                        // if it lies within the splay limit of the previous
                                        // choice. For list 0, 2, 4 and target 3.1 the pick is 4;
                                        // with a previous choice of 1 and a limit of 2 it is 2.
                                        float angle_new = -1;
                                        int count = 0;
                                        index_angle_new = 0;
                                        foreach (float angle_db in sourcesINFO[ibox].list_angles)
                                        {
                                            if (angle_new < 0)
                                            {
                                                angle_new = Math.Abs(angle_db - angle_real);
                                                angle2send = angle_db;
                                                index_angle_new = count;
                                            }
                                            else
                                            {
                                                if (!bfirst)
                                                {
                                                    if (angle_new >= Math.Abs(angle_db - angle_real) && Math.Abs(angle_db - angle_last2send) <= Program.project.model.GetSplayLimit())
                                                    {
                                                        angle_new = Math.Abs(angle_db - angle_real);
                                                        angle2send = angle_db;
                                                        index_angle_new = count;
                                                    }
                                                }
                                                else
                                                {
                                                    if (angle_new >= Math.Abs(angle_db - angle_real))
                                                    {
                                                        angle_new = Math.Abs(angle_db - angle_real);
                                                        angle2send = angle_db;
                                                        index_angle_new = count;
                                                    }
                                                }
                                            }
                                            count++;
                                        }
                                        bfirst = false;
                                    }
                                    else
                                        angle2send = angle_real;
                                    // The next element's limit is measured from this choice.
                                    angle_last2send = angle2send;

                                    //send index
                                    if (type == AUTOSPLAY.CABINETS)
                                    {
                                        // For cabinets the beamwidth is the sum of the relative
                                        // angles chosen for every box but the first: choices of 4
                                        // and 3 for the last two boxes give 7.
                                        if (ibox > 0)
                                        {
                                            fBeamwidths[isrctype] += angle2send;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the beamwidth is the last element's angle
                                        // minus the first element's: 10 and -2 give 12, and a
                                        // single element gives 0.
                                        if (ibox == (index_box - 1))
                                            fBeamwidths[isrctype] = angle2send;
                                        if (ibox == 0)
                                            fBeamwidths[isrctype] -= angle2send;
                                    }

                                    if (type == AUTOSPLAY.CABINETS)
                                    {
                                        // The choice is applied only when its index exists in this
                                        // row's angle combo; SelectBoxAngle takes the index
                                        // 1-based.
                                        if (index_angle_new < this.system.ctrlElements[ibox].cmbElementAngle.Items.Count)
                                        {
                                            Program.project.SelectBoxAngle(index_angle_new + 1, ibox, ref sys);
                                            this.system.ctrlElements[ibox].cmbElementAngle.SelectedIndex = index_angle_new;
                                        }


                                        // At the first box, the part of the computed angle that
                                        // the connector could not provide (computed minus chosen)
                                        // is met by choosing a pinpoint instead. Each pinpoint's
                                        // centre-of-mass angle from GetCenterOfMass is compared
                                        // with it, the nearest wins, and the earliest wins ties.
                                        // The winner's angle becomes this pass's angleDP.
                                        if (ibox == 0)
                                        {
                                            CLAPoint2D point2D = new CLAPoint2D();
                                            float angleDP_tmp = 0;
                                            float beamwidthDP_tmp = 0;
                                            float angleDP = 0;
                                            float mindist = -1;
                                            int pinpoint = 0;
                                            angle_real -= angle2send;
                                            for (int i = 0; i < Program.GetCurrentSystem().frame.m_frame.pinpoints.Count; i++)
                                            {
                                                CLAPoint2D pinpoint2D = Program.GetCurrentSystem().frame.m_frame.pinpoints[i];
                                                Program.GetCurrentSystem().GetCenterOfMass(pinpoint2D, ref point2D, ref beamwidthDP_tmp, ref angleDP_tmp);
                                                if (mindist < 0)
                                                {
                                                    mindist = Math.Abs(angleDP_tmp - angle_real);
                                                    pinpoint = 0;
                                                    angleDP = angleDP_tmp;
                                                }
                                                else
                                                {
                                                    if (mindist > Math.Abs(angleDP_tmp - angle_real))
                                                    {
                                                        mindist = Math.Abs(angleDP_tmp - angle_real);
                                                        pinpoint = i;
                                                        angleDP = angleDP_tmp;
                                                    }
                                                }
                                            }
                                            // The pinpoint is applied only if the combo shows a
                                            // different one.
                                            if (this.cmbPinpoint.SelectedIndex != pinpoint)
                                            {
                                                Program.project.SelectPinpoint(pinpoint, ref sys);
                                                this.cmbPinpoint.SelectedIndex = pinpoint;
                                            }
                                            fAngleDPs[isrctype] = angleDP;

                                        }
                                    }
                                    else if (type == AUTOSPLAY.SOURCES)
                                    {
                                        // Stores the choice 1-based in the project and shows it in
                                        // the source's combo when that index exists. angleDP ends
                                        // as the first source's choice, because the walk finishes
                                        // at element 0.
                                        Program.project.SelectSourceAngle(index_angle_new + 1, sourcesINFO[ibox].index_box, sourcesINFO[ibox].index_source, ref sys);

                                        ComboBox cmbbox = this.system.ctrlElements[sourcesINFO[ibox].index_box].cmbSourceAngleN[sourcesINFO[ibox].index_source];
                                        if (index_angle_new < cmbbox.Items.Count)
                                        {
                                            cmbbox.SelectedIndex = index_angle_new;
                                        }

                                        fAngleDPs[isrctype] = angle2send;
                                    }
                                    else
                                    {
                                        // Digital angles are used as computed, so angleDP ends as
                                        // the first element's angle.
                                        fAngleDPs[isrctype] = angle2send;
                                    }

                                }
                                // Line delays are computed only for sources and digital. Each
                                // delay is the x offset between the source's real and computed
                                // positions divided by GetCSOUND(), then shifted so the smallest
                                // delay is 0.
                                if (istep == (nStep - 1))
                                {
                                    //calcolo dei ritardi di linea solo per SOURCES e DIGITAL
                                    if ((type == AUTOSPLAY.DIGITAL) || (type == AUTOSPLAY.SOURCES))
                                    {
                                        sys.norm_delay = 0;
                                        float[] x_t = new float[index_box];

                                        // calcolo ritardi x
                                        float src_min = 0;
                                        for (int ibox = 0; ibox < index_box; ibox++)
                                        {
                                            // Offsets of -0.0343, 0 and 0.0343 with GetCSOUND() =
                                            // 343 give -0.0001, 0 and 0.0001. After the shift they
                                            // are 0, 0.0001 and 0.0002, and norm_delay is -0.0001.
                                            x_t[ibox] = (((CLAPoint2D)sources[index_sel2L[ibox]][1]).x - xs_new[ibox]) / Program.mainform.GetCSOUND();
                                            if (ibox == 0)
                                                src_min = x_t[ibox];
                                            else
                                            {
                                                if (x_t[ibox] < src_min)
                                                    src_min = x_t[ibox];
                                            }
                                        }
                                        for (int ibox = 0; ibox < index_box; ibox++)
                                        {
                                            x_t[ibox] -= src_min;
                                        }
                                        // Each source type overwrites norm_delay, so the last type
                                        // with sources sets it.
                                        sys.norm_delay = src_min;

                                        // Added rather than set: delay_src starts at zero and each
                                        // source belongs to one type, so each entry receives
                                        // exactly one delay.
                                        for (int ibox = 0; ibox < index_sel2L.Count; ibox++)
                                        {
                                            Program.GetCurrentSystem().delay_src[index_sel2L[ibox]] += x_t[ibox];
                                        }
                                    }
                                } // if (istep == (nStep - 1))
                            }
                        }
                        else
                        {
                            fBeamwidths.Add(0);
                            fAngleDPs.Add(0);
                        }
                    } // for(  isrctype=0; isrctype<nsrctype_max; isrctype++  )
                    // Redrawn once, after all source types are done.
                    Program.mainform.UpdateSystemDrawings();

                    this.mechanical_view.UpdateGUI();

                    NumberFormatInfo _Provider = new NumberFormatInfo();
                    _Provider.NumberDecimalSeparator = ".";
                    _Provider.NumberGroupSeparator = String.Empty;
                    _Provider.NumberGroupSizes = new int[] { 3 };
                    _Provider.NumberDecimalDigits = 1;
                    // Every source type has an entry, a skipped one a zero, so index 0 exists.
                    float tmpangle = fAngleDPs[0];
                    float tmpbw = fBeamwidths[0];
                    // If the first type's angle is 0, the last later type with a nonzero angle
                    // supplies both values, because the scan does not stop at the first match.
                    if (tmpangle == 0)
                    {
                        for (int i = 1; i < nsrctype_max; i++)
                        {
                            if (fAngleDPs[i] != 0)
                            {
                                tmpangle = fAngleDPs[i];
                                tmpbw = fBeamwidths[i];
                            }
                        }
                    }
                    // The final angle is centred on the span, and the beamwidth is widened by
                    // 1.25, the reciprocal of the 0.8 that ValidateDigitalPointParams and the
                    // manual splays apply. An angle of -4 and a span of 12 give 2 and 15, shown as
                    // -2.0 and 15.0.
                    tmpangle += tmpbw / 2;
                    tmpbw *= 1.25f;
                    Program.GetCurrentSystem().angleDP = tmpangle;
                    Program.GetCurrentSystem().beamwidthDP = tmpbw;

                    this.txtAngle.Text = (-tmpangle).ToString("N", _Provider);
                    this.txtBeamwidth.Text = (tmpbw).ToString("N", _Provider);
                }
            }


        } // private void AutoSplay()
        /// <summary>
        /// Checks a requested angle and beamwidth against the sources' angle ranges. The beamwidth
        /// is first narrowed to 80%, giving edges at angle ± bw/2. For every source type, the lower
        /// edge has to lie within the first matching source's allowed angles and the upper edge
        /// within the last one's. On success the values are stored in the system. The first failing
        /// type stops the check and shows a warning. With no system the method returns true.
        /// </summary>
        private bool ValidateDigitalPointParams(float angle, float bw)
        {
            bool notvalidate = false;
            CLASystem sys = Program.GetCurrentSystem();
            float dA;
            float dB;
            List<int[]> index_sel = new List<int[]>();
            int ibox;
            int isrc;
            int nsrctype_max;
            float fangle;
            float xmax = 0;
            float xmin = 0;

            nsrctype_max = sourcetype_list.Count;

            // An angle of 0 and a beamwidth of 10 become 8 wide, so the edges are -4 and 4; a
            // first source allowing -6..2 and a last source allowing -2..6 pass.
            bw = bw * 0.8f;
            dA = angle - bw / 2;
            dB = angle + bw / 2;

            if (sys != null)
            {
                for (int isrctype = 0; isrctype < nsrctype_max; isrctype++)
                {
                    index_sel.Clear();
                    ibox = 0;
                    isrc = 0;
                    bool bSources = false;
                    foreach (CLASystemBox box in sys.boxes)
                    {
                        // Only boxes that allow sources splay count here, while the splay routines
                        // also take cabinet boxes.
                        if (box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.SOURCES))
                            bSources = true;
                        else
                            bSources = false;
                        isrc = 0;
                        foreach (CLASource src in box.m_boxtype.sources)
                        {
                            if (bSources && (src.sourcetype == sourcetype_list[isrctype]))
                            {
                                int[] item = new int[2];
                                item[0] = ibox;
                                item[1] = isrc;
                                index_sel.Add(item);
                            }
                            isrc++;
                        }
                        ibox++;
                    }


                    // A type with no such sources is skipped and cannot fail.
                    if(index_sel.Count > 0)
                    {
                        // Finds the min and max of the first matching source's allowed angles.
                        for(int i=0; i< sys.boxes[index_sel[0][0]].m_boxtype.sources[index_sel[0][1]].angles.Count; i++)
                        {
                            fangle = sys.boxes[index_sel[0][0]].m_boxtype.sources[index_sel[0][1]].angles[i];
                            if (i == 0)
                            {
                                xmin = fangle;
                                xmax = fangle;
                            }
                            else
                            {
                                if (fangle < xmin)
                                    xmin = fangle;
                                if (fangle > xmax)
                                    xmax = fangle;
                            }
                        }

                        if ((dA >= xmin) && (dA <= xmax))
                        {

                            // Same range search, on the last matching source, for the upper edge.
                            for (int i = 0; i < sys.boxes[index_sel[index_sel.Count - 1][0]].m_boxtype.sources[index_sel[index_sel.Count - 1][1]].angles.Count; i++)
                            {
                                fangle = sys.boxes[index_sel[index_sel.Count - 1][0]].m_boxtype.sources[index_sel[index_sel.Count - 1][1]].angles[i];
                                if (i == 0)
                                {
                                    xmin = fangle;
                                    xmax = fangle;
                                }
                                else
                                {
                                    if (fangle < xmin)
                                        xmin = fangle;
                                    if (fangle > xmax)
                                        xmax = fangle;
                                }
                            }

                            if ((dB >= xmin) && (dB <= xmax))
                            {
                                // Dividing by 0.8 restores the requested beamwidth.
                                sys.angleDP = angle;
                                sys.beamwidthDP = bw / 0.8f;
                                notvalidate = false;
                            }
                            else
                            {
                                notvalidate = true;
                                break;
                            }
                        }
                            else
                        {
                            notvalidate = true;
                            break;
                        }
                    }

                }

                if (notvalidate)
                {
                    System.Windows.Forms.MessageBox.Show(this, "Invalidate Param(s).", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            return !notvalidate;

        } // private void ValidateDigitalPointParams()
        /// <summary>
        /// Spreads each source type's sources evenly between the requested edges, without audience
        /// geometry. CBTfunction gets the negated lower edge and the narrowed width and returns
        /// angles that fall by equal steps. Each angle is snapped and delays are added as in
        /// AutoSplay. An angle of 0 and a beamwidth of 10 over five sources give width 8, start 4
        /// and thetas 4, 2, 0, -2, -4, so the sources aim at -4, -2, 0, 2, 4.
        /// </summary>
        private void ManualSplay_Symmetric()
        {
            CLASystem sys = Program.GetCurrentSystem();
            if ((Program.project != null) && (sys != null))
            {
                int index_box = 0;
                float x_1;
                float y_1;
                float[] x_arr;
                float[] theta;
                float[] xs_new;
                float[] ys_new;
                List<int> index_sel1L = new List<int>();
                List<int> index_sel2L = new List<int>();
                List<object[]> sources = Program.mainform.GetSystemSources(Program.GetCurrentSystem());
                int nsrctype_max;
                // Fixed at -1 whatever the frame type.
                int sign = -1;

                nsrctype_max = sourcetype_list.Count;


                //declare delay_src list
                foreach (object[] sourceinfo in Program.mainform.GetSystemSources(Program.GetCurrentSystem()))
                    Program.GetCurrentSystem().delay_src.Add(0);



                for (int isrctype = 0; isrctype < nsrctype_max; isrctype++)
                {

                    index_sel2L.Clear();
                    index_sel1L.Clear();
                    int ibox = 0;
                    int count = 0;
                    bool bMatch = false;
                    bool bSources = false;

                    // Same selection as AutoSplay's sources mode: boxes that allow sources or
                    // cabinet splay, and sources of the current type.
                    foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                    {
                        if (box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.SOURCES) || box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.CABINETS))
                            bSources = true;
                        else
                            bSources = false;
                        bMatch = false;
                        foreach (CLASource src in box.m_boxtype.sources)
                        {
                            if (bSources && (src.sourcetype == sourcetype_list[isrctype]))
                            {
                                bMatch = true;
                                index_sel2L.Add(count);
                            }
                            count++;
                        }
                        if (bSources && bMatch)
                            index_sel1L.Add(ibox);
                        ibox++;
                    }


                    index_box = index_sel2L.Count;




                    if (index_box > 0)
                    {
                        x_arr = new float[index_box - 1];
                        theta = new float[index_box];
                        xs_new = new float[index_box];
                        ys_new = new float[index_box];



                        //load constants
                        x_1 = ((CLAPoint2D)sources[index_sel2L[0]][1]).x;
                        y_1 = ((CLAPoint2D)sources[index_sel2L[0]][1]).y;

                        for (int ii = 0; ii < (index_box - 1); ii++)
                        {
                            float x_12 = ((CLAPoint2D)sources[index_sel2L[ii]][1]).x;
                            float y_12 = ((CLAPoint2D)sources[index_sel2L[ii]][1]).y;
                            float x_2 = ((CLAPoint2D)sources[index_sel2L[ii + 1]][1]).x;
                            float y_2 = ((CLAPoint2D)sources[index_sel2L[ii + 1]][1]).y;
                            x_arr[ii] = (float)(Math.Sqrt(Math.Pow(x_12 - x_2, 2) + Math.Pow(y_12 - y_2, 2)) / 2);
                        }

                        float dB;
                        float dA;
                        dA = sys.angleDP;
                        dB = sys.beamwidthDP;
                        dB *= 0.8f;
                        dA -= (dB / 2);

                        CBTfunction(x_1, y_1, index_box, x_arr,
                            sign * dA, dB, theta, xs_new, ys_new);
                        // Kept so UpdateSourcesDelayLine can start from theta[0][0].
                        sys.theta.Add(theta);

                        List<SourceInfo> sourcesINFO = new List<SourceInfo>();
                        int count2 = 0;
                        for (int ibox2 = 0; ibox2 < index_sel1L.Count; ibox2++)
                        {
                            count2 = 0;
                            foreach (CLASource src in Program.GetCurrentSystem().boxes[index_sel1L[ibox2]].m_boxtype.sources)
                            {
                                if (src.sourcetype == sourcetype_list[isrctype])
                                {
                                    List<float> list_angles = new List<float>();
                                    foreach (float fangle in src.angles)
                                    {
                                        list_angles.Add(fangle);
                                    }
                                    SourceInfo item = new SourceInfo();
                                    item.index_box = index_sel1L[ibox2];
                                    item.index_source = count2;
                                    item.list_angles = list_angles;
                                    sourcesINFO.Add(item);
                                }
                                count2++;
                            }
                        }

                        float angle2send = 0;
                        float angle_last2send = 0;
                        // nfirst marks the element where the splay limit is lifted. It starts as
                        // the last element and becomes the last source of each earlier box when
                        // the walk crosses into that box.
                        int nfirst = sourcesINFO.Count - 1;
                        for (int ibox2 = (index_box - 1); ibox2 >= 0; ibox2--)
                        {
                            if (ibox2 < (index_box - 1))
                            {
                                if (sourcesINFO[ibox2].index_box != sourcesINFO[ibox2 + 1].index_box)
                                    nfirst = ibox2;
                            }
                            float angle_real = sign * theta[ibox2];

                            int index_angle_new = 0;
                            float angle_new = -1;
                            count2 = 0;
                            index_angle_new = 0;
                            foreach (float angle_db in sourcesINFO[ibox2].list_angles)
                            {
                                if (angle_new < 0)
                                {
                                    angle_new = Math.Abs(angle_db - angle_real);
                                    angle2send = angle_db;
                                    index_angle_new = count2;
                                }
                                else
                                {
                                    // Same nearest-angle rule as AutoSplay, with the limit skipped
                                    // only at nfirst.
                                    if (ibox2 != nfirst)
                                    {
                                        if (angle_new >= Math.Abs(angle_db - angle_real) && Math.Abs(angle_db - angle_last2send) <= Program.project.model.GetSplayLimit())
                                        {
                                            angle_new = Math.Abs(angle_db - angle_real);
                                            angle2send = angle_db;
                                            index_angle_new = count2;
                                        }
                                    }
                                    else
                                    {
                                        if (angle_new >= Math.Abs(angle_db - angle_real))
                                        {
                                            angle_new = Math.Abs(angle_db - angle_real);
                                            angle2send = angle_db;
                                            index_angle_new = count2;
                                        }
                                    }
                                }
                                count2++;
                            }
                            angle_last2send = angle2send;


                            //send index
                            Program.project.SelectSourceAngle(index_angle_new + 1, sourcesINFO[ibox2].index_box, sourcesINFO[ibox2].index_source, ref sys);

                            // The row combo shows the choice only when that index exists in it.
                            ComboBox cmbbox = this.system.ctrlElements[sourcesINFO[ibox2].index_box].cmbSourceAngleN[sourcesINFO[ibox2].index_source];
                            if (index_angle_new < cmbbox.Items.Count)
                            {
                                cmbbox.SelectedIndex = index_angle_new;
                            }

                        }

                        //calcolo ritardi x
                        float[] x_t = new float[index_box];
                        // Delays as in AutoSplay: x offset over GetCSOUND(), shifted so the
                        // smallest is 0, then added into delay_src.
                        float src_min = 0;
                        for (int i = 0; i < index_box; i++)
                        {
                            x_t[i] = (((CLAPoint2D)sources[index_sel2L[i]][1]).x - xs_new[i]) / Program.mainform.GetCSOUND();
                            if (i == 0)
                                src_min = x_t[i];
                            else
                            {
                                if (x_t[i] < src_min)
                                    src_min = x_t[i];
                            }
                        }
                        for (int i = 0; i < index_box; i++)
                        {
                            x_t[i] -= src_min;
                        }
                        sys.norm_delay = src_min;


                        for (int i = 0; i < index_sel2L.Count; i++)
                        {
                            Program.GetCurrentSystem().delay_src[index_sel2L[i]] += x_t[i];
                        }


                    }
                }
                Program.mainform.UpdateSystemDrawings();

                this.mechanical_view.UpdateGUI();

            }
        } //private void ManualSplay_Symmetric()

        /// <summary>
        /// Aims the first and last source of each type at the requested lower and upper edges, then
        /// fits the sources between the points where those rays meet the audience. Each ray keeps
        /// its nearest hit ahead of the source across all areas. If either ray hits nothing, a
        /// warning is shown and the method returns, and earlier types keep their new angles. The
        /// two hits become the target line for AutoSplay_Params, and snapping and delays follow as
        /// in the other splays.
        /// </summary>
        private void ManualSplay_Asymmetric()
        {
            CLASystem sys = Program.GetCurrentSystem();

            if ((Program.project != null) && (sys != null))
            {
                // Needs at least one audience area, while the symmetric spread does not.
                if (Program.project.areas.Count > 0)
                {
                    int index_box = 0;
                    List<int> index_sel1L = new List<int>();
                    List<int> index_sel2L = new List<int>();
                    float[] x_arr;
                    List<object[]> sources = Program.mainform.GetSystemSources(Program.GetCurrentSystem());
                    int nsrctype_max;

                    nsrctype_max = sourcetype_list.Count;
                    //declare delay_src list
                    foreach (object[] sourceinfo in sources)
                        Program.GetCurrentSystem().delay_src.Add(0);

                    // Here dB is the lower edge and dA the upper one, the reverse of the names in
                    // ManualSplay_Symmetric. An angle of 5 and a beamwidth of 10 give 1 and 9.
                    float dB = sys.angleDP - sys.beamwidthDP * 0.8f / 2;
                    float dA = sys.angleDP + sys.beamwidthDP * 0.8f / 2;

                    for (int isrctype = 0; isrctype < nsrctype_max; isrctype++)
                    {

                        index_sel2L.Clear();
                        index_sel1L.Clear();
                        int ibox = 0;
                        int count = 0;
                        bool bSources = false;
                        bool bMatch = false;
                        foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                        {
                            if (box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.SOURCES) || box.m_boxtype.splaytypes.Contains((int)BOX_SPLAYTYPE.CABINETS))
                                bSources = true;
                            else
                                bSources = false;
                            bMatch = false;
                            foreach (CLASource src in box.m_boxtype.sources)
                            {
                                if (bSources && (src.sourcetype == sourcetype_list[isrctype]))
                                {
                                    bMatch = true;
                                    index_sel2L.Add(count);
                                }
                                count++;
                            }
                            if (bSources && bMatch)
                                index_sel1L.Add(ibox);
                            ibox++;
                        }


                        index_box = index_sel2L.Count;


                        if (index_box > 0)
                        {
                            float mindist2 = -1;
                            float mindist1 = -1;
                            int sign = -1;
                            PointF spnt = new PointF(0, 0);
                            PointF p0 = new PointF(0, 0);
                            PointF p1 = new PointF(0, 0);
                            PointF p2 = new PointF(0, 0);
                            PointF p3 = new PointF(0, 0);
                            PointF p4 = new PointF(0, 0);
                            PointF pout = new PointF(0, 0);

                            x_arr = new float[index_box - 1];
                            float[] xs_new = new float[index_box];
                            float[] ys_new = new float[index_box];
                            float[] theta = new float[index_box];

                            spnt.X = ((CLAPoint2D)sources[index_sel2L[0]][1]).x;
                            spnt.Y = ((CLAPoint2D)sources[index_sel2L[0]][1]).y;
                            // Ray from the first source at -dB degrees, written as y = m x + q; a
                            // lower edge of 10 gives a slope of tan(-10°), about -0.176.
                            float m1_1 = (float)(Math.Tan((-dB) / 180 * Math.PI));
                            float q1_1 = spnt.Y - m1_1 * spnt.X;

                            // Second ray, from the last selected source at -dA degrees.
                            p4.X = ((CLAPoint2D)sources[index_sel2L[index_box - 1]][1]).x;
                            p4.Y = ((CLAPoint2D)sources[index_sel2L[index_box - 1]][1]).y;
                            float m1_2 = (float)(Math.Tan((-dA) / 180 * Math.PI));
                            float q1_2 = p4.Y - m1_2 * p4.X;

                            bool bintersection;
                            foreach (CLAAudienceArea area in Program.project.areas)
                            {
                                List<CLAPoint2D> vpnts = area.GetVerticalDrawings(Program.GetCurrentSystem().position, Program.GetCurrentSystem().rotation);
                                // An area the system's plane does not cross has no drawing and is
                                // skipped, as in AutoSplay.
                                if (vpnts == null)
                                    continue;
                                // p0 is always the point with the smaller x, so the area's line
                                // runs left to right.
                                if (vpnts[0].x < vpnts[1].x)
                                {
                                    p0.X = vpnts[0].x;
                                    p0.Y = vpnts[0].y;
                                    p1.X = vpnts[1].x;
                                    p1.Y = vpnts[1].y;
                                }
                                else
                                {
                                    p0.X = vpnts[1].x;
                                    p0.Y = vpnts[1].y;
                                    p1.X = vpnts[0].x;
                                    p1.Y = vpnts[0].y;
                                }

                                // Only crossings ahead of the source, at greater x, count; see
                                // FindIntersectionPoint.
                                bintersection = FindIntersectionPoint(m1_1, q1_1, spnt, p0, p1, ref pout);
                                if (bintersection)
                                {
                                    float dist = (float)(Math.Sqrt(Math.Pow(spnt.X - pout.X, 2) + Math.Pow(spnt.Y - pout.Y, 2)));
                                    // The distance starts at -1, meaning not found yet. The
                                    // nearest crossing wins.
                                    if (mindist1 < 0)
                                    {
                                        mindist1 = dist;
                                        p2 = pout;
                                    }
                                    else
                                    {
                                        if (dist < mindist1)
                                        {
                                            mindist1 = dist;
                                            p2 = pout;
                                        }
                                    }
                                }
                                // The last source's ray keeps its own nearest crossing in p3.
                                bintersection = FindIntersectionPoint(m1_2, q1_2, p4, p0, p1, ref pout);
                                if (bintersection)
                                {
                                    float dist = (float)(Math.Sqrt(Math.Pow(p4.X - pout.X, 2) + Math.Pow(p4.Y - pout.Y, 2)));
                                    if (mindist2 < 0)
                                    {
                                        mindist2 = dist;
                                        p3 = pout;
                                    }
                                    else
                                    {
                                        if (dist < mindist2)
                                        {
                                            mindist2 = dist;
                                            p3 = pout;
                                        }
                                    }
                                }
                            } //foreach (CLAAudienceArea area in system.areas)


                            // If either ray misses every area, the whole method stops here; source
                            // types handled in earlier passes keep their new angles and delays.
                            if (mindist2 < 0 || mindist1 < 0)
                            {
                                System.Windows.Forms.MessageBox.Show(this, "One or more sources do not cross any audience area.\n\rModify angle and/or beamwidth parameters.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            float x_1 = ((CLAPoint2D)sources[index_sel2L[0]][1]).x;
                            float y_1 = ((CLAPoint2D)sources[index_sel2L[0]][1]).y;
                            for (int ii = 0; ii < (index_box - 1); ii++)
                            {
                                float x_12 = ((CLAPoint2D)sources[index_sel2L[ii]][1]).x;
                                float y_12 = ((CLAPoint2D)sources[index_sel2L[ii]][1]).y;
                                float x_2 = ((CLAPoint2D)sources[index_sel2L[ii + 1]][1]).x;
                                float y_2 = ((CLAPoint2D)sources[index_sel2L[ii + 1]][1]).y;
                                x_arr[ii] = (float)(Math.Sqrt(Math.Pow(x_12 - x_2, 2) + Math.Pow(y_12 - y_2, 2)) / 2);
                            }


                            // calcolo del theta dal punto intesezione dB e dA
                            PointF tmppoint = p2;
                            // After the swap, AutoSplay_Params receives the last source's hit as
                            // (x0, y0) and the first source's hit as (xf, yf).
                            p2 = p3;
                            p3 = tmppoint;
                            // The frame type decides which end of that line the first source aims
                            // at, as AutoSplay_Params lays its targets out.
                            AutoSplay_Params(p2.X, p2.Y, p3.X, p3.Y, x_1, y_1, index_box
                                                , x_arr, theta, xs_new, ys_new,  Program.GetCurrentSystem().frame.m_frame.type);
                            // Kept for UpdateSourcesDelayLine, as in the other splays.
                            sys.theta.Add(theta);

                            List<SourceInfo> sourcesINFO = new List<SourceInfo>();
                            int count2 = 0;
                            for (int ibox2 = 0; ibox2 < index_sel1L.Count; ibox2++)
                            {
                                count2 = 0;
                                foreach (CLASource src in Program.GetCurrentSystem().boxes[index_sel1L[ibox2]].m_boxtype.sources)
                                {
                                    if (src.sourcetype == sourcetype_list[isrctype])
                                    {
                                        List<float> list_angles = new List<float>();
                                        foreach (float fangle in src.angles)
                                        {
                                            list_angles.Add(fangle);
                                        }
                                        SourceInfo item = new SourceInfo();
                                        item.index_box = index_sel1L[ibox2];
                                        item.index_source = count2;
                                        item.list_angles = list_angles;
                                        sourcesINFO.Add(item);
                                    }
                                    count2++;
                                }
                            }

                            float angle2send = 0;
                            float angle_last2send = 0;
                            // The limit starts lifted for the last element and is lifted again
                            // each time the walk enters another box.
                            bool bfirst = true;
                            for (int ibox2 = (index_box - 1); ibox2 >= 0; ibox2--)
                            {
                                // As in ManualSplay_Symmetric, the splay limit is lifted where the
                                // previous choice belonged to another box.
                                if (ibox2 < (index_box - 1))
                                {
                                    if (sourcesINFO[ibox2].index_box != sourcesINFO[ibox2 + 1].index_box)
                                        bfirst = true;
                                }



                                // sign is -1 whatever the frame type, as in ManualSplay_Symmetric.
                                float angle_real = sign * theta[ibox2];

                                int index_angle_new = 0;
                                float angle_new = -1;
                                count2 = 0;
                                index_angle_new = 0;
                                foreach (float angle_db in sourcesINFO[ibox2].list_angles)
                                {
                                    if (angle_new < 0)
                                    {
                                        angle_new = Math.Abs(angle_db - angle_real);
                                        angle2send = angle_db;
                                        index_angle_new = count2;
                                    }
                                    else
                                    {
                                        if (!bfirst)
                                        {
                                            if (angle_new >= Math.Abs(angle_db - angle_real) && Math.Abs(angle_db - angle_last2send) <= Program.project.model.GetSplayLimit())
                                            {
                                                angle_new = Math.Abs(angle_db - angle_real);
                                                angle2send = angle_db;
                                                index_angle_new = count2;
                                            }
                                        }
                                        else
                                        {
                                            if (angle_new >= Math.Abs(angle_db - angle_real))
                                            {
                                                angle_new = Math.Abs(angle_db - angle_real);
                                                angle2send = angle_db;
                                                index_angle_new = count2;
                                            }
                                        }
                                    }
                                    count2++;
                                }
                                bfirst = false;
                                angle_last2send = angle2send;


                                //send index
                                Program.project.SelectSourceAngle(index_angle_new + 1, sourcesINFO[ibox2].index_box, sourcesINFO[ibox2].index_source, ref sys);

                                ComboBox cmbbox = this.system.ctrlElements[sourcesINFO[ibox2].index_box].cmbSourceAngleN[sourcesINFO[ibox2].index_source];
                                if (index_angle_new < cmbbox.Items.Count)
                                {
                                    cmbbox.SelectedIndex = index_angle_new;
                                }

                            }
                            //calcolo ritardi x
                            float[] x_t = new float[index_box];
                            // Delays as in AutoSplay.
                            float src_min = 0;
                            for (int i = 0; i < index_box; i++)
                            {
                                x_t[i] = (((CLAPoint2D)sources[index_sel2L[i]][1]).x - xs_new[i]) / Program.mainform.GetCSOUND();
                                if (i == 0)
                                    src_min = x_t[i];
                                else
                                {
                                    if (x_t[i] < src_min)
                                        src_min = x_t[i];
                                }
                            }
                            for (int i = 0; i < index_box; i++)
                            {
                                x_t[i] -= src_min;
                            }
                            sys.norm_delay = src_min;

                            for (int i = 0; i < index_sel2L.Count; i++)
                            {
                                Program.GetCurrentSystem().delay_src[index_sel2L[i]] += x_t[i];
                            }
                        }
                    }

                    Program.mainform.UpdateSystemDrawings();

                    this.mechanical_view.UpdateGUI();

                } // if(frmMain.project.areas.Count() > 0)
            } // if (frmMain.project != null)
        }


        /// <summary>
        /// Puts every box's connector angle and every source's angle back to the entry equal to 0,
        /// or to the first entry when no entry is 0, in both the project and the row combos.
        /// delay_src and theta are emptied. Relies on ctrlElements matching boxes one to one and on
        /// one cmbSourceAngleN per source.
        /// </summary>
        private void ResetSplay()
        {
            int n = Program.GetCurrentSystem().boxes.Count;
            int ibox = 0;
            int j = 0;

            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                if (sys.delay_src != null)
                    sys.delay_src.Clear();

                if (sys.theta != null)
                    sys.theta.Clear();



                foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                {
                    // FindIndex returns -1 when nothing matches. Angles -2, 0, 2 give index 1,
                    // stored 1-based as 2; angles 1, 3 give index 0.
                    int index = box.m_connector.angles.FindIndex(AngleZero);
                    if (index < 0)
                        index = 0;

                    Program.project.SelectBoxAngle(index + 1, ibox, ref sys);
                    this.system.ctrlElements[ibox].cmbElementAngle.SelectedIndex = index;
                    j = 0;
                    foreach (CLASource src in box.m_boxtype.sources)
                    {
                        index = src.angles.FindIndex(AngleZero);
                        if (index < 0)
                            index = 0;

                        Program.project.SelectSourceAngle(index + 1, ibox, j, ref sys);
                        this.system.ctrlElements[ibox].cmbSourceAngleN[j].SelectedIndex = index;
                        j++;
                    }

                    ibox++;

                }
            }
        }

        /// <summary>
        /// Exact comparison: 0.0001 does not match, while -0.0 does, because IEEE float treats it
        /// as equal to 0.
        /// </summary>
        private static bool AngleZero(float val)
        {
            if (val == 0)
                return true;
            else
                return false;
        }

        //angolo = arctan( (y' - y0)/(x' - x0) )

        private void AutoSplay_Params(float x0, float y0, float xf, float yf,
                                        float xs, float ys, int N, float[] r, float[] theta, float[] xs_new, float[] ys_new,  FRAMETYPE type)
        {
            // Computes whole-degree aiming angles that spread N elements evenly over the line from
            // (x0, y0) to (xf, yf). The targets are N equal steps along that line. For flown
            // frames x[N-1] is the far end (xf, yf); for stacked frames it is (x0, y0). With (10,
            // 0), (30, 0) and N = 3, flown targets are x = 10, 20, 30 and stacked targets are 30,
            // 20, 10. For any other frame type the targets stay at 0.
            float[] x;
            float[] y;
            float[] xout;
            float[] yout;
            float xtot;
            float ytot;
            float s_theta;
            float a_theta;


            x = new float[N];
            y = new float[N];
            xout = new float[N];
            yout = new float[N];

            xs_new[0] = xs;
            ys_new[0] = ys;

            // Stacked frames reverse the direction in which half-gaps are stepped from each
            // source.
            int sign = 1;
            if (type == FRAMETYPE.FRAMETYPE_FLOWN)//elevable
            {
                x[N - 1] = xf;
                y[N - 1] = yf;
                //calcolo posizioni in assenza di def.angolare
                xtot = (xf - x0) / ((float)N - 1);
                // With N = 1 the step divides by zero, which in float math gives infinity or NaN,
                // but no loop uses it and only theta[0] is computed.
                ytot = (yf - y0) / ((float)N - 1);

                for (int i = N - 1; i >= 1; i--)
                {
                    x[i - 1] = x[i] - xtot;
                    y[i - 1] = y[i] - ytot;
                }
                sign = 1;
            }
            else if (type == FRAMETYPE.FRAMETYPE_STACKED)//stacked
            {
                x[N - 1] = x0;
                y[N - 1] = y0;
                xtot = (xf - x0) / ((float)N - 1);
                ytot = (yf - y0) / ((float)N - 1);

                for (int i = N - 1; i >= 1; i--)
                {
                    x[i - 1] = x[i] + xtot;
                    y[i - 1] = y[i] + ytot;
                }
                sign = -1;
            }

            //primo passo per determinare le posizioni xout e yout

            //prima approssimazione di theta e di conseguenza xs_new e ys_new
            theta[0] = (float)Math.Round(Math.Atan((y[N - 1] - ys) / (double)(x[N - 1] - xs)) * 180 / Math.PI);
            // theta[0] aims the first source at x[N-1]: a source at (0, 5) and a target at (30, 0)
            // give atan(-5/30) ≈ -9.46°, rounded to -9. Each step then walks half a gap r[i] along
            // the current angle to xout. From there it aims at the next target x[N-i-2], offset by
            // asin(r[i] / phi), and walks another r[i] to the next source position. If r[i]
            // exceeds phi, Math.Asin returns NaN.
            for (int i = 0; i < (N - 1); i++)
            {
                xout[i] = xs_new[i] + sign * r[i] * (float)Math.Sin(theta[i] / 180.0 * Math.PI);
                yout[i] = ys_new[i] - sign * r[i] * (float)Math.Cos(theta[i] / 180.0 * Math.PI);


                float phi = (float)Math.Sqrt(Math.Pow(xout[i] - x[N - i - 2], 2) + Math.Pow(yout[i] - y[N - i - 2], 2));
                s_theta = (float)Math.Asin(r[i] / phi);
                a_theta = (float)Math.Atan((yout[i] - y[N - i - 2]) / (xout[i] - x[N - i - 2]));
                // The sign of a_theta decides which way the asin offset is applied, and the result
                // is rounded to whole degrees before the next position is derived from it.
                if (a_theta > 0)
                    theta[i + 1] = (float)Math.Round((a_theta - s_theta) * 180 / Math.PI);
                else
                    theta[i + 1] = (float)Math.Round((a_theta + s_theta) * 180 / Math.PI);
                xs_new[i + 1] = xout[i] + sign * r[i] * (float)Math.Sin(theta[i + 1] / 180.0 * Math.PI);
                ys_new[i + 1] = yout[i] - sign * r[i] * (float)Math.Cos(theta[i + 1] / 180.0 * Math.PI);

            }//for (int i = 0; i < (N - 1); i++)
        } // private void AutoSplay_Params(float x0, float y0, float xf, float yf...)


        /// <summary>
        /// Spreads N angles evenly, starting at angleDP and falling by beamwidthDP / (N - 1) each
        /// step. It then chains positions: from each source, half a gap r along its angle to a
        /// joint, then half a gap along the next angle to the next source. Angles are not rounded.
        /// Start 4, width 8 and N = 5 give 4, 2, 0, -2, -4. With N = 1 only theta[0] and the first
        /// position are set.
        /// </summary>
        private void CBTfunction(float x1, float y1, int N, float[] r,
                                float angleDP, float beamwidthDP, float[] theta, float[] xs_new, float[] ys_new)
        {
            float[] xout = new float[N];
            float[] yout = new float[N];

            theta[0] = angleDP;
            float tmp = beamwidthDP / (N - 1);
            for (int i = 1; i < N; i++)
            {
                theta[i] = theta[i - 1] - tmp;
            }

            xs_new[0] = x1;
            ys_new[0] = y1;
            if (N > 1)
            {
                xout[0] = xs_new[0] + r[0] * (float)Math.Sin(theta[0] / 180.0 * Math.PI);
                yout[0] = ys_new[0] - r[0] * (float)Math.Cos(theta[0] / 180.0 * Math.PI);
                for (int i = 1; i < (N); i++)
                {
                    xs_new[i] = xout[i - 1] + r[i - 1] * (float)Math.Sin(theta[i] / 180.0 * Math.PI);
                    ys_new[i] = yout[i - 1] - r[i - 1] * (float)Math.Cos(theta[i] / 180.0 * Math.PI);
                    if (i < (N - 1))
                    {
                        xout[i] = xs_new[i] + r[i] * (float)Math.Sin(theta[i] / 180.0 * Math.PI);
                        yout[i] = ys_new[i] - r[i] * (float)Math.Cos(theta[i] / 180.0 * Math.PI);
                    }
                }
            }

        }

        /// <summary>
        /// Recomputes the line delays of one source type from the angles currently chosen in the
        /// combos, unless a splay run is in progress. The chain starts at theta[0][0] from the last
        /// splay run; with no splay run since the last reset the delays are left as they are.
        /// </summary>
        public void UpdateSourcesDelayLine(int src_type)
        {
            if ((Program.project != null) && (!this.bAutosplayRunning))
            {

                CLASystem sys = Program.GetCurrentSystem();

                List<object[]> sources = Program.mainform.GetSystemSources(sys);
                List<int[]> index_sel = new List<int[]>();
                List<CLASource> select_src = new List<CLASource>();
                int isrc = 0;
                int ibox = 0;
                int count = 0;
                // index_sel entries are [box index, source index in the box, flat source index];
                // count ends as the total number of sources.
                foreach (CLASystemBox box in sys.boxes)
                {
                    isrc = 0;
                    foreach (CLASource src in box.m_boxtype.sources)
                    {
                        if (src.sourcetype == src_type)
                        {
                            int[] item = new int[3];
                            item[0] = ibox;
                            item[1] = isrc;
                            item[2] = count;
                            select_src.Add(src);
                            index_sel.Add(item);
                        }
                        isrc++;
                        count++;
                    }
                    ibox++;
                }


                // delay_src is padded with zeros only when empty; otherwise its length is taken to
                // match the source count already.
                if (sys.delay_src.Count == 0)
                {
                    for (int i = 0; i < count; i++)
                        sys.delay_src.Add(0);
                }

                int index_sel_box = index_sel.Count;
                // Needs at least two sources of this type and a theta from an earlier splay run;
                // otherwise the delays stay as they are.
                if (index_sel_box > 1 && sys.theta.Count > 0)
                {
                    float[] xs_new = new float[index_sel_box];
                    float[] ys_new = new float[index_sel_box];
                    float[] r_0 = new float[index_sel_box - 1];
                    float[] angle_0 = new float[index_sel_box];
                    float xs_first;
                    float ys_first;
                    float x1;
                    float y1;
                    float x2;
                    float y2;
                    int sign = -1;



                    // Flown frames use +1 and others -1, the reverse of AutoSplay's choice.
                    if (Program.GetCurrentSystem().frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)//elevable
                        sign = 1;
                    else
                        sign = -1;
                    xs_first = ((CLAPoint2D)sources[index_sel[0][2]][1]).x;
                    ys_first = ((CLAPoint2D)sources[index_sel[0][2]][1]).y;

                    for (int ii = 0; ii < (index_sel_box - 1); ii++)
                    {
                        x1 = ((CLAPoint2D)sources[index_sel[ii][2]][1]).x;
                        y1 = ((CLAPoint2D)sources[index_sel[ii][2]][1]).y;
                        x2 = ((CLAPoint2D)sources[index_sel[ii + 1][2]][1]).x;
                        y2 = ((CLAPoint2D)sources[index_sel[ii + 1][2]][1]).y;
                        r_0[ii] = (float)(Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2)) / 2);
                        // Entry [3] of a source is unboxed as float, so it has to hold a boxed
                        // float; any other boxed type throws InvalidCastException. These angles go
                        // to Math.Sin and Math.Cos as they are, while theta[0][0] below is
                        // converted from degrees.
                        angle_0[ii] = sign * (float)sources[index_sel[ii][2]][3];
                    }
                    angle_0[index_sel_box - 1] = sign * (float)sources[index_sel[index_sel_box - 1][2]][3];
                    GetPositionFromAngle(xs_first, ys_first, index_sel_box, r_0, angle_0, sys.theta[0][0] / 180.0 * Math.PI, xs_new, ys_new);

                    float[] x_t = new float[index_sel_box];
                    float mindelay = 0;
                    sys.norm_delay = 0;
                    for (int ii = 0; ii < index_sel_box; ii++)
                    {
                        // Same delay rule as the splay routines, but the results replace this
                        // type's entries instead of adding to them.
                        x_t[ii] = (((CLAPoint2D)sources[index_sel[ii][2]][1]).x - xs_new[ii]) / Program.mainform.GetCSOUND();
                        if (ii == 0)
                            mindelay = x_t[ii];
                        else
                        {
                            if (x_t[ii] < mindelay)
                                mindelay = x_t[ii];
                        }
                    }

                    for (int ii = 0; ii < index_sel_box; ii++)
                    {
                        x_t[ii] -= mindelay;
                    }
                    sys.norm_delay = mindelay;

                    for (int ii = 0; ii < index_sel_box; ii++)
                    {
                        sys.delay_src[index_sel[ii][2]] = x_t[ii];
                    }
                }
            }

        }
        /// <summary>
        /// Chains source positions from the first source. It goes half a gap r[0] along teta0_rad
        /// to the first joint. For each later source it goes half a gap along angle[i] to the
        /// source and, except for the last source, another half gap along angle[i] to the next
        /// joint. angle[0] is not read. The angle entries go to Math.Sin and Math.Cos as radians. r
        /// needs at least one entry, which UpdateSourcesDelayLine ensures by calling only with N
        /// &gt; 1.
        /// </summary>
        public void GetPositionFromAngle(float xs_first, float ys_first, int N, float[] r, float[] angle, double teta0_rad, float[] xs_new, float[] ys_new)
        {
            float[] xout = new float[N];
            float[] yout = new float[N];

            xs_new[0] = xs_first;
            ys_new[0] = ys_first;
            xout[0] = xs_first + 1 * r[0] * (float)Math.Sin(teta0_rad);
            yout[0] = ys_first - 1 * r[0] * (float)Math.Cos(teta0_rad);
            for (int i = 1; i < (N); i++)
            {
                xs_new[i] = xout[i - 1] + 1 * r[i - 1] * (float)Math.Sin(angle[i]);
                ys_new[i] = yout[i - 1] - 1 * r[i - 1] * (float)Math.Cos(angle[i]);
                if (i < (N - 1))
                {
                    xout[i] = xs_new[i] + 1 * r[i] * (float)Math.Sin(angle[i]);
                    yout[i] = ys_new[i] - 1 * r[i] * (float)Math.Cos(angle[i]);
                }
            }

        }
        /// <summary>
        /// Rebuilds sourcetype_list so it holds each source type of the current system once, in the
        /// order first met across boxes and sources. Source type codes have to lie in
        /// 0..SOURCETYPE_NUMBER - 1, since they index the seen-flags array. Without a project the
        /// list is left as it was; with a project but no system it ends empty.
        /// </summary>
        public void CreateSourceTypeList()
        {
            bool[] src_array = new bool[(int)SOURCETYPE.SOURCETYPE_NUMBER];
            bool bChoice = false;
            for (int i = 0; i < src_array.Length; i++)
                src_array[i] = false;

            if (Program.project != null)
            {
                this.sourcetype_list.Clear();
                if (Program.GetCurrentSystem() != null)
                {
                    foreach (CLASystemBox box in Program.GetCurrentSystem().boxes)
                    {
                        foreach (CLASource src in box.m_boxtype.sources)
                        {
                            if (!src_array[src.sourcetype])
                            {
                                src_array[src.sourcetype] = true;
                                this.sourcetype_list.Add(src.sourcetype);
                            }
                        }
                        bChoice = false;
                        for (int i = 0; i < src_array.Length; i++)
                            bChoice = bChoice && src_array[i];
                        if (bChoice)
                            break;
                    }
                }
            }

        }
        /// <summary>
        /// Applies the checkbox to every network row, then, on a checked network, sends mute on or
        /// off to addresses 1..ntot, where ntot is the whole project when all boxes answered and
        /// otherwise the current system's box count. bMuteAll is raised meanwhile so the per-row
        /// handlers triggered by the loop can tell this is a bulk change.
        /// </summary>
        private void chkMuteAll_CheckedChanged(object sender, EventArgs e)
        {
            Program.ComObj.bMuteAll = true;
            bool bOn = this.chkMuteAll.Checked;
            foreach (UCNetworkElement ctrlElement in network.ctrlElements)
                ctrlElement.chkMute.Checked = bOn;
            int n = 0;
            // ntot counts addresses, and the loop below numbers them from 1. (byte)n keeps only
            // the low byte, so an address above 255 wraps, with 256 becoming 0.
            int ntot = Program.GetTotalSystemBox();
            if (!Program.ComObj.bAllBoxes)
            {
                ntot = Program.GetCurrentSystemBoxCount();
                n = 0;
            }
            // Commands go out only on a checked network, but each box's mute flag is set either
            // way, so GetBoxFromAddress has to find a box for every address in 1..ntot.
            for (int i = 0; i < ntot; i++)
            {
            n++;
            if (Program.ComObj.network_checked)
            {
            if (bOn)
                Program.ComObj.CmdMuteON((byte)n);
            else
                Program.ComObj.CmdMuteOFF((byte)n);
            }
            CLASystemBox tmpbox = Program.GetBoxFromAddress(n);
                tmpbox.mute = bOn;
            }
            Program.ComObj.bMuteAll = false;
        }
        /// <summary>
        /// Ticks Mute ALL only when the current system has boxes and every box of every system is
        /// muted; one unmuted box anywhere leaves it clear. The handler is detached meanwhile, so
        /// this sync sends no mute commands.
        /// </summary>
        public void SetCtrl_chkMuteAll_status()
        {
            bool status;
            if (Program.GetCurrentSystemBoxCount() > 0)
            {
                status = true;
                foreach (CLASystem sys in Program.project.systems)
                {
                    foreach (CLASystemBox box in sys.boxes)
                    {
                        status = status && box.mute;
                    }
                }
            }
            else
                status = false;
            
            this.chkMuteAll.CheckedChanged -= new EventHandler(chkMuteAll_CheckedChanged);
            if (status)
                this.chkMuteAll.Checked = true;
            else
                this.chkMuteAll.Checked = false;
            this.chkMuteAll.CheckedChanged += new EventHandler(chkMuteAll_CheckedChanged);

        }
        /// <summary>
        /// Asks the network to identify its loudspeakers. network_checked is cleared first, so only
        /// a reply with at least one box sets it again. bAllBoxes records whether the count found
        /// equals the project's total: with 8 boxes in the project and 5 found it is false. Results
        /// other than 0 and -1 show no message. The rows and buttons are rebuilt from the outcome
        /// either way.
        /// </summary>
        private void btnDSP_Identify_Click(object sender, EventArgs e)
        {
            Program.ComObj.network_checked = false;
            Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            int result = Program.ComObj.CmdIdentifyLoudspeaker();
            Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;

            switch (result)
            {
                case 0:
                    if (Program.ComObj.nBoxes > 0)
                    {
                        Program.ComObj.network_checked = true;
                        Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
                        if (Program.ComObj.nBoxes == Program.GetTotalSystemBox())
                            Program.ComObj.bAllBoxes = true;
                        else
                            Program.ComObj.bAllBoxes = false;
                        System.Windows.Forms.MessageBox.Show(Program.mainform, Program.ComObj.nBoxes.ToString() + " boxes found", "Identify command result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Program.mainform, "Network identify failed (no boxes found)", "Identify command result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;
                case -1:
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Identify command result", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
            this.network.CreateLayout(Program.ComObj.network_checked, false);
            this.UpdateNetworkPanel();
        }

        /// <summary>
        /// Like Identify, but the network counts as checked only when the roll call lists addresses
        /// 1, 2, ..., nBoxes in order. The first entry out of place stops the scan: {1, 2, 4} stops
        /// at index 2. The rows are then rebuilt with both layout flags true, while network_checked
        /// itself stays false.
        /// </summary>
        private void btnDSP_Check_Click(object sender, EventArgs e)
        {
            Program.ComObj.network_checked = false;
            int result;
            int i;
            bool bWrongAddress = false;

            Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            result = Program.ComObj.CmdCheckLoudspeaker();
            Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
            switch (result)
            {
                case 0:
                    if (Program.ComObj.nBoxes > 0)
                    {
                        for (i = 0; i < Program.ComObj.nBoxes; i++)
                        {
                            if (Program.ComObj.rollCall[i] != (i + 1))
                                break;
                        }
                        // i reaches nBoxes only when no entry broke the loop.
                        if (i == Program.ComObj.nBoxes)
                        {
                            Program.ComObj.network_checked = true;
                            Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
                            if (Program.ComObj.nBoxes == Program.GetTotalSystemBox())
                                Program.ComObj.bAllBoxes = true;
                            else
                                Program.ComObj.bAllBoxes = false;
                            this.network.CreateLayout(Program.ComObj.network_checked, bWrongAddress);
                            System.Windows.Forms.MessageBox.Show(Program.mainform, Program.ComObj.nBoxes.ToString() + " boxes found", "Check command result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            bWrongAddress = true;
                            System.Windows.Forms.MessageBox.Show(Program.mainform, "Network check failed: wrong address detected", "Check command result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.network.CreateLayout(true, bWrongAddress);
                        }

                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Program.mainform, "Network check failed: system mismatch", "Check command result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.network.CreateLayout(Program.ComObj.network_checked, bWrongAddress);
                    }
                    break;
                case -1:
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Check command result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.network.CreateLayout(Program.ComObj.network_checked, bWrongAddress);
                    break;
            }
            this.UpdateNetworkPanel();
        }

        /// <summary>
        /// Checks all boxes when the whole project answered, and otherwise only the current
        /// system's boxes.
        /// </summary>
        private void btnDSP_Read_Click(object sender, EventArgs e)
        {
            ReadSettingsFunction(Program.ComObj.bAllBoxes);
        }
        /// <summary>
        /// Reads each box's filter settings to check them, one address at a time, and stops at the
        /// first timeout, failed verification or wrong address with its own message. With bAll it
        /// checks addresses 1..total. Otherwise it checks only the current system's boxes, starting
        /// from the system's address offset when the whole project is on the network, or from 1
        /// when it is not.
        /// </summary>
        private void ReadSettingsFunction(bool bAll)
        { 
            int result;
            int tmpnum;
            int n = 0;


            int i;
            Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            Program.mainform.UpdateDSPSettings();
            result = 0; tmpnum = 0;
            int ntot = Program.GetTotalSystemBox();
            if (!bAll)
            {
                ntot = Program.GetCurrentSystemBoxCount();
                // An offset of 4 with 3 boxes gives addresses 5, 6 and 7, since the address is
                // incremented before each read.
                if(Program.ComObj.bAllBoxes)
                    tmpnum = Program.GetOffsetAddressForCurrentSystem();
                else
                    tmpnum = 0;
            }
            for (i = 0; i < ntot; i++)
            {
                tmpnum++;
                result = Program.ComObj.CmdReadFilter((byte)tmpnum, null);
                if (result == -1) //timeout error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Check settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                else if (result == 1) //verify failed
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Check failed. DSP needs to be updated", "Check settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                else if (result == 2) //wrong address error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Check settings error, wrong address response", "Check settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                else
                    n++;
            }
            Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
            // Results other than -1, 1 and 2 still count as answered, so the message also needs
            // the last result to be 0. With no boxes both conditions hold and the message appears
            // at once.
            if (n == ntot)
            if (result == 0)
            {
                System.Windows.Forms.MessageBox.Show(Program.mainform, "Current settings verified", "Check settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes to all boxes when the whole project answered, and otherwise only to the current
        /// system's boxes.
        /// </summary>
        private void btnDSP_Write_Click(object sender, EventArgs e)
        {
            WriteSettingsFunction(Program.ComObj.bAllBoxes);
        }
        /// <summary>
        /// Refuses to write if, in any box of any system, two neighbouring sources have selected
        /// angles further apart than the model's splay limit; with a limit of 3, angles 2 and 6
        /// stop the write. Otherwise each addressed box receives, in order, its filters, its preset
        /// gain, the global EQ with the bypass flag, and its source angles. The first timeout stops
        /// the loop. Addressing works as in ReadSettingsFunction.
        /// </summary>
        private void WriteSettingsFunction(bool bAll)
        {
            int result;
            int tmpnum;
            bool bSplayLimit = false;
            int index = 0;
            double dangle1 = 0;
            double dangle2 = 0;
            Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            foreach (CLASystem system in Program.project.systems)
            {
                int count = system.boxes.Count;
                for (int i = 0; i < count; i++)
                {
                    int count2 = system.boxes[i].sourceangles.Length;
                    if (count2 > 0)
                    {
                        // sourceangles holds 1-based indexes into each source's allowed angles,
                        // hence index - 1.
                        index = system.boxes[i].sourceangles[0];
                        dangle1 = system.boxes[i].m_boxtype.sources[0].angles[index - 1];
                    }
                    for (int j = 1; j < count2; j++)
                    {
                        index = system.boxes[i].sourceangles[j];
                        dangle2 = system.boxes[i].m_boxtype.sources[j].angles[index - 1];
                        if (Math.Abs(dangle1 - dangle2) > Program.project.model.GetSplayLimit())
                        {
                            bSplayLimit = true;
                            break;
                        }
                        dangle1 = dangle2;
                    }
                    if (bSplayLimit)
                        break;
                }
                if (bSplayLimit)
                    break;
            }
            if (bSplayLimit)
            {
                Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show(this, "Exceeded the maximum angle between two continuum sources.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Program.mainform.UpdateDSPSettings();
            result = 0; tmpnum = 0;
            int ntot = Program.GetTotalSystemBox();
            int n = 0;
            if (!bAll)
            {
                ntot = Program.GetCurrentSystemBoxCount();
                if (Program.ComObj.bAllBoxes)
                    tmpnum = Program.GetOffsetAddressForCurrentSystem();
                else
                    tmpnum = 0;
            }
            for (int i = 0; i < ntot; i++)
            {
                tmpnum++;
                result = Program.ComObj.CmdWriteFilter(tmpnum);
                if (result == -1) //timeout error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Write settings to DSP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                result = Program.ComObj.CmdWritePresetGain(tmpnum);
                if (result == -1) //timeout error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Write settings to DSP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                result = Program.ComObj.CmdWriteGlobalEQ(tmpnum, Program.ComObj.bGlobalEQBypass);
                if (result == -1) //timeout error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Write settings to DSP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                result = Program.ComObj.CmdWriteSourceAngle(tmpnum);
                if (result == -1) //timeout error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Write settings to DSP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                
                // Counts boxes whose four writes all returned something other than -1; only a full
                // count shows the completion message.
                n++;
            }
            Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
            if (n == ntot)
                {
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Write completed", "Write settings to DSP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
        }
        /// <summary>
        /// Replaces the project's settings with what the DSPs report. It reads addresses 1..total,
        /// or 1..the current system's box count when not every box answered. A timeout or wrong
        /// address stops before any read data is applied. Only when every read succeeded and the
        /// last result was 0 are delays, gains, angles, presets, angleDP, beamwidthDP and the
        /// global EQ taken from the data. The panel and the main form's views are then rebuilt.
        /// </summary>
        private void DownloadSettingsFunction()
        {
            int result = 0;
            int tmpnum = 0;

            int n = 0;

            Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            List<DSPDataRead> lREAD = new List<DSPDataRead>();
            Program.mainform.UpdateDSPSettings();
            result = 0; tmpnum = 0;


            int ntot = Program.GetTotalSystemBox();
            if (!Program.ComObj.bAllBoxes)
            {
                ntot = Program.GetCurrentSystemBoxCount();
            }
            DSPDataRead datread;
            for (int i = 0; i < ntot; i++)
            {
                tmpnum++;
                datread = new DSPDataRead();
                // Unlike in ReadSettingsFunction, a result of 1 does not stop the loop and the
                // data is kept; the final test still needs the last result to be 0.
                result = Program.ComObj.CmdReadFilter((byte)tmpnum, datread);
                if (result == -1) //timeout error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Download settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                else if (result == 2) //wrong address error
                {
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(Program.mainform, "Download settings error, wrong address response", "Download settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                lREAD.Add(datread);
                n++;
            }
            Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
            if (n == ntot && result == 0)
            {
                // Every system's delays are emptied first, because each box's source delays are
                // appended below in read order.
                foreach (CLASystem asys in Program.project.systems)
                {
                    asys.delay_src.Clear();
                }


                //decido il sistema da cui prelevare preset, selezionati (differenza in gain e angolo), angle_DP, beamwidth_DP
                foreach (DSPDataRead dat in lREAD)
                {
                    datread = dat;
                    // Each read is mapped back to its system and box by address. A box read later
                    // overwrites its system's preset, angleDP and beamwidthDP, so the last box of
                    // each system decides them.
                    CLASystem system = Program.GetSystemFromAddress(datread.address);
                    CLASystemBox box = Program.GetBoxFromAddress(datread.address);

                    system.preset_indexsel = (datread.network_preset);

                    float sign;
                    // Frame sign passed to GetSourceAngleDeg when comparing angles: +1 for flown,
                    // -1 for stacked, 0 for any other frame.
                    if (system.frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)//elevable
                        sign = 1f;
                    else if (system.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)//stacked
                        sign = -1f;
                    else
                        sign = 0f;

                    int nsrc = 0;
                    // Only as many sources are updated as the box's gain array, its angle array
                    // and the reported channel count all allow.
                    if (box.sourcegains.Length < box.sourceangles.Length)
                        nsrc = box.sourcegains.Length;
                    else
                        nsrc = box.sourceangles.Length;
                    if (nsrc > datread.settings.nchannels)
                        nsrc = datread.settings.nchannels;
                    //trovo i selezionati
                    for (int i = 0; i < nsrc; i++)
                    {
                        int j = 0;
                        // Picks the 1-based gain index whose level exactly equals the negated
                        // reported value, so a report of 3 matches level -3. With no exact match
                        // the previous index stays.
                        for (j = 0; j < box.m_boxtype.sources[i].gains.Count; j++)
                        {
                            float level = 0;
                            box.GetSourceGain(i, j + 1, ref level);
                            if (level == -datread.source_gain[i])
                            {
                                box.sourcegains[i] = j + 1;
                                break;
                            }
                        }
                        // The angle index is found the same way, by exact equality with the
                        // reported angle in degrees.
                        for (j = 0; j < box.m_boxtype.sources[i].angles.Count; j++)
                        {
                            float angle = 0;
                            box.GetSourceAngleDeg(i, j + 1, sign, ref angle);
                            if (angle == datread.source_angle[i])
                            {
                                box.sourceangles[i] = j + 1;
                                break;
                            }
                        }

                        // Device delay in whole samples plus a fractional part in eighths of a
                        // sample, converted to seconds by the sample rate. For example, 96 samples
                        // with fraction index 4 give 96.5 samples, which at 48000 Hz is about 2.01
                        // ms. Write sends the box delay plus the source's delay, so the box delay
                        // is taken off.
                        float dly = datread.settings.delay[i] + datread.settings.index_filter[i] * 0.125f;
                        float boxdelay = 0;
                        box.GetBoxDelay(ref boxdelay);
                        dly = dly / Program.mainform.FS;
                        // Appends dly - boxdelay for each source, in address order and then source
                        // order.
                        system.delay_src.Add(dly - boxdelay);
                    }

                    // The box gain index is found the same way: the first entry equal to the
                    // negated total gain, stored 1-based.
                    for (int i = 0; i < box.m_boxtype.gains.Count; i++)
                    {
                        if (box.m_boxtype.gains[i] == -datread.total_gain)
                        {
                            box.gain = i + 1;
                            break;
                        }
                    }


                    system.angleDP = datread.angle_DP;
                    system.beamwidthDP = datread.beamwidth_DP;
                }

                // The global EQ comes from the first box read. Five filters of five values each
                // sit in one flat array, so filter 2 reads entries 10 to 14 as enable, type,
                // frequency index, gain index and Q index.
                if (lREAD.Count > 0)
                {
                    datread = lREAD[0];

                    int filterno = 5;
                    int nparams = 5;
                    for (int j = 0; j < filterno; j++)
                    {
                        Program.project.globalEQ.filter[j].enable = Convert.ToBoolean(datread.eq_params[j * nparams]);
                        Program.project.globalEQ.filter[j].idx_type = datread.eq_params[j * nparams + 1];
                        Program.project.globalEQ.filter[j].idx_freq = datread.eq_params[j * nparams + 2];
                        Program.project.globalEQ.filter[j].idx_gain = datread.eq_params[j * nparams + 3];
                        Program.project.globalEQ.filter[j].idx_Q = datread.eq_params[j * nparams + 4];
                    }
                }


                // Stops any simulation, marks the work changed, and rebuilds the panel and the
                // main views so they show the downloaded values.
                Program.mainform.AdjustLayout(APPLICATION_STATUS.SIMULATION_STOP);
                Program.mainform.AdjustLayout(APPLICATION_STATUS.WORK_CHANGED);
                Program.mainform.frmProperties.InitGUIFromProject();
                Program.mainform.LoadDockFormLayout();
                Program.mainform.UpdateSystemDrawings();
                Program.mainform.FillAreaComboBox();



                System.Windows.Forms.MessageBox.Show(Program.mainform, "Download successfully terminated.", "Download settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Sends a reset. On success the network is marked unchecked, so Identify or Check has to
        /// run again before the settings buttons come back. Results other than 0, 1 and -1 show
        /// nothing.
        /// </summary>
        private void btnDSP_Reset_Click(object sender, EventArgs e)
        {


            Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            int result = Program.ComObj.CmdReset();
            Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
            if (result == 0)
            {
                System.Windows.Forms.MessageBox.Show(Program.mainform, "Reset completed", "Reset settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.ComObj.network_checked = false;
                Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
                this.UpdateNetworkPanel();
            }
            else if (result == 1)
            {
                System.Windows.Forms.MessageBox.Show(Program.mainform, "Box address error", "Reset settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (result == -1)
            {
                System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Reset settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Toggles the serial port: it opens Program.CurrComPort when the port is closed and closes
        /// it when it is open. Open returns 0 on success, 1 when the port cannot be opened and -1
        /// when none is chosen. In every case the buttons are refreshed from the port's actual
        /// state.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (!Program.ComObj.GetPortStatus())
            {
                switch (Program.ComObj.Open(Program.CurrComPort))
                {
                    case 0:
                        break;
                    case 1:
                        System.Windows.Forms.MessageBox.Show(this, "Error opening " + Program.CurrComPort, "COM port", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case -1:
                        System.Windows.Forms.MessageBox.Show(this, "Select a COM port", "COM port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            else
            {
                Program.ComObj.Close();
            }

            this.UpdateNetworkPanel();

        }

        /// <summary>
        /// Intersects the line y = m1 x + q1 through spnt with the full line through p0 and p1, not
        /// just the segment, and reports a hit only at greater x than spnt. Parallel lines give
        /// none. For m1 = -0.176, q1 = 5 and an area line y = 0, x = (0 - 5) / (-0.176 - 0) ≈ 28.4.
        /// A vertical or zero-length area line makes the float math give NaN, and NaN &gt; spnt.X
        /// is false, so no hit is reported.
        /// </summary>
        private bool FindIntersectionPoint(float m1, float q1, PointF spnt, PointF p0, PointF p1, ref PointF pout)
        {
            bool bintersection = false;

            float m2 = (p1.Y - p0.Y) / (p1.X - p0.X);
            float q2 = p0.Y - m2 * p0.X;

            if (m1 != m2)
            {

                pout.X = (q2 - q1) / (m1 - m2);
                pout.Y = m1 * pout.X + q1;

                if (pout.X > spnt.X)
                   bintersection = true;
            }

            return bintersection;
        }

        /// <summary>
        /// Stores the checkbox in the current system; with no system selected the change is not
        /// kept.
        /// </summary>
        private void chkPresetEnabled_CheckedChanged(object sender, EventArgs e)
        {
            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                sys.preset_enabled = this.chkPresetEnabled.Checked;
            }
        }

        /// <summary>
        /// Opens the legend as a modal dialog owned by the main form.
        /// </summary>
        private void btnLegend_Click(object sender, EventArgs e)
        {
            FrmLegend frmLegend = new FrmLegend();
            frmLegend.ShowDialog(Program.mainform);
        }

        /// <summary>
        /// Shows the shared global EQ window only when it is hidden, so a second click does not try
        /// to show it again.
        /// </summary>
        private void btnGlobalEQ_Click(object sender, EventArgs e)
        {
            if(!Program.mainform.frmGlobalEQ.Visible)
                Program.mainform.frmGlobalEQ.Show(Program.mainform);

        }

        /// <summary>
        /// Stores the selected preset index in the current system, -1 when none is selected.
        /// </summary>
        private void cmbPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                sys.preset_indexsel = this.cmbPreset.SelectedIndex;
            }
        }

        /// <summary>
        /// Stores the chosen splay option index; UpdateSelectedSystemGUI saves and restores it
        /// around the changes that would overwrite it.
        /// </summary>
        private void cmbAutosplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            CLASystem sys = Program.GetCurrentSystem();
            if (sys != null)
            {
                sys.index_autosplay = this.cmbAutosplay.SelectedIndex;
            }
        }

        /// <summary>
        /// Checks only the current system's boxes, whatever bAllBoxes says. The button is enabled
        /// only when bAllBoxes is set, so addressing starts at the system's offset.
        /// </summary>
        private void btnDSP_ReadArray_Click(object sender, EventArgs e)
        {
            ReadSettingsFunction(false);
        }

        /// <summary>
        /// Writes only the current system's boxes, addressed from the system's offset in the same
        /// way.
        /// </summary>
        private void btnDSP_WriteArray_Click(object sender, EventArgs e)
        {
            WriteSettingsFunction(false);
        }

        /// <summary>
        /// Asks first because the download overwrites the project's settings; only OK goes ahead.
        /// </summary>
        private void btnDSP_Download_Click(object sender, EventArgs e)
        {
            DialogResult dlg = System.Windows.Forms.MessageBox.Show("Current settings will be overwritten.\nContinue?", "Download Settings", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if (dlg == DialogResult.OK)
            {
                this.DownloadSettingsFunction();
            }
        }

    }

}
