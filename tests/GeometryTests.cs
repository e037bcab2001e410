/*
 * Checks CLAPoint3D.IsInternalPoint against the four corners of a rotated, sloped audience area.
 * The probes sit on its edges, are pushed in or out along an edge normal, or lie past its corners.
 */
using System;
using System.Drawing;
using Xunit;

namespace LiAr.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// Area 20 m x 10 m at (10, 5), rotated 30 degrees, rising from z 0 to z 5.
        /// </summary>
        private static CLAAudienceArea RotatedArea()
        {
            return new CLAAudienceArea("a", Color.Red, 10, 5, 0, 20, 10, 5, 30,
                new CLAPoint3D(-50, -50, 0), new CLAPoint3D(50, 50, 20));
        }

        [Fact]
        public void IsInternalPointTakesBorderWithinToleranceButNotEdgeExtensions()
        {
            CLAPoint3D[] p = RotatedArea().Get3DDrawings();
            float dist = 0;
            Func<int, float, float, CLAPoint3D> onEdge = (i, k, off) =>
            {
                // Point at fraction k of edge p[i]->p[i+1], moved off outwards along the normal.
                CLAPoint3D a = p[i], b = p[(i + 1) % 4];
                float ex = b.x - a.x, ey = b.y - a.y, len = (float)Math.Sqrt(ex * ex + ey * ey);
                // z is interpolated along the edge, so each probe lies on the area's sloping
                // plane.
                return new CLAPoint3D(a.x + ex * k + ey / len * off, a.y + ey * k - ex / len * off, a.z + (b.z - a.z) * k);
            };

            Assert.True(CLAPoint3D.IsInternalPoint(p, onEdge(0, 0.3f, 0), ref dist));
            Assert.True(CLAPoint3D.IsInternalPoint(p, onEdge(1, 0.7f, 1e-5f), ref dist));
            Assert.True(CLAPoint3D.IsInternalPoint(p, new CLAPoint3D(p[2].x, p[2].y, p[2].z), ref dist));
            Assert.True(CLAPoint3D.IsInternalPoint(p, onEdge(2, 0.5f, -3f), ref dist));
            // Together with the 1e-5 case above, this places the border tolerance between 1e-5 and
            // 0.01.
            Assert.False(CLAPoint3D.IsInternalPoint(p, onEdge(2, 0.5f, 0.01f), ref dist));
            // k 1.05 lies on edge 3's line but beyond p[0], so a point on an edge's extension is
            // refused.
            Assert.False(CLAPoint3D.IsInternalPoint(p, onEdge(3, 1.05f, 0), ref dist));
            Assert.False(CLAPoint3D.IsInternalPoint(p, onEdge(0, -0.2f, 0), ref dist));
        }
    }
}
