namespace LiAr
{
    partial class FrmNewProject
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
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSystem = new System.Windows.Forms.Label();
            this.cmbSystem = new System.Windows.Forms.ComboBox();
            this.txtXSup = new System.Windows.Forms.TextBox();
            this.lblXsup = new System.Windows.Forms.Label();
            this.lblYsup = new System.Windows.Forms.Label();
            this.txtYSup = new System.Windows.Forms.TextBox();
            this.lblYInf = new System.Windows.Forms.Label();
            this.txtYInf = new System.Windows.Forms.TextBox();
            this.lblXInf = new System.Windows.Forms.Label();
            this.txtXInf = new System.Windows.Forms.TextBox();
            this.boxArea = new System.Windows.Forms.GroupBox();
            this.lblZSup = new System.Windows.Forms.Label();
            this.lblZInf = new System.Windows.Forms.Label();
            this.txtZSup = new System.Windows.Forms.TextBox();
            this.txtZInf = new System.Windows.Forms.TextBox();
            this.boxArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtProjectName
            // 
            this.txtProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProjectName.Location = new System.Drawing.Point(106, 35);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(276, 20);
            this.txtProjectName.TabIndex = 3;
            this.txtProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtProjectName.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectName.Location = new System.Drawing.Point(13, 38);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(69, 13);
            this.lblProjectName.TabIndex = 16;
            this.lblProjectName.Text = "Project name";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(307, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(390, 203);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(77, 24);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtLocation
            // 
            this.txtLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLocation.Location = new System.Drawing.Point(106, 9);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(276, 20);
            this.txtLocation.TabIndex = 1;
            this.txtLocation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtLocation.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocation.Location = new System.Drawing.Point(13, 12);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(48, 13);
            this.lblLocation.TabIndex = 18;
            this.lblLocation.Text = "Location";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(390, 6);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(77, 24);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSystem
            // 
            this.lblSystem.AutoSize = true;
            this.lblSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystem.Location = new System.Drawing.Point(13, 64);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(41, 13);
            this.lblSystem.TabIndex = 21;
            this.lblSystem.Text = "System";
            // 
            // cmbSystem
            // 
            this.cmbSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSystem.FormattingEnabled = true;
            this.cmbSystem.Location = new System.Drawing.Point(106, 61);
            this.cmbSystem.Name = "cmbSystem";
            this.cmbSystem.Size = new System.Drawing.Size(276, 21);
            this.cmbSystem.TabIndex = 4;
            // 
            // txtXSup
            // 
            this.txtXSup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtXSup.Location = new System.Drawing.Point(186, 23);
            this.txtXSup.Name = "txtXSup";
            this.txtXSup.Size = new System.Drawing.Size(59, 20);
            this.txtXSup.TabIndex = 6;
            this.txtXSup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtXSup.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblXsup
            // 
            this.lblXsup.AutoSize = true;
            this.lblXsup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXsup.Location = new System.Drawing.Point(146, 26);
            this.lblXsup.Name = "lblXsup";
            this.lblXsup.Size = new System.Drawing.Size(34, 13);
            this.lblXsup.TabIndex = 26;
            this.lblXsup.Text = "X sup";
            // 
            // lblYsup
            // 
            this.lblYsup.AutoSize = true;
            this.lblYsup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYsup.Location = new System.Drawing.Point(146, 52);
            this.lblYsup.Name = "lblYsup";
            this.lblYsup.Size = new System.Drawing.Size(34, 13);
            this.lblYsup.TabIndex = 28;
            this.lblYsup.Text = "Y sup";
            // 
            // txtYSup
            // 
            this.txtYSup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtYSup.Location = new System.Drawing.Point(186, 49);
            this.txtYSup.Name = "txtYSup";
            this.txtYSup.Size = new System.Drawing.Size(59, 20);
            this.txtYSup.TabIndex = 8;
            this.txtYSup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtYSup.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblYInf
            // 
            this.lblYInf.AutoSize = true;
            this.lblYInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYInf.Location = new System.Drawing.Point(31, 52);
            this.lblYInf.Name = "lblYInf";
            this.lblYInf.Size = new System.Drawing.Size(28, 13);
            this.lblYInf.TabIndex = 32;
            this.lblYInf.Text = "Y inf";
            // 
            // txtYInf
            // 
            this.txtYInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtYInf.Location = new System.Drawing.Point(65, 49);
            this.txtYInf.Name = "txtYInf";
            this.txtYInf.Size = new System.Drawing.Size(59, 20);
            this.txtYInf.TabIndex = 7;
            this.txtYInf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtYInf.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblXInf
            // 
            this.lblXInf.AutoSize = true;
            this.lblXInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXInf.Location = new System.Drawing.Point(31, 26);
            this.lblXInf.Name = "lblXInf";
            this.lblXInf.Size = new System.Drawing.Size(28, 13);
            this.lblXInf.TabIndex = 30;
            this.lblXInf.Text = "X inf";
            // 
            // txtXInf
            // 
            this.txtXInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtXInf.Location = new System.Drawing.Point(65, 23);
            this.txtXInf.Name = "txtXInf";
            this.txtXInf.Size = new System.Drawing.Size(59, 20);
            this.txtXInf.TabIndex = 5;
            this.txtXInf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtXInf.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // boxArea
            // 
            this.boxArea.Controls.Add(this.lblZSup);
            this.boxArea.Controls.Add(this.lblZInf);
            this.boxArea.Controls.Add(this.txtZSup);
            this.boxArea.Controls.Add(this.txtZInf);
            this.boxArea.Controls.Add(this.txtXInf);
            this.boxArea.Controls.Add(this.lblYsup);
            this.boxArea.Controls.Add(this.lblYInf);
            this.boxArea.Controls.Add(this.txtYSup);
            this.boxArea.Controls.Add(this.txtXSup);
            this.boxArea.Controls.Add(this.lblXInf);
            this.boxArea.Controls.Add(this.lblXsup);
            this.boxArea.Controls.Add(this.txtYInf);
            this.boxArea.Location = new System.Drawing.Point(106, 88);
            this.boxArea.Name = "boxArea";
            this.boxArea.Size = new System.Drawing.Size(276, 109);
            this.boxArea.TabIndex = 33;
            this.boxArea.TabStop = false;
            this.boxArea.Text = "Target area";
            // 
            // lblZSup
            // 
            this.lblZSup.AutoSize = true;
            this.lblZSup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZSup.Location = new System.Drawing.Point(146, 78);
            this.lblZSup.Name = "lblZSup";
            this.lblZSup.Size = new System.Drawing.Size(34, 13);
            this.lblZSup.TabIndex = 35;
            this.lblZSup.Text = "Z sup";
            // 
            // lblZInf
            // 
            this.lblZInf.AutoSize = true;
            this.lblZInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZInf.Location = new System.Drawing.Point(31, 78);
            this.lblZInf.Name = "lblZInf";
            this.lblZInf.Size = new System.Drawing.Size(28, 13);
            this.lblZInf.TabIndex = 36;
            this.lblZInf.Text = "Z inf";
            // 
            // txtZSup
            // 
            this.txtZSup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZSup.Location = new System.Drawing.Point(186, 75);
            this.txtZSup.Name = "txtZSup";
            this.txtZSup.Size = new System.Drawing.Size(59, 20);
            this.txtZSup.TabIndex = 34;
            this.txtZSup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtZSup.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // txtZInf
            // 
            this.txtZInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZInf.Location = new System.Drawing.Point(65, 75);
            this.txtZInf.Name = "txtZInf";
            this.txtZInf.Size = new System.Drawing.Size(59, 20);
            this.txtZInf.TabIndex = 33;
            this.txtZInf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtZInf.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // FrmNewProject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(478, 239);
            this.ControlBox = false;
            this.Controls.Add(this.boxArea);
            this.Controls.Add(this.cmbSystem);
            this.Controls.Add(this.lblSystem);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmNewProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New project";
            this.boxArea.ResumeLayout(false);
            this.boxArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblSystem;
        private System.Windows.Forms.ComboBox cmbSystem;
        private System.Windows.Forms.TextBox txtXSup;
        private System.Windows.Forms.Label lblXsup;
        private System.Windows.Forms.Label lblYsup;
        private System.Windows.Forms.TextBox txtYSup;
        private System.Windows.Forms.Label lblYInf;
        private System.Windows.Forms.TextBox txtYInf;
        private System.Windows.Forms.Label lblXInf;
        private System.Windows.Forms.TextBox txtXInf;
        private System.Windows.Forms.GroupBox boxArea;
        private System.Windows.Forms.Label lblZSup;
        private System.Windows.Forms.Label lblZInf;
        private System.Windows.Forms.TextBox txtZSup;
        private System.Windows.Forms.TextBox txtZInf;
    }
}
