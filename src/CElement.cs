using System.Drawing;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Base of the shapes drawn on the plan and sectional views: vertexes and optional control
    /// points in screen coordinates that travel together, and a Group tag. Elements sharing the
    /// dragged element's Group are moved along with it by the views.
    /// </summary>
    public abstract class CElement
    {
        //Drawing properties
        protected Control target;
        protected Point[] vertexes;
        protected Point[] controls;

        //State properties
        private int group;

        /// <summary>
        /// vx and ctrl are copied, since subclasses shift their points in place and callers pass
        /// one array as both vx and ctrl or reuse it for several elements. controls stays null
        /// when ctrl is null.
        /// </summary>
        public CElement(Control tg, Point[] vx, Point[] ctrl)
        {
            target = tg;
            vertexes = (Point[])vx.Clone();
            if (ctrl != null) controls = (Point[])ctrl.Clone();
            else controls = null;
        }

        /// <summary>
        /// Tag chosen by the view; elements with equal tags are dragged as one.
        /// </summary>
        public int Group
        {
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// Current screen position of a control point; it follows every drag and Move.
        /// </summary>
        public Point GetControlPoint(int index)
        {
            return controls[index];
        }

        public abstract void Draw(Graphics g);

        /// <summary>
        /// Returns true while the element is dragged with the left button, with the offset of
        /// this event in delta for the rest of the group; false otherwise, which for a dragged
        /// element means the drag has ended.
        /// </summary>
        public abstract bool MouseEventHandler(Graphics g, MouseEventArgs e, ref Point delta);

        /// <summary>
        /// Shifts the element by delta and repaints the target.
        /// </summary>
        public abstract void Move(Graphics g, Point delta);
    }
}
