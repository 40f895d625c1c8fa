// Stands in for the suite's main window, which loads the plug-in modules, lists them and hosts the
// one the user opens. Sign-in is not rebuilt: the user is named on the command line.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BaseImplementModule.Commons.Module;
using Entities;

namespace ClinicSuite
{
    public class Mainframe : Form
    {
        private const string Title = "Phòng khám nha khoa";
        private readonly UserEntity user;
        private readonly MenuStrip menu = new MenuStrip();
        private AbstractModule openModule;

        public Mainframe(UserEntity user)
        {
            this.user = user;
            Text = Title;
            Width = 1024;
            Height = 768;
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        /// <summary>Loads every module class that the plug-in file holds and lists it in the menu bar.</summary>
        public void LoadModules(string path)
        {
            foreach (Type type in Assembly.LoadFrom(path).GetTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(AbstractModule))) continue;
                AbstractModule module = (AbstractModule)Activator.CreateInstance(type);
                module.Mainframe = this;
                module.InitModule();
                ToolStripMenuItem item = new ToolStripMenuItem(module.ModuleName, module.getModuleIcon(), delegate { OpenModule(module); });
                item.ToolTipText = module.Description;
                item.ShortcutKeys = (Keys)module.ShortCutKey;
                menu.Items.Add(item);
            }
        }

        public void OpenModule(AbstractModule module)
        {
            if (openModule == module) return;
            if (openModule != null) openModule.FormSpaceHolder.Visible = false;
            openModule = module;
            if (module.FormSpaceHolder.Parent == null)
            {
                module.FormSpaceHolder.Dock = DockStyle.Fill;
                Controls.Add(module.FormSpaceHolder);
                module.FormSpaceHolder.BringToFront();
                module.FormSpaceHolder.Init();
            }
            module.FormSpaceHolder.Visible = true;
            module.activeWithFunction(module.StartFunctionID);
        }

        public UserEntity getUser()
        {
            return user;
        }

        public void setCaptionWindow(string text)
        {
            Text = Title + " - " + text;
        }

        /// <summary>Usage: ClinicSuite.exe [user name]; without one the data file's first user signs in.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            ISevicesLib.ClinicStore.Load(Path.Combine(folder, "ClinicData.xml"));
            UserEntity user = ISevicesLib.ClinicStore.FindUser(args.Length > 0 ? args[0] : null);
            if (user == null)
            {
                Console.Error.WriteLine("Không có người dùng " + args[0]);
                return;
            }
            Application.EnableVisualStyles();
            Mainframe mainframe = new Mainframe(user);
            mainframe.LoadModules(Path.Combine(folder, "StockManager.dll"));
            Application.Run(mainframe);
        }
    }
}
