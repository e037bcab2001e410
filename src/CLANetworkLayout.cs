using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// @class: CLANetworkLayout
    /// @brief: classe di gestione del layout di rete
    /// </summary>
    public class CLANetworkLayout
    {
        #region CONSTANTS

        /// <summary>
        /// Left X of every row element; it equals TXT_FRAME_POSX, so the frame and the rows share
        /// one left edge at 7 px.
        /// </summary>
        const int MARGIN_X_CTRL = 7;

        /// <summary>
        /// Gap above the first item and between consecutive items in both frame layouts.
        /// </summary>
        const int CTRLS_LEADING = 5;

        /// <summary>
        /// Frame height; a flown layout puts its first element at 5 + 21 + 5 = 31 px.
        /// </summary>
        const int CTRLS_DIMY = 21; // (px)

        const int TXT_FRAME_DIMX = 312;
        const int TXT_FRAME_POSX = 7;

        #endregion

        #region PRIVATE MEMBERS

        Control parent;                         // parent control

        Label ctrlFrame;                        // frame

        public List<UCNetworkElement> ctrlElements;   // row controls' collection

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// @fn: CLANetworkLayout
        /// @brief: inizializza il frame e la collezione dei controlli
        /// </summary>
        public CLANetworkLayout(Control par)
        {
            // init control pointers
            parent = par;
            // init frame
            ctrlFrame = new Label();
            ctrlFrame.Text = "Frame";
            ctrlFrame.BorderStyle = BorderStyle.FixedSingle;
            ctrlFrame.TextAlign = ContentAlignment.MiddleCenter;
            ctrlFrame.Size = new Size(TXT_FRAME_DIMX, CTRLS_DIMY);
            // Initial position only: DrawLayout later moves just the Y, so X keeps TXT_FRAME_POSX.
            ctrlFrame.Location = new Point(TXT_FRAME_POSX, CTRLS_LEADING);
            // add control (will be repositioned by DrawLayout)
            parent.Controls.Add(ctrlFrame);
            // complete control init
            ctrlElements = new List<UCNetworkElement>();
        }

        /// <summary>
        /// @fn: CreateLayout()
        /// @brief: inizializza il layout di rete in base ai dati di sistema
        /// </summary>
        public int CreateLayout(bool show_addr, bool show_rollcall)
        {
            // Running 1-based box address across all systems, counted only when show_addr is true;
            // otherwise it stays 0 for every box.
            int howmany_addr = 0;
            int boxcount;

            // Disposes the old elements and empties dsp_settings, so a rebuild does not append to
            // the previous run.
            this.resetLayout();

            foreach (CLASystem target_sys in Program.project.systems)
            {
                // Box index within the current system, restarted for each system.
                boxcount = 0;

                foreach (CLASystemBox target_box in target_sys.boxes)
                {
                    if (show_addr == true)
                        howmany_addr++;

                    // 3 - Crea o aggiorna la layout
                    if (target_sys == Program.GetCurrentSystem())
                    {
                        UCNetworkElement ctrl_ele;

                        if (show_rollcall)
                        {
                            // The address is incremented before use, so box 1 reads rollCall[0];
                            // beyond rollCall's length the plain-address constructor is used.
                            if((howmany_addr>0) && (howmany_addr <= Program.ComObj.rollCall.Count))
                                ctrl_ele = new UCNetworkElement(target_box, Program.ComObj.rollCall[howmany_addr - 1], boxcount);
                            else
                                ctrl_ele = new UCNetworkElement(target_box, howmany_addr, boxcount);
                                   
                        }
                        else
                            ctrl_ele = new UCNetworkElement(target_box, howmany_addr, boxcount);
                        // Kept hidden until DrawLayout has placed it, then shown at its final
                        // position.
                        ctrl_ele.Hide();

                        parent.Controls.Add(ctrl_ele);

                        ctrlElements.Add(ctrl_ele);

                        // The whole list is re-laid out after every addition.
                        this.DrawLayout();

                        ctrl_ele.Show();
                    }

                    // init box dsp settings if needed
                    if (target_box.m_boxtype.splaytypes.Contains((int)CLASystemBoxType.SPL_TYPE.ALT_DATA_IIR))
                    {
                        // One entry, possibly null, is added for every box of every system, not
                        // just the current one, so the list follows global box order: two systems
                        // with 2 and 3 boxes give 5 entries.
                        Program.ComObj.dsp_settings.Add(new DSPSettings(howmany_addr, target_box.m_boxtype.sources.Count));
                    }
                    else
                        Program.ComObj.dsp_settings.Add(null);

                    boxcount++;
                }
            }

            // Always returns 0.
            return 0;
        }

        /// <summary>
        /// @fn: DrawLayout()
        /// @brief: sistema gli elementi di controllo all'interno del contenitore
        /// </summary>
        public int DrawLayout()
        {
            int k;
            int posy;

            CLASystem target_sys = Program.GetCurrentSystem();

            if (target_sys != null)
            {
                // Stacked places elements from last to first with the frame below them; flown
                // places the frame on top, then elements from first to last.
                switch (target_sys.frame.m_frame.type)
                {
                    #region G.A. (Ground Stacked)

                    case FRAMETYPE.FRAMETYPE_STACKED:

                        // 1 - Inizializza y
                        posy = CTRLS_LEADING;

                        // 2 - Cicla allineando gli elementi
                        // FOR_ELEMENTS
                        for (k = ctrlElements.Count - 1; k >= 0; k--)
                        {
                            ctrlElements[k].SetPosition(new Point(MARGIN_X_CTRL, posy));

                            // The next Y comes from the element's actual location and height after
                            // SetPosition.
                            posy = ctrlElements[k].Location.Y + ctrlElements[k].Size.Height + CTRLS_LEADING;
                            // END_FOR_ELEMENTS
                        }

                        // 3 - Disegna il frame
                        ctrlFrame.SetBounds(0, posy, 0, 0, BoundsSpecified.Y);

                        break;

                    #endregion

                    #region FLOWN

                    case FRAMETYPE.FRAMETYPE_FLOWN:

                        // 1 - Disegna il frame
                        posy = CTRLS_LEADING;
                        ctrlFrame.SetBounds(0, posy, 0, 0, BoundsSpecified.Y);

                        // 2 - Inizializza la posizione Y dei controlli:
                        posy = ctrlFrame.Location.Y + ctrlFrame.Size.Height + CTRLS_LEADING;

                        // 3 - Cicla allineando gli elementi
                        // FOR_ELEMENTS
                        for (k = 0; k < ctrlElements.Count; k++)
                        {
                            ctrlElements[k].SetPosition(new Point(MARGIN_X_CTRL, posy));

                            // Calcola la nuova posizione y:
                            posy = ctrlElements[k].Location.Y + ctrlElements[k].Size.Height + CTRLS_LEADING;
                            // END_FOR_ELEMENTS
                        }

                        break;

                    #endregion

                    // Null or unknown frame types return 1 or 2 without invalidating the parent; a
                    // missing current system returns 0.
                    case FRAMETYPE.FRAMETYPE_NULL:
                        return 1;
                    default:
                        return 2;
                }

                // Passing true also repaints the child element controls.
                parent.Invalidate(true);
            }

            return 0;
        }

        /// <summary>
        /// @fn: ResetLayout()
        /// @brief: riporta lo stato del layout allo stato da inizializzazione
        /// </summary>
        public int resetLayout()
        {
            foreach (UCNetworkElement ctrl_ele in ctrlElements)
            {
                ctrl_ele.Dispose();
            }

            // The frame label is kept across resets; only the row elements are disposed.
            ctrlElements.Clear();

            if(Program.ComObj.dsp_settings != null)
                Program.ComObj.dsp_settings.Clear();

            return 0;
        }

        #endregion
    }
}
