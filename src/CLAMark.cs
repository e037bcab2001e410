/*
 * Holds a captioned, colored marker at a 3D position with a six-point outline that GetVertexes
 * moves onto a screen point. Each SetPosition call also calls Program.mainform.UpdateFreqRespArea,
 * and position, caption, color and outline are serialized.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace LiAr
{
    [Serializable()]
    public class CLAMark : ISerializable
    {
        private CLAPoint3D pos;
        public Point[] vx_rel;  // vertexes relative to the position
        public string caption;
        public Color color;
        public bool visible;
        public bool valid;

        public CLAMark(string capt, Color clr)
        {
            pos = new CLAPoint3D();
            caption = capt;
            color = clr;
            visible = true;
            valid = true;

            // Outline offsets, with negative Y pointing away from the tip: the tip at (0,0) widens
            // to ±6 at Y −6 and ±4 at Y −20, then returns to (0,0), so the polygon closes on
            // itself.
            vx_rel = new Point[6];
            vx_rel[0].X = 0;
            vx_rel[0].Y = 0;
            vx_rel[1].X = 6;
            vx_rel[1].Y = -6;
            vx_rel[2].X = 4;
            vx_rel[2].Y = -20;
            vx_rel[3].X = -4;
            vx_rel[3].Y = -20;
            vx_rel[4].X = -6;
            vx_rel[4].Y = -6;
            vx_rel[5].X = 0;
            vx_rel[5].Y = 0;
        }

        /// <summary>
        /// Adds pr to each offset; pr (100,50) gives (100,50), (106,44), (104,30), (96,30),
        /// (94,44), (100,50). Exactly six offsets are read, so vx_rel needs at least six entries.
        /// </summary>
        public Point[] GetVertexes(Point pr)
        {
            int i;
            Point[] pv;

            pv = new Point[6];

            for (i = 0; i < 6; i++)
            {
                pv[i].X = pr.X + vx_rel[i].X;
                pv[i].Y = pr.Y + vx_rel[i].Y;
            }
            return pv;
        }

        /// <summary>
        /// Keeps z as it was; both overloads notify the main form after every change.
        /// </summary>
        public void SetPosition(float x, float y)
        {
            pos.x = x;
            pos.y = y;
            Program.mainform.UpdateFreqRespArea();
        }

        public void SetPosition(float x, float y, float z)
        {
            pos.x = x;
            pos.y = y;
            pos.z = z;
            Program.mainform.UpdateFreqRespArea();
        }

        public CLAPoint3D Position3D
        {
            get { return this.pos; }
        }

        public CLAPoint2D Position2D
        {
            get { return new CLAPoint2D(this.pos.x, this.pos.y); }
        }

        /// <summary>
        /// Restores caption under the key capt; visible and valid are not among the keys and keep
        /// their default values.
        /// </summary>
        public CLAMark(SerializationInfo info, StreamingContext ctxt)
        {
            pos = (CLAPoint3D)info.GetValue("pos", typeof(CLAPoint3D));
            caption = (String)info.GetValue("capt", typeof(string));
            color = (Color)info.GetValue("color", typeof(Color));
            vx_rel = (Point[])info.GetValue("vx_rel", typeof(Point[]));
        }


        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("pos", pos);
            info.AddValue("capt", caption);
            info.AddValue("color", color);
            info.AddValue("vx_rel", vx_rel);
        }
    }


}
