/*
 * Describes this module to the host by overriding AbstractModule members: its ID, name,
 * description, icon, help file, Ctrl+E shortcut and the function it opens first.
 */
using BaseImplementModule.Commons.Module;
using System.Windows.Forms;
using BaseImplementModule;
using BaseImplementModule.Commons.Forms;


namespace StockManager
{
    public class StockManagerModule : AbstractModule
    {       
        public override string StartFunctionID
        {
            // Uses the same MD_09 prefix as ModuleID, as function IDs such as MD_09_01 in this
            // module do.
            get { return "MD_09_02"; }
        }
       

        protected override void InitModule()
        {
            base.InitModule();
            // Set after base.InitModule returns, so any holder the base call assigned is replaced
            // by this new one.
            this.FormSpaceHolder = new FormSpaceHolder();
        }

        public override string ModuleID
        {
            get { return "MD_09"; }
        }

        

        public override System.Drawing.Image getModuleIcon()
        {
            return Properties.Resources.md_login_logo_on;
        }
       
        public override string ModuleName
        {
            get { return "Vật liệu"; }
        }

        public override string Description
        {
            get { return "Quản lý vật liệu"; }
        }

        public override string FileHelp
        {
            get { return @"hepl.html"; }
        }
        public override Shortcut ShortCutKey
        {
            get
            {
                return Shortcut.CtrlE;
            }
        }

        
    }
}
