/*
 * Sets up the materials of the lab suppliers: choosing a lab supplier lists the materials linked to
 * it, and Thêm links the material chosen among all materials to that supplier. The lab expense
 * screen offers a supplier only these materials.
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
    public class MaterialSupplierForm : BaseDialog
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboSupplier;
        private ListViewSorter.ListViewEx lv_Material;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboMaterial;
        private System.Windows.Forms.Button bt_Add;
        private System.Windows.Forms.Button bt_Close;
        private System.ComponentModel.IContainer components = null;

        #region Contructors
        public MaterialSupplierForm()
        {
            InitializeComponent();
            this.FunctionID = "MD_09_02";
        }
        #endregion

        #region Override Methods
        public override void LoadData()
        {
            IParamServices objParamService = AbstractServiceFactory.getServiceFactory().CreateParamServices();
            this.cboMaterial.DisplayMember = "MaterialsName";
            // SelectedValue comes from each item's Entity property; bt_Add_Click and
            // LoadSupplierMaterials cast it with as, so any value not of the expected type reads
            // as null and is treated as no selection.
            this.cboMaterial.ValueMember = "Entity";
            // Display and value members are set before DataSource so the binding already uses them
            // when it picks the first item.
            this.cboMaterial.DataSource = objParamService.SelectAllMaterials();
            // Setting the DataSource selects the first supplier, which lists its materials.
            this.cboSupplier.DisplayMember = "Supplier_Name";
            this.cboSupplier.ValueMember = "Entity";
            this.cboSupplier.DataSource = objParamService.SelectAllSupplierByIsLabo(1);
        }
        #endregion

        #region user action
        private void cboSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change, including the one raised by binding, rebuilds the list from
            // the service.
            LoadSupplierMaterials();
        }

        private void bt_Add_Click(object sender, EventArgs e)
        {
            // Both combos must yield an entity; if either is null a notice is shown and nothing is
            // sent.
            SupplierEntity objSupplier = cboSupplier.SelectedValue as SupplierEntity;
            MaterialsEntity objMaterial = cboMaterial.SelectedValue as MaterialsEntity;
            if (objSupplier == null || objMaterial == null)
            {
                ExMessageBox.Show("Bạn hãy chọn nhà cung cấp vật liệu Labo và vật liệu cần thêm!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The link only pairs the two entities; this method does not look for an existing
                // link for the same pair before inserting.
                Supplier_MaterialsEntity objLink = new Supplier_MaterialsEntity();
                objLink.Supplier = objSupplier;
                objLink.Materials = objMaterial;
                AbstractServiceFactory.getServiceFactory().CreateParamServices().InsertSupplier_Materials(objLink);
                // The list is reloaded from the service only after the insert succeeds; on an
                // exception the rows stay as they were and the error is shown.
                LoadSupplierMaterials();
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

        private void bt_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Lists the materials linked to the chosen supplier.
        /// </summary>
        private void LoadSupplierMaterials()
        {
            // Clearing first means a missing supplier or a null result leaves the list empty
            // instead of showing the previous supplier's materials.
            lv_Material.Items.Clear();
            SupplierEntity objSupplier = cboSupplier.SelectedValue as SupplierEntity;
            if (objSupplier == null) return;
            IList<Supplier_MaterialsEntity> lstLink = AbstractServiceFactory.getServiceFactory().CreateParamServices().SelectSupplier_MaterialsByIdSupplier(objSupplier.Id);
            if (lstLink == null) return;
            foreach (Supplier_MaterialsEntity objLink in lstLink)
            {
                string strPrice = "0";
                // As on the manager screen, strPrice stays "0" when the price does not parse.
                FunctionCommon.ModifyNumber(objLink.Materials.Price.ToString(), ref strPrice);
                ListViewItem itm = new ListViewItem(new string[] { objLink.Materials.MaterialsName, objLink.Materials.UnitType, strPrice });
                // Tag holds the link, not the material, so code reading a row gets both supplier
                // and material.
                itm.Tag = objLink;
                lv_Material.Items.Add(itm);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the controls go with base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cboSupplier and cboMaterial are DropDownList, so the user can only pick a bound item,
        /// never type a value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cboSupplier = new System.Windows.Forms.ComboBox();
            this.lv_Material = new ListViewSorter.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.cboMaterial = new System.Windows.Forms.ComboBox();
            this.bt_Add = new System.Windows.Forms.Button();
            this.bt_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nhà cung cấp";
            // 
            // cboSupplier
            // 
            this.cboSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplier.FormattingEnabled = true;
            this.cboSupplier.Location = new System.Drawing.Point(100, 12);
            this.cboSupplier.Name = "cboSupplier";
            this.cboSupplier.Size = new System.Drawing.Size(250, 21);
            this.cboSupplier.TabIndex = 1;
            this.cboSupplier.SelectedIndexChanged += new System.EventHandler(this.cboSupplier_SelectedIndexChanged);
            // 
            // lv_Material
            // 
            this.lv_Material.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lv_Material.FullRowSelect = true;
            this.lv_Material.GridLines = true;
            this.lv_Material.Location = new System.Drawing.Point(12, 42);
            this.lv_Material.MultiSelect = false;
            this.lv_Material.Name = "lv_Material";
            this.lv_Material.Size = new System.Drawing.Size(440, 250);
            this.lv_Material.TabIndex = 2;
            this.lv_Material.UseCompatibleStateImageBehavior = false;
            this.lv_Material.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tên vật liệu";
            this.columnHeader1.Width = 240;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Đơn vị";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Đơn giá";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 100;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 305);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Vật liệu";
            // 
            // cboMaterial
            // 
            this.cboMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaterial.FormattingEnabled = true;
            this.cboMaterial.Location = new System.Drawing.Point(100, 302);
            this.cboMaterial.Name = "cboMaterial";
            this.cboMaterial.Size = new System.Drawing.Size(250, 21);
            this.cboMaterial.TabIndex = 4;
            // 
            // bt_Add
            // 
            this.bt_Add.Image = global::StockManager.Properties.Resources.Add_16x16;
            this.bt_Add.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Add.Location = new System.Drawing.Point(356, 301);
            this.bt_Add.Name = "bt_Add";
            this.bt_Add.Size = new System.Drawing.Size(96, 23);
            this.bt_Add.TabIndex = 5;
            this.bt_Add.Text = "&Thêm";
            this.bt_Add.UseVisualStyleBackColor = true;
            this.bt_Add.Click += new System.EventHandler(this.bt_Add_Click);
            // 
            // bt_Close
            // 
            this.bt_Close.Image = global::StockManager.Properties.Resources.Close_16x16;
            this.bt_Close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Close.Location = new System.Drawing.Point(377, 335);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(75, 23);
            this.bt_Close.TabIndex = 6;
            this.bt_Close.Text = "&Đóng";
            this.bt_Close.UseVisualStyleBackColor = true;
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // MaterialSupplierForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 370);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboSupplier);
            this.Controls.Add(this.lv_Material);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboMaterial);
            this.Controls.Add(this.bt_Add);
            this.Controls.Add(this.bt_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MaterialSupplierForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vật liệu của nhà cung cấp Labo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
