namespace LiAr
{
    partial class FrmProperties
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProperties));
            this.tabGeneral = new System.Windows.Forms.TabControl();
            this.tabPag_General_Project = new System.Windows.Forms.TabPage();
            this.txtHumidity = new System.Windows.Forms.TextBox();
            this.lblHumidity = new System.Windows.Forms.Label();
            this.txtPressure = new System.Windows.Forms.TextBox();
            this.lblPressure = new System.Windows.Forms.Label();
            this.txtTemperature = new System.Windows.Forms.TextBox();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtAuthor = new System.Windows.Forms.TextBox();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.tabPag_General_Audience = new System.Windows.Forms.TabPage();
            this.btnLegend = new System.Windows.Forms.Button();
            this.btnAddAudienceArea = new System.Windows.Forms.Button();
            this.tabPag_General_SystemSetup = new System.Windows.Forms.TabPage();
            this.cmbPreset = new System.Windows.Forms.ComboBox();
            this.lblPHI = new System.Windows.Forms.Label();
            this.txtPHI = new System.Windows.Forms.TextBox();
            this.lblPosZ = new System.Windows.Forms.Label();
            this.txtPosZ = new System.Windows.Forms.TextBox();
            this.chkPresetEnabled = new System.Windows.Forms.CheckBox();
            this.lblSelectedPreset = new System.Windows.Forms.Label();
            this.cmbSplayType = new System.Windows.Forms.ComboBox();
            this.txtBeamwidth = new System.Windows.Forms.TextBox();
            this.lblBeamwidth = new System.Windows.Forms.Label();
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.lblAngle = new System.Windows.Forms.Label();
            this.cmbSystemFrame = new System.Windows.Forms.ComboBox();
            this.lblFrame = new System.Windows.Forms.Label();
            this.cmbPinpoint = new System.Windows.Forms.ComboBox();
            this.btnAutosplayGO = new System.Windows.Forms.Button();
            this.lblEqualization = new System.Windows.Forms.Label();
            this.cmbAutosplay = new System.Windows.Forms.ComboBox();
            this.btnGlobalEQ = new System.Windows.Forms.Button();
            this.btnSysElemAdd = new System.Windows.Forms.Button();
            this.panLineArraySetup = new System.Windows.Forms.Panel();
            this.lblSystemSetupSrcAng = new System.Windows.Forms.Label();
            this.lblSystemSetupSrcGain = new System.Windows.Forms.Label();
            this.lblSystemSetupTilt = new System.Windows.Forms.Label();
            this.lblSystemSetupDelay = new System.Windows.Forms.Label();
            this.lblSystemSetupGain = new System.Windows.Forms.Label();
            this.lblSystemSetupBoxType = new System.Windows.Forms.Label();
            this.lblPinpoint = new System.Windows.Forms.Label();
            this.lblTilt = new System.Windows.Forms.Label();
            this.lblPosY = new System.Windows.Forms.Label();
            this.txtPosY = new System.Windows.Forms.TextBox();
            this.lblPosX = new System.Windows.Forms.Label();
            this.txtPosX = new System.Windows.Forms.TextBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblSystemMessage = new System.Windows.Forms.Label();
            this.tabPag_General_Network = new System.Windows.Forms.TabPage();
            this.panNetworkSetup_container = new System.Windows.Forms.Panel();
            this.btnDSP_WriteArray = new System.Windows.Forms.Button();
            this.btnDSP_ReadArray = new System.Windows.Forms.Button();
            this.panNetworkSetup = new System.Windows.Forms.Panel();
            this.btnDSP_Download = new System.Windows.Forms.Button();
            this.lblNetworkMessage = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtPortStatus = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblPortStatus = new System.Windows.Forms.Label();
            this.lblGain = new System.Windows.Forms.Label();
            this.lblBoxType = new System.Windows.Forms.Label();
            this.lblMute = new System.Windows.Forms.Label();
            this.chkMuteAll = new System.Windows.Forms.CheckBox();
            this.btnDSP_Reset = new System.Windows.Forms.Button();
            this.btnDSP_Write = new System.Windows.Forms.Button();
            this.btnDSP_Read = new System.Windows.Forms.Button();
            this.btnDSP_Check = new System.Windows.Forms.Button();
            this.btnDSP_Identify = new System.Windows.Forms.Button();
            this.tabPag_General_MechanicalSetup = new System.Windows.Forms.TabPage();
            this.panMechanicalSetup = new System.Windows.Forms.Panel();
            this.lblMechanicalMessage = new System.Windows.Forms.Label();
            this.txtTotalWeight = new System.Windows.Forms.TextBox();
            this.lblTotalWeight = new System.Windows.Forms.Label();
            this.tabGeneral.SuspendLayout();
            this.tabPag_General_Project.SuspendLayout();
            this.tabPag_General_Audience.SuspendLayout();
            this.tabPag_General_SystemSetup.SuspendLayout();
            this.panLineArraySetup.SuspendLayout();
            this.tabPag_General_Network.SuspendLayout();
            this.panNetworkSetup_container.SuspendLayout();
            this.tabPag_General_MechanicalSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGeneral
            // 
            this.tabGeneral.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabGeneral.Controls.Add(this.tabPag_General_Project);
            this.tabGeneral.Controls.Add(this.tabPag_General_Audience);
            this.tabGeneral.Controls.Add(this.tabPag_General_SystemSetup);
            this.tabGeneral.Controls.Add(this.tabPag_General_Network);
            this.tabGeneral.Controls.Add(this.tabPag_General_MechanicalSetup);
            this.tabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGeneral.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.SelectedIndex = 0;
            this.tabGeneral.Size = new System.Drawing.Size(341, 648);
            this.tabGeneral.TabIndex = 7;
            this.tabGeneral.SelectedIndexChanged += new System.EventHandler(this.tabGeneral_SelectedIndexChanged);
            // 
            // tabPag_General_Project
            // 
            this.tabPag_General_Project.BackColor = System.Drawing.Color.White;
            this.tabPag_General_Project.Controls.Add(this.txtHumidity);
            this.tabPag_General_Project.Controls.Add(this.lblHumidity);
            this.tabPag_General_Project.Controls.Add(this.txtPressure);
            this.tabPag_General_Project.Controls.Add(this.lblPressure);
            this.tabPag_General_Project.Controls.Add(this.txtTemperature);
            this.tabPag_General_Project.Controls.Add(this.lblTemperature);
            this.tabPag_General_Project.Controls.Add(this.txtNotes);
            this.tabPag_General_Project.Controls.Add(this.lblNotes);
            this.tabPag_General_Project.Controls.Add(this.txtLocation);
            this.tabPag_General_Project.Controls.Add(this.lblLocation);
            this.tabPag_General_Project.Controls.Add(this.dtpDate);
            this.tabPag_General_Project.Controls.Add(this.lblDate);
            this.tabPag_General_Project.Controls.Add(this.txtAuthor);
            this.tabPag_General_Project.Controls.Add(this.lblAuthor);
            this.tabPag_General_Project.Controls.Add(this.txtProjectName);
            this.tabPag_General_Project.Controls.Add(this.lblProjectName);
            this.tabPag_General_Project.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPag_General_Project.Location = new System.Drawing.Point(4, 4);
            this.tabPag_General_Project.Name = "tabPag_General_Project";
            this.tabPag_General_Project.Padding = new System.Windows.Forms.Padding(3);
            this.tabPag_General_Project.Size = new System.Drawing.Size(333, 621);
            this.tabPag_General_Project.TabIndex = 0;
            this.tabPag_General_Project.Text = "Project";
            // 
            // txtHumidity
            // 
            this.txtHumidity.Location = new System.Drawing.Point(203, 186);
            this.txtHumidity.Name = "txtHumidity";
            this.txtHumidity.Size = new System.Drawing.Size(84, 20);
            this.txtHumidity.TabIndex = 16;
            this.txtHumidity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtHumidity.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblHumidity
            // 
            this.lblHumidity.AutoSize = true;
            this.lblHumidity.Location = new System.Drawing.Point(200, 169);
            this.lblHumidity.Name = "lblHumidity";
            this.lblHumidity.Size = new System.Drawing.Size(68, 14);
            this.lblHumidity.TabIndex = 15;
            this.lblHumidity.Text = "Humidity (%)";
            // 
            // txtPressure
            // 
            this.txtPressure.Location = new System.Drawing.Point(107, 186);
            this.txtPressure.Name = "txtPressure";
            this.txtPressure.Size = new System.Drawing.Size(87, 20);
            this.txtPressure.TabIndex = 14;
            this.txtPressure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtPressure.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblPressure
            // 
            this.lblPressure.AutoSize = true;
            this.lblPressure.Location = new System.Drawing.Point(104, 169);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Size = new System.Drawing.Size(80, 14);
            this.lblPressure.TabIndex = 13;
            this.lblPressure.Text = "Pressure (hPa)";
            // 
            // txtTemperature
            // 
            this.txtTemperature.Location = new System.Drawing.Point(10, 186);
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.Size = new System.Drawing.Size(87, 20);
            this.txtTemperature.TabIndex = 12;
            this.txtTemperature.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtTemperature.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new System.Drawing.Point(7, 169);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(89, 14);
            this.lblTemperature.TabIndex = 11;
            this.lblTemperature.Text = "Temperature (°C)";
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.Location = new System.Drawing.Point(10, 226);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(313, 384);
            this.txtNotes.TabIndex = 10;
            this.txtNotes.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_string_Validating);
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(7, 209);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(35, 14);
            this.lblNotes.TabIndex = 9;
            this.lblNotes.Text = "Notes";
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocation.Location = new System.Drawing.Point(10, 146);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(313, 20);
            this.txtLocation.TabIndex = 8;
            this.txtLocation.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_string_Validating);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(7, 129);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(48, 14);
            this.lblLocation.TabIndex = 7;
            this.lblLocation.Text = "Location";
            // 
            // dtpDate
            // 
            this.dtpDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDate.CustomFormat = "dddd, dd MMMM yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(10, 106);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(313, 20);
            this.dtpDate.TabIndex = 6;
            this.dtpDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpDate_Validating);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(7, 89);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(29, 14);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "Date";
            // 
            // txtAuthor
            // 
            this.txtAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAuthor.Location = new System.Drawing.Point(10, 66);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new System.Drawing.Size(313, 20);
            this.txtAuthor.TabIndex = 3;
            this.txtAuthor.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_string_Validating);
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Location = new System.Drawing.Point(7, 49);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(40, 14);
            this.lblAuthor.TabIndex = 2;
            this.lblAuthor.Text = "Author";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.Location = new System.Drawing.Point(10, 26);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(313, 20);
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_string_Validating);
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(7, 9);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(69, 14);
            this.lblProjectName.TabIndex = 0;
            this.lblProjectName.Text = "Project name";
            // 
            // tabPag_General_Audience
            // 
            this.tabPag_General_Audience.AutoScroll = true;
            this.tabPag_General_Audience.BackColor = System.Drawing.Color.White;
            this.tabPag_General_Audience.Controls.Add(this.btnLegend);
            this.tabPag_General_Audience.Controls.Add(this.btnAddAudienceArea);
            this.tabPag_General_Audience.Location = new System.Drawing.Point(4, 4);
            this.tabPag_General_Audience.Margin = new System.Windows.Forms.Padding(0);
            this.tabPag_General_Audience.Name = "tabPag_General_Audience";
            this.tabPag_General_Audience.Size = new System.Drawing.Size(333, 621);
            this.tabPag_General_Audience.TabIndex = 2;
            this.tabPag_General_Audience.Text = "Audience";
            // 
            // btnLegend
            // 
            this.btnLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLegend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLegend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLegend.Location = new System.Drawing.Point(299, 3);
            this.btnLegend.Name = "btnLegend";
            this.btnLegend.Size = new System.Drawing.Size(31, 24);
            this.btnLegend.TabIndex = 19;
            this.btnLegend.Text = "?";
            this.btnLegend.UseVisualStyleBackColor = true;
            this.btnLegend.Click += new System.EventHandler(this.btnLegend_Click);
            // 
            // btnAddAudienceArea
            // 
            this.btnAddAudienceArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddAudienceArea.Location = new System.Drawing.Point(4, 3);
            this.btnAddAudienceArea.Name = "btnAddAudienceArea";
            this.btnAddAudienceArea.Size = new System.Drawing.Size(291, 24);
            this.btnAddAudienceArea.TabIndex = 0;
            this.btnAddAudienceArea.Text = "add audience area";
            this.btnAddAudienceArea.UseVisualStyleBackColor = true;
            this.btnAddAudienceArea.Click += new System.EventHandler(this.btnAddAudienceArea_Click);
            // 
            // tabPag_General_SystemSetup
            // 
            this.tabPag_General_SystemSetup.BackColor = System.Drawing.Color.White;
            this.tabPag_General_SystemSetup.Controls.Add(this.cmbPreset);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblPHI);
            this.tabPag_General_SystemSetup.Controls.Add(this.txtPHI);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblPosZ);
            this.tabPag_General_SystemSetup.Controls.Add(this.txtPosZ);
            this.tabPag_General_SystemSetup.Controls.Add(this.chkPresetEnabled);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblSelectedPreset);
            this.tabPag_General_SystemSetup.Controls.Add(this.cmbSplayType);
            this.tabPag_General_SystemSetup.Controls.Add(this.txtBeamwidth);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblBeamwidth);
            this.tabPag_General_SystemSetup.Controls.Add(this.txtAngle);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblAngle);
            this.tabPag_General_SystemSetup.Controls.Add(this.cmbSystemFrame);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblFrame);
            this.tabPag_General_SystemSetup.Controls.Add(this.cmbPinpoint);
            this.tabPag_General_SystemSetup.Controls.Add(this.btnAutosplayGO);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblEqualization);
            this.tabPag_General_SystemSetup.Controls.Add(this.cmbAutosplay);
            this.tabPag_General_SystemSetup.Controls.Add(this.btnGlobalEQ);
            this.tabPag_General_SystemSetup.Controls.Add(this.btnSysElemAdd);
            this.tabPag_General_SystemSetup.Controls.Add(this.panLineArraySetup);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblPinpoint);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblTilt);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblPosY);
            this.tabPag_General_SystemSetup.Controls.Add(this.txtPosY);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblPosX);
            this.tabPag_General_SystemSetup.Controls.Add(this.txtPosX);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblPosition);
            this.tabPag_General_SystemSetup.Controls.Add(this.lblSystemMessage);
            this.tabPag_General_SystemSetup.Location = new System.Drawing.Point(4, 4);
            this.tabPag_General_SystemSetup.Margin = new System.Windows.Forms.Padding(0);
            this.tabPag_General_SystemSetup.Name = "tabPag_General_SystemSetup";
            this.tabPag_General_SystemSetup.Size = new System.Drawing.Size(333, 621);
            this.tabPag_General_SystemSetup.TabIndex = 1;
            this.tabPag_General_SystemSetup.Text = "System setup";
            // 
            // cmbPreset
            // 
            this.cmbPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPreset.FormattingEnabled = true;
            this.cmbPreset.Location = new System.Drawing.Point(100, 559);
            this.cmbPreset.Name = "cmbPreset";
            this.cmbPreset.Size = new System.Drawing.Size(137, 22);
            this.cmbPreset.TabIndex = 61;
            this.cmbPreset.SelectedIndexChanged += new System.EventHandler(this.cmbPreset_SelectedIndexChanged);
            // 
            // lblPHI
            // 
            this.lblPHI.AutoSize = true;
            this.lblPHI.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPHI.Location = new System.Drawing.Point(228, 64);
            this.lblPHI.Name = "lblPHI";
            this.lblPHI.Size = new System.Drawing.Size(26, 15);
            this.lblPHI.TabIndex = 59;
            this.lblPHI.Text = "PHI";
            // 
            // txtPHI
            // 
            this.txtPHI.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPHI.Location = new System.Drawing.Point(260, 61);
            this.txtPHI.Name = "txtPHI";
            this.txtPHI.Size = new System.Drawing.Size(70, 23);
            this.txtPHI.TabIndex = 12;
            this.txtPHI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPHI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtPHI.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblPosZ
            // 
            this.lblPosZ.AutoSize = true;
            this.lblPosZ.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPosZ.Location = new System.Drawing.Point(240, 35);
            this.lblPosZ.Name = "lblPosZ";
            this.lblPosZ.Size = new System.Drawing.Size(14, 15);
            this.lblPosZ.TabIndex = 57;
            this.lblPosZ.Text = "Z";
            // 
            // txtPosZ
            // 
            this.txtPosZ.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPosZ.Location = new System.Drawing.Point(260, 32);
            this.txtPosZ.Name = "txtPosZ";
            this.txtPosZ.Size = new System.Drawing.Size(70, 23);
            this.txtPosZ.TabIndex = 11;
            this.txtPosZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPosZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtPosZ.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // chkPresetEnabled
            // 
            this.chkPresetEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPresetEnabled.AutoSize = true;
            this.chkPresetEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPresetEnabled.Location = new System.Drawing.Point(266, 561);
            this.chkPresetEnabled.Name = "chkPresetEnabled";
            this.chkPresetEnabled.Size = new System.Drawing.Size(64, 18);
            this.chkPresetEnabled.TabIndex = 18;
            this.chkPresetEnabled.Text = "enabled";
            this.chkPresetEnabled.UseVisualStyleBackColor = true;
            this.chkPresetEnabled.CheckedChanged += new System.EventHandler(this.chkPresetEnabled_CheckedChanged);
            // 
            // lblSelectedPreset
            // 
            this.lblSelectedPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectedPreset.AutoSize = true;
            this.lblSelectedPreset.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSelectedPreset.Location = new System.Drawing.Point(5, 561);
            this.lblSelectedPreset.Name = "lblSelectedPreset";
            this.lblSelectedPreset.Size = new System.Drawing.Size(86, 15);
            this.lblSelectedPreset.TabIndex = 53;
            this.lblSelectedPreset.Text = "Selected preset";
            // 
            // cmbSplayType
            // 
            this.cmbSplayType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbSplayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSplayType.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbSplayType.FormattingEnabled = true;
            this.cmbSplayType.Items.AddRange(new object[] {
            "Autosplay",
            "Manual"});
            this.cmbSplayType.Location = new System.Drawing.Point(6, 495);
            this.cmbSplayType.Name = "cmbSplayType";
            this.cmbSplayType.Size = new System.Drawing.Size(143, 23);
            this.cmbSplayType.TabIndex = 15;
            this.cmbSplayType.SelectedIndexChanged += new System.EventHandler(this.cmbSplayType_SelectedIndexChanged);
            // 
            // txtBeamwidth
            // 
            this.txtBeamwidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtBeamwidth.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtBeamwidth.Location = new System.Drawing.Point(238, 524);
            this.txtBeamwidth.Name = "txtBeamwidth";
            this.txtBeamwidth.ReadOnly = true;
            this.txtBeamwidth.Size = new System.Drawing.Size(92, 23);
            this.txtBeamwidth.TabIndex = 51;
            this.txtBeamwidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBeamwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtBeamwidth.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblBeamwidth
            // 
            this.lblBeamwidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBeamwidth.AutoSize = true;
            this.lblBeamwidth.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblBeamwidth.Location = new System.Drawing.Point(166, 527);
            this.lblBeamwidth.Name = "lblBeamwidth";
            this.lblBeamwidth.Size = new System.Drawing.Size(67, 15);
            this.lblBeamwidth.TabIndex = 50;
            this.lblBeamwidth.Text = "Beamwidth";
            // 
            // txtAngle
            // 
            this.txtAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtAngle.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtAngle.Location = new System.Drawing.Point(47, 524);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.ReadOnly = true;
            this.txtAngle.Size = new System.Drawing.Size(113, 23);
            this.txtAngle.TabIndex = 49;
            this.txtAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtAngle.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblAngle
            // 
            this.lblAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAngle.AutoSize = true;
            this.lblAngle.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAngle.Location = new System.Drawing.Point(5, 527);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(38, 15);
            this.lblAngle.TabIndex = 48;
            this.lblAngle.Text = "Angle";
            // 
            // cmbSystemFrame
            // 
            this.cmbSystemFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSystemFrame.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbSystemFrame.FormattingEnabled = true;
            this.cmbSystemFrame.Location = new System.Drawing.Point(154, 3);
            this.cmbSystemFrame.Name = "cmbSystemFrame";
            this.cmbSystemFrame.Size = new System.Drawing.Size(176, 23);
            this.cmbSystemFrame.TabIndex = 35;
            // 
            // lblFrame
            // 
            this.lblFrame.AutoSize = true;
            this.lblFrame.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFrame.Location = new System.Drawing.Point(3, 6);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(40, 15);
            this.lblFrame.TabIndex = 34;
            this.lblFrame.Text = "Frame";
            // 
            // cmbPinpoint
            // 
            this.cmbPinpoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPinpoint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbPinpoint.FormattingEnabled = true;
            this.cmbPinpoint.Location = new System.Drawing.Point(260, 90);
            this.cmbPinpoint.Name = "cmbPinpoint";
            this.cmbPinpoint.Size = new System.Drawing.Size(70, 23);
            this.cmbPinpoint.TabIndex = 13;
            // 
            // btnAutosplayGO
            // 
            this.btnAutosplayGO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAutosplayGO.Location = new System.Drawing.Point(292, 495);
            this.btnAutosplayGO.Name = "btnAutosplayGO";
            this.btnAutosplayGO.Size = new System.Drawing.Size(39, 23);
            this.btnAutosplayGO.TabIndex = 17;
            this.btnAutosplayGO.Text = "GO!";
            this.btnAutosplayGO.UseVisualStyleBackColor = true;
            this.btnAutosplayGO.Click += new System.EventHandler(this.btnAutosplayGO_Click);
            // 
            // lblEqualization
            // 
            this.lblEqualization.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEqualization.AutoSize = true;
            this.lblEqualization.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblEqualization.Location = new System.Drawing.Point(3, 594);
            this.lblEqualization.Name = "lblEqualization";
            this.lblEqualization.Size = new System.Drawing.Size(71, 15);
            this.lblEqualization.TabIndex = 31;
            this.lblEqualization.Text = "Equalization";
            // 
            // cmbAutosplay
            // 
            this.cmbAutosplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbAutosplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutosplay.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbAutosplay.FormattingEnabled = true;
            this.cmbAutosplay.Location = new System.Drawing.Point(155, 495);
            this.cmbAutosplay.Name = "cmbAutosplay";
            this.cmbAutosplay.Size = new System.Drawing.Size(131, 23);
            this.cmbAutosplay.TabIndex = 16;
            this.cmbAutosplay.SelectedIndexChanged += new System.EventHandler(this.cmbAutosplay_SelectedIndexChanged);
            // 
            // btnGlobalEQ
            // 
            this.btnGlobalEQ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGlobalEQ.Location = new System.Drawing.Point(100, 590);
            this.btnGlobalEQ.Name = "btnGlobalEQ";
            this.btnGlobalEQ.Size = new System.Drawing.Size(230, 24);
            this.btnGlobalEQ.TabIndex = 19;
            this.btnGlobalEQ.Text = "Global Equalization";
            this.btnGlobalEQ.UseVisualStyleBackColor = true;
            this.btnGlobalEQ.Click += new System.EventHandler(this.btnGlobalEQ_Click);
            // 
            // btnSysElemAdd
            // 
            this.btnSysElemAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSysElemAdd.Location = new System.Drawing.Point(214, 458);
            this.btnSysElemAdd.Name = "btnSysElemAdd";
            this.btnSysElemAdd.Size = new System.Drawing.Size(117, 23);
            this.btnSysElemAdd.TabIndex = 14;
            this.btnSysElemAdd.Text = "add system element";
            this.btnSysElemAdd.UseVisualStyleBackColor = true;
            this.btnSysElemAdd.Click += new System.EventHandler(this.btnSysElemAdd_Click);
            // 
            // panLineArraySetup
            // 
            this.panLineArraySetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panLineArraySetup.AutoScroll = true;
            this.panLineArraySetup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panLineArraySetup.Controls.Add(this.lblSystemSetupSrcAng);
            this.panLineArraySetup.Controls.Add(this.lblSystemSetupSrcGain);
            this.panLineArraySetup.Controls.Add(this.lblSystemSetupTilt);
            this.panLineArraySetup.Controls.Add(this.lblSystemSetupDelay);
            this.panLineArraySetup.Controls.Add(this.lblSystemSetupGain);
            this.panLineArraySetup.Controls.Add(this.lblSystemSetupBoxType);
            this.panLineArraySetup.Location = new System.Drawing.Point(3, 119);
            this.panLineArraySetup.Name = "panLineArraySetup";
            this.panLineArraySetup.Size = new System.Drawing.Size(327, 333);
            this.panLineArraySetup.TabIndex = 16;
            // 
            // lblSystemSetupSrcAng
            // 
            this.lblSystemSetupSrcAng.AutoSize = true;
            this.lblSystemSetupSrcAng.Location = new System.Drawing.Point(108, 0);
            this.lblSystemSetupSrcAng.Name = "lblSystemSetupSrcAng";
            this.lblSystemSetupSrcAng.Size = new System.Drawing.Size(44, 14);
            this.lblSystemSetupSrcAng.TabIndex = 58;
            this.lblSystemSetupSrcAng.Text = "src ang";
            // 
            // lblSystemSetupSrcGain
            // 
            this.lblSystemSetupSrcGain.AutoSize = true;
            this.lblSystemSetupSrcGain.Location = new System.Drawing.Point(151, 0);
            this.lblSystemSetupSrcGain.Name = "lblSystemSetupSrcGain";
            this.lblSystemSetupSrcGain.Size = new System.Drawing.Size(46, 14);
            this.lblSystemSetupSrcGain.TabIndex = 62;
            this.lblSystemSetupSrcGain.Text = "src gain";
            // 
            // lblSystemSetupTilt
            // 
            this.lblSystemSetupTilt.AutoSize = true;
            this.lblSystemSetupTilt.Location = new System.Drawing.Point(309, 0);
            this.lblSystemSetupTilt.Name = "lblSystemSetupTilt";
            this.lblSystemSetupTilt.Size = new System.Drawing.Size(17, 14);
            this.lblSystemSetupTilt.TabIndex = 61;
            this.lblSystemSetupTilt.Text = "tilt";
            // 
            // lblSystemSetupDelay
            // 
            this.lblSystemSetupDelay.AutoSize = true;
            this.lblSystemSetupDelay.Location = new System.Drawing.Point(251, 0);
            this.lblSystemSetupDelay.Name = "lblSystemSetupDelay";
            this.lblSystemSetupDelay.Size = new System.Drawing.Size(33, 14);
            this.lblSystemSetupDelay.TabIndex = 60;
            this.lblSystemSetupDelay.Text = "delay";
            // 
            // lblSystemSetupGain
            // 
            this.lblSystemSetupGain.AutoSize = true;
            this.lblSystemSetupGain.Location = new System.Drawing.Point(202, 0);
            this.lblSystemSetupGain.Name = "lblSystemSetupGain";
            this.lblSystemSetupGain.Size = new System.Drawing.Size(27, 14);
            this.lblSystemSetupGain.TabIndex = 59;
            this.lblSystemSetupGain.Text = "gain";
            // 
            // lblSystemSetupBoxType
            // 
            this.lblSystemSetupBoxType.AutoSize = true;
            this.lblSystemSetupBoxType.Location = new System.Drawing.Point(49, 0);
            this.lblSystemSetupBoxType.Name = "lblSystemSetupBoxType";
            this.lblSystemSetupBoxType.Size = new System.Drawing.Size(49, 14);
            this.lblSystemSetupBoxType.TabIndex = 57;
            this.lblSystemSetupBoxType.Text = "box type";
            // 
            // lblPinpoint
            // 
            this.lblPinpoint.AutoSize = true;
            this.lblPinpoint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPinpoint.Location = new System.Drawing.Point(202, 93);
            this.lblPinpoint.Name = "lblPinpoint";
            this.lblPinpoint.Size = new System.Drawing.Size(52, 15);
            this.lblPinpoint.TabIndex = 15;
            this.lblPinpoint.Text = "pinpoint";
            // 
            // lblTilt
            // 
            this.lblTilt.AutoSize = true;
            this.lblTilt.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblTilt.Location = new System.Drawing.Point(3, 93);
            this.lblTilt.Name = "lblTilt";
            this.lblTilt.Size = new System.Drawing.Size(75, 15);
            this.lblTilt.TabIndex = 13;
            this.lblTilt.Text = "Line array tilt";
            // 
            // lblPosY
            // 
            this.lblPosY.AutoSize = true;
            this.lblPosY.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPosY.Location = new System.Drawing.Point(135, 64);
            this.lblPosY.Name = "lblPosY";
            this.lblPosY.Size = new System.Drawing.Size(14, 15);
            this.lblPosY.TabIndex = 12;
            this.lblPosY.Text = "Y";
            // 
            // txtPosY
            // 
            this.txtPosY.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPosY.Location = new System.Drawing.Point(155, 61);
            this.txtPosY.Name = "txtPosY";
            this.txtPosY.Size = new System.Drawing.Size(70, 23);
            this.txtPosY.TabIndex = 10;
            this.txtPosY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPosY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtPosY.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblPosX
            // 
            this.lblPosX.AutoSize = true;
            this.lblPosX.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPosX.Location = new System.Drawing.Point(135, 35);
            this.lblPosX.Name = "lblPosX";
            this.lblPosX.Size = new System.Drawing.Size(14, 15);
            this.lblPosX.TabIndex = 10;
            this.lblPosX.Text = "X";
            // 
            // txtPosX
            // 
            this.txtPosX.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtPosX.Location = new System.Drawing.Point(155, 32);
            this.txtPosX.Name = "txtPosX";
            this.txtPosX.Size = new System.Drawing.Size(70, 23);
            this.txtPosX.TabIndex = 9;
            this.txtPosX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPosX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.txtPosX.Validating += new System.ComponentModel.CancelEventHandler(this.textbox_Validating);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPosition.Location = new System.Drawing.Point(3, 35);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(104, 15);
            this.lblPosition.TabIndex = 8;
            this.lblPosition.Text = "Line array position";
            // 
            // lblSystemMessage
            // 
            this.lblSystemMessage.AutoSize = true;
            this.lblSystemMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemMessage.Location = new System.Drawing.Point(5, 6);
            this.lblSystemMessage.Name = "lblSystemMessage";
            this.lblSystemMessage.Size = new System.Drawing.Size(104, 15);
            this.lblSystemMessage.TabIndex = 60;
            this.lblSystemMessage.Text = "no system selected";
            this.lblSystemMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPag_General_Network
            // 
            this.tabPag_General_Network.BackColor = System.Drawing.Color.White;
            this.tabPag_General_Network.Controls.Add(this.panNetworkSetup_container);
            this.tabPag_General_Network.Controls.Add(this.btnDSP_Download);
            this.tabPag_General_Network.Controls.Add(this.lblNetworkMessage);
            this.tabPag_General_Network.Controls.Add(this.lblAddress);
            this.tabPag_General_Network.Controls.Add(this.txtPortStatus);
            this.tabPag_General_Network.Controls.Add(this.btnConnect);
            this.tabPag_General_Network.Controls.Add(this.lblPortStatus);
            this.tabPag_General_Network.Controls.Add(this.lblGain);
            this.tabPag_General_Network.Controls.Add(this.lblBoxType);
            this.tabPag_General_Network.Controls.Add(this.lblMute);
            this.tabPag_General_Network.Controls.Add(this.chkMuteAll);
            this.tabPag_General_Network.Controls.Add(this.btnDSP_Reset);
            this.tabPag_General_Network.Controls.Add(this.btnDSP_Write);
            this.tabPag_General_Network.Controls.Add(this.btnDSP_Read);
            this.tabPag_General_Network.Controls.Add(this.btnDSP_Check);
            this.tabPag_General_Network.Controls.Add(this.btnDSP_Identify);
            this.tabPag_General_Network.Location = new System.Drawing.Point(4, 4);
            this.tabPag_General_Network.Name = "tabPag_General_Network";
            this.tabPag_General_Network.Size = new System.Drawing.Size(333, 621);
            this.tabPag_General_Network.TabIndex = 4;
            this.tabPag_General_Network.Text = "Network";
            // 
            // panNetworkSetup_container
            // 
            this.panNetworkSetup_container.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panNetworkSetup_container.AutoScroll = true;
            this.panNetworkSetup_container.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panNetworkSetup_container.Controls.Add(this.btnDSP_WriteArray);
            this.panNetworkSetup_container.Controls.Add(this.btnDSP_ReadArray);
            this.panNetworkSetup_container.Controls.Add(this.panNetworkSetup);
            this.panNetworkSetup_container.Location = new System.Drawing.Point(2, 247);
            this.panNetworkSetup_container.Name = "panNetworkSetup_container";
            this.panNetworkSetup_container.Size = new System.Drawing.Size(327, 311);
            this.panNetworkSetup_container.TabIndex = 64;
            // 
            // btnDSP_WriteArray
            // 
            this.btnDSP_WriteArray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDSP_WriteArray.Location = new System.Drawing.Point(5, 240);
            this.btnDSP_WriteArray.Name = "btnDSP_WriteArray";
            this.btnDSP_WriteArray.Size = new System.Drawing.Size(317, 30);
            this.btnDSP_WriteArray.TabIndex = 7;
            this.btnDSP_WriteArray.Text = "Write Array settings";
            this.btnDSP_WriteArray.UseVisualStyleBackColor = true;
            this.btnDSP_WriteArray.Click += new System.EventHandler(this.btnDSP_WriteArray_Click);
            // 
            // btnDSP_ReadArray
            // 
            this.btnDSP_ReadArray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDSP_ReadArray.Location = new System.Drawing.Point(5, 276);
            this.btnDSP_ReadArray.Name = "btnDSP_ReadArray";
            this.btnDSP_ReadArray.Size = new System.Drawing.Size(317, 30);
            this.btnDSP_ReadArray.TabIndex = 6;
            this.btnDSP_ReadArray.Text = "Read Array settings";
            this.btnDSP_ReadArray.UseVisualStyleBackColor = true;
            this.btnDSP_ReadArray.Click += new System.EventHandler(this.btnDSP_ReadArray_Click);
            // 
            // panNetworkSetup
            // 
            this.panNetworkSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panNetworkSetup.AutoScroll = true;
            this.panNetworkSetup.Location = new System.Drawing.Point(0, 0);
            this.panNetworkSetup.Name = "panNetworkSetup";
            this.panNetworkSetup.Size = new System.Drawing.Size(325, 234);
            this.panNetworkSetup.TabIndex = 0;
            // 
            // btnDSP_Download
            // 
            this.btnDSP_Download.Location = new System.Drawing.Point(2, 111);
            this.btnDSP_Download.Name = "btnDSP_Download";
            this.btnDSP_Download.Size = new System.Drawing.Size(329, 30);
            this.btnDSP_Download.TabIndex = 63;
            this.btnDSP_Download.Text = "Download settings";
            this.btnDSP_Download.UseVisualStyleBackColor = true;
            this.btnDSP_Download.Click += new System.EventHandler(this.btnDSP_Download_Click);
            // 
            // lblNetworkMessage
            // 
            this.lblNetworkMessage.AutoSize = true;
            this.lblNetworkMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetworkMessage.Location = new System.Drawing.Point(5, 6);
            this.lblNetworkMessage.Name = "lblNetworkMessage";
            this.lblNetworkMessage.Size = new System.Drawing.Size(104, 15);
            this.lblNetworkMessage.TabIndex = 62;
            this.lblNetworkMessage.Text = "no system selected";
            this.lblNetworkMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(9, 230);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(29, 14);
            this.lblAddress.TabIndex = 47;
            this.lblAddress.Text = "addr";
            // 
            // txtPortStatus
            // 
            this.txtPortStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPortStatus.Location = new System.Drawing.Point(68, 595);
            this.txtPortStatus.Name = "txtPortStatus";
            this.txtPortStatus.ReadOnly = true;
            this.txtPortStatus.Size = new System.Drawing.Size(185, 20);
            this.txtPortStatus.TabIndex = 46;
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConnect.Location = new System.Drawing.Point(261, 594);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(70, 23);
            this.btnConnect.TabIndex = 45;
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblPortStatus
            // 
            this.lblPortStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPortStatus.AutoSize = true;
            this.lblPortStatus.Location = new System.Drawing.Point(3, 598);
            this.lblPortStatus.Name = "lblPortStatus";
            this.lblPortStatus.Size = new System.Drawing.Size(59, 14);
            this.lblPortStatus.TabIndex = 44;
            this.lblPortStatus.Text = "Port status";
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Location = new System.Drawing.Point(258, 230);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(27, 14);
            this.lblGain.TabIndex = 43;
            this.lblGain.Text = "gain";
            // 
            // lblBoxType
            // 
            this.lblBoxType.AutoSize = true;
            this.lblBoxType.Location = new System.Drawing.Point(45, 230);
            this.lblBoxType.Name = "lblBoxType";
            this.lblBoxType.Size = new System.Drawing.Size(49, 14);
            this.lblBoxType.TabIndex = 42;
            this.lblBoxType.Text = "box type";
            // 
            // lblMute
            // 
            this.lblMute.AutoSize = true;
            this.lblMute.Location = new System.Drawing.Point(291, 230);
            this.lblMute.Name = "lblMute";
            this.lblMute.Size = new System.Drawing.Size(30, 14);
            this.lblMute.TabIndex = 41;
            this.lblMute.Text = "mute";
            // 
            // chkMuteAll
            // 
            this.chkMuteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMuteAll.AutoSize = true;
            this.chkMuteAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMuteAll.Location = new System.Drawing.Point(259, 564);
            this.chkMuteAll.Name = "chkMuteAll";
            this.chkMuteAll.Size = new System.Drawing.Size(71, 18);
            this.chkMuteAll.TabIndex = 7;
            this.chkMuteAll.Text = "Mute ALL";
            this.chkMuteAll.UseVisualStyleBackColor = true;
            this.chkMuteAll.CheckedChanged += new System.EventHandler(this.chkMuteAll_CheckedChanged);
            // 
            // btnDSP_Reset
            // 
            this.btnDSP_Reset.Location = new System.Drawing.Point(2, 183);
            this.btnDSP_Reset.Name = "btnDSP_Reset";
            this.btnDSP_Reset.Size = new System.Drawing.Size(329, 30);
            this.btnDSP_Reset.TabIndex = 5;
            this.btnDSP_Reset.Text = "Reset settings";
            this.btnDSP_Reset.UseVisualStyleBackColor = true;
            this.btnDSP_Reset.Click += new System.EventHandler(this.btnDSP_Reset_Click);
            // 
            // btnDSP_Write
            // 
            this.btnDSP_Write.Location = new System.Drawing.Point(2, 147);
            this.btnDSP_Write.Name = "btnDSP_Write";
            this.btnDSP_Write.Size = new System.Drawing.Size(329, 30);
            this.btnDSP_Write.TabIndex = 4;
            this.btnDSP_Write.Text = "Write settings";
            this.btnDSP_Write.UseVisualStyleBackColor = true;
            this.btnDSP_Write.Click += new System.EventHandler(this.btnDSP_Write_Click);
            // 
            // btnDSP_Read
            // 
            this.btnDSP_Read.Location = new System.Drawing.Point(2, 75);
            this.btnDSP_Read.Name = "btnDSP_Read";
            this.btnDSP_Read.Size = new System.Drawing.Size(329, 30);
            this.btnDSP_Read.TabIndex = 3;
            this.btnDSP_Read.Text = "Check settings";
            this.btnDSP_Read.UseVisualStyleBackColor = true;
            this.btnDSP_Read.Click += new System.EventHandler(this.btnDSP_Read_Click);
            // 
            // btnDSP_Check
            // 
            this.btnDSP_Check.Location = new System.Drawing.Point(2, 39);
            this.btnDSP_Check.Name = "btnDSP_Check";
            this.btnDSP_Check.Size = new System.Drawing.Size(329, 30);
            this.btnDSP_Check.TabIndex = 2;
            this.btnDSP_Check.Text = "Check network";
            this.btnDSP_Check.UseVisualStyleBackColor = true;
            this.btnDSP_Check.Click += new System.EventHandler(this.btnDSP_Check_Click);
            // 
            // btnDSP_Identify
            // 
            this.btnDSP_Identify.Location = new System.Drawing.Point(2, 3);
            this.btnDSP_Identify.Name = "btnDSP_Identify";
            this.btnDSP_Identify.Size = new System.Drawing.Size(329, 30);
            this.btnDSP_Identify.TabIndex = 1;
            this.btnDSP_Identify.Text = "Identify";
            this.btnDSP_Identify.UseVisualStyleBackColor = true;
            this.btnDSP_Identify.Click += new System.EventHandler(this.btnDSP_Identify_Click);
            // 
            // tabPag_General_MechanicalSetup
            // 
            this.tabPag_General_MechanicalSetup.BackColor = System.Drawing.Color.White;
            this.tabPag_General_MechanicalSetup.Controls.Add(this.panMechanicalSetup);
            this.tabPag_General_MechanicalSetup.Controls.Add(this.lblMechanicalMessage);
            this.tabPag_General_MechanicalSetup.Controls.Add(this.txtTotalWeight);
            this.tabPag_General_MechanicalSetup.Controls.Add(this.lblTotalWeight);
            this.tabPag_General_MechanicalSetup.Location = new System.Drawing.Point(4, 4);
            this.tabPag_General_MechanicalSetup.Name = "tabPag_General_MechanicalSetup";
            this.tabPag_General_MechanicalSetup.Size = new System.Drawing.Size(333, 621);
            this.tabPag_General_MechanicalSetup.TabIndex = 5;
            this.tabPag_General_MechanicalSetup.Text = "Mechanical setup";
            // 
            // panMechanicalSetup
            // 
            this.panMechanicalSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panMechanicalSetup.BackColor = System.Drawing.Color.Transparent;
            this.panMechanicalSetup.Location = new System.Drawing.Point(8, 8);
            this.panMechanicalSetup.Name = "panMechanicalSetup";
            this.panMechanicalSetup.Size = new System.Drawing.Size(318, 581);
            this.panMechanicalSetup.TabIndex = 12;
            // 
            // lblMechanicalMessage
            // 
            this.lblMechanicalMessage.AutoSize = true;
            this.lblMechanicalMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMechanicalMessage.Location = new System.Drawing.Point(5, 6);
            this.lblMechanicalMessage.Name = "lblMechanicalMessage";
            this.lblMechanicalMessage.Size = new System.Drawing.Size(104, 15);
            this.lblMechanicalMessage.TabIndex = 64;
            this.lblMechanicalMessage.Text = "no system selected";
            this.lblMechanicalMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalWeight
            // 
            this.txtTotalWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotalWeight.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtTotalWeight.Location = new System.Drawing.Point(198, 595);
            this.txtTotalWeight.Name = "txtTotalWeight";
            this.txtTotalWeight.ReadOnly = true;
            this.txtTotalWeight.Size = new System.Drawing.Size(127, 23);
            this.txtTotalWeight.TabIndex = 7;
            // 
            // lblTotalWeight
            // 
            this.lblTotalWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalWeight.AutoSize = true;
            this.lblTotalWeight.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblTotalWeight.Location = new System.Drawing.Point(8, 598);
            this.lblTotalWeight.Name = "lblTotalWeight";
            this.lblTotalWeight.Size = new System.Drawing.Size(73, 15);
            this.lblTotalWeight.TabIndex = 6;
            this.lblTotalWeight.Text = "Total weight";
            // 
            // FrmProperties
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(341, 648);
            this.Controls.Add(this.tabGeneral);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmProperties";
            this.Text = "Properties";
            this.tabGeneral.ResumeLayout(false);
            this.tabPag_General_Project.ResumeLayout(false);
            this.tabPag_General_Project.PerformLayout();
            this.tabPag_General_Audience.ResumeLayout(false);
            this.tabPag_General_SystemSetup.ResumeLayout(false);
            this.tabPag_General_SystemSetup.PerformLayout();
            this.panLineArraySetup.ResumeLayout(false);
            this.panLineArraySetup.PerformLayout();
            this.tabPag_General_Network.ResumeLayout(false);
            this.tabPag_General_Network.PerformLayout();
            this.panNetworkSetup_container.ResumeLayout(false);
            this.tabPag_General_MechanicalSetup.ResumeLayout(false);
            this.tabPag_General_MechanicalSetup.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabGeneral;
        private System.Windows.Forms.TabPage tabPag_General_Project;
        private System.Windows.Forms.TextBox txtHumidity;
        private System.Windows.Forms.Label lblHumidity;
        private System.Windows.Forms.TextBox txtPressure;
        private System.Windows.Forms.Label lblPressure;
        private System.Windows.Forms.TextBox txtTemperature;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.TextBox txtAuthor;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TabPage tabPag_General_SystemSetup;
        private System.Windows.Forms.CheckBox chkPresetEnabled;
        private System.Windows.Forms.Label lblSelectedPreset;
        public System.Windows.Forms.ComboBox cmbSplayType;
        public System.Windows.Forms.TextBox txtBeamwidth;
        private System.Windows.Forms.Label lblBeamwidth;
        public System.Windows.Forms.TextBox txtAngle;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.ComboBox cmbSystemFrame;
        private System.Windows.Forms.Label lblFrame;
        private System.Windows.Forms.ComboBox cmbPinpoint;
        private System.Windows.Forms.Button btnAutosplayGO;
        private System.Windows.Forms.Label lblEqualization;
        public System.Windows.Forms.ComboBox cmbAutosplay;
        private System.Windows.Forms.Button btnGlobalEQ;
        private System.Windows.Forms.Button btnSysElemAdd;
        private System.Windows.Forms.Panel panLineArraySetup;
        private System.Windows.Forms.Label lblSystemSetupSrcAng;
        private System.Windows.Forms.Label lblSystemSetupSrcGain;
        private System.Windows.Forms.Label lblSystemSetupTilt;
        private System.Windows.Forms.Label lblSystemSetupDelay;
        private System.Windows.Forms.Label lblSystemSetupGain;
        private System.Windows.Forms.Label lblSystemSetupBoxType;
        private System.Windows.Forms.Label lblPinpoint;
        private System.Windows.Forms.Label lblTilt;
        private System.Windows.Forms.Label lblPosY;
        private System.Windows.Forms.TextBox txtPosY;
        private System.Windows.Forms.Label lblPosX;
        private System.Windows.Forms.TextBox txtPosX;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.TabPage tabPag_General_Audience;
        private System.Windows.Forms.Button btnAddAudienceArea;
        private System.Windows.Forms.TabPage tabPag_General_Network;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtPortStatus;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblPortStatus;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.Label lblBoxType;
        private System.Windows.Forms.Label lblMute;
        private System.Windows.Forms.CheckBox chkMuteAll;
        private System.Windows.Forms.Button btnDSP_Reset;
        private System.Windows.Forms.Button btnDSP_Write;
        private System.Windows.Forms.Button btnDSP_Read;
        public System.Windows.Forms.Button btnDSP_Check;
        public System.Windows.Forms.Button btnDSP_Identify;
        private System.Windows.Forms.Panel panNetworkSetup;
        private System.Windows.Forms.TabPage tabPag_General_MechanicalSetup;
        public System.Windows.Forms.TextBox txtTotalWeight;
        private System.Windows.Forms.Label lblTotalWeight;
        private System.Windows.Forms.Panel panMechanicalSetup;
        private System.Windows.Forms.Button btnLegend;
        private System.Windows.Forms.Label lblPosZ;
        private System.Windows.Forms.TextBox txtPosZ;
        private System.Windows.Forms.Label lblPHI;
        private System.Windows.Forms.TextBox txtPHI;
        private System.Windows.Forms.Label lblSystemMessage;
        private System.Windows.Forms.Label lblNetworkMessage;
        private System.Windows.Forms.Label lblMechanicalMessage;
        private System.Windows.Forms.ComboBox cmbPreset;
        private System.Windows.Forms.Button btnDSP_Download;
        private System.Windows.Forms.Panel panNetworkSetup_container;
        private System.Windows.Forms.Button btnDSP_WriteArray;
        private System.Windows.Forms.Button btnDSP_ReadArray;
    }
}
