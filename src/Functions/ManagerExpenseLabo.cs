/*
 * Defines a function entry with a fixed ID and matching description and name texts; starting it
 * passes the ExpenseLaboForm type to Module.Show, and its setup hook does nothing.
 */
using BaseImplementModule.Commons.Functions;
namespace StockManager.Functions
{
    public class ManagerExpenseLabo:AbsFunction
    {
        public override string Description
        {
            get { return "Chi vật liệu Labo."; }
        }

        public override string FunctionID
        {
            get { return "MD_09_02"; }
        }

        public override string FunctionName
        {
            get { return "Chi vật liệu Labo."; }
        }

        public override void start()
        {
            // Passes the form's type, not an instance.
            Module.Show(typeof(StockManager.Functions.Forms.ExpenseLaboForm));
        }

        /// <summary>
        /// Left empty, so this function adds no setup of its own.
        /// </summary>
        protected override void Init()
        {

        }
    }
}
