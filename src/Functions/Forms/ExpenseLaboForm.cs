/*
 * A WinForms screen for recording laboratory material expenses: it lists entries fetched through
 * the ParamServices factory, shows the selected one in an edit panel, and inserts, updates or
 * deletes entries through the same service. The parameterless LoadExpenseLabo caches the full list
 * in _list_ExpenseLabo, and LoadExpenseLabo(int) draws that cache into lv_ExpenseLabo. Searches
 * draw their query result directly through ViewForSearch instead. Each row's Tag holds its entity,
 * and selecting a row refills the edit panel through LoadExpenseLaboInfor. Save and delete do not
 * redraw the list themselves; the Monitor change handlers subscribed in connectHandler refetch and
 * reselect. EnableControls switches between browsing and editing, and whether a row is selected
 * decides if Save updates or inserts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using AppcationExceptions;
using Translator;
using Monitors.Events;
using Entities;
using Monitors.Handlers;
using Monitors;
using Communication;
using SupportLibrary.Forms;
using BaseImplementModule.Commons.Forms;
using ExControls;

namespace StockManager.Functions.Forms
{
    /// <summary>
    /// Holds both the search bar and the edit panel; Module, IsReadOnly and FunctionID are not
    /// declared here and come from BaseForm.
    /// </summary>
    public class ExpenseLaboForm : BaseForm
    {
        /// <summary>
        /// Cache of every entry from the last full fetch. LoadExpenseLabo(int) and the delete
        /// handler read it; search results never replace it, so any Monitor event brings the
        /// unfiltered list back.
        /// </summary>
        private IList<ExpenseLaboEntity> _list_ExpenseLabo = new List<ExpenseLaboEntity>();
        /// <summary>
        /// Result of the latest search query, handed to ViewForSearch. Some search paths leave it
        /// untouched, which redraws the result of an earlier search.
        /// </summary>
        private IList<ExpenseLaboEntity> listExpense = new List<ExpenseLaboEntity>();
        /// <summary>
        /// Patient attached to the entry in the edit panel. It is set from the selected row or from
        /// the patient search dialog, and a nonzero Id is required before saving or opening patient
        /// details.
        /// </summary>
        public PatientEntity patientPublic = new PatientEntity();
        private ExDateTimePicker dtExpenseLabo;
        private GroupBox groupBox2;
        private TextBoxEditorControl.TextBoxEditor txtMoneyPayment;
        private TextBox txtExpenseLaboId;
        private Label label3;
        private Label label4;
        private Label label9;
        private TextBox txtDescription;
        private Label label2;
        private Label label8;
        private ColumnHeader txtNgayChi;
        private Label label6;
        private GroupBox grbSave;
        private Button bt_Cancel;
        private Button bt_Modify;
        private Button bt_Save;
        private Button bt_Add;
        private Button bt_Delete;
        private Button bt_Search;
        private ColumnHeader txtTenLabo;
        private ExDateTimePicker dtFromDate;
        private CheckBox chkDate;
        private Label label13;
        private ExDateTimePicker dtToDate;
        private GroupBox gbCheckDate;
        private GroupBox groupBox1;
        private ColumnHeader txtTenKhoanChi;
        /// <summary>
        /// Each row carries its ExpenseLaboEntity in Tag, which edit, delete and the duplicate-code
        /// check read back.
        /// </summary>
        private ListViewSorter.ExListViewSorter lv_ExpenseLabo;
        private TextBoxEditorControl.TextBoxEditor txtPrice;
        private System.Windows.Forms.Label label10;
        private WindowsControlLibrary1.ControlNumberEdit txtQuantity;
        private TextBox txtUnit;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label14;
        private ComboBox cboSupplier;
        private ComboBox cboMaterialLabo;
        private ColumnHeader txtDonGia;
        private ColumnHeader txtSoLuong;
        private ColumnHeader txtThanhTien;
        private ComboBox cboMaterialLaboSearch;
        private Label label1;
        private ComboBox cboLaboSearch;
        private Label label5;
        private ExDateTimePicker dtDateReceive;
        private Label label15;
        private ExDateTimePicker dtDateSend;
        private Label label11;
        private Label label16;
        private TextBox txtMaMau;
        private Button bntViewPatient;
        private Button bt_PatientSearch;
        private TextBox txtMaMauSearch;
        private Label label17;
        private CtrlLib.NumEdit txtMaBenhNhanSearch;
        private TextBox txtHoTenBenhNhanSearch;
        private Label label18;
        private Label label19;
        private Button bntNhaCungCap;
        private System.ComponentModel.IContainer components = null;

        public ExpenseLaboForm()
        {
            // Controls must exist before anything touches them, so InitializeComponent runs first.
            InitializeComponent();
            // The same ID is passed to activeWithFunction when returning from the supplier screen.
            this.FunctionID = "MD_09_02";
        }

        public override void connectHandler()
        {
            // Only the first column, the material name, is registered as sortable with the sorter
            // list view.
            this.lv_ExpenseLabo.setColumnStyle(0, ListViewSorter.HeaderStyles.sortable);

            // The three handlers below refresh the list after any insert, update or delete
            // reported through Monitor, including the ones this form triggers on Save and Delete.
            Monitor.OnInsertExpenseLabo += new ChangeEntityEventHandler(Monitor_OnInsertExpenseLabo);
            Monitor.OnUpdateExpenseLabo += new ChangeEntityEventHandler(Monitor_OnUpdateExpenseLabo);
            Monitor.OnDeleteExpenseLabo += new ChangeEntityEventHandler(Monitor_OnDeleteExpenseLabo);
        }

        private void Monitor_OnInsertExpenseLabo(DataChangedEvent e)
        {
            // The refetch must come first so the rebuild that follows draws the new entry from the
            // refreshed cache and can select it by Id.
            this.LoadExpenseLabo();
            ExpenseLaboEntity _expenseLaboEntity = e.Entity as ExpenseLaboEntity;
            this.LoadExpenseLabo(_expenseLaboEntity.Id);
        }

        /// <summary>
        /// Refetches all entries from the service, then rebuilds the list and reselects the
        /// updated Id.
        /// </summary>
        private void Monitor_OnUpdateExpenseLabo(DataChangedEvent e)
        {
            this.LoadExpenseLabo();
            ExpenseLaboEntity _expenseLaboEntity = e.Entity as ExpenseLaboEntity;
            this.LoadExpenseLabo(_expenseLaboEntity.Id);
        }

        private void Monitor_OnDeleteExpenseLabo(DataChangedEvent e)
        {
            try
            {
                // Refetch so the deleted entry is gone from the cache before choosing which row to
                // select.
                LoadExpenseLabo();
                ExpenseLaboEntity expenseLaboEntity = e.Entity as ExpenseLaboEntity;
                // i starts as the gap between the deleted Id and the first cached Id, and j starts
                // as that first Id, which is the fallback choice.
                int i = expenseLaboEntity.Id - this._list_ExpenseLabo[0].Id;
                int j = this._list_ExpenseLabo[0].Id;
                // The loop keeps the nearest smaller Id that appears before the first entry whose
                // Id is not smaller. With cached Ids 3, 5, 9 and deleted Id 7, it starts with i=4
                // and j=3. Id 5 gives a gap of 2, so j becomes 5, and Id 9 stops the loop. Row 5
                // is selected.
                for (int index = 0; index < this._list_ExpenseLabo.Count; index++)
                {
                    if (this._list_ExpenseLabo[index].Id >= expenseLaboEntity.Id)
                        break;
                    if ((expenseLaboEntity.Id - this._list_ExpenseLabo[index].Id) < i)
                    {
                        i = expenseLaboEntity.Id - this._list_ExpenseLabo[index].Id;
                        j = this._list_ExpenseLabo[index].Id;
                    }
                }
                // If the cache is empty, indexing its first entry above throws and the empty catch
                // leaves the list view cleared by the refetch.
                this.LoadExpenseLabo(j);
            }
            catch
            {
            }
        }

        #region AbstractForm
        /// <summary>
        /// Order matters: the supplier combos are bound first, then the cache is fetched and drawn,
        /// the panel is filled from the selected row, and editing is switched off.
        /// </summary>
        public override void LoadData()
        {
            this.LoadSupplierLabo();
            LoadSupplierLaboForSearch();
            this.LoadExpenseLabo();
            // When no row has Id 0, the fallback in LoadExpenseLabo(int) selects the first row.
            this.LoadExpenseLabo(0);
            this.LoadExpenseLaboInfor();
            this.EnableControls(false);

            // A read-only user keeps browsing and searching, but all five edit buttons are
            // disabled.
            if (this.IsReadOnly == true)
            {
                this.bt_Add.Enabled = false;
                this.bt_Delete.Enabled = false;
                this.bt_Modify.Enabled = false;
                this.bt_Cancel.Enabled = false;
                this.bt_Save.Enabled = false;
            }
            // Recomputes the total from the quantity and price just loaded into the panel.
            this.CalculateByMoney();
            dtFromDate.Value = DateTime.Now;
            dtToDate.Value = DateTime.Now;

            // When a user is logged in, the form's own caption is cleared and the main window
            // caption shows the employee name and group instead.
            if (this.Module.Mainframe.getUser() != null)
            {
                this.Text = "";
                this.Module.Mainframe.setCaptionWindow("Tài khoản: " + this.Module.Mainframe.getUser().Employee.FullName + "(" + this.Module.Mainframe.getUser().Group.GroupName + ")");
            }
        }

        #endregion

        #region IProductModule Members

        /// <summary>
        /// Fills the edit panel from the selected row, or from the first row when none is selected.
        /// It clears the panel when the list is empty.
        /// </summary>
        public void LoadExpenseLaboInfor()
        {
            ExpenseLaboEntity expenseLaboEntity = null;
            if (lv_ExpenseLabo.Items.Count > 0)
            {
                if (lv_ExpenseLabo.SelectedItems.Count > 0)
                {
                    try
                    {
                        // A row whose Tag is not an ExpenseLaboEntity makes the cast throw; the
                        // catch leaves the entity null.
                        expenseLaboEntity = (ExpenseLaboEntity)lv_ExpenseLabo.SelectedItems[0].Tag;

                    }
                    catch
                    {
                    }
                }
                else
                    try
                    {
                        expenseLaboEntity = (ExpenseLaboEntity)lv_ExpenseLabo.Items[0].Tag;
                    }
                    catch
                    {
                    }
                // Setting Text on these combos selects the matching item and can fire their
                // handlers. The supplier handler may rebind the material list, and the material
                // handler writes the catalogue price. The entity's own price is written
                // afterwards, at the txtPrice line, so it wins.
                this.cboSupplier.Text = expenseLaboEntity.SupplierEntity.Supplier_Name.ToString();
                this.cboMaterialLabo.Text = expenseLaboEntity.MaterialEntity.MaterialsName.ToString();
                txtExpenseLaboId.Text = expenseLaboEntity.Id.ToString();
                txtDescription.Text = expenseLaboEntity.Description;
                txtQuantity.Text = expenseLaboEntity.Quantity.ToString();
                txtPrice.Text = expenseLaboEntity.Price.ToString();
                dtExpenseLabo.Value = expenseLaboEntity.Expense_Date;
                txtMaMau.Text = expenseLaboEntity.Expense_Labo_Code;
                bntViewPatient.Text = expenseLaboEntity.PatientEntity.FullName;
                patientPublic = expenseLaboEntity.PatientEntity;
                // A stored DateTime.MinValue, which InsertOrUpdateExpenseLabo writes for an empty
                // picker, formats as 01/01/0001 and is shown as an empty picker again.
                if (expenseLaboEntity.DateReceive.ToString("dd/MM/yyyy").Equals("01/01/0001"))
                {
                    dtDateReceive.Value = null;
                }
                else
                {
                    dtDateReceive.Value = expenseLaboEntity.DateReceive;
                }
                if (expenseLaboEntity.DateSend.ToString("dd/MM/yyyy").Equals("01/01/0001"))
                {
                    dtDateSend.Value = null;
                }
                else
                {
                    dtDateSend.Value = expenseLaboEntity.DateSend;
                }

                // The stored Amount is shown as a raw number here. CalculateByMoney rewrites this
                // box in formatted form whenever quantity or price changes.
                txtMoneyPayment.Text = expenseLaboEntity.Amount.ToString();
            }
            else
            {
                // With no rows, the panel is reset to the same blank state that Add starts from,
                // with quantity 1.
                txtExpenseLaboId.Text = "";
                txtDescription.Text = "";
                txtQuantity.Text = "1";
                txtPrice.Text = "";
                dtExpenseLabo.Value = DateTime.Now;
                this.cboSupplier.Text = "";
                txtMoneyPayment.Text = "";
                this.cboMaterialLabo.Text = "";
                this.txtMaMau.Text = "";
                this.bntViewPatient.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds the list view from the cached _list_ExpenseLabo and tries to select the row
        /// whose Id equals idExpenseLabo. It does not fetch; call the parameterless LoadExpenseLabo
        /// first when fresh data is needed.
        /// </summary>
        public void LoadExpenseLabo(int idExpenseLabo)
        {
            ExpenseLaboEntity Expense = null;
            ListViewItem item = null;
            // Clearing first means the view never mixes old rows with rebuilt ones.
            lv_ExpenseLabo.Items.Clear();
            if (_list_ExpenseLabo.Count > 0)
            {
                for (int i = 0; i < this._list_ExpenseLabo.Count; i++)
                {
                    Expense = this._list_ExpenseLabo[i];
                    // Row total, for example Quantity 3 and Price 12.50 give 37.50, which
                    // ModifyNumber turns into the display string.
                    decimal amount = Expense.Quantity * Expense.Price;
                    string amountString = "0";
                    Communication.Commons.Defines.FunctionCommon.ModifyNumber(amount.ToString(), ref amountString);
                    string priceString = "0";
                    Communication.Commons.Defines.FunctionCommon.ModifyNumber(Expense.Price.ToString(), ref priceString);
                    // Column order matches the designer headers: material, supplier, expense date,
                    // unit price, quantity, total.
                    item = new ListViewItem(new string[] { Expense.MaterialEntity.MaterialsName.ToString(), Expense.SupplierEntity.Supplier_Name.ToString(), Expense.Expense_Date.ToString("dd-MM-yyyy"), priceString, Expense.Quantity.ToString(), amountString });
                    // Later code reads the entity back from Tag instead of parsing the row text.
                    item.Tag = Expense;
                    if (idExpenseLabo == Expense.Id)
                    {
                        item.Selected = true;
                    }
                    this.lv_ExpenseLabo.Items.Add(item);
                }
            }
            try
            {
                // If no row matched the requested Id, the first row is selected. On an empty list
                // Items[0] throws and is ignored.
                if (lv_ExpenseLabo.SelectedItems.Count <= 0)
                {
                    lv_ExpenseLabo.Items[0].Selected = true;
                }
            }
            catch
            {
            }
            // Reapplies the sorter after the rebuild so row order follows the current sort column.
            lv_ExpenseLabo.ReSort();
        }

        /// <summary>
        /// true enters editing: Save and Cancel appear, Add, Modify and Delete hide, the list is
        /// locked and the inputs open. false reverses all of this. The Id, total and unit boxes are
        /// not touched.
        /// </summary>
        public void EnableControls(bool enable)
        {
            bt_Add.Visible = !enable;
            bt_Modify.Visible = !enable;
            bt_Delete.Visible = !enable;
            bt_Cancel.Visible = enable;
            bt_Save.Visible = enable;

            // Locking the list while editing keeps the selection fixed, and that selection decides
            // between update and insert on Save.
            lv_ExpenseLabo.Enabled = !enable;
            lv_ExpenseLabo.Focus();
            lv_ExpenseLabo.TabIndex = 0;

            txtQuantity.Enabled = enable;
            txtPrice.Enabled = enable;
            txtDescription.Enabled = enable;
            cboMaterialLabo.Enabled = enable;
            cboSupplier.Enabled = enable;
            dtExpenseLabo.Enabled = enable;
            dtDateReceive.Enabled = enable;
            dtDateSend.Enabled = enable;
            bt_PatientSearch.Enabled = enable;
            bntNhaCungCap.Enabled = enable;
            this.txtMaMau.Enabled = enable;

        }

        /// <summary>
        /// Binds the edit panel's supplier combo to the suppliers fetched with
        /// SelectAllSupplierByIsLabo(1), sorted by name, with a blank entry in front.
        /// </summary>
        private void LoadSupplierLabo()
        {
            ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
            // A null result leaves the combo unbound, so Save later reports that no supplier is
            // set.
            IList<SupplierEntity> _list_supplierEntity = _iParamServices.SelectAllSupplierByIsLabo(1); // Danh sách nhà cung cấp
            if (_list_supplierEntity == null) return;
            //Sắp xếp danh sách nhà cung cấp
            SupplierEntity supplierEntity = null;
            if (_list_supplierEntity != null)
            {
                // Exchange sort on upper-cased names, so case is ignored. For example b, A, c
                // becomes A, b, c.
                for (int i = 0; i < _list_supplierEntity.Count - 1; i++)
                {
                    for (int j = i + 1; j < _list_supplierEntity.Count; j++)
                    {
                        if (_list_supplierEntity[i].Supplier_Name.ToUpper().CompareTo(_list_supplierEntity[j].Supplier_Name.ToUpper()) > 0)
                        {
                            supplierEntity = _list_supplierEntity[i];
                            _list_supplierEntity[i] = _list_supplierEntity[j];
                            _list_supplierEntity[j] = supplierEntity;
                        }
                    }
                }
            }
            // Blank first entry, used by Add and by an empty panel when they set the combo Text to
            // an empty string.
            SupplierEntity sEntity = new SupplierEntity();
            sEntity.Supplier_Name = "";
            _list_supplierEntity.Insert(0, sEntity);

            // ValueMember is "Entity", and every handler casts SelectedValue straight to
            // SupplierEntity, so the bound items must expose themselves through that property.
            this.cboSupplier.DisplayMember = "Supplier_Name";
            this.cboSupplier.ValueMember = "Entity";
            this.cboSupplier.DataSource = _list_supplierEntity;
            if (_list_supplierEntity != null)
                if (_list_supplierEntity.Count != 0)
                {
                    // Setting index 0 fires cboSupplier_SelectedIndexChanged with the blank entry.
                    this.cboSupplier.SelectedIndex = 0;
                }

        }

        /// <summary>
        /// Same fetch, sort and blank entry as LoadSupplierLabo, but bound to the search combo. Its
        /// selection handler then fills the search material combo.
        /// </summary>
        private void LoadSupplierLaboForSearch()
        {
            ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
            IList<SupplierEntity> _list_supplierEntity = _iParamServices.SelectAllSupplierByIsLabo(1); // Danh sách nhà cung cấp
            if (_list_supplierEntity == null) return;
            //Sắp xếp danh sách nhà cung cấp
            SupplierEntity supplierEntity = null;
            if (_list_supplierEntity != null)
            {
                for (int i = 0; i < _list_supplierEntity.Count - 1; i++)
                {
                    for (int j = i + 1; j < _list_supplierEntity.Count; j++)
                    {
                        if (_list_supplierEntity[i].Supplier_Name.ToUpper().CompareTo(_list_supplierEntity[j].Supplier_Name.ToUpper()) > 0)
                        {
                            supplierEntity = _list_supplierEntity[i];
                            _list_supplierEntity[i] = _list_supplierEntity[j];
                            _list_supplierEntity[j] = supplierEntity;
                        }
                    }
                }
            }
            SupplierEntity sEntity = new SupplierEntity();
            sEntity.Supplier_Name = "";
            _list_supplierEntity.Insert(0, sEntity);

            this.cboLaboSearch.DisplayMember = "Supplier_Name";
            this.cboLaboSearch.ValueMember = "Entity";
            this.cboLaboSearch.DataSource = _list_supplierEntity;
            if (_list_supplierEntity != null)
                if (_list_supplierEntity.Count != 0)
                {
                    // Selecting the blank entry fires cboLaboSearch_SelectedIndexChanged, which
                    // loads the materials for that entry's Id.
                    this.cboLaboSearch.SelectedIndex = 0;
                }

        }

        /// <summary>
        /// Binds every material, sorted by name and with a blank entry first, to the search
        /// material combo. The supplier search handler can later replace this binding with one
        /// supplier's materials.
        /// </summary>
        private void LoadMaterialLaboSearch()
        {
            ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
            IList<MaterialsEntity> _list_material = _iParamServices.SelectAllMaterials(); // Danh sách vật liệu
            if (_list_material == null) return;
            //Sắp xếp danh sách vật liệu
            MaterialsEntity materialsEntity = null;
            if (_list_material != null)
                for (int i = 0; i < _list_material.Count - 1; i++)
                {
                    for (int j = i + 1; j < _list_material.Count; j++)
                    {
                        if (_list_material[i].MaterialsName.ToUpper().CompareTo(_list_material[j].MaterialsName.ToUpper()) > 0)
                        {
                            materialsEntity = _list_material[i];
                            _list_material[i] = _list_material[j];
                            _list_material[j] = materialsEntity;
                        }
                    }
                }
            MaterialsEntity mEntity = new MaterialsEntity();
            mEntity.MaterialsName = "";
            _list_material.Insert(0, mEntity);
            this.cboMaterialLaboSearch.DisplayMember = "MaterialsName";
            this.cboMaterialLaboSearch.ValueMember = "Entity";
            this.cboMaterialLaboSearch.DataSource = _list_material;
            if (_list_material != null)
                cboMaterialLaboSearch.SelectedIndex = 0;

           
        }

        /// <summary>
        /// Clears the list view and refreshes the cache from the service. Drawing is left to
        /// LoadExpenseLabo(int), so callers always pair the two.
        /// </summary>
        public void LoadExpenseLabo()
        {
            try
            {
                this.lv_ExpenseLabo.Items.Clear();
                ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();


                IList<ExpenseLaboEntity> _list_expenseLaboEntity = _iParamServices.SelectAllExpenseLaboEntity();

                // On a service error the previous cache is kept and the error is shown through
                // ExceptionTranslator.
                this._list_ExpenseLabo = _list_expenseLaboEntity;
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(e), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        /// <summary>
        /// The date pickers start disabled in the designer and only take part in searches while
        /// this box is checked.
        /// </summary>
        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDate.Checked == true)
            {
                dtFromDate.Enabled = true;
                dtToDate.Enabled = true;
            }
            else
            {
                dtFromDate.Enabled = false;
                dtToDate.Enabled = false;
            }
        }

        /// <summary>
        /// Picking a material copies its catalogue price and unit into the panel and recomputes the
        /// total, overwriting any price typed before.
        /// </summary>
        private void cboMaterialLabo_SelectedIndexChanged(object sender, EventArgs e)
        {
            MaterialsEntity selectMaterial = cboMaterialLabo.SelectedValue as MaterialsEntity;
            if (selectMaterial == null) return;
            txtPrice.Text = selectMaterial.Price.ToString();
            txtUnit.Text = selectMaterial.UnitType.ToString();
            CalculateByMoney();
        }

        /// <summary>
        /// Rebinds the panel's material combo to the materials linked to the chosen supplier,
        /// sorted by name. Unlike the search combo, no blank material is added here, so selecting
        /// index 0 at once picks a real material and loads its price.
        /// </summary>
        private void cboSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SupplierEntity _selectSupplier = this.cboSupplier.SelectedValue as SupplierEntity;
                if (_selectSupplier != null)
                {
                    ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                    ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
                    // The blank supplier entry also triggers this query, with that entry's Id.
                    IList<Supplier_MaterialsEntity> _list_Supplier_MaterialsEntity = _iParamServices.SelectSupplier_MaterialsByIdSupplier(_selectSupplier.Id); // Danh sách vật liệu theo Id Supplier
                    //Sắp xếp danh sách vật liệu
                    if (_list_Supplier_MaterialsEntity == null) return;
                    Supplier_MaterialsEntity supplier_MaterialsEntity = null;
                    if (_list_Supplier_MaterialsEntity != null)
                        for (int i = 0; i < _list_Supplier_MaterialsEntity.Count - 1; i++)
                        {
                            for (int j = i + 1; j < _list_Supplier_MaterialsEntity.Count; j++)
                            {
                                if (_list_Supplier_MaterialsEntity[i].Materials.MaterialsName.ToUpper().CompareTo(_list_Supplier_MaterialsEntity[j].Materials.MaterialsName.ToUpper()) > 0)
                                {
                                    supplier_MaterialsEntity = _list_Supplier_MaterialsEntity[i];
                                    _list_Supplier_MaterialsEntity[i] = _list_Supplier_MaterialsEntity[j];
                                    _list_Supplier_MaterialsEntity[j] = supplier_MaterialsEntity;
                                }
                            }
                        }
                    if (_list_Supplier_MaterialsEntity != null)
                        if (_list_Supplier_MaterialsEntity.Count != 0)
                        {
                            // The link entities are unwrapped to their Materials so the combo
                            // binds MaterialsEntity objects, which the material handler and Save
                            // cast SelectedValue to.
                            IList<MaterialsEntity> _list_material = new List<MaterialsEntity>();
                            for (int i = 0; i < _list_Supplier_MaterialsEntity.Count; i++)
                            {
                                _list_material.Add(_list_Supplier_MaterialsEntity[i].Materials);

                            }
                            if (_list_material.Count != 0)
                            {
                                this.cboMaterialLabo.DisplayMember = "MaterialsName";
                                this.cboMaterialLabo.ValueMember = "Entity";
                                this.cboMaterialLabo.DataSource = _list_material;
                                cboMaterialLabo.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // A supplier without materials leaves the material combo unbound, so
                            // Save stops at the missing-material message. Price and total are
                            // cleared and quantity goes back to 1.
                            this.cboMaterialLabo.DataSource = null;
                            this.txtPrice.Text = "";
                            this.txtMoneyPayment.Text="";
                            this.txtQuantity.Text = "1";
                        }
                }
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a new entry: enters editing, drops the row selection so Save takes the insert
        /// path, and fills the panel with defaults and a precomputed Id.
        /// </summary>
        private void bt_Add_Click(object sender, EventArgs e)
        {
            this.EnableControls(true);
            try
            {
                // Deselecting fires the list's selection handler, which refills the panel from the
                // first row. The resets below run afterwards and overwrite those values. With
                // nothing selected, SelectedItems[0] throws and is ignored.
                this.lv_ExpenseLabo.SelectedItems[0].Selected = false;
            }
            catch
            {
            }
            // The Id is computed from a fresh fetch, not from the cache, so entries added
            // elsewhere since the last refresh are counted.
            int id = this.CreateNewExpenseLaboID();
            txtExpenseLaboId.Text = id.ToString();
            txtDescription.Text = "";
            txtPrice.Text = "0";
            txtMoneyPayment.Text = "0";
            this.cboMaterialLabo.Text = "";
            this.cboSupplier.Text = "";
            txtQuantity.TabIndex = 0;
            this.txtMaMau.Focus();
            txtQuantity.Text = "1";
            txtUnit.Text = "";
            txtMaMau.Text = "";
            bntViewPatient.Text = "";
            // A fresh PatientEntity is used, so CheckDataInput will refuse to save until a patient
            // is picked through the search dialog.
            patientPublic = new PatientEntity();
            dtExpenseLabo.Value = DateTime.Now;
        }

        /// <summary>
        /// Returns the highest Id the service currently holds plus one. For example, Ids 4, 9 and 7
        /// give 10, and an empty list gives 1.
        /// </summary>
        public int CreateNewExpenseLaboID()
        {
            ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();


            IList<ExpenseLaboEntity> _list_expenseLaboEntity = _iParamServices.SelectAllExpenseLaboEntity();
            int _id = 0;
            try
            {
                // Using <= keeps _id at the largest Id seen regardless of list order.
                for (int i = 0; i < _list_expenseLaboEntity.Count; i++)
                {
                    if (_id <= _list_expenseLaboEntity[i].Id)
                        _id = _list_expenseLaboEntity[i].Id;

                }
                // If the fetch returned null, Count throws before this increment, the exception
                // text is shown, and 0 is returned.
                _id++;
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ex.ToString());
            }
            return _id;
        }

        /// <summary>
        /// Enters editing without touching the selection, so the following Save takes the update
        /// path for the selected row.
        /// </summary>
        private void bt_Modify_Click(object sender, EventArgs e)
        {
            try
            {
                if (lv_ExpenseLabo.SelectedItems.Count <= 0)
                {
                    SupportLibrary.Forms.ExMessageBox.Show("Bạn hãy chọn một khoản chi vật liệu cần sửa!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The locked list keeps this row selected until Save or Cancel.
                this.EnableControls(true);
                txtMaMau.TabIndex = 0;
                this.txtMaMau.Focus();
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The fields are reloaded from the selected row, so unsaved edits are dropped.
        /// </summary>
        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            try
            {


                this.EnableControls(false);
                this.txtExpenseLaboId.Enabled = true;
                this.LoadExpenseLaboInfor();
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ex.ToString());
            }

        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Editing is switched off before validation and switched back on if validation
                // fails. Both CheckDataInput and InsertOrUpdateExpenseLabo also re-enable editing
                // on their own early exits.
                this.EnableControls(false);
                if (this.CheckDataInput() == true)
                {
                    // Nothing here redraws the list; after a successful save that is left to the
                    // Monitor insert or update handler.
                    this.InsertOrUpdateExpenseLabo();
                }
                else
                    this.EnableControls(true);

            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Builds an ExpenseLaboEntity from the panel and sends it to UpdateExpenseLabo when a row
        /// is selected, or to InsertExpenseLabo otherwise. Conversion and service errors end in the
        /// catches below, with editing left off.
        /// </summary>
        public void InsertOrUpdateExpenseLabo()
        {
            try
            {
                // Sample codes must be unique among the rows currently shown, which after a search
                // is only the search result. The comparison is exact text.
                for (int i = 0; i < this.lv_ExpenseLabo.Items.Count; i++)
                {
                    ExpenseLaboEntity _expenseLaboEntity = this.lv_ExpenseLabo.Items[i].Tag as ExpenseLaboEntity;
                    // The Id test lets an edited row keep its own code. If row 5 has code A1,
                    // saving row 5 with A1 passes, but a new entry 12 with A1 is refused.
                    if ((txtMaMau.Text == _expenseLaboEntity.Expense_Labo_Code) && (txtExpenseLaboId.Text != _expenseLaboEntity.Id.ToString()))
                    {

                        SupportLibrary.Forms.ExMessageBox.Show("Mã mẫu không được phép trùng nhau !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.EnableControls(true);
                        txtMaMau.TabIndex = 0;
                        this.txtMaMau.Focus();
                        return;
                    }
                }
                ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
                ExpenseLaboEntity expenseLaboEntity = new ExpenseLaboEntity();
                MaterialsEntity materialEntity = this.cboMaterialLabo.SelectedValue as MaterialsEntity;
                SupplierEntity supplierEntity = this.cboSupplier.SelectedValue as SupplierEntity;
                // The blank supplier entry is a real SupplierEntity, so this null case only arises
                // when the combo has nothing bound or selected.
                if (supplierEntity == null)
                {
                    SupportLibrary.Forms.ExMessageBox.Show("Bạn phải nhập 'Tham số Nhà cung cấp' trong danh mục tham số.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.EnableControls(true);
                    return;
                }
                // Null when the chosen supplier has no linked materials and the combo was unbound.
                if (materialEntity == null)
                {
                    SupportLibrary.Forms.ExMessageBox.Show("Bạn phải thêm vật liệu,chọn nhà cung cấp vật liệu Labo, trong danh mục tham số 'Nhà cung cấp'.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.EnableControls(true);
                    return;
                }
                // A selected row means edit. The new entity is filled from the fields and sent to
                // UpdateExpenseLabo, so the row's Tag entity keeps the stored values if that fails.
                if (this.lv_ExpenseLabo.SelectedItems.Count > 0)
                {
                    //trường hợp sửa
                    expenseLaboEntity.Id = Convert.ToInt32(txtExpenseLaboId.Text.Trim());
                    expenseLaboEntity.Quantity = Convert.ToInt32(txtQuantity.Text.Trim());
                    expenseLaboEntity.Price = Convert.ToDecimal(txtPrice.Text);
                    expenseLaboEntity.Description = txtDescription.Text;
                    expenseLaboEntity.Expense_Date = (DateTime)(dtExpenseLabo.Value);
                    expenseLaboEntity.Expense_Labo_Code = txtMaMau.Text;
                    // An empty send or receive picker is stored as DateTime.MinValue, and
                    // LoadExpenseLaboInfor turns that value back into an empty picker.
                    if (dtDateSend.Value != null)
                    {
                        expenseLaboEntity.DateSend = (System.DateTime)dtDateSend.Value;
                    }
                    else
                        expenseLaboEntity.DateSend = System.DateTime.MinValue;
                    if (dtDateReceive.Value != null)
                    {
                        expenseLaboEntity.DateReceive = (System.DateTime)dtDateReceive.Value;
                    }
                    else
                        expenseLaboEntity.DateReceive = System.DateTime.MinValue;
                    expenseLaboEntity.SupplierEntity = supplierEntity;
                    expenseLaboEntity.MaterialEntity = materialEntity;
                    // Amount is computed again from the raw text rather than read from the
                    // formatted total box. For example, 3 and 12.50 give 37.50.
                    expenseLaboEntity.Amount = Convert.ToInt32(txtQuantity.Text.Trim()) * Convert.ToDecimal(txtPrice.Text);
                    expenseLaboEntity.PatientEntity = patientPublic;
                    // The Tag entity of the selected row is not modified, so on failure the list
                    // still shows the stored values.
                    _iParamServices.UpdateExpenseLabo(expenseLaboEntity);

                }
                else
                {
                    // Insert path: the same fields are filled, with the Id taken from the box that
                    // bt_Add_Click filled from CreateNewExpenseLaboID.
                    expenseLaboEntity.Id = Convert.ToInt32(txtExpenseLaboId.Text.Trim());
                    expenseLaboEntity.Quantity = Convert.ToInt32(txtQuantity.Text.Trim());
                    expenseLaboEntity.Price = Convert.ToDecimal(txtPrice.Text);
                    expenseLaboEntity.Description = txtDescription.Text;
                    expenseLaboEntity.Expense_Date = (DateTime)(dtExpenseLabo.Value);
                    expenseLaboEntity.Expense_Labo_Code = txtMaMau.Text;
                    if (dtDateSend.Value != null)
                    {
                        expenseLaboEntity.DateSend = (System.DateTime)dtDateSend.Value;
                    }
                    else
                        expenseLaboEntity.DateSend = System.DateTime.MinValue;
                    if (dtDateReceive.Value != null)
                    {
                        expenseLaboEntity.DateReceive = (System.DateTime)dtDateReceive.Value;
                    }
                    else
                        expenseLaboEntity.DateReceive = System.DateTime.MinValue;
                    expenseLaboEntity.SupplierEntity = supplierEntity;
                    expenseLaboEntity.Amount = Convert.ToInt32(txtQuantity.Text.Trim()) * Convert.ToDecimal(txtPrice.Text);
                    expenseLaboEntity.MaterialEntity = materialEntity;
                    expenseLaboEntity.PatientEntity = patientPublic;
                    _iParamServices.InsertExpenseLabo(expenseLaboEntity);
                }
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(e), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order: sample code, patient, quantity, expense date, price.
        /// The first failure shows a message, reopens editing, usually focuses the field, and
        /// returns false. Only emptiness is tested; numeric parsing happens later in
        /// InsertOrUpdateExpenseLabo.
        /// </summary>
        public bool CheckDataInput()
        {
            bool check = false;
            try
            {
                // The sample code is compared untrimmed, so a code of spaces passes here.
                if (txtMaMau.Text == "")
                {
                    ExMessageBox.Show("Mã mẫu không được để trống.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.EnableControls(true);
                    this.txtMaMau.Focus();
                }
                else
                    if (patientPublic.Id == 0)
                    {
                        // patientPublic keeps Id 0 until a patient is chosen or a row with a
                        // patient is loaded.
                        ExMessageBox.Show("Bạn phải chọn bệnh nhân.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.EnableControls(true);
                    }
                    else
                    if (txtQuantity.Text.Trim() == "")
                    {
                        ExMessageBox.Show("Số lượng vật liệu không được để trống.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.EnableControls(true);
                        this.txtQuantity.Focus();
                    }
                    else
                        if (dtExpenseLabo.Value == null)
                        {
                            ExMessageBox.Show("Bạn phải nhập ngày chi vật liệu.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.EnableControls(true);
                            // The empty date picker is refilled with today so the next Save
                            // attempt can pass.
                            dtExpenseLabo.Value = DateTime.Now;
                            this.dtExpenseLabo.Focus();
                        }
                        else
                            if (txtPrice.Text == "")
                            {
                                ExMessageBox.Show("Giá vật liệu không được để trống.!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.EnableControls(true);
                                this.txtPrice.Focus();
                            }
                            else
                                check = true;
            }
            catch
            {
            }
            // An exception inside the checks is swallowed and reported as a failed check.
            return check;
        }

        /// <summary>
        /// This also fires on deselection, in which case LoadExpenseLaboInfor falls back to the
        /// first row.
        /// </summary>
        private void lv_ExpenseLabo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadExpenseLaboInfor();
        }

        /// <summary>
        /// Leaves editing mode before deleting so the buttons return to their browsing state either
        /// way.
        /// </summary>
        private void bt_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                this.EnableControls(false);
                this.DeleteExpenseLabo();
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Deletes the selected row's entity after a Yes/No confirmation. The list is then
        /// refreshed by Monitor_OnDeleteExpenseLabo, which picks the nearest remaining row.
        /// </summary>
        public void DeleteExpenseLabo()
        {
            try
            {
                ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
                if (lv_ExpenseLabo.SelectedItems.Count <= 0)
                {
                    SupportLibrary.Forms.ExMessageBox.Show("Bạn hãy chọn một khoản chi vật liệu Labo cần xóa!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The entity comes from the row's Tag, so the service receives the instance that
                // was loaded, not values from the edit panel.
                ExpenseLaboEntity expenseLabo = lv_ExpenseLabo.SelectedItems[0].Tag as ExpenseLaboEntity;
                DialogResult dialogResult = SupportLibrary.Forms.ExMessageBox.Show("Bạn chắc chắn muốn xóa khoản chi vật liệu Labo này không ?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    _iParamServices.DeleteExpenseLabo(expenseLabo);
                }
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(e), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboMaterialLaboSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses a query from the search material combo and the date box. An Id of -1 runs no
        /// query, Id 0 means any material, and any other Id filters by that material. The date
        /// range applies only when the box is checked and both pickers have values.
        /// </summary>
        private void SearchingForMaterialLabo()
        {
            ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
            MaterialsEntity materialsEntity = cboMaterialLaboSearch.SelectedValue as MaterialsEntity;
            if (materialsEntity != null)
            {
                // Reset to null so an unmatched case leaves the list view as it is instead of
                // showing an earlier result.
                listExpense = null;
                if (materialsEntity.Id != -1)
                {
                    if (chkDate.Checked == true)
                    {
                        if ((dtFromDate.Value != null) && (dtToDate.Value != null))
                        {
                            if (materialsEntity.Id != 0)
                            {
                                listExpense = _iParamServices.SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(materialsEntity.Id, (DateTime)dtFromDate.Value, (DateTime)dtToDate.Value);
                            }
                            else
                            {
                                listExpense = _iParamServices.SelectAllExpenseLaboByDateTime((DateTime)dtFromDate.Value, (DateTime)dtToDate.Value);
                            }
                        }
                    }
                    else
                    {
                        if (materialsEntity.Id != 0)
                        {
                            listExpense = _iParamServices.SelectAllExpenseLabo_ByIdMaterialLabo(materialsEntity.Id);
                        }
                        else
                        {
                            listExpense = _iParamServices.SelectAllExpenseLaboEntity();
                        }
                    }
                }
            }
            if (listExpense != null)
            {
                ViewForSearch(listExpense);
            }
        }

        /// <summary>
        /// Returns a fresh service from the factory on each call. The search method below uses it
        /// for its last three criteria.
        /// </summary>
        private ISevicesLib.IParamServices ParamServices()
        {
            ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
            return _iParamServices;
        }

        /// <summary>
        /// Runs the search bar. Each criterion that is set replaces listExpense, so only the last
        /// one in this order counts: supplier, supplier and material, date range, sample code,
        /// patient Id, patient name. For example, a chosen supplier plus a typed sample code
        /// returns just the sample-code matches.
        /// </summary>
        private void SearchingForLabo()
        {
            try
            {
                ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
                MaterialsEntity materialsEntity = cboMaterialLaboSearch.SelectedValue as MaterialsEntity;
                SupplierEntity supplierEntity = cboLaboSearch.SelectedValue as SupplierEntity;
                //--- Tìm kiếm theo nhà cung cấp
                if (supplierEntity.Id != 0)
                {
                    // If the supplier combo has no selection, reading Id throws and the generic
                    // catch shows the error.
                    listExpense = _iParamServices.SelectAllExpenseLabo_ByIdLabo(supplierEntity.Id);
                }
                //-------- Tìm kiếm theo vật liệu
                if (materialsEntity != null)
                {
                    if (materialsEntity.Id != 0)
                    {
                        // This receives the supplier Id even when it is 0, the blank entry,
                        // together with a real material Id.
                        listExpense = _iParamServices.SelectAllExpenseLabo_ByIdLaboAndIdMaterial(supplierEntity.Id, materialsEntity.Id);
                    }
                }
                //--------- Tìm theo ngày
                if (chkDate.Checked == true)
                {
                    // With the box checked but a picker empty, listExpense keeps whatever it
                    // already held, possibly the previous search's result.
                    if ((dtFromDate.Value != null) && (dtToDate.Value != null))
                    {
                        listExpense = _iParamServices.SelectAllExpenseLaboByDateTime((DateTime)dtFromDate.Value, (DateTime)dtToDate.Value);
                    }
                }
                //--------- Tìm theo mã mẫu 
                if (txtMaMauSearch.Text != "")
                {
                    // The sample code, patient Id and patient name criteria each create a new
                    // service through ParamServices.
                    listExpense = ParamServices().SelectAllExpenseLabo_ByExpenseCode(txtMaMauSearch.Text);
                }
                //-------- Tìm theo ID Bệnh nhân
                if (txtMaBenhNhanSearch.Text != "")
                {
                    // The NumEdit is set to integers with a maximum length of 8, so the text fits
                    // Convert.ToInt32.
                    listExpense = ParamServices().SelectAllExpenseLabo_ByPatientID(Convert.ToInt32(txtMaBenhNhanSearch.Text));
                }
                //-------- Tìm theo Tên Bệnh nhân
                if (txtHoTenBenhNhanSearch.Text != "")
                {
                    listExpense = ParamServices().SelectAllExpenseLabo_ByPatientName(txtHoTenBenhNhanSearch.Text);
                }

                // With no criterion chosen, the blank material entry and an unchecked date range
                // included, all entries are shown.
                if ((supplierEntity.Id == 0) && (materialsEntity == null || materialsEntity.Id == 0) && (chkDate.Checked == false) && (txtMaMauSearch.Text == "") && txtMaBenhNhanSearch.Text == "" && txtHoTenBenhNhanSearch.Text =="")
                {
                    listExpense = _iParamServices.SelectAllExpenseLaboEntity();
                }
                // Search results go straight to the view; the cache used by the Monitor handlers
                // is left unchanged.
                ViewForSearch(listExpense);
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(e), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SearchingForMaMau()
        {

        }

        private void SearchingForPatientID()
        {
     
        }

        private void SearchingForPatientName()
        {

        }
        /// <summary>
        /// Rebinds the search material combo to the chosen supplier's materials, sorted by name and
        /// with a blank entry in front.
        /// </summary>
        private void cboLaboSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SupplierEntity _selectSupplier = this.cboLaboSearch.SelectedValue as SupplierEntity;
                if (_selectSupplier != null)
                {
                    ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                    ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
                    IList<Supplier_MaterialsEntity> _list_Supplier_MaterialsEntity = _iParamServices.SelectSupplier_MaterialsByIdSupplier(_selectSupplier.Id); // Danh sách vật liệu theo Id Supplier
                    //Sắp xếp danh sách vật liệu
                    if (_list_Supplier_MaterialsEntity == null) return;
                    Supplier_MaterialsEntity supplier_MaterialsEntity = null;
                    if (_list_Supplier_MaterialsEntity != null)
                        for (int i = 0; i < _list_Supplier_MaterialsEntity.Count - 1; i++)
                        {
                            for (int j = i + 1; j < _list_Supplier_MaterialsEntity.Count; j++)
                            {
                                if (_list_Supplier_MaterialsEntity[i].Materials.MaterialsName.ToUpper().CompareTo(_list_Supplier_MaterialsEntity[j].Materials.MaterialsName.ToUpper()) > 0)
                                {
                                    supplier_MaterialsEntity = _list_Supplier_MaterialsEntity[i];
                                    _list_Supplier_MaterialsEntity[i] = _list_Supplier_MaterialsEntity[j];
                                    _list_Supplier_MaterialsEntity[j] = supplier_MaterialsEntity;
                                }
                            }
                        }
                    if (_list_Supplier_MaterialsEntity != null)
                        if (_list_Supplier_MaterialsEntity.Count != 0)
                        {
                            IList<MaterialsEntity> _list_material = new List<MaterialsEntity>();
                            for (int i = 0; i < _list_Supplier_MaterialsEntity.Count; i++)
                            {
                                _list_material.Add(_list_Supplier_MaterialsEntity[i].Materials);
                            }
                            if (_list_material.Count != 0)
                            {
                                // The blank entry lets the user clear the material filter;
                                // SearchingForLabo treats a material with Id 0, or no material at
                                // all, as no filter.
                                MaterialsEntity mEntity = new MaterialsEntity();
                                mEntity.MaterialsName = "";
                                _list_material.Insert(0, mEntity);
                                this.cboMaterialLaboSearch.DisplayMember = "MaterialsName";
                                this.cboMaterialLaboSearch.ValueMember = "Entity";
                                this.cboMaterialLaboSearch.DataSource = _list_material;
                                cboMaterialLaboSearch.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // A supplier without materials leaves the material combo empty, and
                            // SelectedValue is then null in the search.
                            this.cboMaterialLaboSearch.DataSource = null;
                        }
                }
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recomputes after any change to the quantity text, including changes made by code such as
        /// Add and CalculateByMoney itself.
        /// </summary>
        private void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            CalculateByMoney();
        }

        /// <summary>
        /// Writes quantity × price, formatted by ModifyNumber, into the read-only total box. For
        /// example, "2" and "150000" give 300000. An empty quantity gives a formatted 0. A zero
        /// quantity or an empty price shows a warning.
        /// </summary>
        private void CalculateByMoney()
        {
            try
            {
                // Cleared first so that if an exception reaches the outer catch, the box stays
                // empty rather than showing a stale total.
                txtMoneyPayment.Text = "";
                decimal total = new decimal(0);
                if (txtQuantity.Text.Trim().Equals(""))
                {
                    txtQuantity.Focus();
                }
                else
                {
                    // Non-numeric quantity text throws here, and the outer catch silently leaves
                    // the total empty.
                    if (Convert.ToInt32(txtQuantity.Text) == 0)
                    {
                        ExMessageBox.Show("Số lượng nhập phải khác 0 !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtQuantity.TabIndex = 0;
                        // Clearing the quantity fires TextChanged, which runs this method again on
                        // the empty text before this call finishes.
                        txtQuantity.Text = "";
                        txtQuantity.Focus();
                    }
                    else
                    {
                        // Because the price KeyUp handler calls this method, deleting the last
                        // price digit shows this warning.
                        if (txtPrice.Text == "")
                        {
                            ExMessageBox.Show("Giá vật liệu không được để trống !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtPrice.TabIndex = 0;
                            txtPrice.Focus();
                        }
                        else
                        {
                            try
                            {
                                // A price that cannot be parsed also lands in this catch, whose
                                // message speaks of the quantity and clears it.
                                total = Convert.ToInt32(txtQuantity.Text.Trim()) * Convert.ToDecimal(txtPrice.Text.Trim());
                            }
                            catch
                            {
                                ExMessageBox.Show("Số lượng nhập phải là số lớn hơn 0 !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txtQuantity.TabIndex = 0;
                                txtQuantity.Text = "";
                                txtQuantity.Focus();
                            }
                        }
                    }
                }
                // The formatted result goes through a ref string that starts as "0" and replaces
                // the total box text.
                string strMoneyPayment = "0";
                Communication.Commons.Defines.FunctionCommon.ModifyNumber(total.ToString(), ref strMoneyPayment);
                txtMoneyPayment.Text = strMoneyPayment;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The search button runs SearchingForLabo, which combines all the search bar fields.
        /// </summary>
        private void bt_Search_Click(object sender, EventArgs e)
        {
            SearchingForLabo();
        }

        /// <summary>
        /// Date-range search that prefers the supplier, then the material, and otherwise fetches
        /// all entries. With the date box unchecked, no query runs and the last listExpense is
        /// drawn again.
        /// </summary>
        private void SearchingFromDateToDate()
        {
            try
            {
                ISevicesLib.Factories.AbstractServiceFactory _abstractServiceFactory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IParamServices _iParamServices = _abstractServiceFactory.CreateParamServices();
                if (chkDate.Checked == true)
                {

                    SupplierEntity _selectSupplier = this.cboLaboSearch.SelectedValue as SupplierEntity;
                    if ((dtFromDate.Value != null) && (dtToDate.Value != null) && _selectSupplier.Id !=0)
                    {
                        listExpense = _iParamServices.SelectAllExpenseLabo_ByIdDateTimeLabo(_selectSupplier.Id, (DateTime)dtFromDate.Value, (DateTime)dtToDate.Value);
                    }
                    else
                    {
                        MaterialsEntity _selectMaterial = this.cboMaterialLaboSearch.SelectedValue as MaterialsEntity;
                        // With no material bound, _selectMaterial is null, reading Id throws, and
                        // the generic catch shows the error.
                        if ((dtFromDate.Value != null) && (dtToDate.Value != null) && _selectMaterial.Id !=0)
                        {
                            listExpense = _iParamServices.SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(_selectMaterial.Id, (DateTime)dtFromDate.Value, (DateTime)dtToDate.Value);
                        }
                        else
                        {
                            listExpense = _iParamServices.SelectAllExpenseLaboEntity();
                        }
                    }
                }
                if (listExpense != null)
                {
                    ViewForSearch(listExpense);
                }
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(e), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws the given list with the same row layout and Tag as LoadExpenseLabo(int), then
        /// selects the first row. It does not touch the cache, and a null list makes Count throw
        /// into the generic catch.
        /// </summary>
        private void ViewForSearch(IList<ExpenseLaboEntity> listExpense)
        {
            try
            {
                ExpenseLaboEntity Expense = null;
                ListViewItem item = null;
                // The parameter has the same name as the field listExpense and hides it inside
                // this method.
                this.lv_ExpenseLabo.Items.Clear();
                if (listExpense.Count > 0)
                {
                    for (int i = 0; i < listExpense.Count; i++)
                    {

                        Expense = listExpense[i];
                        decimal amount = Expense.Quantity * Expense.Price;
                        string amountString = "0";
                        Communication.Commons.Defines.FunctionCommon.ModifyNumber(amount.ToString(), ref amountString);
                        string priceString = "0";
                        Communication.Commons.Defines.FunctionCommon.ModifyNumber(Expense.Price.ToString(), ref priceString);
                        item = new ListViewItem(new string[] { Expense.MaterialEntity.MaterialsName.ToString(), Expense.SupplierEntity.Supplier_Name.ToString(), Expense.Expense_Date.ToString("dd-MM-yyyy"), priceString, Expense.Quantity.ToString(), amountString });
                        item.Tag = Expense;

                        this.lv_ExpenseLabo.Items.Add(item);
                    }
                }
                // There is no preferred Id here: the first row is selected, which fills the edit
                // panel. An empty list throws at Items[0] and is ignored.
                try
                {
                    if (lv_ExpenseLabo.SelectedItems.Count <= 0)
                    {
                        lv_ExpenseLabo.Items[0].Selected = true;
                    }
                }
                catch
                {
                }
                lv_ExpenseLabo.ReSort();
            }
            catch (CommonException ex)
            {
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(e), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyUp fires after the key's character reaches the box, so the total follows the price
        /// as typed.
        /// </summary>
        private void txtPrice_KeyUp(object sender, KeyEventArgs e)
        {
            CalculateByMoney();
        }

        /// <summary>
        /// KeyDown runs before the key changes the text, so this pass uses the old quantity;
        /// TextChanged then recalculates with the new one.
        /// </summary>
        private void txtQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            CalculateByMoney();
        }

        private void bt_PatientSearch_Click(object sender, EventArgs e)
        {
            searchPatient();
        }
        /// <summary>
        /// Opens the patient search dialog modally. When it returns a patient, the name is shown on
        /// the view button and the patient becomes patientPublic, which Save attaches to the entry.
        /// Returns whether a patient was chosen.
        /// </summary>
        private bool searchPatient()
        {
            PatientEntity _patientEntity = new PatientEntity();
            // The using block disposes the dialog after PatientSelected has been read.
            using (StockManager.Functions.Forms.DialogSearchs.PatientSearchDialog _patientSearchDialog = new StockManager.Functions.Forms.DialogSearchs.PatientSearchDialog(_patientEntity))
            {
                _patientSearchDialog.ShowDialog();
                if (_patientSearchDialog.PatientSelected != null)
                {
                    setPatient(_patientSearchDialog.PatientSelected);
                    patientPublic = _patientSearchDialog.PatientSelected;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A null patient leaves the button unchanged.
        /// </summary>
        private void setPatient(PatientEntity patient)
        {
            if (patient == null) return;
           
            bntViewPatient.Visible = true;
            bntViewPatient.Text = patient.FullName;
        }

        /// <summary>
        /// Opens the detail form only for a patient with a nonzero Id; otherwise it shows a
        /// message.
        /// </summary>
        private void bntViewPatient_Click(object sender, EventArgs e)
        {
            if (patientPublic.Id != 0)
            {
                using (DetailPatientForm _detailPatientForm = new DetailPatientForm(patientPublic))
                    _detailPatientForm.ShowDialog();
                return;
            }
            ExMessageBox.Show("Bạn phải chọn bệnh nhân để xem chi tiết !", "Thông báo");
        }

        /// <summary>
        /// Switches the module to the material-supplier screen, then cleans resources and
        /// reactivates by function ID "MD_09_02", the ID this form sets in its constructor.
        /// </summary>
        private void bntNhaCungCap_Click(object sender, EventArgs e)
        {
            this.Module.Show(typeof(MaterialSupplierForm));
            this.Module.CleanResource();
            this.Module.activeWithFunction("MD_09_02");
        }

        #region Fill_button
        /// <summary>
        /// Standard dispose pattern: the designer container is disposed only on an explicit
        /// dispose, and the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtExpenseLabo = new ExControls.ExDateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bt_PatientSearch = new System.Windows.Forms.Button();
            this.bntViewPatient = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.txtMaMau = new System.Windows.Forms.TextBox();
            this.dtDateReceive = new ExControls.ExDateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.dtDateSend = new ExControls.ExDateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.cboMaterialLabo = new System.Windows.Forms.ComboBox();
            this.cboSupplier = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPrice = new TextBoxEditorControl.TextBoxEditor();
            this.txtQuantity = new WindowsControlLibrary1.ControlNumberEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMoneyPayment = new TextBoxEditorControl.TextBoxEditor();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtExpenseLaboId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNgayChi = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.grbSave = new System.Windows.Forms.GroupBox();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_Modify = new System.Windows.Forms.Button();
            this.bt_Save = new System.Windows.Forms.Button();
            this.bt_Add = new System.Windows.Forms.Button();
            this.bt_Delete = new System.Windows.Forms.Button();
            this.txtTenLabo = new System.Windows.Forms.ColumnHeader();
            this.dtFromDate = new ExControls.ExDateTimePicker();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.dtToDate = new ExControls.ExDateTimePicker();
            this.gbCheckDate = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMaMauSearch = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMaBenhNhanSearch = new CtrlLib.NumEdit();
            this.txtHoTenBenhNhanSearch = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboLaboSearch = new System.Windows.Forms.ComboBox();
            this.cboMaterialLaboSearch = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bt_Search = new System.Windows.Forms.Button();
            this.txtTenKhoanChi = new System.Windows.Forms.ColumnHeader();
            this.lv_ExpenseLabo = new ListViewSorter.ExListViewSorter();
            this.txtDonGia = new System.Windows.Forms.ColumnHeader();
            this.txtSoLuong = new System.Windows.Forms.ColumnHeader();
            this.txtThanhTien = new System.Windows.Forms.ColumnHeader();
            this.bntNhaCungCap = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.grbSave.SuspendLayout();
            this.gbCheckDate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtExpenseLabo
            // 
            this.dtExpenseLabo.Location = new System.Drawing.Point(181, 181);
            this.dtExpenseLabo.Name = "dtExpenseLabo";
            this.dtExpenseLabo.Size = new System.Drawing.Size(88, 20);
            this.dtExpenseLabo.TabIndex = 8;
            this.dtExpenseLabo.Value = null;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.bntNhaCungCap);
            this.groupBox2.Controls.Add(this.bt_PatientSearch);
            this.groupBox2.Controls.Add(this.bntViewPatient);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.txtMaMau);
            this.groupBox2.Controls.Add(this.dtDateReceive);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.dtDateSend);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.cboMaterialLabo);
            this.groupBox2.Controls.Add(this.cboSupplier);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtPrice);
            this.groupBox2.Controls.Add(this.txtQuantity);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtMoneyPayment);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtUnit);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.dtExpenseLabo);
            this.groupBox2.Controls.Add(this.txtExpenseLaboId);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtDescription);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(546, 171);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(274, 409);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // bt_PatientSearch
            // 
            this.bt_PatientSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_PatientSearch.Location = new System.Drawing.Point(240, 43);
            this.bt_PatientSearch.Name = "bt_PatientSearch";
            this.bt_PatientSearch.Size = new System.Drawing.Size(28, 23);
            this.bt_PatientSearch.TabIndex = 3;
            this.bt_PatientSearch.Text = "...";
            this.bt_PatientSearch.UseVisualStyleBackColor = true;
            this.bt_PatientSearch.Click += new System.EventHandler(this.bt_PatientSearch_Click);
            // 
            // bntViewPatient
            // 
            this.bntViewPatient.Cursor = Cursors.Hand;
            this.bntViewPatient.Location = new System.Drawing.Point(78, 43);
            this.bntViewPatient.Name = "bntViewPatient";
            this.bntViewPatient.Size = new System.Drawing.Size(156, 23);
            this.bntViewPatient.TabIndex = 2;
            this.bntViewPatient.TextAlign = ContentAlignment.MiddleLeft;
            this.bntViewPatient.UseVisualStyleBackColor = true;
            this.bntViewPatient.Click += new System.EventHandler(this.bntViewPatient_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 13);
            this.label16.TabIndex = 22;
            this.label16.Text = "Bệnh nhân";
            // 
            // txtMaMau
            // 
            this.txtMaMau.Location = new System.Drawing.Point(78, 16);
            this.txtMaMau.MaxLength = 50;
            this.txtMaMau.Name = "txtMaMau";
            this.txtMaMau.Size = new System.Drawing.Size(100, 20);
            this.txtMaMau.TabIndex = 0;
            // 
            // dtDateReceive
            // 
            this.dtDateReceive.Location = new System.Drawing.Point(77, 237);
            this.dtDateReceive.Name = "dtDateReceive";
            this.dtDateReceive.Size = new System.Drawing.Size(101, 20);
            this.dtDateReceive.TabIndex = 10;
            this.dtDateReceive.Value = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 242);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 13);
            this.label15.TabIndex = 21;
            this.label15.Text = "Ngày nhận";
            // 
            // dtDateSend
            // 
            this.dtDateSend.Location = new System.Drawing.Point(77, 210);
            this.dtDateSend.Name = "dtDateSend";
            this.dtDateSend.Size = new System.Drawing.Size(101, 20);
            this.dtDateSend.TabIndex = 9;
            this.dtDateSend.Value = null;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 212);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 13);
            this.label11.TabIndex = 19;
            this.label11.Text = "Ngày gửi";
            // 
            // cboMaterialLabo
            // 
            this.cboMaterialLabo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaterialLabo.FormattingEnabled = true;
            this.cboMaterialLabo.Location = new System.Drawing.Point(78, 100);
            this.cboMaterialLabo.Name = "cboMaterialLabo";
            this.cboMaterialLabo.Size = new System.Drawing.Size(190, 21);
            this.cboMaterialLabo.TabIndex = 5;
            this.cboMaterialLabo.SelectedIndexChanged += new System.EventHandler(this.cboMaterialLabo_SelectedIndexChanged);
            // 
            // cboSupplier
            // 
            this.cboSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplier.FormattingEnabled = true;
            this.cboSupplier.Location = new System.Drawing.Point(78, 73);
            this.cboSupplier.Name = "cboSupplier";
            this.cboSupplier.Size = new System.Drawing.Size(156, 21);
            this.cboSupplier.TabIndex = 4;
            this.cboSupplier.SelectedIndexChanged += new System.EventHandler(this.cboSupplier_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Nhà cung cấp";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 129);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Đơn giá";
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.Color.Silver;
            this.txtPrice.Location = new System.Drawing.Point(78, 127);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.ReadOnly = false;
            this.txtPrice.Size = new System.Drawing.Size(100, 21);
            this.txtPrice.TabIndex = 6;
            this.txtPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPrice_KeyUp);
            // 
            // txtQuantity
            // 
            this.txtQuantity.AutoSize = true;
            this.txtQuantity.Location = new System.Drawing.Point(244, 126);
            this.txtQuantity.MaxLength = 3;
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.ReadOnly = false;
            this.txtQuantity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtQuantity.Size = new System.Drawing.Size(24, 20);
            this.txtQuantity.TabIndex = 7;
            this.txtQuantity.TextChanged += new System.EventHandler(this.txtQuantity_TextChanged);
            this.txtQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuantity_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(193, 133);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(49, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Số lượng";
            // 
            // txtMoneyPayment
            // 
            this.txtMoneyPayment.Location = new System.Drawing.Point(78, 154);
            this.txtMoneyPayment.Name = "txtMoneyPayment";
            this.txtMoneyPayment.ReadOnly = true;
            this.txtMoneyPayment.Size = new System.Drawing.Size(100, 21);
            this.txtMoneyPayment.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Thành tiền";
            // 
            // txtUnit
            // 
            this.txtUnit.Location = new System.Drawing.Point(78, 181);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            this.txtUnit.Size = new System.Drawing.Size(49, 20);
            this.txtUnit.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 183);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(61, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Kiểu đơn vị";
            // 
            // txtExpenseLaboId
            // 
            this.txtExpenseLaboId.Location = new System.Drawing.Point(212, 17);
            this.txtExpenseLaboId.Name = "txtExpenseLaboId";
            this.txtExpenseLaboId.ReadOnly = true;
            this.txtExpenseLaboId.Size = new System.Drawing.Size(57, 20);
            this.txtExpenseLaboId.TabIndex = 1000;
            this.txtExpenseLaboId.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 270);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Ghi chú";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Mã mẫu";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(77, 266);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(191, 103);
            this.txtDescription.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(132, 187);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Ngày chi";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Tên vật liệu";
            // 
            // txtNgayChi
            // 
            this.txtNgayChi.Text = "Ngày chi";
            this.txtNgayChi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNgayChi.Width = 70;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Danh sách khoản chi Labo";
            // 
            // grbSave
            // 
            this.grbSave.Controls.Add(this.bt_Cancel);
            this.grbSave.Controls.Add(this.bt_Modify);
            this.grbSave.Controls.Add(this.bt_Save);
            this.grbSave.Controls.Add(this.bt_Add);
            this.grbSave.Controls.Add(this.bt_Delete);
            this.grbSave.Location = new System.Drawing.Point(546, 110);
            this.grbSave.Name = "grbSave";
            this.grbSave.Size = new System.Drawing.Size(274, 55);
            this.grbSave.TabIndex = 3;
            this.grbSave.TabStop = false;
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Image = global::StockManager.Properties.Resources.Cancel_16x16;
            this.bt_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Cancel.Location = new System.Drawing.Point(151, 19);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(65, 23);
            this.bt_Cancel.TabIndex = 3;
            this.bt_Cancel.Text = "&Hủy";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // bt_Modify
            // 
            this.bt_Modify.Image = global::StockManager.Properties.Resources.Pen_16x16;
            this.bt_Modify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Modify.Location = new System.Drawing.Point(78, 19);
            this.bt_Modify.Name = "bt_Modify";
            this.bt_Modify.Size = new System.Drawing.Size(67, 23);
            this.bt_Modify.TabIndex = 2;
            this.bt_Modify.Text = "&Sửa";
            this.bt_Modify.UseVisualStyleBackColor = true;
            this.bt_Modify.Click += new System.EventHandler(this.bt_Modify_Click);
            // 
            // bt_Save
            // 
            this.bt_Save.Image = global::StockManager.Properties.Resources._3floppy_unmount_16x16;
            this.bt_Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Save.Location = new System.Drawing.Point(78, 19);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(67, 23);
            this.bt_Save.TabIndex = 12;
            this.bt_Save.Text = "&Lưu";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // bt_Add
            // 
            this.bt_Add.Image = global::StockManager.Properties.Resources.Add_16x16;
            this.bt_Add.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Add.Location = new System.Drawing.Point(3, 19);
            this.bt_Add.Name = "bt_Add";
            this.bt_Add.Size = new System.Drawing.Size(69, 23);
            this.bt_Add.TabIndex = 1;
            this.bt_Add.Text = "&Thêm";
            this.bt_Add.UseVisualStyleBackColor = true;
            this.bt_Add.Click += new System.EventHandler(this.bt_Add_Click);
            // 
            // bt_Delete
            // 
            this.bt_Delete.Image = global::StockManager.Properties.Resources.Delete_16x16;
            this.bt_Delete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Delete.Location = new System.Drawing.Point(151, 19);
            this.bt_Delete.Name = "bt_Delete";
            this.bt_Delete.Size = new System.Drawing.Size(65, 23);
            this.bt_Delete.TabIndex = 2;
            this.bt_Delete.Text = "&Xóa";
            this.bt_Delete.UseVisualStyleBackColor = true;
            this.bt_Delete.Click += new System.EventHandler(this.bt_Delete_Click);
            // 
            // txtTenLabo
            // 
            this.txtTenLabo.Text = "Nhà cung cấp";
            this.txtTenLabo.Width = 120;
            // 
            // dtFromDate
            // 
            this.dtFromDate.Enabled = false;
            this.dtFromDate.Location = new System.Drawing.Point(112, 13);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Size = new System.Drawing.Size(92, 20);
            this.dtFromDate.TabIndex = 1;
            this.dtFromDate.Value = null;
            // 
            // chkDate
            // 
            this.chkDate.AutoSize = true;
            this.chkDate.Location = new System.Drawing.Point(6, 15);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(105, 17);
            this.chkDate.TabIndex = 0;
            this.chkDate.Text = "Tìm theo ngày từ";
            this.chkDate.UseVisualStyleBackColor = true;
            this.chkDate.CheckedChanged += new System.EventHandler(this.chkDate_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(210, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "đến";
            // 
            // dtToDate
            // 
            this.dtToDate.Enabled = false;
            this.dtToDate.Location = new System.Drawing.Point(238, 13);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(92, 20);
            this.dtToDate.TabIndex = 2;
            this.dtToDate.Value = null;
            // 
            // gbCheckDate
            // 
            this.gbCheckDate.Controls.Add(this.dtToDate);
            this.gbCheckDate.Controls.Add(this.dtFromDate);
            this.gbCheckDate.Controls.Add(this.chkDate);
            this.gbCheckDate.Controls.Add(this.label13);
            this.gbCheckDate.Location = new System.Drawing.Point(391, 9);
            this.gbCheckDate.Name = "gbCheckDate";
            this.gbCheckDate.Size = new System.Drawing.Size(342, 43);
            this.gbCheckDate.TabIndex = 5;
            this.gbCheckDate.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMaMauSearch);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtMaBenhNhanSearch);
            this.groupBox1.Controls.Add(this.txtHoTenBenhNhanSearch);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboLaboSearch);
            this.groupBox1.Controls.Add(this.cboMaterialLaboSearch);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.gbCheckDate);
            this.groupBox1.Controls.Add(this.bt_Search);
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(817, 84);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tìm kiếm";
            // 
            // txtMaMauSearch
            // 
            this.txtMaMauSearch.Location = new System.Drawing.Point(67, 56);
            this.txtMaMauSearch.Name = "txtMaMauSearch";
            this.txtMaMauSearch.Size = new System.Drawing.Size(99, 20);
            this.txtMaMauSearch.TabIndex = 36;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 60);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(45, 13);
            this.label17.TabIndex = 37;
            this.label17.Text = "Mã mẫu";
            // 
            // txtMaBenhNhanSearch
            // 
            this.txtMaBenhNhanSearch.InputType = CtrlLib.NumEdit.NumEditType.Integer;
            this.txtMaBenhNhanSearch.Location = new System.Drawing.Point(262, 57);
            this.txtMaBenhNhanSearch.Max = 2147483647D;
            this.txtMaBenhNhanSearch.MaxLength = 8;
            this.txtMaBenhNhanSearch.MaxOfValue = 3.402823E+38F;
            this.txtMaBenhNhanSearch.Min = 0D;
            this.txtMaBenhNhanSearch.MinOfValue = 0F;
            this.txtMaBenhNhanSearch.Name = "txtMaBenhNhanSearch";
            this.txtMaBenhNhanSearch.Size = new System.Drawing.Size(123, 20);
            this.txtMaBenhNhanSearch.TabIndex = 32;
            // 
            // txtHoTenBenhNhanSearch
            // 
            this.txtHoTenBenhNhanSearch.Location = new System.Drawing.Point(503, 58);
            this.txtHoTenBenhNhanSearch.Name = "txtHoTenBenhNhanSearch";
            this.txtHoTenBenhNhanSearch.Size = new System.Drawing.Size(230, 20);
            this.txtHoTenBenhNhanSearch.TabIndex = 33;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(443, 63);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(54, 13);
            this.label18.TabIndex = 35;
            this.label18.Text = "Họ và tên";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(180, 61);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(76, 13);
            this.label19.TabIndex = 34;
            this.label19.Text = "Mã bệnh nhân";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Nhà C.Cấp";
            // 
            // cboLaboSearch
            // 
            this.cboLaboSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLaboSearch.FormattingEnabled = true;
            this.cboLaboSearch.Location = new System.Drawing.Point(66, 21);
            this.cboLaboSearch.Name = "cboLaboSearch";
            this.cboLaboSearch.Size = new System.Drawing.Size(149, 21);
            this.cboLaboSearch.TabIndex = 0;
            this.cboLaboSearch.SelectedIndexChanged += new System.EventHandler(this.cboLaboSearch_SelectedIndexChanged);
            // 
            // cboMaterialLaboSearch
            // 
            this.cboMaterialLaboSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaterialLaboSearch.FormattingEnabled = true;
            this.cboMaterialLaboSearch.Location = new System.Drawing.Point(262, 22);
            this.cboMaterialLaboSearch.Name = "cboMaterialLaboSearch";
            this.cboMaterialLaboSearch.Size = new System.Drawing.Size(123, 21);
            this.cboMaterialLaboSearch.TabIndex = 1;
            this.cboMaterialLaboSearch.SelectedIndexChanged += new System.EventHandler(this.cboMaterialLaboSearch_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(219, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Vật liệu";
            // 
            // bt_Search
            // 
            this.bt_Search.Image = global::StockManager.Properties.Resources.Zoom_16x161;
            this.bt_Search.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Search.Location = new System.Drawing.Point(739, 18);
            this.bt_Search.Name = "bt_Search";
            this.bt_Search.Size = new System.Drawing.Size(73, 23);
            this.bt_Search.TabIndex = 2;
            this.bt_Search.Text = "&Tìm kiếm";
            this.bt_Search.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Search.UseVisualStyleBackColor = true;
            this.bt_Search.Click += new System.EventHandler(this.bt_Search_Click);
            // 
            // txtTenKhoanChi
            // 
            this.txtTenKhoanChi.Text = "Tên vật liệu";
            this.txtTenKhoanChi.Width = 120;
            // 
            // lv_ExpenseLabo
            // 
            this.lv_ExpenseLabo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lv_ExpenseLabo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.txtTenKhoanChi,
            this.txtTenLabo,
            this.txtNgayChi,
            this.txtDonGia,
            this.txtSoLuong,
            this.txtThanhTien});
            this.lv_ExpenseLabo.FullRowSelect = true;
            this.lv_ExpenseLabo.GridLines = true;
            this.lv_ExpenseLabo.Location = new System.Drawing.Point(3, 115);
            this.lv_ExpenseLabo.MultiSelect = false;
            this.lv_ExpenseLabo.Name = "lv_ExpenseLabo";
            this.lv_ExpenseLabo.ShowItemToolTips = true;
            this.lv_ExpenseLabo.Size = new System.Drawing.Size(540, 465);
            this.lv_ExpenseLabo.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lv_ExpenseLabo.TabIndex = 2;
            this.lv_ExpenseLabo.UseCompatibleStateImageBehavior = false;
            this.lv_ExpenseLabo.View = System.Windows.Forms.View.Details;
            this.lv_ExpenseLabo.SelectedIndexChanged += new System.EventHandler(this.lv_ExpenseLabo_SelectedIndexChanged);
            // 
            // txtDonGia
            // 
            this.txtDonGia.Text = "Đơn giá";
            this.txtDonGia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDonGia.Width = 70;
            // 
            // txtSoLuong
            // 
            this.txtSoLuong.Text = "Số lượng";
            this.txtSoLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSoLuong.Width = 70;
            // 
            // txtThanhTien
            // 
            this.txtThanhTien.Text = "Thành tiền";
            this.txtThanhTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtThanhTien.Width = 80;
            // 
            // bntNhaCungCap
            // 
            this.bntNhaCungCap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntNhaCungCap.Location = new System.Drawing.Point(240, 72);
            this.bntNhaCungCap.Name = "bntNhaCungCap";
            this.bntNhaCungCap.Size = new System.Drawing.Size(28, 23);
            this.bntNhaCungCap.TabIndex = 5;
            this.bntNhaCungCap.Text = "...";
            this.bntNhaCungCap.UseVisualStyleBackColor = true;
            this.bntNhaCungCap.Click += new System.EventHandler(this.bntNhaCungCap_Click);
            // 
            // ExpenseLaboForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.grbSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lv_ExpenseLabo);
            this.Name = "ExpenseLaboForm";
            this.Size = new System.Drawing.Size(872, 595);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grbSave.ResumeLayout(false);
            this.gbCheckDate.ResumeLayout(false);
            this.gbCheckDate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        
    }
}
