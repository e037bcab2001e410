/*
 * Runs the main window of a line-array sound prediction tool. It holds the menus and toolbar, the
 * docked views for a project and the routines that turn loudspeaker systems into sound-pressure
 * maps. A project is loaded or created into Program.project, and InitGUIFromProject then builds
 * one plan view, one sectional view per system, and the properties, frequency-response and
 * audience panes. The Run button checks box splay angles and then dispatches. A sectional view
 * goes to DataProcessing and the plan view goes to PlanDataProcessing. Both get source positions
 * from GetSystemSources and read the toolbar's frequency, bandwidth and level choices and the
 * shared map_resolution. DeinitGUI must run before Program.project is replaced, because it offers
 * to save the old project and disposes every view built from it.
 */
namespace LiAr
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using Microsoft.Win32;

    /// <summary>
    /// Main MDI window. Program.mainform points back to it, and the child panes call its public
    /// methods to redraw or re-run derived plots.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Speed of sound returned by GetCSOUND when the project temperature is 0; GetCSOUND adds a
        /// linear temperature term to it.
        /// </summary>
        public const float CSOUND = 331.4f;
        /// <summary>
        /// Reference pressure for every dB conversion here, as 20 * log10(p / PREF); a pressure of
        /// 2 Pa gives 2 / 2e-05 = 100000, so 100 dB.
        /// </summary>
        public const float PREF = 2e-05f;

        /// <summary>
        /// Items inside the status strip are looked up by their Name strings in AdjustLayout, so
        /// those names must stay as set in InitializeComponent.
        /// </summary>
        internal System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripStatusLabel sts_lbl_System;
        private System.Windows.Forms.ToolStripStatusLabel sts_lbl_ProjectPath;
        private System.Windows.Forms.ToolStripStatusLabel sts_lbl_XYSPL;
        private System.Windows.Forms.ToolStripStatusLabel sts_lbl_Status;
        /// <summary>
        /// Progress bar whose maximum is set per run to bands × sources, so PerformStep is called
        /// once for each source in each band.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar sts_prg_SimulationProgress;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_New;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_Load;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_Save;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_Close;
        private System.Windows.Forms.ToolStripSeparator itm_Main_File_Separator1;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_Exit;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_View;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_View_GeneralProperties;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_View_SPLAudience;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_View_FrequencyResponse;
        private System.Windows.Forms.ToolStripSeparator itm_Main_View_Separator1;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_View_ResetLayout;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapImage;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapImage_Load;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapImage_Remove;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapResolution;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapResolution_Low;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapResolution_Medium;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Settings_MapResolution_High;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_Options;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_COMMsettings;
        internal System.Windows.Forms.ToolStrip toolStripTop;
        private System.Windows.Forms.ToolStripLabel TopTSP_Lbl_Frequency;
        /// <summary>
        /// Position in this list is used directly as the spectral band index in the simulations,
        /// both for the band mask and for reading the label back as a frequency.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox TopTSP_Cmb_Frequency;
        private System.Windows.Forms.ToolStripLabel TopTSP_Lbl_Bandwidth;
        private System.Windows.Forms.ToolStripComboBox TopTSP_Cmb_Bandwidth;
        private System.Windows.Forms.ToolStripLabel TopTSP_Lbl_Level;
        /// <summary>
        /// The selected index is passed as the level argument to GetSourceDefsMatrices; 0 is RMS in
        /// the designer list.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox TopTSP_Cmb_Level;
        private System.Windows.Forms.ToolStripSeparator TopTSP_Sep_1;
        private System.Windows.Forms.ToolStripLabel TopTSP_Lbl_Area;
        /// <summary>
        /// Filled from project area names by FillAreaComboBox; UpdateAudienceArea matches its Text
        /// against area names to choose the area to cut.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox TopTSP_Cmb_Area;
        private System.Windows.Forms.ToolStripSeparator TopTSP_Sep_2;
        private System.Windows.Forms.ToolStripButton TopTSP_Btn_Run;
        /// <summary>
        /// Hosts every docked pane; its ActiveDocument decides which simulation Run performs and
        /// which view the audience and frequency plots read.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanelMain;
        private System.Windows.Forms.ToolStripButton TopTSP_Btn_Add;
        private System.Windows.Forms.ToolStripButton TopTSP_Btn_Remove;
        private System.Windows.Forms.ToolStripSeparator TopTSP_Sep_3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem itm_Main_File_Import;

        /// <summary>
        /// Created by InitGUIFromProject and disposed by DeinitGUI; the fields are not reset to
        /// null, so a disposed instance can remain referenced between projects.
        /// </summary>
        public FrmPlanView frmPlanView;
        /// <summary>
        /// One sectional view per project system, kept in the same order as
        /// Program.project.systems; the view at index i shows system number i + 1.
        /// </summary>
        public List<FrmSectionalView> frmSectionalView;
        public FrmProperties frmProperties;
        public FrmFreqResp frmFreqResp;
        public FrmSPLAudience frmSPLAudience;
        public FrmGlobalEQ frmGlobalEQ;
        /// <summary>
        /// Grid spacing for every simulation grid, taken from Program.MAP_RESOLUTION_DISTANCE; the
        /// map cell count is the span divided by this value, and source resolution passed to
        /// PROCESSING is half of it.
        /// </summary>
        public float map_resolution;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sample rate that UpdateDSPSettings multiplies delays in seconds by to get sample counts;
        /// 0.0025 s becomes 120 samples.
        /// </summary>
        public float FS = 48000f;

        /// <summary>
        /// Standard designer disposal of components, followed by the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region DESIGNER
        /// <summary>
        /// Builds every control and wires all event handlers. The frequency list order defines the
        /// band indices used by the simulations, and the Name values set here are the keys
        /// AdjustLayout uses. The dock panel gets a custom theme built from the skin objects
        /// created at the top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.sts_lbl_System = new System.Windows.Forms.ToolStripStatusLabel();
            this.sts_lbl_ProjectPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.sts_lbl_XYSPL = new System.Windows.Forms.ToolStripStatusLabel();
            this.sts_lbl_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.sts_prg_SimulationProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.itm_Main_File = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_File_New = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_File_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_File_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_File_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_File_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itm_Main_File_Import = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_File_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itm_Main_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_View = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_View_GeneralProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_View_SPLAudience = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_View_FrequencyResponse = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_View_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itm_Main_View_ResetLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapImage = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapImage_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapImage_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapResolution = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapResolution_Low = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapResolution_Medium = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Settings_MapResolution_High = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.itm_Main_COMMsettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTop = new System.Windows.Forms.ToolStrip();
            this.TopTSP_Lbl_Frequency = new System.Windows.Forms.ToolStripLabel();
            this.TopTSP_Cmb_Frequency = new System.Windows.Forms.ToolStripComboBox();
            this.TopTSP_Lbl_Bandwidth = new System.Windows.Forms.ToolStripLabel();
            this.TopTSP_Cmb_Bandwidth = new System.Windows.Forms.ToolStripComboBox();
            this.TopTSP_Lbl_Level = new System.Windows.Forms.ToolStripLabel();
            this.TopTSP_Cmb_Level = new System.Windows.Forms.ToolStripComboBox();
            this.TopTSP_Sep_1 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTSP_Lbl_Area = new System.Windows.Forms.ToolStripLabel();
            this.TopTSP_Cmb_Area = new System.Windows.Forms.ToolStripComboBox();
            this.TopTSP_Sep_2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTSP_Btn_Add = new System.Windows.Forms.ToolStripButton();
            this.TopTSP_Btn_Remove = new System.Windows.Forms.ToolStripButton();
            this.TopTSP_Sep_3 = new System.Windows.Forms.ToolStripSeparator();
            this.TopTSP_Btn_Run = new System.Windows.Forms.ToolStripButton();
            this.dockPanelMain = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.stsMain.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.toolStripTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsMain
            // 
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sts_lbl_System,
            this.sts_lbl_ProjectPath,
            this.sts_lbl_XYSPL,
            this.sts_lbl_Status,
            this.sts_prg_SimulationProgress});
            this.stsMain.Location = new System.Drawing.Point(0, 688);
            this.stsMain.Name = "stsMain";
            this.stsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.stsMain.Size = new System.Drawing.Size(939, 22);
            this.stsMain.TabIndex = 7;
            // 
            // sts_lbl_System
            // 
            this.sts_lbl_System.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sts_lbl_System.Name = "sts_lbl_System";
            this.sts_lbl_System.Size = new System.Drawing.Size(75, 17);
            this.sts_lbl_System.Text = "current system";
            // 
            // sts_lbl_ProjectPath
            // 
            this.sts_lbl_ProjectPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.sts_lbl_ProjectPath.Name = "sts_lbl_ProjectPath";
            this.sts_lbl_ProjectPath.Size = new System.Drawing.Size(63, 17);
            this.sts_lbl_ProjectPath.Text = "project path";
            // 
            // sts_lbl_XYSPL
            // 
            this.sts_lbl_XYSPL.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.sts_lbl_XYSPL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sts_lbl_XYSPL.Name = "sts_lbl_XYSPL";
            this.sts_lbl_XYSPL.Size = new System.Drawing.Size(649, 17);
            this.sts_lbl_XYSPL.Spring = true;
            this.sts_lbl_XYSPL.Text = "position, SPL";
            this.sts_lbl_XYSPL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sts_lbl_Status
            // 
            this.sts_lbl_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sts_lbl_Status.Name = "sts_lbl_Status";
            this.sts_lbl_Status.Size = new System.Drawing.Size(35, 17);
            this.sts_lbl_Status.Text = "status";
            // 
            // sts_prg_SimulationProgress
            // 
            this.sts_prg_SimulationProgress.Name = "sts_prg_SimulationProgress";
            this.sts_prg_SimulationProgress.Size = new System.Drawing.Size(100, 16);
            this.sts_prg_SimulationProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // mnuMain
            // 
            this.mnuMain.BackColor = System.Drawing.SystemColors.Control;
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itm_Main_File,
            this.itm_Main_View,
            this.itm_Main_Settings});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mnuMain.Size = new System.Drawing.Size(939, 24);
            this.mnuMain.TabIndex = 25;
            // 
            // itm_Main_File
            // 
            this.itm_Main_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itm_Main_File_New,
            this.itm_Main_File_Load,
            this.itm_Main_File_Save,
            this.itm_Main_File_SaveAs,
            this.itm_Main_File_Close,
            this.toolStripSeparator1,
            this.itm_Main_File_Import,
            this.itm_Main_File_Separator1,
            this.itm_Main_File_Exit});
            this.itm_Main_File.Name = "itm_Main_File";
            this.itm_Main_File.Size = new System.Drawing.Size(37, 20);
            this.itm_Main_File.Text = "File";
            // 
            // itm_Main_File_New
            // 
            this.itm_Main_File_New.Name = "itm_Main_File_New";
            this.itm_Main_File_New.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_New.Text = "New";
            this.itm_Main_File_New.Click += new System.EventHandler(this.itm_Main_File_New_Click);
            // 
            // itm_Main_File_Load
            // 
            this.itm_Main_File_Load.Name = "itm_Main_File_Load";
            this.itm_Main_File_Load.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_Load.Text = "Load";
            this.itm_Main_File_Load.Click += new System.EventHandler(this.itm_Main_File_Load_Click);
            // 
            // itm_Main_File_Save
            // 
            this.itm_Main_File_Save.Name = "itm_Main_File_Save";
            this.itm_Main_File_Save.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_Save.Text = "Save";
            this.itm_Main_File_Save.Click += new System.EventHandler(this.itm_Main_File_Save_Click);
            // 
            // itm_Main_File_SaveAs
            // 
            this.itm_Main_File_SaveAs.Name = "itm_Main_File_SaveAs";
            this.itm_Main_File_SaveAs.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_SaveAs.Text = "Save as";
            this.itm_Main_File_SaveAs.Click += new System.EventHandler(this.itm_Main_File_SaveAs_Click);
            // 
            // itm_Main_File_Close
            // 
            this.itm_Main_File_Close.Name = "itm_Main_File_Close";
            this.itm_Main_File_Close.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_Close.Text = "Close";
            this.itm_Main_File_Close.Click += new System.EventHandler(this.itm_Main_File_Close_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(109, 6);
            // 
            // itm_Main_File_Import
            // 
            this.itm_Main_File_Import.Name = "itm_Main_File_Import";
            this.itm_Main_File_Import.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_Import.Text = "Import";
            this.itm_Main_File_Import.Click += new System.EventHandler(this.itm_Main_File_Import_Click);
            // 
            // itm_Main_File_Separator1
            // 
            this.itm_Main_File_Separator1.Name = "itm_Main_File_Separator1";
            this.itm_Main_File_Separator1.Size = new System.Drawing.Size(109, 6);
            // 
            // itm_Main_File_Exit
            // 
            this.itm_Main_File_Exit.Name = "itm_Main_File_Exit";
            this.itm_Main_File_Exit.Size = new System.Drawing.Size(112, 22);
            this.itm_Main_File_Exit.Text = "Exit";
            this.itm_Main_File_Exit.Click += new System.EventHandler(this.itm_Main_File_Exit_Click);
            // 
            // itm_Main_View
            // 
            this.itm_Main_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itm_Main_View_GeneralProperties,
            this.itm_Main_View_SPLAudience,
            this.itm_Main_View_FrequencyResponse,
            this.itm_Main_View_Separator1,
            this.itm_Main_View_ResetLayout});
            this.itm_Main_View.Name = "itm_Main_View";
            this.itm_Main_View.Size = new System.Drawing.Size(44, 20);
            this.itm_Main_View.Text = "View";
            this.itm_Main_View.DropDownOpening += new System.EventHandler(this.itm_Main_View_DropDownOpening);
            // 
            // itm_Main_View_GeneralProperties
            // 
            this.itm_Main_View_GeneralProperties.CheckOnClick = true;
            this.itm_Main_View_GeneralProperties.Click += new System.EventHandler(this.itm_Main_View_Pane_Click);
            this.itm_Main_View_GeneralProperties.Name = "itm_Main_View_GeneralProperties";
            this.itm_Main_View_GeneralProperties.Size = new System.Drawing.Size(179, 22);
            this.itm_Main_View_GeneralProperties.Text = "General properties";
            // 
            // itm_Main_View_SPLAudience
            // 
            this.itm_Main_View_SPLAudience.CheckOnClick = true;
            this.itm_Main_View_SPLAudience.Click += new System.EventHandler(this.itm_Main_View_Pane_Click);
            this.itm_Main_View_SPLAudience.Name = "itm_Main_View_SPLAudience";
            this.itm_Main_View_SPLAudience.Size = new System.Drawing.Size(179, 22);
            this.itm_Main_View_SPLAudience.Text = "SPL audience";
            // 
            // itm_Main_View_FrequencyResponse
            // 
            this.itm_Main_View_FrequencyResponse.CheckOnClick = true;
            this.itm_Main_View_FrequencyResponse.Click += new System.EventHandler(this.itm_Main_View_Pane_Click);
            this.itm_Main_View_FrequencyResponse.Name = "itm_Main_View_FrequencyResponse";
            this.itm_Main_View_FrequencyResponse.Size = new System.Drawing.Size(179, 22);
            this.itm_Main_View_FrequencyResponse.Text = "Frequency response";
            // 
            // itm_Main_View_Separator1
            // 
            this.itm_Main_View_Separator1.Name = "itm_Main_View_Separator1";
            this.itm_Main_View_Separator1.Size = new System.Drawing.Size(176, 6);
            // 
            // itm_Main_View_ResetLayout
            // 
            this.itm_Main_View_ResetLayout.Name = "itm_Main_View_ResetLayout";
            this.itm_Main_View_ResetLayout.Size = new System.Drawing.Size(179, 22);
            this.itm_Main_View_ResetLayout.Text = "Reset layout";
            this.itm_Main_View_ResetLayout.Click += new System.EventHandler(this.itm_Main_View_ResetLayout_Click);
            // 
            // itm_Main_Settings
            // 
            this.itm_Main_Settings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itm_Main_Settings_MapImage,
            this.itm_Main_Settings_MapResolution,
            this.itm_Main_Options,
            this.itm_Main_COMMsettings});
            this.itm_Main_Settings.Name = "itm_Main_Settings";
            this.itm_Main_Settings.Size = new System.Drawing.Size(61, 20);
            this.itm_Main_Settings.Text = "Settings";
            // 
            // itm_Main_Settings_MapImage
            // 
            this.itm_Main_Settings_MapImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itm_Main_Settings_MapImage_Load,
            this.itm_Main_Settings_MapImage_Remove});
            this.itm_Main_Settings_MapImage.Name = "itm_Main_Settings_MapImage";
            this.itm_Main_Settings_MapImage.Size = new System.Drawing.Size(166, 22);
            this.itm_Main_Settings_MapImage.Text = "Map image";
            // 
            // itm_Main_Settings_MapImage_Load
            // 
            this.itm_Main_Settings_MapImage_Load.Name = "itm_Main_Settings_MapImage_Load";
            this.itm_Main_Settings_MapImage_Load.Size = new System.Drawing.Size(117, 22);
            this.itm_Main_Settings_MapImage_Load.Text = "Load";
            this.itm_Main_Settings_MapImage_Load.Click += new System.EventHandler(this.itm_Main_Settings_MapImage_Load_Click);
            // 
            // itm_Main_Settings_MapImage_Remove
            // 
            this.itm_Main_Settings_MapImage_Remove.Name = "itm_Main_Settings_MapImage_Remove";
            this.itm_Main_Settings_MapImage_Remove.Size = new System.Drawing.Size(117, 22);
            this.itm_Main_Settings_MapImage_Remove.Text = "Remove";
            this.itm_Main_Settings_MapImage_Remove.Click += new System.EventHandler(this.itm_Main_Settings_MapImage_Remove_Click);
            // 
            // itm_Main_Settings_MapResolution
            // 
            this.itm_Main_Settings_MapResolution.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itm_Main_Settings_MapResolution_Low,
            this.itm_Main_Settings_MapResolution_Medium,
            this.itm_Main_Settings_MapResolution_High});
            this.itm_Main_Settings_MapResolution.Name = "itm_Main_Settings_MapResolution";
            this.itm_Main_Settings_MapResolution.Size = new System.Drawing.Size(166, 22);
            this.itm_Main_Settings_MapResolution.Text = "Map resolution";
            // 
            // itm_Main_Settings_MapResolution_Low
            // 
            this.itm_Main_Settings_MapResolution_Low.CheckOnClick = true;
            this.itm_Main_Settings_MapResolution_Low.Name = "itm_Main_Settings_MapResolution_Low";
            this.itm_Main_Settings_MapResolution_Low.Size = new System.Drawing.Size(119, 22);
            this.itm_Main_Settings_MapResolution_Low.Text = "Low";
            this.itm_Main_Settings_MapResolution_Low.Click += new System.EventHandler(this.itm_Main_Settings_MapResolution_Value_Click);
            // 
            // itm_Main_Settings_MapResolution_Medium
            // 
            this.itm_Main_Settings_MapResolution_Medium.Checked = true;
            this.itm_Main_Settings_MapResolution_Medium.CheckOnClick = true;
            this.itm_Main_Settings_MapResolution_Medium.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itm_Main_Settings_MapResolution_Medium.Name = "itm_Main_Settings_MapResolution_Medium";
            this.itm_Main_Settings_MapResolution_Medium.Size = new System.Drawing.Size(119, 22);
            this.itm_Main_Settings_MapResolution_Medium.Text = "Medium";
            this.itm_Main_Settings_MapResolution_Medium.Click += new System.EventHandler(this.itm_Main_Settings_MapResolution_Value_Click);
            // 
            // itm_Main_Settings_MapResolution_High
            // 
            this.itm_Main_Settings_MapResolution_High.CheckOnClick = true;
            this.itm_Main_Settings_MapResolution_High.Name = "itm_Main_Settings_MapResolution_High";
            this.itm_Main_Settings_MapResolution_High.Size = new System.Drawing.Size(119, 22);
            this.itm_Main_Settings_MapResolution_High.Text = "High";
            this.itm_Main_Settings_MapResolution_High.Click += new System.EventHandler(this.itm_Main_Settings_MapResolution_Value_Click);
            // 
            // itm_Main_Options
            // 
            this.itm_Main_Options.Name = "itm_Main_Options";
            this.itm_Main_Options.Size = new System.Drawing.Size(166, 22);
            this.itm_Main_Options.Text = "Options...";
            this.itm_Main_Options.Click += new System.EventHandler(this.itm_Main_Options_Click);
            // 
            // itm_Main_COMMsettings
            // 
            this.itm_Main_COMMsettings.Name = "itm_Main_COMMsettings";
            this.itm_Main_COMMsettings.Size = new System.Drawing.Size(166, 22);
            this.itm_Main_COMMsettings.Text = "COMM settings...";
            this.itm_Main_COMMsettings.Click += new System.EventHandler(this.itm_Main_COMMsettings_Click);
            // 
            // toolStripTop
            // 
            this.toolStripTop.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TopTSP_Lbl_Frequency,
            this.TopTSP_Cmb_Frequency,
            this.TopTSP_Lbl_Bandwidth,
            this.TopTSP_Cmb_Bandwidth,
            this.TopTSP_Lbl_Level,
            this.TopTSP_Cmb_Level,
            this.TopTSP_Sep_1,
            this.TopTSP_Lbl_Area,
            this.TopTSP_Cmb_Area,
            this.TopTSP_Sep_2,
            this.TopTSP_Btn_Add,
            this.TopTSP_Btn_Remove,
            this.TopTSP_Sep_3,
            this.TopTSP_Btn_Run});
            this.toolStripTop.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripTop.Location = new System.Drawing.Point(0, 24);
            this.toolStripTop.Name = "toolStripTop";
            this.toolStripTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripTop.Size = new System.Drawing.Size(939, 25);
            this.toolStripTop.TabIndex = 29;
            // 
            // TopTSP_Lbl_Frequency
            // 
            this.TopTSP_Lbl_Frequency.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TopTSP_Lbl_Frequency.Image = ((System.Drawing.Image)(resources.GetObject("TopTSP_Lbl_Frequency.Image")));
            this.TopTSP_Lbl_Frequency.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopTSP_Lbl_Frequency.Name = "TopTSP_Lbl_Frequency";
            this.TopTSP_Lbl_Frequency.Size = new System.Drawing.Size(60, 22);
            this.TopTSP_Lbl_Frequency.Text = "frequency";
            // 
            // TopTSP_Cmb_Frequency
            // 
            this.TopTSP_Cmb_Frequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TopTSP_Cmb_Frequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopTSP_Cmb_Frequency.Items.AddRange(new object[] {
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
            this.TopTSP_Cmb_Frequency.Name = "TopTSP_Cmb_Frequency";
            this.TopTSP_Cmb_Frequency.Size = new System.Drawing.Size(75, 25);
            // 
            // TopTSP_Lbl_Bandwidth
            // 
            this.TopTSP_Lbl_Bandwidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TopTSP_Lbl_Bandwidth.Image = ((System.Drawing.Image)(resources.GetObject("TopTSP_Lbl_Bandwidth.Image")));
            this.TopTSP_Lbl_Bandwidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopTSP_Lbl_Bandwidth.Name = "TopTSP_Lbl_Bandwidth";
            this.TopTSP_Lbl_Bandwidth.Size = new System.Drawing.Size(64, 22);
            this.TopTSP_Lbl_Bandwidth.Text = "bandwidth";
            // 
            // TopTSP_Cmb_Bandwidth
            // 
            this.TopTSP_Cmb_Bandwidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TopTSP_Cmb_Bandwidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopTSP_Cmb_Bandwidth.Items.AddRange(new object[] {
            "1 octave",
            "1/3 octave",
            "broadband"});
            this.TopTSP_Cmb_Bandwidth.Name = "TopTSP_Cmb_Bandwidth";
            this.TopTSP_Cmb_Bandwidth.Size = new System.Drawing.Size(75, 25);
            // 
            // TopTSP_Lbl_Level
            // 
            this.TopTSP_Lbl_Level.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TopTSP_Lbl_Level.Image = ((System.Drawing.Image)(resources.GetObject("TopTSP_Lbl_Level.Image")));
            this.TopTSP_Lbl_Level.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TopTSP_Lbl_Level.Name = "TopTSP_Lbl_Level";
            this.TopTSP_Lbl_Level.Size = new System.Drawing.Size(31, 22);
            this.TopTSP_Lbl_Level.Text = "level";
            // 
            // TopTSP_Cmb_Level
            // 
            this.TopTSP_Cmb_Level.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TopTSP_Cmb_Level.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopTSP_Cmb_Level.Items.AddRange(new object[] {
            "RMS",
            "Program",
            "Peak"});
            this.TopTSP_Cmb_Level.Name = "TopTSP_Cmb_Level";
            this.TopTSP_Cmb_Level.Size = new System.Drawing.Size(75, 25);
            // 
            // TopTSP_Sep_1
            // 
            this.TopTSP_Sep_1.Name = "TopTSP_Sep_1";
            this.TopTSP_Sep_1.Size = new System.Drawing.Size(6, 25);
            // 
            // TopTSP_Lbl_Area
            // 
            this.TopTSP_Lbl_Area.Name = "TopTSP_Lbl_Area";
            this.TopTSP_Lbl_Area.Size = new System.Drawing.Size(29, 22);
            this.TopTSP_Lbl_Area.Text = "area";
            // 
            // TopTSP_Cmb_Area
            // 
            this.TopTSP_Cmb_Area.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TopTSP_Cmb_Area.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopTSP_Cmb_Area.Name = "TopTSP_Cmb_Area";
            this.TopTSP_Cmb_Area.Size = new System.Drawing.Size(75, 25);
            this.TopTSP_Cmb_Area.SelectedIndexChanged += new System.EventHandler(this.TopTSP_Cmb_Area_SelectedIndexChanged);
            // 
            // TopTSP_Sep_2
            // 
            this.TopTSP_Sep_2.Name = "TopTSP_Sep_2";
            this.TopTSP_Sep_2.Size = new System.Drawing.Size(6, 25);
            // 
            // TopTSP_Btn_Add
            // 
            this.TopTSP_Btn_Add.Image = global::LiAr.Properties.Resources.addsys;
            this.TopTSP_Btn_Add.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.TopTSP_Btn_Add.Name = "TopTSP_Btn_Add";
            this.TopTSP_Btn_Add.Size = new System.Drawing.Size(49, 22);
            this.TopTSP_Btn_Add.Text = "Add";
            this.TopTSP_Btn_Add.Click += new System.EventHandler(this.TopTSP_Btn_Add_Click);
            // 
            // TopTSP_Btn_Remove
            // 
            this.TopTSP_Btn_Remove.Image = global::LiAr.Properties.Resources.delsys;
            this.TopTSP_Btn_Remove.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.TopTSP_Btn_Remove.Name = "TopTSP_Btn_Remove";
            this.TopTSP_Btn_Remove.Size = new System.Drawing.Size(70, 22);
            this.TopTSP_Btn_Remove.Text = "Remove";
            this.TopTSP_Btn_Remove.Click += new System.EventHandler(this.TopTSP_Btn_Remove_Click);
            // 
            // TopTSP_Sep_3
            // 
            this.TopTSP_Sep_3.Name = "TopTSP_Sep_3";
            this.TopTSP_Sep_3.Size = new System.Drawing.Size(6, 25);
            // 
            // TopTSP_Btn_Run
            // 
            this.TopTSP_Btn_Run.Image = global::LiAr.Properties.Resources.start;
            this.TopTSP_Btn_Run.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.TopTSP_Btn_Run.Name = "TopTSP_Btn_Run";
            this.TopTSP_Btn_Run.Size = new System.Drawing.Size(48, 22);
            this.TopTSP_Btn_Run.Text = "Run";
            this.TopTSP_Btn_Run.Click += new System.EventHandler(this.TopTSP_Btn_Run_Click);
            // 
            // dockPanelMain
            // 
            this.dockPanelMain.ActiveAutoHideContent = null;
            this.dockPanelMain.BackColor = System.Drawing.SystemColors.Control;
            this.dockPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanelMain.DockBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dockPanelMain.Location = new System.Drawing.Point(0, 49);
            this.dockPanelMain.Name = "dockPanelMain";
            this.dockPanelMain.Size = new System.Drawing.Size(939, 639);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanelMain.Theme = new CDockTheme(dockPanelSkin1);
            this.dockPanelMain.TabIndex = 33;
            this.dockPanelMain.ActiveDocumentChanged += new System.EventHandler(this.dockPanelMain_ActiveDocumentChanged);
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(939, 710);
            this.Controls.Add(this.dockPanelMain);
            this.Controls.Add(this.toolStripTop);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.stsMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMain;
            this.MinimumSize = new System.Drawing.Size(700, 450);
            this.Name = "FrmMain";
            this.Text = "NORLEFEN - Line Array Management";
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Temperature-corrected speed of sound passed to every PROCESSING call; at a project
        /// temperature of 20 it gives 331.4 + 0.62 × 20 = 343.8.
        /// </summary>
        public float GetCSOUND()
        {
            return CSOUND + 0.62f * Program.project.temperature;
        }

        /// <summary>
        /// Builds the window with no project. Controls are created, toolbar defaults are chosen,
        /// the saved projects folder is read, and the no-project layout is applied.
        /// </summary>
        public FrmMain()
        {
            // Must run first because every following step touches controls created here.
            InitializeComponent();
            // Replaces the Inherit scale mode set by the designer with the program-wide choice.
            this.AutoScaleMode = Program.SWScaleMode;

            // PAINT OPTIMIZATION
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // Chooses toolbar defaults before any project exists, so the Run handlers always find
            // a selected item in each list.
            InitToolStripTop();
            // Medium matches the item the designer already checks, so the menu and map_resolution
            // agree from the start.
            SetMapResolution(MAP_RESOLUTION.MIDDLE);
            // Reads the saved projects folder before any file dialog can use
            // Program.DefProjectsPath.
            RegKeyInit();

            // NO_PROJECT disables project menus and tools; SIMULATION_STOP then hides the progress
            // bar and restores the default cursor.
            AdjustLayout(APPLICATION_STATUS.NO_PROJECT);
            AdjustLayout(APPLICATION_STATUS.SIMULATION_STOP);
        }

        /// <summary>
        /// Closing order matters. The communication port is closed first, then DeinitGUI may ask to
        /// save, and the projects folder is written to the registry last.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.ComObj.Close();
            DeinitGUI();
            RegKeyDispose();
        }

        #region REGISTRY METHODS
        /// <summary>
        /// Reads the last projects folder from the current user's registry hive. A missing key or
        /// value leaves Program.DefProjectsPath unchanged.
        /// </summary>
        private void RegKeyInit()
        {
            string locregkey = @"Software\NORLEFEN\NORLEFEN Line Array Management";
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(locregkey);
            if (regkey != null)
            {
                // retrieve last user projects folder
                Object obj = regkey.GetValue("userpath");
                // A stored folder is accepted only if it still exists; conversion errors are
                // swallowed so a bad value just falls back to the default path.
                if (obj != null)
                {
                    try
                    {
                        string folder = System.Convert.ToString(obj);
                        if (Directory.Exists(folder))
                        {
                            Program.DefProjectsPath = folder;
                        }
                    }
                    catch { }
                }
                regkey.Close();
            }
        }
        /// <summary>
        /// Writes the current projects folder back, creating the key on the first run.
        /// LoadProjectFromFile updates that folder, so the next start opens where the last project
        /// was loaded.
        /// </summary>
        private void RegKeyDispose()
        {
            string locregkey = @"Software\NORLEFEN\NORLEFEN Line Array Management";
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(locregkey, true);
            if (regkey == null)
            {
                regkey = Registry.CurrentUser.CreateSubKey(locregkey);
            }
            regkey.SetValue("userpath", Program.DefProjectsPath, RegistryValueKind.String);
            regkey.Close();
        }
        #endregion
        #region SUPPORT METODS FOR INIT AND DEINIT THE FORM

        /// <summary>
        /// Places every existing pane in its default dock position. Plan and sectional views become
        /// fixed, non-closable document tabs. Reset layout calls this again on forms that are
        /// already docked.
        /// </summary>
        public void LoadDockFormLayout()
        {
            if (frmPlanView != null)
            {
                frmPlanView.AllowEndUserDocking = false;
                frmPlanView.CloseButton = false;
                frmPlanView.CloseButtonVisible = false;
                frmPlanView.Show(dockPanelMain, DockState.Document);
            }
            if (frmSectionalView != null)
            {
                foreach (FrmSectionalView frm in frmSectionalView)
                {
                    frm.AllowEndUserDocking = false;
                    frm.CloseButton = false;
                    frm.CloseButtonVisible = false;
                    frm.Show(dockPanelMain, DockState.Document);
                }
            }
            // The frequency-response pane must be shown before the next line, which splits its
            // pane; the SPL audience pane takes the right half (0.5) of it.
            if (frmFreqResp != null) frmFreqResp.Show(dockPanelMain, DockState.DockBottom);
            if (frmSPLAudience != null) frmSPLAudience.Show(frmFreqResp.Pane, DockAlignment.Right, 0.5);
            if (frmProperties != null) frmProperties.Show(dockPanelMain, DockState.DockLeft);
        }
        /// <summary>
        /// Hides the panes without disposing them, so DeinitGUI can still close and dispose them
        /// afterwards.
        /// </summary>
        private void UnloadDockFormLayout()
        {
            if (frmPlanView != null) frmPlanView.Hide();
            if (frmSectionalView != null)
            {
                foreach (FrmSectionalView frm in frmSectionalView) frm.Hide();
            }
            if (frmFreqResp != null) frmFreqResp.Hide();
            if (frmSPLAudience != null) frmSPLAudience.Hide();
            if (frmProperties != null) frmProperties.Hide();
        }

        /// <summary>
        /// Creates a fresh set of panes for the current Program.project, so DeinitGUI must have
        /// disposed the previous set. The plan axes come from the project's BL and TR corners, and
        /// the dB ranges come from settings.
        /// </summary>
        public void InitGUIFromProject()
        {
            frmPlanView = new FrmPlanView();
            frmSectionalView = new List<FrmSectionalView>();
            frmProperties = new FrmProperties();
            frmFreqResp = new FrmFreqResp();
            frmSPLAudience = new FrmSPLAudience();

            frmGlobalEQ = new FrmGlobalEQ();

            frmPlanView.InitControl(Program.project.BL.x, Program.project.TR.x, Program.project.BL.y, Program.project.TR.y, Program.settings.__dBMIN_plan_, Program.settings.__dBMAX_plan_, Program.settings.__XCAPT__, Program.settings.__YCAPT__, Program.settings.__dBCAPT__);
            frmSPLAudience.InitControl(Program.project.BL.x, Program.project.TR.x, Program.settings.__dBMIN__, Program.settings.__dBMAX__, Program.settings.__XCAPT__, Program.settings.__dBCAPT__);
            // The frequency-response axis gets one point per group of three spectral bands;
            // UpdateFreqRespArea re-initializes it with its own range after each calculation.
            frmFreqResp.InitControl(0, CLAModel.SPECTRAL_BANDS / 3 - 1, Program.settings.__dBMIN__, Program.settings.__dBMAX__, CLAModel.SPECTRAL_BANDS / 3, Program.settings.__dBCAPT__);

            if (Program.project.systems != null)
            {
                // One sectional view per system, numbered i + 1, so list order and system order
                // stay aligned for FrmView and the Remove button.
                for (int i = 0; i < Program.project.systems.Count; i++)
                {

                    CLASystem _system = Program.project.systems[i];

                    frmSectionalView.Add(new FrmSectionalView(ref _system, i + 1));
                }
            }

            // The properties pane fills itself from the project before the layout shows it.
            frmProperties.InitGUIFromProject();

            LoadDockFormLayout();
        }
        /// <summary>
        /// Tears down the current project. The layout is switched to no-project, the user may save
        /// pending changes, the current system is cleared, all panes are hidden, closed and
        /// disposed, and Program.project is set to null last. Saving needs the project, so the null
        /// assignment cannot move earlier.
        /// </summary>
        public void DeinitGUI()
        {
            AdjustLayout(APPLICATION_STATUS.NO_PROJECT);
            AdjustLayout(APPLICATION_STATUS.SIMULATION_STOP);

            // Only a Yes answer saves; No or closing the box discards changes without a further
            // prompt.
            if (Program.project != null && Program.project.changed)
            {
                switch (MessageBox.Show(this, "Save changes to current project?", "Save project", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        SaveProjectToCurrentFile();
                        break;
                    default:
                        break;
                }
            }

            // Clears the current system before the panes are disposed.
            if (Program.GetCurrentSystem() != null) Program.SetCurrentSystem(null);

            UnloadDockFormLayout();

            if (frmPlanView != null)
            {
                frmPlanView.Close();
                frmPlanView.Dispose();
            }
            if (frmSectionalView != null)
            {
                foreach (FrmSectionalView frm in frmSectionalView)
                {
                    frm.Close();
                    frm.Dispose();
                }
                // Emptying the list lets the next InitGUIFromProject add views starting again at
                // number 1.
                frmSectionalView.Clear();
            }
            if (frmProperties != null)
            {
                frmProperties.Close();
                frmProperties.Dispose();
            }
            if (frmFreqResp != null)
            {
                frmFreqResp.Close();
                frmFreqResp.Dispose();
            }
            if (frmSPLAudience != null)
            {
                frmSPLAudience.Close();
                frmSPLAudience.Dispose();
            }

            Program.project = null;
        }

        /// <summary>
        /// Reports which document is active: -1 for none or an unknown type, 0 for the plan view,
        /// or the 1-based number of the sectional view.
        /// </summary>
        public int FrmView()
        {
            int _return = -1;
            if (dockPanelMain.ActiveDocument != null)
            {
                if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmPlanView")) _return = 0;
                else if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmSectionalView"))
                {
                    int i = 0;
                    foreach (FrmSectionalView frm in frmSectionalView)
                    {
                        // The sectional view is found by comparing its first system with
                        // Program.GetCurrentSystem(), not by comparing forms, so it relies on the
                        // active-document handler having set the current system.
                        if (frm.systems[0].Equals(Program.GetCurrentSystem()))
                        {
                            _return = i + 1;
                            break;
                        }
                        i++;
                    }
                }
            }
            return _return;
        }
        #endregion
        #region SUPPORT METODS FOR TOPTOOLSTRIP
        /// <summary>
        /// Index 16 in the designer frequency list is "1000 Hz", index 0 of bandwidth is "1
        /// octave", and index 0 of level is "RMS".
        /// </summary>
        private void InitToolStripTop()
        {
            // setup toolstriptop
            TopTSP_Cmb_Frequency.SelectedIndex = 16;
            TopTSP_Cmb_Bandwidth.SelectedIndex = 0;
            TopTSP_Cmb_Level.SelectedIndex = 0;

            FillAreaComboBox();
        }
        /// <summary>
        /// Rebuilds the area list from the project while trying to keep the previous selection
        /// position. With no project the list is simply emptied.
        /// </summary>
        public void FillAreaComboBox()
        {
            int idx, i = 0;

            idx = TopTSP_Cmb_Area.SelectedIndex;
            TopTSP_Cmb_Area.Items.Clear();

            if (Program.project != null)
            {
                // With no areas nothing is selectable, so only the display text is set.
                if (Program.project.areas.Count == 0)
                {
                    TopTSP_Cmb_Area.Text = "no selected area";
                }
                else
                {
                    foreach (CLAAudienceArea _area in Program.project.areas)
                    {
                        TopTSP_Cmb_Area.Items.Insert(i, _area.name);
                        i++;
                    }

                    // A previous selection beyond the new count is clamped to the last item. For
                    // example, a selection of 2 with only two areas left selects 1; with no
                    // previous selection the first area is chosen.
                    if (idx >= 0)
                    {
                        if (idx < TopTSP_Cmb_Area.Items.Count)
                            TopTSP_Cmb_Area.SelectedIndex = idx;
                        else
                            TopTSP_Cmb_Area.SelectedIndex = TopTSP_Cmb_Area.Items.Count - 1;
                    }
                    else
                        TopTSP_Cmb_Area.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region SUPPORT METHODS FOR SETTINGS
        /// <summary>
        /// Sets map_resolution from the distance table indexed by the enum value and unchecks the
        /// other two menu items. The chosen item's own check comes from the designer default or
        /// from CheckOnClick.
        /// </summary>
        public void SetMapResolution(MAP_RESOLUTION resolution)
        {
            map_resolution = Program.MAP_RESOLUTION_DISTANCE[(int)resolution];
            switch (resolution)
            {
                case MAP_RESOLUTION.LOW:
                    itm_Main_Settings_MapResolution_Medium.Checked = false;
                    itm_Main_Settings_MapResolution_High.Checked = false;
                    break;
                case MAP_RESOLUTION.MIDDLE:
                    itm_Main_Settings_MapResolution_Low.Checked = false;
                    itm_Main_Settings_MapResolution_High.Checked = false;
                    break;
                case MAP_RESOLUTION.HIGH:
                    itm_Main_Settings_MapResolution_Low.Checked = false;
                    itm_Main_Settings_MapResolution_Medium.Checked = false;
                    break;
            }
        }
        #endregion
        #region COMMONS METHODS
        /// <summary>
        /// Switches enabled and visible states for a given application state. Items are reached by
        /// their Name strings, so renaming a control requires matching changes here.
        /// </summary>
        public void AdjustLayout(APPLICATION_STATUS status)
        {
            switch (status)
            {
                case APPLICATION_STATUS.NO_PROJECT:
                    // status strip
                    stsMain.Items["sts_lbl_System"].Visible = false;
                    stsMain.Items["sts_lbl_ProjectPath"].Text = "no project loaded";
                    stsMain.Items["sts_lbl_XYSPL"].Visible = false;
                    stsMain.Items["sts_lbl_Status"].Visible = false;
                    stsMain.Items["sts_prg_SimulationProgress"].Visible = false;
                    // main menustrip
                    this.MainMenuStrip.Items["itm_Main_View"].Enabled = false;
                    this.MainMenuStrip.Items["itm_Main_Settings"].Enabled = false;
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_Save"].Enabled = false;
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_SaveAs"].Enabled = false;
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_Close"].Enabled = false;
                    // toolstriptop
                    this.toolStripTop.Items["TopTSP_Lbl_Frequency"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Cmb_Frequency"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Lbl_Bandwidth"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Cmb_Bandwidth"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Lbl_Level"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Cmb_Level"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Lbl_Area"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Cmb_Area"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Btn_Run"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Btn_Add"].Enabled = false;
                    this.toolStripTop.Items["TopTSP_Btn_Remove"].Enabled = false;
                    break;
                // Reads Program.project and Program.path, so both must be set before this case is
                // used.
                case APPLICATION_STATUS.PROJECT_LOADED:
                    // status strip
                    stsMain.Items["sts_lbl_System"].Visible = true;
                    stsMain.Items["sts_lbl_System"].Text = Program.project.model_name + " (" + Program.project.model_version + ")";
                    stsMain.Items["sts_lbl_ProjectPath"].Text = Program.path;
                    stsMain.Items["sts_lbl_XYSPL"].Visible = true;
                    stsMain.Items["sts_lbl_Status"].Visible = true;
                    stsMain.Items["sts_lbl_Status"].Text = "Ready";
                    stsMain.Items["sts_prg_SimulationProgress"].Visible = false;
                    // main menustrip
                    this.MainMenuStrip.Items["itm_Main_View"].Enabled = true;
                    this.MainMenuStrip.Items["itm_Main_Settings"].Enabled = true;
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_Save"].Enabled = true;
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_SaveAs"].Enabled = true;
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_Close"].Enabled = true;
                    // toolstriptop
                    this.toolStripTop.Items["TopTSP_Lbl_Frequency"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Cmb_Frequency"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Lbl_Bandwidth"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Cmb_Bandwidth"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Lbl_Level"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Cmb_Level"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Lbl_Area"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Cmb_Area"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Btn_Run"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Btn_Add"].Enabled = true;
                    this.toolStripTop.Items["TopTSP_Btn_Remove"].Enabled = true;
                    break;
                // WORK_SAVED and WORK_CHANGED both only enable Save.
                case APPLICATION_STATUS.WORK_SAVED:
                    // main menustrip
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_Save"].Enabled = true;
                    break;
                case APPLICATION_STATUS.WORK_CHANGED:
                    // main menustrip
                    ((ToolStripMenuItem)this.MainMenuStrip.Items["itm_Main_File"]).DropDownItems["itm_Main_File_Save"].Enabled = true;
                    break;
                // The wait cursor lasts through the simulation because the Run methods execute
                // synchronously on the UI thread.
                case APPLICATION_STATUS.SIMULATION_RUN:
                    Cursor.Current = Cursors.WaitCursor;
                    stsMain.Items["sts_prg_SimulationProgress"].Visible = true;
                    stsMain.Items["sts_lbl_Status"].Text = "Simulation running...";
                    break;
                case APPLICATION_STATUS.SIMULATION_STOP:
                    Cursor.Current = Cursors.Default;
                    stsMain.Items["sts_prg_SimulationProgress"].Visible = false;
                    stsMain.Items["sts_lbl_Status"].Text = "Ready";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Called by the views to show cursor position and SPL in the stretching status label.
        /// </summary>
        public void SetXYSPL(string text)
        {
            sts_lbl_XYSPL.Text = text;
        }
        #endregion
        #region HANDLES
        /// <summary>
        /// Re-docks the existing panes into their default places; it does not create missing panes.
        /// </summary>
        private void itm_Main_View_ResetLayout_Click(object sender, EventArgs e)
        {
            LoadDockFormLayout();
        }
        /// <summary>
        /// Maps each checkable View item to the pane it shows or hides.
        /// </summary>
        private DockContent GetViewItemPane(object item)
        {
            if (item == itm_Main_View_GeneralProperties) return frmProperties;
            if (item == itm_Main_View_SPLAudience) return frmSPLAudience;
            return frmFreqResp;
        }
        /// <summary>
        /// Syncs the check marks with reality each time the menu opens: a pane counts as shown only
        /// if it is docked in a panel and not hidden.
        /// </summary>
        private void itm_Main_View_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { itm_Main_View_GeneralProperties, itm_Main_View_SPLAudience, itm_Main_View_FrequencyResponse })
            {
                DockContent pane = GetViewItemPane(item);
                item.Checked = pane != null && pane.DockPanel != null && !pane.IsHidden;
            }
        }
        /// <summary>
        /// CheckOnClick toggles Checked before Click fires, so Checked here is the state the user
        /// just asked for.
        /// </summary>
        private void itm_Main_View_Pane_Click(object sender, EventArgs e)
        {
            DockContent pane = GetViewItemPane(sender);
            if (pane == null) return;
            if (((ToolStripMenuItem)sender).Checked) pane.Show(dockPanelMain);
            else pane.Hide();
        }

        /// <summary>
        /// Needs frmPlanView, which exists whenever the Settings menu is enabled by PROJECT_LOADED.
        /// </summary>
        private void itm_Main_Settings_MapImage_Load_Click(object sender, EventArgs e)
        {
            OpenFileDialog _openFileDialog = new OpenFileDialog();
            _openFileDialog.InitialDirectory = ".\\";
            _openFileDialog.Filter = "Image Files (*.bmp; *.jpg; *.gif; *.png)|*.bmp;*.jpg;*.gif;*.png";
            _openFileDialog.FilterIndex = 1;
            _openFileDialog.RestoreDirectory = true;
            _openFileDialog.Multiselect = false;

            if (_openFileDialog.ShowDialog() == DialogResult.OK)
                frmPlanView.LoadBKGImage(_openFileDialog.FileName);

            _openFileDialog.Dispose();
        }
        private void itm_Main_Settings_MapImage_Remove_Click(object sender, EventArgs e)
        {
            // A null path makes the plan view drop its background image.
            frmPlanView.LoadBKGImage(null);
        }
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // The splash form stays up until the main window is first displayed.
            FrmSplash.CloseForm();
        }
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // PROCESSING is shut down only after the form is fully closed, after FormClosing has
            // used it for nothing further.
            PROCESSING.Deinit();
        }
        #endregion
        #region FILE MENU HANDLES
        private void itm_Main_File_SaveAs_Click(object sender, EventArgs e)
        {
            // Always asks for a file name, even if the project already has one.
            SaveProjectToFile();
        }
        private void itm_Main_File_Save_Click(object sender, EventArgs e)
        {
            SaveProjectToCurrentFile();
        }
        private void itm_Main_File_Load_Click(object sender, EventArgs e)
        {
            // Loading requires the model library to have been found, since LoadProjectData
            // resolves the project's model from Program.models.
            if (!Program.bLoadModels)
            {
                MessageBox.Show(null, "Models not found.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                LoadProjectFromFile();
        }
        private void itm_Main_File_Close_Click(object sender, EventArgs e)
        {
            DeinitGUI();
        }
        /// <summary>
        /// Application.Exit raises FormClosing again, which repeats the port close and DeinitGUI.
        /// Program.project is already null then, so no second save prompt appears.
        /// </summary>
        private void itm_Main_File_Exit_Click(object sender, EventArgs e)
        {
            Program.ComObj.Close();
            DeinitGUI();
            try
            {
                Application.Exit();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Opens the new-project dialog only when models are loaded; on OK only the layout is
        /// switched to PROJECT_LOADED here.
        /// </summary>
        private void itm_Main_File_New_Click(object sender, EventArgs e)
        {
            if (!Program.bLoadModels)
            {
                MessageBox.Show(null, "Models not found.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                FrmNewProject frmNewProject = null;
                try
                {
                    frmNewProject = new FrmNewProject();
                    if (frmNewProject.ShowDialog(this) == DialogResult.OK)
                    {
                        AdjustLayout(APPLICATION_STATUS.PROJECT_LOADED);
                    }

                    frmNewProject.Close();
                    frmNewProject.Dispose();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, Ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        #endregion
        #region SETTINGS MENU HANDLES
        /// <summary>
        /// Same effect as SetMapResolution but keyed by the clicked item's Name string. The new
        /// spacing applies to the next simulation run, not to maps already drawn.
        /// </summary>
        private void itm_Main_Settings_MapResolution_Value_Click(object sender, EventArgs e)
        {
            switch (((ToolStripMenuItem)sender).Name)
            {
                case "itm_Main_Settings_MapResolution_Low":
                    itm_Main_Settings_MapResolution_Medium.Checked = false;
                    itm_Main_Settings_MapResolution_High.Checked = false;
                    map_resolution = Program.MAP_RESOLUTION_DISTANCE[(int)MAP_RESOLUTION.LOW];
                    break;
                case "itm_Main_Settings_MapResolution_Medium":
                    itm_Main_Settings_MapResolution_Low.Checked = false;
                    itm_Main_Settings_MapResolution_High.Checked = false;
                    map_resolution = Program.MAP_RESOLUTION_DISTANCE[(int)MAP_RESOLUTION.MIDDLE];
                    break;
                case "itm_Main_Settings_MapResolution_High":
                    itm_Main_Settings_MapResolution_Low.Checked = false;
                    itm_Main_Settings_MapResolution_Medium.Checked = false;
                    map_resolution = Program.MAP_RESOLUTION_DISTANCE[(int)MAP_RESOLUTION.HIGH];
                    break;
            }
        }

        /// <summary>
        /// Applies the options dialog to settings and project, then pushes the new dB ranges to
        /// every view and redraws.
        /// </summary>
        private void itm_Main_Options_Click(object sender, EventArgs e)
        {
            FrmOptions opt = new FrmOptions();
            if (opt.ShowDialog(this) == DialogResult.OK)
            {
                Program.settings.__dBMIN__ = opt.MinValueSPL_sect;
                Program.settings.__dBMAX__ = opt.MaxValueSPL_sect;
                Program.settings.__dBMIN_plan_ = opt.MinValueSPL_plan;
                Program.settings.__dBMAX_plan_ = opt.MaxValueSPL_plan;
                Program.settings.bAimingLines = opt.bAimingLines;
                // Sets the band index from which PlanDataProcessing sums systems incoherently
                // instead of coherently.
                Program.project.index_split_freq = opt.IndexSplitFreq;

                if (Program.project.areas != null)
                {
                    // Elevations are assigned by position: the dialog's i-th element goes to the
                    // project's i-th area, so both lists must be in the same order.
                    if (opt.ctrlElements.Count > 0)
                    {
                        int i = 0;
                        foreach (CLAAudienceArea _area in Program.project.areas)
                        {
                            _area.elevation = opt.ctrlElements[i].area_elevation;
                            i++;
                        }
                    }
                }

                // The plan view uses its own dB range; every sectional view shares the sectional
                // range.
                frmPlanView.SetZrange(Program.settings.__dBMIN_plan_, Program.settings.__dBMAX_plan_);

                foreach (FrmSectionalView frm in frmSectionalView)
                {
                    frm.SetZrange(Program.settings.__dBMIN__, Program.settings.__dBMAX__);
                }
                Program.mainform.UpdateSystemDrawings();
            }
        }
        #endregion


        /// <summary>
        /// Closes the current connection before changing the port name so the old port is not left
        /// open; the properties pane then refreshes its network panel.
        /// </summary>
        private void itm_Main_COMMsettings_Click(object sender, EventArgs e)
        {
            FrmCommSettings opt = new FrmCommSettings();
            if (opt.ShowDialog(this) == DialogResult.OK)
            {
                Program.ComObj.Close();
                Program.CurrComPort = opt.GetPortName();
                frmProperties.UpdateNetworkPanel();
            }
        }

        /// <summary>
        /// Asks for a .prj path and serializes the whole project there. On success it records the
        /// path, shows it in the status strip and clears the changed flag. Cancelling changes
        /// nothing.
        /// </summary>
        private void SaveProjectToFile()
        {
            string file_name = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "prj files (*.prj)|*.prj";
            saveFileDialog.InitialDirectory = Program.DefProjectsPath;
            saveFileDialog.Title = "Save project";

            if (saveFileDialog.ShowDialog() == DialogResult.OK) file_name = saveFileDialog.FileName;
            else file_name = null;
            if (file_name != null)
            {
                // Mirrors the project-level global EQ into the first system's deprecated field
                // before writing, so the saved file carries the filter in both places.
                CopyGlobalEQtoFirstSystem();

                FileSerializer<CLAProject>.Serialize(file_name, Program.project);
                Program.path = file_name;
                stsMain.Items["sts_lbl_ProjectPath"].Text = Program.path;
                Program.project.changed = false;
            }
        }
        /// <summary>
        /// Saves silently when the current path exists on disk, otherwise falls back to Save as.
        /// </summary>
        private void SaveProjectToCurrentFile()
        {
            if (File.Exists(Program.path))
            {
                CopyGlobalEQtoFirstSystem();

                FileSerializer<CLAProject>.Serialize(Program.path, Program.project);
                Program.project.changed = false;
            }
            else SaveProjectToFile();
        }

        /// <summary>
        /// Loads a .prj file. The old project is torn down, the file is deserialized, the global EQ
        /// is rebuilt from the first system, the model data is attached, and the views are built.
        /// </summary>
        private void LoadProjectFromFile()
        {
            string file_name = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "prj files (*.prj)|*.prj";
            openFileDialog.InitialDirectory = Program.DefProjectsPath;
            openFileDialog.Title = "Load project";

            // Repaints the window before the dialog opens, and again after it closes, so the area
            // under the dialog is not left unpainted during the load.
            this.Update();

            if (openFileDialog.ShowDialog() == DialogResult.OK) file_name = openFileDialog.FileName;
            else file_name = null;
            if (file_name != null)
            {
                this.Update();

                // The folder is remembered as soon as a file is chosen, even if loading later
                // fails.
                Program.DefProjectsPath = Path.GetDirectoryName(file_name);

                // Must run before the new project is assigned; it may save the old project and it
                // nulls Program.project.
                DeinitGUI();

                Program.project = new CLAProject(String.Empty, DateTime.MinValue, null, 0, 0, 0, 0, 0, 0);
                Program.project = FileSerializer<CLAProject>.DeSerialize(file_name);

                // Needs the deserialized systems list, so it comes after deserialization and
                // before anything reads project.globalEQ.
                CopyGlobalEQfromFirstSystem();

                // Succeeds only if the project's model name and version resolve against the loaded
                // models; otherwise only a warning is shown and no views are built.
                if (Program.project.LoadProjectData(Program.models))
                {
                    Program.path = file_name;
                    // PROJECT_LOADED reads Program.path, so the path is set first; SIMULATION_STOP
                    // and WORK_SAVED then set the status text and Save state.
                    AdjustLayout(APPLICATION_STATUS.PROJECT_LOADED);
                    AdjustLayout(APPLICATION_STATUS.SIMULATION_STOP);
                    AdjustLayout(APPLICATION_STATUS.WORK_SAVED);

                    // Views must exist before UpdateSystemDrawings draws into them and before the
                    // area list is filled.
                    InitGUIFromProject();
                    UpdateSystemDrawings();
                    FillAreaComboBox();

                    // Cleared last so the freshly built project starts as unmodified.
                    Program.project.changed = false;
                }
                else MessageBox.Show(this, "Model " + Program.project.model_name + " " + Program.project.model_version + " not found or out of date", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //Serve a rendere compatibili i progetti precedenti con la nuova gestione del FILTRO GLOBALE
        private void CopyGlobalEQfromFirstSystem()
        {
            // Always replaces the global EQ with a fresh one, so a project without systems keeps
            // the defaults from the CLAGlobalEQ constructor.
            Program.project.globalEQ = new CLAGlobalEQ();

            if (Program.project.systems == null) return;
            if (Program.project.systems.Count == 0) return;

            CLAGlobalEQ tmp = Program.project.systems[0].globalEQ_deprecated;

            // The loop bound is the fresh EQ's filter count; the first system's deprecated EQ must
            // have at least that many filters. Only enable, type, frequency, gain and Q indices
            // are copied.
            for (int i = Program.project.globalEQ.filter.Count, j = 0; j < i; j++)
            {
                Program.project.globalEQ.filter[j].enable = tmp.filter[j].enable;
                Program.project.globalEQ.filter[j].idx_type = tmp.filter[j].idx_type;
                Program.project.globalEQ.filter[j].idx_freq = tmp.filter[j].idx_freq;
                Program.project.globalEQ.filter[j].idx_gain = tmp.filter[j].idx_gain;
                Program.project.globalEQ.filter[j].idx_Q = tmp.filter[j].idx_Q;
            }
        }
        //Serve a rendere compatibili i progetti precedenti con la nuova gestione del FILTRO GLOBALE
        private void CopyGlobalEQtoFirstSystem()
        {
            // Without systems there is no target, and the project-level EQ is saved alone.
            if (Program.project.systems == null) return;
            if (Program.project.systems.Count == 0) return;

            CLAGlobalEQ tmp = Program.project.globalEQ;

            // Copies the same five fields per filter as the reverse method, so a save followed by
            // a load round-trips the EQ.
            for (int i = Program.project.globalEQ.filter.Count, j = 0; j < i; j++)
            {
                Program.project.systems[0].globalEQ_deprecated.filter[j].enable = tmp.filter[j].enable;
                Program.project.systems[0].globalEQ_deprecated.filter[j].idx_type = tmp.filter[j].idx_type;
                Program.project.systems[0].globalEQ_deprecated.filter[j].idx_freq = tmp.filter[j].idx_freq;
                Program.project.systems[0].globalEQ_deprecated.filter[j].idx_gain = tmp.filter[j].idx_gain;
                Program.project.systems[0].globalEQ_deprecated.filter[j].idx_Q = tmp.filter[j].idx_Q;
            }
        }

        #region UPDATE GUI
        /// <summary>
        /// Asks the plan view and every sectional view to redraw their geometry; it does not
        /// recompute sound maps.
        /// </summary>
        public void UpdateSystemDrawings()
        {
            if (frmPlanView != null) frmPlanView.UpdateGUI();

            if (frmSectionalView != null)
            {
                foreach (FrmSectionalView frm in frmSectionalView)
                    frm.UpdateGUI();
            }
        }
        #endregion

        #region DATA PROCESSING
        /// <summary>
        /// Validates splay before running. Inside each box, every pair of neighbouring sources must
        /// differ in angle by at most the model's splay limit. The active document then selects the
        /// plan or sectional simulation.
        /// </summary>
        private void TopTSP_Btn_Run_Click(object sender, EventArgs e)
        {
            bool flag_Error = false;
            int sourceangle = 0;
            double oldangle = 0;
            double newangle = 0;
            List<object[]> instantiation = new List<object[]>();

            foreach (CLASystem system in Program.project.systems)
            {
                int numBoxes = system.boxes.Count;
                for (int i = 0; i < numBoxes; i++)
                {
                    int num_sources = system.boxes[i].sourceangles.Length;

                    if (num_sources > 0)
                    {
                        sourceangle = system.boxes[i].sourceangles[0];
                        // Source angle settings are 1-based indices into the box type's angle
                        // table; a setting of 3 reads angles[2].
                        oldangle = system.boxes[i].m_boxtype.sources[0].angles[sourceangle - 1];
                    }

                    // Only neighbours inside the same box are compared; oldangle is reloaded at
                    // the start of each box. For example, table angles 2 and 5 with a limit of 2
                    // give a difference of 3 and block the run.
                    for (int j = 1; j < num_sources; j++)
                    {
                        sourceangle = system.boxes[i].sourceangles[j];

                        newangle = system.boxes[i].m_boxtype.sources[j].angles[sourceangle - 1];

                        if (Math.Abs(oldangle - newangle) > Program.project.model.GetSplayLimit())
                        {
                            flag_Error = true;
                            break;
                        }
                        oldangle = newangle;
                    }
                    if (flag_Error)
                        break;
                }
                if (flag_Error)
                    break;
            }

            if (flag_Error)
                MessageBox.Show(this, "Exceeded the maximum angle between two continuum sources.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                // A plan view runs the area-plane simulation; a sectional view runs the
                // vertical-section simulation on that view's own systems list.
                if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmPlanView")) PlanDataProcessing();
                else  if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmSectionalView"))
                {
                    if (((FrmSectionalView)dockPanelMain.ActiveDocument).systems != null)
                        DataProcessing(((FrmSectionalView)dockPanelMain.ActiveDocument).systems);
                }
            }
        }

        /// <summary>
        /// Counts sources of every box by box type, muted boxes included, which matches how the
        /// plan progress bar is stepped.
        /// </summary>
        public int GetSystemSourcesCount(CLASystem system)
        {
            int _return = 0;
            if (system != null)
            {
                foreach (CLASystemBox _systembox in system.boxes) _return += _systembox.m_boxtype.sources.Count;
            }
            return _return;
        }
        /// <summary>
        /// Turns a system's boxes into placed sources. Each entry is {source name, CLAPoint2D
        /// position (horizontal, vertical), box gain, aim angle in radians, source gain, box delay,
        /// box index}, and the simulations cast by these positions. Returns null when there is no
        /// project, the frame is invalid, or boxes is null.
        /// </summary>
        public List<object[]> GetSystemSources(CLASystem system)
        {
            List<object[]> _return;
            if (Program.project != null)
            {
                _return = new List<object[]>();

                float flagsource, sys_angle, total_weight, fldeltax, fldeltaz;
                CLAPoint2D center_of_mass;
                CLAPoint2D srcpoint, pinpoint, pivot, nextpivot;

                float sumangle, boxangle, xrot, yrot, xpiv, ypiv, xsur, ysur, sourceangle, sourcegain, boxgain, boxdelay;

                int kk;

                // geometria do sistema
                if (system.frame.valid)
                {
                    center_of_mass = new CLAPoint2D();
                    total_weight = 0;
                    sys_angle = 0;
                    pinpoint = new CLAPoint2D();
                    pinpoint.x = system.frame.GetPinpoint().x;
                    pinpoint.y = system.frame.GetPinpoint().y;

                    // Fills sys_angle, the tilt of the whole hang about the frame pinpoint, and
                    // the centre of mass and total weight, which are not used further here.
                    system.GetCenterOfMass(pinpoint, ref center_of_mass, ref total_weight, ref sys_angle);
                    float x_, y_;

                    float angulo = system.rotation * 3.1415926F / 180;
                    // Takes the system position along its rotation direction as the horizontal
                    // coordinate. Rotation 0 gives tan 0, so position.x is used as is; otherwise x
                    // cos + y sin, which for 90 degrees is about position.y.
                    if (Math.Tan(angulo) == 0)
                    {
                        x_ = system.position.x;
                    }
                    else if (Single.IsInfinity((float)Math.Tan(angulo)))
                    {
                        x_ = system.position.y;
                    }
                    else
                    {
                        x_ = system.position.x * (float)Math.Cos(angulo) + system.position.y * (float)Math.Sin(angulo);
                    }

                    // The vertical coordinate of the section is the system's height, position.z.
                    y_ = system.position.z;

                    // Offsets that move the frame pinpoint onto the system position; a pinpoint at
                    // (1, 2) and x_ = 10 gives fldeltax = 9.
                    fldeltax = -system.frame.GetPinpoint().x + x_;
                    fldeltaz = -system.frame.GetPinpoint().y + y_;
                    // flagsource multiplies every vertical offset and every rotation below: +1 for
                    // flown, -1 for stacked so the stack mirrors upwards, and 0 for other frames,
                    // which collapses them.
                    if (system.frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN) flagsource = 1.0f;
                    else if (system.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED) flagsource = -1.0f;
                    else flagsource = 0;

                    // The first box hangs from the frame's next pivot; this point then walks down
                    // the array box by box.
                    nextpivot = new CLAPoint2D();
                    nextpivot.x = system.frame.m_frame.nextpivot.x;
                    nextpivot.y = system.frame.m_frame.nextpivot.y;
                }
                else return null;

                if (system.boxes != null)
                {
                    sumangle = 0;
                    pivot = new CLAPoint2D();
                    int kk_cnt = 0;
                    foreach (CLASystemBox _box in system.boxes)
                    {
                        // Calcola l'angolo della cassa
                        boxangle = 0;
                        _box.GetBoxAngle(ref boxangle);
                        // sumangle accumulates the splay of every box so far. Each box is therefore
                        // rotated by the sum of its own angle and all the angles above it, not by
                        // its own angle alone.
                        sumangle += boxangle;

                        // One point object is reused for every source of the box; each added entry
                        // gets its own new CLAPoint2D.
                        srcpoint = new CLAPoint2D();
                        kk = 0;
                        foreach (CLASource sources in _box.m_boxtype.sources)
                        {
                            srcpoint.x = sources.position.x + nextpivot.x;
                            // Source offsets are taken relative to the current box pivot, with the
                            // vertical offset mirrored by flagsource.
                            srcpoint.y = flagsource * sources.position.y + nextpivot.y;

                            // rotazione della sorgente secondo l'angolo accumulato delle casse
                            xrot = yrot = 0;
                            srcpoint.GetRotatedPoint(flagsource * sumangle, nextpivot, ref xrot, ref yrot);
                            srcpoint.x = xrot;
                            srcpoint.y = yrot;

                            // rotazione attorno al pinpoint del frame e traslazione nella posizione del sistema
                            xsur = ysur = 0;
                            // Second rotation applies the whole system tilt about the frame
                            // pinpoint, then the translation places the frame at the system
                            // position.
                            srcpoint.GetRotatedPoint(flagsource * sys_angle, pinpoint, ref xsur, ref ysur);
                            srcpoint.x = xsur + fldeltax;
                            srcpoint.y = ysur + fldeltaz;

                            // ottiene l'orientamento delle sorgenti rispetto alla stessa referenza del resto.
                            sourceangle = 0;
                            _box.GetSourceAngle(kk, _box.sourceangles[kk], -flagsource, ref sourceangle);
                            // GetSourceAngle's result is corrected by the box and system rotations
                            // converted from degrees to radians. Flown with sumangle 6 and
                            // sys_angle 2 subtracts 8 degrees, about 0.1396 rad.
                            sourceangle = sourceangle - (flagsource * sumangle + flagsource * sys_angle) / 180 * 3.1415926F;
                            // ottieni il guadagno della sorgente
                            sourcegain = 0;
                            // Downstream code uses element 4 of the entry as a gain.
                            _box.GetSourceGain(kk, _box.sourcegains[kk], ref sourcegain);
                            // ottieni il guadagno della scatola e il retardo
                            boxgain = boxdelay = 0;
                            // Box gain and delay are the same for every source in the box and are
                            // read per source only for convenience.
                            _box.GetBoxGain(ref boxgain);
                            _box.GetBoxDelay(ref boxdelay);

                            // aggiungi la sorgente
                            _return.Add(new object[] { sources.name, new CLAPoint2D(srcpoint.x, srcpoint.y), boxgain, sourceangle, sourcegain, boxdelay, kk_cnt });
                            // kk walks the box's sources in order and indexes the per-source angle
                            // and gain settings.
                            kk++;
                        }
                        // The next box's pivot is this box's next-pivot offset from the current
                        // pivot, rotated by the accumulated angle about the current pivot.
                        pivot.x = nextpivot.x + _box.m_boxtype.nextpivot.x;
                        pivot.y = nextpivot.y + flagsource * _box.m_boxtype.nextpivot.y;

                        xpiv = ypiv = 0;
                        pivot.GetRotatedPoint(flagsource * sumangle, nextpivot, ref xpiv, ref ypiv);

                        nextpivot.x = xpiv;
                        nextpivot.y = ypiv;

                        // kk_cnt is the box index stored as entry 6, used later to look up the
                        // box's mute state.
                        kk_cnt++;
                    }
                }
                else return null;
            }
            else return null;
            return _return;
        }

        #region LINE ARRAYS SIMULATION METHOD
        /// <summary>
        /// Computes a sound-pressure map over the sectional view's vertical grid for the given
        /// systems. For each selected band, every unmuted source's complex pressure over the grid
        /// comes from PROCESSING.SourceMap and is summed coherently. The band magnitudes are then
        /// added together, the sum is converted to dB and plotted, and the audience and
        /// frequency-response plots are refreshed.
        /// </summary>
        public void DataProcessing(List<CLASystem> systems)
        {
            int i;
            float[] PressureRealTmp, PressureRealTmp2;
            float resolution;
            float[] PressureImaginaryTmp, PressureImaginaryTmp2;
            int nangles;
            float[] splmax, src_freqs;
            float angle_step;
            int nx_, ny_;
            float deltax, deltay;
            float[] vx, vy;
            float flagsource;
            float[] PresMQ, PhaseMQ, PressureMagnitude, PressureArgument, ResultMag;
            int[] bandMSK;
            float[] AirLoss, PresAtt;

            bool flag_items = false;
            FrmSectionalView _frmsec = null;
            int Count_of_referenced_system = -1;
            int banda_ini = 0;
            int banda_fin = -1;

            float XMIN = 0, YMIN = 0;
            float XMAX = 0, YMAX = 0;
            int nret, fontes_total;
            List<object[]> sources;
            FilterInfo[] filtro;
            float[] eq_mod, eq_phase, freq;

            // List equality here is reference equality, so systems must be the same list instance
            // a sectional view holds, as the Run handler passes.
            foreach (FrmSectionalView frm in frmSectionalView)
            {
                if (frm.systems.Equals(systems))
                {
                    // The view's horizontal bounds arrive in YMIN and YMAX and its vertical bounds
                    // in XMIN and XMAX; the rest of the method keeps that naming.
                    frm.GetSurfaceBounds(ref YMIN, ref YMAX, ref XMIN, ref XMAX);
                    _frmsec = frm;
                    break;
                }
            }

            // Cell counts truncate; a 20 m span at 0.5 m gives 40 cells, while 20.3 m also gives
            // 40 cells of 0.5075 m each.
            nx_ = (int)((YMAX - YMIN) / map_resolution);
            ny_ = (int)((XMAX - XMIN) / map_resolution);
            deltax = (YMAX - YMIN) / nx_;
            deltay = (XMAX - XMIN) / ny_;

            vx = new float[nx_ + 1];
            vy = new float[ny_ + 1];

            for (i = 0; i < nx_; i++) vx[i] = YMIN + deltax * i;
            // The last coordinate is set exactly to the upper bound, then the count is raised by
            // one to count points; 40 cells become 41 points.
            vx[i] = YMAX;
            nx_++;
            for (i = 0; i < ny_; i++) vy[i] = XMIN + deltay * i;
            vy[i] = XMAX;
            ny_++;

            resolution = map_resolution / 2;

            // Results are flat arrays of nx_ × ny_ values in the layout SourceMap returns.
            ResultMag = new float[nx_ * ny_];
            PresMQ = new float[nx_ * ny_];
            PhaseMQ = new float[nx_ * ny_];
            PressureMagnitude = new float[nx_ * ny_];
            PressureArgument = new float[nx_ * ny_];

            freq = new float[1];
            eq_mod = new float[1];
            eq_phase = new float[1];

            // Five filter slots are assumed; the copy loops below read five global EQ filters.
            filtro = new FilterInfo[5];

            PresAtt = new float[CLAModel.SPECTRAL_BANDS];
            AirLoss = new float[CLAModel.SPECTRAL_BANDS];

            // perdite d'aria per ciascuna banda
            for (i = 0; i < CLAModel.SPECTRAL_BANDS; i++)
            {
                double auxiliar = 0;
                // Air absorption per spectral band from project temperature, humidity and pressure
                // (multiplied by 100 before the call).
                PROCESSING.IsoAirLoss(1, Program.project.temperature, Program.project.pressure * 100, Program.project.humidity, CLAModel.SPECTRAL_FREQS[i], ref auxiliar);
                AirLoss[i] = (float)auxiliar;
            }

            bandMSK = new int[CLAModel.SPECTRAL_BANDS];

            // verifica dei filtri da considerare per la simulazione
            for (i = 0; i < CLAModel.SPECTRAL_BANDS; i++) bandMSK[i] = 0;
            // Chooses the band range. Broadband uses every band, "1 octave" uses the three
            // third-octave bands around the selected one, and "1/3 octave" uses the selected band
            // alone.
            if (TopTSP_Cmb_Bandwidth.SelectedItem.ToString() == "broadband")
            {
                banda_ini = 0;
                banda_fin = CLAModel.SPECTRAL_BANDS - 1;
            }
            else if (TopTSP_Cmb_Bandwidth.SelectedItem.ToString() == "1 octave")
            {
                // Selecting "1000 Hz" (index 16) gives bands 15 to 17, labelled 800, 1000 and 1250
                // Hz; index 0 gives bands 0 to 1.
                if (TopTSP_Cmb_Frequency.SelectedIndex > 0) banda_ini = TopTSP_Cmb_Frequency.SelectedIndex - 1;
                else banda_ini = 0;
                if (TopTSP_Cmb_Frequency.SelectedIndex < CLAModel.SPECTRAL_BANDS - 1) banda_fin = TopTSP_Cmb_Frequency.SelectedIndex + 1;
                else banda_fin = TopTSP_Cmb_Frequency.SelectedIndex;
            }
            else if (TopTSP_Cmb_Bandwidth.SelectedItem.ToString() == "1/3 octave")
            {
                banda_ini = TopTSP_Cmb_Frequency.SelectedIndex;
                banda_fin = TopTSP_Cmb_Frequency.SelectedIndex;
            }

            // The progress maximum counts every source of every passed system for each band; two
            // systems with 12 and 8 sources in octave mode give 3 × 20 = 60 steps.
            fontes_total = 0;
            for (int j = 0; j < systems.Count; j++)
            {
                sources = GetSystemSources(systems[j]);

                fontes_total += ((banda_fin - banda_ini) + 1) * sources.Count;
            }

            //*** PROGRESS BAR CONFIGURATION ***
            sts_prg_SimulationProgress.Minimum = 0;
            sts_prg_SimulationProgress.Maximum = fontes_total;
            sts_prg_SimulationProgress.Value = 0;
            sts_prg_SimulationProgress.Step = 1;
            sts_prg_SimulationProgress.Visible = true;
            sts_lbl_Status.Visible = true;
            AdjustLayout(APPLICATION_STATUS.SIMULATION_RUN);
            stsMain.Refresh();

            // With the view's reference-only box checked, only systems[0] is simulated; otherwise
            // every system in the list is.
            if (_frmsec.chkOnlyRefSys.Checked) Count_of_referenced_system = 1;
            else Count_of_referenced_system = systems.Count;

            // realiza el barrido en frecuencia
            for (int kk = banda_ini; kk <= banda_fin; kk++)
            {
                // Keeps bandMSK one-hot: the previous band's flag is cleared and the current one
                // set, so each SourceMap call computes a single band.
                if (kk > 0) bandMSK[kk - 1] = 0;
                bandMSK[kk] = 1;

                // The coherent sums restart for each band; bands are combined only as magnitudes
                // further down.
                for (i = 0; i < nx_ * ny_; i++)
                {
                    PressureMagnitude[i] = 0;
                    PressureArgument[i] = 0;
                }

                for (int j = 0; j < Count_of_referenced_system; j++)
                {
                    sources = GetSystemSources(systems[j]);

                    if (systems[j].frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN) flagsource = 1.0f;
                    else if (systems[j].frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED) flagsource = -1.0f;
                    else flagsource = 0;

                    // The global EQ settings are copied unless the communication object's bypass
                    // flag is set.
                    if (!Program.ComObj.bGlobalEQBypass)
                    {
                        for (i = 0; i < 5; i++)
                        {
                            filtro[i].enable = Program.project.globalEQ.filter[i].enable;

                            filtro[i].type = Program.project.globalEQ.filter[i].GetTypeValue();
                            filtro[i].freq = Program.project.globalEQ.filter[i].GetFreqValue();
                            filtro[i].gain = Program.project.globalEQ.filter[i].GetGainValue();
                            filtro[i].Q = Program.project.globalEQ.filter[i].GetQValue();
                        }
                    }

                    // Reads the band's frequency back from the combo label; "31.5 Hz" splits on
                    // 'H' into "31.5 " and "z", and the invariant parse gives 31.5. Items must
                    // exist for every band index reached.
                    String ss2 = TopTSP_Cmb_Frequency.Items[kk].ToString();

                    string[] ss3 = ss2.Split('H');
                    freq[0] = (float)Convert.ToDouble(ss3[0], CultureInfo.InvariantCulture);
                    // Evaluates the five EQ filters at that one frequency, giving one magnitude
                    // and one phase.
                    PROCESSING.getFreqRespBin(filtro, freq, 1, eq_mod, eq_phase);

                    // ***
                    // FILTRO CUSTOM
                    //
                    if (systems[j].preset_enabled)
                    {
                        // The preset gains come from the preset whose name matches the properties
                        // pane selection. Bands beyond the preset's list get 0, and with no
                        // matching name PresAtt keeps its previous values.
                        foreach (CLAPreset presets in Program.project.model.GetPresets())
                        {
                            if (presets.name == Program.mainform.frmProperties.GetCmbPresetSelectItems())
                            {
                                int num_elems = Math.Min(presets.gains.Count, CLAModel.SPECTRAL_BANDS);
                                for (i = 0; i < num_elems; i++)
                                {
                                    PresAtt[i] = presets.gains[i];
                                }
                                for (i = num_elems; i < CLAModel.SPECTRAL_BANDS; i++)
                                {
                                    PresAtt[i] = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < CLAModel.SPECTRAL_BANDS; i++)
                        {
                            PresAtt[i] = 0;
                        }
                    }

                    // num counts every source, muted or not, so it stays aligned with the
                    // per-source delay_src list.
                    int num = 0;
                    foreach (object[] objs in sources) // para cada fonte
                    {
                        bool mute_state = false;
                        // Entry 6 is the box index; a box index outside the system's boxes is
                        // treated as unmuted.
                        if ((int)objs[6] < systems[j].boxes.Count)
                            mute_state = systems[j].boxes[(int)objs[6]].mute;

                        if (!mute_state)
                        {
                            src_freqs = null;
                            splmax = null;
                            PressureImaginaryTmp2 = null;
                            PressureRealTmp2 = null;
                            PressureImaginaryTmp = null;
                            PressureRealTmp = null;
                            nangles = 0;
                            angle_step = 0;

                            //Gestione filtri
                            Program.project.GetSourceDefsMatrices((String)objs[0], ref PressureRealTmp, ref PressureImaginaryTmp, ref PressureRealTmp2, ref PressureImaginaryTmp2, ref nangles, TopTSP_Cmb_Level.SelectedIndex, ref splmax, ref src_freqs, ref angle_step);

                            float fldelay;
                            fldelay = (float)objs[5];
                            if (systems[j].delay_src != null)
                            {
                                if (num < systems[j].delay_src.Count) fldelay += systems[j].delay_src[num];
                            }
                            // Total gain is box gain plus the preset gain for this band plus the
                            // source gain, the entries 2 and 4 of the tuple.
                            float gain = (float)objs[2] + PresAtt[kk] + (float)objs[4];

                            // Applies the EQ to the source definition: its magnitude is subtracted
                            // from the real-part table and its phase added to the imaginary-part
                            // table.
                            for (int k = 0; k < PressureRealTmp.Length; k++)
                            {
                                PressureRealTmp[k] -= eq_mod[0];
                                PressureImaginaryTmp[k] += eq_phase[0];
                            }

                            try
                            {
                                // Fills PresMQ and PhaseMQ over the whole grid for this source at
                                // the masked band. A nonzero return code or an exception is shown
                                // but does not stop the loop.
                                nret = PROCESSING.SourceMap(flagsource, ((CLAPoint2D)objs[1]).x, ((CLAPoint2D)objs[1]).y, vx, vy, nx_,
                                    ny_, resolution, GetCSOUND(), splmax, gain, (float)objs[3], fldelay, PressureRealTmp,
                                    PressureImaginaryTmp, src_freqs.Length, nangles, src_freqs, angle_step, PresMQ, PhaseMQ, bandMSK, AirLoss);
                                if (nret != 0) MessageBox.Show("error " + nret.ToString());
                            }
                            catch (Exception Ex)
                            {
                                MessageBox.Show(this, Ex.Message + "\n\n" + Ex.Data, Ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }

                            // Adds this source's field component by component, a coherent sum of
                            // all sources within the band.
                            for (i = 0; i < nx_ * ny_; i++)
                            {
                                PressureMagnitude[i] += PresMQ[i];
                                PressureArgument[i] += PhaseMQ[i];
                            }

                            flag_items = true;
                        }

                        // The step is taken for muted sources too, so the bar still matches the
                        // per-source count.
                        num++;
                        sts_prg_SimulationProgress.PerformStep();
                        stsMain.ResumeLayout(true);
                    }
                }

                // The band's complex sum becomes a magnitude that is added across bands, so bands
                // add by magnitude while sources within a band add coherently.
                for (i = 0; i < nx_ * ny_; i++)
                {
                    ResultMag[i] += (float)Math.Sqrt(PressureMagnitude[i] * PressureMagnitude[i] + PressureArgument[i] * PressureArgument[i]);
                }
            }

            // Nothing is drawn when every source was muted or no band ran.
            if (flag_items)
            {
                float c_min = 1e-6f;
                for (i = 0; i < nx_ * ny_; i++)
                {
                    // c_min keeps the logarithm finite for silent cells: pressure 0 gives 20 ×
                    // log10(1e-6) = -120 dB instead of minus infinity.
                    ResultMag[i] = 20 * (float)Math.Log10((c_min + ResultMag[i] / PREF));
                }

                if (_frmsec != null)
                {
                    _frmsec.PlotData(ResultMag, nx_, ny_);
                }

                // Both derived plots read the data just plotted into the sectional view.
                UpdateAudienceArea();
                UpdateFreqRespArea();
            }

            stsMain.Refresh();
            AdjustLayout(APPLICATION_STATUS.SIMULATION_STOP);
        }
        #endregion
        #region SPLANE SIMULATION METHOD
        /* ALGORITMO SIMULAZIONE PIANO */
        public void PlanDataProcessing()
        {
            // Computes the sound field on every audience area for every project system. Each area
            // becomes a 3D grid on its tilted plane. For each band and system, each unmuted source
            // is evaluated point by point with its horizontal directivity, systems are combined
            // coherently or incoherently depending on the split band, and the result is converted
            // to dB and plotted in the plan view.
            int i, j, j_1, j_2;
            float flagsource, angle_step, angulo_rot, resol;
            int nangles;
            int[] _nroF, _nroC;
            float[] Step_X_, Step_Z_;
            float magnitude, phase;
            int[] bandMSK;
            float[] pres_re, pres_im;
            List<object[]> sources;
            float[] PresAtt, PressureRealTmp, PressureImaginaryTmp, PressureRealTmp2, PressureImaginaryTmp2, splmax, src_freqs, AirLoss;
            bool flag_items = false;

            if (Program.project != null)
            {
                bandMSK = new int[CLAModel.SPECTRAL_BANDS];
                PresAtt = new float[CLAModel.SPECTRAL_BANDS];
                // Per-area grid sizes and steps, indexed like Program.project.areas.
                _nroF = new int[Program.project.areas.Count];
                _nroC = new int[Program.project.areas.Count];
                Step_X_ = new float[Program.project.areas.Count];
                Step_Z_ = new float[Program.project.areas.Count];
                pres_re = new float[1];
                pres_im = new float[1];

                int fontes_total;
                CLAPoint3D[] alvo_m;
                List<CLAPoint3D[,]> x_tela;
                CLAPoint3D[,] x_tela_char;
                List<float[,]> B, D, spl_total, B_sys, D_sys;
                float tgt_x, tgt_y, tgt_z, src_x, src_y, src_z, src_wx, src_wy, angle_rel, azimuth, gain_dir, phase_dir;
                int iangle, nret;
                FilterInfo[] filtro;
                float[] eq_mod, eq_phase;
                float[] freq = new float[1];
                eq_mod = new float[1];
                eq_phase = new float[1];
                filtro = new FilterInfo[5];
                x_tela = new List<CLAPoint3D[,]>();
                spl_total = new List<float[,]>();
                B = new List<float[,]>();
                D = new List<float[,]>();
                B_sys = new List<float[,]>();
                D_sys = new List<float[,]>();

                float Ax, Ay, Az, Bx, By, Bz, Cx, Cy, Cz;
                float A1 = 0, A2 = 0, A3 = 0;
                float cord_x = 0, cord_y = 0, cord_z = 0;
                float angulo;

                // Builds x_tela, one 2D array of 3D points per area, in area order.
                for (j = 0; j < Program.project.areas.Count; j++)
                {
                    alvo_m = Program.project.areas[j].Get3DDrawings();

                    // Point counts round up; Lx 10 at 0.5 gives 20 points and Lx 10.2 gives 21.
                    _nroF[j] = (int)Math.Ceiling(Program.project.areas[j].Lx / map_resolution);
                    _nroC[j] = (int)Math.Ceiling(Program.project.areas[j].Ly / map_resolution);

                    // Steps divide by count minus one so the end points land on the edges; 10 m
                    // over 20 points gives a step of 10/19, about 0.526 m.
                    Step_X_[j] = Program.project.areas[j].Lx / (_nroF[j] - 1);
                    Step_Z_[j] = Program.project.areas[j].Ly / (_nroC[j] - 1);

                    //*** CONFIGURAZIONE DEL PIANO
                    Ax = alvo_m[0].x; Ay = alvo_m[0].y; Az = alvo_m[0].z + Program.project.areas[j].elevation;
                    Bx = alvo_m[1].x; By = alvo_m[1].y; Bz = alvo_m[1].z + Program.project.areas[j].elevation;
                    Cx = alvo_m[2].x; Cy = alvo_m[2].y; Cz = alvo_m[2].z + Program.project.areas[j].elevation;
                    // A1, A2 and A3 form the normal of the plane through the first three drawing
                    // points, raised by the area elevation, as the cross product (B - A) × (C -
                    // A).
                    A1 = (By - Ay) * (Cz - Az) - (Bz - Az) * (Cy - Ay);
                    A2 = -((Bx - Ax) * (Cz - Az) - (Cx - Ax) * (Bz - Az));
                    A3 = (Bx - Ax) * (Cy - Ay) - (By - Ay) * (Cx - Ax);

                    // Grid points are placed on the area's rectangle rotated by its angle from
                    // (x0, y0). The far row and far column are set separately so they fall exactly
                    // on Lx and Ly.
                    x_tela_char = new CLAPoint3D[_nroF[j], _nroC[j]];

                    angulo = (float)(Program.project.areas[j].angle / 180d * Math.PI);
                    for (j_1 = 0; j_1 < _nroF[j] - 1; j_1++)
                    {
                        for (j_2 = 0; j_2 < _nroC[j] - 1; j_2++)
                        {
                            cord_x = Program.project.areas[j].x0 + (float)(Step_X_[j] * j_1 * Math.Cos(angulo) + Step_Z_[j] * j_2 * Math.Sin(angulo));
                            cord_y = Program.project.areas[j].y0 + (float)(-(Step_X_[j] * j_1) * Math.Sin(angulo) + Step_Z_[j] * j_2 * Math.Cos(angulo));
                            // Height from the plane equation A1(x - Ax) + A2(y - Ay) + A3(z - Az)
                            // = 0 solved for z, which needs A3 nonzero, that is a plane that is
                            // not vertical.
                            cord_z = -1f / A3 * (A1 * (cord_x - Ax) + A2 * (cord_y - Ay)) + Az;
                            x_tela_char[j_1, j_2] = new CLAPoint3D(cord_x, cord_y, cord_z);
                        }

                        // Last column of the current row, placed exactly at distance Ly.
                        cord_x = Program.project.areas[j].x0 + (float)(Step_X_[j] * j_1 * Math.Cos(angulo) + Program.project.areas[j].Ly * Math.Sin(angulo));
                        cord_y = Program.project.areas[j].y0 + (float)(-(Step_X_[j] * j_1) * Math.Sin(angulo) + Program.project.areas[j].Ly * Math.Cos(angulo));
                        cord_z = -1f / A3 * (A1 * (cord_x - Ax) + A2 * (cord_y - Ay)) + Az;
                        x_tela_char[j_1, _nroC[j] - 1] = new CLAPoint3D(cord_x, cord_y, cord_z);
                    }

                    // Last row, placed exactly at distance Lx.
                    for (j_2 = 0; j_2 < _nroC[j] - 1; j_2++)
                    {
                        cord_x = Program.project.areas[j].x0 + (float)(Program.project.areas[j].Lx * Math.Cos(angulo) + Step_Z_[j] * j_2 * Math.Sin(angulo));
                        cord_y = Program.project.areas[j].y0 + (float)(-Program.project.areas[j].Lx * Math.Sin(angulo) + Step_Z_[j] * j_2 * Math.Cos(angulo));
                        cord_z = -1f / A3 * (A1 * (cord_x - Ax) + A2 * (cord_y - Ay)) + Az;
                        x_tela_char[_nroF[j] - 1, j_2] = new CLAPoint3D(cord_x, cord_y, cord_z);
                    }

                    // Far corner, at both Lx and Ly.
                    cord_x = Program.project.areas[j].x0 + (float)(Program.project.areas[j].Lx * Math.Cos(angulo) + Program.project.areas[j].Ly * Math.Sin(angulo));
                    cord_y = Program.project.areas[j].y0 + (float)(-Program.project.areas[j].Lx * Math.Sin(angulo) + Program.project.areas[j].Ly * Math.Cos(angulo));
                    cord_z = -1f / A3 * (A1 * (cord_x - Ax) + A2 * (cord_y - Ay)) + Az;
                    x_tela_char[_nroF[j] - 1, _nroC[j] - 1] = new CLAPoint3D(cord_x, cord_y, cord_z);

                    x_tela.Add(x_tela_char);
                }

                // Half the map spacing is passed to PROCESSING as the resolution argument, as in
                // DataProcessing.
                resol = map_resolution / 2;

                // *** PERDITE D'ARIA ***
                AirLoss = new float[CLAModel.SPECTRAL_BANDS];
                for (i = 0; i < CLAModel.SPECTRAL_BANDS; i++)
                {
                    double axi = 0;
                    PROCESSING.IsoAirLoss(1, Program.project.temperature, Program.project.pressure * 100, Program.project.humidity, CLAModel.SPECTRAL_FREQS[i], ref axi);
                    AirLoss[i] = (float)axi;
                }

                // verifica dei filtri da considerare per la simulazione
                int banda_ini = 0;
                int banda_fin = -1;
                for (i = 0; i < CLAModel.SPECTRAL_BANDS; i++) bandMSK[i] = 0;
                if (TopTSP_Cmb_Bandwidth.SelectedItem.ToString() == "broadband")
                {
                    banda_ini = 0;
                    banda_fin = CLAModel.SPECTRAL_BANDS - 1;
                }
                else if (TopTSP_Cmb_Bandwidth.SelectedItem.ToString() == "1 octave")
                {
                    if (TopTSP_Cmb_Frequency.SelectedIndex > 0) banda_ini = TopTSP_Cmb_Frequency.SelectedIndex - 1;
                    else banda_ini = 0;
                    if (TopTSP_Cmb_Frequency.SelectedIndex < CLAModel.SPECTRAL_BANDS - 1) banda_fin = TopTSP_Cmb_Frequency.SelectedIndex + 1;
                    else banda_fin = TopTSP_Cmb_Frequency.SelectedIndex;
                }
                else if (TopTSP_Cmb_Bandwidth.SelectedItem.ToString() == "1/3 octave")
                {
                    banda_ini = TopTSP_Cmb_Frequency.SelectedIndex;
                    banda_fin = TopTSP_Cmb_Frequency.SelectedIndex;
                }

                // The progress maximum uses every project system's full source count, muted boxes
                // included, times the number of bands.
                fontes_total = 0;
                for (j = 0; j < Program.project.systems.Count; j++)
                    fontes_total += ((banda_fin - banda_ini) + 1) * GetSystemSourcesCount(Program.project.systems[j]);

                //*** PONE A PUNTO LA BARRA DEL GRAFICO ***
                sts_prg_SimulationProgress.Minimum = 0;
                sts_prg_SimulationProgress.Maximum = fontes_total;
                sts_prg_SimulationProgress.Value = 0;
                sts_prg_SimulationProgress.Step = 1;
                sts_prg_SimulationProgress.Visible = true;
                sts_lbl_Status.Visible = true;
                AdjustLayout(APPLICATION_STATUS.SIMULATION_RUN);
                stsMain.Refresh();

                // spl_total collects magnitudes across bands and keeps one array per area, in the
                // same shape as that area's point grid.
                for (j = 0; j < Program.project.areas.Count; j++)
                {
                    spl_total.Add(new float[x_tela[j].GetLength(0), x_tela[j].GetLength(1)]);
                }

                //*** REALIZZA LO SCAN IN BASE ALLE FREQUENZE DEI FILTRI
                for (int ii_ = banda_ini; ii_ <= banda_fin; ii_++)
                {
                    if (ii_ > 0) bandMSK[ii_ - 1] = 0;
                    bandMSK[ii_] = 1;

                    // B and D are the real and imaginary sums over systems for the current band,
                    // reset per band.
                    B.Clear();
                    D.Clear();
                    for (j = 0; j < Program.project.areas.Count; j++)
                    {
                        B.Add(new float[x_tela[j].GetLength(0), x_tela[j].GetLength(1)]);
                        D.Add(new float[x_tela[j].GetLength(0), x_tela[j].GetLength(1)]);
                    }

                    // *** VERIFICA SISTEMA PER SISTEMA
                    foreach (CLASystem system in Program.project.systems)
                    {
                        // B_sys and D_sys hold one system's coherent source sum, reset per system.
                        B_sys.Clear();
                        D_sys.Clear();
                        for (j = 0; j < Program.project.areas.Count; j++)
                        {
                            B_sys.Add(new float[x_tela[j].GetLength(0), x_tela[j].GetLength(1)]);
                            D_sys.Add(new float[x_tela[j].GetLength(0), x_tela[j].GetLength(1)]);
                        }

                        sources = GetSystemSources(system);

                        // GEOMETRIA DEL SISTEMA
                        angulo_rot = system.rotation * 3.1415926F / 180;
                        // Sign convention as in GetSystemSources: +1 flown, -1 stacked, 0
                        // otherwise.
                        if (system.frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN) flagsource = 1.0f;
                        else if (system.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED) flagsource = -1.0f;
                        else flagsource = 0;

                        // *** FILTRO GLOBALE
                        for (i = 0; i < 5; i++)
                        {
                            // Here the five global EQ filters are copied for every system
                            // regardless of the communication object's bypass flag.
                            filtro[i].enable = Program.project.globalEQ.filter[i].enable;

                            filtro[i].type = Program.project.globalEQ.filter[i].GetTypeValue();
                            filtro[i].freq = Program.project.globalEQ.filter[i].GetFreqValue();
                            filtro[i].gain = Program.project.globalEQ.filter[i].GetGainValue();
                            filtro[i].Q = Program.project.globalEQ.filter[i].GetQValue();
                        }

                        //*** FILTRO AD INTERVALLI DI 1/3 OTTAVA
                        string ss2 = TopTSP_Cmb_Frequency.Items[ii_].ToString();

                        // Same label parse as DataProcessing: "1250 Hz" gives 1250.
                        string[] ss3 = ss2.Split('H');
                        freq[0] = (float)Convert.ToDouble(ss3[0], CultureInfo.InvariantCulture);
                        PROCESSING.getFreqRespBin(filtro, freq, 1, eq_mod, eq_phase);

                        // ***
                        // FILTRO CUSTOM
                        //
                        if (system.preset_enabled)
                        {
                            // Preset gains are chosen exactly as in DataProcessing, from the
                            // preset named in the properties pane.
                            foreach (CLAPreset presets in Program.project.model.GetPresets())
                            {
                                if (presets.name == Program.mainform.frmProperties.GetCmbPresetSelectItems())
                                {
                                    int num_elems = Math.Min(presets.gains.Count, CLAModel.SPECTRAL_BANDS);
                                    for (i = 0; i < num_elems; i++)
                                    {
                                        PresAtt[i] = presets.gains[i];
                                    }
                                    for (i = num_elems; i < CLAModel.SPECTRAL_BANDS; i++)
                                    {
                                        PresAtt[i] = 0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (i = 0; i < CLAModel.SPECTRAL_BANDS; i++)
                            {
                                PresAtt[i] = 0;
                            }
                        }

                        // num counts all sources, muted ones included, to index delay_src.
                        int num = 0;

                        foreach (object[] objs in sources) // per ogni fonte
                        {
                            bool mute_state = false;
                            if ((int)objs[6] < system.boxes.Count)
                                mute_state = system.boxes[(int)objs[6]].mute;

                            if (!mute_state)
                            {
                                src_freqs = null;
                                splmax = null;
                                PressureImaginaryTmp2 = null;
                                PressureRealTmp2 = null;
                                PressureImaginaryTmp = null;
                                PressureRealTmp = null;
                                nangles = 0;
                                angle_step = 0;

                                //*** GESTIONE FILTRI SORGENTI ***
                                Program.project.GetSourceDefsMatrices((String)objs[0], ref PressureRealTmp, ref PressureImaginaryTmp, ref PressureRealTmp2, ref PressureImaginaryTmp2, ref nangles, TopTSP_Cmb_Level.SelectedIndex, ref splmax, ref src_freqs, ref angle_step);

                                // Delay is the box delay plus the per-source offset when one is
                                // stored for this source position.
                                float fldelay = (float)objs[5];
                                if (system.delay_src != null)
                                {
                                    if (num < system.delay_src.Count) fldelay += system.delay_src[num];
                                }
                                // Same gain sum as DataProcessing: box gain, preset band gain,
                                // source gain.
                                float gain = (float)objs[2] + PresAtt[ii_] + (float)objs[4];
                                // The system position's component across the rotation direction;
                                // together with the along-direction coordinate from
                                // GetSystemSources it rebuilds the source's plan position.
                                float pos_y_rot = -system.position.x * (float)Math.Sin(angulo_rot) + system.position.y * (float)Math.Cos(angulo_rot);

                                // The EQ is applied to both the vertical tables and the horizontal
                                // directivity tables (the Tmp2 pair).
                                for (i = 0; i < PressureRealTmp.Length; i++)
                                {
                                    PressureRealTmp[i] -= eq_mod[0];
                                    PressureImaginaryTmp[i] += eq_phase[0];
                                    PressureRealTmp2[i] -= eq_mod[0];
                                    PressureImaginaryTmp2[i] += eq_phase[0];
                                }

                                for (int ia = 0; ia < Program.project.areas.Count; ia++)
                                {
                                    for (int i_ = 0; i_ < x_tela[ia].GetLength(0); i_++)
                                    {
                                        for (int k_ = 0; k_ < x_tela[ia].GetLength(1); k_++)
                                        {
                                            tgt_y = 0;
                                            angle_rel = 0;
                                            try
                                            {
                                                // Rotates the source's along and across coordinates
                                                // by the system rotation to get its position in plan
                                                // coordinates.
                                                src_wx = ((CLAPoint2D)objs[1]).x * (float)Math.Cos(angulo_rot) - pos_y_rot * (float)Math.Sin(angulo_rot);
                                                src_wy = ((CLAPoint2D)objs[1]).x * (float)Math.Sin(angulo_rot) + pos_y_rot * (float)Math.Cos(angulo_rot);
                                                src_z = ((CLAPoint2D)objs[1]).y;

                                                // Direction from source to grid point, wrapped into
                                                // [0, 2π); a target straight below at (0, -5) from
                                                // the origin gives -π/2, which becomes 3π/2.
                                                azimuth = (float)Math.Atan2(x_tela[ia][i_, k_].y - src_wy, x_tela[ia][i_, k_].x - src_wx);
                                                if (azimuth < 0) azimuth += 2 * (float)Math.PI;
                                                if (azimuth >= 2 * (float)Math.PI) azimuth -= 2 * (float)Math.PI;
                                                // Angle of the point relative to the system's aim,
                                                // used for the horizontal directivity lookup.
                                                angle_rel = azimuth - angulo_rot;

                                                // Rotates the target by minus the azimuth so source
                                                // and target share one vertical plane. In the (0,
                                                // -5) example tgt_x becomes 5 and tgt_y 0, so the 2D
                                                // solver sees a 5 m horizontal distance.
                                                tgt_x = x_tela[ia][i_, k_].x * (float)Math.Cos(azimuth) + x_tela[ia][i_, k_].y * (float)Math.Sin(azimuth);
                                                tgt_y = -x_tela[ia][i_, k_].x * (float)Math.Sin(azimuth) + x_tela[ia][i_, k_].y * (float)Math.Cos(azimuth);
                                                tgt_z = x_tela[ia][i_, k_].z;

                                                // The source is rotated the same way; only its x and
                                                // the height z are passed on.
                                                src_x = src_wx * (float)Math.Cos(azimuth) + src_wy * (float)Math.Sin(azimuth);
                                                src_y = -src_wx * (float)Math.Sin(azimuth) + src_wy * (float)Math.Cos(azimuth);

                                                // Vertical-plane pressure at one point for band ii_,
                                                // returned in pres_re[0] and pres_im[0].
                                                nret = PROCESSING.SourceOnePoint(flagsource, src_x, src_z, tgt_x, tgt_z, resol, GetCSOUND(), splmax, gain, (float)objs[3], fldelay,
                                                    PressureRealTmp, PressureImaginaryTmp, src_freqs.Length, nangles, src_freqs, angle_step, pres_re, pres_im, ii_, AirLoss);
                                                if (nret != 0) MessageBox.Show("error " + nret.ToString());
                                            }
                                            catch (Exception Ex)
                                            {
                                                MessageBox.Show(this, Ex.Message + "\n\n" + Ex.Data, Ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                            }

                                            // interpolazione della direttività sull'angolo relativo
                                            if (angle_rel < 0) angle_rel += 2 * (float)Math.PI;
                                            if (angle_rel >= 2 * (float)Math.PI) angle_rel -= 2 * (float)Math.PI;
                                            // Converts the relative angle to a fractional table
                                            // index: with 5-degree steps, 12.5 degrees becomes
                                            // 2.5.
                                            angle_rel /= angle_step;

                                            // The horizontal tables are laid out band by band,
                                            // nangles entries per band, so band 16 with 72 angles
                                            // starts at 1152. Index 2.5 mixes entries 2 and 3 with
                                            // weights 0.5 each.
                                            iangle = (int)Math.Floor(angle_rel);
                                            if (iangle < nangles - 1)
                                            {
                                                phase_dir = PressureImaginaryTmp2[ii_ * nangles + iangle + 1] * (angle_rel - iangle) +
                                                    PressureImaginaryTmp2[ii_ * nangles + iangle] * (1 - angle_rel + iangle);
                                                gain_dir = PressureRealTmp2[ii_ * nangles + iangle + 1] * (angle_rel - iangle) +
                                                    PressureRealTmp2[ii_ * nangles + iangle] * (1 - angle_rel + iangle);
                                            }
                                            else
                                            {
                                                // The last angle has no next entry, so its value is
                                                // used as is.
                                                phase_dir = PressureImaginaryTmp2[ii_ * nangles + iangle];
                                                gain_dir = PressureRealTmp2[ii_ * nangles + iangle];
                                            }

                                            // Converts the dB directivity value to a linear
                                            // factor; 6 dB gives about 1.995, so the division
                                            // below roughly halves the magnitude.
                                            gain_dir = (float)Math.Pow(10, gain_dir / 20d);
                                            magnitude = (float)Math.Sqrt(pres_re[0] * pres_re[0] + pres_im[0] * pres_im[0]);
                                            phase = (float)Math.Atan2(pres_im[0], pres_re[0]);

                                            magnitude /= gain_dir;
                                            phase += phase_dir;

                                            pres_re[0] = magnitude * (float)Math.Cos(phase);
                                            pres_im[0] = magnitude * (float)Math.Sin(phase);

                                            // Accumulates this source coherently into the system's
                                            // sum for the point.
                                            B_sys[ia][i_, k_] += pres_re[0];
                                            D_sys[ia][i_, k_] += pres_im[0];
                                        }
                                    }
                                }

                                flag_items = true;
                            }
                            num++;
                            sts_prg_SimulationProgress.PerformStep();
                            stsMain.ResumeLayout(true);
                        }

                        // somma incoerente sopra la frequenza di split, coerente sotto
                        if (ii_ >= Program.project.index_split_freq)
                        {
                            // At or above the split band each system's magnitude is added, an
                            // incoherent sum across systems. A band index of 10 with a split of 12
                            // takes the coherent branch below instead.
                            for (int ia = 0; ia < Program.project.areas.Count; ia++)
                            {
                                for (int i_ = 0; i_ < x_tela[ia].GetLength(0); i_++)
                                {
                                    for (int k_ = 0; k_ < x_tela[ia].GetLength(1); k_++)
                                    {
                                        B[ia][i_, k_] += (float)Math.Sqrt(B_sys[ia][i_, k_] * B_sys[ia][i_, k_] + D_sys[ia][i_, k_] * D_sys[ia][i_, k_]);
                                        D[ia][i_, k_] += 0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int ia = 0; ia < Program.project.areas.Count; ia++)
                            {
                                for (int i_ = 0; i_ < x_tela[ia].GetLength(0); i_++)
                                {
                                    for (int k_ = 0; k_ < x_tela[ia].GetLength(1); k_++)
                                    {
                                        B[ia][i_, k_] += B_sys[ia][i_, k_];
                                        D[ia][i_, k_] += D_sys[ia][i_, k_];
                                    }
                                }
                            }
                        }
                    }

                    // somma su tutte le frequenze
                    for (int ia = 0; ia < Program.project.areas.Count; ia++)
                    {
                        for (int i_ = 0; i_ < x_tela[ia].GetLength(0); i_++)
                        {
                            for (int k_ = 0; k_ < x_tela[ia].GetLength(1); k_++)
                            {
                                // Each band adds by magnitude into spl_total, so bands combine
                                // incoherently.
                                spl_total[ia][i_, k_] += (float)Math.Sqrt(B[ia][i_, k_] * B[ia][i_, k_] + D[ia][i_, k_] * D[ia][i_, k_]);
                            }
                        }
                    }
                }

                // conversione in dB del campo acustico
                if (flag_items)
                {
                    float c_min = 1e-6F;
                    for (int ia = 0; ia < Program.project.areas.Count; ia++)
                    {
                        for (int i_ = 0; i_ < x_tela[ia].GetLength(0); i_++)
                        {
                            for (int k_ = 0; k_ < x_tela[ia].GetLength(1); k_++)
                            {
                                // Same dB conversion and -120 dB floor as DataProcessing.
                                spl_total[ia][i_, k_] = 20 * (float)Math.Log10((c_min + spl_total[ia][i_, k_] / PREF));
                            }
                        }
                    }

                    // The plan view receives the point grids with their dB values, one pair per
                    // area.
                    frmPlanView.PlotData(x_tela, spl_total);
                }

                stsMain.Refresh();
                AdjustLayout(APPLICATION_STATUS.SIMULATION_STOP);
            }
        }
        #endregion
        #endregion



        /// <summary>
        /// Choosing another area immediately redraws the audience cut from the existing map data.
        /// </summary>
        private void TopTSP_Cmb_Area_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAudienceArea();
        }
        /// <summary>
        /// Extracts SPL along the selected audience area from the computed sectional map. It finds
        /// the sectional view, projects the area into the section, samples the map column by column
        /// at the area's height with interpolation between rows, and plots the curve.
        /// </summary>
        public void UpdateAudienceArea()
        {
            float[] data;
            FrmSectionalView _frmsec = null;

            if (dockPanelMain.ActiveDocument != null)
            {
                if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmPlanView"))
                {
                    // From the plan view, the sectional view belonging to the current system is
                    // used, found by its first system.
                    if (Program.GetCurrentSystem() != null)
                    {
                        foreach (FrmSectionalView frm in frmSectionalView)
                        {
                            if (Program.GetCurrentSystem().Equals(frm.systems[0]))
                            {
                                _frmsec = frm;
                                break;
                            }
                        }
                    }
                }
                else if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmSectionalView"))
                {
                    _frmsec = (FrmSectionalView)dockPanelMain.ActiveDocument;
                }
            }
            if (_frmsec != null)
            {
                data = _frmsec.GetpData();
                // An empty data array means no simulation has run for that view, so the audience
                // plot is cleared.
                if (data.Length > 0)
                {
                    foreach (CLAAudienceArea _area in Program.project.areas)
                    {
                        if (String.Compare(TopTSP_Cmb_Area.Text, _area.name) == 0)
                        {
                            float _XMIN_, _XMAX_, _area0, _area1, d_z_up, max_spl, min_spl, slope;
                            float YMIN = 0, YMAX = 0, XMIN = 0, XMAX = 0;
                            int indpxmin = 0, indpxmax = 0, idxmin = 0;

                            // The area projected into the section of the view's first system;
                            // indices 0 and 1 are the area's two ends as horizontal distance and
                            // height.
                            List<CLAPoint2D> vertical_coords = _area.GetVerticalDrawings(_frmsec.systems[0].position, _frmsec.systems[0].rotation);

                            if (vertical_coords != null)
                            {
                                // Horizontal ends are sorted; the heights keep their original
                                // order.
                                _XMAX_ = vertical_coords[0].x;
                                _XMIN_ = vertical_coords[1].x;
                                if (_XMIN_ > _XMAX_)
                                {
                                    float aux = _XMIN_;
                                    _XMIN_ = _XMAX_;
                                    _XMAX_ = aux;
                                }

                                _area0 = vertical_coords[0].y + _area.elevation;
                                _area1 = vertical_coords[1].y + _area.elevation;
                                // Rebuilds the same grid counts and steps DataProcessing used, so
                                // the column and row indices match the stored data.
                                _frmsec.GetSurfaceBounds(ref YMIN, ref YMAX, ref XMIN, ref XMAX);
                                int nx = (int)((YMAX - YMIN) / map_resolution);
                                int ny = (int)((XMAX - XMIN) / map_resolution);
                                float deltax = (YMAX - YMIN) / nx;
                                float deltay = (XMAX - XMIN) / ny;
                                nx++; ny++;

                                //***Trova tra quali x ci sta _XMIN_ e _XMAX_
                                for (int i_ = 0; i_ < nx; i_++)
                                {
                                    float cord_x = YMIN + deltax * i_;
                                    // indpxmin ends on the last grid column left of the area
                                    // start, and indpxmax on the first column right of its end, or
                                    // on the grid's last column when the area reaches the grid's
                                    // end (an area up to the project's limit).
                                    if (cord_x < _XMIN_) indpxmin = i_;
                                    else if (cord_x > _XMAX_ || i_ == nx - 1)
                                    {
                                        indpxmax = i_;
                                        break;
                                    }
                                }

                                // Height change of the area line per metre of horizontal distance.
                                slope = (_area1 - _area0) / (_XMAX_ - _XMIN_);

                                // *** TIENE IL DATO SIMULATO DELLA PRESION SONORA ***
                                int Np = indpxmax - indpxmin + 1;
                                // A degenerate range leaves the plot as it was.
                                if (Np <= 0) return;

                                float[] spl_ = new float[Np];

                                for (int i_ = 0; i_ < Np; i_++)
                                {
                                    float d_z, cord_zw;
                                    int i_y;

                                    //***Trova tra quali y ci sta lo spl
                                    cord_zw = slope * i_ * deltax + _area0;
                                    // Finds the row just below the area height: with row spacing
                                    // 0.5 from 0 and a height of 2.2, the first row above is 5
                                    // (2.5), so idxmin is 4 (2.0).
                                    for (int k_ = 0; k_ < ny; k_++)
                                    {
                                        float cord_ys;

                                        cord_ys = XMIN + deltay * k_;

                                        if (cord_ys > cord_zw)
                                        {
                                            idxmin = k_ - 1;
                                            if (idxmin < 0) idxmin = 0;
                                            break;
                                        }
                                    }

                                    // The data is stored column by column with rows top to bottom,
                                    // hence ny - idxmin - 1; with ny 41, column 10 and idxmin 4
                                    // the index is 446, and the row above is 445.
                                    i_y = (indpxmin + i_) * ny + (ny - idxmin - 1);
                                    if (i_y < data.Length) d_z = data[i_y];
                                    else return;

                                    if (idxmin < ny)
                                    {
                                        i_y = (indpxmin + i_) * ny + (ny - idxmin - 1) - 1;
                                        if (i_y < data.Length) d_z_up = data[i_y];
                                        else return;
                                    }
                                    else d_z_up = d_z;

                                    // Linear interpolation between the two rows: height 2.2
                                    // between rows at 2.0 and 2.5 gives fraction 0.4, so d_z + 0.4
                                    // × (d_z_up - d_z).
                                    spl_[i_] = (cord_zw - (XMIN + deltay * idxmin)) / deltay * (d_z_up - d_z) + d_z;
                                }
                                // *** FINE DEL DATO SIMULATO DELLA PRESIONE SONORA ***

                                min_spl = max_spl = spl_[0];
                                // Minimum and maximum set the vertical axis with a 1 dB margin
                                // each side.
                                for (int i_ = 1; i_ < Np; i_++)
                                {
                                    if (spl_[i_] < min_spl) min_spl = spl_[i_];
                                    if (spl_[i_] > max_spl) max_spl = spl_[i_];
                                }

                                // The plotted horizontal range is snapped to the grid columns
                                // actually sampled, not the area's exact ends.
                                _XMIN_ = YMIN + deltax * indpxmin;
                                _XMAX_ = YMIN + deltax * indpxmax;

                                frmSPLAudience.InitControl(_XMIN_, _XMAX_, min_spl - 1, max_spl + 1, Program.settings.__XCAPT__, Program.settings.__YCAPT__);
                                frmSPLAudience.PlotData(spl_, _XMIN_, _XMAX_, _area.color);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // No data in the sectional view clears the audience plot.
                    frmSPLAudience.ClearData();
                }
            }
        }

        /// <summary>
        /// Computes the frequency response at the current system's three marker points. It sums,
        /// per group of three spectral bands, the band magnitudes at each marker from all systems
        /// of the active sectional view, converts to dB and plots one coloured curve per marker.
        /// </summary>
        public void UpdateFreqRespArea()
        {
            float[] data;
            FrmSectionalView _frmsec = null;

            bool flag_audio = false;

            if (dockPanelMain.ActiveDocument != null)
            {
                if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmPlanView")) _frmsec = null;
                else if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmSectionalView"))
                {
                    _frmsec = (FrmSectionalView)dockPanelMain.ActiveDocument;
                }
            }
            if (_frmsec != null && Program.GetCurrentSystem() != null)
            {
                data = _frmsec.GetpData();
                // Runs only when the view has simulation data and its area flag is set; otherwise
                // the plot is cleared.
                if (data.Length > 0 && _frmsec.FlagArea())
                {
                    float[] marks_x, marks_y, pres_re, pres_im, sum_re, sum_im;
                    float[,] spl;
                    int ngroups;
                    double auxiliar;
                    int[] bandMSK;
                    float[] AirLoss;
                    float resol;
                    float flagsource;

                    // Exactly three marker points are assumed. More than three marks would
                    // overflow marks_x and marks_y, and the colour lookup below reads marks[0] to
                    // marks[2].
                    int num_points = 3;
                    marks_x = new float[num_points];
                    marks_y = new float[num_points];
                    for (int i = 0; i < Program.GetCurrentSystem().marks.Count; i++)
                    {
                        marks_x[i] = Program.GetCurrentSystem().marks[i].Position2D.x;
                        marks_y[i] = Program.GetCurrentSystem().marks[i].Position2D.y;
                    }

                    // Groups of three consecutive bands; for 29 bands this would be ceil(9.67) =
                    // 10 groups, the last holding two bands.
                    ngroups = (int)Math.Ceiling(CLAModel.SPECTRAL_BANDS / 3f);
                    // One extra column per marker row is filled at the end by copying the last
                    // group, so the plot has a value at its right edge.
                    spl = new float[3, ngroups + 1];
                    bandMSK = new int[CLAModel.SPECTRAL_BANDS];
                    AirLoss = new float[CLAModel.SPECTRAL_BANDS];
                    pres_re = new float[3];
                    pres_im = new float[3];
                    sum_re = new float[3];
                    sum_im = new float[3];
                    resol = map_resolution / 2;

                    float[] vetor = new float[CLAModel.SPECTRAL_BANDS];

                    // perdite d'aria per ciascuna banda
                    for (int i = 0; i < CLAModel.SPECTRAL_BANDS; i++)
                    {
                        auxiliar = 0;
                        PROCESSING.IsoAirLoss(1, Program.project.temperature, Program.project.pressure * 100, Program.project.humidity, CLAModel.SPECTRAL_FREQS[i], ref auxiliar);
                        AirLoss[i] = (float)auxiliar;
                    }

                    for (int i = 0; i < CLAModel.SPECTRAL_BANDS; i++) bandMSK[i] = 0;

                    for (int i = 0; i < ngroups; i++)
                    {
                        spl[0, i] = 0;
                        spl[1, i] = 0;
                        spl[2, i] = 0;
                        for (int j = 0; j < 3; j++)
                        {
                            // Group i covers bands 3i to 3i + 2; a partial last group skips the
                            // missing indices.
                            if (i * 3 + j < CLAModel.SPECTRAL_BANDS)
                            {
                                // Keeps the band mask one-hot so SourcePoints computes only this
                                // band.
                                if (i * 3 + j > 0) bandMSK[i * 3 + j - 1] = 0;
                                bandMSK[i * 3 + j] = 1;

                                sum_re[0] = 0;
                                sum_im[0] = 0;
                                sum_re[1] = 0;
                                sum_im[1] = 0;
                                sum_re[2] = 0;
                                sum_im[2] = 0;

                                // Within a band, sources of every system in the view add
                                // coherently at each marker.
                                for (int k = 0; k < _frmsec.systems.Count; k++)
                                {
                                    if (_frmsec.systems[k].frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN) flagsource = 1.0f;
                                    else if (_frmsec.systems[k].frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED) flagsource = -1.0f;
                                    else flagsource = 0;

                                    // ***
                                    // FILTRO CUSTOM
                                    //
                                    if (frmProperties.GetPresetEnabledStatus())
                                    {
                                        foreach (CLAPreset presets in Program.project.model.GetPresets())
                                        {
                                            if (presets.name == frmProperties.GetCmbPresetSelectItems())
                                            {
                                                int num_elems = Math.Min(presets.gains.Count, CLAModel.SPECTRAL_BANDS);
                                                for (int j_ = 0; j_ < num_elems; j_++)
                                                {
                                                    vetor[j_] = presets.gains[j_];
                                                }
                                                for (int j_ = num_elems; j_ < CLAModel.SPECTRAL_BANDS; j_++)
                                                {
                                                    vetor[j_] = 0;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j_ = 0; j_ < CLAModel.SPECTRAL_BANDS; j_++)
                                        {
                                            vetor[j_] = 0;
                                        }
                                    }

                                    int num = 0;
                                    foreach (object[] objs in GetSystemSources(_frmsec.systems[k]))
                                    {
                                        bool mute_state = false;
                                        // Mute state comes from the network panel's check boxes by
                                        // box index, not from the box's own mute field.
                                        if ((int)objs[6] < frmProperties.network.ctrlElements.Count)
                                            mute_state = frmProperties.network.ctrlElements[(int)objs[6]].chkMute.Checked;

                                        if (!mute_state)
                                        {
                                            float[] src_freqs, splmax, PressureImaginaryTmp, PressureRealTmp, PressureImaginaryTmp2, PressureRealTmp2;
                                            int nangles;
                                            float angle_step;

                                            src_freqs = null;
                                            splmax = null;
                                            PressureImaginaryTmp2 = null;
                                            PressureRealTmp2 = null;
                                            PressureImaginaryTmp = null;
                                            PressureRealTmp = null;
                                            nangles = 0;
                                            angle_step = 0;

                                            //Gestione filtri
                                            Program.project.GetSourceDefsMatrices((String)objs[0], ref PressureRealTmp, ref PressureImaginaryTmp, ref PressureRealTmp2, ref PressureImaginaryTmp2, ref nangles, TopTSP_Cmb_Level.SelectedIndex, ref splmax, ref src_freqs, ref angle_step);

                                            float fldelay;
                                            fldelay = (float)objs[5];
                                            // The per-source delay offsets come from the current
                                            // system's list.
                                            if (Program.GetCurrentSystem().delay_src != null)
                                            {
                                                if (num < Program.GetCurrentSystem().delay_src.Count) fldelay +=
                                                        Program.GetCurrentSystem().delay_src[num];
                                            }
                                            // Preset gain for this band, taken through the group
                                            // and position indices.
                                            float gain = (float)objs[2] + vetor[i * 3 + j] + (float)objs[4];

                                            // calcola il contributo di ciascuna cassa
                                            try
                                            {
                                                // Pressure at the three markers for this source,
                                                // returned in pres_re and pres_im entries 0 to 2.
                                                int nret = PROCESSING.SourcePoints(flagsource, ((CLAPoint2D)objs[1]).x, ((CLAPoint2D)objs[1]).y,
                                                    marks_x, marks_y, num_points, resol, GetCSOUND(), splmax, gain, (float)objs[3], fldelay, PressureRealTmp, PressureImaginaryTmp,
                                                    src_freqs.Length, nangles, src_freqs, angle_step, pres_re, pres_im, bandMSK, AirLoss);

                                                if (nret != 0) MessageBox.Show("error " + nret.ToString());
                                            }
                                            catch (Exception Ex)
                                            {
                                                MessageBox.Show(this, Ex.Message + "\n\n" + Ex.Data, Ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                            }

                                            sum_re[0] += pres_re[0];
                                            sum_im[0] += pres_im[0];
                                            sum_re[1] += pres_re[1];
                                            sum_im[1] += pres_im[1];
                                            sum_re[2] += pres_re[2];
                                            sum_im[2] += pres_im[2];

                                            flag_audio = true;
                                        }
                                        num++;
                                    }
                                }

                                // Band magnitudes inside a group add up; the group's sum is what
                                // each marker plots.
                                spl[0, i] += (float)Math.Sqrt(sum_re[0] * sum_re[0] + sum_im[0] * sum_im[0]);
                                spl[1, i] += (float)Math.Sqrt(sum_re[1] * sum_re[1] + sum_im[1] * sum_im[1]);
                                spl[2, i] += (float)Math.Sqrt(sum_re[2] * sum_re[2] + sum_im[2] * sum_im[2]);
                            }
                        }
                    }

                    if (flag_audio)
                    {
                        float min_spl = 0, max_spl = 0;
                        for (int i = 0; i < ngroups; i++)
                        {
                            // Converted without a floor, unlike the maps; the axis range is taken
                            // over all three markers.
                            spl[0, i] = 20 * (float)Math.Log10((spl[0, i] / PREF));
                            spl[1, i] = 20 * (float)Math.Log10((spl[1, i] / PREF));
                            spl[2, i] = 20 * (float)Math.Log10((spl[2, i] / PREF));

                            if (i == 0)
                            {
                                min_spl = spl[0, i];
                                max_spl = spl[0, i];
                            }
                            else
                            {
                                if (spl[0, i] < min_spl) min_spl = spl[0, i];
                                if (spl[0, i] > max_spl) max_spl = spl[0, i];
                            }
                            if (spl[1, i] < min_spl) min_spl = spl[1, i];
                            if (spl[1, i] > max_spl) max_spl = spl[1, i];
                            if (spl[2, i] < min_spl) min_spl = spl[2, i];
                            if (spl[2, i] > max_spl) max_spl = spl[2, i];
                        }
                        spl[0, ngroups] = spl[0, ngroups - 1];
                        spl[1, ngroups] = spl[1, ngroups - 1];
                        spl[2, ngroups] = spl[2, ngroups - 1];

                        // The x axis spans 0 to ngroups - 1 with one point per group, and the
                        // range gets a 1 dB margin.
                        frmFreqResp.InitControl(0, ngroups - 1, min_spl - 1, max_spl + 1, ngroups, Program.settings.__dBCAPT__);
                        frmFreqResp.PlotData(spl, new Color[]{Program.GetCurrentSystem().marks[0].color, Program.GetCurrentSystem().marks[1].color,
                        Program.GetCurrentSystem().marks[2].color});
                    }
                }
                else frmFreqResp.ClearData();
            }
            else frmFreqResp.ClearData();
        }

        #region CONFIGURATUON DSP

        /// <summary>
        /// Fills the DSP settings with delays and filter coefficients computed from source delays.
        /// Settings are walked per box across systems in project order, or only the current system
        /// when the communication object is not set to all boxes.
        /// </summary>
        public void UpdateDSPSettings()
        {
            int pch = 0;
            int i = 1, j;
            int k;

            int count_sys = Program.project.systems.Count;
            if (!Program.ComObj.bAllBoxes) count_sys = 1;

            for (int is_ = 0; is_ < count_sys; is_++)
            {
                CLASystem rsystem = Program.project.systems[is_];
                // With the single-system mode, every pass uses the current system and count_sys is
                // 1.
                if (!Program.ComObj.bAllBoxes) rsystem = Program.GetCurrentSystem();

                List<object[]> aux = GetSystemSources(rsystem);

                // num indexes the source list and advances once per DSP channel, so each box's
                // channel count is expected to match its source count.
                int num = 0;
                for (i = 0; i < rsystem.boxes.Count; i++)
                {
                    // pch advances once per box across all systems processed, so DSP settings are
                    // ordered by system and then by box.
                    if (Program.ComObj.dsp_settings[pch] != null)
                    {
                        for (j = 0; j < Program.ComObj.dsp_settings[pch].nchannels; j++)
                        {
                            float fldelay;
                            fldelay = 0;
                            // Source delay from the tuple plus the per-source offset, in seconds
                            // before scaling.
                            fldelay = (float)aux[num][5];
                            if (rsystem.delay_src != null)
                            {
                                if (num < rsystem.delay_src.Count) fldelay += rsystem.delay_src[num];
                            }
                            // Seconds to samples at FS; 0.0025 s becomes 120 samples.
                            fldelay = fldelay * FS;

                            int delay1 = 0;
                            int delay2 = 0;

                            // Splits the sample delay into the stored delay value and a
                            // filter-table row index.
                            Program.ComObj.DelayCalc(fldelay, ref delay1, ref delay2);

                            Program.ComObj.dsp_settings[pch].delay[j] = (uint)delay1;
                            Program.ComObj.dsp_settings[pch].index_filter[j] = delay2;

                            // Copies the 32 coefficients of that filter-table row into this
                            // channel.
                            for (k = 0; k < 32; k++)
                            {
                                Program.ComObj.dsp_settings[pch].coeffs[j, k] = Filter.filter[delay2, k];
                            }
                            num++;
                        }
                    }

                    else num += (rsystem.boxes[i].m_boxtype.sources.Count);

                    // Boxes without DSP settings still advance num past their sources, keeping
                    // later boxes aligned.
                    pch++;
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds a system, makes it current, creates and docks its sectional view with the next
        /// number, then refreshes dependent panes and returns focus to the plan view.
        /// </summary>
        private void TopTSP_Btn_Add_Click(object sender, EventArgs e)
        {
            CLASystem system = Program.project.AddSystem();
            // The new system is the last in the list, and its view number equals the new count, so
            // numbering stays 1..n.
            Program.SetCurrentSystem(Program.project.systems[Program.project.systems.Count - 1]);
            FrmSectionalView frmSection = new FrmSectionalView(ref system, Program.project.systems.Count);
            frmSectionalView.Add(frmSection);
            frmSection.AllowEndUserDocking = false;
            frmSection.CloseButton = false;
            frmSection.CloseButtonVisible = false;
            frmSection.Show(dockPanelMain, DockState.Document);
            // Resuming the panel's layout makes it take the new view as its active document
            // (Mono has no focus hook to do it), so a later click on another tab is seen.
            dockPanelMain.SuspendLayout(true);
            dockPanelMain.ResumeLayout(true, true);

            // Clears the network-checked flag after the system count changes.
            Program.ComObj.network_checked = false;

            Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
            frmProperties.UpdateSelectedSystemGUI();

            UpdateSystemDrawings();

            frmProperties.SelectTab("SystemSetup");

            // Focus goes back to the plan view after the new tab is shown.
            frmPlanView.Select();
        }

        /// <summary>
        /// Removes the current system and its sectional view, renumbers the remaining views, and
        /// clears the current system.
        /// </summary>
        private void TopTSP_Btn_Remove_Click(object sender, EventArgs e)
        {
            int contor = 0, removed_index = 0;
            CLASystem __system = Program.GetCurrentSystem();

            if (__system != null)
            {
                foreach (FrmSectionalView frm in frmSectionalView)
                {
                    if (frm.GetReferenceSystem() == __system)
                    {
                        // removed_index records the position of the removed view. Views after it are
                        // renumbered from 1 in the same pass.
                        removed_index = contor;
                        frm.Hide();
                        frm.Close();
                        frm.Dispose();
                    }
                    else
                    {
                        contor += 1;
                        frm.system_index = contor;
                        string txt = "SECTIONAL view / " + contor.ToString();
                        if (!frm.Text.Equals(txt)) frm.Text = txt;
                    }
                }
                // Views are only disposed inside the loop, so the list entry is removed after it
                // ends; removed_index equals the removed view's position.
                frmSectionalView.RemoveAt(removed_index);

                Program.ComObj.network_checked = false;

                Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();

                // The project loses the system after its view is gone, and the current system is
                // cleared so no pane keeps pointing at it.
                Program.project.RemoveSystem(__system);
                Program.SetCurrentSystem(null);

                // With no systems left, the plan view's result data is cleared.
                if (Program.project.systems.Count == 0) Program.mainform.frmPlanView.ClearData();

                UpdateSystemDrawings();
            }
        }

        /// <summary>
        /// Refreshes the frequency-response pane, then makes the first system of a newly active
        /// sectional view the current system, which FrmView and the audience and frequency plots
        /// rely on.
        /// </summary>
        private void dockPanelMain_ActiveDocumentChanged(object sender, EventArgs e)
        {
            frmFreqResp.UpdateGUI();

            if (dockPanelMain.ActiveDocument != null)
            {
                if (dockPanelMain.ActiveDocument.GetType().Name.Equals("FrmSectionalView"))
                {
                    FrmSectionalView frmsec = (FrmSectionalView)dockPanelMain.ActiveDocument;
                    if (frmsec != null )
                    {
                        if (frmsec.systems.Count > 0)Program.SetCurrentSystem(frmsec.systems[0]);
                    }
                }
            }
        }

       
        /// <summary>
        /// Copies a chosen .mdl file into the models folder, asking before overwriting. It marks
        /// models as available and asks for a restart to load them.
        /// </summary>
        private void itm_Main_File_Import_Click(object sender, EventArgs e)
        {
            string file_name = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "model files (*.mdl)|*.mdl";
            openFileDialog.InitialDirectory = Program.DefProjectsPath;
            openFileDialog.Title = "Import Model";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                file_name = openFileDialog.FileName;
            else
                file_name = null;

            if (file_name != null)
            {
                DialogResult df = DialogResult.Yes;
                // The destination is built by plain concatenation, so Program.ModelsPath must end
                // with a path separator.
                var fulldestPath = Program.ModelsPath + Path.GetFileName(file_name);
               if (File.Exists(fulldestPath))
                {
                   df = MessageBox.Show("Model alredy exist. The file will be overwritten.\n Continue?", "Import", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }

                if (df == DialogResult.Yes)
                {
                    try
                    {
                        // Overwrites when the file exists; any copy error shows a failure message
                        // instead.
                        File.Copy(file_name, fulldestPath, true);
                        // Lets New and Load proceed this session, though the restart prompt
                        // indicates the models list itself is only rebuilt on restart.
                        Program.bLoadModels = true;
                        MessageBox.Show("Model successfully imported.\nIt is necessary to restart the software.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch
                    {
                        MessageBox.Show("Model not imported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }                    
                }
            }
        }
    }
}
