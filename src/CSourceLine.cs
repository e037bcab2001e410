/*
 * Draws a plain two-point line with a settable colour, width and dash style and an optional
 * caption. It tracks hover and left-button selection by testing the pointer against the line's
 * outline. The constructors build the path, a region from it and the centroid used to place the
 * caption, and Move shifts the vertices and rebuilds all three. MouseEventHandler only updates the
 * hover and select flags and requests a repaint, and Draw reads those flags to choose the pen
 * colour. The finalizer disposes the font, the region and the path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    public class CSourceLine : CElement
    {
        //Polygon size
        private const float DEFAULT_LINE_SIZE = 1;
        //Drawing properties
        private GraphicsPath line_graphics_path;
        private Region region;
        //Menu properties
        private Point init_position;
        private Point centroid;
        /// <summary>
        /// Pen width used by Draw. The constructors do not set it, so it stays 0 until LineWidth is
        /// assigned.
        /// </summary>
        private float line_width;
        private Color line_color;
        /// <summary>
        /// Dash style for normal drawing, which skeleton mode replaces with Dash. Until it is
        /// assigned it holds the enum's zero value, Solid.
        /// </summary>
        private DashStyle line_dash_style;
        //Text properties
        private Font text_font;
        private string text;
        //State properties
        private bool mouse_hover;
        private bool mouse_select;
        private bool skeleton;
        //Default properties
        private readonly Color DEFAULT_LINE_COLOR = Color.DarkBlue;
        private readonly Color SELECTED_LINE_COLOR = Color.Red;
        private readonly Color MOUSEHOVER_LINE_COLOR = Color.Red;
     
        /// <summary>
        /// Builds everything only when vx has exactly two points; otherwise every field keeps its
        /// default value. Exceptions are caught and shown in a message box.
        /// </summary>
        public CSourceLine(Control tg, Point[] vx): base(tg, vx, null)
        {
            if (vx.Length == 2)
            {
                try
                {
                    //Graphics
                    line_graphics_path = new GraphicsPath();
                    line_graphics_path.AddLines(vertexes);
                    region = new Region(line_graphics_path);

                    //Colors
                    this.line_color = DEFAULT_LINE_COLOR;
                    
                    //Menu
                    init_position.X = 0;
                    init_position.Y = 0;

                    //State
                    skeleton = false;

                    //Centroid
                    Centroid();

                    //Text
                    text = string.Empty;
                    text_font = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ex.Source);
                }
            }
        }

        /// <summary>
        /// Does the same as the constructor without a caption, and also stores the caption and a
        /// new Font made from the target control's family, size and style. This element disposes
        /// that font.
        /// </summary>
        public CSourceLine(Control tg, Point[] vx, string caption): base(tg, vx, null)
        {
            if (vx.Length == 2)
            {
                try
                {
                    //Graphics
                    line_graphics_path = new GraphicsPath();
                    line_graphics_path.AddLines(vertexes);
                    region = new Region(line_graphics_path);

                    //Colors
                    line_color = DEFAULT_LINE_COLOR;
                   
                    //Menu
                    init_position.X = 0;
                    init_position.Y = 0;

                    //State
                    skeleton = false;

                    //Centroid
                    Centroid();

                    //Text
                    this.text = caption;
                    this.text_font = new Font(target.Font.FontFamily, target.Font.Size, target.Font.Style);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ex.Source);
                }
            }
        }

        /// <summary>
        /// Each object is null-checked because a skipped or failed construction leaves it unset.
        /// </summary>
        ~CSourceLine()
        {
            if (this.text_font != null) this.text_font.Dispose();
            if (region != null) region.Dispose();
            if (line_graphics_path != null) line_graphics_path.Dispose();
        }

        public Color LineColor
        {
            set { this.line_color = value; }
            get { return this.line_color; }
        }

        public float LineWidth
        {
            set { this.line_width = value; }
            get { return this.line_width; }
        }

        public DashStyle LineDashStyle
        {
            set { this.line_dash_style = value; }
            get { return this.line_dash_style; }
        }

        public Region Region
        {
            get
            {
                return region;
            }
        }

        /// <summary>
        /// Selected and hovered states both use SELECTED_LINE_COLOR. The caption brush uses the
        /// same colour as the line.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            Pen pen_temp;
            Brush brush;
            Color color = Color.Empty;

            if (mouse_select) color = SELECTED_LINE_COLOR;
            else if (mouse_hover) color = SELECTED_LINE_COLOR;
            else color = line_color;
            pen_temp = new Pen(color, line_width);
            pen_temp.DashStyle = line_dash_style;

            // Skeleton mode keeps the colour and width but replaces the chosen dash style with
            // Dash, and draws no caption.
            if (skeleton)
            {
                //Skeleton
                pen_temp.DashStyle = DashStyle.Dash;
            }
            else
            {
                //Normal mode
                if (text != string.Empty)
                {
                    brush = new SolidBrush(color);
                    g.DrawString(text, text_font, brush, centroid);
                    brush.Dispose();
                }
            }
            g.DrawPath(pen_temp, line_graphics_path);
            pen_temp.Dispose();
        }

        /// <summary>
        /// Integer mean of the vertices, truncated toward zero, stored in centroid to place the
        /// caption.
        /// </summary>
        public Point Centroid()
        {
            centroid.X = 0;
            centroid.Y = 0;

            for (int i = 0; i < vertexes.Length; i++)
            {
                centroid.X += vertexes[i].X;
                centroid.Y += vertexes[i].Y;
            }

            centroid.X /= vertexes.Length;
            centroid.Y /= vertexes.Length;

            return centroid;
        }

        //Local
        public override bool MouseEventHandler(System.Drawing.Graphics g, System.Windows.Forms.MouseEventArgs e, ref Point delta)
        {
            // Releasing the button or pressing another one drops the selection.
            if (e.Button != MouseButtons.Left)
            {
                mouse_select = false;
                init_position.X = 0;
                init_position.Y = 0;
            }
            // An open line encloses no area, so the hit test is on its outline, 8 pixels wide.
            bool hit;
            using (Pen hit_pen = new Pen(line_color, 8)) hit = line_graphics_path.IsOutlineVisible(e.X, e.Y, hit_pen);
            // Follows the same state rules as the band-based line. A left press on the line
            // selects it, hover changes only while the line is unselected, and every path returns
            // false without writing delta.
            if (hit)
            {
                if (e.Button == MouseButtons.Left && !mouse_select)
                {
                    mouse_select = true;
                    init_position.X = e.X;
                    init_position.Y = e.Y;
                }
                if (!mouse_hover && !mouse_select)
                {
                    mouse_hover = true;
                    target.Invalidate();
                    return false;
                }
            }
            else
            {
                if (!mouse_select && mouse_hover)
                {
                    mouse_hover = false;
                    target.Invalidate();
                    return false;
                }
            }

            return false;
        }

        //Public
        public override void Move(System.Drawing.Graphics g, Point delta)
        {
            //Interims coords set
            for (int i = 0; i < vertexes.Length; i++)
            {
                vertexes[i].X += delta.X;
                vertexes[i].Y += delta.Y;
            }
            // The path is cleared and rebuilt from the shifted vertices. The existing Region
            // object is then emptied and refilled, so references to it stay valid.
            line_graphics_path.Reset();
            line_graphics_path.AddLines(vertexes);
            region.MakeEmpty();
            region.Union(line_graphics_path);

            //Recalculate centroid
            Centroid();

            target.Invalidate();
        }
    }
}
