// Stands in for the suite's module framework, BaseImplementModule: the base classes that a plug-in
// module, its functions, its forms and its dialogs derive from.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BaseImplementModule.Commons.Forms;
using BaseImplementModule.Commons.Functions;
using ClinicSuite;

namespace BaseImplementModule.Commons.Functions
{
    /// <summary>One function of a module, shown as a link in its header.</summary>
    public abstract class AbsFunction
    {
        public abstract string Description { get; }
        public abstract string FunctionID { get; }
        public abstract string FunctionName { get; }
        public Module.AbstractModule Module { get; set; }
        public object Tag { get; set; }

        public abstract void start();

        protected internal virtual void Init()
        {
        }
    }
}

namespace BaseImplementModule.Commons.Forms
{
    /// <summary>A screen of a function, shown inside the module's FormSpaceHolder.</summary>
    public class BaseForm : UserControl
    {
        public string FunctionID { get; set; }
        public Module.AbstractModule Module { get; set; }
        public bool IsReadOnly { get; set; }

        public virtual void connectHandler()
        {
        }

        public virtual void LoadData()
        {
        }
    }

    /// <summary>A modal dialog of a function.</summary>
    public class BaseDialog : Form
    {
        public string FunctionID { get; set; }
        public Module.AbstractModule Module { get; set; }

        public virtual void connectHandler()
        {
        }

        public virtual void LoadData()
        {
        }
    }

    /// <summary>The module's area in the main window: a header of function links above the forms.</summary>
    public class BaseFormSpaceHolder : UserControl
    {
        protected Panel headerPanel_FunctionButton;

        public BaseFormSpaceHolder()
        {
            headerPanel_FunctionButton = new Panel();
            headerPanel_FunctionButton.Dock = DockStyle.Top;
            headerPanel_FunctionButton.Height = 42;
            headerPanel_FunctionButton.BackColor = SystemColors.ControlLight;
            Controls.Add(headerPanel_FunctionButton);
        }

        public Module.AbstractModule Module { get; set; }

        public virtual void Init()
        {
        }

        public virtual Control.ControlCollection FormContainer
        {
            get { return Controls; }
        }
    }
}

namespace BaseImplementModule.Commons.Module
{
    public abstract class AbstractModule
    {
        private readonly List<AbsFunction> functions = new List<AbsFunction>();
        private readonly Dictionary<Type, BaseForm> forms = new Dictionary<Type, BaseForm>();
        private BaseFormSpaceHolder formSpaceHolder;
        private AbsFunction activeFunction;

        public abstract string StartFunctionID { get; }
        public abstract string ModuleID { get; }
        public abstract string ModuleName { get; }
        public abstract string Description { get; }
        public abstract string FileHelp { get; }
        public abstract Shortcut ShortCutKey { get; }
        public abstract Image getModuleIcon();

        public event EventHandler OnActiveFunction;
        public event EventHandler OnUnActiveFunction;

        public Mainframe Mainframe { get; set; }

        public BaseFormSpaceHolder FormSpaceHolder
        {
            get { return formSpaceHolder; }
            set
            {
                formSpaceHolder = value;
                formSpaceHolder.Module = this;
            }
        }

        /// <summary>Registers one instance of every function that the module's assembly holds.</summary>
        protected internal virtual void InitModule()
        {
            foreach (Type type in GetType().Assembly.GetTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(AbsFunction))) continue;
                AbsFunction function = (AbsFunction)Activator.CreateInstance(type);
                function.Module = this;
                function.Init();
                functions.Add(function);
            }
        }

        public AbsFunction getFunctionWithId(string functionId)
        {
            return functions.Find(f => f.FunctionID == functionId);
        }

        public void activeWithFunction(string functionId)
        {
            AbsFunction function = getFunctionWithId(functionId);
            if (activeFunction != null && OnUnActiveFunction != null)
                OnUnActiveFunction(activeFunction, EventArgs.Empty);
            activeFunction = function;
            if (OnActiveFunction != null)
                OnActiveFunction(function, EventArgs.Empty);
            function.start();
        }

        /// <summary>
        /// Shows a dialog type modally, freshly made; shows a form type as the only form of the
        /// FormSpaceHolder, made once until CleanResource and reloaded on every Show.
        /// </summary>
        public void Show(Type formType)
        {
            if (typeof(BaseDialog).IsAssignableFrom(formType))
            {
                using (BaseDialog dialog = (BaseDialog)Activator.CreateInstance(formType))
                {
                    dialog.Module = this;
                    dialog.connectHandler();
                    dialog.LoadData();
                    dialog.ShowDialog(Mainframe);
                }
                return;
            }
            BaseForm form;
            if (!forms.TryGetValue(formType, out form))
            {
                form = (BaseForm)Activator.CreateInstance(formType);
                form.Module = this;
                form.IsReadOnly = Mainframe.getUser() != null && Mainframe.getUser().Group.IsReadOnly;
                form.Dock = DockStyle.Fill;
                form.connectHandler();
                forms.Add(formType, form);
                FormSpaceHolder.FormContainer.Add(form);
            }
            foreach (Control other in FormSpaceHolder.FormContainer)
                other.Visible = other == form;
            form.LoadData();
        }

        /// <summary>Disposes the module's forms, so that the next Show makes new ones.</summary>
        public void CleanResource()
        {
            foreach (BaseForm form in forms.Values)
                form.Dispose();
            forms.Clear();
        }
    }
}
