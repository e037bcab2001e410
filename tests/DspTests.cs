using System;
using Xunit;

namespace LiAr.Tests
{
    /// <summary>
    /// The rule the global EQ job rests on: its coefficients as they go on the wire.
    /// </summary>
    public class DspTests
    {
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
