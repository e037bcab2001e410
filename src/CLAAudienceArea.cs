/*
 * Models a rectangular audience area on a floor plan: a corner (x0, y0, z0), sides Lx and Ly, a
 * turn angle, and a height z1 for the side Lx away, so the surface slopes from z0 to z1. The
 * checked constructor and SetBounds decide validity against a bounding box, and each drawing
 * method returns null while valid is false. Get3DDrawings builds the four corners and
 * GetHorizontalDrawings their plan view. GetVerticalDrawings cuts those corners with a vertical
 * plane through a system position to get a two-point profile. Name, geometry, color and elevation
 * go through ISerializable under fixed keys.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Collections.Generic;

namespace LiAr
{
    // Audience Area class definition
    [Serializable()]
    public class CLAAudienceArea : ISerializable
    {
        /// <summary>
        /// Used as the elevation of areas accepted by the checked constructor; areas from the
        /// parameterless constructor keep 0.
        /// </summary>
        private const float DEFAULT_ELEVATION = 1.7f;// the default audience elevation

        public string name;
        /// <summary>
        /// Corner of the area; z0 is the height of the two corners on the start edge, z1 the height
        /// of the two corners Lx away along the turned x side.
        /// </summary>
        public float x0, y0, z0;
        public float Lx, Ly, z1;
        /// <summary>
        /// Turn passed to GetRotatedPoint, with the first corner as the pivot.
        /// </summary>
        public float angle;
        public Color color;
        public float elevation;
        /// <summary>
        /// False until the checked constructor or SetBounds accepts the geometry; every drawing
        /// method returns null while it is false.
        /// </summary>
        public bool valid;

        /// <summary>
        /// Gives an empty, invalid area with zero sizes and elevation; SetBounds can make it valid
        /// later.
        /// </summary>
        public CLAAudienceArea()
        {
            name = String.Empty;
            x0 = 0.0f;
            y0 = 0.0f;
            z0 = 0.0f;
            Lx = 0.0f;
            Ly = 0.0f;
            z1 = 0.0f;
            angle = 0.0f;
            elevation = 0.0f;
            valid = false;
        }

        public CLAAudienceArea(string area_name, Color area_color, float p_x0, float p_y0, float p_z0, float p_Lx, float p_Ly, float p_z1, float p_angle, CLAPoint3D pBL, CLAPoint3D pTR)
        {
            // Only the corner (p_x0, p_y0, p_z0) is tested against pBL..pTR; sizes, z1 and angle
            // are taken as given. On failure every field is reset and valid stays false, so
            // callers must check valid.
            if (pBL.x <= p_x0 && p_x0 <= pTR.x && pBL.y <= p_y0 && p_y0 <= pTR.y && pBL.z <= p_z0 && p_z0 <= pTR.z)
            {
                name = area_name;
                color = area_color;
                x0 = p_x0;
                y0 = p_y0;
                z0 = p_z0;
                Lx = p_Lx;
                Ly = p_Ly;
                z1 = p_z1;
                angle = p_angle;
                elevation = DEFAULT_ELEVATION;
                valid = true;
            }
            else
            {
                name = String.Empty;
                color = Color.Black;
                x0 = 0.0f;
                y0 = 0.0f;
                z0 = 0.0f;
                Lx = 0.0f;
                Ly = 0.0f;
                z1 = 0.0f;
                angle = 0.0f;
                elevation = 0.0f;
                valid = false;
            }
        }

        /// <summary>
        /// Corners are built in the order p1, p2, p3, p4 around the rectangle. Then p2..p4 are
        /// passed to GetRotatedPoint with angle and the pivot p1h, which writes their x and y back
        /// through ref; z is not part of that call. Before the turn, x0 = y0 = z0 = 0, Lx 10, Ly 4
        /// and z1 2 give (0,0,0), (10,0,2), (10,4,2) and (0,4,0).
        /// </summary>
        public CLAPoint3D[] Get3DDrawings()
        {
            CLAPoint2D p1h, pr;
            CLAPoint3D p1 = new CLAPoint3D();
            CLAPoint3D p2 = new CLAPoint3D();
            CLAPoint3D p3 = new CLAPoint3D();
            CLAPoint3D p4 = new CLAPoint3D();
            p1h = new CLAPoint2D();
            pr = new CLAPoint2D();
            // BL
            p1.x = x0;
            p1.y = y0;
            p1.z = z0;
            // TL
            p2.x = x0 + Lx;
            p2.y = y0;
            p2.z = z1;
            // TR
            p3.x = x0 + Lx;
            p3.y = y0 + Ly;
            p3.z = z1;
            // BR
            p4.x = x0;
            p4.y = y0 + Ly;
            p4.z = z0;

            // p1h is a 2D copy of the first corner used as the pivot; p1 itself is never passed
            // for rotation.
            p1h.x = p1.x;
            p1h.y = p1.y;

            // pr is loaded with each corner's plan position before its call.
            pr.x = p2.x;
            pr.y = p2.y;
            pr.GetRotatedPoint(angle, p1h, ref p2.x, ref p2.y);

            pr.x = p3.x;
            pr.y = p3.y;
            pr.GetRotatedPoint(angle, p1h, ref p3.x, ref p3.y);

            pr.x = p4.x;
            pr.y = p4.y;
            pr.GetRotatedPoint(angle, p1h, ref p4.x, ref p4.y);
            // The corners are computed even when the area is invalid; the flag only chooses
            // between the array and null.
            if (this.valid == true)
                return new CLAPoint3D[] { p1, p2, p3, p4 };
            else
                return null;
        }

        /// <summary>
        /// Plan-view counterpart of Get3DDrawings, with the same corner order and pivot and no
        /// heights. It uses the GetRotatedPoint overload called on each point with only the angle
        /// and p1.
        /// </summary>
        public CLAPoint2D[] GetHorizontalDrawings()
        {
            CLAPoint2D p1 = new CLAPoint2D();
            CLAPoint2D p2 = new CLAPoint2D();
            CLAPoint2D p3 = new CLAPoint2D();
            CLAPoint2D p4 = new CLAPoint2D();

            // BL
            p1.x = x0;
            p1.y = y0;

            // TL
            p2.x = x0 + Lx;
            p2.y = y0;

            // TR
            p3.x = x0 + Lx;
            p3.y = y0 + Ly;

            // BR
            p4.x = x0;
            p4.y = y0 + Ly;

            p2.GetRotatedPoint(angle, p1);
            p3.GetRotatedPoint(angle, p1);
            p4.GetRotatedPoint(angle, p1);

            if (this.valid == true)
                return new CLAPoint2D[] { p1, p2, p3, p4 };
            else
                return null;
        }

        /// <summary>
        /// Intersects each of the four edges, including the closing edge p4→p1, with the vertical
        /// plane through sys_pos at sys_rot degrees. Hits accepted by CLAPoint3D.IsInternalPoint
        /// are kept as (position along the plane, height) points. The list is returned only when
        /// exactly two hits are kept; zero, one, three or four give null.
        /// </summary>
        public List<CLAPoint2D> GetVerticalDrawings(CLAPoint3D sys_pos, float sys_rot)
        {
            int i;
            List<CLAPoint2D> pr = new List<CLAPoint2D>();
            CLAPoint3D[] p;
            // An invalid area has no corners and gives null.
            p = Get3DDrawings();
            if (p == null) return null;
            float k, kx, ky;
            float x, y, z;
            float dist;
            int errors = 0, nv = 0;

            // alpha is in radians; kx = tan(alpha) and ky = 1 describe the plan line kx·(X −
            // sys_pos.x) = Y − sys_pos.y.
            float alpha = (sys_rot * (float)Math.PI / 180.0f);
            kx = Convert.ToSingle(Math.Tan(alpha));
            ky = 1.0f;
            // The loop covers edges p1→p2, p2→p3 and p3→p4, and leaves i at 3 for the closing edge
            // handled after it.
            for (i = 0; i < p.Length - 1; i++)
            {
                // k locates where edge p[i]→p[i+1] meets the line, as P = p[i] + k·(p[i+1] −
                // p[i]). An edge parallel to the line gives a zero denominator, so k is infinite
                // or NaN and is counted in errors. With sys_rot 0 (kx 0), k = (sys_pos.y −
                // p[i].y)/(p[i+1].y − p[i].y); sys_pos.y 2 on an edge from y 0 to y 4 gives 0.5.
                k = (kx * (sys_pos.x - p[i].x) - ky * (sys_pos.y - p[i].y)) / (kx * (p[i + 1].x - p[i].x) - ky * (p[i + 1].y - p[i].y));
                if (float.IsInfinity(k) == false && float.IsNaN(k) == false)
                {
                    x = p[i].x + (p[i + 1].x - p[i].x) * k;
                    y = p[i].y + (p[i + 1].y - p[i].y) * k;
                    // Height is interpolated with the same k, so a hit halfway along an edge from
                    // z0 to z1 sits at their mean.
                    z = p[i].z + (p[i + 1].z - p[i].z) * k;
                    dist = 0;
                    if (CLAPoint3D.IsInternalPoint(p, new CLAPoint3D(x,y,z), ref dist) == true)
                    {
                        // The horizontal coordinate is the hit's position along the plan line: x
                        // when the line runs along x (kx 0), otherwise x·cos(alpha) +
                        // y·sin(alpha).
                        if (kx == 0.0f)
                        {
                            y = x;
                        }
                        else if (float.IsInfinity(kx))
                        {
                            y = y;
                        }
                        else
                        {
                            y = x * (float)Math.Cos(alpha) + y * (float)Math.Sin(alpha);
                        }

                        x = z;
                        // Stored as (horizontal, height); inserting at index 0 puts later hits
                        // first.
                        pr.Insert(0, new CLAPoint2D(y, x));
                    }
                    else
                        nv++;
                }
                else
                    errors++;
            }

            // Closing edge p4→p1, handled with the same steps as inside the loop.
            k = (kx * (sys_pos.x - p[i].x) - ky * (sys_pos.y - p[i].y)) / (kx * (p[0].x - p[i].x) - ky * (p[0].y - p[i].y));
            if (float.IsInfinity(k) == false && float.IsNaN(k) == false)
            {
                x = p[i].x + (p[0].x - p[i].x) * k;
                y = p[i].y + (p[0].y - p[i].y) * k;
                z = p[i].z + (p[0].z - p[i].z) * k;
                dist = 0;
                if (CLAPoint3D.IsInternalPoint(p, new CLAPoint3D(x, y, z), ref dist) == true)
                {
                    if (kx == 0.0f)
                    {
                        y = x;
                    }
                    else if (float.IsInfinity(kx))
                    {
                        y = y;
                    }
                    else
                    {
                        y = x * (float)Math.Cos(alpha) + y * (float)Math.Sin(alpha);
                    }

                    x = z;
                    pr.Insert(0, new CLAPoint2D(y, x));
                }
                else
                    nv++;
            }
            else
                errors++;

            if (pr.Count == 2 && this.valid == true)
            {
                return pr; 
            }
            else
                return null;
        }

        /// <summary>
        /// Checks all four rotated corners and both heights against pLB..pTR. Nothing changes
        /// unless every one fits; then the corner, sizes, heights and angle are stored, and name
        /// and color are left as they were.
        /// </summary>
        public bool SetBounds(float px0, float py0, float pz0, float pLx, float pLy, float pz1, float pangle, CLAPoint3D pLB, CLAPoint3D pTR)
        {
            CLAPoint2D p1 = new CLAPoint2D();
            CLAPoint2D p2 = new CLAPoint2D();
            CLAPoint2D p3 = new CLAPoint2D();
            CLAPoint2D p4 = new CLAPoint2D();
            p1.x = px0;
            p1.y = py0;

            // TL
            p2.x = px0 + pLx;
            p2.y = py0;

            // TR
            p3.x = px0 + pLx;
            p3.y = py0 + pLy;

            // BR
            p4.x = px0;
            p4.y = py0 + pLy;

            // Uses the same rotation calls as GetHorizontalDrawings, so the corners checked here
            // match the ones later drawn.
            p2.GetRotatedPoint(pangle, p1);
            p3.GetRotatedPoint(pangle, p1);
            p4.GetRotatedPoint(pangle, p1);

            // With pLB.z 0 and pTR.z 10, a z1 of 12 fails even when every corner fits in plan.
            if (p1.x < pLB.x || p1.x > pTR.x || p1.y < pLB.y || p1.y > pTR.y || p2.x < pLB.x || p2.x > pTR.x || p2.y < pLB.y || p2.y > pTR.y || p3.x < pLB.x || p3.x  > pTR.x || p3.y < pLB.y || p3.y > pTR.y || p4.x < pLB.x || p4.x > pTR.x || p4.y< pLB.y || p4.y > pTR.y || pz0 < pLB.z || pz0 > pTR.z || pz1 < pLB.z || pz1 > pTR.z)
            {
                return false;
            }
            else
            {
                x0 = px0;
                y0 = py0;
                z0 = pz0;
                Lx = pLx;
                Ly = pLy;
                z1 = pz1;
                angle = pangle;

                // Setting valid here lets an area left invalid by the checked constructor become
                // usable; elevation is not touched.
                valid = true;
                return true;
            }
        }

        /// <summary>
        /// Reads back the ten values under the keys GetObjectData uses; renaming a key on one side
        /// breaks data written by the other.
        /// </summary>
        public CLAAudienceArea (SerializationInfo info, StreamingContext ctxt)
        {
            name = (String)info.GetValue("name", typeof(string));
            x0 = (float)info.GetValue("x0", typeof(float));
            y0 = (float)info.GetValue("y0", typeof(float));
            z0 = (float)info.GetValue("z0", typeof(float));
            Lx = (float)info.GetValue("Lx", typeof(float));
            Ly = (float)info.GetValue("Ly", typeof(float));
            z1 = (float)info.GetValue("z1", typeof(float));
            angle = (float)info.GetValue("angle", typeof(float));
            color = (Color)info.GetValue("color", typeof(Color));
            elevation = (float)info.GetValue("elevation", typeof(float));
       }


        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("name", name);
            info.AddValue("x0", x0);
            info.AddValue("y0", y0);
            info.AddValue("z0", z0);
            info.AddValue("Lx", Lx);
            info.AddValue("Ly", Ly);
            info.AddValue("z1", z1);
            info.AddValue("angle", angle);
            info.AddValue("color", color);
            info.AddValue("elevation", elevation);
        }
    }
}
