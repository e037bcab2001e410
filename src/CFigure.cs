using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Filled closed outline of the mechanical view, such as the frame or a box, with an optional
    /// caption. It can be dragged with the left mouse button; hover and drag thicken the border
    /// and leave the colours as set.
    /// </summary>
    public class CFigure : CBlock
    {
        //Drawing properties
        private GraphicsPath graphics_path;
        private Color backcolor;
        private Color bordercolor;
        private Region region;

        //Menu properties
        private Point init_position;
        private Point centroid;

        //Text properties
        private Font text_font;
        private string text;

        //State properties
        private bool mouse_hover;
        private bool mouse_select;

        public CFigure(Control tg, Point[] vx, string caption) : base(tg, vx)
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

                //Text
                text = caption;
                // The caption font is a separate copy, owned and disposed by this object.
                text_font = new Font(target.Font.FontFamily, target.Font.Size, target.Font.Style);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source);
            }
        }

        ~CFigure()
        {
            if (text_font != null) text_font.Dispose();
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

            // The caption is centred on the vertex average.
            if (text != string.Empty)
            {
                brush = new SolidBrush(bordercolor);
                SizeF size = g.MeasureString(text, text_font);
                g.DrawString(text, text_font, brush,
                            centroid.X - size.Width / 2,
                            centroid.Y - size.Height / 2);
                brush.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the outline, its hit region and the caption point from vertexes; the caption
        /// point is the integer average of the vertexes.
        /// </summary>
        private void Rebuild()
        {
            graphics_path.Reset();
            graphics_path.AddPolygon(vertexes);
            region.MakeEmpty();
            region.Union(graphics_path);

            centroid.X = 0;
            centroid.Y = 0;
            for (int i = 0; i < vertexes.Length; i++)
            {
                centroid.X += vertexes[i].X;
                centroid.Y += vertexes[i].Y;
            }
            centroid.X /= vertexes.Length;
            centroid.Y /= vertexes.Length;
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
                // A drag starts only when the left button is held inside the outline; once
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
            for (int i = 0; i < vertexes.Length; i++)
            {
                vertexes[i].X += delta.X;
                vertexes[i].Y += delta.Y;
            }
            Rebuild();
            target.Invalidate();
        }
    }
}
