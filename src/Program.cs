/*
 * Starts the application and holds its global state: file paths, the serial port choice, the
 * loaded models, the open project, the settings and the selected system. Main first initialises
 * the processing module. It then shows a splash screen while each .mdl file in the models folder
 * is read, and finally builds the communication object and the main form and runs it. The address
 * helpers number every box of the project's systems as one 1-based sequence in list order. Outside
 * Main, the selection changes through SetCurrentSystem, which pushes updates to the main form's
 * panels, so mainform must exist before it is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Xml.Schema;
using System.Globalization;
using System.Threading;

namespace LiAr
{    
    static class Program
    {
        // Software PARAMETERS
        public static AutoScaleMode SWScaleMode = AutoScaleMode.Inherit;
        public static String SW_NAME = "NORLEFEN Line Array Management";

        public const string prjfileext = ".prj";
        /// <summary>
        /// Indexed by MAP_RESOLUTION and filled in Main with 0.5, 0.2 and 0.1, so a finer
        /// resolution maps to a smaller distance.
        /// </summary>
        public static float[] MAP_RESOLUTION_DISTANCE = null;

        public static FrmMain mainform;

        public static string DefProjectsPath;
        public static string SchemaPath;
        public static string ModelsPath;

        public  static CComm ComObj;
        public  static string[] SysComPorts;
        public static string CurrComPort;

        public static List<CLAModel> models;
        public static CLAProject project;
        public static string path;
        public static CLASettings settings;

        /// <summary>
        /// Main clears this when the models folder holds no .mdl files.
        /// </summary>
        public static bool bLoadModels = true;

        /// <summary>
        /// The properties and plan view panels refresh only when the selection really changes. The
        /// audience, frequency response and global EQ views refresh on every call, even when the
        /// same system is passed again.
        /// </summary>
        public static void SetCurrentSystem(CLASystem sys)
        {
            if (sys != current_system)
            {
                current_system = sys;
                mainform.frmProperties.UpdateSelectedSystemGUI();
                mainform.frmPlanView.UpdateGUI();
            }

            mainform.UpdateAudienceArea();
            mainform.frmSPLAudience.UpdateGUI();
            mainform.UpdateFreqRespArea();
            mainform.frmFreqResp.UpdateGUI();
            mainform.frmGlobalEQ.LoadControlData();
        }

        public static CLASystem GetCurrentSystem()
        {
            return current_system;
        }

        /// <summary>
        /// Adds up the box counts of the systems listed before the current one, which gives the
        /// number of addresses used before its first box. For example, systems with 4 and 3 boxes
        /// give 4 when the second one is current. If the current system is null or not in the
        /// project, the result is the total box count.
        /// </summary>
        public static int GetOffsetAddressForCurrentSystem()
        {
            int offsetaddress = 0;
            if (project != null)
            {
                if (project.systems != null)
                {
                    foreach (CLASystem sys in project.systems)
                    {
                        if (sys == current_system)
                        {
                            break;
                        }

                        offsetaddress += sys.boxes.Count;
                    }
                }
            }
            return offsetaddress;
        }

        public static int GetCurrentSystemBoxCount()
        {
            int retval = 0;
            if (current_system != null)
            {
                retval = current_system.boxes.Count;
            }
            return retval;
        }

        public static int GetTotalSystemBox()
        {
            int retval = 0;
            if (project != null)
            {
                if (project.systems != null)
                {
                    foreach (CLASystem sys in project.systems)
                        retval += sys.boxes.Count;
                }
            }
            return retval;
        }
       
        /// <summary>
        /// Addresses are 1-based across all systems in list order. With systems of 4 and 3 boxes,
        /// address 6 reaches iacum 7 in the second system and gives index 6 - 4 - 1 = 1, which is
        /// that system's second box. Returns null past the last box or when there is no project.
        /// </summary>
        public static CLASystemBox GetBoxFromAddress(int addr)
        {
            if (project != null)
            {
                if (project.systems != null)
                {
                    int iacum = 0;
                    foreach (CLASystem sys in project.systems)
                    {
                        iacum += sys.boxes.Count;
                        if (iacum >= addr)
                        {
                            int selbox = addr - (iacum - sys.boxes.Count) - 1;
                            return sys.boxes[selbox];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same running total as GetBoxFromAddress, so both calls agree on which system an
        /// address falls in.
        /// </summary>
        public static CLASystem GetSystemFromAddress(int addr)
        {
            if (project != null)
            {
                if (project.systems != null)
                {
                    int iacum = 0;
                    foreach (CLASystem sys in project.systems)
                    {
                        iacum += sys.boxes.Count;
                        if (iacum >= addr)
                        {
                            return sys;
                        }
                    }
                    
                }
            }
            return null;
        }


        /// <summary>
        /// Changed through SetCurrentSystem so the dependent views stay in sync; Main resets it to
        /// null at startup.
        /// </summary>
        private static CLASystem current_system;

        /// <summary>
        /// El punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The rest of startup runs only when the processing module reports STATUS_OK.
            // Otherwise an error box is shown and Main returns without opening the main form.
            if (PROCESSING.Init() != MODULE_STATUS.STATUS_OK)
            {
                MessageBox.Show("Processing.dll\nError", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);             
            }
            else
            {
                FrmSplash.ShowSplashScreen();
                Application.DoEvents();
                while (FrmSplash.SplashForm == null) ;
                
                // Models are kept under the user's local application data folder, in a subfolder
                // named after SW_NAME.
                ModelsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + 
                                    "\\NORLEFEN\\" + SW_NAME + "\\Models\\";
                DefProjectsPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                SchemaPath = Application.StartupPath + "\\" + "modsch.xsd";

                // The first port the system reports becomes the default; when there are no ports,
                // the current port is an empty string.
                SysComPorts = SerialPort.GetPortNames();
                if (SysComPorts.Length > 0)
                    CurrComPort = SysComPorts[0];
                else
                    CurrComPort = String.Empty;

                // Load models
                DirectoryInfo di = new DirectoryInfo(ModelsPath);
                FileInfo[] fi = null;
                // Creating the folder on first run lets GetFiles return an empty array instead of
                // failing.
                if (!di.Exists)
                {
                    Directory.CreateDirectory(ModelsPath);
                }
                fi = di.GetFiles("*.mdl");

                bLoadModels = true;
                if (fi.Length == 0)
                {
                    bLoadModels = false;
                }

                MAP_RESOLUTION_DISTANCE = new float[3];                
                MAP_RESOLUTION_DISTANCE[(int)MAP_RESOLUTION.LOW] = (float)0.5;
                MAP_RESOLUTION_DISTANCE[(int)MAP_RESOLUTION.MIDDLE] = (float)0.2;
                MAP_RESOLUTION_DISTANCE[(int)MAP_RESOLUTION.HIGH] = (float)1 / 10;


                models = new List<CLAModel>();
                for (int i = 0; i < fi.Length; i++)
                {
                    // Progress is the share of files reached so far; with 3 files it reports 33,
                    // 66 and 100.
                    FrmSplash.SetProgress(Convert.ToInt32(((float)(i+1) / fi.Length * 100)));
                    FrmSplash.SetMsgOutput("Loading model " + fi[i].Name + "...");
                    // Load a model                
                    LoadModel(fi[i]);
                    // Pauses half a second for each model, so startup takes 0.5 s longer per file.
                    Thread.Sleep(500);
                }

                project = null;
                settings = new CLASettings();
                current_system = null;
                ComObj = new CComm();

                mainform = new FrmMain();

                // The application culture is built from locale identifier 127, with two decimal
                // digits, before the main form runs.
                Application.CurrentCulture = new CultureInfo(127);
                Application.CurrentCulture.ClearCachedData();
                Application.CurrentCulture.NumberFormat.NumberDecimalDigits = 2;

                Application.Run(mainform);
            }
        }

        /// <summary>
        /// A model that fails to load is reported in a warning box and left out of models. Returns
        /// 1 in that case and 0 on success.
        /// </summary>
        private static int LoadModel(FileInfo modelfileinfo)
        {
            try
            {
                ModelReader mr = new ModelReader();
                models.Add(mr.LoadModel(modelfileinfo.FullName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 1;
            }
            return 0;
        }
    }
}
