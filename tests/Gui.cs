using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiAr.Tests
{
    /// <summary>
    /// Runs window code on its own STA thread and answers the modal dialogs and message boxes it
    /// opens, as a user would.
    /// </summary>
    internal static class Gui
    {
        /// <summary>
        /// Nesting of Modal calls: only the innermost answers the dialogs.
        /// </summary>
        private static int depth;

        /// <summary>
        /// Runs body on a new STA thread and rethrows what it throws.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(3))) throw new TimeoutException("GUI test did not finish");
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Runs action. Each modal dialog that opens meanwhile is handed to the next answer in turn;
        /// a message box is closed with the reply given (OK by default). Returns the message boxes' texts.
        /// </summary>
        public static List<string> Modal(Action action, DialogResult reply = DialogResult.OK, params Action<Form>[] answers)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            int next = 0;
            int level = ++depth;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                if (level != depth) return;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !seen.Add(form)) continue;
                    if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        form.DialogResult = reply;
                    }
                    else if (next < answers.Length)
                        answers[next++](form);
                    else
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); depth--; }
            return texts;
        }

        /// <summary>
        /// Starts the program through Program.Main, with a models folder of its own holding the
        /// sample model, and runs scenario on the main window once it is up. The window is then
        /// closed (a save prompt answered No) and Main returns. Returns the texts of the message
        /// boxes that no inner Modal call answered.
        /// </summary>
        public static List<string> RunProgram(Action<FrmMain> scenario)
        {
            string home = Path.Combine(Path.GetTempPath(), "liar-tests-" + Guid.NewGuid().ToString("N"));
            string models = Path.Combine(home, "NORLEFEN", Program.SW_NAME, "Models");
            Directory.CreateDirectory(models);
            File.Copy(Path.Combine("Models", "SampleArray.mdl"), Path.Combine(models, "SampleArray.mdl"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            List<string> texts = null;
            Run(() =>
            {
                Exception error = null;
                // A worker waits until the main window is shown and the splash screen has faded
                // out, then posts the scenario to the main window's thread.
                Thread starter = new Thread(() =>
                {
                    FrmMain main;
                    while ((main = Program.mainform) == null || !main.IsHandleCreated || FrmSplash.SplashForm != null)
                        Thread.Sleep(100);
                    Thread.Sleep(1000);
                    main.BeginInvoke(new MethodInvoker(() =>
                    {
                        try { scenario(main); }
                        catch (Exception ex) { error = ex; }
                        Modal(() => main.Close(), DialogResult.No);
                    }));
                });
                starter.IsBackground = true;
                starter.Start();
                texts = Modal(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null), DialogResult.No);
                Program.mainform = null;
                if (error != null) throw new Exception(error.Message, error);
            });
            return texts;
        }

        /// <summary>
        /// File > New in the running program: the New project dialog with its defaults, the
        /// sample model, the given folder, Ok.
        /// </summary>
        public static void NewProject(FrmMain main, string folder)
        {
            Modal(() => Invoke(main, "itm_Main_File_New_Click", null, EventArgs.Empty), DialogResult.OK, form =>
            {
                Field<TextBox>(form, "txtLocation").Text = folder.EndsWith("/") ? folder : folder + "/";
                Field<Button>(form, "btnOk").PerformClick();
            });
        }

        /// <summary>
        /// Calls a private handler of a form or control, such as a button's Click handler.
        /// </summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            MethodInfo mi = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// Reads a private field of a form or control, such as one of its controls.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }
    }
}
