using System;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Settings > COMM settings: picks the serial port among Program.SysComPorts, starting from
    /// Program.CurrComPort. Baud rate and framing are fixed by CComm.Open.
    /// </summary>
    public partial class FrmCommSettings : Form
    {
        public FrmCommSettings()
        {
            InitializeComponent();
            this.AutoScaleMode = Program.SWScaleMode;

            cmbPort.Items.AddRange(Program.SysComPorts);
            cmbPort.SelectedIndex = cmbPort.Items.IndexOf(Program.CurrComPort);
        }

        /// <summary>
        /// The chosen port name, or String.Empty when no port is selected.
        /// </summary>
        public string GetPortName()
        {
            if (cmbPort.SelectedIndex < 0)
                return String.Empty;
            return (string)cmbPort.SelectedItem;
        }

        #region BUTTONS

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion BUTTONS
    }
}
