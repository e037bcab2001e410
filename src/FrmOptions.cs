using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Settings > Options: SPL ranges of the sectional and plan maps, aiming lines, split
    /// frequency and one elevation row per audience area. The caller reads the public fields
    /// after ShowDialog returns OK; nothing is written to the settings or the project here.
    /// </summary>
    public partial class FrmOptions : Form
    {
        const int MARGIN_X_CTRL = 7;

        const int CTRLS_LEADING = 5;

        public float MinValueSPL_sect, MaxValueSPL_sect;
        public float MinValueSPL_plan, MaxValueSPL_plan;
        public bool bAimingLines;
        public int IndexSplitFreq;

        /// <summary>
        /// One row per Program.project.areas entry, in the same order; the caller pairs them by index.
        /// </summary>
        public List<UCOptionElevation> ctrlElements;

        public FrmOptions()
        {
            InitializeComponent();
            this.AutoScaleMode = Program.SWScaleMode;

            NumberFormatInfo float_format = new NumberFormatInfo();
            float_format.NumberDecimalSeparator = ".";
            float_format.NumberGroupSeparator = string.Empty;
            float_format.NumberGroupSizes = new int[] { 3 };

            txtMinSect.Text = Convert.ToString(Program.settings.__dBMIN__, float_format);
            txtMaxSect.Text = Convert.ToString(Program.settings.__dBMAX__, float_format);
            txtMinPlan.Text = Convert.ToString(Program.settings.__dBMIN_plan_, float_format);
            txtMaxPlan.Text = Convert.ToString(Program.settings.__dBMAX_plan_, float_format);
            chkAimingLines.Checked = Program.settings.bAimingLines;
            cmbSplitFreq.SelectedIndex = Program.project.index_split_freq;

            // elevation rows, stacked from the top of the scrolling panel:
            ctrlElements = new List<UCOptionElevation>();
            if (Program.project.areas != null)
            {
                int posy = CTRLS_LEADING;
                foreach (CLAAudienceArea area in Program.project.areas)
                {
                    UCOptionElevation row = new UCOptionElevation(area.name, area.elevation);
                    panElevation.Controls.Add(row);
                    row.SetPosition(new Point(MARGIN_X_CTRL, posy));
                    posy = row.Location.Y + row.Size.Height + CTRLS_LEADING;
                    ctrlElements.Add(row);
                }
            }
        }

        #region BUTTONS

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.VerifyParams())
            {
                bAimingLines = chkAimingLines.Checked;
                IndexSplitFreq = cmbSplitFreq.SelectedIndex;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion BUTTONS

        /// <summary>
        /// Reads the four SPL limits; on success stores them in the public fields. An unreadable
        /// value or a minimum not below its maximum is reported and returns false.
        /// </summary>
        private bool VerifyParams()
        {
            NumberFormatInfo float_format = new NumberFormatInfo();
            float_format.NumberDecimalSeparator = ".";
            float_format.NumberGroupSeparator = string.Empty;
            float_format.NumberGroupSizes = new int[] { 3 };

            float min_sect, max_sect, min_plan, max_plan;

            try
            {
                min_sect = Convert.ToSingle(txtMinSect.Text, float_format);
                max_sect = Convert.ToSingle(txtMaxSect.Text, float_format);
                min_plan = Convert.ToSingle(txtMinPlan.Text, float_format);
                max_plan = Convert.ToSingle(txtMaxPlan.Text, float_format);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, error.Message, error.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (min_sect >= max_sect || min_plan >= max_plan)
            {
                MessageBox.Show(this, "Invalid input data range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            MinValueSPL_sect = min_sect;
            MaxValueSPL_sect = max_sect;
            MinValueSPL_plan = min_plan;
            MaxValueSPL_plan = max_plan;
            return true;
        }

        private void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                TextBox target = sender as TextBox;
                this.VerifyValue(sender);
                this.SelectNextControl(target, true, true, true, true);

                // set the keypresshandled to true, this will cause the event to be ignored.
                e.Handled = true;
            }
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {
            VerifyValue(sender);
        }

        private void VerifyValue(object sender)
        {
            TextBox target = sender as TextBox;

            switch (target.Name)
            {
                case "txtMinSect":
                case "txtMaxSect":
                case "txtMinPlan":
                case "txtMaxPlan":
                    NumberFormatInfo float_format = new NumberFormatInfo();
                    float_format.NumberDecimalSeparator = ".";
                    float_format.NumberGroupSeparator = string.Empty;
                    float_format.NumberGroupSizes = new int[] { 3 };
                    try
                    {
                        float tempvar = Convert.ToSingle(target.Text, float_format);
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show(this, error.Message, error.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
            }
        }
    }
}
