namespace LiAr
{
    partial class UCAudienceArea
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblAudienceArea = new System.Windows.Forms.Label();
            this.txtAreaName = new System.Windows.Forms.TextBox();
            this.lbl_X0 = new System.Windows.Forms.Label();
            this.txt_X0 = new System.Windows.Forms.TextBox();
            this.txt_Lx = new System.Windows.Forms.TextBox();
            this.lbl_Lx = new System.Windows.Forms.Label();
            this.txt_Ly = new System.Windows.Forms.TextBox();
            this.lbl_Ly = new System.Windows.Forms.Label();
            this.txt_Y0 = new System.Windows.Forms.TextBox();
            this.lbl_Y0 = new System.Windows.Forms.Label();
            this.txt_angle = new System.Windows.Forms.TextBox();
            this.lbl_angle = new System.Windows.Forms.Label();
            this.txt_Z1 = new System.Windows.Forms.TextBox();
            this.lbl_Z1 = new System.Windows.Forms.Label();
            this.btnRemoveArea = new System.Windows.Forms.Button();
            this.lblAudienceAreaColor = new System.Windows.Forms.Label();
            this.btnColor = new System.Windows.Forms.Button();
            this.txt_Z0 = new System.Windows.Forms.TextBox();
            this.lbl_Z0 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAudienceArea
            // 
            this.lblAudienceArea.AutoSize = true;
            this.lblAudienceArea.Location = new System.Drawing.Point(12, 9);
            this.lblAudienceArea.Name = "lblAudienceArea";
            this.lblAudienceArea.Size = new System.Drawing.Size(94, 13);
            this.lblAudienceArea.TabIndex = 0;
            this.lblAudienceArea.Text = "AUDIENCE AREA";
            // 
            // txtAreaName
            // 
            this.txtAreaName.Location = new System.Drawing.Point(112, 6);
            this.txtAreaName.Name = "txtAreaName";
            this.txtAreaName.Size = new System.Drawing.Size(203, 20);
            this.txtAreaName.TabIndex = 1;
            this.txtAreaName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtAreaName.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_X0
            // 
            this.lbl_X0.AutoSize = true;
            this.lbl_X0.Location = new System.Drawing.Point(22, 35);
            this.lbl_X0.Name = "lbl_X0";
            this.lbl_X0.Size = new System.Drawing.Size(20, 13);
            this.lbl_X0.TabIndex = 2;
            this.lbl_X0.Text = "X0";
            // 
            // txt_X0
            // 
            this.txt_X0.Location = new System.Drawing.Point(48, 32);
            this.txt_X0.Name = "txt_X0";
            this.txt_X0.Size = new System.Drawing.Size(101, 20);
            this.txt_X0.TabIndex = 2;
            this.txt_X0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_X0.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // txt_Lx
            // 
            this.txt_Lx.Location = new System.Drawing.Point(214, 32);
            this.txt_Lx.Name = "txt_Lx";
            this.txt_Lx.Size = new System.Drawing.Size(101, 20);
            this.txt_Lx.TabIndex = 5;
            this.txt_Lx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_Lx.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_Lx
            // 
            this.lbl_Lx.AutoSize = true;
            this.lbl_Lx.Location = new System.Drawing.Point(188, 35);
            this.lbl_Lx.Name = "lbl_Lx";
            this.lbl_Lx.Size = new System.Drawing.Size(18, 13);
            this.lbl_Lx.TabIndex = 4;
            this.lbl_Lx.Text = "Lx";
            // 
            // txt_Ly
            // 
            this.txt_Ly.Location = new System.Drawing.Point(214, 58);
            this.txt_Ly.Name = "txt_Ly";
            this.txt_Ly.Size = new System.Drawing.Size(101, 20);
            this.txt_Ly.TabIndex = 6;
            this.txt_Ly.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_Ly.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_Ly
            // 
            this.lbl_Ly.AutoSize = true;
            this.lbl_Ly.Location = new System.Drawing.Point(188, 61);
            this.lbl_Ly.Name = "lbl_Ly";
            this.lbl_Ly.Size = new System.Drawing.Size(18, 13);
            this.lbl_Ly.TabIndex = 8;
            this.lbl_Ly.Text = "Ly";
            // 
            // txt_Y0
            // 
            this.txt_Y0.Location = new System.Drawing.Point(48, 58);
            this.txt_Y0.Name = "txt_Y0";
            this.txt_Y0.Size = new System.Drawing.Size(101, 20);
            this.txt_Y0.TabIndex = 3;
            this.txt_Y0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_Y0.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_Y0
            // 
            this.lbl_Y0.AutoSize = true;
            this.lbl_Y0.Location = new System.Drawing.Point(22, 61);
            this.lbl_Y0.Name = "lbl_Y0";
            this.lbl_Y0.Size = new System.Drawing.Size(20, 13);
            this.lbl_Y0.TabIndex = 6;
            this.lbl_Y0.Text = "Y0";
            // 
            // txt_angle
            // 
            this.txt_angle.Location = new System.Drawing.Point(214, 110);
            this.txt_angle.Name = "txt_angle";
            this.txt_angle.Size = new System.Drawing.Size(101, 20);
            this.txt_angle.TabIndex = 8;
            this.txt_angle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_angle.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_angle
            // 
            this.lbl_angle.AutoSize = true;
            this.lbl_angle.Location = new System.Drawing.Point(173, 113);
            this.lbl_angle.Name = "lbl_angle";
            this.lbl_angle.Size = new System.Drawing.Size(33, 13);
            this.lbl_angle.TabIndex = 12;
            this.lbl_angle.Text = "angle";
            // 
            // txt_Z1
            // 
            this.txt_Z1.Location = new System.Drawing.Point(214, 84);
            this.txt_Z1.Name = "txt_Z1";
            this.txt_Z1.Size = new System.Drawing.Size(101, 20);
            this.txt_Z1.TabIndex = 7;
            this.txt_Z1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_Z1.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_Z1
            // 
            this.lbl_Z1.AutoSize = true;
            this.lbl_Z1.Location = new System.Drawing.Point(186, 87);
            this.lbl_Z1.Name = "lbl_Z1";
            this.lbl_Z1.Size = new System.Drawing.Size(20, 13);
            this.lbl_Z1.TabIndex = 10;
            this.lbl_Z1.Text = "Z1";
            // 
            // btnRemoveArea
            // 
            this.btnRemoveArea.Location = new System.Drawing.Point(15, 136);
            this.btnRemoveArea.Name = "btnRemoveArea";
            this.btnRemoveArea.Size = new System.Drawing.Size(300, 22);
            this.btnRemoveArea.TabIndex = 10;
            this.btnRemoveArea.Text = "remove this area";
            this.btnRemoveArea.UseVisualStyleBackColor = true;
            this.btnRemoveArea.Click += new System.EventHandler(this.btnRemoveArea_Click);
            // 
            // lblAudienceAreaColor
            // 
            this.lblAudienceAreaColor.AutoSize = true;
            this.lblAudienceAreaColor.Location = new System.Drawing.Point(12, 113);
            this.lblAudienceAreaColor.Name = "lblAudienceAreaColor";
            this.lblAudienceAreaColor.Size = new System.Drawing.Size(30, 13);
            this.lblAudienceAreaColor.TabIndex = 15;
            this.lblAudienceAreaColor.Text = "color";
            this.lblAudienceAreaColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.Blue;
            this.btnColor.Location = new System.Drawing.Point(48, 110);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(101, 20);
            this.btnColor.TabIndex = 9;
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txt_Z0
            // 
            this.txt_Z0.Location = new System.Drawing.Point(48, 84);
            this.txt_Z0.Name = "txt_Z0";
            this.txt_Z0.Size = new System.Drawing.Size(101, 20);
            this.txt_Z0.TabIndex = 4;
            this.txt_Z0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txt_Z0.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lbl_Z0
            // 
            this.lbl_Z0.AutoSize = true;
            this.lbl_Z0.Location = new System.Drawing.Point(22, 87);
            this.lbl_Z0.Name = "lbl_Z0";
            this.lbl_Z0.Size = new System.Drawing.Size(20, 13);
            this.lbl_Z0.TabIndex = 17;
            this.lbl_Z0.Text = "Z0";
            // 
            // UCAudienceArea
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.txt_Z0);
            this.Controls.Add(this.lbl_Z0);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.lblAudienceAreaColor);
            this.Controls.Add(this.btnRemoveArea);
            this.Controls.Add(this.txt_angle);
            this.Controls.Add(this.lbl_angle);
            this.Controls.Add(this.txt_Z1);
            this.Controls.Add(this.lbl_Z1);
            this.Controls.Add(this.txt_Ly);
            this.Controls.Add(this.lbl_Ly);
            this.Controls.Add(this.txt_Y0);
            this.Controls.Add(this.lbl_Y0);
            this.Controls.Add(this.txt_Lx);
            this.Controls.Add(this.lbl_Lx);
            this.Controls.Add(this.txt_X0);
            this.Controls.Add(this.lbl_X0);
            this.Controls.Add(this.txtAreaName);
            this.Controls.Add(this.lblAudienceArea);
            this.Name = "UCAudienceArea";
            this.Size = new System.Drawing.Size(324, 164);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAudienceArea;
        private System.Windows.Forms.TextBox txtAreaName;
        private System.Windows.Forms.Label lbl_X0;
        private System.Windows.Forms.TextBox txt_X0;
        private System.Windows.Forms.TextBox txt_Lx;
        private System.Windows.Forms.Label lbl_Lx;
        private System.Windows.Forms.TextBox txt_Ly;
        private System.Windows.Forms.Label lbl_Ly;
        private System.Windows.Forms.TextBox txt_Y0;
        private System.Windows.Forms.Label lbl_Y0;
        private System.Windows.Forms.TextBox txt_angle;
        private System.Windows.Forms.Label lbl_angle;
        private System.Windows.Forms.TextBox txt_Z1;
        private System.Windows.Forms.Label lbl_Z1;
        private System.Windows.Forms.Button btnRemoveArea;
        private System.Windows.Forms.Label lblAudienceAreaColor;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.TextBox txt_Z0;
        private System.Windows.Forms.Label lbl_Z0;
    }
}
