namespace LiAr
{
	partial class FrmMsgBoxFrame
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.PNL_bottom = new System.Windows.Forms.Panel();
			this.BTN_yes = new System.Windows.Forms.Button();
			this.BTN_no = new System.Windows.Forms.Button();
			this.IMG_image = new System.Windows.Forms.PictureBox();
			this.LBL_text = new System.Windows.Forms.Label();
			this.LBL_textNB = new System.Windows.Forms.Label();
			this.PNL_bottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IMG_image)).BeginInit();
			this.SuspendLayout();
			// 
			// PNL_bottom
			// 
			this.PNL_bottom.BackColor = System.Drawing.SystemColors.Control;
			this.PNL_bottom.Controls.Add(this.BTN_yes);
			this.PNL_bottom.Controls.Add(this.BTN_no);
			this.PNL_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PNL_bottom.Location = new System.Drawing.Point(0, 115);
			this.PNL_bottom.Name = "PNL_bottom";
			this.PNL_bottom.Size = new System.Drawing.Size(368, 49);
			this.PNL_bottom.TabIndex = 6;
			// 
			// BTN_yes
			// 
			this.BTN_yes.Location = new System.Drawing.Point(179, 14);
			this.BTN_yes.Name = "BTN_yes";
			this.BTN_yes.Size = new System.Drawing.Size(85, 23);
			this.BTN_yes.TabIndex = 1;
			this.BTN_yes.Text = "Yes";
			this.BTN_yes.UseVisualStyleBackColor = true;
			this.BTN_yes.Click += new System.EventHandler(this.BTN_yes_Click);
			// 
			// BTN_no
			// 
			this.BTN_no.Location = new System.Drawing.Point(271, 14);
			this.BTN_no.Name = "BTN_no";
			this.BTN_no.Size = new System.Drawing.Size(85, 23);
			this.BTN_no.TabIndex = 0;
			this.BTN_no.Text = "No";
			this.BTN_no.UseVisualStyleBackColor = true;
			this.BTN_no.Click += new System.EventHandler(this.BTN_no_Click);
			// 
			// IMG_image
			// 
			this.IMG_image.Location = new System.Drawing.Point(28, 36);
			this.IMG_image.Name = "IMG_image";
			this.IMG_image.Size = new System.Drawing.Size(32, 32);
			this.IMG_image.TabIndex = 5;
			this.IMG_image.TabStop = false;
			// 
			// LBL_text
			// 
			this.LBL_text.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_text.Location = new System.Drawing.Point(66, 13);
			this.LBL_text.Name = "LBL_text";
			this.LBL_text.Size = new System.Drawing.Size(290, 50);
			this.LBL_text.TabIndex = 4;
			this.LBL_text.Text = "Changing frame type, the current system setup will reset.\r\nAre you sure to conti" +
    "nue?";
			// 
			// LBL_textNB
			// 
			this.LBL_textNB.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_textNB.ForeColor = System.Drawing.Color.Red;
			this.LBL_textNB.Location = new System.Drawing.Point(66, 68);
			this.LBL_textNB.Name = "LBL_textNB";
			this.LBL_textNB.Size = new System.Drawing.Size(287, 42);
			this.LBL_textNB.TabIndex = 7;
			this.LBL_textNB.Text = "NB: In stack configuration the speakers must be mounted upside down.";
			// 
			// FrmMsgBoxFrame
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(368, 164);
			this.Controls.Add(this.LBL_textNB);
			this.Controls.Add(this.PNL_bottom);
			this.Controls.Add(this.IMG_image);
			this.Controls.Add(this.LBL_text);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmMsgBoxFrame";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Warning";
			this.PNL_bottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.IMG_image)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel PNL_bottom;
		private System.Windows.Forms.Button BTN_no;
		private System.Windows.Forms.PictureBox IMG_image;
		private System.Windows.Forms.Label LBL_text;
		private System.Windows.Forms.Button BTN_yes;
		private System.Windows.Forms.Label LBL_textNB;
	}
}
