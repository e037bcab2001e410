using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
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

        private static MouseEventArgs Mouse(MouseButtons b, int x, int y)
        {
            return new MouseEventArgs(b, 0, x, y, 0);
        }

        [Fact]
        public void SectionThroughRotatedAreaGivesItsTwoBorderPoints()
        {
            // The line y = 8 meets all four edge lines: two on the outline, two on extensions.
            List<CLAPoint2D> pr = RotatedArea().GetVerticalDrawings(new CLAPoint3D(0, 8, 0), 0);

            Assert.NotNull(pr);
            Assert.Equal(2, pr.Count);
            pr.Sort((a, b) => a.x.CompareTo(b.x));
            Assert.Equal(11.732f, pr[0].x, 2);
            Assert.Equal(0f, pr[0].y, 2);
            Assert.Equal(24.80f, pr[1].x, 2);
            Assert.Equal(2.83f, pr[1].y, 2);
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
                return new CLAPoint3D(a.x + ex * k + ey / len * off, a.y + ey * k - ex / len * off, a.z + (b.z - a.z) * k);
            };

            Assert.True(CLAPoint3D.IsInternalPoint(p, onEdge(0, 0.3f, 0), ref dist));
            Assert.True(CLAPoint3D.IsInternalPoint(p, onEdge(1, 0.7f, 1e-5f), ref dist));
            Assert.True(CLAPoint3D.IsInternalPoint(p, new CLAPoint3D(p[2].x, p[2].y, p[2].z), ref dist));
            Assert.True(CLAPoint3D.IsInternalPoint(p, onEdge(2, 0.5f, -3f), ref dist));
            Assert.False(CLAPoint3D.IsInternalPoint(p, onEdge(2, 0.5f, 0.01f), ref dist));
            Assert.False(CLAPoint3D.IsInternalPoint(p, onEdge(3, 1.05f, 0), ref dist));
            Assert.False(CLAPoint3D.IsInternalPoint(p, onEdge(0, -0.2f, 0), ref dist));
        }

        [Fact]
        public void DraggedSystemMarkerCarriesItsGroupAndDropsAtThePointer()
        {
            Panel panel = new Panel();
            Point[] mark = new Point[] { new Point(50, 50), new Point(56, 44), new Point(44, 44) };
            List<CElement> elements = new List<CElement>
            {
                new CSys(panel, new Point(100, 100), "1"),
                new CMark(panel, mark, mark),       // one array as vertexes and controls
                new CSys(panel, new Point(200, 100), "2"),
            };
            elements[0].Group = 0;
            elements[1].Group = 0;
            elements[2].Group = 1;

            // The view's loop: the dragged element reports the step, its group follows.
            Point delta = Point.Empty;
            Assert.True(elements[0].MouseEventHandler(null, Mouse(MouseButtons.Left, 100, 100), ref delta));
            Assert.True(elements[0].MouseEventHandler(null, Mouse(MouseButtons.Left, 107, 95), ref delta));
            Assert.Equal(new Point(7, -5), delta);
            for (int t = 1; t < elements.Count; t++)
                if (elements[t].Group == elements[0].Group) elements[t].Move(null, delta);
            Assert.False(elements[0].MouseEventHandler(null, Mouse(MouseButtons.None, 107, 95), ref delta));

            Assert.Equal(new Point(107, 95), elements[0].GetControlPoint(0));
            Assert.True(((CSys)elements[0]).Region.IsVisible(115, 95));
            Assert.False(((CSys)elements[0]).Region.IsVisible(93, 100));
            Assert.Equal(new Point(57, 45), elements[1].GetControlPoint(0));
            Assert.Equal(new Point(50, 50), mark[0]);
            Assert.Equal(new Point(200, 100), elements[2].GetControlPoint(0));
        }

        [Fact]
        public void DraggedPinpointMovesTheRiggingButNotTheCentreOfMass()
        {
            Panel panel = new Panel();
            // One array reused for every point, as the mechanical view builds them.
            Point[] parr = new Point[] { new Point(30, 30) };
            CBlock com = new CPoint(panel, parr) { Group = 500 };
            parr[0] = new Point(100, 100);
            CBlock pin = new CPoint(panel, parr) { Group = 1000 };
            CBlock frame = new CFigure(panel, new Point[] {
                new Point(90, 100), new Point(130, 100), new Point(130, 140), new Point(90, 140), new Point(90, 100) },
                string.Empty) { Group = 1000 };
            List<CBlock> blocks = new List<CBlock> { com, pin, frame };

            Point delta = Point.Empty;
            Assert.True(pin.MouseEventHandler(null, Mouse(MouseButtons.Left, 100, 100), ref delta));
            Assert.True(pin.MouseEventHandler(null, Mouse(MouseButtons.Left, 150, 100), ref delta));
            foreach (CBlock b in blocks)
                if (b != pin && b.Group == pin.Group) b.Move(null, delta);
            Assert.False(pin.MouseEventHandler(null, Mouse(MouseButtons.None, 150, 100), ref delta));

            // Hit tests: a left press inside a block starts its drag and reports true.
            Assert.True(frame.MouseEventHandler(null, Mouse(MouseButtons.Left, 175, 120), ref delta));
            Assert.True(com.MouseEventHandler(null, Mouse(MouseButtons.Left, 30, 30), ref delta));
            Assert.False(pin.MouseEventHandler(null, Mouse(MouseButtons.Left, 100, 100), ref delta));
        }

        [Fact]
        public void ProjectBoundsSurviveSaveAndLoad()
        {
            if (Program.settings == null) Program.settings = new CLASettings();
            CLAProject project = new CLAProject("p", DateTime.Now, null, -5.5f, -20.25f, 0.5f, 60.125f, 20f, 15.75f);
            string file = Path.Combine(Path.GetTempPath(), "geometry_" + Guid.NewGuid().ToString("N") + ".prj");
            try
            {
                FileSerializer<CLAProject>.Serialize(file, project);
                CLAProject loaded = FileSerializer<CLAProject>.DeSerialize(file);

                Assert.Equal(-5.5f, loaded.BL.x);
                Assert.Equal(-20.25f, loaded.BL.y);
                Assert.Equal(0.5f, loaded.BL.z);
                Assert.Equal(60.125f, loaded.TR.x);
                Assert.Equal(20f, loaded.TR.y);
                Assert.Equal(15.75f, loaded.TR.z);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
