using System;
using Xunit;

namespace LiAr.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void GeneratedVersionParses()
        {
            Assert.NotNull(new Version(typeof(LiAr.CColorMap).Assembly.GetName().Version.ToString()));
        }
    }
}
