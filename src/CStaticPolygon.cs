/*
 * Draws a fixed polygon with a hatched fill, a one-pixel border and an optional caption at the
 * vertex centroid. It ignores input: MouseEventHandler always returns false and Move does nothing.
 * The geometry built in the constructor therefore stays where it was created. The finalizer
 * disposes the font, the region and the path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LiAr
{
    public class CStaticPolygon : CElement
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
        private bool skeleton;

        /// <summary>
        /// Takes any number of vertices, unlike the line classes, and passes ctrl on to the base
        /// class. Exceptions are caught and shown in a message box.
        /// </summary>
        public CStaticPolygon(Control tg, Point[] vx, Point[] ctrl) : base(tg, vx, ctrl)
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
        /// the target control's font. This element disposes that font.
        /// </summary>
        public CStaticPolygon(Control tg, Point[] vx, Point[] ctrl, string caption) : base(tg, vx, ctrl)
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

        ~CStaticPolygon()
        {
            if (this.text_font != null) this.text_font.Dispose();
            region.Dispose();
            graphics_path.Dispose();
        }

        public Color BackgroundColor
        {
            set { backcolor = value; }
            get { return backcolor; }

        }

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

        /// <summary>
        /// In normal mode the fill uses a Percent50 HatchBrush with backcolor as its foreground, so
        /// half the pixels take that colour. The caption is drawn in the border colour, and the
        /// border is drawn last so it sits on top.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            Pen pen;
            Brush brush = null;
            pen = new Pen(bordercolor, 1);
            if (skeleton)
            {
                //Skeleton
                pen.Width = 1;
                // Skeleton mode draws only a dashed one-pixel border, with no fill and no caption.
                pen.DashStyle = DashStyle.Dash;
            }
            else
            {
                //Normal mode
                brush = new HatchBrush(HatchStyle.Percent50, backcolor);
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
        /// Vertex mean with integer division. For the square (0,0),(10,0),(10,10),(0,10) it gives
        /// (5,5).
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
            // Does no hit test and changes no state.
            return false;
        }

        //Public
        public override void Move(System.Drawing.Graphics g, Point delta)
        {

        }
    }
}
