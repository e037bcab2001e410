/*
 * Runs a fading splash form on its own background STA thread with a separate message loop. Other
 * threads report status text and progress through static fields, and the form's timer copies them
 * into its label and progress bar on every tick, so callers never touch controls owned by the
 * splash thread. ShowSplashScreen starts the thread, and CloseForm reverses the fade so the timer
 * later ends that thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace LiAr
{
    public partial class FrmSplash : Form
    {
        #region Class Variables
        // Constant variables
        const double opacityInc = 0.1;
        const double opacityDec = -0.1;
        const int TIMER_INTERVAL = 20;

        /// <summary>
        /// Signed opacity change per tick: +0.1 while fading in, set to -0.1 by CloseForm, so a
        /// full fade takes about ten 20 ms ticks.
        /// </summary>
        private double opacityStep;

        private static volatile FrmSplash frmSplash = null;
        private static volatile Thread threadSplash=null;
        /// <summary>
        /// Written from any thread by SetMsgOutput and SetProgress and read only by the timer on
        /// the splash thread.
        /// </summary>
        private static string outputString;
        private static int progressValue;
        #endregion
        #region [Construtor Methods]
        public FrmSplash()
        {
            InitializeComponent();
			AutoScaleMode = Program.SWScaleMode;

            opacityStep = opacityInc;
            this.Opacity = 0.0d;
            this.splashTimer.Interval = TIMER_INTERVAL;
            outputString = "Initializing...";
            progressValue = 0;

            Version version = new Version(System.Windows.Forms.Application.ProductVersion);
            lblVer.Text = "v. " + version.Major + "." + version.Minor;

            splashTimer.Start();
        }

        #endregion
        #region [Public Methods]
        public static void ShowSplashScreen()
        {
            if (SplashForm != null) return;

            threadSplash = new Thread(new ThreadStart(FrmSplash.ShowForm));
            threadSplash.IsBackground = true;
            // WinForms controls need a single-threaded apartment, and IsBackground lets the
            // process exit without waiting for this thread.
            threadSplash.SetApartmentState(ApartmentState.STA);
            threadSplash.Start();
        }
        #endregion

        #region [Private Methods]

        public static FrmSplash SplashForm
        {
            get { return frmSplash; }
        }

        private static void ShowForm()
        {
            frmSplash = new FrmSplash();
            frmSplash.barInitProgress.Minimum = 0;
            frmSplash.barInitProgress.Maximum = 100;
            frmSplash.barInitProgress.Value = 0;
            Application.Run(frmSplash);
        }

        public static void CloseForm()
        {
			if (frmSplash != null && !frmSplash.IsDisposed) {
				frmSplash.opacityStep = opacityDec;
			}
			threadSplash=null;
			frmSplash = null;
        }

        public static void SetProgress(int value)
        {
            progressValue = value;
        }

        public static void SetMsgOutput(String msgout)
        {
            outputString = msgout;
        }

        private void splashTimer_Tick(object sender, EventArgs e)
        {
            // Fading in, Opacity rises from 0.0 by 0.1 until it passes 0.9, after which neither
            // branch fires and the form stays opaque. Fading out, it drops by 0.1 until it is
            // below 0.1, and then the else branch ends the splash.
            if ((Opacity >= opacityInc && opacityStep < 0) || (Opacity <= (1.0 - opacityInc) && opacityStep > 0))
                Opacity += opacityStep; //speed of fadeout
            else if (Opacity < opacityInc && opacityStep < 0)
            {
                splashTimer.Stop();
                Application.ExitThread();
                // This tick runs on the splash thread, so the main form is reached through
                // BeginInvoke on its own thread.
                Program.mainform.BeginInvoke(new MethodInvoker(delegate () { Program.mainform.BringToFront(); }));
            }

            if (outputString != txtInitOutput.Text)
                txtInitOutput.Text = outputString;

            // Values outside the 0–100 range set in ShowForm would make the ProgressBar setter
            // throw.
            if (progressValue != barInitProgress.Value)
                barInitProgress.Value = progressValue;
        }

        #endregion



    }
}
