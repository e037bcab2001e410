using System;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The rules the network jobs rest on: delays as the boxes hold them, and the global EQ
    /// coefficients as they go on the wire.
    /// </summary>
    public class DspTests
    {
        [Fact]
        public void DelayInSecondsSplitsIntoSamplesAndEighthsAndReadsBack()
        {
            float[] seconds = { 0.0015f, 0.00201f, 0.1f + 2.97f / 48000f, 0.3333f };
            CComm comm = new CComm();
            DSPSettings written = new DSPSettings(1, seconds.Length);
            for (int j = 0; j < seconds.Length; j++)
            {
                // As FrmMain.UpdateDSPSettings fills the settings before a write.
                int delay1 = 0, delay2 = 0;
                comm.DelayCalc(seconds[j] * 48000f, ref delay1, ref delay2);
                written.delay[j] = (uint)delay1;
                written.index_filter[j] = delay2;
                for (int k = 0; k < 32; k++)
                    written.coeffs[j, k] = Filter.filter[delay2, k];
            }
            Assert.Equal(new uint[] { 72, 96, 4803, 15998 }, written.delay);
            Assert.Equal(new int[] { 0, 4, 0, 3 }, written.index_filter);

            // As CmdReadFilter rebuilds what a box returns, and Download turns it into seconds.
            DSPSettings read = new DSPSettings(1, seconds.Length);
            Array.Copy(written.delay, read.delay, seconds.Length);
            Array.Copy(written.index_filter, read.index_filter, seconds.Length);
            read.LoadFitlerCoeffFromIndex();
            Assert.Equal(written.coeffs, read.coeffs);
            for (int j = 0; j < seconds.Length; j++)
            {
                float dly = (read.delay[j] + read.index_filter[j] * 0.125f) / 48000f;
                Assert.InRange(Math.Abs(dly - seconds[j]) * 48000f, 0f, 1f / 16f + 1e-3f);
            }
        }

        [Fact]
        public void FilterRowsDelayByEighthsOfASampleAtUnitGain()
        {
            double centre0 = 0;
            for (int r = 0; r < 8; r++)
            {
                double sum = 0, moment = 0;
                for (int k = 0; k < 32; k++)
                {
                    sum += Filter.filter[r, k];
                    moment += k * Filter.filter[r, k];
                }
                if (r == 0)
                    centre0 = moment / sum;
                Assert.InRange(sum, 1 - 1e-5, 1 + 1e-5);
                Assert.InRange(moment / sum - centre0, r / 8.0 - 1e-3, r / 8.0 + 1e-3);
            }
        }

        [Fact]
        public void GlobalEQCoefficientsPackAsSigned24BitFractions()
        {
            // CmdWriteGlobalEQ sends each coefficient divided by 8, A1 and A2 negated.
            Assert.Equal(0x100000u, DSPSettings.Convert_Float_to_DSPFloat(1f / 8f));
            Assert.Equal(0x1E6666u, DSPSettings.Convert_Float_to_DSPFloat(-(-1.9f) / 8f));
            Assert.Equal(0xF00000u, DSPSettings.Convert_Float_to_DSPFloat(-1f / 8f));
            Assert.Equal(1u, DSPSettings.Convert_Float_to_DSPFloat(0.6f / 8388608f));
            Assert.Equal(0u, DSPSettings.Convert_Float_to_DSPFloat(0.4f / 8388608f));
            Assert.Equal(0xFFFFFFu, DSPSettings.Convert_Float_to_DSPFloat(-0.6f / 8388608f));
            Assert.Equal(0x7FFFFFu, DSPSettings.Convert_Float_to_DSPFloat(8.5f / 8f));
            Assert.Equal(0x800000u, DSPSettings.Convert_Float_to_DSPFloat(-9f / 8f));
        }
    }
}
