/*
 * Checks the materials screen and its restocking and usage detail dialogs. It reaches the screen
 * through the main window's command link, reads list rows as arrays of column texts and compares
 * stock quantities read back through Params. The detail dialogs are modal, so their checks and
 * updates run inside queued answers. Some tests reload the data file with one fragment replaced,
 * so that an entry points at a record that does not exist, and then expect the generic error
 * message for it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ISevicesLib;
using Entities;
using StockManager.Functions.Forms;
using Xunit;

namespace StockManager.Tests
{
    public class MaterialTests : SuiteTest
    {
        private void OpenMaterials()
        {
            // Open shows the expense screen; raising OnClick on the link switches the module to
            // materials.
            Open();
            Raise(Find<Control>(Mainframe, "fVatLieuTieuHao"), "OnClick", System.EventArgs.Empty);
        }

        /// <summary>
        /// Each row becomes the texts of its sub-items, in column order.
        /// </summary>
        private static string[][] Rows(Control parent)
        {
            return Find<ListView>(parent, "lv_Material").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        /// <summary>
        /// Queues an answer that reads the dialog's rows and closes it, then checks that the
        /// materials screen is still the one shown.
        /// </summary>
        private string[][] OpenDetail(string button)
        {
            string[][] rows = null;
            Answer(f => { rows = Rows(f); Click(f, "bt_Close"); });
            Click(button);
            Assert.IsType<MaterialManagerForm>(Screen);
            return rows;
        }

        /// <summary>Reloads the store from the data file with one text replaced.</summary>
        private static void LoadDataWith(string text, string replacement)
        {
            // The edited copy goes to a temporary file, so the data file itself stays as it was
            // for other tests.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, File.ReadAllText(Path.Combine(Folder, "ClinicData.xml")).Replace(text, replacement));
            ClinicStore.Load(path);
            File.Delete(path);
        }

        [Fact]
        public void Materials_list_is_reloaded_each_time_it_is_shown()
        {
            OpenMaterials();
            Assert.IsType<MaterialManagerForm>(Screen);
            Assert.Equal(7, Rows(Screen).Length);
            // Columns are name, unit, price, stock quantity and date.
            Assert.Contains(new[] { "Bông gòn", "Gói", "20,000", "200", "01-10-2026" }, Rows(Screen));

            MaterialsEntity cotton = Params.SelectAllMaterials().Single(m => m.Id == 5);
            cotton.CurentQuantity = 250;
            // The change is made through Business; switching away and back must show 250, so the
            // list is reloaded each time the screen appears.
            Business.UpdateMaterials(cotton);
            Raise(Find<Control>(Mainframe, "cmlExpenseLabo"), "OnClick", System.EventArgs.Empty);
            Raise(Find<Control>(Mainframe, "fVatLieuTieuHao"), "OnClick", System.EventArgs.Empty);
            Assert.Contains(Rows(Screen), r => r[0] == "Bông gòn" && r[3] == "250");
        }

        [Fact]
        public void Restocking_detail_lists_every_entry_and_closes_back_to_materials()
        {
            OpenMaterials();
            string[][] rows = OpenDetail("bt_AdditionalMaterial");
            Assert.Equal(new[] { "1", "Bông gòn", "100", "01-10-2026" }, rows[0]);
            // The first column numbers the entries 1 to 3.
            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r[0]));
        }

        [Fact]
        public void Restocking_update_raises_each_stock_by_its_row()
        {
            OpenMaterials();
            Answer(f =>
            {
                DetailAdditionalMaterialForm detail = (DetailAdditionalMaterialForm)f;
                Raise(Find<ListView>(f, "lv_Material"), "OnColumnClick", new ColumnClickEventArgs(0));
                detail.UpdateAdditionalMaterial();
                // The three entries add 100, 50 and 10 to the stocks of materials 5, 6 and 7 (200,
                // 80 and 12), giving 300, 130 and 22.
                Assert.Equal(new[] { 300, 130, 22 }, Params.SelectAllMaterials().Where(m => m.Id >= 5).Select(m => m.CurentQuantity));

                AdditionalMaterialEntity second = Business.SelectAllAdditionalMaterial().Single(a => a.Id == 3);
                // Entry 3 now targets material 5, so the second update adds 100 + 10 to it (410)
                // and 50 to material 6 (180), and leaves material 7 at 22.
                second.Material.Id = 5;
                Business.UpdateAdditionalMaterial(second);
                detail.LoadAdditionalMaterial();
                detail.UpdateAdditionalMaterial();
                Click(f, "bt_Close");
            });
            Click("bt_AdditionalMaterial");
            // Each update reports success once.
            Assert.Equal(new[] { "Bạn đã sửa số lượng thành công !", "Bạn đã sửa số lượng thành công !" }, Messages);
            Assert.Equal(new[] { 410, 180, 22 }, Params.SelectAllMaterials().Where(m => m.Id >= 5).Select(m => m.CurentQuantity));
            Assert.Contains(Rows(Screen), r => r[0] == "Bông gòn" && r[3] == "410");
        }

        [Fact]
        public void Restocking_update_reports_an_entry_it_cannot_save()
        {
            OpenMaterials();
            // The entry that adds 50 to material 6 now points at material 99.
            LoadDataWith("<Material><Id>6</Id></Material><Quantity>50</Quantity>", "<Material><Id>99</Id></Material><Quantity>50</Quantity>");
            AnswerMessage(DialogResult.OK);
            // The OK answers and the detail answer are queued in the order the test expects the
            // dialogs to appear.
            Answer(f => { ((DetailAdditionalMaterialForm)f).UpdateAdditionalMaterial(); Click(f, "bt_Close"); });
            AnswerMessage(DialogResult.OK);
            Click("bt_AdditionalMaterial");
            Assert.Equal(2, Messages.Count(m => m.StartsWith("Có lỗi không xác định: ")));
            // Only the first entry was applied: material 5 reaches 300, while 6 and 7 keep 80 and
            // 12, so the update stops at the entry it cannot save.
            Assert.Equal(new[] { 300, 80, 12 }, Params.SelectAllMaterials().Where(m => m.Id >= 5).Select(m => m.CurentQuantity));
        }

        [Fact]
        public void Usage_detail_skips_unused_rows_and_marks_acts_not_yet_done()
        {
            OpenMaterials();
            string[][] rows = OpenDetail("bt_UserMaterial");
            // The usage list shows no entry 3, and an act not yet done shows dashes in place of
            // its date.
            Assert.Equal(new[]
            {
                new[] { "1", "Bông gòn", "3", "03-11-2026" },
                new[] { "2", "Thuốc tê Lidocaine", "1", "--- ---" },
                new[] { "4", "Bông gòn", "2", "02-12-2026" },
            }, rows);

            // The examination act with id 2 is renumbered, so the usage entries that refer to it
            // no longer find it.
            LoadDataWith("<Examination_Act><Id>2</Id>", "<Examination_Act><Id>99</Id>");
            AnswerMessage(DialogResult.OK);
            Assert.Single(OpenDetail("bt_UserMaterial"));
            Assert.StartsWith("Có lỗi không xác định: ", Messages.Single());
        }
    }
}
