using System;

namespace LiAr
{
    /// <summary>
    /// Point in project space, in metres. A class rather than a struct, so a project can test its
    /// bounds for null and callers can pass the coordinates by reference.
    /// </summary>
    [Serializable]
    public class CLAPoint3D : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Distance in metres within which a point next to an edge still counts as on it. Points
        /// computed on an edge in float arithmetic land about 1e-6 m to either side of it.
        /// </summary>
        private const float EDGE_TOLERANCE = 1e-3f;

        public float x;
        public float y;
        public float z;

        public CLAPoint3D()
        {
            x = 0.0f;
            y = 0.0f;
            z = 0.0f;
        }

        public CLAPoint3D(float x0, float y0, float z0)
        {
            x = x0;
            y = y0;
            z = z0;
        }

        /// <summary>
        /// Tells whether point lies inside polygon seen from above: z is ignored and the last
        /// vertex joins the first. A point within EDGE_TOLERANCE of an edge counts as inside, so
        /// corners and points computed on an edge are inside, while a point on an edge's
        /// extension beyond the polygon is not. dist receives the plan distance from point to
        /// the nearest edge.
        /// </summary>
        public static bool IsInternalPoint(CLAPoint3D[] polygon, CLAPoint3D point, ref float dist)
        {
            int n = polygon.Length;
            double min_dist = double.MaxValue;
            bool inside = false;

            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                double ax = polygon[j].x, ay = polygon[j].y;
                double bx = polygon[i].x, by = polygon[i].y;
                double ex = bx - ax, ey = by - ay;

                // Distance to the edge segment: the foot of the perpendicular is clamped to the
                // edge, so points past its ends measure to the nearer corner.
                double len2 = ex * ex + ey * ey;
                double t = 0.0;
                if (len2 > 0.0)
                    t = Math.Max(0.0, Math.Min(1.0, ((point.x - ax) * ex + (point.y - ay) * ey) / len2));
                double dx = point.x - (ax + t * ex);
                double dy = point.y - (ay + t * ey);
                min_dist = Math.Min(min_dist, Math.Sqrt(dx * dx + dy * dy));

                // Crossing test: count the edges crossed by a ray from the point towards +x.
                if ((ay > point.y) != (by > point.y))
                {
                    double xc = ax + (point.y - ay) * ex / ey;
                    if (point.x < xc) inside = !inside;
                }
            }

            dist = (float)min_dist;
            return inside || min_dist <= EDGE_TOLERANCE;
        }

        //serialization constructor
        public CLAPoint3D(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            // Retrieve the values from the serialization info and store into the fields
            this.x = (float)info.GetValue("x", typeof(float));
            this.y = (float)info.GetValue("y", typeof(float));
            this.z = (float)info.GetValue("z", typeof(float));
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            info.AddValue("x", x);
            info.AddValue("y", y);
            info.AddValue("z", z);
        }
    }
}
