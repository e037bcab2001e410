using System;
using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Filled closed outline of the mechanical view, such as the frame or a box, with an optional
    /// caption.
    /// </summary>
    public class CFigure : CBlock
    {
        //Menu properties
        private Point centroid;

        //Text properties
        private Font text_font;
        private string text;

        public CFigure(Control tg, Point[] vx, string caption) : base(tg, vx)
        {
            try
            {
                Rebuild();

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
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            // The caption is centred on the vertex average.
            if (text != string.Empty)
            {
                Brush brush = new SolidBrush(bordercolor);
                SizeF size = g.MeasureString(text, text_font);
                g.DrawString(text, text_font, brush,
                            centroid.X - size.Width / 2,
                            centroid.Y - size.Height / 2);
                brush.Dispose();
            }
        }

        /// <summary>
        /// Builds the outline from vertexes, and the caption point as their integer average.
        /// </summary>
        protected override void BuildPath()
        {
            graphics_path.AddPolygon(vertexes);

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
    }
}
