/*
 * Yes/No confirmation dialog for changing the frame type, with an optional red note below the
 * message. The caller sets the note's visibility at construction and reads DialogResult once the
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace LiAr
{
    public partial class FrmMsgBoxFrame : Form
    {
        public FrmMsgBoxFrame(bool bShowNB)
        {
            InitializeComponent();

            // Set after InitializeComponent, so it replaces the designer's AutoScaleMode.None.
            this.AutoScaleMode = Program.SWScaleMode;

            IMG_image.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Information.Handle);
            if (bShowNB == false)
            {
                LBL_textNB.Visible = false;
                LBL_text.Location = new System.Drawing.Point(66, 20);
                IMG_image.Location = new System.Drawing.Point(28, 28);
                // Shrinks the outer height to 160 pixels and keeps the width, since the hidden
                // note no longer needs room.
                this.Size = new System.Drawing.Size(this.Width, 160);

            }
        }

        private void BTN_no_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void BTN_yes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
    }
}
