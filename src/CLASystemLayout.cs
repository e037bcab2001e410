/*
 * Lays out a vertical column of system-element controls plus a bordered "Frame" label inside a
 * parent control, and keeps that column in step with the current system's boxes. Entry i of
 * ctrlElements is assumed to match sys.boxes[i], so the element before entry i is boxes[i-1], or
 * the frame when i is 0. Adding, removing and checking elements all go through DrawLayout to
 * reposition the controls. The current system is re-read from Program on each call rather than
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace LiAr
{
    public class CLASystemLayout
    {
        private const int MARGIN_X_CTRL  = 7;
        private const int MARGIN_Y_CTRL  = 14;
        private const int CTRLS_LEADING  = 5;
        private const int CTRLS_DIMY     = 21;
        private const int TXT_FRAME_DIMX = 73;
        private const int TXT_FRAME_POSX = 33;

        private Control parent;
        private Label ctrlFrame;
        public List<UCSystemElement> ctrlElements;
        public CLASystemLayout(Control par)
        {
            this.parent = par;
            ctrlFrame = new Label();
            ctrlFrame.Text = "Frame";
            ctrlFrame.BorderStyle = BorderStyle.FixedSingle;
            ctrlFrame.TextAlign = ContentAlignment.MiddleCenter;
            ctrlFrame.Size = new Size(TXT_FRAME_DIMX, CTRLS_DIMY);
            // The sum reduces to MARGIN_Y_CTRL + CTRLS_LEADING, so the label starts at (33, 19)
            // with size 73x21, the same top position DrawLayout gives it.
            ctrlFrame.Location = new Point(TXT_FRAME_POSX, MARGIN_Y_CTRL+CTRLS_DIMY+CTRLS_LEADING-CTRLS_DIMY);
            parent.Controls.Add(ctrlFrame);
            ctrlElements = new List<UCSystemElement>();
        }

        /// <summary>
        /// Returns 1 when the frame type is FRAMETYPE_NULL and 2 for an unrecognised type, both
        /// without repainting. It returns 0 after a layout, and also when no system is current, in
        /// which case nothing moves.
        /// </summary>
        public int DrawLayout()
        {
            int i, ypos;
            CLASystem system;
            system = Program.GetCurrentSystem();
            if(system != null)
            {
                switch(system.frame.m_frame.type)
                {
                    case FRAMETYPE.FRAMETYPE_FLOWN: ypos = MARGIN_Y_CTRL+CTRLS_LEADING;
                                      // BoundsSpecified.Y makes SetBounds change only the top
                                      // edge, so the zero x, width and height arguments are
                                      // ignored.
                                      ctrlFrame.SetBounds(0, ypos, 0, 0, BoundsSpecified.Y);
                                      // The first element goes just under the frame: 19 + 21 + 5 =
                                      // 45. Each later element goes 5 pixels below the previous
                                      // one's bottom edge.
                                      ypos = ctrlFrame.Location.Y+ctrlFrame.Size.Height+CTRLS_LEADING;
                                      for(i = 0; i < ctrlElements.Count; i++)
                                      {
                                          ctrlElements[i].SetPosition(new Point(MARGIN_X_CTRL, ypos));
                                          ypos = ctrlElements[i].Location.Y+ctrlElements[i].Size.Height+CTRLS_LEADING;
                                      }
                                      break;
                    // In the stacked layout the elements are placed in reverse, so the last box is
                    // at the top (y = 19). The frame label goes under the lowest element.
                    case FRAMETYPE.FRAMETYPE_STACKED: ypos = MARGIN_Y_CTRL+CTRLS_LEADING;
                                      for(i = ctrlElements.Count-1; i >= 0; i--)
                                      {
                                          ctrlElements[i].SetPosition(new Point(MARGIN_X_CTRL, ypos));
                                          ypos = ctrlElements[i].Location.Y+ctrlElements[i].Size.Height+CTRLS_LEADING;
                                      }
                                      ctrlFrame.SetBounds(0, ypos, 0, 0, BoundsSpecified.Y);
                                      break;
                    case FRAMETYPE.FRAMETYPE_NULL: return 1;
                    default: return 2;
                }
                parent.Invalidate(true);
            }
            return 0;
        }

        public int addNewElement()
        {
            CLASystemBox newBox;
            string preItem;
            CLASystem sys;

            // The new box is linked after the item at the end of the column: the last box by list
            // position, or the frame when the column is empty.
            if(ctrlElements.Count > 0)
                preItem = Program.GetCurrentSystem().boxes[ctrlElements.Count-1].name;
            else
                preItem = Program.GetCurrentSystem().frame.name;

            newBox = null;
            sys = Program.GetCurrentSystem();
            // AddBox returns 0 on success and gives back the created box through newBox; any other
            // result only shows the warning. The method returns 0 either way.
            if(Program.project.AddBox(preItem, ref newBox, ref sys) == 0)
            {
                for(int i = 0; i < newBox.m_boxtype.sources.Count; i++)
                {
                    // Each source of the new box starts at angle index 0 and gain index 0.
                    newBox.SelectSourceAngleIndex(0, i);
                    newBox.SelectSourceGainIndex(0, i);
                }
                UCSystemElement newElement;
                newElement = new UCSystemElement(preItem, ref newBox, ref sys);
                // The control stays hidden until DrawLayout has moved it into place, so it does
                // not show at a default position first.
                newElement.Hide();
                parent.Controls.Add(newElement);
                ctrlElements.Add(newElement);
                DrawLayout();
                newElement.Show();
                Program.ComObj.network_checked = false;
                Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
            }
            else
                MessageBox.Show("Impossible to add a system element", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return 0;
        }

        /// <summary>
        /// Wraps a box that already exists in the project in a control, for example when loading.
        /// Unlike addNewElement, it does not reset sources or clear the network check.
        /// </summary>
        public int addElement(CLASystemBox prj_box)
        {
            string preItem;
            if(ctrlElements.Count > 0)
                preItem = Program.GetCurrentSystem().boxes[ctrlElements.Count-1].name;
            else
                preItem = Program.GetCurrentSystem().frame.name;

            UCSystemElement newElement;
            CLASystem sys = Program.GetCurrentSystem();
            newElement = new UCSystemElement(preItem, ref prj_box, ref sys);
            newElement.Hide();
            parent.Controls.Add(newElement);
            ctrlElements.Add(newElement);
            DrawLayout();
            newElement.Show();
            return 0;
        }

        public int removeElement(UCSystemElement element)
        {
            foreach(UCSystemElement el in ctrlElements)
            {
                // The break after a match matters: removing from ctrlElements inside the foreach
                // would make the enumerator throw on its next step.
                if(el.Equals(element) == true)
                {
                    parent.Controls.Remove(element);
                    ctrlElements.Remove(element);
                    element.Dispose();
                    DrawLayout();
                    CLASystem sys = Program.GetCurrentSystem();
                    // Any removal clears the system's digital pointing data (theta, angle,
                    // beamwidth) and refreshes its edit box.
                    if (sys != null)
                    {
                        sys.theta.Clear();
                        sys.angleDP = 0;
                        sys.beamwidthDP = 0;
                        Program.mainform.frmProperties.UpdateDigitalPointingEdtBox();
                    }
                    break;
                }
            }
            return 0;
        }

        public int resetLayout()
        {
            // Disposing each control also takes it off its parent, so the list can then be cleared
            // with no control left behind on screen.
            foreach(UCSystemElement el in ctrlElements)
                el.Dispose();
            ctrlElements.Clear();
            Program.mainform.frmProperties.cmbAutosplay.Items.Clear();
            return 0;
        }

        public int checkElement(int index)
        {
            string name1, name2;
            CLASystem sys;

            // Returns 1 when there is no valid predecessor, that is, a negative index or an index
            // past the last box that has one.
            if(index < 0) return 1;

            sys = Program.GetCurrentSystem();

            // Check if is Frame
            if(index == 0)
                name1 = sys.frame.name;
            else if(index < sys.boxes.Count)
                name1 = sys.boxes[index-1].name;
            else
                return 1;
            
            // For example, index 2 checks the link from boxes[1] to boxes[2]. If the connection is
            // invalid, the box is deselected, its sources go back to index 0, and its control is
            // refreshed.
            name2 = sys.boxes[index].name;
            if(Program.project.CheckConnection(name1, name2) == false)
            {
                // Reset attributes
                Program.project.SelectBox(string.Empty, index, ref sys);
                for(int i = 0; i < sys.boxes[index].m_boxtype.sources.Count; i++)
                {
                    sys.boxes[index].SelectSourceAngleIndex(0, i);
                    sys.boxes[index].SelectSourceGainIndex(0, i);
                }
                ctrlElements[index].UpdateElement(true);
            }
            // The control's combo data is always reloaded for the predecessor name, whether or not
            // the connection was valid.
            ctrlElements[index].LoadComboData(name1);
            return 0;
        }
    }
}
