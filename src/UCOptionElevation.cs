/*
 * Shows one named elevation in a text box and keeps the accepted value in area_elevation. Text is
 * parsed and written with '.' as the decimal separator, so it does not depend on the system
 * locale. Values are clamped to 0 through 99.9. Pressing Enter or leaving the box runs the same
 * check. Text that cannot be parsed raises a warning box and is replaced by the last accepted
 * value.
 */
#region USING DIRECTIVES

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace LiAr
{
    public partial class UCOptionElevation : UserControl
    {

        private Point location;

        public string area_name;
        public float area_elevation;

        public UCOptionElevation(string name , float elevation)
        {
            InitializeComponent();
            AutoScaleMode = Program.SWScaleMode;
            location = new Point(0, 0);
            area_elevation = elevation;
            area_name = name;
            // This format makes an elevation of 12.5 appear as "12.5", whatever the current
            // culture's separator.
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
            numberFormatInfo.NumberDecimalSeparator = ".";
            numberFormatInfo.NumberGroupSeparator = string.Empty;
            numberFormatInfo.NumberGroupSizes = new int[] { 3 };
            txtElevation.Text = Convert.ToString(area_elevation, numberFormatInfo);
            lblElevation.Text = area_name;
        }

        #region EVENT HANDLER

        #region INPUT HANDLERS

        private void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check for the key press is for the Enter key
            if (e.KeyChar == '\r')
            {
                this.VerifyValue(sender);
                // Enter moves focus forward to the next tab stop on the main form, wrapping around
                // and searching nested controls.
                bool moved = Program.mainform.SelectNextControl((Control)sender,
                  true, true, true, true);
                // Marks the carriage return as handled, so it never reaches the text box.
                e.Handled = true;
            }
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {
            this.VerifyValue(sender);
        }

        private void VerifyValue(object sender)
        {
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
            numberFormatInfo.NumberDecimalSeparator = ".";
            numberFormatInfo.NumberGroupSeparator = string.Empty;
            numberFormatInfo.NumberGroupSizes = new int[] { 3 };

            try
            {
                float value = Convert.ToSingle((sender as TextBox).Text, numberFormatInfo); // valida valori come 12.000 come 12 ad esempio
                switch ((sender as TextBox).Name)
                {
                    case "txtElevation":
                        // For example, typing 150 stores 99.9 and rewrites the box to "99.9".
                        if (value > 99.9f)
                        {
                            value = 99.9f;
                            (sender as TextBox).Text = Convert.ToString(value, numberFormatInfo);
                        }
                        // Similarly, -3 becomes 0.
                        if (value < 0.0f)
                        {
                            value = 0.0f;
                            (sender as TextBox).Text = Convert.ToString(value, numberFormatInfo);
                        }
                        // Only the clamped value is kept; area_elevation is left unchanged when
                        // parsing fails.
                        area_elevation = value;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Text such as "abc" makes the conversion throw. The warning shows the exception
                // message, and the box is reset to the previous area_elevation.
                MessageBox.Show(this, ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                switch ((sender as TextBox).Name)
                {
                    case "txtElevation":
                        (sender as TextBox).Text = Convert.ToString(area_elevation, numberFormatInfo);
                        break;
                }
            }
        }
        #endregion INPUT HANDLERS

        #endregion EVENT HANDLER

        #region PUBLIC METHODS

        public int SetPosition(Point pos)
        {
            this.location.X = pos.X;
            this.location.Y = pos.Y;
            // BoundsSpecified.Location moves the control without resizing it, so the zero width
            // and height are ignored.
            SetBounds(location.X, location.Y, 0, 0, BoundsSpecified.Location);
            return 0;
        }

        #endregion PUBLIC METHODS

    }
}
