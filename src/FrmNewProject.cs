/*
 * Collects a folder, a project name, a model and six target-area bounds, then replaces
 * Program.project with a new CLAProject built from them. The constructor fills every field with
 * defaults from Program.DefProjectsPath, Program.models and Program.settings. Enter and Validating
 * on a text box both go through VerifyValue, which only warns about coordinate text that does not
 * parse. The Ok handler runs VerifyParams first, then calls DeinitGUI before the project is
 * replaced and InitGUIFromProject after it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace LiAr
{
    public partial class FrmNewProject : Form
    {
        public FrmNewProject()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it overrides the designer's AutoScaleMode.None
            // with the program-wide mode.
            this.AutoScaleMode = Program.SWScaleMode;

            txtLocation.Text = Program.DefProjectsPath;
            // The suggested name is the first projectN with no matching .prj file in the default
            // folder.
            txtProjectName.Text = this.FindDefaultName(Program.DefProjectsPath);

            foreach (CLAModel target in Program.models)
            {
                cmbSystem.Items.Add(target.GetCaption());
            }
            // Items are added in Program.models order, so SelectedIndex is used directly as an
            // index into Program.models when Ok is pressed. With no models there is nothing to
            // select, so Ok is disabled.
            if (cmbSystem.Items.Count > 0)
                cmbSystem.SelectedIndex = 0;
            else
                btnOk.Enabled = false;

            // init area inf. and sup. limits:
            txtXInf.Text = Program.settings.__XMIN__.ToString();
            txtYInf.Text = Program.settings.__YMIN__.ToString();
            txtZInf.Text = Program.settings.__ZMIN__.ToString();
            txtXSup.Text = Program.settings.__XMAX__.ToString();
            txtYSup.Text = Program.settings.__YMAX__.ToString();
            txtZSup.Text = Program.settings.__ZMAX__.ToString();
        }

        #region BUTTONS

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog _fbd = new FolderBrowserDialog();
                _fbd.SelectedPath = Program.DefProjectsPath;
                if (_fbd.ShowDialog() == DialogResult.OK)
                {
                    string folder = _fbd.SelectedPath;
                    // Ensures the folder text ends with a separator, e.g. C:\Projects becomes
                    // C:\Projects\.
                    if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        folder += Path.DirectorySeparatorChar;
                    txtLocation.Text = folder;
                }
                _fbd.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception from the folder dialog is shown as a message instead of being
                // propagated.
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Fixes '.' as the decimal separator and uses no group separator, so "12.5" converts
            // the same under any user culture. VerifyParams and VerifyValue build the same format,
            // so the text that passes validation is the text converted here.
            NumberFormatInfo float_format = new NumberFormatInfo();
            float_format.NumberDecimalSeparator = ".";
            float_format.NumberGroupSeparator = string.Empty;
            float_format.NumberGroupSizes = new int[] { 3 };

            // verifica correttezza coordinate target area:
            if (this.VerifyParams())
            {
                // termina la comunicazione:
                Program.mainform.DeinitGUI();

                // Init path:
                Program.path = Path.Combine(txtLocation.Text, txtProjectName.Text + ".prj");

                // Create new project:
                Program.project = new CLAProject(txtProjectName.Text, DateTime.Today, Program.models[cmbSystem.SelectedIndex],
                                                 Convert.ToSingle(txtXInf.Text, float_format),
                                                 Convert.ToSingle(txtYInf.Text, float_format),
                                                 Convert.ToSingle(txtZInf.Text, float_format),
                                                 Convert.ToSingle(txtXSup.Text, float_format),
                                                 Convert.ToSingle(txtYSup.Text, float_format),
                                                 Convert.ToSingle(txtZSup.Text, float_format));

                // avvia la comunicazione e inizializza la GUI per il nuovo progetto:
                Program.mainform.InitGUIFromProject();

                // resetta main panel if needed
                if(Program.mainform.frmProperties != null)
                {
                    // Runs only when the properties form exists. It empties its audience, system
                    // and network element lists and its controls.
                    Program.mainform.frmProperties.audiences.ctrlAreas.Clear();
                    Program.mainform.frmProperties.system.ctrlElements.Clear();
                    Program.mainform.frmProperties.ClearControls();
                    Program.mainform.frmProperties.network.ctrlElements.Clear();
                }
                
                // Becomes the default folder for the next dialog and the starting folder for
                // Browse.
                Program.DefProjectsPath = txtLocation.Text;
                // Lets the caller of ShowDialog tell a created project from Cancel, whose button
                // has DialogResult.Cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion BUTTONS

        /// <summary>
        /// Returns false on the first failure. If a field does not parse, the exception message is
        /// shown. If any axis has inf &gt;= sup, a range warning is shown. For example, X inf 10
        /// and X sup 10 is rejected because each range must be strictly increasing.
        /// </summary>
        private bool VerifyParams()
        {
            // setta il formato del numero:
            NumberFormatInfo float_format = new NumberFormatInfo();
            float_format.NumberDecimalSeparator = ".";
            float_format.NumberGroupSeparator = string.Empty;
            float_format.NumberGroupSizes = new int[] { 3 };

            // lettura ed analisi della validita dei parametri:
            float xi, xs, yi, ys, zi, zs;
            
            try
            {
                // All six fields must parse before any range check is made. One bad field stops
                // the whole check.
                xi = Convert.ToSingle(txtXInf.Text, float_format);
                yi = Convert.ToSingle(txtYInf.Text, float_format);
                zi = Convert.ToSingle(txtZInf.Text, float_format);
                xs = Convert.ToSingle(txtXSup.Text, float_format);
                ys = Convert.ToSingle(txtYSup.Text, float_format);
                zs = Convert.ToSingle(txtZSup.Text, float_format);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, error.Message, error.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (xi >= xs || yi >= ys || zi >= zs)
            {
                MessageBox.Show(this, "Invalid input data range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts from 1 upward. If project1.prj and project2.prj exist in path, the result is
        /// "project3".
        /// </summary>
        private string FindDefaultName(string path)
        {
            string tempname;

            uint count = 1;
            bool found = true;

            string ret = string.Empty;

            while (found)
            {
                ret = "project" + (count).ToString();
                tempname = Path.Combine(path, ret + ".prj");
                if (File.Exists(tempname))
                    count++;
                else
                    found = false;
            }

            return ret;
        }

        private void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 13 is Enter. The value is checked, then focus moves forward in tab order to
            // the next tab stop, wrapping back to the first control after the last.
            if (e.KeyChar == 13)
            { 
                TextBox target = sender as TextBox;
                this.VerifyValue(sender);
                this.SelectNextControl(target, true, true, true, true);

                // set the keypresshandled to true, this will cause the event to be ignored.
                e.Handled = true;
            }
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {
            // e.Cancel is never set, so focus can still leave a field after the warning.
            VerifyValue(sender);
        }

        private void VerifyValue(object sender)
        {
            TextBox target = sender as TextBox;

            // Location and project name accept any text. Only the six coordinate boxes are
            // checked.
            switch (target.Name)
            {
                case "txtLocation":
                    break;
                case "txtProjectName":
                    break;
                case "txtXInf":
                case "txtXSup":
                case "txtYInf":
                case "txtYSup":
                case "txtZInf":
                case "txtZSup":
                    NumberFormatInfo float_format = new NumberFormatInfo();
                    float_format.NumberDecimalSeparator = ".";
                    float_format.NumberGroupSeparator = string.Empty;
                    float_format.NumberGroupSizes = new int[] { 3 };
                    try
                    {
                        // The parsed value is discarded; the conversion only tests that the text
                        // parses.
                        float tempvar = Convert.ToSingle(target.Text, float_format);
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show(this, error.Message, error.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } 
                    break;
            }
        }
    }
}
