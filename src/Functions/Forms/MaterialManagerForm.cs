/*
 * Start screen of function MD_09_01: lists every clinic material with its unit, price, current
 * quantity and last receive date, read fresh from the service each time the module shows it. Its
 * two buttons open the restocking and usage dialogs through the module.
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
    public class MaterialManagerForm : BaseForm
    {
        private ListViewSorter.ListViewEx lv_Material;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button bt_AdditionalMaterial;
        private System.Windows.Forms.Button bt_UserMaterial;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Contructors
        public MaterialManagerForm()
        {
            InitializeComponent();
            this.FunctionID = "MD_09_01";
        }
        /// <summary>
        /// Implement to connect the handler
        /// </summary>
        public override void connectHandler()
        {
            // Setting runs before base.connectHandler so the column styles are in place before the
            // base class does anything with the list.
            this.Setting();
            base.connectHandler();
        }
        private void Setting()
        {
            // Indexes 2, 3 and 4 are the price, quantity and last-receive-date columns.
            lv_Material.setColumnStyle(2, ListViewSorter.HeaderStyles.ColumnNumberic);
            lv_Material.setColumnStyle(3, ListViewSorter.HeaderStyles.ColumnNumberic);
            lv_Material.setDateColumnStyle(4, CommonVariables.EnvironmentVars.getCultureInfo());
        }
        #endregion

        #region Override Methods
        public override void LoadData()
        {
            LoadMaterials();
            // ReSort follows the rebuild because the rows it orders exist only once LoadMaterials
            // has filled the list.
            lv_Material.ReSort();
        }
        #endregion

        #region user action
        private void bt_AdditionalMaterial_Click(object sender, EventArgs e)
        {
            // Neither button builds a form itself: each passes the form type to Module.Show.
            Module.Show(typeof(DetailAdditionalMaterialForm));
        }

        private void bt_UserMaterial_Click(object sender, EventArgs e)
        {
            Module.Show(typeof(DetailUserMaterialInExaminationForm));
        }
        #endregion

        /// <summary>
        /// Load Materials
        /// </summary>
        public void LoadMaterials()
        {
            try
            {
                // The list is cleared first so each load replaces the rows; if the service call
                // fails the list stays empty, and if a later row fails the rows added before it
                // remain.
                lv_Material.Items.Clear();

                AbstractServiceFactory objServiceFactory = AbstractServiceFactory.getServiceFactory();
                IParamServices objParamService = objServiceFactory.CreateParamServices();

                IList<MaterialsEntity> lstMaterial = objParamService.SelectAllMaterials();
                foreach (MaterialsEntity objpMaterial in lstMaterial)
                {
                    // strPrice keeps "0" unless ModifyNumber parses the price; a Price of 450000
                    // becomes "450,000" under a culture that groups thousands with commas.
                    string strPrice = "0";
                    FunctionCommon.ModifyNumber(objpMaterial.Price.ToString(), ref strPrice);
                    // The five cells follow the header order name, unit, price, quantity, last
                    // receive date; moving one breaks the styles that Setting applies by index.
                    ListViewItem itm = new ListViewItem(new string[] {objpMaterial.MaterialsName,
                        objpMaterial.UnitType,
                        strPrice,
                        objpMaterial.CurentQuantity.ToString(),
                        FunctionCommon.DateTimeToString(objpMaterial.DateLastReceive),
                    });
                    itm.Tag = objpMaterial;
                    lv_Material.Items.Add(itm);
                }
                // An empty list leaves nothing selected; otherwise the first row is selected
                // before LoadData re-sorts.
                if (lv_Material.Items.Count > 0)
                    lv_Material.Items[0].Selected = true;
            }
            catch (CommonException ex)
            {
                // A CommonException shows its own translated text; any other exception shows the
                // generic message with its text appended. Either way the form stays open with
                // whatever rows were added.
                ExMessageBox.Show(ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExMessageBox.Show(ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls go with base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lv_Material starts with Ascending sorting and is anchored on all four sides, so it grows
        /// with the form while the two buttons stay at the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lv_Material = new ListViewSorter.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.bt_AdditionalMaterial = new System.Windows.Forms.Button();
            this.bt_UserMaterial = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lv_Material
            // 
            this.lv_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_Material.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lv_Material.FullRowSelect = true;
            this.lv_Material.GridLines = true;
            this.lv_Material.Location = new System.Drawing.Point(3, 3);
            this.lv_Material.MultiSelect = false;
            this.lv_Material.Name = "lv_Material";
            this.lv_Material.Size = new System.Drawing.Size(640, 380);
            this.lv_Material.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lv_Material.TabIndex = 0;
            this.lv_Material.UseCompatibleStateImageBehavior = false;
            this.lv_Material.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tên vật liệu";
            this.columnHeader1.Width = 220;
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
            // columnHeader4
            // 
            this.columnHeader4.Text = "Số lượng";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 90;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Ngày nhập cuối";
            this.columnHeader5.Width = 112;
            // 
            // bt_AdditionalMaterial
            // 
            this.bt_AdditionalMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_AdditionalMaterial.Image = global::StockManager.Properties.Resources.Zoom_16x16;
            this.bt_AdditionalMaterial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_AdditionalMaterial.Location = new System.Drawing.Point(3, 389);
            this.bt_AdditionalMaterial.Name = "bt_AdditionalMaterial";
            this.bt_AdditionalMaterial.Size = new System.Drawing.Size(180, 23);
            this.bt_AdditionalMaterial.TabIndex = 1;
            this.bt_AdditionalMaterial.Text = "Xem chi tiết các lần nhập";
            this.bt_AdditionalMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_AdditionalMaterial.UseVisualStyleBackColor = true;
            this.bt_AdditionalMaterial.Click += new System.EventHandler(this.bt_AdditionalMaterial_Click);
            // 
            // bt_UserMaterial
            // 
            this.bt_UserMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_UserMaterial.Image = global::StockManager.Properties.Resources.Zoom_16x16;
            this.bt_UserMaterial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_UserMaterial.Location = new System.Drawing.Point(189, 389);
            this.bt_UserMaterial.Name = "bt_UserMaterial";
            this.bt_UserMaterial.Size = new System.Drawing.Size(190, 23);
            this.bt_UserMaterial.TabIndex = 2;
            this.bt_UserMaterial.Text = "Xem chi tiết các lần sử dụng";
            this.bt_UserMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_UserMaterial.UseVisualStyleBackColor = true;
            this.bt_UserMaterial.Click += new System.EventHandler(this.bt_UserMaterial_Click);
            // 
            // MaterialManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lv_Material);
            this.Controls.Add(this.bt_AdditionalMaterial);
            this.Controls.Add(this.bt_UserMaterial);
            this.Name = "MaterialManagerForm";
            this.Size = new System.Drawing.Size(646, 415);
            this.ResumeLayout(false);
        }
    }
}
