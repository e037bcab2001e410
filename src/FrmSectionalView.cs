/*
 * Shows a vertical cut through the reference system, with U along the section line horizontally
 * and Z vertically, both in metres. InitControl and CreateElements fit that window onto a CSurface
 * at equal metres per pixel. CreateElements then builds CElement items for the frame, boxes,
 * aiming lines, inline systems, audience lines and markers, with their vertices already in screen
 * pixels, so it must run again after any range or size change. Paint draws the legend, the SPL
 * grid from PlotData, the scale and then the elements. MouseMove reports U, Z and SPL under the
 * cursor and drags elements by Group, writing a dropped frame or marker back to the project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;


namespace LiAr
{
	/// <summary>
	/// Description of FrmSectionalView.
	/// </summary>
	public class FrmSectionalView : DockContent
	{
        const int CTRLBARSIZE = 16;    // Color and Z controlbars height
        const int SURFXPOS = 0;        // Horizontal position of the plot surface
        /// <summary>
        /// The plot surface starts 26 pixels below the top of the form. This keeps chkOnlyRefSys,
        /// placed at y 6 with a height of 17 (bottom edge at 23), above the plot rather than over
        /// it.
        /// </summary>
        const int SURFYPOS = 0 + 26;   // Vertical position of the plot surface
        /// <summary>
        /// InitControl and the SizeChanged handler take the form's Size minus these margins as the
        /// surface size. For example, a form 300 by 280 pixels gives a 290 by 270 surface, placed
        /// at (SURFXPOS, SURFYPOS).
        /// </summary>
        const int SURFXMAR = 10;       // Width margin of the plot surface
        const int SURFYMAR = 10;       // Height margin of the plot surface

        /// <summary>
        /// Index 0 holds the system passed to the constructor and is the reference for every
        /// computation here. DetectInlineSystems refills the entries from index 1 onward with
        /// project systems on the same section line. CreateElements draws those in white, each with
        /// its index as Group.
        /// </summary>
        public List<CLASystem> systems;
        public int system_index;
		/// <summary>
		/// CreateElements rebuilds this list from scratch, and its order matters twice. Paint draws
		/// from the last item to the first, so items added early (markers) end up on top. MouseMove
		/// hit-tests from the first item, so the item on top is the one grabbed.
		/// </summary>
		private List<CElement> elements;
        /// <summary>
        /// Holds -1 while nothing is being dragged. Otherwise it is the index in elements of the
        /// grabbed item, kept across MouseMove calls until that item's handler reports the drag is
        /// over.
        /// </summary>
        private int sel_item_index;
        /// <summary>
        /// Index in elements of the reference system's frame polygon, set only when CreateElements
        /// draws a valid frame. MouseMove reads its first control point when a drag of the
        /// LINEARRAY group ends.
        /// </summary>
        private int indexFrame;

        public CSurface surface;
        private Point surface_posi;
        private Size surface_size;
        private string image_path;

        /// <summary>
        /// Tick counts given to InitControl. They are stored so that CreateElements, SizeChanged
        /// and SetZrange can apply them again after changing the surface range.
        /// </summary>
        private int XMETRICS;
        private int YMETRICS;
        private int ZMETRICS;

        /// <summary>
        /// Box around the last system geometry drawn by CreateElements, widened by a third of its
        /// size on each side.
        /// </summary>
        private RectangleF sys_rect;

        /// <summary>
        /// SPL values for the grid set by PlotData, stored column by column: the value at column x
        /// and row y sits at x * NY + y. InitControl leaves it as an empty array with NX = NY = 0.
        /// Paint passes that to the surface as it is, and MouseMove treats it as no grid.
        /// </summary>
        private float[] data;
        private int NX;
        private int NY;

        /// <summary>
        /// Uinf and Usup are the ends of the section along U, as returned by
        /// GetSectionalViewBounds, and SizeChanged uses their difference as the horizontal span. V
        /// is the y of that call's first point. MouseMove uses V as the offset across the section
        /// line when turning a dropped U back into plan x and y.
        /// </summary>
        private float Uinf;
        private float Usup;
        private float V;

        /// <summary>
        /// One entry per audience area that the section cuts, with all three lists kept in step by
        /// index. ppA holds the first two points of the area's cut profile, ppE the same two points
        /// raised by the area's elevation, and area_colors the area's colour. Markers snap to the
        /// ppE lines, and aiming rays stop at the ppA lines.
        /// </summary>
        private List<CLAPoint2D[]> ppA;
        private List<CLAPoint2D[]> ppE;
        private List<Color> area_colors;

        private IContainer components = null;
 
        /// <summary>
 		/// Clean up any resources being used.
 		/// </summary>
 		
		//-----------------------------------------------------------------------------|
		//  Dispose																	   |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      disposing (bool) true if disposing,                            |
        //                               false otherwise                               |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
 		protected override void Dispose( bool disposing )
 		{
 			// Only the designer's component container is released here; the base call disposes the
 			// form and its child controls.
 			if( disposing ){
 				if(components != null){
 					components.Dispose();
 				}
 			}
 			base.Dispose( disposing );
 		}
        /// <summary>
        /// Enabled only while DetectInlineSystems finds at least one other system on the section
        /// line; when none is found it is also unchecked.
        /// </summary>
        public CheckBox chkOnlyRefSys;
        private CheckBox chk_invisibile;

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		
		//-----------------------------------------------------------------------------|
		//  InitializeComponent														   |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      void                                                           |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
 		private void InitializeComponent()
 		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiAr.FrmSectionalView));
            this.chkOnlyRefSys = new System.Windows.Forms.CheckBox();
            this.chk_invisibile = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkOnlyRefSys
            // 
            this.chkOnlyRefSys.AutoSize = true;
            this.chkOnlyRefSys.Enabled = false;
            this.chkOnlyRefSys.Location = new System.Drawing.Point(13, 6);
            this.chkOnlyRefSys.Name = "chkOnlyRefSys";
            this.chkOnlyRefSys.Size = new System.Drawing.Size(156, 17);
            this.chkOnlyRefSys.TabIndex = 0;
            this.chkOnlyRefSys.Text = "show only reference system";
            this.chkOnlyRefSys.UseVisualStyleBackColor = true;
            // 
            // chk_invisibile
            // 
            this.chk_invisibile.Location = new System.Drawing.Point(94, 135);
            this.chk_invisibile.Name = "chk_invisibile";
            this.chk_invisibile.Size = new System.Drawing.Size(80, 0);
            this.chk_invisibile.TabIndex = 1;
            this.chk_invisibile.Text = "checkBox1";
            this.chk_invisibile.UseVisualStyleBackColor = true;
            // 
            // FrmSectionalView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.chk_invisibile);
            this.Controls.Add(this.chkOnlyRefSys);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSectionalView";
            this.Text = "SECTIONAL view";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmSectionalView_Paint);
            this.SizeChanged += new System.EventHandler(this.FrmSectionalView_SizeChanged);
            this.Enter += new System.EventHandler(this.FrmSectionalView_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

 		}
		#endregion

		//-----------------------------------------------------------------------------|
        //  FrmSectionalView													       |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      {sys: CLASystem}           system                              |
        //              {index: int}               system index in the array          |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
        public FrmSectionalView(ref CLASystem sys, int index)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            // The designer code sets AutoScaleMode to None; once the controls exist, the
            // program-wide mode from Program.SWScaleMode replaces it.
            AutoScaleMode = Program.SWScaleMode;
            // Together these three styles make WinForms skip the separate background erase and
            // route Paint through an off-screen buffer. This stops the plot from flickering while
            // elements are redrawn during dragging.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // The MouseMove handler is attached here rather than in InitializeComponent. It uses
            // elements and surface, which InitControl creates further down in this constructor.
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmSectionalView_MouseMove);
            
			systems = new List<CLASystem>();
            systems.Add(sys);
            system_index = index;
            
            // The title carries the index, and GetPersistString includes the title, so each saved
            // docking entry records which system the view belongs to.
            Text = "SECTIONAL view / " + index;

            image_path = String.Empty;
            elements = null;

            // The first U range comes from the whole project box (TR, BL). CreateElements later
            // replaces it with the bounds currently shown in the plan view.
            CLAPoint2D[] vp = systems[0].GetSectionalViewBounds(Program.project.TR, Program.project.BL);
            Uinf = vp[0].x;
            Usup = vp[1].x;
            V = vp[0].y;

            // The horizontal range is the section's U span, the vertical range is the project's Z
            // span, and the colour range is the dB limits from settings. The last three arguments
            // are the tick counts for X, Y and dB.
            InitControl(vp[0].x, vp[1].x,
                        Program.project.BL.z, Program.project.TR.z,
                        Program.settings.__dBMIN__, Program.settings.__dBMAX__,
                        Program.settings.__XCAPT__, Program.settings.__YCAPT__, Program.settings.__dBCAPT__  
                        );
        }
        //-----------------------------------------------------------------------------|
        //  GetPersistString                                                           |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:           void                                                      |
        //  Output:                                                                    |
        //  Return:   String                                                           |
        //  COMMENT:                                                                   |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        protected override string GetPersistString()
        {
            // The docking layout saves this string. For a view built with index 2 it reads
            // "LiAr.FrmSectionalView,SECTIONAL view / 2".
            return GetType().ToString() + "," + Text;
        }
        //-----------------------------------------------------------------------------|
        //  GetReferenceSystem                                                         |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:           void                                                      |
        //  Output:                                                                    |
        //  Return:   CLASystem                                                        |
        //  COMMENT:                                                                   |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        public CLASystem GetReferenceSystem()
        {
            // The reference system stays at entry 0 even after DetectInlineSystems has added
            // inline systems behind it.
            return systems[0];
        }
        //-----------------------------------------------------------------------------|
        //  UpdateGUI                                                                  |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:           void                                                      |
        //  Output:                                                                    |
        //  Return:                                                                    |
        //  COMMENT:                                                                   |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        public void UpdateGUI()
        {
            // The status code from CreateElements is dropped, so with no project loaded this call
            // leaves the view as it was.
            CreateElements();
        }
        /// <summary>
        /// True only when the last CreateElements found at least one audience area cut by the
        /// section. It is false before InitControl has created ppA.
        /// </summary>
        public bool FlagArea()
        {
            if (ppA != null)
            {
                if(ppA.Count > 0)
                    return true;
            }

            return false;
        }
        //-----------------------------------------------------------------------------|
        //  SetZrange                                                                  |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      void                                                           |
		//  Output:                                                                    |
        //  Return:                                                                    |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
		public void SetZrange(float zmin, float zmax)
		{
			// Resize surface
			surface.ZMin    = zmin;
			surface.ZMax    = zmax;
			// Only the colour scale changes; the X and Y ranges and the elements stay as they are.
			// Nothing is invalidated here, so the new range appears on the next paint.
			surface.SetZMetrics(ZMETRICS);
		}
        //-----------------------------------------------------------------------------|
        //  InitControl                                                                |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      {xmin} |					                                       |
        //              {xmax}  > definition bounds                                    |
		//              {ymin} |                                                       |
        //              {ymax} |                                                       |
        //              {zmin} |                                                       |
        //              {zmax} |                                                       |
        //              {xmetrics}  > number of drawn metrics / plot unit              |
        //              {ymetrics}  > number of drawn metrics / plot unit              |
        //              {zmetrics}  > number of metrics between zmin - zmax            |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
        public void InitControl(float xmin, float xmax,
                                float ymin, float ymax,
                                float  zmin, float zmax                                  
                                , int  xmetrics, int ymetrics, int zmetrics)
        {
            // Every call starts from empty element and area lists and a fresh CSurface. Anything
            // built before is discarded, and CreateElements must run again to fill the view.
            elements = new List<CElement>();

            ppA = new List<CLAPoint2D[]>();
            ppE = new List<CLAPoint2D[]>();
            area_colors = new List<Color>();

            sys_rect = new RectangleF();

            XMETRICS = xmetrics;
            YMETRICS = ymetrics;
            ZMETRICS = zmetrics;

            surface_posi = new Point(SURFXPOS, SURFYPOS);
            // Size is the form's outer size with its borders, not ClientSize.
            surface_size = new Size(this.Size.Width - SURFXMAR, this.Size.Height - SURFYMAR);

            surface = new CSurface(this, surface_posi, surface_size);
            surface.UM = "m / m";
            surface.UMZ = "dB";

            surface.ZMin = zmin;
            surface.ZMax = zmax;

            float scalex, scaley;
            float deltax;
            float deltay_m;

            float xdist = xmax - xmin;
            float ydist = ymax - ymin;

            // Fits the world window at one common scale, so a metre is the same number of pixels
            // on both axes. The smaller pixels-per-metre value wins, and the other axis gets extra
            // room. Example: a 400 by 100 pixel surface showing 20 m by 10 m gives scalex 20 and
            // scaley 10, so 10 px/m is used. The width then covers 40 m, adding 10 m on each side.
            scalex = surface.GetSurfaceSize().Width / xdist;
            scaley = surface.GetSurfaceSize().Height / ydist;

            if (scalex < scaley)
            {
                deltax = ((surface.GetSurfaceSize().Width / scalex) - xdist) / 2;
                // The extra height goes entirely above ymax, so the bottom of the plot stays at
                // ymin. Example: a 400 by 200 surface showing 20 m by 5 m gives scalex 20 as the
                // smaller value. The height then covers 200 / 20 = 10 m, so YMax becomes ymax + 5
                // and deltax is zero.
                deltay_m = ((surface.GetSurfaceSize().Height / scalex)) - ydist;

                surface.XMin = xmin - deltax;
                surface.XMax = xmax + deltax;
                surface.YMin = ymin;
                surface.YMax = ymax + deltay_m;

            }
            else
            {
                deltax = ((surface.GetSurfaceSize().Width / scaley) - xdist) / 2;
                deltay_m = ((surface.GetSurfaceSize().Height / scaley)) - ydist;

                surface.YMin = ymin;
                surface.YMax = ymax + deltay_m;

                surface.XMin = xmin - deltax;
                surface.XMax = xmax + deltax;
            }

            surface.SetXMetrics(xmetrics);
            surface.SetYMetrics(ymetrics);
            surface.SetZMetrics(zmetrics);

            // A zero-length grid gives Paint nothing to colour and makes MouseMove show no SPL
            // until PlotData supplies real data.
            NX = NY = 0;
            data = new Single[NX * NY];

            sel_item_index = -1;
        }
        //-----------------------------------------------------------------------------|
        //  RealToScreen                                                               |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:           Pr Point2D                                                |
        //  Output:                                                                    |
        //  Return:                                                                    |
        //  COMMENT:                                                                   |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        public Point RealToScreen(CLAPoint2D Pr)
        {
            Size surfacesize = new Size();
            surfacesize = surface.GetSurfaceSize();

            Point surfaceposition = new Point();
            surfaceposition = surface.GetSurfacePosition();

            // Maps a world point linearly onto the surface rectangle, flipping Y because screen Y
            // grows downward. Example: surface at (0, 26), 400 by 200 pixels, range 0..20 m by
            // 0..10 m. The point (5, 2.5) gives X = 0 + round(5 · 400 / 20) = 100 and Y = 26 + 200
            // − round(2.5 · 200 / 10) = 176.
            float s_xd = (float)(surface.XMax - surface.XMin);
            float s_zd = (float)(surface.YMax - surface.YMin);

            float p_xd = surfacesize.Width;
            float p_zd = surfacesize.Height;

            // An empty or inverted range, or a zero-sized surface, returns the top-left corner (0,
            // 0) instead of dividing by zero.
            if (s_xd <= 0 || s_zd <= 0 || p_xd <= 0 || p_zd <= 0)
                return Point.Empty;

            return new Point(surfaceposition.X + (int)Math.Round((Pr.x - surface.XMin) * p_xd / s_xd),
                             surfaceposition.Y + surfacesize.Height - (int)Math.Round((Pr.y - surface.YMin) * p_zd / s_zd));
        }
        //-----------------------------------------------------------------------------|
        //  ScreenToReal                                                               |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:           Point                                                     |
        //  Output:                                                                    |
        //  Return:                                                                    |
        //  COMMENT:                                                                   |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        public CLAPoint2D ScreenToReal(Point Ps)
        {
            Size surfacesize = new Size();
            surfacesize = surface.GetSurfaceSize();

            Point surfaceposition = new Point();
            surfaceposition = surface.GetSurfacePosition();

            // Inverse of RealToScreen, without rounding. With the same surface and range, pixel
            // (100, 176) gives x = 0 + 100 · 20 / 400 = 5 and y = 0 − (176 − 226) · 10 / 200 =
            // 2.5.
            float s_xd = (float)(surface.XMax - surface.XMin);
            float s_zd = (float)(surface.YMax - surface.YMin);

            float p_xd = surfacesize.Width;
            float p_zd = surfacesize.Height;

            // A degenerate range or size yields a default-constructed point.
            if (s_xd <= 0 || s_zd <= 0 || p_xd <= 0 || p_zd <= 0)
                return new CLAPoint2D();

            return new CLAPoint2D((float)surface.XMin + (Ps.X - surfaceposition.X) * s_xd / p_xd,
                                  (float)surface.YMin - (Ps.Y - (surfaceposition.Y + surfacesize.Height)) * s_zd / p_zd);
        }
        //-----------------------------------------------------------------------------|
        //  DetectInlineSystems														   |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      void										                   |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
		public void DetectInlineSystems() 
		{
            // Drops every inline system from an earlier run but keeps the reference at index 0.
            // With only the reference present, the count is zero and nothing is removed.
            systems.RemoveRange(1, systems.Count - 1);

            // Every project system is checked, and the reference itself is skipped when Equals
            // matches it.
            for (int i = 0; i < Program.project.systems.Count; i++)
            {
                // Another system is inline only if it has exactly the same rotation and its
                // position lies on the reference section line through (x0, y0) along the rotation,
                // within 1e-5 m. For example, at 0° any system with the same plan y is inline, at
                // 90° any with the same plan x.
                if (systems[0].Equals(Program.project.systems[i]) == false 
                    && systems[0].rotation == Program.project.systems[i].rotation)
                {
                    // d is the distance from that line, cos·Δy − sin·Δx; at 90° it is the x difference.
                    double a = systems[0].rotation * Math.PI / 180;
                    float d = (float)(Math.Cos(a) * (systems[0].position.y - Program.project.systems[i].position.y)
                               - Math.Sin(a) * (systems[0].position.x - Program.project.systems[i].position.x));
                    if (Math.Abs(d) < 0.00001)
                    {
                        systems.Add(Program.project.systems[i]);
                    }
                }
            }

            if (systems.Count > 1)
                chkOnlyRefSys.Enabled = true;
            else
            {
                chkOnlyRefSys.Enabled = false;
                chkOnlyRefSys.Checked = false;
            }
		}
        //-----------------------------------------------------------------------------|
        //  CreateElements														       |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      void										                   |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
		public int CreateElements() 
		{
            float deltax = 0.0f, deltax_m = 0.0f, deltay_m = 0.0f;
            CLAPoint2D Center = new CLAPoint2D();
            float xmin = 0.0f, xmax = 0.0f, ymin = 0.0f, ymax = 0.0f;
            float angle, angle0, frame_angle;
            CLAPoint2D pivot0, pivot;
            CLAPoint2D pnt, pc2;
            Point[] points, pivot_pnt;
            int vcount, xcount;
            float tmpx, tmpy;
            float x, y;
            float m;

            // Returns -1 without touching anything when no project is loaded. Otherwise it
            // rebuilds all elements, refreshes sys_rect, invalidates the form and returns 0.
            if (Program.project != null)
            {
                CLAPoint3D bl = new CLAPoint3D();
                CLAPoint3D tr = new CLAPoint3D();

                // The U range follows what the plan view currently shows in x and y, so zooming
                // there changes the section width. Z still spans the project from bottom to top.
                Program.mainform.frmPlanView.GetSurfaceBounds(ref bl.x, ref tr.x, ref bl.y, ref tr.y);
                bl.z = Program.project.BL.z;
                tr.z = Program.project.TR.z;

                // This is the same call as in the constructor, but with the plan view's box. The
                // result's first point gives Uinf and V, and its second point gives Usup.
                CLAPoint2D[] pp = systems[0].GetSectionalViewBounds(tr, bl);
                Uinf = pp[0].x;
                Usup = pp[1].x;
                V = pp[0].y;

                xmin = Uinf;
                xmax = Usup;
               
                ymin = bl.z;
                ymax = tr.z;

                float xdist = xmax - xmin;
                float ydist = ymax - ymin;

                // Same equal-scale fit as in InitControl. Example: a 400 by 200 surface showing 30
                // m by 6 m gives 400 / 30 ≈ 13.3 px/m, which beats 33.3. The height then covers
                // 200 / 13.3 = 15 m, so YMax rises by 9 m.
                float scalex = surface.GetSurfaceSize().Width / xdist;
                float scaley = surface.GetSurfaceSize().Height / ydist;

                if (scalex < scaley)
                {
                    deltax = ((surface.GetSurfaceSize().Width / scalex) - xdist) / 2;
                    deltay_m = ((surface.GetSurfaceSize().Height / scalex)) - ydist;

                    surface.XMin = xmin - deltax;
                    surface.XMax = xmax + deltax;
                    surface.YMin = ymin;
                    surface.YMax = ymax + deltay_m;

                }
                else
                {
                    deltax = ((surface.GetSurfaceSize().Width / scaley) - xdist) / 2;
                    deltay_m = ((surface.GetSurfaceSize().Height / scaley)) - ydist;

                    surface.YMin = ymin;
                    surface.YMax = ymax + deltay_m;

                    surface.XMin = xmin - deltax;
                    surface.XMax = xmax + deltax;
                }


                // Tick layouts depend on the range just set, so the metrics are applied again
                // after it.
                surface.SetXMetrics(XMETRICS);
                surface.SetYMetrics(YMETRICS);
                surface.SetZMetrics(ZMETRICS);

                // Inline systems are found again on each call, since moving any system can change
                // which ones share the section line.
                elements.Clear();
                DetectInlineSystems();

                ppA.Clear();
                ppE.Clear();
                area_colors.Clear();
                
                sys_rect = RectangleF.Empty;
                
                List<CLAPoint2D> profile = new List<CLAPoint2D>();
                // GetVerticalDrawings returns null for an area the section misses; otherwise its
                // first two points are taken as the area's floor line. ppE lifts that line by the
                // area's elevation. For example, a floor from (2, 0) to (12, 1) with elevation 1.2
                // gives the line (2, 1.2) to (12, 2.2).
                foreach (CLAAudienceArea area in Program.project.areas)
                {
                    profile = area.GetVerticalDrawings(systems[0].position, systems[0].rotation);
                    if (profile != null)
                    {
                        ppA.Add(profile.GetRange(0, 2).ToArray());
                        area_colors.Add(area.color);

                        CLAPoint2D[] vp = new CLAPoint2D[2];
                        vp[0] = new CLAPoint2D(profile[0].x, profile[0].y + area.elevation);
                        vp[1] = new CLAPoint2D(profile[1].x, profile[1].y + area.elevation);

                        ppE.Add(vp);

                        profile.Clear();
                    }
                }

                // Draw the sys stuff
                if (systems.Count > 0)
                {
                    // Markers are added first, so they are drawn on top and grabbed first. They
                    // appear only when at least one area was cut, because each marker must sit on
                    // a raised line from ppE.
                    if (systems[0].marks != null)
                    {
                        if (ppA.Count > 0)
                        {
                            int cnt = 0;
                            foreach (CLAMark mark in systems[0].marks)
                            {
                                // A marker that lies exactly on some ppE line, by exact float
                                // comparison, keeps its position. Any other marker is snapped with
                                // MoveMarker, using its own position as both the new and the old
                                // point.
                                bool flag = false;
                                CLAPoint2D pmk = mark.Position2D;
                                foreach (CLAPoint2D[] ppoly in ppE)
                                {
                                    CLAPoint2D[] p = ppoly;
                                    if (pmk.x >= Math.Min(p[0].x, p[1].x) && pmk.x <= Math.Max(p[0].x, p[1].x))
                                    {
                                        // Linear interpolation between the 2 area edges
                                        float ycurr = (p[1].y - p[0].y) / (p[1].x - p[0].x) * (pmk.x - p[0].x) + p[0].y;
                                        if (ycurr == pmk.y)
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                                if (!flag)
                                {
                                    pmk = MoveMarker(ppE, mark.Position2D, mark.Position2D);
                                }

                                // The marker's world position becomes one screen pixel, and
                                // GetVertexes builds the marker shape around it.
                                Point dr = RealToScreen(pmk); /* posizione marker in screen coord */
                                Point[] vertexes = mark.GetVertexes(dr);
                                elements.Add(new CMark(this, vertexes, vertexes, mark.caption));
                                ((CMark)elements[elements.Count - 1]).BackgroundColor = mark.color;
                                ((CMark)elements[elements.Count - 1]).BorderColor = Color.Black;
                                ((CMark)elements[elements.Count - 1]).Caption = mark.caption;
                                // A marker's Group is MARKS_GROUP_ID plus its index in marks. When
                                // a drag ends, MouseMove subtracts MARKS_GROUP_ID to find the mark
                                // to update.
                                elements[elements.Count - 1].Group = (int)GROUP_ID.MARKS_GROUP_ID + cnt;
                                cnt++;
                            }
                        }
                    }

                    // The reference system's geometry is drawn only when its frame is valid;
                    // markers and areas appear either way.
                    if (systems[0].frame.valid == true)
                    {
                        Center = new CLAPoint2D();
                        angle0 = 0.0f;
                        frame_angle = 0.0f;
                        pivot0 = new CLAPoint2D();
                        pivot0.x = systems[0].frame.GetPinpoint().x;
                        pivot0.y = systems[0].frame.GetPinpoint().y;
                        // GetCenterOfMass fills Center, angle0 and frame_angle from the frame's
                        // pinpoint. Only frame_angle is used below, as the tilt of the frame about
                        // that pinpoint.
                        systems[0].GetCenterOfMass(pivot0, ref Center, ref angle0, ref frame_angle);

                        float beta = (systems[0].rotation * (float)Math.PI) / 180.0f;

                        // Projects the plan position onto the section line to get its U. When tan
                        // β is exactly zero, U is x; when tan β is infinite, U is y; otherwise U
                        // is x·cosβ + y·sinβ. For a rotation of 30° and position (4, 2), U = 4 ·
                        // 0.866 + 2 · 0.5 ≈ 4.46.
                        if (Math.Tan(beta) == 0)
                        {
                            tmpx = systems[0].position.x;
                        }
                        else if (Single.IsInfinity((float)Math.Tan(beta)))
                        {
                            tmpx = systems[0].position.y;
                        }
                        else
                        {
                            tmpx = systems[0].position.x * (float)Math.Cos(beta) + systems[0].position.y * (float)Math.Sin(beta);
                        }
                        
                        tmpy = systems[0].position.z;

                        // These offsets move the frame's pinpoint onto the system's section
                        // position (U, z). Every frame, box and source point gets them added after
                        // its rotations.
                        deltax_m = -systems[0].frame.GetPinpoint().x + tmpx;
                        deltay_m = -systems[0].frame.GetPinpoint().y + tmpy;

                        // The bounding box starts at the pinpoint and grows over every frame and
                        // box vertex; it ends up in sys_rect.
                        xmin = pivot0.x;
                        xmax = pivot0.x;
                        ymin = pivot0.y;
                        ymax = pivot0.y;

                        // m sets the vertical sense of the chain. Flown frames use +1 and stacked
                        // frames −1, which mirrors box and source y offsets and reverses every
                        // rotation. Any other frame type gives 0, which collapses those offsets
                        // and rotations to nothing.
                        if (systems[0].frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                            m = 1.0f;
                        else if (systems[0].frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                            m = -1.0f;
                        else
                            m = 0.0f;

                        pnt = new CLAPoint2D();

                        vcount = systems[0].frame.GetDrawings().Length;

                        // The array has one slot more than the outline, so the last slot can
                        // repeat the first vertex and close the polygon.
                        points = new Point[vcount + 1];
                        xcount = 0;
                        pc2 = new CLAPoint2D();
                        foreach (CLAPoint2D p in systems[0].frame.GetDrawings())
                        {
                            pc2 = p;

                            pnt.x = pc2.x;
                            pnt.y = pc2.y;

                            x = y = 0.0f;
                            // Each frame vertex is turned by the frame tilt about the pinpoint,
                            // then shifted to the system's section position.
                            pnt.GetRotatedPoint(m * frame_angle, pivot0, ref x, ref y);
                            pnt.x = x + deltax_m;
                            pnt.y = y + deltay_m;

                            points[xcount] = RealToScreen(pnt);
                            xcount++;

                            if (pnt.x < xmin) xmin = pnt.x;
                            if (pnt.x > xmax) xmax = pnt.x;
                            if (pnt.y < ymin) ymin = pnt.y;
                            if (pnt.y > ymax) ymax = pnt.y;
                        }

                        points[xcount] = points[0];

                        // Only the reference frame polygon gets its pinpoint, in screen
                        // coordinates, as a pivot; the box polygons below are created without one.
                        pivot_pnt = new Point[1];
                        pnt.x = systems[0].frame.GetPinpoint().x + deltax_m;
                        pnt.y = systems[0].frame.GetPinpoint().y + deltay_m;
                        pivot_pnt[0] = RealToScreen(pnt);

                        elements.Add(new CPolygon(this, points, pivot_pnt, String.Empty));
                        indexFrame = elements.Count - 1;

                        ((CPolygon)elements[indexFrame]).BackgroundColor = systems[0].frame.m_frame.rgb;
                        ((CPolygon)elements[indexFrame]).BorderColor = Color.Black;
                        // The frame, boxes and source lines share LINEARRAY_GROUP_ID. Dragging any
                        // of them therefore moves them all together in MouseMove, and releasing
                        // writes the new frame position back.
                        elements[indexFrame].Group = (int)GROUP_ID.LINEARRAY_GROUP_ID;


                        // The chain starts at the frame's nextpivot, in frame coordinates. Each
                        // box hangs from the current pivot, and the pivot then moves to the end of
                        // that box, so the boxes follow one another along the chain.
                        pivot = new CLAPoint2D();
                        pivot.x = systems[0].frame.m_frame.nextpivot.x;
                        pivot.y = systems[0].frame.m_frame.nextpivot.y;

                        angle = 0.0f;
                        foreach (CLASystemBox box in systems[0].boxes)
                        {
                            angle0 = 0.0f;
                            box.GetBoxAngle(ref angle0);
                            // Box angles add up along the chain: boxes giving angles of 2, 3 and 5
                            // are drawn at 2, 5 and 10 from the frame.
                            angle += angle0;

                            vcount = box.GetDrawings().Length;

                            points = null;
                            points = new Point[vcount + 1];
                            xcount = 0;

                            pc2 = null;
                            pc2 = new CLAPoint2D();
                            foreach (CLAPoint2D p in box.GetDrawings())
                            {
                                // The rotations run in this order. First the accumulated box angle
                                // turns the point about the current pivot, placing the box in the
                                // chain in frame coordinates. Then the frame tilt turns it about
                                // the pinpoint, and last comes the shift to the section position.
                                // Swapping the rotations would turn the box about the wrong
                                // centre.
                                pc2.x = p.x + pivot.x;
                                pc2.y = m * p.y + pivot.y;

                                x = y = 0.0f;
                                pc2.GetRotatedPoint(m * angle, pivot, ref x, ref y);
                                pc2.x = x;
                                pc2.y = y;

                                x = y = 0.0f;
                                pc2.GetRotatedPoint(m * frame_angle, pivot0, ref x, ref y);
                                pc2.x = x + deltax_m;
                                pc2.y = y + deltay_m;

                                points[xcount] = RealToScreen(pc2);
                                xcount++;

                                if (pc2.x < xmin) xmin = pc2.x;
                                if (pc2.x > xmax) xmax = pc2.x;
                                if (pc2.y < ymin) ymin = pc2.y;
                                if (pc2.y > ymax) ymax = pc2.y;
                            }

                            points[xcount] = points[0];
                            elements.Add(new CPolygon(this, points, null, String.Empty));
                            ((CPolygon)elements[elements.Count - 1]).BackgroundColor = box.m_boxtype.rgb;
                            ((CPolygon)elements[elements.Count - 1]).BorderColor = Color.Black;
                            elements[elements.Count - 1].Group = (int)GROUP_ID.LINEARRAY_GROUP_ID;

                            // A short ray is built for every source. spnt[0] is the source
                            // position taken through the same rotations and shift as the box
                            // outline, and spnt[1] lies further along its aiming direction.
                            Point[] spnt = new Point[2];
                            xcount = 0;
                            foreach (CLASource source in box.m_boxtype.sources)
                            {
                                pc2.x = source.position.x + pivot.x;
                                pc2.y = m * source.position.y + pivot.y;

                                x = y = 0.0f;
                                pc2.GetRotatedPoint(m * angle, pivot, ref x, ref y);
                                pc2.x = x;
                                pc2.y = y;
                                
                                x = y = 0.0f;
                                pc2.GetRotatedPoint(m * frame_angle, pivot0, ref x, ref y);
                                pc2.x = x + deltax_m;
                                pc2.y = y + deltay_m;
                                spnt[0] = RealToScreen(pc2);

                                x = 0.0f;
                                
                                // xcount counts sources within the box and picks the matching
                                // entry of sourceangles. x receives an angle that is then reduced
                                // by the box and frame rotations, converted from degrees to
                                // radians, so the ray turns with the chain.
                                box.GetSourceAngle(xcount, box.sourceangles[xcount], -m, ref x);

                                x -= (m * angle + m * frame_angle) / 180.0f * (float)Math.PI;
                                
                                // The ray is 10 world units long; with aiming lines on and areas
                                // cut, it is stretched or cut below.
                                float l = 10;
                                spnt[1] = RealToScreen(new CLAPoint2D(pc2.x + l * (float)Math.Cos(x), pc2.y + l * (float)Math.Sin(x)));
                                
                                //------------ AIMING ------------------------------------------------
                                // Mostra il puntamento sez. Fronte SOLO se vede almeno un area
                                if (Program.settings.bAimingLines)
                                {
                                    // The ray is extended to its nearest stop, all in screen
                                    // pixels. First come any crossings with an area floor line
                                    // lifted by 4 pixels, then the plot border the ray is heading
                                    // for. mindist stays −1 until a candidate is found, and the
                                    // candidate closest to the source replaces spnt[1].
                                    if (ppA.Count > 0)
                                    {
                                        float ladist = -1;
                                        float mindist = -1;
                                        float cx = 0.0f;
                                        float cy = 0.0f;

                                        Point sp0 = new Point();
                                        Point sp1 = new Point();
                                        Point pint = new Point();

                                        Point p_shift = new Point();
                                        p_shift.Y = 4;  //num bordi area

                                        // Slope and intercept of the ray in screen coordinates, y
                                        // = p1x · x + p1q. Both the area crossings and the border
                                        // hits use them.
                                        float p1x = (spnt[1].Y - spnt[0].Y) / (float)((spnt[1].X - spnt[0].X));
                                        float p1q = spnt[0].Y - p1x * spnt[0].X;

                                        int icount = 0;

                                        for (; icount < ppA.Count; ++icount)
                                        {
                                            // The ends are ordered left to right because
                                            // FindIntersectionPoint accepts a crossing only when
                                            // its x lies between p0.X and p1.X.
                                            if (ppA[icount][0].x < ppA[icount][1].x)
                                            {
                                                sp0.X = RealToScreen(ppA[icount][0]).X;
                                                sp0.Y = RealToScreen(ppA[icount][0]).Y - p_shift.Y;

                                                sp1.X = RealToScreen(ppA[icount][1]).X;
                                                sp1.Y = RealToScreen(ppA[icount][1]).Y - p_shift.Y;
                                            }
                                            else
                                            {
                                                sp0.X = RealToScreen(ppA[icount][1]).X;
                                                sp0.Y = RealToScreen(ppA[icount][1]).Y - p_shift.Y;

                                                sp1.X = RealToScreen(ppA[icount][0]).X;
                                                sp1.Y = RealToScreen(ppA[icount][0]).Y - p_shift.Y;
                                            }

                                            if (FindIntersectionPoint(p1x, p1q, spnt[0], spnt[1], sp0, sp1, ref cx, ref cy))
                                            {
                                                ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                            Math.Pow(spnt[0].Y - cy, 2))));

                                                if (mindist < 0)
                                                {
                                                    mindist = ladist;
                                                    pint.X = (int)Math.Round(cx);
                                                    pint.Y = (int)Math.Round(cy);
                                                }
                                                else
                                                {
                                                    if (ladist < mindist)
                                                    {
                                                        mindist = ladist;
                                                        pint.X = (int)Math.Round(cx);
                                                        pint.Y = (int)Math.Round(cy);
                                                    }
                                                }
                                            }
                                        }

                                        // A ray heading down on screen is tested against the
                                        // bottom edge, one heading up against the top, and
                                        // likewise for right and left. Example: surface at (0,
                                        // 26), 400 by 200, and a ray from (100, 100) with slope 1.
                                        // It hits the bottom at (225, 225), about 177 px away,
                                        // before the right edge at (399, 399), about 423 px away,
                                        // so it ends at the bottom.
                                        if (spnt[0].Y < spnt[1].Y)
                                        {
                                            cy = surface.GetSurfacePosition().Y + surface.GetSurfaceSize().Height - 1;
                                            cx = (cy - p1q) / p1x;

                                            ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                        Math.Pow(spnt[0].Y - cy, 2))));

                                            if (mindist < 0.0f)
                                            {
                                                mindist = ladist;
                                                pint.X = (int)Math.Round(cx);
                                                pint.Y = (int)Math.Round(cy);
                                            }
                                            else
                                            {
                                                if (ladist < mindist)
                                                {
                                                    mindist = ladist;
                                                    pint.X = (int)Math.Round(cx);
                                                    pint.Y = (int)Math.Round(cy);
                                                }
                                            }
                                        }

                                        if (spnt[0].Y > spnt[1].Y)
                                        {
                                            cy = surface.GetSurfacePosition().Y;

                                            cx = (cy - p1q) / p1x;

                                            ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                        Math.Pow(spnt[0].Y - cy, 2))));

                                            if (mindist < 0.0f)
                                            {
                                                mindist = ladist;
                                                pint.X = (int)Math.Round(cx);
                                                pint.Y = (int)Math.Round(cy);
                                            }
                                            else
                                            {
                                                if (ladist < mindist)
                                                {
                                                    mindist = ladist;
                                                    pint.X = (int)Math.Round(cx);
                                                    pint.Y = (int)Math.Round(cy);
                                                }
                                            }
                                        }

                                        if (spnt[0].X < spnt[1].X)
                                        {
                                            cx = surface.GetSurfacePosition().X + surface.GetSurfaceSize().Width - 1;
                                            cy = p1x * cx + p1q;

                                            ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                        Math.Pow(spnt[0].Y - cy, 2))));
                                                                                                                    
                                            if (mindist < 0.0f)
                                            {
                                                mindist = ladist;
                                                pint.X = (int)Math.Round(cx);
                                                pint.Y = (int)Math.Round(cy);
                                            }
                                            else
                                            {
                                                if (ladist < mindist)
                                                {
                                                    mindist = ladist;
                                                    pint.X = (int)Math.Round(cx);
                                                    pint.Y = (int)Math.Round(cy);
                                                }
                                            }
                                        }

                                        if (spnt[0].X > spnt[1].X)
                                        {
                                            cx = surface.GetSurfacePosition().X;
                                            cy = p1x * cx + p1q;

                                            ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                        Math.Pow(spnt[0].Y - cy, 2))));

                                            if (mindist < 0.0f)
                                            {
                                                mindist = ladist;
                                                pint.X = (int)Math.Round(cx);
                                                pint.Y = (int)Math.Round(cy);
                                            }
                                            else
                                            {
                                                if (ladist < mindist)
                                                {
                                                    mindist = ladist;
                                                    pint.X = (int)Math.Round(cx);
                                                    pint.Y = (int)Math.Round(cy);
                                                }
                                            }
                                        }

                                        spnt[1] = pint;
                                    }

                                    // The source line is added only inside the aiming-lines
                                    // setting, so with that setting off no source lines appear.
                                    // With it on but no areas cut, the line keeps its 10-unit
                                    // length.
                                    elements.Add(new CSourceLine(this, spnt, String.Empty));
                                    ((CSourceLine)elements[elements.Count - 1]).LineColor = box.m_boxtype.rgb;
                                    ((CSourceLine)elements[elements.Count - 1]).LineWidth = 1;
                                    ((CSourceLine)elements[elements.Count - 1]).LineDashStyle = DashStyle.Solid;
                                    //----------------------------------------------------------
                                    elements[elements.Count - 1].Group = (int)GROUP_ID.LINEARRAY_GROUP_ID;
                                }

                                // Moves on to the next source's entry in sourceangles.
                                xcount++;
                            }

                            // Moves the pivot to the end of this box: its nextpivot offset, with y
                            // mirrored by m, is added to the current pivot and turned by the
                            // accumulated angle about it. The pivot stays in frame coordinates;
                            // the frame tilt and shift are applied only to drawn points.
                            pc2.x = pivot.x + box.m_boxtype.nextpivot.x;
                            pc2.y = pivot.y + m * box.m_boxtype.nextpivot.y;
                            x = y = 0.0f;
                            pc2.GetRotatedPoint(m * angle, pivot, ref x, ref y);

                            pivot.x = x;
                            pivot.y = y;
                        }
                    }

                    // IF I FOUND AT LEAST ANOTHER INLINE SYSTEM, THEN DRAW ITS STUFF 
                    // AS WELL, IN WHITE:
                    if (systems.Count > 1)
                    {
                        // Each inline system goes through the same pipeline as the reference, with
                        // three differences. Its parts are CStaticPolygon items in white, their
                        // Group is its index j, and its source lines are dotted.
                        for (int j = 1; j < systems.Count; j++)
                        {
                            if (systems[j].frame.valid == true)
                            {
                                Center = new CLAPoint2D();
                                angle0 = 0.0f;
                                frame_angle = 0.0f;
                                pivot0 = new CLAPoint2D();
                                pivot0.x = systems[j].frame.GetPinpoint().x;
                                pivot0.y = systems[j].frame.GetPinpoint().y;
                                systems[j].GetCenterOfMass(pivot0, ref Center, ref angle0, ref frame_angle);

                                float beta = (systems[j].rotation * (float)Math.PI) / 180.0f;

                                if (Math.Tan(beta) == 0)
                                    tmpx = systems[j].position.x;
                                else if (Single.IsInfinity((float)Math.Tan(beta)))
                                    tmpx = systems[j].position.y;
                                else
                                    tmpx = systems[j].position.x * (float)Math.Cos(beta) + systems[j].position.y * (float)Math.Sin(beta);

                                tmpy = systems[j].position.z;

                                deltax_m = -systems[j].frame.GetPinpoint().x + tmpx;
                                deltay_m = -systems[j].frame.GetPinpoint().y + tmpy;

                                // These bounds are reset for each system, so sys_rect ends up
                                // describing the last inline system drawn rather than the
                                // reference.
                                xmin = pivot0.x;
                                xmax = pivot0.x;
                                ymin = pivot0.y;
                                ymax = pivot0.y;

                                if (systems[j].frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                                    m = 1.0f;
                                else if (systems[j].frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                                    m = -1.0f;
                                else
                                    m = 0.0f;

                                pnt = new CLAPoint2D();

                                vcount = systems[j].frame.GetDrawings().Length;

                                points = new Point[vcount + 1];
                                xcount = 0;
                                pc2 = new CLAPoint2D();
                                foreach (CLAPoint2D p in systems[j].frame.GetDrawings())
                                {
                                    pc2 = p;

                                    pnt.x = pc2.x;
                                    pnt.y = pc2.y;

                                    x = y = 0.0f;
                                    pnt.GetRotatedPoint(m * frame_angle, pivot0, ref x, ref y);
                                    pnt.x = x + deltax_m;
                                    pnt.y = y + deltay_m;

                                    points[xcount] = RealToScreen(pnt);
                                    xcount++;

                                    if (pnt.x < xmin) xmin = pnt.x;
                                    if (pnt.x > xmax) xmax = pnt.x;
                                    if (pnt.y < ymin) ymin = pnt.y;
                                    if (pnt.y > ymax) ymax = pnt.y;
                                }

                                points[xcount] = points[0];

                                pivot_pnt = new Point[1];
                                pnt.x = systems[j].frame.GetPinpoint().x + deltax_m;
                                pnt.y = systems[j].frame.GetPinpoint().y + deltay_m;
                                pivot_pnt[0] = RealToScreen(pnt);

                                elements.Add(new CStaticPolygon(this, points, pivot_pnt, String.Empty));
                                ((CStaticPolygon)elements[elements.Count - 1]).BackgroundColor = Color.White;
                                ((CStaticPolygon)elements[elements.Count - 1]).BorderColor = Color.Black;
                                // All parts of one inline system share Group j, its index in
                                // systems, so dragging any of them carries the rest.
                                elements[elements.Count - 1].Group = j;

                                pivot = new CLAPoint2D();
                                pivot.x = systems[j].frame.m_frame.nextpivot.x;
                                pivot.y = systems[j].frame.m_frame.nextpivot.y;

                                angle = 0.0f;
                                foreach (CLASystemBox box in systems[j].boxes)
                                {
                                    angle0 = 0.0f;
                                    box.GetBoxAngle(ref angle0);
                                    angle += angle0;

                                    vcount = box.GetDrawings().Length;

                                    points = null;
                                    points = new Point[vcount + 1];
                                    xcount = 0;

                                    pc2 = null;
                                    pc2 = new CLAPoint2D();
                                    foreach (CLAPoint2D p in box.GetDrawings())
                                    {
                                        pc2.x = p.x + pivot.x;
                                        pc2.y = m * p.y + pivot.y;

                                        x = y = 0.0f;
                                        pc2.GetRotatedPoint(m * angle, pivot, ref x, ref y);
                                        pc2.x = x;
                                        pc2.y = y;

                                        x = y = 0.0f;
                                        pc2.GetRotatedPoint(m * frame_angle, pivot0, ref x, ref y);
                                        pc2.x = x + deltax_m;
                                        pc2.y = y + deltay_m;

                                        points[xcount] = RealToScreen(pc2);
                                        xcount++;

                                        if (pc2.x < xmin) xmin = pc2.x;
                                        if (pc2.x > xmax) xmax = pc2.x;
                                        if (pc2.y < ymin) ymin = pc2.y;
                                        if (pc2.y > ymax) ymax = pc2.y;
                                    }

                                    points[xcount] = points[0];
                                    elements.Add(new CStaticPolygon(this, points, null, String.Empty));
                                    ((CStaticPolygon)elements[elements.Count - 1]).BackgroundColor = Color.White;
                                    ((CStaticPolygon)elements[elements.Count - 1]).BorderColor = Color.Black;
                                    elements[elements.Count - 1].Group = j;

                                    Point[] spnt = new Point[2];
                                    xcount = 0;
                                    foreach (CLASource source in box.m_boxtype.sources)
                                    {
                                        pc2.x = source.position.x + pivot.x;
                                        pc2.y = m * source.position.y + pivot.y;

                                        x = y = 0.0f;
                                        pc2.GetRotatedPoint(m * angle, pivot, ref x, ref y);
                                        pc2.x = x;
                                        pc2.y = y;

                                        x = y = 0.0f;
                                        pc2.GetRotatedPoint(m * frame_angle, pivot0, ref x, ref y);
                                        pc2.x = x + deltax_m;
                                        pc2.y = y + deltay_m;
                                        spnt[0] = RealToScreen(pc2);

                                        x = 0.0f;
                                        
                                        box.GetSourceAngle(xcount, box.sourceangles[xcount], -m, ref x);

                                        x -= (m * angle + m * frame_angle) / 180.0f * (float)Math.PI;

                                        float l = 10;
                                        spnt[1] = RealToScreen(new CLAPoint2D(pc2.x + l * (float)Math.Cos(x),
                                                                              pc2.y + l * (float)Math.Sin(x)));

                                        //------------ AIMING ------------------------------------------------
                                        // Mostra il puntamento sez. Fronte SOLO se vede almeno un area
                                        if (Program.settings.bAimingLines)
                                        {
                                            if (ppA.Count > 0)
                                            {
                                                float ladist = -1;
                                                float mindist = -1;
                                                float cx = 0.0f;
                                                float cy = 0.0f;

                                                Point sp0 = new Point();
                                                Point sp1 = new Point();
                                                Point pint = new Point();

                                                Point p_shift = new Point();
                                                p_shift.Y = 4;  //num bordi area

                                                float p1x = (spnt[1].Y - spnt[0].Y) / (float)((spnt[1].X - spnt[0].X));
                                                float p1q = spnt[0].Y - p1x * spnt[0].X;

                                                int icount = 0;

                                                for (; icount < ppA.Count; ++icount)
                                                {
                                                    if (ppA[icount][0].x < ppA[icount][1].x)
                                                    {
                                                        sp0.X = RealToScreen(ppA[icount][0]).X;
                                                        sp0.Y = RealToScreen(ppA[icount][0]).Y - p_shift.Y;

                                                        sp1.X = RealToScreen(ppA[icount][1]).X;
                                                        sp1.Y = RealToScreen(ppA[icount][1]).Y - p_shift.Y;
                                                    }
                                                    else
                                                    {
                                                        sp0.X = RealToScreen(ppA[icount][1]).X;
                                                        sp0.Y = RealToScreen(ppA[icount][1]).Y - p_shift.Y;

                                                        sp1.X = RealToScreen(ppA[icount][0]).X;
                                                        sp1.Y = RealToScreen(ppA[icount][0]).Y - p_shift.Y;
                                                    }

                                                    if (FindIntersectionPoint(p1x, p1q, spnt[0], spnt[1], sp0, sp1, ref cx, ref cy))
                                                    {
                                                        ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                                    Math.Pow(spnt[0].Y - cy, 2))));

                                                        if (mindist < 0)
                                                        {
                                                            mindist = ladist;
                                                            pint.X = (int)Math.Round(cx);
                                                            pint.Y = (int)Math.Round(cy);
                                                        }
                                                        else
                                                        {
                                                            if (ladist < mindist)
                                                            {
                                                                mindist = ladist;
                                                                pint.X = (int)Math.Round(cx);
                                                                pint.Y = (int)Math.Round(cy);
                                                            }
                                                        }
                                                    }
                                                }

                                                if (spnt[0].Y < spnt[1].Y)
                                                {
                                                    cy = surface.GetSurfacePosition().Y + surface.GetSurfaceSize().Height - 1;
                                                    cx = (cy - p1q) / p1x;

                                                    ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                                Math.Pow(spnt[0].Y - cy, 2))));

                                                    if (mindist < 0)
                                                    {
                                                        mindist = ladist;
                                                        pint.X = (int)Math.Round(cx);
                                                        pint.Y = (int)Math.Round(cy);
                                                    }
                                                    else
                                                    {
                                                        if (ladist < mindist)
                                                        {
                                                            mindist = ladist;
                                                            pint.X = (int)Math.Round(cx);
                                                            pint.Y = (int)Math.Round(cy);
                                                        }
                                                    }
                                                }

                                                if (spnt[0].Y > spnt[1].Y)
                                                {
                                                    cy = surface.GetSurfacePosition().Y;

                                                    cx = (cy - p1q) / p1x;

                                                    ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                                Math.Pow(spnt[0].Y - cy, 2))));

                                                    if (mindist < 0)
                                                    {
                                                        mindist = ladist;
                                                        pint.X = (int)Math.Round(cx);
                                                        pint.Y = (int)Math.Round(cy);
                                                    }
                                                    else
                                                    {
                                                        if (ladist < mindist)
                                                        {
                                                            mindist = ladist;
                                                            pint.X = (int)Math.Round(cx);
                                                            pint.Y = (int)Math.Round(cy);
                                                        }
                                                    }
                                                }

                                                if (spnt[0].X < spnt[1].X)
                                                {
                                                    cx = surface.GetSurfacePosition().X + surface.GetSurfaceSize().Width - 1;
                                                    cy = p1x * cx + p1q;

                                                    ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                                Math.Pow(spnt[0].Y - cy, 2))));

                                                    if (mindist < 0)
                                                    {
                                                        mindist = ladist;
                                                        pint.X = (int)Math.Round(cx);
                                                        pint.Y = (int)Math.Round(cy);
                                                    }
                                                    else
                                                    {
                                                        if (ladist < mindist)
                                                        {
                                                            mindist = ladist;
                                                            pint.X = (int)Math.Round(cx);
                                                            pint.Y = (int)Math.Round(cy);
                                                        }
                                                    }
                                                }

                                                if (spnt[0].X > spnt[1].X)
                                                {
                                                    cx = surface.GetSurfacePosition().X;
                                                    cy = p1x * cx + p1q;

                                                    ladist = (float)(Math.Sqrt((Math.Pow(spnt[0].X - cx, 2) +
                                                                                Math.Pow(spnt[0].Y - cy, 2))));

                                                    if (mindist < 0)
                                                    {
                                                        mindist = ladist;
                                                        pint.X = (int)Math.Round(cx);
                                                        pint.Y = (int)Math.Round(cy);
                                                    }
                                                    else
                                                    {
                                                        if (ladist < mindist)
                                                        {
                                                            mindist = ladist;
                                                            pint.X = (int)Math.Round(cx);
                                                            pint.Y = (int)Math.Round(cy);
                                                        }
                                                    }
                                                }

                                                spnt[1] = pint;
                                            }

                                            //----------------------------------------------------------
                                            elements.Add(new CSourceLine(this, spnt, String.Empty));
                                            ((CSourceLine)elements[elements.Count - 1]).LineColor = box.m_boxtype.rgb;
                                            ((CSourceLine)elements[elements.Count - 1]).LineWidth = 1;
                                            ((CSourceLine)elements[elements.Count - 1]).LineDashStyle = DashStyle.Dot;
                                            //----------------------------------------------------------
                                            elements[elements.Count - 1].Group = j;
                                        }

                                        xcount++;
                                    }

                                    // PIVOT
                                    pc2.x = pivot.x + box.m_boxtype.nextpivot.x;
                                    pc2.y = pivot.y + m * box.m_boxtype.nextpivot.y;
                                    x = y = 0.0f;
                                    pc2.GetRotatedPoint(m * angle, pivot, ref x, ref y);

                                    pivot.x = x;
                                    pivot.y = y;
                                }

                            }
                        }
                    }
                }

                // Draw the audience areas
                if (ppA.Count > 0)
                {
                    // One CLine is built per cut area, from its floor line s and raised line q, in
                    // the area's colour. xcount is the index shared by ppA, ppE and area_colors,
                    // and the Group is AUDIENCE_GROUP_ID plus that index. These items are added
                    // last, so they are drawn beneath everything else.
                    xcount = 0;
                    foreach (CLAPoint2D[] p in ppA)
                    {
                        Point[] s = new Point[2];
                        Point[] q = new Point[2];
                        
                        s[0] = RealToScreen(p[0]);
                        s[1] = RealToScreen(p[1]);

                        // q is built from the raised line, so an area's floor and raised line form
                        // a single element.
                        q[0] = RealToScreen(ppE[xcount][0]);
                        q[1] = RealToScreen(ppE[xcount][1]);

                        elements.Add(new CLine(this, s, q, String.Empty));
                        ((CLine)elements[elements.Count - 1]).ForegroundColor = area_colors[xcount];
                        elements[elements.Count - 1].Group = (int)GROUP_ID.AUDIENCE_GROUP_ID + xcount;
                        
                        xcount++;
                    }
                }
            }
            else
                return -1;

            // Calculate the surface drawing area
            float sizex_m = xmax - xmin;
            float sizey_m = ymax - ymin;
            // sys_rect is the last bounding box grown by a third on each side, 5/3 of its size in
            // all. A box from x 10 to 13 gives X = 9 and Width = 5, so it spans 9 to 14. When no
            // valid frame is drawn, the bounds still hold the U range and the project's Z range
            // from the fit above.
            sys_rect.X = xmin - sizex_m * 0.33333334f;
            sys_rect.Y = ymin - sizey_m * 0.33333334f;
            sys_rect.Width = sizex_m * 1.6666666f;
            sys_rect.Height = sizey_m * 1.6666666f;

            // Invalidate(true) also repaints child controls; the form is drawn from the new
            // element list on the next paint.
            Invalidate(true);

            return 0;
        }
        //-----------------------------------------------------------------------------|
        //  FindIntersectionPoint
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:           
        //  Output:                                                                    |
        //  Return:                                                                    |
        //  COMMENT:                                                                   |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        private bool FindIntersectionPoint(float m1, float q1, Point spnt, Point refpnt,
                                           Point p0, Point p1, ref float x, ref float y)
        {
			// Tests whether the ray y = m1·x + q1, running from spnt through refpnt, meets the
			// segment from p0 to p1. All values are screen pixels, with p0.X ≤ p1.X. On success, x
			// and y hold the crossing. They may also be written when the result is false, and
			// callers read them only on true.
			bool found = false;

			float m2 = (float)(p1.Y - p0.Y) / (float)(p1.X - p0.X);
			float q2 = p0.Y - m2 * p0.X;

            // Equating the two lines gives x = (q2 − q1) / (m1 − m2). For a ray with slope 1 and
            // intercept 0 and a segment from (50, 120) to (250, 120), m2 = 0 and q2 = 120. So x =
            // y = 120, which lies between 50 and 250.
            if (m1 != m2)
            {
				x = (q2 - q1) / (m1 - m2);
                y = m1 * x + q1;

                if (x >= p0.X && x <= p1.X)
					found = true;
            }
            else
            {
                // The 2 lines are parallel, but check for the point belonging to the extension of the same line
                if (q1 == q2)
                {
                    // Collinear case: distances are measured from the screen origin. p0 is picked
                    // if it is at least as far from the origin as spnt and not to its right;
                    // otherwise p1 is picked under the same test.
                    double ldist = Math.Sqrt((float)(Math.Pow(spnt.X, 2) + Math.Pow(spnt.Y, 2)));
                    double ld0 = Math.Sqrt((float)(Math.Pow(p0.X, 2) + Math.Pow(p0.Y, 2)));
                    double ld1 = Math.Sqrt((float)(Math.Pow(p1.X, 2) + Math.Pow(p1.Y, 2)));

                    if (ld0 >= ldist && spnt.X >= p0.X)
                    {
                        x = p0.X;
                        y = p0.Y;
                        found = true;
                    }
                    else if (ld1 >= ldist && spnt.X >= p1.X)
                    {
                        x = p1.X;
                        y = p1.Y;
                        found = true;
                    }
                }
            }

            // Keeps only crossings ahead of the source. In both x and y the crossing must lie on
            // the same side of spnt as refpnt, so a hit behind the source on the extended line is
            // rejected.
            if (refpnt.X > spnt.X && x < spnt.X)
                found = false;
            if (refpnt.X < spnt.X && x > spnt.X)
                found = false;

            if (refpnt.Y > spnt.Y && y < spnt.Y)
                found = false;
            if (refpnt.Y < spnt.Y && y > spnt.Y)
                found = false;

            return found;
        }
        //-----------------------------------------------------------------------------|
        //  GetSurfaceBounds														   |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      void										                   |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
		public int GetSurfaceBounds(ref float Xmin, ref float Xmax, ref float Ymin, ref float Ymax)
		{
			// Returns 0 and fills the four values only when a surface exists with a non-empty
			// range on both axes. Otherwise it returns 1 and leaves the arguments as they were.
			if (surface != null)
			{
                if (surface.XMin < surface.XMax && surface.YMin < surface.YMax)
                {
                    Xmin = (float)surface.XMin;
                    Xmax = (float)surface.XMax;
                    Ymin = (float)surface.YMin;
                    Ymax = (float)surface.YMax;
                    return 0;
                }
			}
			return 1;
		}
        //-----------------------------------------------------------------------------|
        //  FrmSectionalView_SizeChanged										       |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:                                                                     |
        //  Output:                                                                    |
        //  Return:                                                                    |
        //  Description:                                                               |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        private void FrmSectionalView_SizeChanged(object sender, EventArgs e)
        {
            // Runs only once InitControl has created the surface and a project is open. The
            // surface is resized to the new form size and refitted. CreateElements then recomputes
            // the range from the plan view and rebuilds every element, since element vertices are
            // screen pixels and would be wrong at the new size.
            if (surface != null && Program.project != null)
            {
                surface_size.Width = this.Size.Width - SURFXMAR;
                surface_size.Height = this.Size.Height - SURFYMAR;

                surface.Resize(surface_posi, surface_size);

                float scalex, scaley;
                float deltax_m, deltay_m2;

                float xdist = Usup - Uinf;
                float ydist = Program.project.TR.z - Program.project.BL.z;

                scalex = surface.GetSurfaceSize().Width / xdist;
                scaley = surface.GetSurfaceSize().Height / ydist;

                // A zero or negative scale leaves the previous range and elements unchanged.
                if (scalex <= 0 || scaley <= 0)
                    return;

                if (scalex < scaley)
                {
                    // Extra width is split between both sides around the project's BL.x and TR.x,
                    // and extra height is added above TR.z.
                    deltax_m = ((surface.GetSurfaceSize().Width / scalex) - xdist) / 2;
                    deltay_m2 = ((surface.GetSurfaceSize().Height / scalex)) - ydist;

                    surface.XMin = Program.project.BL.x - deltax_m;
                    surface.XMax = Program.project.TR.x + deltax_m;
                    surface.YMin = Program.project.BL.z;
                    surface.YMax = Program.project.TR.z + deltay_m2;
                }
                else
                {
                    deltax_m = ((surface.GetSurfaceSize().Width / scaley) - xdist) / 2;
                    deltay_m2 = ((surface.GetSurfaceSize().Height / scaley)) - ydist;

                    surface.YMin = Program.project.BL.z;
                    surface.YMax = Program.project.TR.z + deltay_m2;

                    surface.XMin = Program.project.BL.x - deltax_m;
                    surface.XMax = Program.project.TR.x + deltax_m;
                }

                surface.SetXMetrics(XMETRICS);
                surface.SetYMetrics(YMETRICS);
                surface.SetZMetrics(ZMETRICS);

                CreateElements();
            }
        }
        //-----------------------------------------------------------------------------|
        //  FrmSectionalView_Paint												       |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      {sender}  System.Object		                                   |
        //              {e}       PaintEventArgs   (MSW)                               |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
        private void FrmSectionalView_Paint(object sender, PaintEventArgs e)
        {
            // The drawing order sets the layers: the legend, then the SPL grid without
            // anti-aliasing, then the scale and the elements with anti-aliasing. Elements are
            // drawn from last to first, so the audience lines added last lie underneath and the
            // markers added first lie on top.
            if (surface != null)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                surface.Legend(e.Graphics);

                e.Graphics.SmoothingMode = SmoothingMode.Default;

                surface.Plot(e.Graphics, 
                             data, NX, NY, true, 
                             Point.Empty, Point.Empty, Point.Empty);

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                surface.Scale(e.Graphics);
                
                if (elements != null)
                {
                    for (int i = elements.Count - 1; i >= 0; --i)
                        elements[i].Draw(e.Graphics);
                }
            }
        }
        //-----------------------------------------------------------------------------|
        //  FrmSectionalView_MouseMove
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:                                                                     |
        //  Output:                                                                    |
        //  Return:                                                                    |
        //  Description:                                                               |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        private void FrmSectionalView_MouseMove(object sender, MouseEventArgs e)
        {
            // Each move does two things: it shows U, Z and SPL under the cursor in the main form,
            // and it drives element dragging.
            if (elements != null)
            {
                Point delta;
                CLAPoint2D pnt = new CLAPoint2D(); 
                
                if (data != null && NX > 0 && NY > 0)
                {
                    float res;
                    pnt = ScreenToReal(new Point(e.X, e.Y));
                    
                    // The SPL grid is NX by NY points spanning the whole surface range, ends
                    // included. The column comes from U and the row from Z, counted down from the
                    // top. For example, with NX = 101 and a 20 m span starting at XMin, U = XMin +
                    // 5 m gives column 25.
                    int x = (int)(Math.Round(((pnt.x - surface.XMin) * (NX - 1)) / 
                                             (surface.XMax - surface.XMin)));
                    
                    // Rows count down from the top, so Z is flipped. With NY = 51 and a 10 m span,
                    // Z = YMin + 2 m gives round(2 · 50 / 10) = 10, so the row is 50 − 10 = 40. A
                    // point outside the grid clears the readout.
                    int y = NY - 1 -
                                (int)(Math.Round(((pnt.y - surface.YMin) * (NY - 1)) / 
                                                 (surface.YMax - surface.YMin)));

                    if (0 <= x && x < NX && 0 <= y && y < NY)
                    {
                        // The grid is stored column by column. For NY = 51, column 25 and row 40
                        // read data[25 · 51 + 40], which is data[1315].
                        res = data[x * NY + y];

                        // N2 gives two decimals, for example "U = 5.00, Z = 2.00, SPL = 93.40 dB".
                        Program.mainform.SetXYSPL("U = " + pnt.x.ToString("N2") + ", " +
                                                  "Z = " + pnt.y.ToString("N2") + ", " +
                                                  "SPL = " + res.ToString("N2") + " dB");
                    }
                    else
                        Program.mainform.SetXYSPL(String.Empty);
                }
                else
                    Program.mainform.SetXYSPL(String.Empty);

                delta = new Point(0, 0);
                if (elements.Count > 0)
                {
                    // One Graphics on the window handle serves this event, so elements can redraw
                    // themselves while moving; it is disposed at the end.
                    Graphics g = Graphics.FromHwnd(this.Handle);
                    // With nothing selected, the first element whose handler accepts the event
                    // becomes the selection. Earlier elements win, and those are the ones drawn on
                    // top.
                    if (sel_item_index == -1)
                    {
                        for (int i = 0; i < elements.Count; ++i)
                        {
                            if (elements[i].MouseEventHandler(g, e, ref delta) == true)
                            {
                                sel_item_index = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Point pnt_dx;
                        // A grabbed marker follows the cursor only along the raised area lines.
                        // MoveMarker snaps the cursor's world position, and the element moves by
                        // the pixel difference between that snapped point and its current first
                        // control point. The range check uses the current system's mark count,
                        // which the Enter handler sets to this view's reference system.
                        if (elements[sel_item_index].Group >= (int)GROUP_ID.MARKS_GROUP_ID && elements[sel_item_index].Group < ((int)GROUP_ID.MARKS_GROUP_ID + Program.GetCurrentSystem().marks.Count))
                        {
                            pnt_dx = new Point();
                            Point newpt;
                            newpt = new Point();

                            CLAPoint2D np = new CLAPoint2D();

                            Point tmppnt;
                            tmppnt = new Point();
                            tmppnt.X = e.X; /* punto dove sto movendo la freccia del marker */
                            tmppnt.Y = e.Y;

                            pnt_dx = elements[sel_item_index].GetControlPoint(0); /* pos. precedente del marker in coord screen */
                            np = MoveMarker(ppE, ScreenToReal(tmppnt), ScreenToReal(pnt_dx));  
                            newpt = RealToScreen(np);
                            newpt.X -= pnt_dx.X;
                            newpt.Y -= pnt_dx.Y;

                            elements[sel_item_index].Move(g, newpt);
                        }

                        // While the handler keeps the drag, every other element with the same
                        // Group moves by the delta it reports, so the frame, boxes and source
                        // lines travel as one.
                        if (elements[sel_item_index].MouseEventHandler(g, e, ref delta) == true)
                        {
                            for (int i = 0; i < elements.Count; ++i)
                            {
                                if (i != sel_item_index)
                                {
                                    if (elements[sel_item_index].Group == elements[i].Group)
                                    {
                                        elements[i].Move(g, delta);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the reference chain is released, the frame's first control
                            // point is read back as world U and Z and turned into a plan position.
                            // At tan 0, x = U and y is kept; at an infinite tan, y = U and x is
                            // kept; otherwise (U, V) is rotated by β. For 30°, U = 4 and V = 1
                            // give x = 4 · 0.866 − 0.5 ≈ 2.96 and y = 2 + 0.866 ≈ 2.87.
                            if (elements[sel_item_index].Group == (int)GROUP_ID.LINEARRAY_GROUP_ID)
                            {
                                pnt_dx = new Point();
                                pnt_dx = elements[indexFrame].GetControlPoint(0);

                                CLAPoint2D pnt2 = new CLAPoint2D();
                                pnt2 = ScreenToReal(pnt_dx);

                                float beta = (systems[0].rotation * (float)Math.PI) / 180.0f;
                                float tmpx, tmpy, tmpz;

                                if (Math.Tan(beta) == 0)
                                {
                                    tmpx = pnt2.x;
                                    tmpy = systems[0].position.y;
                                    tmpz = pnt2.y;
                                }
                                else if (Single.IsInfinity((float)Math.Tan(beta)))
                                {
                                    tmpx = systems[0].position.x;
                                    tmpy = pnt2.x;
                                    tmpz = pnt2.y;
                                }
                                else
                                {
                                    tmpx = pnt2.x * (float)Math.Cos(beta) - V * (float)Math.Sin(beta);
                                    tmpy = pnt2.x * (float)Math.Sin(beta) + V * (float)Math.Cos(beta);
                                    tmpz = pnt2.y;
                                }

                                Program.mainform.frmProperties.SetSystemPosition(tmpx, tmpy, tmpz);

                                Program.mainform.UpdateSystemDrawings();
                            }
                            else if (elements[sel_item_index].Group >= (int)GROUP_ID.MARKS_GROUP_ID && elements[sel_item_index].Group < ((int)GROUP_ID.MARKS_GROUP_ID + Program.GetCurrentSystem().marks.Count))
                            {
                                pnt_dx = new Point();
                                pnt_dx = elements[sel_item_index].GetControlPoint(0);

                                CLAPoint2D pnt2 = new CLAPoint2D();
                                pnt2 = ScreenToReal(pnt_dx);

                                // A released marker stores its snapped world position in the
                                // current system's marks, at the index encoded in its Group.
                                int mkIndex = elements[sel_item_index].Group - (int)GROUP_ID.MARKS_GROUP_ID;
                                Program.GetCurrentSystem().marks[mkIndex].SetPosition(pnt2.x, pnt2.y);
                            }

                            // Any release ends the selection, including for groups that write
                            // nothing back.
                            sel_item_index = -1;
                        }
                    }
                    g.Dispose();
                }
            }
        }
        //-----------------------------------------------------------------------------|
        //  LoadBKGImage														       |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      {path: string}  image path    		                           |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
		public void LoadBKGImage(string path)
		{
			// The path is kept in image_path and handed to the surface to load, then the form is
			// invalidated so the image shows.
			image_path = path;
			surface.SetBKGImage(path);
            Invalidate(true);
		}
        //-----------------------------------------------------------------------------|
        //  PlotData															       |
		//-----------------------------------------------------------------------------|
        //                                                                             |
		//  Input:      {d: float*}    data array                                      |
        //              {nx: int}      number of x points                              |
        //              {ny: int}      number of y points                              |
		//  Output:                                                                    |
        //  Return:																	   |
		//  Description:                                                               |
		//                                                                             |
		//-----------------------------------------------------------------------------|
		public void PlotData(float[] d, int nx, int ny)
        {
			// The data is copied into the form's own array, so the caller may reuse d. MouseMove
			// reads data[x · NY + y] for x below NX and y below NY. d must therefore hold the grid
			// column by column, with at least nx · ny values.
			NX	= nx;
			NY	= ny;
			Array.Clear(data, 0, data.Length);
            Array.Resize(ref data, d.Length);
			d.CopyTo(data, 0);

            Invalidate(true);
		}
        //-----------------------------------------------------------------------------|
        //  GetpData															       |
        //-----------------------------------------------------------------------------|
        //                                                                             |
        //  Input:      void                                                           |
        //  Output:                                                                    |
        //  Return:																	   |
        //  Description:                                                               |
        //                                                                             |
        //-----------------------------------------------------------------------------|
        public float[] GetpData()
        {
            // Returns the form's own array, not a copy; changes made to it show on the next paint
            // and in the MouseMove readout.
            return data;
        }

        /// <summary>
        /// Snaps a point onto the nearest of the given two-point lines. For a line from (2, 1.2) to
        /// (12, 2.2) and a new U of 7, the height is 0.1 · 5 + 1.2 = 1.7, giving (7, 1.7).
        /// </summary>
        private CLAPoint2D MoveMarker(List<CLAPoint2D[]> list_pp, CLAPoint2D new_pnt, CLAPoint2D old_pnt)
        {
            bool flag;
            float ycurr;
            CLAPoint2D pp = new CLAPoint2D();

            // The old position stays only when there is no line at all. A line that spans the new U
            // gives the new U and the line's height there; with none, the nearest end point is
            // taken below.
            pp.x = old_pnt.x;
            pp.y = old_pnt.y;

            float mindist = Single.MaxValue;
            flag = false;

            foreach (CLAPoint2D[] p in list_pp)
            {
                CLAPoint2D[] pd = p;                 

                if (new_pnt.x >= Math.Min(pd[0].x, pd[1].x) && new_pnt.x <= Math.Max(pd[0].x, pd[1].x))
                { 
                    // Linear interpolation between the 2 area edges
                    ycurr = (pd[1].y - pd[0].y) / (pd[1].x - pd[0].x) * (new_pnt.x - pd[0].x) + pd[0].y;
                    pp.x = new_pnt.x;

                    if (!flag)
                    {
						// The first candidate is always taken, and a later line replaces it only
						// if it lies closer to the cursor's y.
						mindist = Math.Abs(new_pnt.y - ycurr);
                        pp.y = ycurr;
                        flag = true;
                    }
                    else
                    {
                        if (Math.Abs(new_pnt.y - ycurr) < mindist)
                        {
                            mindist = Math.Abs(new_pnt.y - ycurr);
                            pp.y = ycurr;
                        }
                    }
                }
            }

            mindist = -1;  //Sono verticali, ed esterni a ppE,=> cerca distx minima
            if (!flag)
            {
                foreach (CLAPoint2D[] p in list_pp)
                {
                    CLAPoint2D[] pd = p;
                    if (mindist < 0.0f)
                    {
                        mindist = Math.Abs(new_pnt.x - pd[0].x);
                        pp.x = pd[0].x;
                        pp.y = pd[0].y;
                        if (Math.Abs(new_pnt.x - pd[1].x) < mindist)
                        {
                            mindist = Math.Abs(new_pnt.x - pd[1].x);
                            pp.x = pd[1].x;
                            pp.y = pd[1].y;
                        }
                    }
                    else
                    {
                        if (Math.Abs(new_pnt.x - pd[0].x) < mindist)
                        {
                            mindist = Math.Abs(new_pnt.x - pd[0].x);
                            pp.x = pd[0].x;
                            pp.y = pd[0].y;
                        }
                        if (Math.Abs(new_pnt.x - pd[1].x) < mindist)
                        {
                            mindist = Math.Abs(new_pnt.x - pd[1].x);
                            pp.x = pd[1].x;
                            pp.y = pd[1].y;
                        }
                    }
                }
            }

            return pp;
        }

        /// <summary>
        /// Entering the view makes its reference system the program's current one, which MouseMove
        /// relies on when it checks and updates markers.
        /// </summary>
        private void FrmSectionalView_Enter(object sender, EventArgs e)
        {
            //set current sys start //
            Program.SetCurrentSystem(systems[0]);
        }
	}
}
