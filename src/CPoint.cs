using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Small filled circle around a single point of the mechanical view, such as the centre of
    /// mass or a frame pinpoint.
    /// </summary>
    public class CPoint : CBlock
    {
        //Marker size
        private const int RADIUS = 5;

        /// <summary>
        /// vx holds the one point the circle is centred on.
        /// </summary>
        public CPoint(Control tg, Point[] vx) : base(tg, vx)
        {
            Rebuild();
        }

        protected override void BuildPath()
        {
            graphics_path.AddEllipse(vertexes[0].X - RADIUS, vertexes[0].Y - RADIUS, 2 * RADIUS, 2 * RADIUS);
        }
    }
}
