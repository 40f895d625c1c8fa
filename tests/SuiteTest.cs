// Opens the module as the suite does, on a fresh copy of the stand-in data, and answers the modal
// dialogs that a test expects, recording the text of every message box.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseImplementModule.Commons.Forms;
using ClinicSuite;
using Entities;
using ISevicesLib;
using ISevicesLib.Factories;
using SupportLibrary.Forms;

namespace StockManager.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so the answer queue
    /// and Messages start empty in every test.
    /// </summary>
    public abstract class SuiteTest : IDisposable
    {
        /// <summary>
        /// The data file and the module assembly are looked up next to the test assembly.
        /// </summary>
        protected static readonly string Folder = Path.GetDirectoryName(typeof(SuiteTest).Assembly.Location);
        /// <summary>
        /// First in, first out: each modal dialog takes the next answer.
        /// </summary>
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Idle fires again and again, so this list makes sure each dialog is handled only once.
        /// </summary>
        private readonly List<Form> answered = new List<Form>();
        protected readonly List<string> Messages = new List<string>();
        protected Mainframe Mainframe;

        /// <summary>
        /// The en-US culture makes numbers format with comma grouping, which the assertions expect.
        /// The Idle handler is attached before the menu click, so dialogs raised while opening are
        /// answered too.
        /// </summary>
        protected void Open(string userName = null)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            ClinicStore.Load(Path.Combine(Folder, "ClinicData.xml"));
            Mainframe = new Mainframe(ClinicStore.FindUser(userName));
            Mainframe.LoadModules(Path.Combine(Folder, "StockManager.dll"));
            Mainframe.Show();
            Application.Idle += AnswerDialog;
            Mainframe.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Vật liệu").PerformClick();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Application.Idle is static, so without this the handler would keep answering dialogs
            // in later tests.
            Application.Idle -= AnswerDialog;
            if (Mainframe != null) Mainframe.Dispose();
        }

        /// <summary>The next modal dialog gets this answer; one with none queued is closed.</summary>
        protected void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
        }

        protected void AnswerMessage(DialogResult result)
        {
            Answer(f => f.DialogResult = result);
        }

        private void AnswerDialog(object sender, EventArgs e)
        {
            // Copied to a list because closing a form changes OpenForms while it is being
            // enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || answered.Contains(form)) continue;
                answered.Add(form);
                // The message text is recorded before the answer runs, so it is kept even when the
                // answer closes the box.
                if (form is ExMessageBox) Messages.Add(Find<Label>(form, "lblMessage").Text);
                if (answers.Count > 0) answers.Dequeue()(form);
                else form.Close();
            }
        }

        /// <summary>The form that the module shows now in its space.</summary>
        protected BaseForm Screen
        {
            // Throws unless exactly one BaseForm in the holder panel is visible.
            get { return Mainframe.Controls.Find("panel_FormHolder", true)[0].Controls.OfType<BaseForm>().Single(f => f.Visible); }
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws when the name is missing or used more than
            // once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected T Find<T>(string name) where T : Control
        {
            return Find<T>(Screen, name);
        }

        protected static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            Application.DoEvents();
        }

        protected void Click(string name)
        {
            Click(Screen, name);
        }

        /// <summary>Raises a protected event method, as a mouse or key would.</summary>
        protected static void Raise(Control control, string method, EventArgs e)
        {
            // Looks up the non-public instance method whose single parameter has the runtime type
            // of e, such as OnKeyUp taking KeyEventArgs, and invokes it.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        protected static void Choose(ComboBox combo, string text)
        {
            // FindStringExact returns -1 when no item has that text, and a SelectedIndex of -1
            // clears the selection.
            combo.SelectedIndex = combo.FindStringExact(text);
        }

        protected static IParamServices Params
        {
            // A services object is fetched from the factory on every access.
            get { return AbstractServiceFactory.getServiceFactory().CreateParamServices(); }
        }

        protected static IBusinessServices Business
        {
            get { return AbstractServiceFactory.getServiceFactory().CreateBusinessServices(); }
        }
    }
}
