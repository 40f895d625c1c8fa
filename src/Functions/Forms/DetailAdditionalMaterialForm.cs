/*
 * Lists every restocking entry from the business service with its id, material name, quantity and
 * receive date, and holds an update path that writes the listed quantities back. LoadData fills
 * the list and then re-sorts it, after connectHandler has set numeric and culture-date column
 * styles. Clicking a cell enables bt_modify, whose click runs UpdateAdditionalMaterial and then
 * reloads the list so the rows show what was stored. The update re-reads all entries from the
 * service and pairs each one with the list row that shows its Id. For each pair it raises the
 * stock material's quantity by that row's quantity and saves the entry with the current time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AppcationExceptions;
using BaseImplementModule.Commons.Forms;
using Communication.Commons.Defines;
using Entities;
using ISevicesLib;
using ISevicesLib.Factories;
using SupportLibrary.Forms;
using Translator;

namespace StockManager.Functions.Forms
{
    public class DetailAdditionalMaterialForm : BaseDialog
    {
        private System.Windows.Forms.Button bt_modify;
        private ListViewSorter.ListViewEx lv_Material;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button bt_Close;
        private System.ComponentModel.IContainer components = null;

        #region Contructors
        public DetailAdditionalMaterialForm()
        {
            InitializeComponent();
            // Shares function id MD_09_01 with the usage dialog and the clinic-materials link.
            this.FunctionID = "MD_09_01";
        }
        /// <summary>
        /// Implement to connect the handler
        /// </summary>
        public override void connectHandler()
        {
            //Implement to event handle
            this.Setting();
            base.connectHandler();

        }
        private void Setting()
        {
            // Indexes 0, 2 and 3 are the id, quantity and receive-date columns set up in
            // InitializeComponent.
            lv_Material.setColumnStyle(0, ListViewSorter.HeaderStyles.ColumnNumberic);
            lv_Material.setColumnStyle(2, ListViewSorter.HeaderStyles.ColumnNumberic);
            lv_Material.setDateColumnStyle(3, CommonVariables.EnvironmentVars.getCultureInfo());
        }
        #endregion

        #region Override Methods
        public override void LoadData()
        {
            LoadAdditionalMaterial();
            // Rows are added in service order, so they are sorted here by the current sort column.
            lv_Material.ReSort();
        }
        #endregion

        #region user action
        private void bt_Close_Click(object sender, EventArgs e)
        {
            this.Close();
            Module.Show(typeof(MaterialManagerForm));
        }
        #endregion

        #region Properties


        #endregion
        /// <summary>
        /// Load Additional Material
        /// </summary>
        public void LoadAdditionalMaterial()
        {
            try
            {
                lv_Material.Items.Clear();

                AbstractServiceFactory objServiceFactory;
                IBusinessServices objBsService;
                objServiceFactory = AbstractServiceFactory.getServiceFactory();
                objBsService = objServiceFactory.CreateBusinessServices();

                // Unlike the usage dialog, the first column holds the entry's Id rather than a
                // running number, and UpdateAdditionalMaterial reads that Id back from the row.
                IList<AdditionalMaterialEntity> lstAdditionalMaterial = objBsService.SelectAllAdditionalMaterial();
                AdditionalMaterialEntity objpMaterial = null;
                ListViewItem itm = null;
                for (int i = 0; i < lstAdditionalMaterial.Count; i++)
                {
                    objpMaterial = lstAdditionalMaterial[i];
                    
                    itm = new ListViewItem(new string[] {objpMaterial.Id.ToString(),
                        objpMaterial.Material.MaterialsName,
                        objpMaterial.Quantity.ToString(),
                        FunctionCommon.DateTimeToString(objpMaterial.DateReceive),
                    });
                    itm.Tag = objpMaterial;
                    lv_Material.Items.Add(itm);
                }
                if (lv_Material.Items.Count > 0)
                    lv_Material.Items[0].Selected = true;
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
        /// Any sub-item click enables the update button; nothing in this form disables it again.
        /// </summary>
        private void lv_Material_SubItemClicked(object sender, ListViewSorter.SubItemEventArgs e)
        {
            bt_modify.Enabled = true;
        }
        /// <summary>
        /// Chắc chắn có vật liệu
        /// update thêm vào số lượng 
        /// Gọi thêm 1 cái Messagebox
        /// </summary>
        public void UpdateAdditionalMaterial()
        {
            // Both entity objects are reused across iterations, and each pass overwrites their
            // fields before the two update calls.
            try
            {
                AbstractServiceFactory objServiceFactory;
                IBusinessServices objBsService;
                objServiceFactory = AbstractServiceFactory.getServiceFactory();
                objBsService = objServiceFactory.CreateBusinessServices();

                MaterialsEntity objpMaterial = new MaterialsEntity();
                AdditionalMaterialEntity objpAdditionalMaterial = new AdditionalMaterialEntity();
                IList<AdditionalMaterialEntity> lstAdditionalMaterial = objBsService.SelectAllAdditionalMaterial();
                // Service entry i is paired with the row that shows its Id, whatever the list's
                // sort order. An entry with no row ends the loop through the catch; updates
                // already saved remain and the error is shown.
                for (int i = 0; i < lstAdditionalMaterial.Count; i++)
                {
                    ListViewItem row = null;
                    foreach (ListViewItem item in lv_Material.Items)
                        if (item.SubItems[0].Text == lstAdditionalMaterial[i].Id.ToString()) row = item;
                    //load
                    objpMaterial.Id = lstAdditionalMaterial[i].Material.Id;
                    objpMaterial.MaterialsName = lstAdditionalMaterial[i].Material.MaterialsName.ToString();
                    objpMaterial.UnitType = lstAdditionalMaterial[i].Material.UnitType.ToString();
                    objpMaterial.Price = lstAdditionalMaterial[i].Material.Price;
                    objpMaterial.Description = lstAdditionalMaterial[i].Material.Description;
                    objpMaterial.DateLastReceive = System.DateTime.Now;
                    objpMaterial.CurentQuantity = lstAdditionalMaterial[i].Material.CurentQuantity;
                    // Update lên
                    objpMaterial.CurentQuantity = objpMaterial.CurentQuantity + System.Convert.ToInt32(row.SubItems[2].Text);
                    // Column 2 text such as "12" parses to 12; non-integer text throws a
                    // FormatException, which ends the loop through the catch.
                    objpAdditionalMaterial.Quantity = System.Convert.ToInt32(row.SubItems[2].Text);
                    // The material is saved before its entry, so if the entry update fails the
                    // material change has already been written.
                    objBsService.UpdateMaterials(objpMaterial);
                    // The entry id comes back from column 0, which LoadAdditionalMaterial filled
                    // with the entity's Id.
                    objpAdditionalMaterial.Id = System.Convert.ToInt32(row.SubItems[0].Text);
                    objpAdditionalMaterial.Material = objpMaterial;
                    // The receive date is reset to the time of the update, not kept from the
                    // original entry.
                    objpAdditionalMaterial.DateReceive = System.DateTime.Now;
                    objBsService.UpdateAdditionalMaterial(objpAdditionalMaterial);
                    // Later entries of the same material start from the stock just saved.
                    for (int k = i + 1; k < lstAdditionalMaterial.Count; k++)
                        if (lstAdditionalMaterial[k].Material.Id == objpMaterial.Id) lstAdditionalMaterial[k].Material.CurentQuantity = objpMaterial.CurentQuantity;
                }
                // Shown only after every row has been saved; an exception shows its error instead.
                ExMessageBox.Show("Bạn đã sửa số lượng thành công !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);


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

        private void bt_modify_Click(object sender, EventArgs e)
        {
            // Reloading afterwards rebuilds every row and its Tag from the values the service now
            // returns.
            UpdateAdditionalMaterial();
            LoadAdditionalMaterial();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bt_modify is created hidden and disabled, and it becomes enabled only through the
        /// SubItemClicked handler wired below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lv_Material = new ListViewSorter.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.bt_Close = new System.Windows.Forms.Button();
            this.bt_modify = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lv_Material
            // 
            this.lv_Material.AllowColumnReorder = true;
            this.lv_Material.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lv_Material.DoubleClickActivation = false;
            this.lv_Material.FullRowSelect = true;
            this.lv_Material.GridLines = true;
            this.lv_Material.Location = new System.Drawing.Point(12, 2);
            this.lv_Material.MultiSelect = false;
            this.lv_Material.Name = "lv_Material";
            this.lv_Material.Size = new System.Drawing.Size(567, 380);
            this.lv_Material.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lv_Material.TabIndex = 0;
            this.lv_Material.UseCompatibleStateImageBehavior = false;
            this.lv_Material.View = System.Windows.Forms.View.Details;
            this.lv_Material.SubItemClicked += new ListViewSorter.SubItemEventHandler(this.lv_Material_SubItemClicked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "STT";
            this.columnHeader1.Width = 97;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tên vật liệu";
            this.columnHeader2.Width = 240;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Số lượng";
            this.columnHeader3.Width = 108;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Ngày nhập";
            this.columnHeader4.Width = 112;
            // 
            // bt_Close
            // 
            this.bt_Close.Image = global::StockManager.Properties.Resources.Close_16x16;
            this.bt_Close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Close.Location = new System.Drawing.Point(505, 388);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(75, 23);
            this.bt_Close.TabIndex = 2;
            this.bt_Close.Text = "&Đóng";
            this.bt_Close.UseVisualStyleBackColor = true;
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // bt_modify
            // 
            this.bt_modify.Enabled = false;
            this.bt_modify.Image = global::StockManager.Properties.Resources._3floppy_unmount_16x16;
            this.bt_modify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_modify.Location = new System.Drawing.Point(416, 388);
            this.bt_modify.Name = "bt_modify";
            this.bt_modify.Size = new System.Drawing.Size(83, 23);
            this.bt_modify.TabIndex = 1;
            this.bt_modify.Text = "&Cập nhật";
            this.bt_modify.UseVisualStyleBackColor = true;
            this.bt_modify.Visible = false;
            this.bt_modify.Click += new System.EventHandler(this.bt_modify_Click);
            // 
            // DetailAdditionalMaterialForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 423);
            this.Controls.Add(this.lv_Material);
            this.Controls.Add(this.bt_Close);
            this.Controls.Add(this.bt_modify);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimizeBox = false;
            this.Name = "DetailAdditionalMaterialForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Xem chi tiết các lần nhập";
            this.ResumeLayout(false);
        }

    }
}
