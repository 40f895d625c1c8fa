/*
 * Checks that the module starts on the lab expense form, and that clicking either header link
 * swaps the shown form and moves the bold highlight to the clicked link.
 */
using GenericCommandLink;
using StockManager.Functions.Forms;
using Xunit;

namespace StockManager.Tests
{
    public class SuiteTests : SuiteTest
    {
        [Fact]
        public void Module_opens_on_lab_expenses_and_header_links_switch_functions()
        {
            Open();
            CommandLink labo = Find<CommandLink>(Mainframe, "cmlExpenseLabo");
            CommandLink clinic = Find<CommandLink>(Mainframe, "fVatLieuTieuHao");
            Assert.IsType<ExpenseLaboForm>(Screen);
            Assert.True(labo.Font.Bold);
            Assert.False(clinic.Font.Bold);

            // Clicking the second link should replace the form and clear the first link's bold, so
            // only the active link is bold.
            Raise(clinic, "OnClick", System.EventArgs.Empty);
            Assert.IsType<MaterialManagerForm>(Screen);
            Assert.True(clinic.Font.Bold);
            Assert.False(labo.Font.Bold);

            // Clicking back shows that switching works in both directions, not only away from the
            // start form.
            Raise(labo, "OnClick", System.EventArgs.Empty);
            Assert.IsType<ExpenseLaboForm>(Screen);
            Assert.True(labo.Font.Bold);
        }
    }
}
