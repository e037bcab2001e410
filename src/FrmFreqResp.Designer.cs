namespace LiAr
{
    partial class FrmFreqResp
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFreqResp));
            this.lblSystemMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSystemMessage
            // 
            this.lblSystemMessage.AutoSize = true;
            this.lblSystemMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemMessage.Location = new System.Drawing.Point(3, 3);
            this.lblSystemMessage.Name = "lblSystemMessage";
            this.lblSystemMessage.Size = new System.Drawing.Size(156, 15);
            this.lblSystemMessage.TabIndex = 62;
            this.lblSystemMessage.Text = "no SECTIONAL view selected";
            this.lblSystemMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmFreqResp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.lblSystemMessage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmFreqResp";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Text = "Frequency response";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSystemMessage;
    }
}
