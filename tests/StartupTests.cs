using System.Collections.Generic;
using Xunit;

namespace LiAr.Tests
{
    public class StartupTests
    {
        [Fact]
        public void ProgramStartsWithTheSampleModel()
        {
            List<string> messages = Gui.RunProgram(main =>
            {
                Assert.True(Program.bLoadModels);
                Assert.Single(Program.models);
                Assert.NotNull(Program.models[0]);
                Assert.Null(Program.project);
            });
            Assert.Empty(messages);
        }

        [Fact]
        public void NewProjectOpensItsViews()
        {
            List<string> messages = Gui.RunProgram(main =>
            {
                Gui.NewProject(main, System.IO.Path.GetTempPath());
                Assert.NotNull(Program.project);
                Assert.NotNull(main.frmProperties);
                System.Threading.Thread.Sleep(100);
            });
            Assert.Empty(messages);
        }
    }
}
