/*
 * Provides one row of a system list editor: a bordered user control that edits a single box of a
 * system through combo boxes. The row holds a remove button and a box type combo, one angle combo
 * and one gain combo per source stacked vertically, and then gain, delay and element angle combos.
 * The constructor lays out the fixed controls, binds them to lists from Program.project and then
 * builds the per-source combos. Each change handler finds this row's position in
 * frmProperties.system.ctrlElements and applies the choice to the box at that position in the
 * current system, so both lists must stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LiAr
{
    public class UCSystemElement : UserControl
    {
        /// <summary>
        /// Horizontal gap between neighbouring controls and between stacked source rows.
        /// </summary>
        private const int SPACE_BETWEEN_CTRL = 3;
        /// <summary>
        /// Extra width and height added to the row size; in the height it pads below the last
        /// source row.
        /// </summary>
        private const int CTRLS_LEADING = 5;

        private const int CTRLS_DIMY = 21;
        private const int CTRLS_POSY = 3;

        private const int BTN_REMOVE_DIMX = 21;
        private const int BTN_REMOVE_POSX = 1;

        private const int CMB_ELEMENT_DIMX = 73;
        private const int CMB_ELEMENT_POSX = 25;

        private const int CMB_SOURCEANGLE_DIMX = 40;
        /// <summary>
        /// Columns are chained from left to right: source angle at 25 + 73 + 3 = 101, source gain
        /// at 144, gain at 187, delay at 230 and element angle at 288.
        /// </summary>
        private const int CMB_SOURCEANGLE_POSX = CMB_ELEMENT_POSX + CMB_ELEMENT_DIMX + SPACE_BETWEEN_CTRL;

        private const int CMB_SOURCEGAIN_DIMX = 40;
        private const int CMB_SOURCEGAIN_POSX = CMB_SOURCEANGLE_POSX + CMB_SOURCEANGLE_DIMX + SPACE_BETWEEN_CTRL;

        private const int CMB_GAIN_DIMX = 40;
        private const int CMB_GAIN_POSX = CMB_SOURCEGAIN_POSX + CMB_SOURCEGAIN_DIMX + SPACE_BETWEEN_CTRL;

        private const int CMB_DELAY_DIMX = 55;
        private const int CMB_DELAY_POSX = CMB_GAIN_POSX + CMB_GAIN_DIMX + SPACE_BETWEEN_CTRL;

        private const int CMB_ELEMENTANGLE_DIMX = 40;
        private const int CMB_ELEMENTANGLE_POSX = CMB_DELAY_POSX + CMB_DELAY_DIMX + SPACE_BETWEEN_CTRL;

        /// <summary>
        /// Total row width: 5 + 21 + 73 + 40 + 40 + 40 + 55 + 40 plus six gaps of 3 gives 332
        /// pixels.
        /// </summary>
        private const int UCTRL_DIMX = CTRLS_LEADING + BTN_REMOVE_DIMX + SPACE_BETWEEN_CTRL + CMB_ELEMENT_DIMX + SPACE_BETWEEN_CTRL + CMB_SOURCEANGLE_DIMX + SPACE_BETWEEN_CTRL + CMB_SOURCEGAIN_DIMX + SPACE_BETWEEN_CTRL + CMB_GAIN_DIMX + SPACE_BETWEEN_CTRL + CMB_DELAY_DIMX + SPACE_BETWEEN_CTRL + CMB_ELEMENTANGLE_DIMX;

        /// <summary>
        /// Last position given to SetPosition, relative to the parent.
        /// </summary>
        private Point location;
        /// <summary>
        /// The box this row edits; its name, selected IDs, box type and colour feed every combo.
        /// </summary>
        private CLASystemBox refobj;
        /// <summary>
        /// System that owns the box; its frame name is used as the previous element name for the
        /// first row.
        /// </summary>
        private CLASystem refsys;

        private Button btnRemove;
        private ComboBox cmbElement;
        /// <summary>
        /// One combo per source, indexed by source number; both lists are rebuilt together by
        /// LoadSourceData and UpdateElement.
        /// </summary>
        public List<ComboBox> cmbSourceAngleN;
        public List<ComboBox> cmbSourceGainN;
        public ComboBox cmbGain;
        private ComboBox cmbDelay;
        public ComboBox cmbElementAngle;

        public bool mute;
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose and not from a
            // finalizer, following the standard disposing pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The box and system arrive by ref, but only the references are stored, so later edits to
        /// the box show up in this row. The previous element name limits which box types and
        /// element angles are offered.
        /// </summary>
        public UCSystemElement(string prev_element_name, ref CLASystemBox box, ref CLASystem sys)
        {
            this.AutoScaleMode = Program.SWScaleMode;

            // Must be set before InitControls, which reads the box's source count and angle array
            // to size the row.
            refobj = box;
            refsys = sys;

            location = new Point();

            btnRemove = new Button();
            cmbElement = new ComboBox();
            cmbSourceAngleN = new List<ComboBox>();
            cmbSourceGainN = new List<ComboBox>();
            cmbGain = new ComboBox();
            cmbDelay = new ComboBox();
            cmbElementAngle = new ComboBox();

            mute = false;

            // Order matters: InitControls creates and places the controls, LoadComboData binds the
            // fixed combos, and LoadSourceData creates the source combos and redraws the layout.
            InitControls();
            LoadComboData(prev_element_name);
            LoadSourceData();
        }

        /// <summary>
        /// Sets position, size and tab order of the fixed controls; the per-source combos are added
        /// later by LoadSourceData.
        /// </summary>
        private void InitControls()
        {
            // btnRemove
            this.btnRemove.FlatAppearance.BorderSize = 0;
            this.btnRemove.ForeColor = System.Drawing.Color.Black;
            this.btnRemove.Location = new System.Drawing.Point(BTN_REMOVE_POSX, CTRLS_POSY);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(BTN_REMOVE_DIMX, CTRLS_DIMY);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "X";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

            // cmbElement
            this.cmbElement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbElement.FormattingEnabled = true;
            this.cmbElement.Location = new System.Drawing.Point(CMB_ELEMENT_POSX, CTRLS_POSY);
            this.cmbElement.Name = "cmbElement";
            this.cmbElement.Size = new System.Drawing.Size(CMB_ELEMENT_DIMX, CTRLS_DIMY);
            this.cmbElement.TabIndex = 0;

            // Source combos take tab stops 1..n for angles and n+1..2n for gains, so the combos
            // after them start at 2n. With 3 sources, gain is 7, delay 8 and element angle 9.
            int TabIndex = refobj.m_boxtype.sources.Count * 2;
            
            // cmbGain
            this.cmbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGain.FormattingEnabled = true;
            this.cmbGain.Location = new System.Drawing.Point(CMB_GAIN_POSX, CTRLS_POSY);
            this.cmbGain.Name = "cmbGain";
            this.cmbGain.Size = new System.Drawing.Size(CMB_GAIN_DIMX, CTRLS_DIMY);
            this.cmbGain.TabIndex = TabIndex + 1;

            // cmbDelay
            this.cmbDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDelay.FormattingEnabled = true;
            this.cmbDelay.Location = new System.Drawing.Point(CMB_DELAY_POSX, CTRLS_POSY);
            this.cmbDelay.Name = "cmbDelay";
            this.cmbDelay.Size = new System.Drawing.Size(CMB_DELAY_DIMX, CTRLS_DIMY);
            this.cmbDelay.TabIndex = TabIndex + 2;

            // cmbElementAngle
            this.cmbElementAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbElementAngle.FormattingEnabled = true;
            this.cmbElementAngle.Location = new System.Drawing.Point(CMB_ELEMENTANGLE_POSX, CTRLS_POSY);
            this.cmbElementAngle.Name = "cmbElementAngle";
            this.cmbElementAngle.Size = new System.Drawing.Size(CMB_ELEMENTANGLE_DIMX, CTRLS_DIMY);
            this.cmbElementAngle.TabIndex = TabIndex + 3;

            // UCSystemElement
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "UCSystemElement";
            // Initial height is one 24-pixel line per source angle plus 5; with 3 sources that is
            // 24 * 3 + 5 = 77.
            this.Size = new System.Drawing.Size(UCTRL_DIMX, (CTRLS_DIMY + SPACE_BETWEEN_CTRL) * refobj.sourceangles.Length + CTRLS_LEADING); // default size before adjusting for elements

            this.Controls.Add(btnRemove);
            this.Controls.Add(cmbElementAngle);
            this.Controls.Add(cmbDelay);
            this.Controls.Add(cmbGain);
            this.Controls.Add(cmbElement);
        }

        /// <summary>
        /// Binds each fixed combo to its list from the project and selects the box's stored value.
        /// Each handler is detached while DataSource and SelectedValue are set, because binding a
        /// ComboBox raises SelectedIndexChanged and the handlers would otherwise write the initial
        /// values back to the project. Handlers are reattached only after the stored value is
        /// selected.
        /// </summary>
        public void LoadComboData(string prev_element_name)
        {
            // cmbBoxtype
            cmbElement.SelectedIndexChanged -= new System.EventHandler(this.cmbElement_SelectedIndexChanged);
            // Box types offered depend on the preceding element; the value member holds box type
            // IDs, which are matched against the box name.
            cmbElement.DataSource = Program.project.GetBoxTypes(prev_element_name);
            cmbElement.ValueMember = "ID_boxtype";
            cmbElement.DisplayMember = "boxtype";
            cmbElement.SelectedValue = refobj.name;
            cmbElement.SelectedIndexChanged += new System.EventHandler(this.cmbElement_SelectedIndexChanged);

            // cmbGain
            cmbGain.SelectedIndexChanged -= new System.EventHandler(this.cmbGain_SelectedIndexChanged);
            cmbGain.DataSource = Program.project.GetGains(refobj.name);
            cmbGain.ValueMember = "ID_gain";
            cmbGain.DisplayMember = "gain";
            cmbGain.SelectedValue = refobj.gain;
            cmbGain.SelectedIndexChanged += new System.EventHandler(this.cmbGain_SelectedIndexChanged);

            // cmbDelay
            cmbDelay.SelectedIndexChanged -= new System.EventHandler(this.cmbDelay_SelectedIndexChanged);
            cmbDelay.DataSource = Program.project.GetDelays(refobj.name);
            cmbDelay.ValueMember = "ID_delay";
            cmbDelay.DisplayMember = "delay";
            cmbDelay.SelectedValue = refobj.delay;
            cmbDelay.SelectedIndexChanged += new System.EventHandler(this.cmbDelay_SelectedIndexChanged);

            // cmbElementAngle
            cmbElementAngle.SelectedIndexChanged -= new System.EventHandler(this.cmbElementAngle_SelectedIndexChanged);
            // Element angles depend on both the preceding element and this box type.
            cmbElementAngle.DataSource = Program.project.GetBoxAngles(prev_element_name, refobj.name);
            cmbElementAngle.ValueMember = "ID_boxangle";
            cmbElementAngle.DisplayMember = "boxangle";
            cmbElementAngle.SelectedValue = refobj.boxangle;
            cmbElementAngle.SelectedIndexChanged += new System.EventHandler(this.cmbElementAngle_SelectedIndexChanged);

            // Refills the autosplay items in the properties form, since the set of boxes may have
            // changed.
            Program.mainform.frmProperties.cmbAutosplay_FillItems();
        }

        /// <summary>
        /// Replaces the per-source combos with a new set matching the box's current source count,
        /// then resizes and recolours the row and redraws the layout. It always returns 0.
        /// </summary>
        public int LoadSourceData()
        {
            // remove old source combo
            foreach (ComboBox cmb in cmbSourceAngleN)
            {
                // Disposing a WinForms control also removes it from its parent's Controls
                // collection, so old combos leave the row before new ones are added.
                cmb.Dispose();
            }
            foreach (ComboBox cmb in cmbSourceGainN)
            {
                cmb.Dispose();
            }
            cmbSourceAngleN.Clear();
            cmbSourceGainN.Clear();

            // create a source combo for each source in the box
            for (int i = 0; i < refobj.m_boxtype.sources.Count; ++i)
            {
                int index = i;
                // In a stacked frame the rows are drawn in reverse, so source 0 sits at the
                // bottom. With 3 sources, source 0 takes row 2 at y = 24 * 2 + 3 = 51.
                if (Program.GetCurrentSystem().frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                    index = refobj.m_boxtype.sources.Count - 1 - i;

                // cmbSourceAngle
                ComboBox cmbSourceAngle = new ComboBox();
                cmbSourceAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cmbSourceAngle.FormattingEnabled = true;
                cmbSourceAngle.Location = new System.Drawing.Point(CMB_SOURCEANGLE_POSX, (CTRLS_DIMY + SPACE_BETWEEN_CTRL) * index + CTRLS_POSY);
                cmbSourceAngle.Name = "cmbSourceAngle" + i.ToString();
                cmbSourceAngle.Size = new System.Drawing.Size(CMB_SOURCEANGLE_DIMX, CTRLS_DIMY);
                cmbSourceAngle.TabIndex = i + 1;
                // Tag keeps the source number and not the display row, so the handlers map back to
                // the right source even when stacked ordering reverses the rows.
                cmbSourceAngle.Tag = i;
                // The combo is added to the row before its DataSource is set and its value is
                // selected.
                Controls.Add(cmbSourceAngle);
                cmbSourceAngleN.Add(cmbSourceAngle);
                cmbSourceAngle.DataSource = Program.project.GetSourceAngles(refobj.name, i);
                cmbSourceAngle.ValueMember = "ID_sourceangle";
                cmbSourceAngle.DisplayMember = "sourceangle";
                cmbSourceAngle.SelectedValue = refobj.sourceangles[i];
                // Source angles can be edited only when the model allows manual modification;
                // source gains stay enabled either way.
                cmbSourceAngle.Enabled = Program.project.model.GetManualModify();
                // The handler is attached after SelectedValue is set, so selecting the stored
                // value does not write back to the project.
                cmbSourceAngle.SelectedIndexChanged += new System.EventHandler(this.cmbSourceAngle_SelectedIndexChanged);

                // cmbSourceGain
                ComboBox cmbSourceGain = new ComboBox();
                cmbSourceGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cmbSourceGain.FormattingEnabled = true;
                cmbSourceGain.Location = new System.Drawing.Point(CMB_SOURCEGAIN_POSX, (CTRLS_DIMY + SPACE_BETWEEN_CTRL) * index + CTRLS_POSY);
                cmbSourceGain.Name = "cmbSourceGain" + i.ToString();
                cmbSourceGain.Size = new System.Drawing.Size(CMB_SOURCEGAIN_DIMX, CTRLS_DIMY);
                cmbSourceGain.TabIndex = refobj.m_boxtype.sources.Count + i + 1;
                cmbSourceGain.Tag = i;
                Controls.Add(cmbSourceGain);
                cmbSourceGainN.Add(cmbSourceGain);
                cmbSourceGain.DataSource = Program.project.GetSourceGains(refobj.name, i);
                cmbSourceGain.ValueMember = "ID_sourcegain";
                cmbSourceGain.DisplayMember = "sourcegain";
                cmbSourceGain.SelectedValue = refobj.sourcegains[i];
                cmbSourceGain.SelectedIndexChanged += new System.EventHandler(this.cmbSourceGain_SelectedIndexChanged);
            }

            // adjust line height by number of sources
            Size = new System.Drawing.Size(UCTRL_DIMX, ((CTRLS_DIMY + SPACE_BETWEEN_CTRL) * refobj.sourceangles.Length + CTRLS_LEADING)); // SOURCES * 24 + 5
            this.BackColor = refobj.m_boxtype.rgb;

            // Redraws the system layout so the rows below can move to fit this row's new height.
            Program.mainform.frmProperties.system.DrawLayout();
            Program.mainform.UpdateSystemDrawings();

            return 0;
        }

        /// <summary>
        /// Refreshes the row after the box changed. When bUpdate_cmbSrcParams is true it rebuilds
        /// the source combos the same way LoadSourceData does; otherwise only size, colour, scroll
        /// position and drawings are updated. It always returns 0.
        /// </summary>
        public int UpdateElement(bool bUpdate_cmbSrcParams)
        {
            if (bUpdate_cmbSrcParams)
            {
                // remove old source combo
                foreach (ComboBox cmb in cmbSourceAngleN)
                {
                    cmb.Dispose();
                }
                foreach (ComboBox cmb in cmbSourceGainN)
                {
                    cmb.Dispose();
                }
                cmbSourceAngleN.Clear();
                cmbSourceGainN.Clear();

                // create a source combo for each source in the box
                for (int i = 0; i < refobj.m_boxtype.sources.Count; ++i)
                {
                    int index = i;
                    // Same stacked-frame row reversal as in LoadSourceData.
                    if (Program.GetCurrentSystem().frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                        index = refobj.m_boxtype.sources.Count - 1 - i;

                    // cmbSourceAngle
                    cmbSourceAngleN.Add(new ComboBox());
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].FormattingEnabled = true;
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].Location = new System.Drawing.Point(CMB_SOURCEANGLE_POSX, (CTRLS_DIMY + SPACE_BETWEEN_CTRL) * index + CTRLS_POSY);
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].Name = "cmbSourceAngle" + i.ToString();
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].Size = new System.Drawing.Size(CMB_SOURCEANGLE_DIMX, CTRLS_DIMY);
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].TabIndex = i + 1;
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].DataSource = Program.project.GetSourceAngles(refobj.name, i);
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].ValueMember = "ID_sourceangle";
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].DisplayMember = "sourceangle";
                    // The new combo is always the last list entry, so index i and Count - 1 refer
                    // to the same combo here.
                    this.Controls.Add(cmbSourceAngleN[i]);
                    // SelectedValue is set before the handler is attached, so the rebuild does not
                    // trigger project updates.
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].SelectedValue = refobj.sourceangles[i];
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].SelectedIndexChanged += new System.EventHandler(this.cmbSourceAngle_SelectedIndexChanged);
                    // Tag is set after the handler is attached; this is safe because the handler
                    // only reads Tag when the user changes the selection.
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].Tag = i;
                    cmbSourceAngleN[cmbSourceAngleN.Count - 1].Enabled = Program.project.model.GetManualModify();

                    // cmbSourceGain
                    cmbSourceGainN.Add(new ComboBox());
                    cmbSourceGainN[cmbSourceGainN.Count - 1].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    cmbSourceGainN[cmbSourceGainN.Count - 1].FormattingEnabled = true;
                    cmbSourceGainN[cmbSourceGainN.Count - 1].Location = new System.Drawing.Point(CMB_SOURCEGAIN_POSX, (CTRLS_DIMY + SPACE_BETWEEN_CTRL) * index + CTRLS_POSY);
                    cmbSourceGainN[cmbSourceGainN.Count - 1].Name = "cmbSourceGain" + i.ToString();
                    cmbSourceGainN[cmbSourceGainN.Count - 1].Size = new System.Drawing.Size(CMB_SOURCEGAIN_DIMX, CTRLS_DIMY);
                    cmbSourceGainN[cmbSourceGainN.Count - 1].TabIndex = refobj.m_boxtype.sources.Count + i + 1;
                    cmbSourceGainN[cmbSourceGainN.Count - 1].DataSource = Program.project.GetSourceGains(refobj.name, i);
                    cmbSourceGainN[cmbSourceGainN.Count - 1].ValueMember = "ID_sourcegain";
                    cmbSourceGainN[cmbSourceGainN.Count - 1].DisplayMember = "sourcegain";
                    this.Controls.Add(cmbSourceGainN[i]);
                    cmbSourceGainN[cmbSourceGainN.Count - 1].SelectedValue = refobj.sourcegains[i];
                    cmbSourceGainN[cmbSourceGainN.Count - 1].SelectedIndexChanged += new System.EventHandler(this.cmbSourceGain_SelectedIndexChanged);
                    cmbSourceGainN[cmbSourceGainN.Count - 1].Tag = i;
                }
            }

            // adjust line height by number of sources
            Size = new System.Drawing.Size(UCTRL_DIMX, (CTRLS_DIMY + SPACE_BETWEEN_CTRL) * refobj.m_boxtype.sources.Count + CTRLS_LEADING);
            this.BackColor = refobj.m_boxtype.rgb;
          
            // Resets the setup panel's scroll before the layout is redrawn with the new row
            // heights.
            Program.mainform.frmProperties.panLineArraySetup_ResetScroll();
            Program.mainform.frmProperties.system.DrawLayout();
            Program.mainform.UpdateSystemDrawings();

            return 0;
        }

        /// <summary>
        /// Moves the row to pos without changing its size; BoundsSpecified.Location makes SetBounds
        /// ignore the zero width and height. It always returns 0.
        /// </summary>
        public int SetPosition(Point pos)
        {
            location.X = pos.X;
            location.Y = pos.Y;

            SetBounds(location.X, location.Y, 0, 0, BoundsSpecified.Location);

            return 0;
        }

        /// <summary>
        /// Removes the box, then refreshes the mechanical view and the system drawings to match the
        /// shorter array.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveElement();

            Program.mainform.frmProperties.mechanical_view.UpdateGUI();
            Program.mainform.UpdateSystemDrawings();
        }

        /// <summary>
        /// Removes the box from the project's current system first and then drops this row from the
        /// properties list, so the box list and the row list stay aligned by position.
        /// </summary>
        public void RemoveElement()
        {
            // remove element from dll
            CLASystem currsys = Program.GetCurrentSystem();
            Program.project.RemoveBox(refobj, ref currsys);

            // remove element from user control
            Program.mainform.frmProperties.system.removeElement(this);

            Program.mainform.frmProperties.cmbAutosplay_FillItems();
        }

        private void cmbElement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only when the chosen box type differs from the current one, so rebinding to the
            // same value does nothing.
            if (cmbElement.SelectedValue.ToString() != refobj.name)
            {
                // get index of the spinner (NOTE: can't read 'Tag' value of sender)
                int index = 0;
                string prev = null;

                bool found = false;
                // Finds this row's position by reference; that position is used as the box index
                // in the current system.
                foreach (UCSystemElement elem in Program.mainform.frmProperties.system.ctrlElements)
                {
                    if (elem.Equals(this))
                    {
                        found = true;
                        break;
                    }
                    ++index;
                }

                if (found)
                {
                    // The preceding element is the box in the row above, or the frame for the
                    // first row, and is passed to SelectBox as the neighbour.
                    if (index > 0)
                        prev = Program.mainform.frmProperties.system.ctrlElements[index - 1].refobj.name;
                    else
                        prev = refsys.frame.name;

                    refobj.SelectBox(cmbElement.SelectedValue.ToString(), prev);

                    // check/modify other boxes
                    int i;
                    // A new box type may have a different set of angles and gains, so each source
                    // is reset to its first angle and first gain.
                    for (i = 0; i < refobj.m_boxtype.sources.Count; ++i)
                    {
                        refobj.SelectSourceAngleIndex(0, i);
                        refobj.SelectSourceGainIndex(0, i);
                    }
                    
                    // Rechecks this row and every row after it, since the elements that follow
                    // depend on the one before them.
                    i = index;
                    for (; i < Program.mainform.frmProperties.system.ctrlElements.Count; ++i)
                        Program.mainform.frmProperties.system.checkElement(i);

                    // Rebuilds the source combos because the new box type can have a different
                    // number of sources.
                    UpdateElement(true);
                    Program.mainform.frmProperties.cmbAutosplay_FillItems();
                }
                else
                    return;

                // Marks the network as unchecked and refreshes the global EQ state after the box
                // change.
                Program.ComObj.network_checked = false;
                Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
            }
        }

        /// <summary>
        /// Applies a new source angle ID to source Tag of this row's box, and only when it differs
        /// from the stored ID.
        /// </summary>
        private void cmbSourceAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get index of the spinner (NOTE: can't read 'Tag' value of sender)
            int index = 0;

            CLASystem currsys = Program.GetCurrentSystem();

            bool found = false;
            foreach (UCSystemElement elem in Program.mainform.frmProperties.system.ctrlElements)
            {
                if (elem.Equals(this))
                {
                    found = true;
                    break;
                }
                ++index;
            }

            if (found)
            {
                int src_index = Convert.ToInt32(((ComboBox)sender).Tag);
                int new_angle_id = Convert.ToInt32(((ComboBox)sender).SelectedValue);

                int box_index = index;

                int v;
                // Angles are sign-flipped for flown frames: a table angle of 5 becomes -5 when
                // flown and stays 5 otherwise.
                if (Program.GetCurrentSystem().frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                    v = -1;
                else
                    v = 1;

                int CurrentAngleID = currsys.boxes[box_index].sourceangles[src_index];
                // Angle IDs are 1-based: ID 3 reads angles[2] of the source.
                float CurrentAngle = v * currsys.boxes[box_index].m_boxtype.sources[src_index].angles[CurrentAngleID - 1];

                if (CurrentAngleID != new_angle_id)
                {
                    Program.project.SelectSourceAngle(new_angle_id, box_index, src_index, ref currsys);
                    // refresh source controls
                    CurrentAngleID = currsys.boxes[box_index].sourceangles[src_index];
                    float NewAngle = v * currsys.boxes[box_index].m_boxtype.sources[src_index].angles[CurrentAngleID - 1];
                    // Refreshes the delay line for this source's type after its angle changed.
                    Program.mainform.frmProperties.UpdateSourcesDelayLine(currsys.boxes[box_index].m_boxtype.sources[src_index].sourcetype);

                    Program.mainform.UpdateSystemDrawings();
                }
            }
            else
            {
                // should never be entered, something wrong..
            }   
        }

        /// <summary>
        /// Writes the chosen gain ID for source Tag of this row's box on every change, with no
        /// comparison against the stored value, and redraws.
        /// </summary>
        private void cmbSourceGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get index of the spinner (NOTE: can't read 'Tag' value of sender)
            int index = 0;

            CLASystem currsys = Program.GetCurrentSystem();

            bool found = false;
            foreach (UCSystemElement elem in Program.mainform.frmProperties.system.ctrlElements)
            {
                if (elem.Equals(this))
                {
                    found = true;
                    break;
                }
                ++index;
            }

            if (found)
            {
                int src_index = Convert.ToInt32(((ComboBox)sender).Tag);
                int new_gain_id = Convert.ToInt32(((ComboBox)sender).SelectedValue);

                int box_index = index;

                Program.project.SelectSourceGain(new_gain_id, box_index, src_index, ref currsys);

                Program.mainform.UpdateSystemDrawings();
            }
            else
            {
                // should never be entered, something wrong..
            }   
        }

        /// <summary>
        /// Parses the selected value of the source angle combo at index as a float; if no item is
        /// selected, SelectedValue is null and ToString throws.
        /// </summary>
        private float GetSourceAngleValue(int index)
        {
            return Convert.ToSingle(cmbSourceAngleN[index].SelectedValue.ToString());
        }

        /// <summary>
        /// Applies the selected gain ID to the box at this row's position without redrawing.
        /// </summary>
        private void cmbGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get index of the spinner (NOTE: can't read 'Tag' value of sender)
            int index = 0;

            CLASystem currsys = Program.GetCurrentSystem();

            bool found = false;
            foreach (UCSystemElement elem in Program.mainform.frmProperties.system.ctrlElements)
            {
                if (elem.Equals(this))
                {
                    found = true;
                    break;
                }
                ++index;
            }

            if (found)
                Program.project.SelectGain(Convert.ToInt32(((ComboBox)sender).SelectedValue), index, ref currsys);
            else
            {
                // should never be entered, something wrong..
            }   
        }

        /// <summary>
        /// Applies the selected delay ID to the box at this row's position without redrawing.
        /// </summary>
        private void cmbDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get index of the spinner (NOTE: can't read 'Tag' value of sender)
            int index = 0;

            CLASystem currsys = Program.GetCurrentSystem();

            bool found = false;
            foreach (UCSystemElement elem in Program.mainform.frmProperties.system.ctrlElements)
            {
                if (elem.Equals(this))
                {
                    found = true;
                    break;
                }
                ++index;
            }

            if (found)
                Program.project.SelectDelay(Convert.ToInt32(((ComboBox)sender).SelectedValue), index, ref currsys);
            else
            {
                // should never be entered, something wrong..
            }   
        }

        /// <summary>
        /// Applies the selected element angle ID to the box at this row's position and redraws,
        /// since the angle changes the array's shape.
        /// </summary>
        private void cmbElementAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get index of the spinner (NOTE: can't read 'Tag' value of sender)
            int index = 0;

            CLASystem currsys = Program.GetCurrentSystem();

            bool found = false;
            foreach (UCSystemElement elem in Program.mainform.frmProperties.system.ctrlElements)
            {
                if (elem.Equals(this))
                {
                    found = true;
                    break;
                }
                ++index;
            }
            if (found)
            {
                Program.project.SelectBoxAngle(Convert.ToInt32(((ComboBox)sender).SelectedValue), index, ref currsys);
                Program.mainform.UpdateSystemDrawings();
            }
            else
            {
                // should never be entered, something wrong..
            }   
        }

        /// <summary>
        /// Designer setup that sets AutoScaleMode to None and names the control while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCSystemElement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "UCSystemElement";
            this.ResumeLayout(false);
        }
    }
}
