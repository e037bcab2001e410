namespace LiAr
{
    partial class FrmOptions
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
            this.txtMinSect = new System.Windows.Forms.TextBox();
            this.lblMinSect = new System.Windows.Forms.Label();
            this.txtMaxSect = new System.Windows.Forms.TextBox();
            this.lblMaxSect = new System.Windows.Forms.Label();
            this.boxSect = new System.Windows.Forms.GroupBox();
            this.txtMinPlan = new System.Windows.Forms.TextBox();
            this.lblMinPlan = new System.Windows.Forms.Label();
            this.txtMaxPlan = new System.Windows.Forms.TextBox();
            this.lblMaxPlan = new System.Windows.Forms.Label();
            this.boxPlan = new System.Windows.Forms.GroupBox();
            this.chkAimingLines = new System.Windows.Forms.CheckBox();
            this.lblSplitFreq = new System.Windows.Forms.Label();
            this.cmbSplitFreq = new System.Windows.Forms.ComboBox();
            this.boxElevation = new System.Windows.Forms.GroupBox();
            this.panElevation = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.boxSect.SuspendLayout();
            this.boxPlan.SuspendLayout();
            this.boxElevation.SuspendLayout();
            this.SuspendLayout();
            // 
            // boxSect
            // 
            this.boxSect.Controls.Add(this.txtMaxSect);
            this.boxSect.Controls.Add(this.lblMaxSect);
            this.boxSect.Controls.Add(this.txtMinSect);
            this.boxSect.Controls.Add(this.lblMinSect);
            this.boxSect.Location = new System.Drawing.Point(12, 12);
            this.boxSect.Name = "boxSect";
            this.boxSect.Size = new System.Drawing.Size(330, 52);
            this.boxSect.TabIndex = 0;
            this.boxSect.TabStop = false;
            this.boxSect.Text = "Sectional view SPL range";
            // 
            // lblMinSect
            // 
            this.lblMinSect.AutoSize = true;
            this.lblMinSect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinSect.Location = new System.Drawing.Point(15, 22);
            this.lblMinSect.Name = "lblMinSect";
            this.lblMinSect.Size = new System.Drawing.Size(49, 13);
            this.lblMinSect.TabIndex = 10;
            this.lblMinSect.Text = "Min (dB)";
            // 
            // txtMinSect
            // 
            this.txtMinSect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMinSect.Location = new System.Drawing.Point(70, 19);
            this.txtMinSect.Name = "txtMinSect";
            this.txtMinSect.Size = new System.Drawing.Size(59, 20);
            this.txtMinSect.TabIndex = 1;
            this.txtMinSect.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtMinSect.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblMaxSect
            // 
            this.lblMaxSect.AutoSize = true;
            this.lblMaxSect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxSect.Location = new System.Drawing.Point(160, 22);
            this.lblMaxSect.Name = "lblMaxSect";
            this.lblMaxSect.Size = new System.Drawing.Size(52, 13);
            this.lblMaxSect.TabIndex = 11;
            this.lblMaxSect.Text = "Max (dB)";
            // 
            // txtMaxSect
            // 
            this.txtMaxSect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaxSect.Location = new System.Drawing.Point(218, 19);
            this.txtMaxSect.Name = "txtMaxSect";
            this.txtMaxSect.Size = new System.Drawing.Size(59, 20);
            this.txtMaxSect.TabIndex = 2;
            this.txtMaxSect.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtMaxSect.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // boxPlan
            // 
            this.boxPlan.Controls.Add(this.txtMaxPlan);
            this.boxPlan.Controls.Add(this.lblMaxPlan);
            this.boxPlan.Controls.Add(this.txtMinPlan);
            this.boxPlan.Controls.Add(this.lblMinPlan);
            this.boxPlan.Location = new System.Drawing.Point(12, 70);
            this.boxPlan.Name = "boxPlan";
            this.boxPlan.Size = new System.Drawing.Size(330, 52);
            this.boxPlan.TabIndex = 3;
            this.boxPlan.TabStop = false;
            this.boxPlan.Text = "Plan view SPL range";
            // 
            // lblMinPlan
            // 
            this.lblMinPlan.AutoSize = true;
            this.lblMinPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinPlan.Location = new System.Drawing.Point(15, 22);
            this.lblMinPlan.Name = "lblMinPlan";
            this.lblMinPlan.Size = new System.Drawing.Size(49, 13);
            this.lblMinPlan.TabIndex = 12;
            this.lblMinPlan.Text = "Min (dB)";
            // 
            // txtMinPlan
            // 
            this.txtMinPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMinPlan.Location = new System.Drawing.Point(70, 19);
            this.txtMinPlan.Name = "txtMinPlan";
            this.txtMinPlan.Size = new System.Drawing.Size(59, 20);
            this.txtMinPlan.TabIndex = 4;
            this.txtMinPlan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtMinPlan.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblMaxPlan
            // 
            this.lblMaxPlan.AutoSize = true;
            this.lblMaxPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxPlan.Location = new System.Drawing.Point(160, 22);
            this.lblMaxPlan.Name = "lblMaxPlan";
            this.lblMaxPlan.Size = new System.Drawing.Size(52, 13);
            this.lblMaxPlan.TabIndex = 13;
            this.lblMaxPlan.Text = "Max (dB)";
            // 
            // txtMaxPlan
            // 
            this.txtMaxPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaxPlan.Location = new System.Drawing.Point(218, 19);
            this.txtMaxPlan.Name = "txtMaxPlan";
            this.txtMaxPlan.Size = new System.Drawing.Size(59, 20);
            this.txtMaxPlan.TabIndex = 5;
            this.txtMaxPlan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtMaxPlan.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // chkAimingLines
            // 
            this.chkAimingLines.AutoSize = true;
            this.chkAimingLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAimingLines.Location = new System.Drawing.Point(15, 132);
            this.chkAimingLines.Name = "chkAimingLines";
            this.chkAimingLines.Size = new System.Drawing.Size(111, 17);
            this.chkAimingLines.TabIndex = 6;
            this.chkAimingLines.Text = "Show aiming lines";
            this.chkAimingLines.UseVisualStyleBackColor = true;
            // 
            // lblSplitFreq
            // 
            this.lblSplitFreq.AutoSize = true;
            this.lblSplitFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitFreq.Location = new System.Drawing.Point(12, 160);
            this.lblSplitFreq.Name = "lblSplitFreq";
            this.lblSplitFreq.Size = new System.Drawing.Size(79, 13);
            this.lblSplitFreq.TabIndex = 14;
            this.lblSplitFreq.Text = "Split frequency";
            // 
            // cmbSplitFreq
            // 
            this.cmbSplitFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSplitFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSplitFreq.FormattingEnabled = true;
            this.cmbSplitFreq.Items.AddRange(new object[] {
            "25 Hz",
            "31.5 Hz",
            "40 Hz",
            "50 Hz",
            "63 Hz",
            "80 Hz",
            "100 Hz",
            "125 Hz",
            "160 Hz",
            "200 Hz",
            "250 Hz",
            "315 Hz",
            "400 Hz",
            "500 Hz",
            "630 Hz",
            "800 Hz",
            "1000 Hz",
            "1250 Hz",
            "1600 Hz",
            "2000 Hz",
            "2500 Hz",
            "3150 Hz",
            "4000 Hz",
            "5000 Hz",
            "6300 Hz",
            "8000 Hz",
            "10000 Hz",
            "12500 Hz",
            "16000 Hz"});
            this.cmbSplitFreq.Location = new System.Drawing.Point(100, 157);
            this.cmbSplitFreq.Name = "cmbSplitFreq";
            this.cmbSplitFreq.Size = new System.Drawing.Size(90, 21);
            this.cmbSplitFreq.TabIndex = 7;
            // 
            // boxElevation
            // 
            this.boxElevation.Controls.Add(this.panElevation);
            this.boxElevation.Location = new System.Drawing.Point(12, 188);
            this.boxElevation.Name = "boxElevation";
            this.boxElevation.Size = new System.Drawing.Size(330, 170);
            this.boxElevation.TabIndex = 8;
            this.boxElevation.TabStop = false;
            this.boxElevation.Text = "Audience elevation";
            // 
            // panElevation
            // 
            this.panElevation.AutoScroll = true;
            this.panElevation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panElevation.Location = new System.Drawing.Point(3, 16);
            this.panElevation.Name = "panElevation";
            this.panElevation.Size = new System.Drawing.Size(324, 151);
            this.panElevation.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(182, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(265, 366);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(77, 24);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(354, 402);
            this.ControlBox = false;
            this.Controls.Add(this.boxSect);
            this.Controls.Add(this.boxPlan);
            this.Controls.Add(this.chkAimingLines);
            this.Controls.Add(this.lblSplitFreq);
            this.Controls.Add(this.cmbSplitFreq);
            this.Controls.Add(this.boxElevation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.boxSect.ResumeLayout(false);
            this.boxSect.PerformLayout();
            this.boxPlan.ResumeLayout(false);
            this.boxPlan.PerformLayout();
            this.boxElevation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtMinSect;
        private System.Windows.Forms.Label lblMinSect;
        private System.Windows.Forms.TextBox txtMaxSect;
        private System.Windows.Forms.Label lblMaxSect;
        private System.Windows.Forms.GroupBox boxSect;
        private System.Windows.Forms.TextBox txtMinPlan;
        private System.Windows.Forms.Label lblMinPlan;
        private System.Windows.Forms.TextBox txtMaxPlan;
        private System.Windows.Forms.Label lblMaxPlan;
        private System.Windows.Forms.GroupBox boxPlan;
        private System.Windows.Forms.CheckBox chkAimingLines;
        private System.Windows.Forms.Label lblSplitFreq;
        private System.Windows.Forms.ComboBox cmbSplitFreq;
        private System.Windows.Forms.GroupBox boxElevation;
        private System.Windows.Forms.Panel panElevation;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
    }
}
