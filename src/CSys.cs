using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Round marker of one system on the plan view, centred on the system position and captioned
    /// with its number. It can be dragged with the left mouse button; control point 0 is the
    /// position and follows the drag. The fill shows the current system, the border shows hover,
    /// drag and a snap onto another system's line.
    /// </summary>
    public class CSys : CElement
    {
        //Marker size
        private const int RADIUS = 10;

        //Drawing properties
        private GraphicsPath graphics_path;
        private Color backcolor;
        private Color bordercolor;
        private Region region;

        //Menu properties
        private Point init_position;

        //Text properties
        private Font text_font;
        private string text;

        //State properties
        private bool mouse_hover;
        private bool mouse_select;
        private bool selected;
        private bool snapped;

        //Default properties
        private readonly Color DEFAULT_BACK_COLOR = Color.White;
        private readonly Color SELECTED_BACK_COLOR = Color.Yellow;
        private readonly Color DEFAULT_BORDER_COLOR = Color.Black;
        private readonly Color MOUSEHOVER_BORDER_COLOR = Color.Red;
        private readonly Color SNAP_BORDER_COLOR = Color.Lime;

        /// <summary>
        /// The vertexes are the corners of the square around position that bounds the circle.
        /// </summary>
        public CSys(Control tg, Point position, string caption)
            : base(tg, new Point[] {
                new Point(position.X - RADIUS, position.Y - RADIUS),
                new Point(position.X + RADIUS, position.Y - RADIUS),
                new Point(position.X + RADIUS, position.Y + RADIUS),
                new Point(position.X - RADIUS, position.Y + RADIUS) },
                new Point[] { position })
        {
            try
            {
                //Graphics
                graphics_path = new GraphicsPath();
                region = new Region();
                Rebuild();

                //Colors
                backcolor = DEFAULT_BACK_COLOR;
                bordercolor = DEFAULT_BORDER_COLOR;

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

        ~CSys()
        {
            if (text_font != null) text_font.Dispose();
            region.Dispose();
            graphics_path.Dispose();
        }

        public Region Region
        {
            get { return region; }
        }

        /// <summary>
        /// Marks this system as the current one.
        /// </summary>
        public void Select()
        {
            selected = true;
        }

        public void Deselect()
        {
            selected = false;
        }

        /// <summary>
        /// Shows that the dragged marker will be dropped onto another system's line.
        /// </summary>
        public void SnapOn()
        {
            snapped = true;
        }

        public void SnapOff()
        {
            snapped = false;
        }

        public override void Draw(Graphics g)
        {
            Pen pen;
            Brush brush;

            SetProperties();

            brush = new SolidBrush(backcolor);
            g.FillPath(brush, graphics_path);
            brush.Dispose();

            pen = new Pen(bordercolor, 2);
            g.DrawPath(pen, graphics_path);
            pen.Dispose();

            // The caption is centred on the system position.
            if (text != string.Empty)
            {
                brush = new SolidBrush(DEFAULT_BORDER_COLOR);
                SizeF size = g.MeasureString(text, text_font);
                g.DrawString(text, text_font, brush,
                            controls[0].X - size.Width / 2,
                            controls[0].Y - size.Height / 2);
                brush.Dispose();
            }
        }

        private void SetProperties()
        {
            if (selected) backcolor = SELECTED_BACK_COLOR;
            else backcolor = DEFAULT_BACK_COLOR;

            if (snapped) bordercolor = SNAP_BORDER_COLOR;
            else if (mouse_select || mouse_hover) bordercolor = MOUSEHOVER_BORDER_COLOR;
            else bordercolor = DEFAULT_BORDER_COLOR;
        }

        /// <summary>
        /// Rebuilds the circle and its hit region from the bounding square in vertexes.
        /// </summary>
        private void Rebuild()
        {
            graphics_path.Reset();
            graphics_path.AddEllipse(vertexes[0].X, vertexes[0].Y,
                                     vertexes[2].X - vertexes[0].X, vertexes[2].Y - vertexes[0].Y);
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
                // A drag starts only when the left button is held inside the marker; once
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
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].X += delta.X;
                controls[i].Y += delta.Y;
            }
            Rebuild();
            target.Invalidate();
        }
    }
}
