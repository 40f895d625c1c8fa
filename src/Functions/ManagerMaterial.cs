/*
 * Registers a material-management function with the module framework through AbsFunction
 * overrides: an ID, a display name and a description, and a start action that opens
 * MaterialManagerForm.
 */
using BaseImplementModule.Commons.Functions;
using StockManager.Functions.Forms;

namespace StockManager.Functions
{
    public class ManagerMaterial : AbsFunction
    {
        public override string Description
        {
            get { return "Quản lý vật liệu phòng khám"; }
        }

        public override string FunctionID
        {
            get { return "MD_09_01"; }
        }

        public override string FunctionName
        {
            get { return "Quản lý vật liệu phòng khám"; }
        }

        public override void start()
        {
            // Passes the form type rather than an instance, leaving creation and display of the
            // form to Module.Show.
            Module.Show(typeof(MaterialManagerForm));
        }
    }
}
