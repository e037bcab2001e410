using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Base of the shapes drawn on the mechanical view: vertexes in screen coordinates and a Group
    /// tag. Blocks sharing the dragged block's Group are moved along with it by the view.
    /// </summary>
    public abstract class CBlock
    {
        //Drawing properties
        protected Control target;
        protected Point[] vertexes;

        //State properties
        private int group;

        /// <summary>
        /// vx is copied, since the view reuses one array for several blocks.
        /// </summary>
        public CBlock(Control tg, Point[] vx)
        {
            target = tg;
            vertexes = (Point[])vx.Clone();
        }

        /// <summary>
        /// Tag chosen by the view; blocks with equal tags are dragged as one.
        /// </summary>
        public int Group
        {
            get { return group; }
            set { group = value; }
        }

        public abstract void Draw(Graphics g);

        /// <summary>
        /// Returns true while the block is dragged with the left button, with the offset of this
        /// event in delta for the rest of the group; false otherwise, which for a dragged block
        /// means the drag has ended.
        /// </summary>
        public abstract bool MouseEventHandler(Graphics g, MouseEventArgs e, ref Point delta);

        /// <summary>
        /// Shifts the block by delta and repaints the target.
        /// </summary>
        public abstract void Move(Graphics g, Point delta);
    }
}
