/*
 * Hosts a dockable frequency-response chart that plots three curves over ten labelled octave bands
 * using a CGraph drawn in OnPaint. InitControl must run first: it creates the graph and the fixed
 * 3 by 11 data buffer. PlotData, SetPlotDataColor and ClearData then fill that buffer or the
 * colour array and ask for a repaint. UpdateGUI decides whether the graph may be drawn at all,
 * based on the main form's view. Painting draws the curves only when the graph exists, is visible
 * and at least one colour is set; otherwise it shows a message label instead.
 */
#region USING DIRECTIVES

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace LiAr
{
    public partial class FrmFreqResp : DockContent
    {
        private const int CTRLBARSIZE = 16;
        private const int GRAPHXPOS = 0;
        /// <summary>
        /// The graph starts 16 pixels down, leaving a strip at the top for lblSystemMessage, which
        /// sits at y = 3 and is 15 pixels high.
        /// </summary>
        private const int GRAPHYPOS = GRAPHXPOS + CTRLBARSIZE;
        private const int GRAPHXMAR = 0;
        private const int GRAPHYMAR = 0;

        private CGraph graph;
        private Point graph_posi;
        private Size graph_size;

        /// <summary>
        /// Set only by UpdateGUI; while false, OnPaint draws nothing and the label stays as last
        /// set.
        /// </summary>
        bool bGraphVisible;

        /// <summary>
        /// Axis captions passed to ScaleWithCaption, one per octave band.
        /// </summary>
        private string[] captX = new string[] {
            "31.5" 
			,"63" 
			,"125" 
			,"250" 
			,"500" 
			,"1k" 
			,"2k" 
			,"4k" 
			,"8k" 
			,"16k" 
		};

        /// <summary>
        /// Indexed [curve, band]; X holds the band index rather than a frequency.
        /// </summary>
        private PointF[,] fdata;
        /// <summary>
        /// An empty array is the "no data" marker tested in OnPaint.
        /// </summary>
        private Color[] plotcolor;

        #region MAIN

        public FrmFreqResp()
        {
            InitializeComponent();
            AutoScaleMode = Program.SWScaleMode; // AutoScaleMode.None

            bGraphVisible = false;
            lblSystemMessage.Visible = true;

            // These three styles together make all painting happen in OnPaint on a double buffer,
            // which avoids flicker on repaint.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // EVENT HANDLER
            this.MouseMove += new MouseEventHandler(FrmFreqResp_MouseMove);
        }

        public void InitControl(float xmin, float xmax, float ymin, float ymax, int xmetrics, int ymetrics)
        {
            graph_posi = new Point(GRAPHXPOS, GRAPHYPOS);
            // The graph takes the full form size, so it spans past the 16-pixel top offset.
            graph_size = new Size(Size.Width, Size.Height);
            graph = new CGraph(this, graph_posi, graph_size);

            // setta i parametri...
            graph.UM = "dB / f";
            graph.XMin = xmin;
            graph.XMax = xmax;
            graph.YMin = ymin;
            graph.YMax = ymax;
            graph.SetXMetrics(xmetrics);
            graph.SetYMetrics(ymetrics);

            // prepara data struct
            fdata = new PointF[3, 11];
            plotcolor = new Color[0];
        }

        #endregion MAIN

        #region PUBLIC METHODS

        /// <summary>
        /// Expects d to have three rows of at most 11 columns, and color to hold at least three
        /// entries; the column count is taken as d.Length / 3. For example, a 3 by 10 array gives j
        /// = 0..9, and each point is (j, d[i, j]).
        /// </summary>
        public void PlotData(float[,] d, Color[] color)
        {
            Array.Clear(fdata, 0, fdata.Length);
            Array.Clear(plotcolor, 0, plotcolor.Length);
            Array.Resize(ref plotcolor, color.Length);

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < d.Length / 3; j++)
                {
                    fdata[i, j].X = j;
                    fdata[i, j].Y = d[i, j];
                }
                plotcolor[i] = color[i];
            }
            // Passing true also invalidates child controls such as the label.
            this.Invalidate(true);
        }

        public void SetPlotDataColor(Color[] color)
        {
            // A copy is stored, so PlotData, which clears plotcolor, never clears the caller's
            // array.
            plotcolor = (Color[])color.Clone();
            this.Invalidate(true);
        }

        /// <summary>
        /// The view is repainted, finds no colours and shows "no valid data".
        /// </summary>
        public void ClearData()
        {
            plotcolor = new Color[0];
            Array.Clear(fdata, 0, fdata.Length);
            this.Invalidate(true);
        }
        #endregion PUBLIC METHODS

        #region EVENT HANDLER

        #region FORM HANDLERS

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A resize can arrive before InitControl has created the graph.
            if (graph != null)
            {
                graph_size.Width = Size.Width;
                graph_size.Height = Size.Height;
                graph.Resize(graph_posi, graph_size);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (graph != null && bGraphVisible)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // An empty colour array, as set by InitControl or ClearData, means there is
                // nothing to plot.
                if (plotcolor.Length > 0 ) 
                {
                    lblSystemMessage.Visible = false;
                    graph.ScaleWithCaption(e.Graphics, captX);
                    graph.Plot(e.Graphics, fdata, plotcolor);
                }
                else 
                {
                    lblSystemMessage.Visible = true;
                    lblSystemMessage.Text = "no valid data";
                }
            }
        }

        #endregion FORM EVENT HANDLER

        #region INPUT HANDLERS

        private void FrmFreqResp_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion INPUT HANDLERS

        #endregion EVENT HANDLER

        #region DISPLAY METHODS

        public void UpdateGUI()
        {
            // A result of 0 hides the graph and restores the default message; any other value
            // enables drawing.
            if (Program.mainform.FrmView() == 0)
            {
                lblSystemMessage.Text = "no SECTIONAL view selected";
                lblSystemMessage.Visible = true;
                bGraphVisible = false;
            }
            else
            {
                lblSystemMessage.Visible = false;
                bGraphVisible = true;
            }
            this.Invalidate(true);
        }
        #endregion DISPLAY METHODS
    }
}
