namespace LiAr
{
    partial class FrmSplash
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barInitProgress = new System.Windows.Forms.ProgressBar();
            this.splashTimer = new System.Windows.Forms.Timer(this.components);
            this.txtInitOutput = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // barInitProgress
            // 
            this.barInitProgress.Location = new System.Drawing.Point(12, 202);
            this.barInitProgress.Name = "barInitProgress";
            this.barInitProgress.Size = new System.Drawing.Size(426, 22);
            this.barInitProgress.TabIndex = 4;
            // 
            // splashTimer
            // 
            this.splashTimer.Tick += new System.EventHandler(this.splashTimer_Tick);
            // 
            // txtInitOutput
            // 
            this.txtInitOutput.BackColor = System.Drawing.Color.Transparent;
            this.txtInitOutput.ForeColor = System.Drawing.Color.DarkGray;
            this.txtInitOutput.Location = new System.Drawing.Point(12, 176);
            this.txtInitOutput.Name = "txtInitOutput";
            this.txtInitOutput.Size = new System.Drawing.Size(426, 23);
            this.txtInitOutput.TabIndex = 5;
            this.txtInitOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVer
            // 
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVer.ForeColor = System.Drawing.Color.DarkGray;
            this.lblVer.Location = new System.Drawing.Point(341, 229);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(97, 14);
            this.lblVer.TabIndex = 6;
            this.lblVer.Text = "v. 1.0";
            this.lblVer.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblVer.Visible = false;
            // 
            // FrmSplash
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.BackgroundImage = global::LiAr.Properties.Resources.splash;
            this.ClientSize = new System.Drawing.Size(450, 250);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.txtInitOutput);
            this.Controls.Add(this.barInitProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSplash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer splashTimer;
        public System.Windows.Forms.ProgressBar barInitProgress;
        private System.Windows.Forms.Label txtInitOutput;
        private System.Windows.Forms.Label lblVer;
    }
}
