/*
 * Shows a single curve in a docked window: PlotData turns an array of float samples into evenly
 * spaced points, and OnPaint draws them through a CGraph labelled "dB / m" in the area below a
 * 16-pixel strip that holds a status label. InitControl must run first, because it creates the
 * graph. Until then, painting and resizing skip the plot. UpdateGUI decides whether the plot may
 * be shown, based on whether a current system exists. PlotData and ClearData only replace the
 * shared point array and request a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using System.Security.Cryptography;
using System.Xml.Serialization;


namespace LiAr
{
    public partial class FrmSPLAudience : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        CGraph graph;
        Point graph_posi;
        Size graph_size;

        bool bGraphVisible;


        PointF[,] fdata;
        Color plotcolor;

        const int CTRLBARSIZE = 16;
        const int GRAPHXPOS = 0;
        const int GRAPHYPOS = 16;
        const int GRAPHXMAR = 0;
        const int GRAPHYMAR = 0;

        public FrmSPLAudience()
        {
            InitializeComponent();
            // Replaces the AutoScaleMode of None set in InitializeComponent with the program-wide
            // setting.
            AutoScaleMode = Program.SWScaleMode;
            bGraphVisible = false;
            lblSystemMessage.Visible = true;

            // Together these make OnPaint draw the whole plot itself into an off-screen buffer.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.MouseMove += new MouseEventHandler(FrmSPLAudience_MouseMove);
        }
        public void InitControl( float xmin, float xmax, float ymin, float ymax, int xmetrics, int ymetrics)
        {
            graph_posi = new Point(GRAPHXPOS, GRAPHYPOS);
            // The graph starts below the control bar at y = 16 and takes the height left under it.
            graph_size = new Size(Size.Width, Size.Height - GRAPHYPOS);
            graph = new CGraph(this, graph_posi, graph_size);

            graph.UM = "dB / m";
            graph.XMin = xmin;
            graph.XMax = xmax;
            graph.YMin = ymin;
            graph.YMax = ymax;
            graph.SetXMetrics(xmetrics);
            graph.SetYMetrics(ymetrics);

            // Starts in the same empty state that ClearData sets.
            fdata = new PointF[1, 1];
        }
        public void PlotData(float[] d, float xi, float xf, Color color) 
        {
            fdata = new PointF[1, d.Length];
            // Spreads the samples evenly from xi to xf. For example, 5 samples from 0 to 8 give a
            // step of 2 and x values 0, 2, 4, 6, 8. A one-sample array also leaves fdata with one
            // element, so it is drawn as "no valid data".
            float step = (xf - xi)/(d.Length - 1);
            for (int i = 0; i < d.Length; i++)
            {
                fdata[0, i].X = xi + i * step;
                fdata[0, i].Y = d[i];
            }
            plotcolor = color;
            Invalidate(true);
        }
        public void SetPlotDataColor(Color color)
        {
            plotcolor = color;
            Invalidate(true);
        }

        public void ClearData()
        {
            // Leaves a single-element placeholder so OnPaint shows "no valid data" in place of
            // the old curve.
            fdata = new PointF[1, 1];
            Invalidate(true);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Before InitControl there is no graph, so size changes are ignored. The graph is only
            // fitted to the window when it is created.
            if (graph != null)
            {
                graph_size.Width = Size.Width;
                graph_size.Height = Size.Height - GRAPHYPOS;
                graph.Resize(graph_posi, graph_size);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (graph != null && bGraphVisible)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // Length counts every element of the 2D array, so at least two points are needed
                // to draw a curve.
                if (fdata.Length > 1)
                {
                    lblSystemMessage.Visible = false;
                    graph.Scale(e.Graphics);
                    graph.Plot(e.Graphics, fdata, new Color[1] { plotcolor });
                }
                else
                {
                    lblSystemMessage.Visible = true;
                    lblSystemMessage.Text = "no valid data";
                }
            }
        }
        void FrmSPLAudience_MouseMove(object sender, MouseEventArgs e)
        {

        }
        public void UpdateGUI()
        {
            // Only visibility changes here. The plotted data stays in place for when a system is
            // selected again.
            if (Program.GetCurrentSystem() != null)
            {
                lblSystemMessage.Visible = false;
                bGraphVisible = true;
            }
            else
            {
                lblSystemMessage.Text = "no system selected";
                lblSystemMessage.Visible = true;
                bGraphVisible = false;
            }
            // Passing true also invalidates child controls, so the label is redrawn with its new
            // text.
            Invalidate(true);
        }

    }
}
