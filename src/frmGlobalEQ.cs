/*
 * A WinForms dialog edits the five filters of the project's global equalizer (enable, type,
 * frequency, gain, Q) and pushes changes to the current system's boxes over Program.ComObj. The
 * constructor fills every dropdown from the lookup arrays on Program.mainform.frmProperties.
 * LoadControlData then selects the stored positions from Program.project.globalEQ.filter[0..4].
 * The model keeps positions into those arrays, not values, so each combo's item order must match
 * its array. Each change handler writes the new position back into the model and calls WriteOnDSP,
 * which sends only while the master "Equalization ON/OFF" check is enabled and ticked. Setting
 * Checked or SelectedIndex in code also runs these handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// The close button hides the form rather than disposing it, and the control box is off, so one
    /// instance and its filled dropdowns are reused across showings.
    /// </summary>
    public class FrmGlobalEQ : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Row controls come in sets numbered 1 to 5; set n edits globalEQ.filter[n-1], and
        /// EnabledFilterControl maps an index 0 to 4 back to the matching set.
        /// </summary>
        private CheckBox chkEnable1;
        private ComboBox cmbFilter1;
        private ComboBox cmbFilter2;
        private CheckBox chkEnable2;
        private ComboBox cmbFilter3;
        private CheckBox chkEnable3;
        private ComboBox cmbFilter4;
        private CheckBox chkEnable4;
        private ComboBox cmbFilter5;
        private CheckBox chkEnable5;
        private Label lblFilter;
        private Label lblFreq;
        private Label lblGain;
        private Label lblQ;
        private Button btnClose;
        private ComboBox cmbFreq1;
        private ComboBox cmbFreq2;
        private ComboBox cmbFreq3;
        private ComboBox cmbFreq4;
        private ComboBox cmbFreq5;
        private ComboBox cmbGain1;
        private ComboBox cmbGain2;
        private ComboBox cmbGain3;
        private ComboBox cmbGain4;
        private ComboBox cmbGain5;
        private ComboBox cmbQ1;
        private ComboBox cmbQ2;
        private ComboBox cmbQ3;
        private ComboBox cmbQ4;
        private ComboBox cmbQ5;
        /// <summary>
        /// Holds every row control and the master check; it is hidden, and lblSystemMessage shown
        /// in its place, when there is no current system.
        /// </summary>
        private System.Windows.Forms.Panel pnlControl;
        private Label lblSystemMessage;
        /// <summary>
        /// Master switch: its Enabled state follows the network check, and its Checked state
        /// decides whether filter edits are sent and whether the boxes bypass the EQ.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEqOnOff;

        public FrmGlobalEQ()
        {
            InitializeComponent();
            // Replaces the Font scale mode set in InitializeComponent with the program-wide mode,
            // so it must run after that call.
            this.AutoScaleMode = Program.SWScaleMode;
            // Must run before LoadControlData, because SelectedIndex can only point at items that
            // already exist.
            InitializeControl();
        }

        /// <summary>
        /// Rebuilds all twenty dropdowns so that position ii in each one lines up with position ii
        /// in the matching frmProperties array.
        /// </summary>
        private void InitializeControl()
        {
            //initialize filter
            cmbFilter1.Items.Clear();
            cmbFilter2.Items.Clear();
            cmbFilter3.Items.Clear();
            cmbFilter4.Items.Clear();
            cmbFilter5.Items.Clear();

            string txt_type;
            // items_type holds integer filter-type codes, and each code becomes a display string.
            // For example, if items_type is {peq, lpf}, every type combo shows "Parametric" then
            // "LowPass".
            for (int ii = 0; ii < Program.mainform.frmProperties.items_type.GetLength(0); ii++)
            {
                switch (Program.mainform.frmProperties.items_type[ii])
                {
                    case (int)Filter.FilterType.lpf:
                        txt_type = "LowPass";
                        break;
                    case (int)Filter.FilterType.hpf:
                        txt_type = "HighPass";
                        break;
                    case (int)Filter.FilterType.lsh:
                        txt_type = "Low Shelving";
                        break;
                    case (int)Filter.FilterType.hsh:
                        txt_type = "Hi Shelving";
                        break;
                    case (int)Filter.FilterType.peq:
                        txt_type = "Parametric";
                        break;
                    // An unknown code still adds an empty entry, so later positions stay aligned
                    // with the array.
                    default:
                        txt_type = "";
                        break;
                }
                cmbFilter1.Items.Add(txt_type);
                cmbFilter2.Items.Add(txt_type);
                cmbFilter3.Items.Add(txt_type);
                cmbFilter4.Items.Add(txt_type);
                cmbFilter5.Items.Add(txt_type);
            }
            //initialze frequency
            cmbFreq1.Items.Clear();
            cmbFreq2.Items.Clear();
            cmbFreq3.Items.Clear();
            cmbFreq4.Items.Clear();
            cmbFreq5.Items.Clear();
            float value;
            // Frequency, gain and Q values are shown with float.ToString, which follows the
            // current culture's number format.
            for (int ii = 0; ii < Program.mainform.frmProperties.items_freq.GetLength(0); ii++)
            {
                value = Program.mainform.frmProperties.items_freq[ii];
                cmbFreq1.Items.Add(value.ToString());
                cmbFreq2.Items.Add(value.ToString());
                cmbFreq3.Items.Add(value.ToString());
                cmbFreq4.Items.Add(value.ToString());
                cmbFreq5.Items.Add(value.ToString());
            }
            //initialize gain
            cmbGain1.Items.Clear();
            cmbGain2.Items.Clear();
            cmbGain3.Items.Clear();
            cmbGain4.Items.Clear();
            cmbGain5.Items.Clear();
            for (int ii = 0; ii < Program.mainform.frmProperties.items_gain.GetLength(0); ii++)
            {
                value = Program.mainform.frmProperties.items_gain[ii];
                cmbGain1.Items.Add(value.ToString());
                cmbGain2.Items.Add(value.ToString());
                cmbGain3.Items.Add(value.ToString());
                cmbGain4.Items.Add(value.ToString());
                cmbGain5.Items.Add(value.ToString());
            }
            //initialze Q
            cmbQ1.Items.Clear();
            cmbQ2.Items.Clear();
            cmbQ3.Items.Clear();
            cmbQ4.Items.Clear();
            cmbQ5.Items.Clear();
            for (int ii = 0; ii < Program.mainform.frmProperties.items_Q.GetLength(0); ii++)
            {
                value = Program.mainform.frmProperties.items_Q[ii];
                cmbQ1.Items.Add(value.ToString());
                cmbQ2.Items.Add(value.ToString());
                cmbQ3.Items.Add(value.ToString());
                cmbQ4.Items.Add(value.ToString());
                cmbQ5.Items.Add(value.ToString());
            }
        }

        /// <summary>
        /// Copies the current global EQ settings into the controls, or shows the "no system
        /// selected" message when Program.GetCurrentSystem returns null.
        /// </summary>
        public void LoadControlData()
        {
            CLASystem curSystem = Program.GetCurrentSystem();
            // Runs even without a system so the master check follows the network state in both
            // branches.
            UpdateCheckEqOnOff(); //call before if (curSystem != null)
            if (curSystem != null)
            {
                CLAGlobalEQ geq = Program.project.globalEQ;
                pnlControl.Visible = true;
                lblSystemMessage.Visible = false;
                //load enable state
                chkEnable1.Checked = geq.filter[0].enable;
                chkEnable2.Checked = geq.filter[1].enable;
                chkEnable3.Checked = geq.filter[2].enable;
                chkEnable4.Checked = geq.filter[3].enable;
                chkEnable5.Checked = geq.filter[4].enable;
                //load filter
                int typevalue;
                // Scans every type position and selects the one stored in each filter. A stored
                // position outside the array selects nothing and leaves that row's enabled states
                // as they were. The matched type code decides which of gain and Q stay usable.
                for (int ii = 0; ii < Program.mainform.frmProperties.items_type.GetLength(0); ii++)
                {
                    typevalue = Program.mainform.frmProperties.items_type[ii];
                    if (geq.filter[0].idx_type == ii)
                    {
                        cmbFilter1.SelectedIndex = ii;
                        EnabledFilterControl(0, typevalue);
                    }
                    if (geq.filter[1].idx_type == ii)
                    {
                        cmbFilter2.SelectedIndex = ii;
                        EnabledFilterControl(1, typevalue);
                    }
                    if (geq.filter[2].idx_type == ii)
                    {
                        cmbFilter3.SelectedIndex = ii;
                        EnabledFilterControl(2, typevalue);
                    }
                    if (geq.filter[3].idx_type == ii)
                    {
                        cmbFilter4.SelectedIndex = ii;
                        EnabledFilterControl(3, typevalue);
                    }
                    if (geq.filter[4].idx_type == ii)
                    {
                        cmbFilter5.SelectedIndex = ii;
                        EnabledFilterControl(4, typevalue);
                    }
                }
                //load freq
                float value;
                // Same pattern for frequency, gain and Q: the stored position becomes
                // SelectedIndex, which also runs the change handlers when the selection moves.
                for (int ii = 0; ii < Program.mainform.frmProperties.items_freq.GetLength(0); ii++)
                {
                    value = Program.mainform.frmProperties.items_freq[ii];
                    if (geq.filter[0].idx_freq == ii) cmbFreq1.SelectedIndex = ii;
                    if (geq.filter[1].idx_freq == ii) cmbFreq2.SelectedIndex = ii;
                    if (geq.filter[2].idx_freq == ii) cmbFreq3.SelectedIndex = ii;
                    if (geq.filter[3].idx_freq == ii) cmbFreq4.SelectedIndex = ii;
                    if (geq.filter[4].idx_freq == ii) cmbFreq5.SelectedIndex = ii;
                }
                //load gain
                for (int ii = 0; ii < Program.mainform.frmProperties.items_gain.GetLength(0); ii++)
                {
                    value = Program.mainform.frmProperties.items_gain[ii];
                    if (geq.filter[0].idx_gain == ii) cmbGain1.SelectedIndex = ii;
                    if (geq.filter[1].idx_gain == ii) cmbGain2.SelectedIndex = ii;
                    if (geq.filter[2].idx_gain == ii) cmbGain3.SelectedIndex = ii;
                    if (geq.filter[3].idx_gain == ii) cmbGain4.SelectedIndex = ii;
                    if (geq.filter[4].idx_gain == ii) cmbGain5.SelectedIndex = ii;
                }
                //load Q
                for (int ii = 0; ii < Program.mainform.frmProperties.items_Q.GetLength(0); ii++)
                {
                    value = Program.mainform.frmProperties.items_Q[ii];
                    if (geq.filter[0].idx_Q == ii) cmbQ1.SelectedIndex = ii;
                    if (geq.filter[1].idx_Q == ii) cmbQ2.SelectedIndex = ii;
                    if (geq.filter[2].idx_Q == ii) cmbQ3.SelectedIndex = ii;
                    if (geq.filter[3].idx_Q == ii) cmbQ4.SelectedIndex = ii;
                    if (geq.filter[4].idx_Q == ii) cmbQ5.SelectedIndex = ii;
                }
            }
            else
            {
                // Only the visibility changes here; control values keep whatever was last loaded.
                pnlControl.Visible = false;
                lblSystemMessage.Visible = true;
            }
        }

        /// <summary>
        /// Ties the master check to Program.ComObj.network_checked, so EQ writes can only start
        /// while the network is checked.
        /// </summary>
        public void UpdateCheckEqOnOff()
        {
            // Unticking happens while the check is still enabled, so its handler runs, sets
            // bGlobalEQBypass to true, and then stops at the network test without sending
            // anything.
            if (!Program.ComObj.network_checked) chkEqOnOff.Checked = false;
            chkEqOnOff.Enabled = Program.ComObj.network_checked;
        }

        /// <summary>
        /// Enable or disable control on the basis of filter type
        /// </summary>
        /// <param name="index">0 to 4</param>
        /// <param name="item">filter type</param>
        private void EnabledFilterControl(int index, int item)
        {
            // Picks the five controls for the row. An index outside 0 to 4 leaves them null, and
            // the method then does nothing.
            CheckBox chk = null;
            ComboBox cmbFil = null, cmbFrq = null, cmbGan = null, cmbQs = null;
            switch (index)
            {
                case 0:
                    chk = chkEnable1;
                    cmbFil = cmbFilter1;
                    cmbFrq = cmbFreq1;
                    cmbGan = cmbGain1;
                    cmbQs = cmbQ1;
                    break;
                case 1:
                    chk = chkEnable2;
                    cmbFil = cmbFilter2;
                    cmbFrq = cmbFreq2;
                    cmbGan = cmbGain2;
                    cmbQs = cmbQ2;
                    break;
                case 2:
                    chk = chkEnable3;
                    cmbFil = cmbFilter3;
                    cmbFrq = cmbFreq3;
                    cmbGan = cmbGain3;
                    cmbQs = cmbQ3;
                    break;
                case 3:
                    chk = chkEnable4;
                    cmbFil = cmbFilter4;
                    cmbFrq = cmbFreq4;
                    cmbGan = cmbGain4;
                    cmbQs = cmbQ4;
                    break;
                case 4:
                    chk = chkEnable5;
                    cmbFil = cmbFilter5;
                    cmbFrq = cmbFreq5;
                    cmbGan = cmbGain5;
                    cmbQs = cmbQ5;
                    break;
            }
            if (chk != null)
            {
                // The enable checkbox itself is never disabled, so the user can always turn a row
                // back on.
                if (chk.Checked)
                {
                    cmbFil.Enabled = true;
                    cmbFrq.Enabled = true;
                    // Q only applies to parametric filters. Gain applies to parametric and both
                    // shelving types, so low-pass and high-pass rows get only type and frequency.
                    if (item == (int)Filter.FilterType.peq) cmbQs.Enabled = true; else cmbQs.Enabled = false;
                    if (item == (int)Filter.FilterType.peq || item == (int)Filter.FilterType.lsh || item == (int)Filter.FilterType.hsh) cmbGan.Enabled = true; else cmbGan.Enabled = false;
                }
                else
                {
                    // A disabled row locks all four combos but keeps their selections, so
                    // re-enabling restores the earlier settings.
                    cmbFil.Enabled = false;
                    cmbFrq.Enabled = false;
                    cmbGan.Enabled = false;
                    cmbQs.Enabled = false;
                }
            }
        }

        #region combo and check events

        /// <summary>
        /// Stores the row's enable flag, refreshes which combos are usable using GetTypeValue on
        /// the stored filter, then pushes the settings. The five enable handlers differ only in
        /// row. Without a project, nothing is stored or sent.
        /// </summary>
        private void chkEnable1_CheckedChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[0].enable = chkEnable1.Checked;
                EnabledFilterControl(0, Program.project.globalEQ.filter[0].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void chkEnable2_CheckedChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[1].enable = chkEnable2.Checked;
                EnabledFilterControl(1, Program.project.globalEQ.filter[1].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void chkEnable3_CheckedChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[2].enable = chkEnable3.Checked;
                EnabledFilterControl(2, Program.project.globalEQ.filter[2].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void chkEnable4_CheckedChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[3].enable = chkEnable4.Checked;
                EnabledFilterControl(3, Program.project.globalEQ.filter[3].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void chkEnable5_CheckedChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[4].enable = chkEnable5.Checked;
                EnabledFilterControl(4, Program.project.globalEQ.filter[4].GetTypeValue());
                WriteOnDSP();
            }
        }


        /// <summary>
        /// A type change can switch gain and Q on or off, so the row's enabled state is refreshed
        /// before writing. SelectedIndex can be -1, and that is stored as it is.
        /// </summary>
        private void cmbFilter1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[0].idx_type = cmbFilter1.SelectedIndex;
                EnabledFilterControl(0, Program.project.globalEQ.filter[0].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void cmbFilter2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[1].idx_type = cmbFilter2.SelectedIndex;
                EnabledFilterControl(1, Program.project.globalEQ.filter[1].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void cmbFilter3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[2].idx_type = cmbFilter3.SelectedIndex;
                EnabledFilterControl(2, Program.project.globalEQ.filter[2].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void cmbFilter4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[3].idx_type = cmbFilter4.SelectedIndex;
                EnabledFilterControl(3, Program.project.globalEQ.filter[3].GetTypeValue());
                WriteOnDSP();
            }
        }

        private void cmbFilter5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[4].idx_type = cmbFilter5.SelectedIndex;
                EnabledFilterControl(4, Program.project.globalEQ.filter[4].GetTypeValue());
                WriteOnDSP();
            }
        }

        /// <summary>
        /// Frequency, gain and Q changes never affect which controls are usable, so these handlers
        /// only store the position and write.
        /// </summary>
        private void cmbFreq1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[0].idx_freq = cmbFreq1.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbFreq2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[1].idx_freq = cmbFreq2.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbFreq3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[2].idx_freq = cmbFreq3.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbFreq4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[3].idx_freq = cmbFreq4.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbFreq5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[4].idx_freq = cmbFreq5.SelectedIndex;
                WriteOnDSP();
            }
        }

        /// <summary>
        /// Gain position for the row; same store-and-write pattern as frequency.
        /// </summary>
        private void cmbGain1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[0].idx_gain = cmbGain1.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbGain2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[1].idx_gain = cmbGain2.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbGain3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[2].idx_gain = cmbGain3.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbGain4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[3].idx_gain = cmbGain4.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbGain5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[4].idx_gain = cmbGain5.SelectedIndex;
                WriteOnDSP();
            }
        }

        /// <summary>
        /// Q position for the row; the combo is only enabled for parametric filters, but the stored
        /// value is kept for every type.
        /// </summary>
        private void cmbQ1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[0].idx_Q = cmbQ1.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbQ2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[1].idx_Q = cmbQ2.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbQ3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[2].idx_Q = cmbQ3.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbQ4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[3].idx_Q = cmbQ4.SelectedIndex;
                WriteOnDSP();
            }
        }

        private void cmbQ5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Program.project != null)
            {
                Program.project.globalEQ.filter[4].idx_Q = cmbQ5.SelectedIndex;
                WriteOnDSP();
            }
        }


        #endregion


        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hides instead of closing, so the next Show keeps the same controls and items.
            this.Hide();
        }

        private void chkEqOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // The bypass flag follows the checkbox before any guard, so it changes even when
            // nothing is sent.
            Program.ComObj.bGlobalEQBypass = !chkEqOnOff.Checked;
            if (!chkEqOnOff.Enabled) return;
            if (!Program.ComObj.network_checked) return;

            // Boxes of the current system occupy addresses startoffset+1 through startoffset+count
            // inclusive. With offset 10 and 3 boxes, addresses 11, 12 and 13 are written; a count
            // of 0 writes none.
            int startoffset = Program.GetOffsetAddressForCurrentSystem();
            int first_write_index = startoffset + 1;
            int last_write_index = startoffset + Program.GetCurrentSystemBoxCount();

            // The wait cursor is shown on the main form, since the writes run in sequence on the
            // UI thread.
            Program.mainform.Cursor = Cursors.WaitCursor;
            for (int ii = first_write_index; ii <= last_write_index; ii++)
                Program.ComObj.CmdWriteGlobalEQ(ii, !chkEqOnOff.Checked);
            Program.mainform.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sends the global EQ to every box of the current system after any filter edit. It uses
        /// the same address range as the master check handler.
        /// </summary>
        private void WriteOnDSP()
        {
            // All three conditions must hold. When the master switch is off, edits stay in the
            // model only and are sent with a later edit made while it is on.
            if (!chkEqOnOff.Enabled) return;
            if (!Program.ComObj.network_checked) return;
            if (!chkEqOnOff.Checked) return;

            int startoffset = Program.GetOffsetAddressForCurrentSystem();
            int first_write_index = startoffset + 1;
            int last_write_index = startoffset + Program.GetCurrentSystemBoxCount();

            Program.mainform.Cursor = Cursors.WaitCursor;
            for (int ii = first_write_index; ii <= last_write_index; ii++)
                Program.ComObj.CmdWriteGlobalEQ(ii, false);
            Program.mainform.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. chkEqOnOff is placed inside pnlControl, so it hides with the panel.
        /// lblSystemMessage sits over the same area for the no-system case, and btnClose stays
        /// outside the panel, always visible. Every row control is wired to its handler here, which
        /// is why later changes made in code run those handlers too.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkEnable1 = new System.Windows.Forms.CheckBox();
            this.cmbFilter1 = new System.Windows.Forms.ComboBox();
            this.cmbFilter2 = new System.Windows.Forms.ComboBox();
            this.chkEnable2 = new System.Windows.Forms.CheckBox();
            this.cmbFilter3 = new System.Windows.Forms.ComboBox();
            this.chkEnable3 = new System.Windows.Forms.CheckBox();
            this.cmbFilter4 = new System.Windows.Forms.ComboBox();
            this.chkEnable4 = new System.Windows.Forms.CheckBox();
            this.cmbFilter5 = new System.Windows.Forms.ComboBox();
            this.chkEnable5 = new System.Windows.Forms.CheckBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.lblFreq = new System.Windows.Forms.Label();
            this.lblGain = new System.Windows.Forms.Label();
            this.lblQ = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmbFreq1 = new System.Windows.Forms.ComboBox();
            this.cmbFreq2 = new System.Windows.Forms.ComboBox();
            this.cmbFreq3 = new System.Windows.Forms.ComboBox();
            this.cmbFreq4 = new System.Windows.Forms.ComboBox();
            this.cmbFreq5 = new System.Windows.Forms.ComboBox();
            this.cmbGain1 = new System.Windows.Forms.ComboBox();
            this.cmbGain2 = new System.Windows.Forms.ComboBox();
            this.cmbGain3 = new System.Windows.Forms.ComboBox();
            this.cmbGain4 = new System.Windows.Forms.ComboBox();
            this.cmbGain5 = new System.Windows.Forms.ComboBox();
            this.cmbQ1 = new System.Windows.Forms.ComboBox();
            this.cmbQ2 = new System.Windows.Forms.ComboBox();
            this.cmbQ3 = new System.Windows.Forms.ComboBox();
            this.cmbQ4 = new System.Windows.Forms.ComboBox();
            this.cmbQ5 = new System.Windows.Forms.ComboBox();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.lblSystemMessage = new System.Windows.Forms.Label();
            this.chkEqOnOff = new System.Windows.Forms.CheckBox();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnable1
            // 
            this.chkEnable1.AutoSize = true;
            this.chkEnable1.Location = new System.Drawing.Point(1, 23);
            this.chkEnable1.Name = "chkEnable1";
            this.chkEnable1.Size = new System.Drawing.Size(15, 14);
            this.chkEnable1.TabIndex = 0;
            this.chkEnable1.UseVisualStyleBackColor = true;
            this.chkEnable1.CheckedChanged += new System.EventHandler(this.chkEnable1_CheckedChanged);
            // 
            // cmbFilter1
            // 
            this.cmbFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter1.FormattingEnabled = true;
            this.cmbFilter1.Location = new System.Drawing.Point(22, 20);
            this.cmbFilter1.Name = "cmbFilter1";
            this.cmbFilter1.Size = new System.Drawing.Size(125, 21);
            this.cmbFilter1.TabIndex = 1;
            this.cmbFilter1.SelectedIndexChanged += new System.EventHandler(this.cmbFilter1_SelectedIndexChanged);
            // 
            // cmbFilter2
            // 
            this.cmbFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter2.FormattingEnabled = true;
            this.cmbFilter2.Location = new System.Drawing.Point(22, 47);
            this.cmbFilter2.Name = "cmbFilter2";
            this.cmbFilter2.Size = new System.Drawing.Size(125, 21);
            this.cmbFilter2.TabIndex = 6;
            this.cmbFilter2.SelectedIndexChanged += new System.EventHandler(this.cmbFilter2_SelectedIndexChanged);
            // 
            // chkEnable2
            // 
            this.chkEnable2.AutoSize = true;
            this.chkEnable2.Location = new System.Drawing.Point(1, 50);
            this.chkEnable2.Name = "chkEnable2";
            this.chkEnable2.Size = new System.Drawing.Size(15, 14);
            this.chkEnable2.TabIndex = 5;
            this.chkEnable2.UseVisualStyleBackColor = true;
            this.chkEnable2.CheckedChanged += new System.EventHandler(this.chkEnable2_CheckedChanged);
            // 
            // cmbFilter3
            // 
            this.cmbFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter3.FormattingEnabled = true;
            this.cmbFilter3.Location = new System.Drawing.Point(22, 73);
            this.cmbFilter3.Name = "cmbFilter3";
            this.cmbFilter3.Size = new System.Drawing.Size(125, 21);
            this.cmbFilter3.TabIndex = 11;
            this.cmbFilter3.SelectedIndexChanged += new System.EventHandler(this.cmbFilter3_SelectedIndexChanged);
            // 
            // chkEnable3
            // 
            this.chkEnable3.AutoSize = true;
            this.chkEnable3.Location = new System.Drawing.Point(1, 76);
            this.chkEnable3.Name = "chkEnable3";
            this.chkEnable3.Size = new System.Drawing.Size(15, 14);
            this.chkEnable3.TabIndex = 10;
            this.chkEnable3.UseVisualStyleBackColor = true;
            this.chkEnable3.CheckedChanged += new System.EventHandler(this.chkEnable3_CheckedChanged);
            // 
            // cmbFilter4
            // 
            this.cmbFilter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter4.FormattingEnabled = true;
            this.cmbFilter4.Location = new System.Drawing.Point(22, 99);
            this.cmbFilter4.Name = "cmbFilter4";
            this.cmbFilter4.Size = new System.Drawing.Size(125, 21);
            this.cmbFilter4.TabIndex = 16;
            this.cmbFilter4.SelectedIndexChanged += new System.EventHandler(this.cmbFilter4_SelectedIndexChanged);
            // 
            // chkEnable4
            // 
            this.chkEnable4.AutoSize = true;
            this.chkEnable4.Location = new System.Drawing.Point(1, 102);
            this.chkEnable4.Name = "chkEnable4";
            this.chkEnable4.Size = new System.Drawing.Size(15, 14);
            this.chkEnable4.TabIndex = 15;
            this.chkEnable4.UseVisualStyleBackColor = true;
            this.chkEnable4.CheckedChanged += new System.EventHandler(this.chkEnable4_CheckedChanged);
            // 
            // cmbFilter5
            // 
            this.cmbFilter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter5.FormattingEnabled = true;
            this.cmbFilter5.Location = new System.Drawing.Point(22, 125);
            this.cmbFilter5.Name = "cmbFilter5";
            this.cmbFilter5.Size = new System.Drawing.Size(125, 21);
            this.cmbFilter5.TabIndex = 21;
            this.cmbFilter5.SelectedIndexChanged += new System.EventHandler(this.cmbFilter5_SelectedIndexChanged);
            // 
            // chkEnable5
            // 
            this.chkEnable5.AutoSize = true;
            this.chkEnable5.Location = new System.Drawing.Point(1, 128);
            this.chkEnable5.Name = "chkEnable5";
            this.chkEnable5.Size = new System.Drawing.Size(15, 14);
            this.chkEnable5.TabIndex = 20;
            this.chkEnable5.UseVisualStyleBackColor = true;
            this.chkEnable5.CheckedChanged += new System.EventHandler(this.chkEnable5_CheckedChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(61, 4);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(49, 13);
            this.lblFilter.TabIndex = 25;
            this.lblFilter.Text = "filter type";
            // 
            // lblFreq
            // 
            this.lblFreq.AutoSize = true;
            this.lblFreq.Location = new System.Drawing.Point(151, 4);
            this.lblFreq.Name = "lblFreq";
            this.lblFreq.Size = new System.Drawing.Size(76, 13);
            this.lblFreq.TabIndex = 26;
            this.lblFreq.Text = "frequency [Hz]";
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Location = new System.Drawing.Point(240, 4);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(49, 13);
            this.lblGain.TabIndex = 27;
            this.lblGain.Text = "gain [dB]";
            // 
            // lblQ
            // 
            this.lblQ.AutoSize = true;
            this.lblQ.Location = new System.Drawing.Point(335, 4);
            this.lblQ.Name = "lblQ";
            this.lblQ.Size = new System.Drawing.Size(15, 13);
            this.lblQ.TabIndex = 28;
            this.lblQ.Text = "Q";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(314, 192);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 23);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cmbFreq1
            // 
            this.cmbFreq1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreq1.FormattingEnabled = true;
            this.cmbFreq1.Location = new System.Drawing.Point(153, 20);
            this.cmbFreq1.Name = "cmbFreq1";
            this.cmbFreq1.Size = new System.Drawing.Size(70, 21);
            this.cmbFreq1.TabIndex = 30;
            this.cmbFreq1.SelectedIndexChanged += new System.EventHandler(this.cmbFreq1_SelectedIndexChanged);
            // 
            // cmbFreq2
            // 
            this.cmbFreq2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreq2.FormattingEnabled = true;
            this.cmbFreq2.Location = new System.Drawing.Point(153, 47);
            this.cmbFreq2.Name = "cmbFreq2";
            this.cmbFreq2.Size = new System.Drawing.Size(70, 21);
            this.cmbFreq2.TabIndex = 31;
            this.cmbFreq2.SelectedIndexChanged += new System.EventHandler(this.cmbFreq2_SelectedIndexChanged);
            // 
            // cmbFreq3
            // 
            this.cmbFreq3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreq3.FormattingEnabled = true;
            this.cmbFreq3.Location = new System.Drawing.Point(153, 73);
            this.cmbFreq3.Name = "cmbFreq3";
            this.cmbFreq3.Size = new System.Drawing.Size(70, 21);
            this.cmbFreq3.TabIndex = 32;
            this.cmbFreq3.SelectedIndexChanged += new System.EventHandler(this.cmbFreq3_SelectedIndexChanged);
            // 
            // cmbFreq4
            // 
            this.cmbFreq4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreq4.FormattingEnabled = true;
            this.cmbFreq4.Location = new System.Drawing.Point(153, 99);
            this.cmbFreq4.Name = "cmbFreq4";
            this.cmbFreq4.Size = new System.Drawing.Size(70, 21);
            this.cmbFreq4.TabIndex = 33;
            this.cmbFreq4.SelectedIndexChanged += new System.EventHandler(this.cmbFreq4_SelectedIndexChanged);
            // 
            // cmbFreq5
            // 
            this.cmbFreq5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreq5.FormattingEnabled = true;
            this.cmbFreq5.Location = new System.Drawing.Point(153, 125);
            this.cmbFreq5.Name = "cmbFreq5";
            this.cmbFreq5.Size = new System.Drawing.Size(70, 21);
            this.cmbFreq5.TabIndex = 34;
            this.cmbFreq5.SelectedIndexChanged += new System.EventHandler(this.cmbFreq5_SelectedIndexChanged);
            // 
            // cmbGain1
            // 
            this.cmbGain1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain1.FormattingEnabled = true;
            this.cmbGain1.Location = new System.Drawing.Point(229, 20);
            this.cmbGain1.Name = "cmbGain1";
            this.cmbGain1.Size = new System.Drawing.Size(70, 21);
            this.cmbGain1.TabIndex = 35;
            this.cmbGain1.SelectedIndexChanged += new System.EventHandler(this.cmbGain1_SelectedIndexChanged);
            // 
            // cmbGain2
            // 
            this.cmbGain2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain2.FormattingEnabled = true;
            this.cmbGain2.Location = new System.Drawing.Point(229, 47);
            this.cmbGain2.Name = "cmbGain2";
            this.cmbGain2.Size = new System.Drawing.Size(70, 21);
            this.cmbGain2.TabIndex = 36;
            this.cmbGain2.SelectedIndexChanged += new System.EventHandler(this.cmbGain2_SelectedIndexChanged);
            // 
            // cmbGain3
            // 
            this.cmbGain3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain3.FormattingEnabled = true;
            this.cmbGain3.Location = new System.Drawing.Point(229, 73);
            this.cmbGain3.Name = "cmbGain3";
            this.cmbGain3.Size = new System.Drawing.Size(70, 21);
            this.cmbGain3.TabIndex = 37;
            this.cmbGain3.SelectedIndexChanged += new System.EventHandler(this.cmbGain3_SelectedIndexChanged);
            // 
            // cmbGain4
            // 
            this.cmbGain4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain4.FormattingEnabled = true;
            this.cmbGain4.Location = new System.Drawing.Point(229, 99);
            this.cmbGain4.Name = "cmbGain4";
            this.cmbGain4.Size = new System.Drawing.Size(70, 21);
            this.cmbGain4.TabIndex = 38;
            this.cmbGain4.SelectedIndexChanged += new System.EventHandler(this.cmbGain4_SelectedIndexChanged);
            // 
            // cmbGain5
            // 
            this.cmbGain5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain5.FormattingEnabled = true;
            this.cmbGain5.Location = new System.Drawing.Point(229, 125);
            this.cmbGain5.Name = "cmbGain5";
            this.cmbGain5.Size = new System.Drawing.Size(70, 21);
            this.cmbGain5.TabIndex = 39;
            this.cmbGain5.SelectedIndexChanged += new System.EventHandler(this.cmbGain5_SelectedIndexChanged);
            // 
            // cmbQ1
            // 
            this.cmbQ1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQ1.FormattingEnabled = true;
            this.cmbQ1.Location = new System.Drawing.Point(305, 20);
            this.cmbQ1.Name = "cmbQ1";
            this.cmbQ1.Size = new System.Drawing.Size(70, 21);
            this.cmbQ1.TabIndex = 40;
            this.cmbQ1.SelectedIndexChanged += new System.EventHandler(this.cmbQ1_SelectedIndexChanged);
            // 
            // cmbQ2
            // 
            this.cmbQ2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQ2.FormattingEnabled = true;
            this.cmbQ2.Location = new System.Drawing.Point(305, 47);
            this.cmbQ2.Name = "cmbQ2";
            this.cmbQ2.Size = new System.Drawing.Size(70, 21);
            this.cmbQ2.TabIndex = 41;
            this.cmbQ2.SelectedIndexChanged += new System.EventHandler(this.cmbQ2_SelectedIndexChanged);
            // 
            // cmbQ3
            // 
            this.cmbQ3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQ3.FormattingEnabled = true;
            this.cmbQ3.Location = new System.Drawing.Point(305, 73);
            this.cmbQ3.Name = "cmbQ3";
            this.cmbQ3.Size = new System.Drawing.Size(70, 21);
            this.cmbQ3.TabIndex = 42;
            this.cmbQ3.SelectedIndexChanged += new System.EventHandler(this.cmbQ3_SelectedIndexChanged);
            // 
            // cmbQ4
            // 
            this.cmbQ4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQ4.FormattingEnabled = true;
            this.cmbQ4.Location = new System.Drawing.Point(305, 99);
            this.cmbQ4.Name = "cmbQ4";
            this.cmbQ4.Size = new System.Drawing.Size(70, 21);
            this.cmbQ4.TabIndex = 43;
            this.cmbQ4.SelectedIndexChanged += new System.EventHandler(this.cmbQ4_SelectedIndexChanged);
            // 
            // cmbQ5
            // 
            this.cmbQ5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQ5.FormattingEnabled = true;
            this.cmbQ5.Location = new System.Drawing.Point(305, 125);
            this.cmbQ5.Name = "cmbQ5";
            this.cmbQ5.Size = new System.Drawing.Size(70, 21);
            this.cmbQ5.TabIndex = 44;
            this.cmbQ5.SelectedIndexChanged += new System.EventHandler(this.cmbQ5_SelectedIndexChanged);
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.chkEqOnOff);
            this.pnlControl.Controls.Add(this.cmbQ5);
            this.pnlControl.Controls.Add(this.cmbQ4);
            this.pnlControl.Controls.Add(this.cmbQ3);
            this.pnlControl.Controls.Add(this.cmbQ2);
            this.pnlControl.Controls.Add(this.cmbQ1);
            this.pnlControl.Controls.Add(this.cmbGain5);
            this.pnlControl.Controls.Add(this.cmbGain4);
            this.pnlControl.Controls.Add(this.cmbGain3);
            this.pnlControl.Controls.Add(this.cmbGain2);
            this.pnlControl.Controls.Add(this.cmbGain1);
            this.pnlControl.Controls.Add(this.cmbFreq5);
            this.pnlControl.Controls.Add(this.cmbFreq4);
            this.pnlControl.Controls.Add(this.cmbFreq3);
            this.pnlControl.Controls.Add(this.cmbFreq2);
            this.pnlControl.Controls.Add(this.cmbFreq1);
            this.pnlControl.Controls.Add(this.lblQ);
            this.pnlControl.Controls.Add(this.lblGain);
            this.pnlControl.Controls.Add(this.lblFreq);
            this.pnlControl.Controls.Add(this.lblFilter);
            this.pnlControl.Controls.Add(this.cmbFilter5);
            this.pnlControl.Controls.Add(this.chkEnable5);
            this.pnlControl.Controls.Add(this.cmbFilter4);
            this.pnlControl.Controls.Add(this.chkEnable4);
            this.pnlControl.Controls.Add(this.cmbFilter3);
            this.pnlControl.Controls.Add(this.chkEnable3);
            this.pnlControl.Controls.Add(this.cmbFilter2);
            this.pnlControl.Controls.Add(this.chkEnable2);
            this.pnlControl.Controls.Add(this.cmbFilter1);
            this.pnlControl.Controls.Add(this.chkEnable1);
            this.pnlControl.Location = new System.Drawing.Point(9, 5);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(381, 181);
            this.pnlControl.TabIndex = 45;
            // 
            // lblSystemMessage
            // 
            this.lblSystemMessage.AutoSize = true;
            this.lblSystemMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemMessage.Location = new System.Drawing.Point(3, 4);
            this.lblSystemMessage.Name = "lblSystemMessage";
            this.lblSystemMessage.Size = new System.Drawing.Size(104, 15);
            this.lblSystemMessage.TabIndex = 61;
            this.lblSystemMessage.Text = "no system selected";
            this.lblSystemMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkEqOnOff
            // 
            this.chkEqOnOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEqOnOff.AutoSize = true;
            this.chkEqOnOff.Location = new System.Drawing.Point(1, 161);
            this.chkEqOnOff.Name = "chkEqOnOff";
            this.chkEqOnOff.Size = new System.Drawing.Size(127, 17);
            this.chkEqOnOff.TabIndex = 45;
            this.chkEqOnOff.Text = "Equalization ON/OFF";
            this.chkEqOnOff.UseVisualStyleBackColor = true;
            this.chkEqOnOff.CheckedChanged += new System.EventHandler(this.chkEqOnOff_CheckedChanged);
            // 
            // FrmGlobalEQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 227);
            this.ControlBox = false;
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblSystemMessage);
            this.Name = "FrmGlobalEQ";
            this.Text = "Global Equalization";
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
