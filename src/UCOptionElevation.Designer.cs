namespace LiAr
{
    partial class UCOptionElevation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblElevationUM = new System.Windows.Forms.Label();
            this.txtElevation = new System.Windows.Forms.TextBox();
            this.lblElevation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblElevationUM
            // 
            this.lblElevationUM.AutoSize = true;
            this.lblElevationUM.Location = new System.Drawing.Point(223, 6);
            this.lblElevationUM.Name = "lblElevationUM";
            this.lblElevationUM.Size = new System.Drawing.Size(15, 13);
            this.lblElevationUM.TabIndex = 8;
            this.lblElevationUM.Text = "m";
            // 
            // txtElevation
            // 
            this.txtElevation.Location = new System.Drawing.Point(150, 3);
            this.txtElevation.Name = "txtElevation";
            this.txtElevation.Size = new System.Drawing.Size(67, 20);
            this.txtElevation.TabIndex = 7;
            this.txtElevation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtElevation.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblElevation
            // 
            this.lblElevation.Location = new System.Drawing.Point(3, 6);
            this.lblElevation.Name = "lblElevation";
            this.lblElevation.Size = new System.Drawing.Size(141, 14);
            this.lblElevation.TabIndex = 6;
            this.lblElevation.Text = "Elevation";
            this.lblElevation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UCOptionElevation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblElevationUM);
            this.Controls.Add(this.txtElevation);
            this.Controls.Add(this.lblElevation);
            this.Name = "UCOptionElevation";
            this.Size = new System.Drawing.Size(300, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblElevationUM;
        private System.Windows.Forms.TextBox txtElevation;
        private System.Windows.Forms.Label lblElevation;
    }
}
