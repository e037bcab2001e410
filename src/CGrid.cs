/*
 * Draws a labelled chart frame onto a WinForms control: a bordered plot rectangle with light gray
 * grid lines, tick marks and numeric labels along the bottom and left edges, plus a unit caption.
 * The constructor and Resize store the outer rectangle, and fixed margins and label strips are
 * subtracted from it to give the plot area reported by GetGridPosition and GetGridSize.
 * SetXMetrics and SetYMetrics turn the current value ranges into rounded tick values stored in
 * xcapt and ycapt. Scale only reads those arrays, so after XMin, XMax, YMin or YMax change, the
 * matching metrics call must run before the next Scale for the ticks to follow the new range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LiAr{
    public class CGrid{
        private const int M_LEFT = 15;
        private const int M_RIGHT = 15;
        private const int M_TOP = 15;
        private const int M_BOTTOM = 15;
        /// <summary>
        /// W_XSCALE is the strip kept left of the plot for Y labels, and W_YSCALE is the strip
        /// below it for X labels; both are subtracted from the outer size together with the
        /// margins.
        /// </summary>
        private const int W_XSCALE = 50;
        private const int W_YSCALE = 50;
        private const int N_XDIVDES = 5;
        private const int N_YDIVDES = 5;
        /// <summary>
        /// W_XTICK is the length of the horizontal ticks on the Y axis, and W_YTICK is the length
        /// of the vertical ticks on the X axis.
        /// </summary>
        private const int W_XTICK = 10;
        private const int W_YTICK = 10;

        private Control target;
        private Point position;
        private Size size;

        private string um;

        private double xmin;
        private double xmax;
        private double ymin;
        private double ymax;
        /// <summary>
        /// Tick values in data units, filled by SetXMetrics and SetYMetrics; after a successful
        /// call their lengths equal nxdivdes and nydivdes.
        /// </summary>
        private double[] xcapt;
        private double[] ycapt;
        private int nxdivdes;
        private int nydivdes;

        public CGrid(Control tg, Point pt, Size sz) {
            this.target = tg;
            this.position = pt;
            this.size = sz;
            this.xmin = -10.0;
            this.xmax = 10.0;
            this.ymin = -10.0;
            this.ymax = 10.0;
            this.nxdivdes = N_XDIVDES;
            this.nydivdes = N_YDIVDES;
            // The arrays must exist before the metric calls, which read their Length and resize
            // them only when it differs from the new tick count.
            this.xcapt = new double[nxdivdes];
            this.ycapt = new double[nydivdes];
            this.SetXMetrics(nxdivdes);
            this.SetYMetrics(nydivdes);
            this.um = string.Empty;
        }
        ~CGrid() {
        }
        /// <summary>
        /// Xの最小値を取得、設定する
        /// </summary>
        public double XMin {
            get {
                return this.xmin;
            }
            set {
                this.xmin = value;
            }
        }
        /// <summary>
        /// Xの最大値を取得、設定する
        /// </summary>
        public double XMax {
            get {
                return this.xmax;
            }
            set {
                this.xmax = value;
            }
        }
        /// <summary>
        /// Yの最小値を取得、設定する
        /// </summary>
        public double YMin {
            get {
                return this.ymin;
            }
            set {
                this.ymin = value;
            }
        }
        /// <summary>
        /// Yの最大値を取得、設定する
        /// </summary>
        public double YMax {
            get {
                return this.ymax;
            }
            set {
                this.ymax = value;
            }
        }
        /// <summary>
        /// 単位を取得、設定する
        /// </summary>
        public string UM {
            get {
                return this.um;
            }
            set {
                this.um = value;
            }
        }
        /// <summary>
        /// グラフの位置
        /// </summary>
        /// <returns></returns>
        public Point GetGridPosition() {
            // Plot area origin, just inside the left label strip and the top margin; for a
            // position of (0,0) this is (65,15).
            return new Point() { X = this.position.X + M_LEFT + W_XSCALE, Y = this.position.Y + M_TOP };
        }
        /// <summary>
        /// グラフのサイズ
        /// </summary>
        /// <returns></returns>
        public Size GetGridSize() {
            // For an outer size of 400×300 the plot area is 320×220.
            return new Size() { Width = this.size.Width - M_LEFT - M_RIGHT - W_XSCALE, Height = this.size.Height - M_TOP - M_BOTTOM - W_YSCALE};
        }
        /// <summary>
        /// グラフにメモリ目盛を描く
        /// </summary>
        /// <param name="g"></param>
        public void Scale(Graphics g) {
            Rectangle rcDrawArea;
            rcDrawArea = new Rectangle();
            // The frame starts one pixel left of and above the plot area and is one pixel larger,
            // so the border drawn by DrawRectangle sits just outside the area from GetGridPosition
            // and GetGridSize on every side.
            rcDrawArea.X = this.position.X + M_LEFT + W_XSCALE - 1;
            rcDrawArea.Y = this.position.Y + M_TOP - 1;
            rcDrawArea.Width = this.size.Width - M_LEFT - M_RIGHT - W_XSCALE + 1;
            rcDrawArea.Height = this.size.Height - M_TOP - M_BOTTOM - W_YSCALE + 1;

            Pen p1 = new Pen(Color.Black);
            Pen p2 = new Pen(Color.LightGray);
            Brush b1 = new SolidBrush(Color.Black);
            SizeF size = new SizeF();

            size = g.MeasureString(um, this.target.Font);
            // The caption's width is estimated as one point size per character, which places it
            // left of the frame's bottom-left corner, in the Y label column.
            g.DrawString(um, this.target.Font, b1,
                rcDrawArea.Left - this.target.Font.SizeInPoints * um.Length,
                rcDrawArea.Bottom + this.target.Font.SizeInPoints * 2);
            
            int bot = rcDrawArea.Bottom;
            int tickbot = rcDrawArea.Bottom + W_YTICK;

            double len_x = rcDrawArea.Right - rcDrawArea.Left;
            double len_val = this.xmax - this.xmin;
            for (int i = 0; i < this.xcapt.Length; i++) {
                // Linear map from value to pixel: for an outer size of 400×300 at (0,0), Left is
                // 64 and the width is 321, so with range -10..10 the tick at 5 lands at 64 +
                // round(321/20 × 15) = 64 + 241 = 305.
                int x = rcDrawArea.Left + Convert.ToInt32(Math.Round(len_x / len_val * (this.xcapt[i] - this.xmin)));
                g.DrawLine(p1, x, bot, x, tickbot);
                size = g.MeasureString(this.xcapt[i].ToString(), this.target.Font);
                g.DrawString(this.xcapt[i].ToString(), this.target.Font, b1, x - size.Width / 2, tickbot + this.target.Font.SizeInPoints);
                // Each gray grid line spans the full frame height at its tick.
                g.DrawLine(p2, x, rcDrawArea.Top, x, rcDrawArea.Bottom);
            }
            double len_y = rcDrawArea.Bottom - rcDrawArea.Top;
            len_val = this.ymax - this.ymin;
            int startx = rcDrawArea.Left - W_XTICK;
            int endx = rcDrawArea.Left;
            for (int i = 0; i < this.ycapt.Length; i++) {
                // Y is measured up from Bottom, so larger values sit higher and ymin maps to
                // Bottom itself.
                int y = rcDrawArea.Bottom - Convert.ToInt32(Math.Round(len_y / len_val * (this.ycapt[i] - this.ymin)));
                g.DrawLine(p1, startx, y, endx, y);
                size = g.MeasureString(this.ycapt[i].ToString(), this.target.Font);
                // Each label is right-aligned one font point size left of its tick and centred
                // vertically on it.
                g.DrawString(this.ycapt[i].ToString(), this.target.Font, b1, startx - this.target.Font.SizeInPoints - size.Width, y - size.Height / 2);
                g.DrawLine(p2, rcDrawArea.Left, y, rcDrawArea.Right, y);
            }
            // The border is drawn after the gray grid lines so it stays black where they meet the
            // edges.
            g.DrawRectangle(p1, rcDrawArea);
            p2.Dispose();
            p1.Dispose();
            b1.Dispose();
        }
        /// <summary>
        /// グラフの大きさを変える
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="sz"></param>
        public void Resize(Point pt, Size sz) {
            this.position.X = pt.X;
            this.position.Y = pt.Y;
            this.size.Width = sz.Width;
            this.size.Height = sz.Height;
            // Invalidate only asks the control to repaint, so the new geometry shows when the next
            // paint draws the grid again; tick values are not recomputed here.
            this.target.Invalidate();
        }
        /// <summary>
        /// Xの目盛の値を計算
        /// </summary>
        /// <param name="nx">目盛の個数</param>
        /// <returns></returns>
        public int SetXMetrics(int nx) {
            // When xmax is not above xmin the method returns 0 and leaves xcapt and nxdivdes
            // unchanged.
            if (this.xmax > this.xmin) {
                int j, s, e;
                // For a range of 20, floor(log10(20) - 1) = 0, so the base step is 1. count =
                // 20 and factor = ceil(20/4) = 5, giving a step of 5. Then s = -2 and e = 2, so
                // the ticks are -10 to 10 in steps of 5.
                double exponent = Math.Floor(Math.Log10(this.xmax - this.xmin) - 1);
                double step = Math.Pow(10, exponent);
                double count = Math.Floor((this.xmax - this.xmin) / step);
                double factor = Math.Ceiling(count / (nx - 1));
                step = step * factor;
                // s and e pick the first and last multiples of step inside [xmin, xmax], so every
                // tick lies within the range and each label is a whole multiple of step.
                s = Convert.ToInt32(Math.Ceiling(this.xmin / step));
                e = Convert.ToInt32(Math.Floor(this.xmax / step));
                // The tick count comes from the range and the rounded step, not directly from nx,
                // so it can differ from the requested count.
                this.nxdivdes = e - s + 1;
                if (this.xcapt.Length != this.nxdivdes) {
                    Array.Resize<double>(ref this.xcapt, this.nxdivdes);
                }
                for (j = 0; j < this.nxdivdes; j++) {
                    this.xcapt[j] = (j + s) * step;
                }
                return this.nxdivdes;
            }
            return 0;
        }
        /// <summary>
        /// Yの目盛の値を計算
        /// </summary>
        /// <param name="ny">目盛の個数</param>
        /// <returns></returns>
        public int SetYMetrics(int ny) {
            // Same procedure as SetXMetrics applied to the Y range; it returns 0 and keeps ycapt
            // when ymax is not above ymin.
            if (this.ymax > this.ymin) {
                int j, s, e;
                double exponent = Math.Floor(Math.Log10(this.ymax - this.ymin) - 1);
                double step = Math.Pow(10, exponent);
                double count = Math.Floor((this.ymax - this.ymin) / step);
                // Example: a range of 0..35 with ny 5 gives a base step of 1, a count of 35 and a
                // factor of ceil(35/4) = 9, so step is 9, s = 0 and e = 3, giving four ticks 0, 9,
                // 18 and 27 instead of five.
                double factor = Math.Ceiling(count / (ny - 1));
                step = step * factor;
                s = Convert.ToInt32(Math.Ceiling(this.ymin / step));
                e = Convert.ToInt32(Math.Floor(this.ymax / step));
                this.nydivdes = e - s + 1;
                if (this.ycapt.Length != this.nydivdes) {
                    Array.Resize<double>(ref this.ycapt, this.nydivdes);
                }
                for (j = 0; j < this.nydivdes; j++) {
                    this.ycapt[j] = (j + s) * step;
                }
                return this.nydivdes;
            }
            return 0;
        }
    }
}
