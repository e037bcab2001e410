using System;
using System.Windows.Forms;
using Xunit;

namespace LiAr.Tests
{
    public class DialogTests
    {
        private static FrmOptions ShowOptions()
        {
            Program.settings = new CLASettings();
            Program.settings.__dBMAX__ = 130.0f;
            Program.settings.__dBMIN_plan_ = 70.0f;
            Program.settings.bAimingLines = false;
            Program.project = new CLAProject("t", DateTime.Today, null, -5, -20, 0, 60, 20, 20);
            Program.project.index_split_freq = 12;
            Program.project.areas.Add(new CLAAudienceArea { name = "a1", elevation = 1.7f });
            Program.project.areas.Add(new CLAAudienceArea { name = "a2", elevation = 3.0f });
            FrmOptions frm = new FrmOptions();
            frm.Show();
            return frm;
        }

        private static void SetText(Control parent, string name, string text)
        {
            parent.Controls.Find(name, true)[0].Text = text;
        }

        [Fact]
        public void OptionsOkReturnsEditedAndCurrentValues()
        {
            FrmOptions frm = ShowOptions();
            SetText(frm, "txtMinSect", "75.5");
            SetText(frm.ctrlElements[0], "txtElevation", "2.5");
            frm.ValidateChildren();   // what leaving the text boxes does
            ((Button)frm.Controls.Find("btnOk", true)[0]).PerformClick();

            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.Equal(new float[] { 75.5f, 130f, 70f, 140f },
                new[] { frm.MinValueSPL_sect, frm.MaxValueSPL_sect, frm.MinValueSPL_plan, frm.MaxValueSPL_plan });
            Assert.False(frm.bAimingLines);
            Assert.Equal(12, frm.IndexSplitFreq);
            Assert.Equal(2, frm.ctrlElements.Count);
            Assert.Equal(2.5f, frm.ctrlElements[0].area_elevation);
            Assert.Equal(3.0f, frm.ctrlElements[1].area_elevation);
        }

        [Theory]
        [InlineData("txtMinSect", "130")]
        [InlineData("txtMaxPlan", "60")]
        public void OptionsRefusesMinNotBelowMax(string box, string text)
        {
            FrmOptions frm = ShowOptions();
            SetText(frm, box, text);

            // The warning box is modal: close it from a timer as a user would.
            int warnings = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible)
                    {
                        warnings++;
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            try
            {
                ((Button)frm.Controls.Find("btnOk", true)[0]).PerformClick();
                Assert.Equal(1, warnings);
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.True(frm.Visible);
            }
            finally
            {
                timer.Stop();
                frm.Dispose();
            }
        }

        [Fact]
        public void CommSettingsPreselectsCurrentPortOrNone()
        {
            Program.SysComPorts = new[] { "COM1", "COM3" };
            Program.CurrComPort = "COM3";
            Assert.Equal("COM3", new FrmCommSettings().GetPortName());

            Program.SysComPorts = new string[0];
            Program.CurrComPort = String.Empty;
            Assert.Equal(String.Empty, new FrmCommSettings().GetPortName());
        }
    }
}
