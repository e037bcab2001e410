/*
 * Draws a line chart with a gridded, labelled frame onto a Windows Forms control, using a fixed
 * pixel layout of margins and label bands around a plot rectangle. The constructor sets a default
 * range of -10 to 10 on both axes, and SetXMetrics and SetYMetrics turn the current range into
 * round tick values kept in xcapt and ycapt. Scale or ScaleWithCaption draws those ticks, labels
 * and gray grid lines. Plot maps data series into the same rectangle with the same linear mapping,
 * so the lines match the grid. Changing a range property does not recompute ticks, so the metrics
 * methods must run again before the next draw.
 */
using System;

using System.Drawing;

using System.Windows.Forms;



namespace LiAr
{
    public class CGraph
    {
        //	軸目盛
        private const int M_LEFT = 15;
        private const int M_RIGHT = 15;
        private const int M_TOP = 15;
        private const int M_BOTTOM = 15;
        /// <summary>
        /// Pixel bands reserved for tick labels: W_XSCALE is the height below the plot area,
        /// W_YSCALE the width to its left.
        /// </summary>
        private const int W_XSCALE = 50;
        private const int W_YSCALE = 50;
        /// <summary>
        /// Requested tick counts passed to the metrics methods; the number of ticks actually
        /// produced can differ, since it depends on where round values fall in the range.
        /// </summary>
        private const int N_XDIVDES = 5;
        private const int N_YDIVDES = 5;
        /// <summary>
        /// Tick mark lengths in pixels, drawn outward from the frame edge.
        /// </summary>
        private const int W_XTICK = 10;
        private const int W_YTICK = 10;

        //	メンバ変数
        private Control target;			//	ターゲット
        /// <summary>
        /// Top-left corner and size of the whole chart, including margins and label bands, in the
        /// target control's coordinates.
        /// </summary>
        private Point position;		//	左上隅
        private Size size;			//	サイズ
        private string um;				//	軸説明
        private double xmin;		//	横軸下限
        private double xmax;		//	横軸上限
        private double ymin;		//	縦軸下限
        private double ymax;		//	縦軸上限
        /// <summary>
        /// Tick values in data units, ascending; their lengths always equal nxdivdes and nydivdes
        /// after a metrics call.
        /// </summary>
        private double[] xcapt;		//	X軸目盛間隔
        private double[] ycapt;		//	y軸目盛間隔
        private int nxdivdes;		//	X軸目盛分割数
        private int nydivdes;		//	Y軸目盛分割数

        //	コンストラクタ
        public CGraph(Control tg, Point pt, Size sz)
        {
            target = tg;
            position = pt;
            size = sz;
            xmin = -10.0;
            xmax = +10.0;
            ymin = -10.0;
            ymax = +10.0;
            xcapt = new double[N_XDIVDES];
            ycapt = new double[N_YDIVDES];
            // The range fields and both arrays must already be set here, because the metrics
            // methods read the range and the arrays' Length.
            SetXMetrics(N_XDIVDES);
            SetYMetrics(N_YDIVDES);
            um = string.Empty;
        }

        //	デストラクタ
        ~CGraph()
        {
        }

        //	プロパティ
        //	最小値
        public double XMin
        {
            get
            {
                return xmin;
            }
            // Only stores the value; xcapt keeps the ticks of the old range until SetXMetrics is
            // called again.
            set
            {
                xmin = value;
            }
        }
        //	最大値
        public double XMax
        {
            get
            {
                return xmax;
            }
            set
            {
                xmax = value;
            }
        }
        //	最小値
        public double YMin
        {
            get
            {
                return ymin;
            }
            set
            {
                ymin = value;
            }
        }
        //	最大値
        public double YMax
        {
            get
            {
                return ymax;
            }
            set
            {
                ymax = value;
            }
        }
        //	軸説明
        public string UM
        {
            get
            {
                return um;
            }
            set
            {
                um = value;
            }
        }

        //	グラフ領域の取得
        //	グラフの左上座標
        public Point GetGraphPosition()
        {
            // Skips the left margin and the Y label band; for a chart at (0,0) this is (65,15).
            return new Point
            {
                X = position.X + M_LEFT + W_YSCALE,
                Y = position.Y + M_TOP
            };
        }
        //	グラフのサイズ
        public Size GetGraphSize()
        {
            // For a 400x300 chart this is 400-15-50-15 = 320 wide and 300-15-50-15 = 220 high.
            return new Size
            {
                Width = size.Width - M_LEFT - W_YSCALE - M_RIGHT,
                Height = size.Height - M_TOP - W_XSCALE - M_BOTTOM
            };
        }
        //	スケールの描画
        public void Scale(Graphics g)
        {
            Rectangle rect = new Rectangle();
            Color cGray = Color.LightGray;
            Pen pBlack = new Pen(Color.Black);
            Pen pGray = new Pen(cGray);
            Brush brBlack = new SolidBrush(Color.Black);

            SizeF size = new SizeF();
            size = g.MeasureString(um, target.Font);

            // The frame starts one pixel up and left of GetGraphPosition and is one pixel larger,
            // so its right and bottom edges match the plot area's.
            rect.X = position.X + M_LEFT + W_YSCALE - 1;
            rect.Y = position.Y + M_TOP - 1;
            rect.Width = this.size.Width - M_LEFT - W_YSCALE - M_RIGHT + 1;
            rect.Height = this.size.Height - M_TOP - W_XSCALE - M_BOTTOM + 1;
            // The axis caption goes below the X labels, shifted left by roughly its length in font
            // points.
            g.DrawString(um, target.Font, brBlack, rect.Left - target.Font.SizeInPoints * um.Length, rect.Bottom + target.Font.SizeInPoints * 2);

            //	横軸

            int y1, y2, x;
            double dx;
            int i;

            double w1 = rect.Right - rect.Left;
            dx = xmax - xmin;

            y1 = rect.Bottom;
            y2 = rect.Bottom + W_XTICK;
            for (i = 0; i < xcapt.Length; i++)
            {
                // Linear map from data to pixels: with a 200-pixel-wide frame and range -10..10,
                // tick 5 lands at left + 200/20*15 = left+150.
                x = rect.Left + Convert.ToInt32(Math.Round(w1 / dx * (xcapt[i] - xmin)));
                g.DrawLine(pBlack, x, y1, x, y2);
                size = g.MeasureString(xcapt[i].ToString(), target.Font);
                // Label is centred on the tick and starts one font size below the tick's end.
                g.DrawString(xcapt[i].ToString(), target.Font, brBlack, x - size.Width / 2, y2 + target.Font.SizeInPoints);

                //	座標軸の描画
                g.DrawLine(pGray, x, rect.Top, x, rect.Bottom);
            }
            //	縦軸
            int x1, x2, y;
            double dy;
            double h1;

            h1 = rect.Bottom - rect.Top;
            dy = ymax - ymin;

            x1 = rect.Left - W_YTICK;
            x2 = rect.Left;
            for (i = 0; i < ycapt.Length; i++)
            {
                // Subtracted from the bottom because screen Y grows downward while data Y grows
                // upward.
                y = rect.Bottom - Convert.ToInt32(Math.Round(h1 / dy * (ycapt[i] - ymin)));
                g.DrawLine(pBlack, x1, y, x2, y);
                size = g.MeasureString(ycapt[i].ToString(), target.Font);
                // Label is right-aligned one font size left of the tick and centred vertically on
                // it.
                g.DrawString(ycapt[i].ToString(), target.Font, brBlack, x1 - target.Font.SizeInPoints - size.Width, y - size.Height / 2);

                //	座標軸の描画
                g.DrawLine(pGray, rect.Left, y, rect.Right, y);
            }
            // The frame is drawn last so the gray grid lines don't overwrite its border.
            g.DrawRectangle(pBlack, rect);
            pGray.Dispose();
            pBlack.Dispose();
            brBlack.Dispose();
        }
        //	スケールの描画
        public void ScaleWithCaption(Graphics g, string[] captX)
        {
            Rectangle rect = new Rectangle();
            Color cGray = Color.LightGray;
            Pen pBlack = new Pen(Color.Black);
            Pen pGray = new Pen(cGray);
            Brush brBlack = new SolidBrush(Color.Black);

            SizeF size = new SizeF();
            size = g.MeasureString(um, target.Font);

            rect.X = position.X + M_LEFT + W_YSCALE - 1;
            rect.Y = position.Y + M_TOP - 1;
            rect.Width = this.size.Width - M_LEFT - W_YSCALE - M_RIGHT + 1;
            rect.Height = this.size.Height - M_TOP - W_XSCALE - M_BOTTOM + 1;
            g.DrawString(um, target.Font, brBlack, rect.Left - target.Font.SizeInPoints * um.Length, rect.Bottom + target.Font.SizeInPoints * 2);

            //	横軸

            int y1, y2, x;
            double dx;
            int i;

            double w1 = rect.Right - rect.Left;
            dx = xmax - xmin;

            y1 = rect.Bottom;
            y2 = rect.Bottom + W_XTICK;

            // Tick positions still come from xcapt and only the text comes from captX, so extra
            // captions are ignored and ticks past the last caption get no tick, label or grid
            // line.
            for (i = 0; i < Math.Min(captX.GetLength(0), xcapt.Length); i++)
            {
                x = rect.Left + Convert.ToInt32(Math.Round(w1 / dx * (xcapt[i] - xmin)));
                g.DrawLine(pBlack, x, y1, x, y2);
                size = g.MeasureString(captX[i], target.Font);
                g.DrawString(captX[i], target.Font, brBlack, x - size.Width / 2, y2 + target.Font.SizeInPoints);

                //	座標軸の描画
                g.DrawLine(pGray, x, rect.Top, x, rect.Bottom);
            }
            //	縦軸
            int x1, x2, y;
            double dy;
            double h1;

            h1 = rect.Bottom - rect.Top;
            dy = ymax - ymin;

            x1 = rect.Left - W_YTICK;
            x2 = rect.Left;
            for (i = 0; i < ycapt.Length; i++)
            {
                y = rect.Bottom - Convert.ToInt32(Math.Round(h1 / dy * (ycapt[i] - ymin)));
                g.DrawLine(pBlack, x1, y, x2, y);
                size = g.MeasureString(ycapt[i].ToString(), target.Font);
                g.DrawString(ycapt[i].ToString(), target.Font, brBlack, x1 - target.Font.SizeInPoints - size.Width, y - size.Height / 2);

                //	座標軸の描画
                g.DrawLine(pGray, rect.Left, y, rect.Right, y);
            }
            g.DrawRectangle(pBlack, rect);
            pGray.Dispose();
            pBlack.Dispose();
            brBlack.Dispose();
        }

        //	プロットの描画
        public void Plot(Graphics g, PointF[,] dt, Color[] c)
        {
            Pen pen;
            int IDX;

            Rectangle rect = new Rectangle();

            rect.X = position.X + M_LEFT + W_YSCALE - 1;
            rect.Y = position.Y + M_TOP - 1;
            rect.Width = size.Width - M_LEFT - W_YSCALE - M_RIGHT + 1;
            rect.Height = size.Height - M_TOP - W_XSCALE - M_BOTTOM + 1;

            if (dt != null)
            {
                // Pixels per data unit on each axis, as Scale places its ticks.
                double dx = (rect.Right - rect.Left) / (xmax - xmin);
                // Unlike Scale, dx and dy here are pixels per unit rather than data ranges.
                double dy = (rect.Bottom - rect.Top) / (ymax - ymin);

                Point s = new Point();
                Point e = new Point();
                pen = new Pen(Color.Black, 1.0f);
                // Each first-dimension row of dt is one series, drawn as a polyline through its
                // points in column order; a row with one column draws nothing.
                for (IDX = 0; IDX < dt.GetLength(0); IDX++)
                {
                    // With colours given, c needs an entry for every series; with null, every
                    // series stays black.
                    if (c != null) pen.Color = c[IDX];
                    s.X = rect.Left + Convert.ToInt32(Math.Round((dt[IDX, 0].X - xmin) * dx));
                    s.Y = rect.Bottom - Convert.ToInt32(Math.Round((dt[IDX, 0].Y - ymin) * dy));
                    for (int i = 1; i < dt.GetLength(1); i++)
                    {
                        e.X = rect.Left + Convert.ToInt32(Math.Round((dt[IDX, i].X - xmin) * dx));
                        e.Y = rect.Bottom - Convert.ToInt32(Math.Round((dt[IDX, i].Y - ymin) * dy));

                        //	プロット描画
                        g.DrawLine(pen, s, e);
                        // The end point becomes the next segment's start, joining segments into
                        // one continuous line.
                        s.X = e.X;
                        s.Y = e.Y;
                    }
                }
                pen.Dispose();
            }
        }
        //	再配置
        public void Resize(Point pt, Size sz)
        {
            // Only the layout changes; tick values are in data units and remain valid, and
            // Invalidate makes the control repaint at the new size.
            position.X = pt.X;
            position.Y = pt.Y;

            size.Width = sz.Width;
            size.Height = sz.Height;

            target.Invalidate();
        }
        //	X目盛間隔
        public int SetXMetrics(int nx)
        {
            int IMIN;
            int IMAX;
            int I;

            // Step is a power of ten one decade below the range, widened so about nx ticks fit:
            // range 20 with nx 5 gives l=0, r=1, n=20, w=ceil(20/4)=5, step 5.
            double l = Math.Floor(Math.Log10(xmax - xmin) - 1);
            double r = Math.Pow(10, l);
            double n = Math.Floor((xmax - xmin) / r);
            double w = Math.Ceiling(n / (nx - 1));
            r *= w;
            // Ticks are the multiples of the step inside the range: -10/5 rounds up to -2 and 10/5
            // down to 2, giving five ticks -10, -5, 0, 5, 10.
            IMIN = Convert.ToInt32(Math.Ceiling(xmin / r));
            IMAX = Convert.ToInt32(Math.Floor(xmax / r));
            nxdivdes = IMAX - IMIN + 1;
            // Scale and ScaleWithCaption loop over xcapt.Length, so the array must always match
            // the tick count.
            if (xcapt.Length != nxdivdes) Array.Resize(ref xcapt, nxdivdes);
            for (I = 0; I < nxdivdes; I++)
            {
                // Values are rebuilt from integer multiples of the step, so every tick is a
                // multiple of it and zero is one whenever the range spans it.
                xcapt[I] = (I + IMIN) * r;
            }
            return nxdivdes;
        }
        //	Y目盛間隔
        public int SetYMetrics(int ny)
        {
            int IMIN;
            int IMAX;
            int I;

            // Same derivation as SetXMetrics, applied to the Y range and ycapt.
            double l = Math.Floor(Math.Log10(ymax - ymin) - 1);
            double r = Math.Pow(10, l);
            double n = Math.Floor((ymax - ymin) / r);
            double w = Math.Ceiling(n / (ny - 1));
            r *= w;
            IMIN = Convert.ToInt32(Math.Ceiling(ymin / r));
            IMAX = Convert.ToInt32(Math.Floor(ymax / r));
            nydivdes = IMAX - IMIN + 1;
            if (ycapt.Length != nydivdes) Array.Resize(ref ycapt, nydivdes);
            for (I = 0; I < nydivdes; I++)
            {
                ycapt[I] = (I + IMIN) * r;
            }
            return nydivdes;
        }
    }
}
