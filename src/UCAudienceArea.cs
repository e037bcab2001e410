/*
 * Edits one audience area object: its origin x0/y0/z0, extents Lx/Ly, height z1, angle, name and
 * color. The parameterless constructor builds a new area from the project bounds under a unique
 * name and registers it with the project, while the other constructor wraps an area that already
 * exists. UpdateElement writes the model into the text boxes as culture-independent numbers with
 * two decimals. Edits are committed only on Validating: a name must not repeat another area's
 * name, and a number must parse and keep the rotated rectangle inside the plan and sectional
 * targets. Any rejected entry reverts to the stored value. The angle is shown with the opposite
 * sign of the stored one.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace LiAr
{
    public partial class UCAudienceArea : UserControl
    {
        //-----------------------------------------------------------------------
        // Data declaration

        private CLAAudienceArea refobj; //reference object to AudienceArea class


        //-----------------------------------------------------------------------
        // Methods
        //
        public UCAudienceArea()
        {
            // Default geometry fills 5/6 of the project width and 3/4 of its depth. For example,
            // with BL=(0,0) and TR=(12,8) this gives xMin=0, Lx≈10 and Ly=6, and both heights
            // start at BL.z.
            float xMin, yMin, yMax, Lx, Ly, z1, z2, ang;

            z1 = z2 = Program.project.BL.z;
            // The left edge is clamped to x ≥ 0. If BL.x is -5, the area starts at 0 and Lx is
            // measured from 0 to TR.x.
            xMin = Math.Max(0.0f, Program.project.BL.x);
            Lx = (Program.project.TR.x - xMin) * (float)0.8333333;
            Ly = (Program.project.TR.y - Program.project.BL.y) * (float)0.75;
            // Centers the area along y. With the numbers above, yMin = 0 + (8 − 6) / 2 = 1.
            yMin = Program.project.BL.y + (Program.project.TR.y - Program.project.BL.y - Ly) / 2.0f;
            ang = 0.0f;

            string name;
            // Tries audience1, audience2 and so on. On a match, i is bumped and the whole list is
            // scanned again, so the order of the areas does not matter. If audience1 and audience2
            // exist, the loop settles on audience3.
            int i = 1;
            bool nameTaken;
            do
            {
                name = "audience" + i.ToString();
                nameTaken = false;
                foreach (CLAAudienceArea _aa in Program.project.areas)
                {
                    if (name.Equals(_aa.name))
                    {
                        nameTaken = true;
                        i++;
                        break;
                    }
                }
            } while (nameTaken);

            // Must run before AddAudience, because the new area takes the blue BackColor that the
            // designer gives btnColor.
            InitializeComponent();
            AutoScaleMode = Program.SWScaleMode;

            // refobj is still null before this call and UpdateElement dereferences it next, so
            // this relies on AddAudience assigning it through the ref parameter.
            Program.project.AddAudience(ref refobj, btnColor.BackColor, name, xMin, yMin, z1, Lx, Ly, z2, ang, Program.project.BL, Program.project.TR);
            Program.mainform.frmPlanView.ClearData();
            
            UpdateElement();
        }

        /// <summary>
        /// Wraps an area the caller already holds. Unlike the other constructor, it does not
        /// register the area with the project or clear the plan view.
        /// </summary>
        public UCAudienceArea(ref CLAAudienceArea area)
        {
            refobj = area;
            InitializeComponent();

            UpdateElement();
        }

        public int UpdateElement()
        {
            // Fixed '.' separator, no grouping and two decimals, so 1234.5 is shown as "1234.50"
            // whatever the system culture. VerifyValue parses with the same settings, so the text
            // can be read back.
            NumberFormatInfo numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ".";
            numberFormat.NumberGroupSeparator = string.Empty;
            numberFormat.NumberGroupSizes = new int[] { 3 };
            numberFormat.NumberDecimalDigits = 2;    //set output to 2 decimal digits

            txt_X0.Text = refobj.x0.ToString("N", numberFormat);
            txt_Y0.Text = refobj.y0.ToString("N", numberFormat);
            txt_Z0.Text = refobj.z0.ToString("N", numberFormat);
            txt_Lx.Text = refobj.Lx.ToString("N", numberFormat);
            txt_Ly.Text = refobj.Ly.ToString("N", numberFormat);
            txt_Z1.Text = refobj.z1.ToString("N", numberFormat);
            // The stored angle is negated for display. A stored -30 is shown as "30.00".
            txt_angle.Text = (-refobj.angle).ToString("N", numberFormat);
            txtAreaName.Text = refobj.name;
            btnColor.BackColor = refobj.color;
            // Redraws the views after every refresh. The method always returns 0.
            Program.mainform.UpdateSystemDrawings();

            return 0;
        }

        private void btnRemoveArea_Click(object sender, EventArgs e)
        {
            RemoveArea();
        }

        /// <summary>
        /// Removes the model from the project first, then this control from the properties panel,
        /// then refreshes the area combo box and clears the plan view data.
        /// </summary>
        public void RemoveArea()
        {
            Program.project.RemoveAudience(refobj);
            Program.mainform.frmProperties.audiences.removeArea(this);

            Program.mainform.FillAreaComboBox();
            Program.mainform.frmPlanView.ClearData();
        }

        //-----------------------------------------------------------------------
        // Event Handlers
        //
        private void btnColor_Click(object sender, EventArgs e)
        {
            // The color changes only when the dialog returns OK. Both the button and the model are
            // then updated before the redraw.
            ColorDialog dlgColor = new ColorDialog();
            if (dlgColor.ShowDialog(this) == DialogResult.OK)
            {
                btnColor.BackColor = dlgColor.Color;
                refobj.color = dlgColor.Color;
                Program.mainform.UpdateSystemDrawings();
            }

            dlgColor.Dispose();

        }

        private void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Return)
            {
                bool moved;
                // Enter moves focus to the next tab stop, wrapping around. This fires Validating
                // on the box being left, so Enter commits a value the same way Tab does. Handled
                // keeps the text box from processing the key itself.
                moved = this.SelectNextControl((Control)sender, true, true, true, true);
                e.Handled = true;
            }
        }

        private bool VerifyAudienceBounds(float x0, float Lx, float y0, float Ly, float z0, float z1, float angle)
        {

            bool _ok = true;

            // The angle arrives in degrees. For example, 90 gives π/2.
            float angRad = (float)(angle / 180.0 * Math.PI);

            //check if the edges are inside in the project bounds
            PointF PA1 = new PointF(x0, y0);
            PointF PA2 = new PointF(x0, y0 + Ly);
			PointF PA3 = new PointF(x0 + Lx, y0);
			PointF PA4 = new PointF(x0 + Lx, y0 + Ly);

            // The rectangle's corners are rotated about its origin (x0, y0) with the standard 2-D
            // rotation, and the origin is checked unrotated. Take x0=2, y0=1, Lx=4, Ly=2 and angle
            // 90. The corner (6,1) maps to (2,5), (2,3) maps to (0,1), and (6,3) maps to (0,5).
            PointF P = new PointF(PA1.X, PA1.Y);
            PointF PR1 = new PointF(x0 + (PA2.X - x0) * (float)Math.Cos(angRad) - (PA2.Y - y0) * (float)Math.Sin(angRad),
                                    y0 + (PA2.X - x0) * (float)Math.Sin(angRad) + (PA2.Y - y0) * (float)Math.Cos(angRad));

            PointF PR2 = new PointF(x0 + (PA3.X - x0) * (float)Math.Cos(angRad) - (PA3.Y - y0) * (float)Math.Sin(angRad),
                        y0 + (PA3.X - x0) * (float)Math.Sin(angRad) + (PA3.Y - y0) * (float)Math.Cos(angRad));

            PointF PR3 = new PointF(x0 + (PA4.X - x0) * (float)Math.Cos(angRad) - (PA4.Y - y0) * (float)Math.Sin(angRad),
                        y0 + (PA4.X - x0) * (float)Math.Sin(angRad) + (PA4.Y - y0) * (float)Math.Cos(angRad));

            // All four points must lie within the plan view surface's X and Y range. The first
            // axis found outside marks the result false.
            if (P.X < Program.mainform.frmPlanView.surface.XMin || PR1.X < Program.mainform.frmPlanView.surface.XMin || PR2.X < Program.mainform.frmPlanView.surface.XMin || PR3.X < Program.mainform.frmPlanView.surface.XMin)
            {
                _ok = false;
            }
            else if (P.X > Program.mainform.frmPlanView.surface.XMax || PR1.X > Program.mainform.frmPlanView.surface.XMax || PR2.X > Program.mainform.frmPlanView.surface.XMax || PR3.X > Program.mainform.frmPlanView.surface.XMax)
            {
                _ok = false;
            }
            else if (P.Y > Program.mainform.frmPlanView.surface.YMax || PR1.Y > Program.mainform.frmPlanView.surface.YMax || PR2.Y > Program.mainform.frmPlanView.surface.YMax || PR3.Y > Program.mainform.frmPlanView.surface.YMax)
            {
                _ok = false;
            }
            else if (P.Y < Program.mainform.frmPlanView.surface.YMin || PR1.Y < Program.mainform.frmPlanView.surface.YMin || PR2.Y < Program.mainform.frmPlanView.surface.YMin || PR3.Y < Program.mainform.frmPlanView.surface.YMin)
            {
                _ok = false;
            }

            //check if z0 and z1 are inside the sectional target
            if (Program.mainform.frmSectionalView.Count > 0)
            {
                // When a sectional view exists, both heights must fit the vertical range of the
                // first one, which that view stores as its surface Y range. With no sectional
                // view, heights are not checked.
                if (z0 < Program.mainform.frmSectionalView[0].surface.YMin || z1 < Program.mainform.frmSectionalView[0].surface.YMin)
                {
                    _ok = false;
                }
                else if (z0 > Program.mainform.frmSectionalView[0].surface.YMax || z1 > Program.mainform.frmSectionalView[0].surface.YMax)
                {
                    _ok = false;
                }
            }

            // The warning is shown here, so callers only need to revert the text box when the
            // result is false.
            if (!_ok)
                MessageBox.Show("Audience exceeded project target area.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return _ok;

        }

        private void textbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VerifyValue(sender);
        }

        /// <summary>
        /// Dispatches on the sender's control name, so renaming a text box in the designer without
        /// updating these strings silently skips its validation.
        /// </summary>
        private void VerifyValue(object sender)
        {
            //Check for AudienceArea textbox component name
            if (((TextBox)sender).Name.Equals("txtAreaName"))
            {
                //check if is duplicated name
                bool anotherName = false;
                foreach (CLAAudienceArea _aa in Program.project.areas)
                {
                    // Equals(refobj) excludes this area's own entry, so re-entering the current
                    // name is allowed. Only a duplicate name is rejected; an empty name is
                    // accepted.
                    if (txtAreaName.Text.Equals(_aa.name) && !_aa.Equals(refobj))
                    {
                        anotherName = true;
                        break;
                    }
                }

                //if not duplicated, update the name
                if (!anotherName)
                {
                    refobj.name = txtAreaName.Text;
                    Program.mainform.FillAreaComboBox();
                }
                else
                    txtAreaName.Text = refobj.name;
            }
            //checks numbers
            else
            {
                // Same format as UpdateElement, so text shown by that method parses back to the
                // same value.
                NumberFormatInfo numberFormat = new NumberFormatInfo();
                numberFormat.NumberDecimalSeparator = ".";
                numberFormat.NumberGroupSeparator = string.Empty;
                numberFormat.NumberGroupSizes = new int[] { 3 };
                numberFormat.NumberDecimalDigits = 2;    //set output to 2 decimal digits

                try
                {
                    // Throws on text that is not a number, including an empty box, or that is out
                    // of float range. The catch block below then restores the stored value.
                    float val = Convert.ToSingle(((TextBox)sender).Text, numberFormat);

                    switch (((TextBox)sender).Name)
                    {
                        // Each case checks the stored geometry with only this one field replaced.
                        // If the check passes and the value changed, it clears the plan view data,
                        // stores the value and redraws. If it fails, the text reverts to the
                        // stored value.
                        case "txt_X0":
                            if (VerifyAudienceBounds(val, refobj.Lx, refobj.y0, refobj.Ly, refobj.z0, refobj.z1, refobj.angle))
                            {
                                if (val != refobj.x0)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.x0 = val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = refobj.x0.ToString("N", numberFormat);
                            }
                            break;
                        case "txt_Y0":
                            if (VerifyAudienceBounds(refobj.x0, refobj.Lx, val, refobj.Ly, refobj.z0, refobj.z1, refobj.angle))
                            {
                                if (val != refobj.y0)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.y0 = val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = refobj.y0.ToString("N", numberFormat);
                            }
                            break;
                        case "txt_Z0":
                            if (VerifyAudienceBounds(refobj.x0, refobj.Lx, refobj.y0, refobj.Ly, val, refobj.z1, refobj.angle))
                            {
                                if (val != refobj.z0)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.z0 = val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = refobj.z0.ToString("N", numberFormat);
                            }
                            break;
                        case "txt_Lx":
                            if (VerifyAudienceBounds(refobj.x0, val, refobj.y0, refobj.Ly, refobj.z0, refobj.z1, refobj.angle))
                            {
                                if (val != refobj.Lx)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.Lx = val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = refobj.Lx.ToString("N", numberFormat);
                            }
                            break;
                        case "txt_Ly":
                            if (VerifyAudienceBounds(refobj.x0, refobj.Lx, refobj.y0, val, refobj.z0, refobj.z1, refobj.angle))
                            {
                                if (val != refobj.Ly)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.Ly = val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = refobj.Ly.ToString("N", numberFormat);
                            }
                            break;
                        case "txt_Z1":
                            if (VerifyAudienceBounds(refobj.x0, refobj.Lx, refobj.y0, refobj.Ly, refobj.z0, val, refobj.angle))
                            {
                                if (val != refobj.z1)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.z1 = val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = refobj.z1.ToString("N", numberFormat);
                            }
                            break;
                        case "txt_angle":
                            // The typed angle is negated before checking and storing, to match the
                            // display in UpdateElement. Typing 30 stores -30.
                            if (VerifyAudienceBounds(refobj.x0, refobj.Lx, refobj.y0, refobj.Ly, refobj.z0, refobj.z1, -val))
                            {
                                if (val != -refobj.angle)
                                    Program.mainform.frmPlanView.ClearData();
                                refobj.angle = -val;
                                Program.mainform.UpdateSystemDrawings();
                            }
                            else
                            {
                                ((TextBox)sender).Text = (-refobj.angle).ToString("N", numberFormat);
                            }
                            break;
                        default:
                            break;
                    }
                }
                //in case of exception
                catch (Exception ex)
                {
                    // Shows the parse error, with the exception's Source as the caption, before
                    // undoing the edit.
                    MessageBox.Show(this, ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //undo changes
                    switch (((TextBox)sender).Name)
                    {
                        // Reverts the text box to the stored value using the same two-decimal
                        // format. The model is not changed.
                        case "txt_X0":
                            ((TextBox)sender).Text = refobj.x0.ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txt_Y0":
                            ((TextBox)sender).Text = refobj.y0.ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txt_Z0":
                            ((TextBox)sender).Text = refobj.z0.ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txt_Lx":
                            ((TextBox)sender).Text = refobj.Lx.ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txt_Ly":
                            ((TextBox)sender).Text = refobj.Ly.ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txt_Z1":
                            ((TextBox)sender).Text = refobj.z1.ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        case "txt_angle":
                            ((TextBox)sender).Text = (-refobj.angle).ToString("N", numberFormat);
                            Program.mainform.UpdateSystemDrawings();
                            break;
                        default:
                            break;
                    }
                }
            }

        }
    }
}
