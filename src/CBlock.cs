using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Base of the shapes drawn on the mechanical view: a filled path around vertexes in screen
    /// coordinates, and a Group tag. Blocks sharing the dragged block's Group are moved along with
    /// it by the view. A block can be dragged with the left mouse button; hover and drag thicken
    /// the border and leave the colours as set.
    /// </summary>
    public abstract class CBlock
    {
        //Drawing properties
        protected Control target;
        protected Point[] vertexes;
        protected GraphicsPath graphics_path;
        protected Color backcolor;
        protected Color bordercolor;
        private Region region;

        //Menu properties
        private Point init_position;

        //State properties
        private int group;
        private bool mouse_hover;
        private bool mouse_select;

        /// <summary>
        /// vx is copied, since the view reuses one array for several blocks.
        /// </summary>
        public CBlock(Control tg, Point[] vx)
        {
            try
            {
                target = tg;
                vertexes = (Point[])vx.Clone();

                //Graphics
                graphics_path = new GraphicsPath();
                region = new Region();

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

        ~CBlock()
        {
            region.Dispose();
            graphics_path.Dispose();
        }

        /// <summary>
        /// Tag chosen by the view; blocks with equal tags are dragged as one.
        /// </summary>
        public int Group
        {
            get { return group; }
            set { group = value; }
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

        /// <summary>
        /// Fills graphics_path from vertexes.
        /// </summary>
        protected abstract void BuildPath();

        /// <summary>
        /// Rebuilds the path and its hit region from vertexes.
        /// </summary>
        protected void Rebuild()
        {
            graphics_path.Reset();
            BuildPath();
            region.MakeEmpty();
            region.Union(graphics_path);
        }

        public virtual void Draw(Graphics g)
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
        /// Returns true while the block is dragged with the left button, with the offset of this
        /// event in delta for the rest of the group; false otherwise, which for a dragged block
        /// means the drag has ended.
        /// </summary>
        public bool MouseEventHandler(Graphics g, MouseEventArgs e, ref Point delta)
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
                // A drag starts only when the left button is held inside the block; once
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

        /// <summary>
        /// Shifts the block by delta and repaints the target.
        /// </summary>
        public void Move(Graphics g, Point delta)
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
