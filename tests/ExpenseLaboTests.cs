/*
 * Drives the expense screen of the stock module through its named controls, as a user would, and
 * checks what the list and editors show against what the parameter services store. Each test first
 * calls Open, which loads the data file and switches the module to this screen. The private
 * helpers then read the list view, whose rows carry ExpenseLaboEntity objects in Tag, select rows
 * and type into controls. Answers for modal dialogs are queued before the click that opens them.
 * Stored reads entries back through Params, so assertions can compare the screen with the store;
 * the expected ids, codes and amounts come from that data file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Entities;
using GenericCommandLink;
using StockManager.Functions.Forms;
using StockManager.Functions.Forms.DialogSearchs;
using Xunit;

namespace StockManager.Tests
{
    public class ExpenseLaboTests : SuiteTest
    {
        /// <summary>
        /// Looked up again on every access through the current Screen, so it keeps working after
        /// the module replaces the screen with a new instance.
        /// </summary>
        private ListView List
        {
            get { return Find<ListView>("lv_ExpenseLabo"); }
        }

        /// <summary>
        /// Sorted, so assertions do not depend on the order the list shows its rows in.
        /// </summary>
        private int[] Ids()
        {
            return List.Items.Cast<ListViewItem>().Select(i => ((ExpenseLaboEntity)i.Tag).Id).OrderBy(id => id).ToArray();
        }

        /// <summary>
        /// Single throws when no row, or more than one row, carries the id.
        /// </summary>
        private ListViewItem Row(int id)
        {
            return List.Items.Cast<ListViewItem>().Single(i => ((ExpenseLaboEntity)i.Tag).Id == id);
        }

        /// <summary>
        /// Fails unless exactly one row is selected.
        /// </summary>
        private int SelectedId
        {
            get { return ((ExpenseLaboEntity)List.SelectedItems.Cast<ListViewItem>().Single().Tag).Id; }
        }

        /// <summary>
        /// DoEvents lets the selection handlers run, so the editors show the row before the test
        /// reads them.
        /// </summary>
        private void Select(int id)
        {
            Row(id).Selected = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Returns null once the entry is gone, which the delete test relies on.
        /// </summary>
        private ExpenseLaboEntity Stored(int id)
        {
            return Params.SelectAllExpenseLaboEntity().SingleOrDefault(e => e.Id == id);
        }

        private string Text(string name)
        {
            return Find<Control>(name).Text;
        }

        /// <summary>
        /// Setting Text raises TextChanged, and DoEvents then lets any queued work run, such as the
        /// quantity check that clears a typed 0.
        /// </summary>
        private void Type(string name, string text)
        {
            Find<Control>(name).Text = text;
            Application.DoEvents();
        }

        /// <summary>
        /// The answer is queued before the click because the search dialog is modal and blocks the
        /// click; the Idle handler in SuiteTest fills it, searches and takes the first patient
        /// found.
        /// </summary>
        private void PickPatient(string name)
        {
            Answer(f =>
            {
                Find<TextBox>(f, "txtFullName").Text = name;
                Click(f, "bt_Search");
                Find<ListView>(f, "lv_Patient").Items[0].Selected = true;
                Click(f, "bt_OK");
            });
            Click("bt_PatientSearch");
        }

        [Fact]
        public void Open_lists_every_expense_with_totals_and_shows_the_selected_one()
        {
            Open();
            Assert.Equal(new[] { 1, 2, 3, 5 }, Ids());
            // The first row shown is entry 2 (code M002, as the edit test confirms), so the list
            // is not in id order and the opening selection is that first row.
            Assert.Same(List.Items[0], List.SelectedItems[0]);
            Assert.Equal("M002", Text("txtMaMau"));
            // Column order is material, supplier, date, unit price, quantity, total; the total is
            // 4,000,000 × 3 = 12,000,000, grouped with commas under the en-US culture set by Open.
            Assert.Equal(new[] { "Răng sứ Zirconia", "Labo Minh Khai", "01-12-2026", "4,000,000", "3", "12,000,000" },
                Row(3).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Contains("Tài khoản: Nguyễn Thị Hoa(Quản trị)", Mainframe.Text);
            // No message box was shown while opening.
            Assert.Empty(Messages);

            Select(3);
            Assert.Equal("M003", Text("txtMaMau"));
            Assert.Equal("Lê Hoàng Cường", Text("bntViewPatient"));
            Assert.Equal("Labo Minh Khai", Text("cboSupplier"));
            Assert.Equal("Răng sứ Zirconia", Text("cboMaterialLabo"));
        }

        [Fact]
        public void Add_stores_the_new_entry_under_the_next_id_and_selects_it()
        {
            Open();
            Click("bt_Add");
            Type("txtMaMau", "M010");
            PickPatient("bình");
            Assert.Equal("Trần Thị Bình", Text("bntViewPatient"));
            Choose(Find<ComboBox>("cboSupplier"), "Labo Sài Gòn");
            // Choosing a supplier restricts the material combo to that supplier's materials.
            Assert.Equal(new[] { "Hàm tháo lắp nhựa", "Mão kim loại" }, Find<ComboBox>("cboMaterialLabo").Items.Cast<MaterialsEntity>().Select(m => m.MaterialsName));
            Choose(Find<ComboBox>("cboMaterialLabo"), "Mão kim loại");
            // Price and unit are filled from the chosen material; the total is then 800000 × 2 =
            // 1,600,000.
            Assert.Equal("800000", Text("txtPrice"));
            Assert.Equal("Cái", Text("txtUnit"));
            Type("txtQuantity", "2");
            Assert.Equal("1,600,000", Text("txtMoneyPayment"));
            Click("bt_Save");

            Assert.Empty(Messages);
            // The new entry gets id 6, one above the highest existing id 5.
            ExpenseLaboEntity stored = Stored(6);
            Assert.Equal("M010", stored.Expense_Labo_Code);
            Assert.Equal(2, stored.PatientEntity.Id);
            Assert.Equal(4, stored.MaterialEntity.Id);
            Assert.Equal(1600000m, stored.Amount);
            Assert.Equal(new[] { 1, 2, 3, 5, 6 }, Ids());
            Assert.Equal(6, SelectedId);
        }

        [Fact]
        public void Edit_stores_the_changes_and_cancel_shows_the_stored_entry_again()
        {
            Open();
            Select(2);
            Click("bt_Modify");
            Type("txtDescription", "Làm lại");
            Type("txtQuantity", "3");
            Click("bt_Save");
            Assert.Equal("Làm lại", Stored(2).Description);
            // Quantity 3 gives 6,000,000, so entry 2's unit price is 2,000,000.
            Assert.Equal(6000000m, Stored(2).Amount);
            Assert.Equal("6,000,000", Row(2).SubItems[5].Text);
            Assert.Equal(2, SelectedId);

            Click("bt_Modify");
            Type("txtMaMau", "X");
            Type("txtQuantity", "9");
            // Cancel discards the typed code and quantity and shows the stored values again,
            // including the quantity 3 saved just before.
            Click("bt_Cancel");
            Assert.True(Find<Button>("bt_Add").Visible);
            Assert.Equal("M002", Text("txtMaMau"));
            Assert.Equal("3", Text("txtQuantity"));
            Assert.Equal("M002", Stored(2).Expense_Labo_Code);

            Click("bt_Modify");
            Type("txtQuantity", "9");
            // A non-numeric price makes the save fail with the generic error message; reselecting
            // the row shows quantity 3, so the 9 was not stored.
            Type("txtPrice", "abc");
            Click("bt_Save");
            Assert.StartsWith("Có lỗi không xác định: ", Messages.Single());
            Select(1);
            Select(2);
            Assert.Equal("3", Text("txtQuantity"));
        }

        [Fact]
        public void Delete_asks_first_and_then_selects_the_nearest_lower_id()
        {
            Open();
            Select(5);
            // The queued No answers the confirmation, so the entry must still exist.
            AnswerMessage(DialogResult.No);
            Click("bt_Delete");
            Assert.NotNull(Stored(5));
            Assert.Equal(new[] { 1, 2, 3, 5 }, Ids());

            AnswerMessage(DialogResult.Yes);
            Click("bt_Delete");
            Assert.Null(Stored(5));
            Assert.Equal(new[] { 1, 2, 3 }, Ids());
            // With entry 5 gone, the selection moves to 3, the nearest remaining lower id.
            Assert.Equal(3, SelectedId);
        }

        [Fact]
        public void Save_checks_each_field_and_keeps_edit_mode()
        {
            Open();
            Click("bt_Add");
            // Each failed save must show exactly one message and leave Save visible, meaning the
            // screen stays in edit mode.
            Action<string, string> saveFails = (field, message) =>
            {
                Messages.Clear();
                Click("bt_Save");
                Assert.Equal(new[] { message }, Messages);
                Assert.True(Find<Button>("bt_Save").Visible, field);
            };
            Type("txtMaMau", "");
            saveFails("code", "Mã mẫu không được để trống.!");
            Type("txtMaMau", "M020");
            saveFails("patient", "Bạn phải chọn bệnh nhân.!");
            PickPatient("An");
            Type("txtQuantity", "");
            saveFails("quantity", "Số lượng vật liệu không được để trống.!");
            Type("txtQuantity", "1");
            Type("txtPrice", "");
            saveFails("price", "Giá vật liệu không được để trống.!");
            Type("txtPrice", "100");
            // With every other field valid, a code already used by a shown entry is refused.
            Type("txtMaMau", "M002");
            saveFails("shown code", "Mã mẫu không được phép trùng nhau !");

            Messages.Clear();
            // A zero quantity is refused as soon as it is typed, without a Save, and the field is
            // emptied.
            Type("txtQuantity", "0");
            Assert.Equal(new[] { "Số lượng nhập phải khác 0 !" }, Messages);
            Assert.Equal("", Text("txtQuantity"));

            Type("txtMaMau", "M020");
            Choose(Find<ComboBox>("cboSupplier"), "Labo Hoàng Gia");
            // This supplier has no linked materials, so the material combo is empty and the save
            // below is refused.
            Assert.Empty(Find<ComboBox>("cboMaterialLabo").Items);
            Type("txtQuantity", "1");
            Type("txtPrice", "500");
            saveFails("material", "Bạn phải thêm vật liệu,chọn nhà cung cấp vật liệu Labo, trong danh mục tham số 'Nhà cung cấp'.!");
            // None of the refused saves stored anything.
            Assert.Equal(4, Params.SelectAllExpenseLaboEntity().Count);
        }

        [Fact]
        public void Save_without_a_supplier_is_refused_and_the_screen_opens_again()
        {
            Open();
            Click("bt_Add");
            Type("txtMaMau", "M020");
            PickPatient("An");
            Click("bt_Save");
            // No supplier was chosen, so the save is refused.
            Assert.Equal(new[] { "Nhà cung cấp của phiếu chi không có trong dữ liệu." }, Messages);
            Assert.Equal(4, Params.SelectAllExpenseLaboEntity().Count);

            // Switching to the materials screen and back reopens this screen, which must still
            // list the four entries.
            Raise(Find<CommandLink>(Mainframe, "fVatLieuTieuHao"), "OnClick", EventArgs.Empty);
            Raise(Find<CommandLink>(Mainframe, "cmlExpenseLabo"), "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { 1, 2, 3, 5 }, Ids());
        }

        [Fact]
        public void Saving_the_entry_shown_on_opening_keeps_its_expense_date()
        {
            Open();
            Click("bt_Modify");
            Click("bt_Save");
            // Saving entry 2 unchanged must keep its stored expense date; only the date part is
            // compared.
            Assert.Equal(new DateTime(2026, 11, 15), Stored(2).Expense_Date.Date);
        }

        [Fact]
        public void Search_combines_supplier_material_dates_code_and_patient()
        {
            Open();
            ComboBox supplier = Find<ComboBox>("cboLaboSearch"), material = Find<ComboBox>("cboMaterialLaboSearch");
            Func<int[]> search = () => { Click("bt_Search"); return Ids(); };
            Choose(supplier, "Labo Minh Khai");
            Assert.Equal(new[] { 1, 3 }, search());
            Choose(material, "Răng sứ Zirconia");
            Assert.Equal(new[] { 3 }, search());
            Choose(supplier, "");
            // Clearing the supplier while the material is still set keeps the material filter
            // alone.
            Assert.Equal(new[] { 3 }, search());
            Choose(material, "");
            Assert.Equal(new[] { 1, 2, 3, 5 }, search());

            Find<CheckBox>("chkDate").Checked = true;
            Find<ExControls.ExDateTimePicker>("dtFromDate").Value = new DateTime(2026, 11, 15);
            Find<ExControls.ExDateTimePicker>("dtToDate").Value = new DateTime(2026, 12, 1);
            // The date range includes both of its ends, which matches entries 2 and 3.
            Assert.Equal(new[] { 2, 3 }, search());
            Find<CheckBox>("chkDate").Checked = false;

            Type("txtMaMauSearch", "m003");
            // Code matching ignores case, since "m003" finds M003.
            Assert.Equal(new[] { 3 }, search());
            Type("txtMaMauSearch", "");
            Type("txtMaBenhNhanSearch", "1");
            Assert.Equal(new[] { 1, 5 }, search());
            Type("txtMaBenhNhanSearch", "");
            Type("txtHoTenBenhNhanSearch", "bình");
            Assert.Equal(new[] { 2 }, search());
        }

        [Fact]
        public void Patient_button_shows_the_patient_or_says_there_is_none()
        {
            Open();
            Form shown = null;
            string name = null;
            // The answer records the dialog and the patient name it shows, then closes it.
            Answer(f => { shown = f; name = Find<TextBox>(f, "txtFullName").Text; f.Close(); });
            Click("bntViewPatient");
            Assert.IsType<DetailPatientForm>(shown);
            Assert.Equal("Trần Thị Bình", name);

            Click("bt_Add");
            Click("bntViewPatient");
            // After Add no patient is chosen yet, so a message appears instead of a dialog.
            Assert.Equal(new[] { "Bạn phải chọn bệnh nhân để xem chi tiết !" }, Messages);
        }

        [Fact]
        public void Supplier_setup_links_a_material_and_the_screen_comes_back_able_to_save()
        {
            Open();
            BaseImplementModule.Commons.Forms.BaseForm before = Screen;
            Click("bt_Add");
            int links = 0;
            Answer(f =>
            {
                Choose(Find<ComboBox>(f, "cboSupplier"), "Labo Hoàng Gia");
                Choose(Find<ComboBox>(f, "cboMaterial"), "Composite");
                // Adding the same material twice leaves one link and shows a duplicate message.
                Click(f, "bt_Add");
                Click(f, "bt_Add");
                links = Find<ListView>(f, "lv_Material").Items.Count;
                Click(f, "bt_Close");
            });
            Click("bntNhaCungCap");
            Assert.Equal(1, links);
            Assert.Equal(new[] { "Nhà cung cấp này đã có vật liệu Composite." }, Messages);
            // Closing the supplier dialog brings back a new screen instance, in view mode with Add
            // visible.
            Assert.NotSame(before, Screen);
            Assert.True(Find<Button>("bt_Add").Visible);

            Messages.Clear();
            Click("bt_Add");
            Type("txtMaMau", "M030");
            PickPatient("Dung");
            Choose(Find<ComboBox>("cboSupplier"), "Labo Hoàng Gia");
            // The supplier's only linked material is preselected, so its price appears without
            // choosing it.
            Assert.Equal("350000", Text("txtPrice"));
            Click("bt_Save");
            Assert.Empty(Messages);
            Assert.Equal(7, Stored(6).MaterialEntity.Id);
            Assert.Equal(6, SelectedId);
        }

        [Fact]
        public void Read_only_user_cannot_change_anything()
        {
            // This user has read-only rights, so all five editing buttons are disabled.
            Open("xem");
            foreach (string button in new[] { "bt_Add", "bt_Modify", "bt_Delete", "bt_Save", "bt_Cancel" })
                Assert.False(Find<Button>(button).Enabled, button);
        }

        [Fact]
        public void Total_follows_the_price_as_typed()
        {
            Open();
            Select(1);
            Click("bt_Modify");
            TextBox price = Find<TextBox>("txtPrice");
            price.Text = "1000";
            // Raising key-up stands in for typing; entry 1's quantity is 2, so a price of 1000
            // gives 2,000.
            Raise(price, "OnKeyUp", new KeyEventArgs(Keys.D0));
            Assert.Equal("2,000", Text("txtMoneyPayment"));
        }

        [Fact]
        public void Change_by_another_user_is_shown_with_its_new_values()
        {
            Open();
            ExpenseLaboEntity changed = Stored(1);
            changed.Quantity = 7;
            // The store is changed without touching the screen, and the row must show the new
            // quantity.
            Params.UpdateExpenseLabo(changed);
            Assert.Equal("7", Row(1).SubItems[4].Text);
        }
    }
}
