/*
 * Draws a colour-mapped plot of gridded values onto a Windows Forms control, with axis ticks and
 * gridlines, a vertical colour legend with z ticks, and an optional background image. The instance
 * holds the layout (position and size), the x, y and z ranges, the colour map and the tick values.
 * Plot, PlanPlot, Scale and Legend all derive the same plot rectangle from position and size, so
 * they line up when drawn on one Graphics. The range properties only store values, so SetXMetrics,
 * SetYMetrics and SetZMetrics must be called after a range changes to rebuild the tick arrays that
 * Scale and Legend draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Each drawing method draws on the caller's Graphics and disposes only the pens and brushes it
    /// creates itself.
    /// </summary>
    public class CSurface
    {
        // Margin sizes for saving legend and scale
        private const int M_LEFT = 5;
        private const int M_RIGHT = 5;
        private const int M_TOP = 5;
        private const int M_BOTTOM = 5;
        /// <summary>
        /// W_XSCALE is used both as the width left of the cell area, for y labels, and as the
        /// height below it, for x labels.
        /// </summary>
        private const int W_XSCALE = 50;
        private const int W_YSCALE = 50;
        private const int W_LEGEND = 100;
        /// <summary>
        /// The legend bar is W_LEGENDBAR wide and sits at the right edge of the given size.
        /// </summary>
        private const int W_LEGENDBAR = 20;
        /// <summary>
        /// These are the requested tick counts passed in by the constructor; the metrics methods
        /// may produce a different count.
        /// </summary>
        private const int N_XDIVDES = 5;
        private const int N_YDIVDES = 5;
        private const int N_ZDIVDES = 10;
        //Ticks length
        private const int W_XTICK = 10;
        private const int W_YTICK = 10;
        private const int W_ZTICK = 10;
        /// <summary>
        /// ALPHAIMAGE is both the alpha applied over a background image and the width subtracted
        /// from size.Width to get the cell area.
        /// </summary>
        private const int ALPHAIMAGE = 160; // Value for image transparency

        /// <summary>
        /// Supplies the font for every label, owns the error message boxes, and is invalidated by
        /// Resize.
        /// </summary>
        private Control target;
        /// <summary>
        /// Owned by this instance: SetBKGImage disposes an image when replacing or clearing it.
        /// </summary>
        private Image image;
        /// <summary>
        /// Reusable buffer holding the three destination corners passed to DrawImage.
        /// </summary>
        private Point[] irect;
        // Position and size
        private Point position;
        /// <summary>
        /// Outer bounds of the whole drawing, including margins, axis labels and legend.
        /// </summary>
        private Size size;
        // Plotting colors
        private CColorMap colormap;

        // Min and max values for plots
        private double zmin;
        /// <summary>
        /// Colours are clamped to zmin..zmax, and the metrics methods compute ticks from these
        /// ranges.
        /// </summary>
        private double zmax;
        private double xmin;
        private double xmax;
        private double ymin;
        private double ymax;

        // Units of measure
        private string um;
        /// <summary>
        /// Unit labels drawn under the x axis (um) and under the legend bar (umz).
        /// </summary>
        private string umz;

        /// <summary>
        /// Tick values, sized and filled by the metrics methods.
        /// </summary>
        private double[] xcapt;
        private double[] ycapt;
        private double[] zcapt;

        /// <summary>
        /// Tick counts from the latest metrics call.
        /// </summary>
        private int nxdivdes;
        private int nydivdes;
        private int nzdivdes;

        public CSurface(Control tg, Point pt, Size sz)
        {
            // Seven base colours for the map, running from purple through blue, green and yellow
            // to red.
            Color[] c = new Color[7] { Color.FromArgb(0x7f, 0x00, 0x7f), Color.FromArgb(0x00, 0x00, 0xff),
                                       Color.FromArgb(0x00, 0x7f, 0xff), Color.FromArgb(0x00, 0xff, 0x00),
                                       Color.FromArgb(0xff, 0xff, 0x00), Color.FromArgb(0xff, 0x7f, 0x00),
                                       Color.FromArgb(0xff, 0x00, 0x00)
            };
            colormap = new CColorMap(c, 256);
            // Full-opacity map, the same one SetBKGImage restores when the image is cleared.
            colormap.CreateStdMap(255);
            image = null;
            target = tg;
            position = pt;
            size = sz;
            irect = new Point[3];
            xmin = -10;
            xmax = 10;
            ymin = -10;
            ymax = 10;
            zmin = 40;
            zmax = 150;
            um = string.Empty;
            umz = string.Empty;
            nxdivdes = N_XDIVDES;
            nydivdes = N_YDIVDES;
            nzdivdes = N_ZDIVDES;
            // The arrays start at the requested counts; the metrics calls below resize them to the
            // counts actually computed, so the ranges must be set before those calls.
            xcapt = new double[nxdivdes];
            ycapt = new double[nydivdes];
            zcapt = new double[nzdivdes];
            SetXMetrics(nxdivdes);
            SetYMetrics(nydivdes);
            SetZMetrics(nzdivdes);
        }

        ~CSurface()
        {
        }

        /// <summary>
        /// Setting any range does not refresh the ticks; call the matching metrics method
        /// afterwards.
        /// </summary>
        public double ZMin
        {
            get { return zmin; }
            set { zmin = value; }
        }
        public double ZMax
        {
            get { return zmax; }
            set { zmax = value; }
        }
        public double XMin
        {
            get { return xmin; }
            set { xmin = value; }
        }
        public double XMax
        {
            get { return xmax; }
            set { xmax = value; }
        }
        public double YMin
        {
            get { return ymin; }
            set { ymin = value; }
        }
        public double YMax
        {
            get { return ymax; }
            set { ymax = value; }
        }
        public string UM
        {
            get { return um; }
            set { um = value; }
        }
        public string UMZ
        {
            get { return umz; }
            set { umz = value; }
        }

        public Point GetSurfacePosition()
        {
            // Top-left corner of the cell area; with position (0, 0) this is (55, 5), leaving
            // M_LEFT plus W_XSCALE for the y tick labels.
            return new Point() { X = position.X + M_LEFT + W_XSCALE, Y = position.Y + M_TOP };
        }
        public Size GetSurfaceSize()
        {
            // Same width and height that Plot and PlanPlot fill. For a size of 800 by 400 this
            // gives 640 by 340: the width loses ALPHAIMAGE (160), and the height loses the top and
            // bottom margins plus W_XSCALE (60).
            return new Size() { Width = size.Width - ALPHAIMAGE, Height = size.Height - (M_TOP + M_BOTTOM + W_XSCALE) };
        }

        // Set the background image
        public void SetBKGImage(string path)
        {
            // A non-null path loads a new image and switches to the alpha map; null clears the
            // image and restores the opaque map.
            if (path != null)
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
                // The old image is released before loading, so if Image.FromFile throws, image
                // stays null and the colour map is left unchanged.
                image = Image.FromFile(path);
                // Tansparent colormap
                colormap.CreateStdMap(ALPHAIMAGE);
            }
            else
            {
                if (image != null) image.Dispose();
                image = null;
                colormap.CreateStdMap(255);
            }
        }

        // Plot color legend
        public void Legend(Graphics g)
        {
            Rectangle rc;
            rc = new Rectangle();
            // The bar's right edge sits M_RIGHT inside the right border. Because the cell area
            // ends at position.X + size.Width - 105, this leaves 80 pixels between the cells and
            // the bar for the z labels.
            rc.X = position.X + size.Width - W_LEGENDBAR - M_RIGHT;
            rc.Y = position.Y + M_TOP;
            rc.Width = W_LEGENDBAR;
            // One pixel taller than the cell area height returned by GetSurfaceSize.
            rc.Height = size.Height - (M_TOP + M_BOTTOM + W_XSCALE) + 1;

            // Create pen.
            Pen blackPen = new Pen(Color.Black, 1);

            //Create a linear gradient brush
            LinearGradientBrush brush = new LinearGradientBrush(rc, Color.Transparent, Color.Transparent, LinearGradientMode.Vertical);

            ColorBlend cb = new ColorBlend(colormap.Base.Length);
            Color[] c = new Color[colormap.Base.Length];
            colormap.Base.CopyTo(c, 0);
            // Reversed because the vertical gradient runs from top to bottom: the last base colour
            // ends up at the top, where the ticks place zmax, and the first at the bottom, next to
            // zmin.
            Array.Reverse(c);
            cb.Colors = c;
            cb.Positions = new float[colormap.Base.Length];
            for (int i = 0; i < colormap.Base.Length; i++)
            {
                // Evenly spaced stops from 0 to 1; with seven base colours they fall at 0, 1/6,
                // 2/6 and so on. A GDI+ ColorBlend expects its first position at 0 and its last at
                // 1.
                cb.Positions[i] = (float)i / (colormap.Base.Length - 1);
            }
            brush.InterpolationColors = cb;
            g.FillRectangle(brush, rc);
            g.DrawRectangle(blackPen, rc);
            brush.Dispose();

            // Plot z legend
            int x0, x1, y1;
            double iy = (rc.Bottom - rc.Top);
            double iz = (zmax - zmin);
            SizeF tsize;
            tsize = new SizeF();

            x0 = rc.Left - W_ZTICK;
            x1 = rc.Left;
            SolidBrush sb = new SolidBrush(Color.Black);
            for (int i = 0; i < zcapt.Length; i++)
            {
                // Maps a z value linearly from the bar's bottom (zmin) to its top (zmax). With the
                // default range 40..150 and a bar 301 pixels tall, the 100 tick lands 301 / 110 *
                // 60, about 164, pixels above the bottom.
                y1 = rc.Bottom - Convert.ToInt32(Math.Round(iy / iz * (zcapt[i] - zmin)));
                g.DrawLine(blackPen, x0, y1, x1, y1);
                // Each label is measured so its right edge meets the tick's outer end and its
                // middle sits on the tick line.
                tsize = g.MeasureString(zcapt[i].ToString(), target.Font);
                g.DrawString(zcapt[i].ToString(), target.Font, sb, x0 - tsize.Width, y1 - tsize.Height / 2);
            }
            // The z unit sits under the bar, two font sizes below its bottom edge, with its right
            // edge at the tick start.
            tsize = g.MeasureString(umz, target.Font);
            g.DrawString(umz, target.Font, sb, x0 - tsize.Width, rc.Bottom + target.Font.SizeInPoints * 2);
            blackPen.Dispose();
            sb.Dispose();
        }

        // Plot color scale
        public void Scale(Graphics g)
        {
            Rectangle rc;
            rc = new Rectangle();
            // The frame starts one pixel up and to the left of the cell area and is one pixel
            // larger, so its border surrounds the filled cells instead of covering their first row
            // and column.
            rc.X = position.X + M_LEFT + W_XSCALE - 1;
            rc.Y = position.Y + M_TOP - 1;
            rc.Width = size.Width - ALPHAIMAGE + 1;
            rc.Height = size.Height - (M_TOP + M_BOTTOM + W_XSCALE) + 1;

            // Plot x scale
            Pen blackPen = new Pen(Color.Black);
            Pen greyPen;
            // When a background image is set, the gridlines take the image alpha so the image
            // shows through them.
            if (image != null) greyPen = new Pen(Color.FromArgb(ALPHAIMAGE, Color.DarkGray));
            else greyPen = new Pen(Color.DarkGray);
            Brush blackBrush = new SolidBrush(Color.Black);
            SizeF tsize1;
            tsize1 = new SizeF();
            tsize1 = g.MeasureString(um, target.Font);
            // The x unit goes below the left end of the axis; its horizontal offset is estimated
            // as the font size times the character count.
            g.DrawString(um, target.Font, blackBrush, rc.Left - target.Font.SizeInPoints * um.Length, rc.Bottom + target.Font.SizeInPoints * 2);

            int y0, y1, x1;
            double ix = rc.Right - rc.Left;
            double i = xmax - xmin;
            // X ticks hang W_XTICK pixels down from the bottom border.
            y0 = rc.Bottom;
            y1 = rc.Bottom + W_XTICK;
            for (int k = 0; k < xcapt.Length; k++)
            {
                // Linear map from xmin at the left border to xmax at the right. With the defaults
                // and a frame 641 pixels wide, the 5 tick sits 641 / 20 * 15, about 481, pixels
                // from the left.
                x1 = rc.Left + Convert.ToInt32(Math.Round(ix / i * (xcapt[k] - xmin)));
                g.DrawLine(blackPen, x1, y0, x1, y1);
                tsize1 = g.MeasureString(xcapt[k].ToString(), target.Font);
                g.DrawString(xcapt[k].ToString(), target.Font, blackBrush, x1 - tsize1.Width / 2, y1 + target.Font.SizeInPoints);
                // A grey gridline runs across the full frame height at each x tick.
                g.DrawLine(greyPen, x1, rc.Top, x1, rc.Bottom);
            }

            // Plot y scale
            int x0;
            double iy = (rc.Bottom - rc.Top);
            i = ymax - ymin;
            x0 = rc.Left - W_YTICK;
            x1 = rc.Left;
            for (int k = 0; k < ycapt.Length; k++)
            {
                // Y grows upward: ymin maps to the bottom border and ymax to the top, the same
                // direction PlanPlot uses.
                y1 = rc.Bottom - Convert.ToInt32(Math.Round(iy / i * (ycapt[k] - ymin)));
                g.DrawLine(blackPen, x0, y1, x1, y1);
                tsize1 = g.MeasureString(ycapt[k].ToString(), target.Font);
                // Labels are right-aligned one font size to the left of the tick's outer end and
                // centred on it vertically.
                g.DrawString(ycapt[k].ToString(), target.Font, blackBrush, x0 - target.Font.SizeInPoints - tsize1.Width, y1 - tsize1.Height / 2);
                g.DrawLine(greyPen, rc.Left, y1, rc.Right, y1);
            }

            // The frame is drawn last so gridlines at the range ends do not cover it.
            g.DrawRectangle(blackPen, rc);
            greyPen.Dispose();
            blackPen.Dispose();
            blackBrush.Dispose();
        }

        // Plot stereometical surface
        public void Plot(Graphics g, float[] dt, int nx, int ny, bool surf_enabled, Point TLs, Point TRs, Point BLs)
        {
            // Draws dt as a grid of nx by ny samples with x as the slower index, so sample (x, y)
            // is dt[x * ny + y] and dt must hold at least nx * ny values. Each pair of
            // neighbouring columns and rows becomes one filled cell, giving (nx - 1) by (ny - 1)
            // cells stretched over the cell area, with y index 0 along the top edge.
            int colorindx;
            double zscale, xscale, yscale;

            Point pt;
            pt = new Point();
            // Same origin and size as GetSurfacePosition and GetSurfaceSize.
            pt.X = position.X + M_LEFT + W_XSCALE;
            pt.Y = position.Y + M_TOP;
            Size sz;
            sz = new Size();
            sz.Width = size.Width - ALPHAIMAGE;
            sz.Height = (size.Height - (M_TOP + M_BOTTOM + W_XSCALE));

            int[] xi, yi;

            Rectangle rc;
            SolidBrush sb;

            try
            {
                // Both counts must be positive and drawing must be enabled; otherwise the area is
                // blanked. A count of 1 passes this test but makes the step below divide by zero,
                // and the resulting conversion error is reported by the outer catch.
                if (nx > 0 && ny > 0 && surf_enabled)
                {
                    // The image goes down first, so the cells painted next cover it; after
                    // SetBKGImage the colour map carries the image alpha, which lets the image
                    // show through.
                    if (image != null)
                    {
                        // The three points are the destination's upper-left, upper-right and
                        // lower-left corners, so the image can be placed as any parallelogram; the
                        // fourth corner is implied.
                        irect[0].X = TLs.X;
                        irect[0].Y = TLs.Y;
                        irect[1].X = TRs.X;
                        irect[1].Y = TRs.Y;
                        irect[2].X = BLs.X;
                        irect[2].Y = BLs.Y;
                        g.DrawImage(image, irect);
                    }

                    // Converts a z offset from zmin into a colour-map index: zmin maps to 0 and
                    // zmax maps to colormap.Length.
                    zscale = colormap.Length / (zmax - zmin);

                    // Calculates vector of points x and y coordinates once
                    xscale = ((float)sz.Width) / (nx - 1);
                    // Pixel steps between samples; nx samples span nx - 1 gaps, so the first
                    // column sits on the left edge and the last on the right.
                    yscale = ((float)sz.Height) / (ny - 1);
                    xi = new int[nx];
                    yi = new int[ny];
                    // Each edge is rounded once and cell sizes come from neighbouring edges, so
                    // cells have no gaps or overlaps; for a width of 640 and nx 5, the edges fall
                    // at offsets 0, 160, 320, 480 and 640. Convert.ToInt16 throws for coordinates
                    // outside the short range.
                    for (int x = 0; x < nx; x++) xi[x] = Convert.ToInt16(Math.Round(pt.X + xscale * x));
                    for (int y = 0; y < ny; y++) yi[y] = Convert.ToInt16(Math.Round(pt.Y + yscale * y));

                    // Create rectangle for filling.
                    rc = new Rectangle(xi[0], yi[0], xi[1] - xi[0], yi[1] - yi[0]);
                    // One brush is reused for every cell by changing its colour. The starting
                    // rectangle reads xi[1] and yi[1], so each axis needs at least two samples.
                    sb = new SolidBrush(colormap.Map[0]);

                    // Draw rectangles
                    for (int x = 0; x < nx - 1; x++)
                    {
                        for (int y = 0; y < ny - 1; y++)
                        {
                            // Calculate the color for the approximated area
                            // calc the average color of the four points as best the approximation
                            try
                            {
                                // The cell colour is the mean of the four corner indices. With
                                // zmin 40 and zmax 150, corners averaging 95 give (95 - 40) *
                                // Length / 110, half of colormap.Length. A NaN in dt makes
                                // Convert.ToInt32 throw.
                                colorindx = Convert.ToInt32(Math.Round(((dt[x * ny + y] - zmin) * zscale + (dt[(x + 1) * ny + y] - zmin) * zscale
                                                            + (dt[(x + 1) * ny + y + 1] - zmin) * zscale + (dt[x * ny + y + 1] - zmin) * zscale) / 4));
                                // Values outside zmin..zmax saturate to the end colours instead of
                                // indexing outside Map.
                                if (colorindx < 0) colorindx = 0;
                                else if (colorindx >= colormap.Map.Length) colorindx = colormap.Map.Length - 1;
                                sb.Color = colormap.Map[colorindx];
                            }
                            catch (Exception e)
                            {
                                // A failure in one cell stops the whole plot: the brush is
                                // released and the remaining cells are left undrawn.
                                MessageBox.Show(target, e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                sb.Dispose();
                                return;
                            }

                            // Plot the approximation of the original matrix
                            rc.Location = new Point(xi[x], yi[y]);
                            // Each cell runs from its own edge to the next sample's edge, so its
                            // size comes from neighbouring entries of xi and yi.
                            rc.Size = new Size(xi[x + 1] - xi[x], yi[y + 1] - yi[y]);
                            g.FillRectangle(sb, rc);
                        }
                    }
                    sb.Dispose();
                }
                else
                {
                    // When drawing is disabled or the grid is empty, the cell area is cleared to
                    // white and the image, if any, is drawn on top with nothing covering it.
                    rc = new Rectangle(pt.X, pt.Y, sz.Width, sz.Height);
                    sb = new SolidBrush(Color.White);
                    g.FillRectangle(sb, rc);
                    sb.Dispose();

                    if (image != null)
                    {
                        irect[0].X = TLs.X;
                        irect[0].Y = TLs.Y;
                        irect[1].X = TRs.X;
                        irect[1].Y = TRs.Y;
                        irect[2].X = BLs.X;
                        irect[2].Y = BLs.Y;
                        g.DrawImage(image, irect);
                    }
                }
            }
            catch (Exception e)
            {
                // Any other drawing failure is shown in a message box owned by the target control
                // instead of reaching the caller.
                MessageBox.Show(target, e.Message + "\n\n" + e.Data, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void PlanPlot(Graphics g, float[,] indexZorder, List<float[,]> dt, List<CLAPoint3D[,]> coord, bool surf_enabled, Point TLs, Point TRs, Point BLs)
        {
            // Draws several planes of samples: each plane is a grid of world positions in coord,
            // with values in dt at the same list index and the same grid shape. Unlike Plot, cells
            // are placed by their world x and y, mapped through xmin..xmax and ymin..ymax, so a
            // cell can be any quadrilateral and planes can overlap.
            int colorindx;
            double zscale, xscale, yscale;

            Point pt;
            pt = new Point();
            pt.X = position.X + M_LEFT + W_XSCALE;
            pt.Y = position.Y + M_TOP;
            Size sz;
            sz = new Size();
            sz.Width = size.Width - ALPHAIMAGE;
            sz.Height = (size.Height - (M_TOP + M_BOTTOM + W_XSCALE));

            Point[] xpoints, yquad;
            xpoints = new Point[4];
            yquad = new Point[4];

            try
            {
                // Only surf_enabled is checked; an empty coord list draws just the image.
                if (surf_enabled)
                {
                    if (image != null)
                    {
                        irect[0].X = TLs.X;
                        irect[0].Y = TLs.Y;
                        irect[1].X = TRs.X;
                        irect[1].Y = TRs.Y;
                        irect[2].X = BLs.X;
                        irect[2].Y = BLs.Y;
                        g.DrawImage(image, irect);
                    }
                    // As in Plot, zmin maps to index 0 and zmax maps to colormap.Length.
                    zscale = colormap.Length / (zmax - zmin);

                    // Calculates vector of points x and y coordinates once
                    xscale = ((float)sz.Width) / (xmax - xmin);
                    // Pixels per world unit; with a 640-pixel-wide area and the default x range of
                    // 20, one unit is 32 pixels.
                    yscale = ((float)sz.Height) / (ymax - ymin);
                    SolidBrush sb = new SolidBrush(colormap.Map[0]);
                    // Planes are drawn in reverse order of indexZorder's first row. The plane
                    // named at indexZorder[0, Count - 1] goes first and the one at indexZorder[0,
                    // 0] goes last, so it ends up on top. indexZorder needs at least coord.Count
                    // columns, and its values are truncated to int.
                    for (int z = coord.Count - 1; z >= 0; z--)
                    {
                        int index = (int)indexZorder[0, z];
                        //For each plane
                        for (int x = 0; x < coord[index].GetLength(0) - 1; x++)
                        {
                            for (int y = 0; y < coord[index].GetLength(1) - 1; y++)
                            {
                                // The corners are taken as (x, y), (x, y + 1), (x + 1, y + 1), (x
                                // + 1, y), walking round the cell. Y is flipped so ymin sits on
                                // the bottom edge and larger y is higher, matching the ticks from
                                // Scale.
                                xpoints[0].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][x, y].x - xmin) * xscale));
                                xpoints[0].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][x, y].y - ymin) * yscale));
                                xpoints[1].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][x, y + 1].x - xmin) * xscale));
                                xpoints[1].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][x, y + 1].y - ymin) * yscale));
                                xpoints[2].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][x + 1, y + 1].x - xmin) * xscale));
                                xpoints[2].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][x + 1, y + 1].y - ymin) * yscale));
                                xpoints[3].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][x + 1, y].x - xmin) * xscale));
                                xpoints[3].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][x + 1, y].y - ymin) * yscale));

                                // Calculate the color for the approximated area
                                // calc the average color of the four points as best the approximation
                                try
                                {
                                    // Same four-corner mean and clamping as in Plot, read from
                                    // dt[index], which must be at least as large as coord[index]
                                    // in both dimensions.
                                    colorindx = Convert.ToInt32(Math.Round(((dt[index][x, y] - zmin) * zscale + (dt[index][x + 1, y] - zmin) * zscale
                                                                + (dt[index][x + 1, y + 1] - zmin) * zscale + (dt[index][x, y + 1] - zmin) * zscale) / 4));
                                    if (colorindx < 0) colorindx = 0;
                                    else if (colorindx >= colormap.Map.Length) colorindx = colormap.Map.Length - 1;
                                    sb.Color = colormap.Map[colorindx];
                                }
                                catch (Exception e)
                                {
                                    // As in Plot, a failure here abandons the remaining cells and
                                    // planes.
                                    MessageBox.Show(target, e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    sb.Dispose();
                                    return;
                                }

                                // Plot the approximation of the original matrix
                                // Convert quad to poligoni
                                g.FillPolygon(sb, xpoints);
                            }
                        }

                        // After a plane's cells are filled, its outline is drawn in dark grey
                        // through the four outermost grid points; some corners are moved one pixel
                        // left or up.
                        yquad[0].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][0, 0].x - xmin) * xscale)) - 1;
                        yquad[0].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][0, 0].y - ymin) * yscale));
                        yquad[1].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][0, coord[index].GetLength(1) - 1].x - xmin) * xscale)) - 1;
                        yquad[1].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][0, coord[index].GetLength(1) - 1].y - ymin) * yscale)) - 1;
                        yquad[2].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][coord[index].GetLength(0) - 1, coord[index].GetLength(1) - 1].x - xmin) * xscale));
                        yquad[2].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][coord[index].GetLength(0) - 1, coord[index].GetLength(1) - 1].y - ymin) * yscale)) - 1;
                        yquad[3].X = Convert.ToInt16(Math.Round(pt.X + (coord[index][coord[index].GetLength(0) - 1, 0].x - xmin) * xscale));
                        yquad[3].Y = Convert.ToInt16(Math.Round(pt.Y + sz.Height - (coord[index][coord[index].GetLength(0) - 1, 0].y - ymin) * yscale));
                        // A new pen is created and released for each plane.
                        Pen p = new Pen(Color.DarkGray);
                        g.DrawPolygon(p, yquad);
                        p.Dispose();
                    }
                    sb.Dispose();
                }
                else
                {
                    // When drawing is disabled, the area is cleared to white and the image, if
                    // any, is drawn on top, as in Plot.
                    Rectangle rc = new Rectangle(pt.X, pt.Y, sz.Width, sz.Height);
                    SolidBrush sb = new SolidBrush(Color.White);
                    g.FillRectangle(sb, rc);
                    sb.Dispose();

                    if (image != null)
                    {
                        irect[0].X = TLs.X;
                        irect[0].Y = TLs.Y;
                        irect[1].X = TRs.X;
                        irect[1].Y = TRs.Y;
                        irect[2].X = BLs.X;
                        irect[2].Y = BLs.Y;
                        g.DrawImage(image, irect);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(target, e.Message + "\n\n" + e.Data, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Plot stereometical surface
        public void Plot(Graphics g, float[,] dt, bool surf_enabled, Point TLs, Point TRs, Point BLs)
        {
            // Same drawing as the flat overload, except that the grid size comes from dt's
            // dimensions and samples are read as dt[x, y].
            int colorindx;
            double zscale, xscale, yscale;

            Point pt;
            pt = new Point();
            pt.X = position.X + M_LEFT + W_XSCALE;
            pt.Y = position.Y + M_TOP;
            Size sz;
            sz = new Size();
            sz.Width = size.Width - ALPHAIMAGE;
            sz.Height = (size.Height - (M_TOP + M_BOTTOM + W_XSCALE));

            int[] xi, yi;
            Rectangle rc;
            SolidBrush sb;

            // There is no try here, unlike the other overloads. A NaN or infinite value in dt, or
            // a grid smaller than 2 by 2, throws to the caller. dt's first dimension runs along x
            // and its second runs down from the top edge.
            if (dt != null && surf_enabled)
            {
                if (image != null)
                {
                    irect[0].X = TLs.X;
                    irect[0].Y = TLs.Y;
                    irect[1].X = TRs.X;
                    irect[1].Y = TRs.Y;
                    irect[2].X = BLs.X;
                    irect[2].Y = BLs.Y;
                    g.DrawImage(image, irect);
                }
                zscale = colormap.Length / (zmax - zmin);

                // Calculates vector of points x and y coordinates once
                xscale = ((float)sz.Width) / (dt.GetLength(0) - 1);
                yscale = ((float)sz.Height) / (dt.GetLength(1) - 1);
                xi = new int[dt.GetLength(0)];
                yi = new int[dt.GetLength(1)];
                for (int x = 0; x < dt.GetLength(0); x++) xi[x] = Convert.ToInt16(Math.Round(pt.X + xscale * x));
                for (int y = 0; y < dt.GetLength(1); y++) yi[y] = Convert.ToInt16(Math.Round(pt.Y + yscale * y));

                // Create rectangle for filling.
                rc = new Rectangle(xi[0], yi[0], xi[1] - xi[0], yi[1] - yi[0]);
                sb = new SolidBrush(colormap.Map[0]);

                // Draw rectangles
                for (int x = 0; x < dt.GetLength(0) - 1; x++)
                {
                    for (int y = 0; y < dt.GetLength(1) - 1; y++)
                    {
                        // Calculate the color for the approximated area
                        // calc the average color of the four points as best the approximation
                        colorindx = Convert.ToInt32(Math.Round(((dt[x, y] - zmin) * zscale + (dt[x + 1, y] - zmin) * zscale
                                                    + (dt[x + 1, y + 1] - zmin) * zscale + (dt[x, y + 1] - zmin) * zscale) / 4));
                        if (colorindx < 0) colorindx = 0;
                        else if (colorindx >= colormap.Map.Length) colorindx = colormap.Map.Length - 1;

                        // Plot the approximation of the original matrix
                        rc.Location = new Point(xi[x], yi[y]);
                        rc.Size = new Size(xi[x + 1] - xi[x], yi[y + 1] - yi[y]);
                        sb.Color = colormap.Map[colorindx];
                        g.FillRectangle(sb, rc);
                    }
                }
                sb.Dispose();
            }
            else
            {
                // A null dt or disabled drawing blanks the area and draws only the image.
                rc = new Rectangle(pt.X, pt.Y, sz.Width, sz.Height);
                sb = new SolidBrush(Color.White);
                g.FillRectangle(sb, rc);
                sb.Dispose();

                if (image != null)
                {
                    irect[0].X = TLs.X;
                    irect[0].Y = TLs.Y;
                    irect[1].X = TRs.X;
                    irect[1].Y = TRs.Y;
                    irect[2].X = BLs.X;
                    irect[2].Y = BLs.Y;
                    g.DrawImage(image, irect);
                }
            }
        }

        /// <summary>
        /// Only the layout changes here; tick values depend on the ranges alone, so they are not
        /// recomputed. Invalidating the target queues a repaint of the whole control.
        /// </summary>
        public void Resize(Point pt, Size sz)
        {
            position = pt;
            size = sz;
            target.Invalidate();
        }

        /// <summary>
        /// Chooses a round tick step for xmin..xmax so that about nx ticks fit, fills xcapt with
        /// the multiples of that step inside the range, and returns their count, which can differ
        /// from nx. With the default -10..10 and nx 5, the range of 20 gives a starting step of 1
        /// and 20 units, ceil(20 / 4) = 5, so the step is 5 and the ticks are -10, -5, 0, 5, 10.
        /// </summary>
        public int SetXMetrics(int nx)
        {
            int inx1, inx2, newnxdivds;

            // The starting step is the power of ten one below the range's magnitude, so the range
            // spans 10 to 99 such steps; for a range of 20 the step is 10^0 = 1.
            double i = Math.Floor(Math.Log10(xmax - xmin) - 1);
            double scale = Math.Pow(10, i);
            double a = Math.Floor((xmax - xmin) / scale);
            // Rounding up makes the step at least a / (nx - 1) units, which keeps the tick count
            // near nx or below it; nx must be at least 2.
            double b = Math.Ceiling(a / (nx - 1));
            scale = b * scale;

            // Ticks are the multiples of the step that lie inside the range, ends included: the
            // first at or above xmin and the last at or below xmax. xmax must exceed xmin; an
            // empty or negative range produces NaN here and Convert.ToInt32 throws.
            inx1 = Convert.ToInt32(Math.Ceiling(xmin / scale));
            inx2 = Convert.ToInt32(Math.Floor(xmax / scale));

            newnxdivds = inx2 - inx1 + 1;
            nxdivdes = newnxdivds;
            // xcapt is resized to the new count, so Scale draws exactly these ticks.
            if (xcapt.Length != newnxdivds) Array.Resize<double>(ref xcapt, newnxdivds);

            for (int k = 0; k < newnxdivds; k++)
            {
                // Each tick is computed as index times step, so rounding error does not build up
                // along the axis.
                xcapt[k] = (k + inx1) * scale;
            }
            return newnxdivds;
        }

        /// <summary>
        /// Same procedure as SetXMetrics, applied to ymin..ymax and ycapt for the y axis drawn by
        /// Scale.
        /// </summary>
        public int SetYMetrics(int ny)
        {
            int iny1, iny2, newnydivds;

            double i = Math.Floor(Math.Log10(ymax - ymin) - 1);
            double scale = Math.Pow(10, i);
            double a = Math.Floor((ymax - ymin) / scale);
            double b = Math.Ceiling(a / (ny - 1));
            scale = b * scale;

            iny1 = Convert.ToInt32(Math.Ceiling(ymin / scale));
            iny2 = Convert.ToInt32(Math.Floor(ymax / scale));
            newnydivds = iny2 - iny1 + 1;
            nydivdes = newnydivds;
            if (ycapt.Length != newnydivds) Array.Resize<double>(ref ycapt, newnydivds);
            for (int k = 0; k < newnydivds; k++)
            {
                ycapt[k] = (k + iny1) * scale;
            }
            return newnydivds;
        }

        /// <summary>
        /// Same procedure for zmin..zmax, filling the legend ticks. With the default 40..150 and nz
        /// 10, a step of 10 gives 11 units and ceil(11 / 9) = 2, so the step is 20 and the ticks
        /// are 40, 60, 80, 100, 120 and 140, six in all, with none at 150.
        /// </summary>
        public int SetZMetrics(int nz)
        {
            int inz1, inz2, newnzdivds;

            double i = Math.Floor(Math.Log10(zmax - zmin) - 1);
            double scale = Math.Pow(10, i);
            double a = Math.Floor((zmax - zmin) / scale);
            double b = Math.Ceiling(a / (nz - 1));
            scale = b * scale;

            inz1 = Convert.ToInt32(Math.Ceiling(zmin / scale));
            inz2 = Convert.ToInt32(Math.Floor(zmax / scale));
            newnzdivds = inz2 - inz1 + 1;
            nzdivdes = newnzdivds;
            if (zcapt.Length != newnzdivds) Array.Resize<double>(ref zcapt, newnzdivds);
            for (int k = 0; k < newnzdivds; k++)
            {
                zcapt[k] = (k + inz1) * scale;
            }
            return newnzdivds;
        }
    }
}
