/*
 * A fixed-size row control for one box in the network list, showing its address, its name, a gain
 * drop-down and a mute check box, laid out left to right by compile-time constants. The
 * constructor places the controls and fills them from a CLASystemBox through LoadComboData.
 * Toggling mute sends a mute command through Program.ComObj when the network is checked and
 * records the state on the current system. Choosing a new gain updates the project, copies the
 * choice into the matching row of the properties system list and writes the preset gain to the
 * device. Program.project must be set before a row is created, and Program.mainform before its
 * handlers run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    public class UCNetworkElement : UserControl
    {
        private const int SPACE_BETWEEN_CTRL = 3;
        private const int CTRLS_LEADING = 5;
        private const int CTRLS_DIMY = 21;
        private const int CTRLS_POSY = SPACE_BETWEEN_CTRL;

        private const int TXT_ADDRESS_DIMX = 32;
        private const int TXT_ADDRESS_POSX = SPACE_BETWEEN_CTRL;
        private const int TXT_ELEMENT_DIMX = 198;
        /// <summary>
        /// Each x position is the previous control's position plus its width plus CTRLS_LEADING.
        /// The element box sits at 3+32+5 = 40, the gain list at 40+198+5 = 243 and the mute box at
        /// 243+42+5 = 290.
        /// </summary>
        private const int TXT_ELEMENT_POSX = TXT_ADDRESS_POSX + TXT_ADDRESS_DIMX + CTRLS_LEADING;
        private const int CMB_GAIN_DIMX = 42;
        private const int CMB_GAIN_POSX = TXT_ELEMENT_POSX + TXT_ELEMENT_DIMX + CTRLS_LEADING;
        private const int CHK_MUTE_DIMX = 21;
        private const int CHK_MUTE_POSX = CMB_GAIN_POSX + CMB_GAIN_DIMX + CTRLS_LEADING;
        /// <summary>
        /// The total width of 290+21+3 = 314 leaves a SPACE_BETWEEN_CTRL margin after the check
        /// box; the height is 21 plus two margins, giving 27.
        /// </summary>
        private const int UCTRL_DIMX = CHK_MUTE_POSX + CHK_MUTE_DIMX + SPACE_BETWEEN_CTRL;

        #region Attributes

        public TextBox txtElement;
        public TextBox txtAddress;
        public ComboBox cmbGain;
        public CheckBox chkMute;

        Point location;

        /// <summary>
        /// The box's address across the whole project, shown in txtAddress and passed to the device
        /// commands as a byte.
        /// </summary>
        private int network_index;
        /// <summary>
        /// The box's index within the current system, used when its mute state is stored.
        /// </summary>
        private int box_index;

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        #endregion

        public UCNetworkElement(CLASystemBox box, int _network_index, int _box_index)
        {
            network_index = _network_index;
            box_index = _box_index;

            location = new Point();

            txtAddress = new TextBox();
            txtElement = new TextBox();
            cmbGain = new ComboBox();
            chkMute = new CheckBox();

            // Takes the scale mode chosen in Program so that all rows scale alike.
            this.AutoScaleMode = LiAr.Program.SWScaleMode;

            InitControls();
            LoadComboData(box);
        }

        public int GetAddress()
        {
            return network_index;
        }

        private void InitControls()
        {
            //
            // txtAddress
            //
            txtAddress.Location = new System.Drawing.Point(TXT_ADDRESS_POSX, 7);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(TXT_ADDRESS_DIMX, CTRLS_DIMY);
            txtAddress.ReadOnly = true;
            txtAddress.BorderStyle = BorderStyle.None;
            txtAddress.Text = network_index.ToString();
            txtAddress.TabIndex = 0;
            txtAddress.Enabled = true;
            txtAddress.BackColor = System.Drawing.Color.White;
            //
            // txtElement
            //
            txtElement.Location = new System.Drawing.Point(TXT_ELEMENT_POSX, 7);
            txtElement.Name = "txtElement";
            txtElement.Size = new System.Drawing.Size(TXT_ELEMENT_DIMX, CTRLS_DIMY);
            txtElement.ReadOnly = true;
            txtElement.BorderStyle = BorderStyle.None;            
            txtElement.TabIndex = 1;
            txtElement.Enabled = true;
            txtElement.BackColor = System.Drawing.Color.White;
            //
            // cmbGain
            //
            cmbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGain.FormattingEnabled = true;
            cmbGain.Location = new System.Drawing.Point(CMB_GAIN_POSX, CTRLS_POSY);
            cmbGain.Name = "cmbGain";
            cmbGain.Size = new System.Drawing.Size(CMB_GAIN_DIMX, CTRLS_DIMY);
            cmbGain.TabIndex = 2;
            cmbGain.Enabled = true;
            //
            // chkMute
            //
            chkMute.FlatAppearance.BorderSize = 0;
            chkMute.ForeColor = System.Drawing.Color.Black;
            chkMute.Location = new System.Drawing.Point(CHK_MUTE_POSX, CTRLS_POSY);
            chkMute.Name = "chkMute";
            chkMute.Size = new System.Drawing.Size(CHK_MUTE_DIMX, CTRLS_DIMY);
            chkMute.TabIndex = 3;
            chkMute.Text = "";
            chkMute.UseVisualStyleBackColor = true;
            chkMute.CheckedChanged += new System.EventHandler(this.chkMute_CheckedChanged);
            chkMute.Enabled = true;
            //
            // UCNetworkElement
            //            
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "UCNetworkElement";
            this.Size = new System.Drawing.Size(UCTRL_DIMX, CTRLS_DIMY + 2*SPACE_BETWEEN_CTRL);
            this.Controls.Add(chkMute);
            this.Controls.Add(cmbGain);
            this.Controls.Add(txtElement);
            this.Controls.Add(txtAddress);            
        }

        /// <summary>
        /// Does nothing while Program.ComObj.bMuteAll is set, so a mute-all operation does not also
        /// send one command per row. Otherwise the device command goes out only when
        /// network_checked is true, while the box's stored mute state and the mute-all check box
        /// are updated either way.
        /// </summary>
        private void chkMute_CheckedChanged(object sender, EventArgs e)
        {
            if (!Program.ComObj.bMuteAll)
            {
                if (Program.ComObj.network_checked)
                {
                    if (((CheckBox)sender).Checked)
                        Program.ComObj.CmdMuteON((byte)network_index);
                    else
                        Program.ComObj.CmdMuteOFF((byte)network_index);
                }

                Program.GetCurrentSystem().SetBoxMute(box_index, ((CheckBox)sender).Checked);
                Program.mainform.frmProperties.SetCtrl_chkMuteAll_status();
            }
        }

        public void LoadComboData(CLASystemBox box)
        {
            // The handler is detached while DataSource and SelectedValue are set, so filling the
            // list does not count as a user's gain change and sends nothing to the device.
            cmbGain.SelectedIndexChanged -= new System.EventHandler(this.cmbGain_SelectedIndexChanged);
           
            // The gains offered depend on the box name, and the selected entry is matched by
            // ID_gain against box.gain.
            cmbGain.DataSource = Program.project.GetGains(box.name);
            cmbGain.ValueMember = "ID_gain";
            cmbGain.DisplayMember = "gain";
            cmbGain.SelectedValue = box.gain;            
            cmbGain.SelectedIndexChanged += new System.EventHandler(this.cmbGain_SelectedIndexChanged);
            chkMute.Checked = box.mute;
            txtElement.Text = box.name;           
        }

        /// <summary>
        /// Finds this row in the properties network list. Its position there serves as snddvc_id
        /// for SelectGain and as the index of the matching row in the system list.
        /// </summary>
        private void cmbGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pid = 0;
            int snddvc_id = 0;
            bool pid_found = false;
            int i = 0;
            foreach (UCNetworkElement ucne in Program.mainform.frmProperties.network.ctrlElements)
            {
                if (ucne.Equals(this))
                {
                    pid_found = true;
                    pid = ucne.GetAddress();
                    snddvc_id = i;
                    break;
                }
                else
                {
                    ++i;
                }
            }

            // If the row is not in the list, nothing is changed or sent.
            if (pid_found)
            {
                CLASystem sys = Program.GetSystemFromAddress(pid);
                CLASystemBox box = Program.GetBoxFromAddress(pid);

                // Only a value that differs from the box's stored gain updates the project and
                // writes to the device, so picking the current gain again does nothing.
                int sec_gain = Convert.ToInt32(((ComboBox)sender).SelectedValue);
                if (sec_gain != box.gain)
                {
                    Program.project.SelectGain(sec_gain, snddvc_id, ref sys);
                    Program.mainform.frmProperties.system.ctrlElements[i].cmbGain.SelectedValue = ((ComboBox)sender).SelectedValue;

                    // The wait cursor covers the blocking write; a status of -1 means the command
                    // timed out, and the user is told so.
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    int cmd_status = Program.ComObj.CmdWritePresetGain(pid);
                    Program.mainform.Cursor = System.Windows.Forms.Cursors.Default;
                    if (cmd_status == -1)
                    {
                        System.Windows.Forms.MessageBox.Show(Program.mainform, "Timeout error", "Write settings to DSP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// BoundsSpecified.Location makes SetBounds move the control without changing its size, so
        /// the zero width and height are ignored. Always returns 0.
        /// </summary>
        public int SetPosition(Point pos)
        {
            location.X = pos.X;
            location.Y = pos.Y;
            
            SetBounds(location.X, location.Y, 0, 0, BoundsSpecified.Location);
            return 0;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCNetworkElement
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UCNetworkElement";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the components container only when disposing is true; the base class then
        /// releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
