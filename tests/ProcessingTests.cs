using System;
using System.Linq;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The native stand-ins under stubs/ as the program reaches them: kernel32 (mapped by
    /// LiAr.exe.config) through PROCESSING.Init/Deinit, processing.dll through PROCESSING's delegates.
    /// </summary>
    public class ProcessingTests
    {
        /// <summary>A 10 degree polar table: 36 entries, step in radians.</summary>
        const int NANGLES = 36;
        static readonly float RES = (float)(Math.PI / 18);

        public ProcessingTests()
        {
            Assert.Equal(MODULE_STATUS.STATUS_OK, PROCESSING.Init());
        }

        static int[] Flag(int band)
        {
            int[] flags = new int[29];
            flags[band] = 1;
            return flags;
        }

        static double Spl(float re, float im)
        {
            return 20 * Math.Log10(Math.Sqrt(re * re + im * im) / 2e-5);
        }

        [Fact]
        public void DeinitReleasesTheLoadedLibrary()
        {
            Assert.Equal(MODULE_STATUS.STATUS_OK, PROCESSING.Deinit());
        }

        [Fact]
        public void IsoAirLossMatchesTheIsoCheckValue()
        {
            double loss = 0;
            Assert.Equal(0, PROCESSING.IsoAirLoss(1000, 20, 101325, 50, 1000, ref loss));
            Assert.InRange(loss, 4.65, 4.67);
        }

        [Fact]
        public void SourceMapOverwritesTheGridTopRowFirstWithInverseSquareFall()
        {
            float[] re = { 1, 1, 1, 1 }, im = { 1, 1, 1, 1 };
            int nret = PROCESSING.SourceMap(1, 0, 0, new float[] { 1, 2 }, new float[] { 0, 5 }, 2, 2, 0.25f, 343.8f,
                new float[] { 100 }, 0, 0, 0, new float[NANGLES], new float[NANGLES], 1, NANGLES, new float[] { 1000 }, RES,
                re, im, Flag(0), new float[29]);

            Assert.Equal(0, nret);
            // Point (x, y = 0) is in the lower row, so at index ix * ny + 1.
            Assert.Equal(100, Spl(re[1], im[1]), 2);
            Assert.Equal(100 - 20 * Math.Log10(2), Spl(re[3], im[3]), 2);
        }

        [Fact]
        public void SourceOnePointReadsThePolarCounterClockwiseFromTheAimMirroredWhenStacked()
        {
            float[] module = new float[NANGLES];
            module[9] = 10;   // 10 dB down at 90 degrees
            float[] re = new float[1], im = new float[1];
            Func<float, float, float, float, double> spl = (sign, aim, x, y) =>
            {
                Assert.Equal(0, PROCESSING.SourceOnePoint(sign, 0, 0, x, y, 0.25f, 343.8f, new float[] { 100 }, 0, aim, 0,
                    module, new float[NANGLES], 1, NANGLES, new float[] { 1000 }, RES, re, im, 0, new float[29]));
                return Spl(re[0], im[0]);
            };

            double a85 = 85 * Math.PI / 180;
            Assert.Equal(95, spl(1, 0, (float)Math.Cos(a85), (float)Math.Sin(a85)), 2);
            Assert.Equal(90, spl(1, (float)(-Math.PI / 2), 1, 0), 2);
            Assert.Equal(100, spl(-1, 0, 0, 1), 2);
        }

        [Fact]
        public void SourcePointsTakesTheFlaggedBandWithAirLossAndDelayPhase()
        {
            float[] re = new float[3], im = new float[3];
            int nret = PROCESSING.SourcePoints(1, 0, 0, new float[] { 1, 2, 3 }, new float[3], 3, 0.25f, 343.8f,
                new float[] { 80, 100 }, 0, 0, 0.00025f, new float[2 * NANGLES], new float[2 * NANGLES], 2, NANGLES,
                new float[] { 500, 1000 }, RES, re, im, Flag(1), new float[] { 0, 0.5f });

            Assert.Equal(0, nret);
            Assert.Equal(100 - 20 * Math.Log10(2) - 1, Spl(re[1], im[1]), 2);
            double psi = -2 * Math.PI * 1000 * (2 / 343.8 + 0.00025);
            Assert.Equal(0, Math.IEEERemainder(Math.Atan2(im[1], re[1]) - psi, 2 * Math.PI), 3);
        }

        [Fact]
        public void FreqRespOfABypassedBankIsFlatAndAPeakingFilterGivesItsGainAtItsCentre()
        {
            FilterInfo[] filters = new FilterInfo[5];
            float[] mod = new float[1], phase = new float[1];
            PROCESSING.getFreqRespBin(filters, new float[] { 1000 }, 1, mod, phase);
            Assert.Equal(0f, mod[0]);
            Assert.Equal(0f, phase[0]);

            filters[2] = new FilterInfo { enable = true, type = (int)FILTER.PARAMETRIC, freq = 1000, gain = 6, Q = 2 };
            PROCESSING.getFreqRespBin(filters, new float[] { 1000 }, 1, mod, phase);
            Assert.Equal(6, mod[0], 3);
            Assert.Equal(0, phase[0], 3);
        }

        [Fact]
        public void FilterTapsAreIdentityWhenDisabledAndB0B1B2A1A2Otherwise()
        {
            FilterInfo[] filters = new FilterInfo[5];
            filters[2] = new FilterInfo { enable = true, type = (int)FILTER.PARAMETRIC, freq = 1000, gain = 6, Q = 2 };
            float[] taps = new float[25];
            PROCESSING.getFilterTaps(filters, taps);

            Assert.Equal(new float[] { 1, 0, 0, 0, 0 }, taps.Take(5).ToArray());
            // A peaking biquad passes DC unchanged and has the gain (b0 - b2) / (1 - a2) at its centre.
            Assert.Equal(1, (taps[10] + taps[11] + taps[12]) / (1 + taps[13] + taps[14]), 3);
            Assert.Equal(Math.Pow(10, 6 / 20.0), (taps[10] - taps[12]) / (1 - taps[14]), 3);
        }
    }
}
