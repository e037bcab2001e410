using System;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Legend of the audience-area fields (X0, Y0, Z0, Z1, Lx, Ly, angle), opened by the "?"
    /// button of the Audience tab.
    /// </summary>
    public partial class FrmLegend : Form
    {
        public FrmLegend()
        {
            InitializeComponent();
            this.AutoScaleMode = Program.SWScaleMode;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
