/*
 * Lists every recorded use of a material in an examination, with row number, material name,
 * quantity and the examination's start date, reading fresh from the business service each time
 * LoadData runs. connectHandler first sets column styles so that sorting treats the number and
 * quantity columns as numbers and the date column by the environment culture. LoadData then fills
 * the rows and re-sorts them. Uses with zero quantity are left out, and a start time that formats
 * as 01-01-0001 is shown as dashes, which the footer labels explain. Closing the dialog returns to
 * MaterialManagerForm through the module.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AppcationExceptions;
using BaseImplementModule.Commons.Forms;
using Entities;
using ISevicesLib;
using ISevicesLib.Factories;
using SupportLibrary.Forms;
using Translator;

namespace StockManager.Functions.Forms
{
    public class DetailUserMaterialInExaminationForm : BaseDialog
    {
        private System.Windows.Forms.Button bt_Close;
        private System.Windows.Forms.Button bt_modify;
        private ListViewSorter.ListViewEx lv_Material;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        #region Contructors
        public DetailUserMaterialInExaminationForm()
        {
            InitializeComponent();
            // Shares function id MD_09_01 with the clinic-materials link that FormSpaceHolder
            // tags.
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
            // Indexes 0, 2 and 3 match the STT, quantity and date columns added in
            // InitializeComponent; reordering those columns means changing these indexes.
            lv_Material.setColumnStyle(0, ListViewSorter.HeaderStyles.ColumnNumberic);
            lv_Material.setColumnStyle(2, ListViewSorter.HeaderStyles.ColumnNumberic);
            lv_Material.setDateColumnStyle(3, CommonVariables.EnvironmentVars.getCultureInfo());
        }
        #endregion

        #region Override Methods
        public override void LoadData()
        {
            LoadUserMaterialInExamination();
            // Rows are added in service order, so they are re-sorted here by the current sort
            // column and styles.
            lv_Material.ReSort();
        }
        #endregion

        #region user action
        private void bt_Close_Click(object sender, EventArgs e)
        {
            this.Close();
            // The dialog closes first, and then the module shows MaterialManagerForm again.
            Module.Show(typeof(MaterialManagerForm));
        }
        #endregion

        #region Properties


        #endregion
        /// <summary>
        /// Load User_Material_InExamination
        /// </summary>
        public void LoadUserMaterialInExamination()
        {
            try
            {
                lv_Material.Items.Clear();

                AbstractServiceFactory objServiceFactory;
                IBusinessServices objBsService;
                objServiceFactory = AbstractServiceFactory.getServiceFactory();
                objBsService = objServiceFactory.CreateBusinessServices();

                IList<Act_MaterialsEntity> lstUserMaterial = objBsService.SelectAllAct_Materials(true);
                Act_MaterialsEntity objpMaterial = null;
                ListViewItem itm = null;
                string strDateofUse;
                for (int i = 0; i < lstUserMaterial.Count; i++)
                {
                    objpMaterial = lstUserMaterial[i];
                    // Entries with zero quantity get no row, but numbering still follows the list
                    // index, so skipped entries leave gaps; quantities 5, 0, 3 give rows numbered
                    // 1 and 3.
                    if (!(objpMaterial.Quantity == 0))
                    {
                        strDateofUse = Communication.Commons.Defines.FunctionCommon.DateTimeToString(objpMaterial.Examination_Act.StartTime);
                        // Any other date text is shown exactly as DateTimeToString returns it.
                        if (strDateofUse.Equals("01-01-0001"))
                        {
                            strDateofUse = "--- ---";
                        }
                        // Shifts i to one-based just for the STT text, and the i-- below restores
                        // it before the loop's own increment; without the restore every other
                        // entry would be skipped.
                        i++;
                        itm = new ListViewItem(new string[] {i.ToString(),                                       
                            objpMaterial.Material.MaterialsName,
                            objpMaterial.Quantity.ToString(),
                            strDateofUse
                        });
                        // The row carries its entity, so code handling a selected row can reach
                        // the full record.
                        itm.Tag = objpMaterial;
                        lv_Material.Items.Add(itm);
                        i--;

                    }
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bt_modify is created hidden and disabled, and no click handler is attached to it here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bt_Close = new System.Windows.Forms.Button();
            this.bt_modify = new System.Windows.Forms.Button();
            this.lv_Material = new ListViewSorter.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_Close
            // 
            this.bt_Close.Image = global::StockManager.Properties.Resources.Close_16x16;
            this.bt_Close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Close.Location = new System.Drawing.Point(505, 392);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(75, 23);
            this.bt_Close.TabIndex = 4;
            this.bt_Close.Text = "&Đóng";
            this.bt_Close.UseVisualStyleBackColor = true;
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // bt_modify
            // 
            this.bt_modify.Enabled = false;
            this.bt_modify.Image = global::StockManager.Properties.Resources._3floppy_unmount_16x16;
            this.bt_modify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_modify.Location = new System.Drawing.Point(416, 393);
            this.bt_modify.Name = "bt_modify";
            this.bt_modify.Size = new System.Drawing.Size(83, 23);
            this.bt_modify.TabIndex = 3;
            this.bt_modify.Text = "&Cập nhật";
            this.bt_modify.UseVisualStyleBackColor = true;
            this.bt_modify.Visible = false;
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
            this.lv_Material.Location = new System.Drawing.Point(13, 3);
            this.lv_Material.MultiSelect = false;
            this.lv_Material.Name = "lv_Material";
            this.lv_Material.Size = new System.Drawing.Size(567, 380);
            this.lv_Material.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lv_Material.TabIndex = 5;
            this.lv_Material.UseCompatibleStateImageBehavior = false;
            this.lv_Material.View = System.Windows.Forms.View.Details;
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
            this.columnHeader4.Text = "Ngày sử dụng";
            this.columnHeader4.Width = 112;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 397);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Ngày sử dụng = --- --- :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 397);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(236, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Thủ thuật sử dụng vật liệu chưa được thực hiện.";
            // 
            // DetailUserMaterialInExaminationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 423);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lv_Material);
            this.Controls.Add(this.bt_Close);
            this.Controls.Add(this.bt_modify);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DetailUserMaterialInExaminationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Xem chi tiết các lần sử dụng";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
