/*
 * Draws a filled polygon with an optional caption that can be dragged. MouseEventHandler tracks
 * hover and selection against the polygon's region. While the polygon is selected it drags the
 * vertices and control points by the pointer's movement since the last event, reports the
 * centroid's shift through delta and returns true. Move applies a given shift the same way without
 * mouse input. Draw first calls SetProperties, which sets the border colour from the hover and
 * select flags, then fills and outlines the path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    public class CPolygon : CElement
    {
        //Drawing properties
        private GraphicsPath graphics_path;
        private Color backcolor;
        private Color bordercolor;
        private Region region;

        //Menu properties
        private Point init_position;
        /// <summary>
        /// Integer mean of the vertices. Drags compare its old and new values to work out the shift
        /// they report.
        /// </summary>
        private Point centroid;

        //Text properties
        private Font text_font;
        private string text;

        //State properties
        private bool mouse_hover;
        private bool mouse_select;
        private bool skeleton;

        /// <summary>
        /// Accepts any vertex count and passes ctrl to the base class. Exceptions are caught and
        /// shown in a message box.
        /// </summary>
        public CPolygon(Control tg, Point[] vx, Point[] ctrl) : base(tg, vx, ctrl)
        {
            try
            {
                //Graphics
                graphics_path = new GraphicsPath();
                graphics_path.AddPolygon(vertexes);
                region = new Region(graphics_path);

                //Colors
                backcolor = Color.White;
                bordercolor = Color.Black;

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

        /// <summary>
        /// Works like the other constructor and also stores the caption and a new Font made from
        /// the target control's font, which the finalizer disposes.
        /// </summary>
        public CPolygon(Control tg, Point[] vx, Point[] ctrl, string caption) : base(tg, vx, ctrl)
        {
            try
            {
                //Graphics
                graphics_path = new GraphicsPath();
                graphics_path.AddPolygon(vertexes);
                region = new Region(graphics_path);

                //Colors
                backcolor = Color.White;
                bordercolor = Color.Black;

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

        /// <summary>
        /// Null checks cover construction that threw before these objects were created.
        /// </summary>
        ~CPolygon()
        {
            if (this.text_font != null) this.text_font.Dispose();
            if (region != null) region.Dispose();
            if (graphics_path != null) graphics_path.Dispose();
        }

        public Color BackgroundColor
        {
            set { backcolor = value; }
            get { return backcolor; }
        }

        /// <summary>
        /// Any value set here is replaced by SetProperties on the next Draw.
        /// </summary>
        public Color BorderColor
        {
            set { bordercolor = value; }
            get { return bordercolor; }
        }

        public Region Region
        {
            get
            {
                return region;
            }
        }

        public override void Draw(System.Drawing.Graphics g)
        {
            Pen pen;
            Brush brush = null;
            // Must run before the pen is created, because it sets bordercolor from the current
            // state.
            SetProperties();
            pen = new Pen(bordercolor, 1);
            if (skeleton)
            {
                //Skeleton
                pen.Width = 1;
                pen.DashStyle = DashStyle.Dash;
            }
            else
            {
                //Normal mode
                brush = new SolidBrush(backcolor);
                g.FillPath(brush, graphics_path);
                brush.Dispose();
                if (text != string.Empty)
                {
                    brush = new SolidBrush(bordercolor);
                    g.DrawString(text, text_font, brush, centroid);
                    brush.Dispose();
                }
            }
            g.DrawPath(pen, graphics_path);
            pen.Dispose();
        }

        /// <summary>
        /// The border is red while the polygon is selected or hovered and white otherwise.
        /// </summary>
        public void SetProperties()
        {
            if (mouse_select) bordercolor = Color.Red;
            else if (mouse_hover) bordercolor = Color.Red;
            else bordercolor = Color.White;
        }

        /// <summary>
        /// Clears hover, selection and skeleton and sets a blue border. The next Draw replaces that
        /// border with white through SetProperties.
        /// </summary>
        public void Release()
        {
            mouse_hover = false;
            mouse_select = false;
            skeleton = false;
            bordercolor = Color.Blue;
        }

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
            // Any event without the left button ends selection and therefore ends any drag.
            if (e.Button != MouseButtons.Left)
            {
                mouse_select = false;
                init_position.X = 0;
                init_position.Y = 0;
            }
            // A left press inside the region selects the polygon and records the press point.
            // Hover changes only while the polygon is unselected, and those changes return false
            // at once.
            if (region.IsVisible(new Point(e.X, e.Y)))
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

            // While the polygon is selected, every event drags it, even when the pointer is
            // outside the region. The step is measured from the last recorded position, which is
            // then updated. A press at (100,100) gives a zero step, and a following event at
            // (105,98) moves everything by (5,-2).
            if (mouse_select)
            {
                int dx = e.X - init_position.X;
                int dy = e.Y - init_position.Y;
                init_position.X = e.X;
                init_position.Y = e.Y;
                int i;
                for (i = 0; i < vertexes.Length; i++)
                {
                    vertexes[i].X += dx;
                    vertexes[i].Y += dy;
                }
                // Control points move with the vertices when there are any.
                if (controls != null)
                {
                    for (i = 0; i < controls.Length; i++)
                    {
                        controls[i].X += dx;
                        controls[i].Y += dy;
                    }
                }
                graphics_path.Reset();
                graphics_path.AddPolygon(vertexes);
                region.MakeEmpty();
                region.Union(graphics_path);

                //Delta calculation
                delta.X = centroid.X;
                delta.Y = centroid.Y;
                // The old centroid is held in delta, Centroid() refreshes the centroid, and the
                // difference is left in delta. A move from (30,40) to (35,38) gives (5,-2).
                Centroid();
                delta.X = centroid.X - delta.X;
                delta.Y = centroid.Y - delta.Y;

                //Redraw
                target.Invalidate();
                // True is returned only on this drag path, where delta holds the centroid's shift.
                return true;
            }

            return false;
        }

        //Public
        public override void Move(System.Drawing.Graphics g, Point delta)
        {
            int i;
            // Shifts each vertex by delta. The path and region are rebuilt after every vertex, so
            // the final pass holds the whole shifted shape.
            for (i = 0; i < vertexes.Length; i++)
            {
                vertexes[i].X += delta.X;
                vertexes[i].Y += delta.Y;
                graphics_path.Reset();
                graphics_path.AddPolygon(vertexes);
                region.MakeEmpty();
                region.Union(graphics_path);
            }

            // Control points get the same shift when there are any.
            if (controls != null)
            {
                for (i = 0; i < controls.Length; i++)
                {
                    controls[i].X += delta.X;
                    controls[i].Y += delta.Y;
                }
            }

            // Refreshes the centroid so the caption follows the moved shape.
            Centroid();

            target.Invalidate();
        }
    }
}
