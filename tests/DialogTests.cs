/*
 * Tests that the Options dialog refuses OK when the minimum sectional level is not below the
 * maximum. It fills Program's global settings and project, shows the form, types a value and
 * presses OK while a timer closes the warning box.
 */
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
            // Find searches all nested children, and indexing [0] throws if no control has that
            // name.
            parent.Controls.Find(name, true)[0].Text = text;
        }

        [Fact]
        public void OptionsRefusesMinNotBelowMax()
        {
            FrmOptions frm = ShowOptions();
            // 130 equals the __dBMAX__ set in ShowOptions, so the minimum is not below the
            // maximum.
            SetText(frm, "txtMinSect", "130");

            // The warning box is modal: close it from a timer as a user would.
            int warnings = 0;
            Timer timer = new Timer { Interval = 100 };
            // A Windows Forms timer ticks on this thread, so it runs inside the message loop that
            // the modal box starts during PerformClick.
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
    }
}
