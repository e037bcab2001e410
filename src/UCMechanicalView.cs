/*
 * Draws a side view of the current mechanical system inside a UserControl: a frame, with a chain
 * of boxes hung from it when the system has any. It maps real coordinates onto a CGrid that keeps
 * one scale on both axes. GetLayoutBounds and CreateBlocks apply the same transform. Each drawing
 * point is rotated about the frame pinpoint by the system angle, then shifted so that the pinpoint
 * lands at the system's horizontal offset and height. CreateBlocks turns the result into a list of
 * blocks, which the Paint handler draws and the MouseMove handler drags. Resizing the control
 * refits the grid and rebuilds the blocks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace LiAr
{
    /// <summary>
    /// Holds the shared grid, the fitted layout rectangle and the block list, so the bounds, the
    /// blocks, painting and dragging all work from one coordinate mapping.
    /// </summary>
    public class UCMechanicalView : UserControl
    {
        private const int GRIDXPOS = 0;
        private const int GRIDYPOS = 0;
        private const int GRIDXMAR = 0;
        private const int GRIDYMAR = 0;
        private const int DEFAULT_X_METRICS = 5;
        private const int DEFAULT_Y_METRICS = 5;
        private const float GRAPHRATIO = 1.0f;

        /// <summary>
        /// Bounding rectangle of the laid-out system in real units, with margins added, as last
        /// computed by GetLayoutBounds. The grid extents are fitted around it.
        /// </summary>
        private RectangleF sys_rect;
        /// <summary>
        /// Margin fraction added on each side of the bounding box, so the rectangle is 1 + 2 × 0.2
        /// = 1.4 times the drawing's extent.
        /// </summary>
        private const float K = 0.2f;

        /// <summary>
        /// Drawable items in the order CreateBlocks adds them: the centre-of-mass point first, then
        /// the frame pinpoints, the frame outline and each box outline.
        /// </summary>
        private List<CBlock> blocks;
        /// <summary>
        /// Index into blocks of the item being dragged, or -1 when nothing is held.
        /// </summary>
        private int sel_item_index;
        private CGrid grid;

        private Point grid_posi;
        private Size grid_size;

        /// <summary>
        /// Set before InitControl runs, because the first grid takes its width from this control.
        /// </summary>
        private Control parent = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCMechanicalView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "UCMechanicalView";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCMechanicalView_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCMechanicalView_MouseMove);
            this.SizeChanged += new EventHandler(UCMechanicalView_SizeChanged);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        public UCMechanicalView(Control parent_control)
        {
            InitializeComponent();
            this.AutoScaleMode = Program.SWScaleMode;
            parent = parent_control;
            // Painting everything in WM_PAINT through a double buffer with user drawing keeps the
            // view from flickering while blocks are dragged and redrawn.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Runs after parent is assigned, since InitControl reads parent.Size.
            InitControl();
        }




        /// <summary>
        /// Creates the grid, computes the layout bounds and sets the grid's real extents so the
        /// whole rectangle fits at one scale. It also starts an empty block list with no selection.
        /// The blocks themselves are built later by CreateBlocks.
        /// </summary>
        public void InitControl()
        {
            this.grid_posi = new Point(GRIDXPOS, GRIDYPOS);
            // The width comes from the parent but the height from this control. SizeChanged later
            // resizes the grid to this control's own width.
            this.grid_size = new Size(parent.Size.Width, Convert.ToInt32(this.Size.Height * GRAPHRATIO));
            grid = new CGrid(parent, grid_posi, grid_size);
            sys_rect = new RectangleF();
            GetLayoutBounds();
            // Pixels per real unit along each axis. The smaller one wins, so the rectangle fits
            // both ways and the other axis gets padding. Example: a 400×200 px grid and a 10×10
            // rectangle give 40 and 20. The else branch uses 20, so dx = (400/20 − 10)/2 = 5 and
            // dy = 0. X then spans 20 units over 400 px, the same 20 px/unit as Y.
            float dxdy = grid.GetGridSize().Width / sys_rect.Width;
            float dydx = grid.GetGridSize().Height / sys_rect.Height;
            if (dxdy < dydx)
            {
                float dy = (grid.GetGridSize().Height / dxdy - sys_rect.Height) / 2;
                float dx = (grid.GetGridSize().Width / dxdy - sys_rect.Width) / 2;
                grid.XMin = sys_rect.Left - dx;
                grid.XMax = sys_rect.Right + dx;
                grid.YMin = sys_rect.Top - dy;
                grid.YMax = sys_rect.Bottom + dy;
            }
            else
            {
                float dx = (grid.GetGridSize().Width / dydx - sys_rect.Width) / 2;
                float dy = (grid.GetGridSize().Height / dydx - sys_rect.Height) / 2;
                grid.YMin = sys_rect.Top - dy;
                grid.YMax = sys_rect.Bottom + dy;
                grid.XMin = sys_rect.Left - dx;
                grid.XMax = sys_rect.Right + dx;
            }
            
            // Sets the default metric counts on both axes.
            grid.SetXMetrics(DEFAULT_X_METRICS);
            grid.SetYMetrics(DEFAULT_Y_METRICS);
            blocks = new List<CBlock>();
            sel_item_index = -1;
        }

        /// <summary>
        /// Rebuilds the blocks from the current project state; see CreateBlocks.
        /// </summary>
        public void UpdateGUI()
        {
            CreateBlocks();
        }

        /// <summary>
        /// Maps a real point to pixels, flipping Y so that larger real y is higher on screen.
        /// Example: XMin 0, XMax 20, width 400 puts x = 5 at gpos.X + 100. YMin 0, YMax 10, height
        /// 200 puts y = 2.5 at gpos.Y + 200 − 50 = gpos.Y + 150. Convert.ToInt32 rounds each offset
        /// to the nearest integer.
        /// </summary>
        public Point RealToScreen(CLAPoint2D Pr)
        {
            Size gsize = new Size();
            gsize = grid.GetGridSize();
            Point gpos = new Point();
            gpos = grid.GetGridPosition();
            float RealXW = (float)(grid.XMax - grid.XMin);
            float RealYW = (float)(grid.YMax - grid.YMin);
            float ScrXW = gsize.Width; ;
            float ScrYW = gsize.Height;

            // A zero or negative span on either side would divide by zero or invert the mapping,
            // so such a grid yields Point.Empty.
            if ((RealXW <= 0) || (RealYW <= 0) || (ScrXW <= 0) || (ScrYW <= 0)) return Point.Empty;

            return new Point(gpos.X + Convert.ToInt32((Pr.x - grid.XMin) * ScrXW / RealXW),
                                    gpos.Y +  gsize.Height -  Convert.ToInt32((Pr.y - grid.YMin) * ScrYW / RealYW));

        }
        /// <summary>
        /// Inverse of RealToScreen. In the example above, pixel Y = gpos.Y + 150 gives 0 − (150 −
        /// 200) × 10/200 = 2.5. A degenerate grid yields a default CLAPoint2D.
        /// </summary>
        public CLAPoint2D ScreenToReal(Point Ps)
        {
            Size gsize = new Size();
            gsize = grid.GetGridSize();
            Point gpos = new Point();
            gpos = grid.GetGridPosition();
            float RealXW = (float)(grid.XMax - grid.XMin);
            float RealYW = (float)(grid.YMax - grid.YMin);
            float ScrXW = gsize.Width; ;
            float ScrYW = gsize.Height;

            if ((RealXW <= 0) || (RealYW <= 0) || (ScrXW <= 0) || (ScrYW <= 0)) return new CLAPoint2D();
            return new CLAPoint2D((float)grid.XMin + (Ps.X - (float)gpos.X) * RealXW / ScrXW,
                                    (float)grid.YMin - ((Ps.Y - ((float)gpos.Y + gsize.Height)) * RealYW / ScrYW));
        }
        /// <summary>
        /// Computes sys_rect from the transformed frame and box outlines and writes the total
        /// weight to the properties panel. It returns 1 when there is no project or current system
        /// and -1 when the frame is not valid. It returns 0 both on success and when boxes is null.
        /// In that last case sys_rect is left empty and the weight is not written.
        /// </summary>
        public int GetLayoutBounds()
        {

            // Cleared first so every early return leaves an empty rectangle.
            sys_rect = RectangleF.Empty;
            if (Program.project != null)
            {

                CLASystem sys = Program.GetCurrentSystem();
                if (sys != null)
                {
                    if (sys.frame.valid)
                    {
                        CLAPoint2D ppt = new CLAPoint2D();
                        ppt.x = sys.frame.GetPinpoint().x;
                        ppt.y = sys.frame.GetPinpoint().y;

                        // u is the system position projected onto the horizontal direction set by
                        // the rotation in degrees. The zero and infinite tangent cases pick x or y
                        // directly; otherwise the projection is x·cos β + y·sin β.
                        float beta = sys.rotation * (float)Math.PI / 180f;
                        float u;
                        if (Math.Tan(beta) == 0)
                        {
                            u = sys.position.x;
                        }
                        else
                        {
                            if (float.IsInfinity((float)(Math.Tan(beta))))
                            {
                                u = sys.position.y;
                            }
                            else
                            {
                                u = sys.position.x * (float)(Math.Cos(beta)) + sys.position.y * (float)(Math.Sin(beta));
                            }
                        }

                        float height = sys.position.z;
                        float diffxp;
                        float diffyp;
                        // Offset that moves the pinpoint, after rotation about itself, to (u,
                        // height). Every drawing point gets the same shift.
                        diffxp = -sys.frame.GetPinpoint().x + u;
                        diffyp = -sys.frame.GetPinpoint().y + height;





                        float minx, maxx, miny, maxy;

                        minx = ppt.x + sys.position.x;
                        maxx = ppt.x + sys.position.x;
                        miny = ppt.y + sys.position.z;
                        maxy = ppt.y + sys.position.z;

                        // The bounds start from the pinpoint plus (u, height). Each transformed
                        // outline point then widens them.
                        minx = ppt.x + u;
                        maxx = ppt.x + u;
                        miny = ppt.y + height;
                        maxy = ppt.y + height;

                        // +1 for a flown frame and -1 for a stacked one. This sign multiplies
                        // every rotation angle and the boxes' vertical offsets, so a stacked chain
                        // hangs and turns the other way. Any other frame type gives 0, which
                        // cancels the rotations and the vertical box offsets.
                        float sflag;
                        if (sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                            sflag = 1f;
                        else if (sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                            sflag = -1f;
                        else sflag = 0f;

                        float tm, sys_angle, X, Y;
                        CLAPoint2D Pc = new CLAPoint2D();
                        tm = 0;
                        sys_angle = 0f;
                        // The value returned in sys_angle is used below as the angle that rotates
                        // the whole drawing about the frame pinpoint. tm receives the total weight
                        // shown later in the properties panel.
                        sys.GetCenterOfMass(sys.frame.GetPinpoint(), ref Pc, ref tm, ref sys_angle);

                        CLAPoint2D Pn = new CLAPoint2D();
                        CLAPoint2D Px = new CLAPoint2D();


                        // Frame outline: each point is rotated about the pinpoint by the signed
                        // system angle, then shifted by the pinpoint offset.
                        foreach (CLAPoint2D pt in sys.frame.GetDrawings())
                        {
                            Px.x = pt.x;
                            Px.y = pt.y;
                            X = Y = 0;
                            Px.GetRotatedPoint(sflag * sys_angle, ppt, ref X, ref Y);
                            Px.x = X + diffxp;
                            Px.y = Y + diffyp;
                            if (Px.x < minx) minx = Px.x;
                            if (Px.x > maxx) maxx = Px.x;
                            if (Px.y < miny) miny = Px.y;
                            if (Px.y > maxy) maxy = Px.y;
                        }
                        // Pivot where the first box attaches, in unrotated frame coordinates. It
                        // walks down the chain box by box.
                        CLAPoint2D Pnp = new CLAPoint2D();
                        Pnp.x = sys.frame.m_frame.nextpivot.x;
                        Pnp.y = sys.frame.m_frame.nextpivot.y;
                        if (sys.boxes != null)
                        {
                            float totangle = 0f;
                            // Box angles add up along the chain. Each box is turned by the total
                            // so far about its own pivot, and then by the system angle about the
                            // frame pinpoint, like the frame.
                            foreach (CLASystemBox bx in sys.boxes)
                            {
                                float boxangle = 0f;
                                bx.GetBoxAngle(ref boxangle);
                                totangle += boxangle;
                                Px = new CLAPoint2D();
                                foreach (CLAPoint2D pt in bx.GetDrawings())
                                {
                                    Px.x = pt.x + Pnp.x;
                                    Px.y = sflag * pt.y + Pnp.y;
                                    X = Y = 0;
                                    Px.GetRotatedPoint(sflag * totangle, Pnp, ref X, ref Y);
                                    Px.x = X;
                                    Px.y = Y;
                                    X = Y = 0;
                                    Px.GetRotatedPoint(sflag * sys_angle, ppt, ref X, ref Y);
                                    Px.x = X + diffxp;
                                    Px.y = Y + diffyp;
                                    if (Px.x < minx) minx = Px.x;
                                    if (Px.x > maxx) maxx = Px.x;
                                    if (Px.y < miny) miny = Px.y;
                                    if (Px.y > maxy) maxy = Px.y;
                                }
                                // Next pivot: this box's nextpivot offset, with y signed by sflag,
                                // turned by the running angle about the current pivot. The system
                                // rotation is not applied here, because it is applied per drawing
                                // point.
                                Pn.x = Pnp.x + bx.m_boxtype.nextpivot.x;
                                Pn.y = Pnp.y + sflag * bx.m_boxtype.nextpivot.y;
                                X = Y = 0;
                                Pn.GetRotatedPoint(sflag * totangle, Pnp, ref X, ref Y);
                                Pnp.x = X;
                                Pnp.y = Y;
                            }
                        }
                        else return 0;

                        // Culture-independent format, so the weight always shows a '.' decimal
                        // point and no group separator.
                        System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                        nfi.NumberDecimalSeparator = ".";
                        nfi.NumberGroupSeparator = string.Empty;
                        nfi.NumberGroupSizes = new int[] { 3 };

                        Program.mainform.frmProperties.txtTotalWeight.Text = tm.ToString(nfi);

                        float dx, dy;
                        dx = maxx - minx;
                        dy = maxy - miny;

                        // Example: x from 0 to 10 gives X = −2 and Width = 14, so the rectangle
                        // spans −2 to 12.
                        sys_rect.X = minx - dx * K;
                        sys_rect.Y = miny - dy * K;
                        sys_rect.Width = dx * 1.4f;
                        sys_rect.Height = dy * 1.4f;
                    }
                    else return -1;
                }
                else return 1;
            }
            else return 1;
            return 0;
        }
        /// <summary>
        /// Clears and rebuilds all blocks, refitting the grid to fresh bounds first so that
        /// RealToScreen uses the new extents. It returns -1 when there is no project, the frame is
        /// invalid or boxes is null. In the null-boxes case, blocks added so far are kept and no
        /// repaint is requested. When there is no current system, the list stays empty, a repaint
        /// is requested and 0 is returned.
        /// </summary>
        public int CreateBlocks()
        {
            if (Program.project != null)
            {
                // Any drag in progress is dropped, because the indexes it refers to are rebuilt.
                blocks.Clear();
                sel_item_index = -1;
                CLASystem sys = Program.GetCurrentSystem();
                if (sys != null)
                {
                    // Recomputed here because the grid fit below depends on sys_rect; the same
                    // aspect fit as in InitControl follows.
                    GetLayoutBounds();
                    float tm, Y, sys_angle;
                    CLAPoint2D Pc = new CLAPoint2D();
                    tm = 0;
                    Y = 0f;
                    sys_angle = 0f;
                    sys.GetCenterOfMass(sys.frame.GetPinpoint(), ref Pc, ref tm, ref sys_angle);


                    float dxdy = grid.GetGridSize().Width / sys_rect.Width;
                    float dydx = grid.GetGridSize().Height / sys_rect.Height;
                    if (dxdy < dydx)
                    {
                        float dy = (grid.GetGridSize().Height / dxdy - sys_rect.Height) / 2;
                        float dx = (grid.GetGridSize().Width / dxdy - sys_rect.Width) / 2;
                        grid.XMin = sys_rect.Left - dx;
                        grid.XMax = sys_rect.Right + dx;
                        grid.YMin = sys_rect.Top - dy;
                        grid.YMax = sys_rect.Bottom + dy;
                    }
                    else
                    {
                        float dx = (grid.GetGridSize().Width / dydx - sys_rect.Width) / 2;
                        float dy = (grid.GetGridSize().Height / dydx - sys_rect.Height) / 2;
                        grid.YMin = sys_rect.Top - dy;
                        grid.YMax = sys_rect.Bottom + dy;
                        grid.XMin = sys_rect.Left - dx;
                        grid.XMax = sys_rect.Right + dx;
                    }

                    grid.SetXMetrics(DEFAULT_X_METRICS);
                    grid.SetYMetrics(DEFAULT_Y_METRICS);

                    if (sys.frame.valid)
                    {
                        CLAPoint2D ppt = new CLAPoint2D();
                        ppt.x = sys.frame.GetPinpoint().x;
                        ppt.y = sys.frame.GetPinpoint().y;

                        float beta = sys.rotation * (float)Math.PI / 180f;
                        float u;
                        if (Math.Tan(beta) == 0)
                        {
                            u = sys.position.x;
                        }
                        else
                        {
                            if (float.IsInfinity((float)(Math.Tan(beta))))
                            {
                                u = sys.position.y;
                            }
                            else
                            {
                                u = sys.position.x * (float)(Math.Cos(beta)) + sys.position.y * (float)(Math.Sin(beta));
                            }
                        }

                        float height = sys.position.z;
                        float diffxp;
                        float diffyp;
                        diffxp = -sys.frame.GetPinpoint().x + u;
                        diffyp = -sys.frame.GetPinpoint().y + height;



                        float sflag;
                        if (sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                            sflag = 1f;
                        else if (sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                            sflag = -1f;
                        else sflag = 0f;



                        // Block 0 is the centre of mass, placed with the same rotation and shift
                        // as the outlines. It is the only block in the extra-point group, so it is
                        // dragged on its own.
                        CLAPoint2D Px = new CLAPoint2D();
                        Point[] parr = new Point[1];
                        Px.x = Pc.x;
                        Px.y = Pc.y;
                        tm = Y = 0f;
                        // tm is reused here, with Y, only as the X and Y outputs of the rotation.
                        // The total weight has already been written out.
                        Px.GetRotatedPoint(sflag * sys_angle, ppt, ref tm, ref Y);
                        Px.x = tm + diffxp;
                        Px.y = Y + diffyp;
                        parr[0] = RealToScreen(Px);
                        blocks.Add(new CPoint(this, parr));
                        ((CPoint)blocks[0]).BackgroundColor = Color.Green;
                        ((CPoint)blocks[0]).BorderColor = Color.Yellow;
                        blocks[0].Group = (int)GROUP_ID.EXTRAPOINT_GROUP_ID;
                        // Pinpoint blocks take indexes 1 to the pinpoint count. sys.frame.pinpoint
                        // is compared with this 1-based index to highlight the chosen pinpoint.
                        int ind = 1;
                        CLAPoint2D Pnp = new CLAPoint2D();
                        foreach (CLAPoint2D pt in sys.frame.m_frame.pinpoints)
                        {
                            Px.x = pt.x;
                            Px.y = pt.y;
                            tm = Y = 0f;
                            Px.GetRotatedPoint(sflag * sys_angle, ppt, ref tm, ref Y);
                            Px.x = tm + diffxp;
                            Px.y = Y + diffyp;
                            parr[0] = RealToScreen(Px);
                            blocks.Add(new CPoint(this, parr));
                            if (sys.frame.pinpoint == ind)
                            {
                                ((CPoint)blocks[ind]).BackgroundColor = Color.Yellow;
                                ((CPoint)blocks[ind]).BorderColor = Color.Blue;
                            }
                            else
                            {
                                ((CPoint)blocks[ind]).BackgroundColor = Color.Blue;
                                ((CPoint)blocks[ind]).BorderColor = Color.Yellow;
                            }
                            blocks[ind].Group = (int)GROUP_ID.MECHANICAL_GROUP_ID;
                            ind++;
                        }

                        // One extra slot repeats the first point so the outline closes. After the
                        // pinpoint loop, ind is the frame figure's index.
                        int n = sys.frame.GetDrawings().Length;
                        Point[] a = new Point[n + 1];
                        int i = 0;
                        foreach (CLAPoint2D pt in sys.frame.GetDrawings())
                        {
                            Px.x = pt.x;
                            Px.y = pt.y;
                            tm = Y = 0f;
                            Px.GetRotatedPoint(sflag * sys_angle, ppt, ref tm, ref Y);
                            Px.x = tm + diffxp;
                            Px.y = Y + diffyp;
                            a[i] = RealToScreen(Px);
                            i++;
                        }
                        a[i] = a[0];
                        blocks.Add(new CFigure(this, a, string.Empty));
                        ((CFigure)blocks[ind]).BackgroundColor = sys.frame.m_frame.rgb;
                        ((CFigure)blocks[ind]).BorderColor = Color.Black;
                        blocks[ind].Group = (int)GROUP_ID.MECHANICAL_GROUP_ID;

                        // Box chain, transformed exactly as in GetLayoutBounds. Each box outline
                        // is appended at the end of the list.
                        CLAPoint2D np = new CLAPoint2D();
                        np.x = sys.frame.m_frame.nextpivot.x;
                        np.y = sys.frame.m_frame.nextpivot.y;
                        if (sys.boxes != null)
                        {
                            float totangle = 0f;
                            foreach (CLASystemBox bx in sys.boxes)
                            {
                                float boxangle = 0f;
                                bx.GetBoxAngle(ref boxangle);
                                totangle += boxangle;
                                n = bx.GetDrawings().Length;
                                a = new Point[n + 1];
                                i = 0;
                                Px = new CLAPoint2D();
                                foreach (CLAPoint2D pt in bx.GetDrawings())
                                {
                                    Px.x = pt.x + np.x;
                                    Px.y = sflag * pt.y + np.y;
                                    tm = Y = 0f;
                                    Px.GetRotatedPoint(sflag * totangle, np, ref tm, ref Y);
                                    Px.x = tm;
                                    Px.y = Y;
                                    tm = Y = 0f;
                                    Px.GetRotatedPoint(sflag * sys_angle, ppt, ref tm, ref Y);
                                    Px.x = tm + diffxp;
                                    Px.y = Y + diffyp;
                                    a[i] = RealToScreen(Px);
                                    i++;
                                }
                                a[i] = a[0];
                                blocks.Add(new CFigure(this, a, string.Empty));
                                ((CFigure)blocks[blocks.Count - 1]).BackgroundColor = bx.m_boxtype.rgb;
                                ((CFigure)blocks[blocks.Count - 1]).BorderColor = Color.Black;
                                blocks[blocks.Count - 1].Group = (int)GROUP_ID.MECHANICAL_GROUP_ID;

                                // Advances the pivot for the next box in the chain.
                                Pnp.x = np.x + bx.m_boxtype.nextpivot.x;
                                Pnp.y = np.y + sflag * bx.m_boxtype.nextpivot.y;
                                tm = Y = 0f;
                                Pnp.GetRotatedPoint(sflag * totangle, np, ref tm, ref Y);
                                np.x = tm;
                                np.y = Y;
                            }
                        }
                        else return -1;
                    }
                    else return -1;
                }
            }
            else return -1;
            // Repaint so the new blocks appear.
            this.Invalidate(true);
            return 0;
        }


        /// <summary>
        /// grid is null while the constructor is still setting up, so size changes then are
        /// ignored. Afterwards the grid follows the control's size, and CreateBlocks refits the
        /// extents and repositions every block.
        /// </summary>
        private void UCMechanicalView_SizeChanged(object sender, EventArgs e)
        {

            if (grid != null)
            {
                grid_size.Width = this.Size.Width;
                grid_size.Height = Convert.ToInt32(this.Size.Height * GRAPHRATIO);
                grid.Resize(grid_posi, grid_size);

                CreateBlocks();
            }
        }

        /// <summary>
        /// The grid is drawn first. Blocks are drawn from last to first, so the pinpoints and the
        /// centre-of-mass point end up above the frame and box outlines.
        /// </summary>
        private void UCMechanicalView_Paint(object sender, PaintEventArgs e)
        {
            if (grid != null)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                grid.Scale(e.Graphics);
                if (blocks != null)
                {
                    for (int i = blocks.Count - 1; i >= 0; i--) blocks[i].Draw(e.Graphics);
                }
            }
        }

        /// <summary>
        /// Drives dragging. With nothing held, every block is offered the event, and the last one
        /// that reports true becomes selected. While a block is held, the other blocks in its group
        /// are moved by the offset it reports in m_move. When it stops reporting true, the
        /// selection is released.
        /// </summary>
        private void UCMechanicalView_MouseMove(object sender, MouseEventArgs e)
        {
            Point m_move = new Point(0, 0);
            if (blocks != null)
            {
                Graphics g = Graphics.FromHwnd(Handle);
                if (sel_item_index == -1)
                {

                    // The loop does not stop at the first hit, so every block still receives the
                    // event.
                    for (int i = 0; i < blocks.Count; i++)
                    {
                        if (blocks[i].MouseEventHandler(g, e, ref m_move))
                        {
                            sel_item_index = i;
                        }
                    }
                }
                else
                {
                    if (!blocks[sel_item_index].MouseEventHandler(g, e, ref m_move))
                    {
                        sel_item_index = -1;
                    }
                    else
                    {
                        // Members of one group move together. Dragging any frame or box block
                        // therefore moves the whole mechanical assembly.
                        for (int i = 0; i < blocks.Count; i++)
                        {
                            if (i != sel_item_index)
                            {
                                if (blocks[sel_item_index].Group == blocks[i].Group)
                                {
                                    blocks[i].Move(g, m_move);
                                }
                            }
                        }
                    }
                }
                // The Graphics was created from the window handle for this event only, so it is
                // released here.
                g.Dispose();
            }
        }
    }
}
