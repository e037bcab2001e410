using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// Loads the shipped sample model through ModelReader with the shipped schema, both copied
    /// next to the test assembly by the build.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void SampleModelLoadsWithEverythingTheJobsUse()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Program.SchemaPath = Path.Combine(dir, "modsch.xsd");
            CLAModel model = new ModelReader().LoadModel(Path.Combine(dir, "Models", "SampleArray.mdl"));

            Assert.NotNull(model);
            Assert.Equal(2, model.GetPresets().Count);
            Assert.Equal(new[] { "MAIN", "COMPACT" }, model.GetBoxtypes().Select(b => b.name));
            Assert.Equal(42.5f, model.GetBoxtypes()[0].weight);
            foreach (CLABoxType box in model.GetBoxtypes())
            {
                Assert.True(box.sources.Count >= 2 && box.drawing.Count >= 3 && box.gains.Count > 0 && box.delays.Count > 0);
                Assert.Contains(4, box.splaytypes);
            }
            Assert.Equal(FRAMETYPE.FRAMETYPE_FLOWN, model.GetFrames()[0].type);
            Assert.Equal(FRAMETYPE.FRAMETYPE_STACKED, model.GetFrames()[1].type);
            Assert.All(model.GetFrames(), f => Assert.True(f.pinpoints.Count > 0 && f.drawing.Count >= 3));
            // Every frame and box can be followed by every box.
            foreach (string src in model.GetFrames().Select(f => f.name).Concat(model.GetBoxtypes().Select(b => b.name)))
                foreach (CLABoxType dst in model.GetBoxtypes())
                    Assert.NotEmpty(model.GetConnectors().Single(c => c.src_elem == src && c.dst_elem == dst.name).angles);
            // Each source has its 29-band definition; the last table entry (355 degrees) is read
            // and the beam narrows from 25 Hz to 16 kHz.
            foreach (CLASource src in model.GetBoxtypes().SelectMany(b => b.sources))
            {
                CLASourceDef def = model.GetSourceDefs().Single(d => d.name == src.name);
                Assert.Equal(CLAModel.SPECTRAL_FREQS.Select(f => (float)f), def.spldata.Select(s => s.freq));
                int n = (int)(360 / def.resolution);
                Assert.True(def.spldata[28].levels_V[n - 1] > def.spldata[0].levels_V[n - 1]);
                Assert.True(def.spldata[28].levels_H[n - 1] > def.spldata[0].levels_H[n - 1]);
            }
        }
    }
}
