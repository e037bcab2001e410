using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Small filled circle around a single point of the mechanical view, such as the centre of
    /// mass or a frame pinpoint. It can be dragged with the left mouse button; hover and drag
    /// thicken the border and leave the colours as set.
    /// </summary>
    public class CPoint : CBlock
    {
        //Marker size
        private const int RADIUS = 5;

        //Drawing properties
        private GraphicsPath graphics_path;
        private Color backcolor;
        private Color bordercolor;
        private Region region;

        //Menu properties
        private Point init_position;

        //State properties
        private bool mouse_hover;
        private bool mouse_select;

        /// <summary>
        /// vx holds the one point the circle is centred on.
        /// </summary>
        public CPoint(Control tg, Point[] vx) : base(tg, vx)
        {
            try
            {
                //Graphics
                graphics_path = new GraphicsPath();
                region = new Region();
                Rebuild();

                //Colors
                backcolor = Color.White;
                bordercolor = Color.Black;

                //Menu
                init_position.X = 0;
                init_position.Y = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source);
            }
        }

        ~CPoint()
        {
            region.Dispose();
            graphics_path.Dispose();
        }

        public Color BackgroundColor
        {
            get { return backcolor; }
            set { backcolor = value; }
        }

        public Color BorderColor
        {
            get { return bordercolor; }
            set { bordercolor = value; }
        }

        public override void Draw(Graphics g)
        {
            Pen pen;
            Brush brush;

            brush = new SolidBrush(backcolor);
            g.FillPath(brush, graphics_path);
            brush.Dispose();

            pen = new Pen(bordercolor, (mouse_hover || mouse_select) ? 3 : 1);
            g.DrawPath(pen, graphics_path);
            pen.Dispose();
        }

        /// <summary>
        /// Rebuilds the circle and its hit region around vertexes[0].
        /// </summary>
        private void Rebuild()
        {
            graphics_path.Reset();
            graphics_path.AddEllipse(vertexes[0].X - RADIUS, vertexes[0].Y - RADIUS, 2 * RADIUS, 2 * RADIUS);
            region.MakeEmpty();
            region.Union(graphics_path);
        }

        public override bool MouseEventHandler(Graphics g, MouseEventArgs e, ref Point delta)
        {
            // Any event without the left button ends a drag.
            if (e.Button != MouseButtons.Left)
            {
                mouse_select = false;
                init_position.X = 0;
                init_position.Y = 0;
            }
            if (region.IsVisible(new Point(e.X, e.Y)))
            {
                // A drag starts only when the left button is held inside the circle; once
                // started, it goes on even if the pointer leaves it.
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

            if (mouse_select)
            {
                // The offset is taken from the previous event, so it is a step, not a total.
                delta.X = e.X - init_position.X;
                delta.Y = e.Y - init_position.Y;
                init_position.X = e.X;
                init_position.Y = e.Y;
                Move(g, delta);
                return true;
            }

            return false;
        }

        public override void Move(Graphics g, Point delta)
        {
            vertexes[0].X += delta.X;
            vertexes[0].Y += delta.Y;
            Rebuild();
            target.Invalidate();
        }
    }
}
