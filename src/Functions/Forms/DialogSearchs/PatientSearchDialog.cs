/*
 * Finds a patient by part of the name: the list shows the matching patients, and OK or a double
 * click picks one into PatientSelected. Closed without a pick, PatientSelected stays null.
 */
using System;
using System.Windows.Forms;
using Entities;
using ISevicesLib.Factories;

namespace StockManager.Functions.Forms.DialogSearchs
{
    public class PatientSearchDialog : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.Button bt_Search;
        private System.Windows.Forms.ListView lv_Patient;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button bt_OK;
        private System.Windows.Forms.Button bt_Cancel;

        /// <summary>
        /// The given patient's name, if any, is the first search.
        /// </summary>
        public PatientSearchDialog(PatientEntity patient)
        {
            // InitializeComponent must run first because the next lines write to its controls;
            // patient must not be null, and its name fills the box before the first search runs.
            InitializeComponent();
            txtFullName.Text = patient.FullName;
            SearchPatient();
        }

        /// <summary>
        /// Set only in bt_OK_Click; it stays null when the dialog is closed by Hủy, Esc or the
        /// window without a row picked.
        /// </summary>
        public PatientEntity PatientSelected { get; private set; }

        private void SearchPatient()
        {
            // Clearing first makes each search replace the rows instead of adding to them.
            lv_Patient.Items.Clear();
            foreach (PatientEntity objPatient in AbstractServiceFactory.getServiceFactory().CreateBusinessServices().SelectAllPatient_ByName(txtFullName.Text))
            {
                ListViewItem itm = new ListViewItem(new string[] { objPatient.Id.ToString(), objPatient.FullName });
                // The entity rides in Tag so bt_OK_Click can hand it back without another lookup.
                itm.Tag = objPatient;
                lv_Patient.Items.Add(itm);
            }
        }

        private void bt_Search_Click(object sender, EventArgs e)
        {
            SearchPatient();
        }

        private void bt_OK_Click(object sender, EventArgs e)
        {
            // This handler also serves a double click on the list; with no row selected it does
            // nothing and the dialog stays open.
            if (lv_Patient.SelectedItems.Count <= 0) return;
            PatientSelected = lv_Patient.SelectedItems[0].Tag as PatientEntity;
            this.Close();
        }

        /// <summary>
        /// AcceptButton is bt_Search, so Enter in the name box runs a search rather than picking a
        /// row.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.bt_Search = new System.Windows.Forms.Button();
            this.lv_Patient = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.bt_OK = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Họ và tên";
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(80, 12);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new System.Drawing.Size(220, 20);
            this.txtFullName.TabIndex = 0;
            // 
            // bt_Search
            // 
            this.bt_Search.Image = global::StockManager.Properties.Resources.Zoom_16x161;
            this.bt_Search.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Search.Location = new System.Drawing.Point(306, 10);
            this.bt_Search.Name = "bt_Search";
            this.bt_Search.Size = new System.Drawing.Size(80, 23);
            this.bt_Search.TabIndex = 1;
            this.bt_Search.Text = "&Tìm kiếm";
            this.bt_Search.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bt_Search.Click += new System.EventHandler(this.bt_Search_Click);
            // 
            // lv_Patient
            // 
            this.lv_Patient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lv_Patient.FullRowSelect = true;
            this.lv_Patient.GridLines = true;
            this.lv_Patient.Location = new System.Drawing.Point(12, 40);
            this.lv_Patient.MultiSelect = false;
            this.lv_Patient.Name = "lv_Patient";
            this.lv_Patient.Size = new System.Drawing.Size(374, 200);
            this.lv_Patient.TabIndex = 2;
            this.lv_Patient.View = System.Windows.Forms.View.Details;
            this.lv_Patient.DoubleClick += new System.EventHandler(this.bt_OK_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Mã bệnh nhân";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Họ và tên";
            this.columnHeader2.Width = 260;
            // 
            // bt_OK
            // 
            this.bt_OK.Image = global::StockManager.Properties.Resources.Ok_16x16;
            this.bt_OK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_OK.Location = new System.Drawing.Point(230, 248);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(75, 23);
            this.bt_OK.TabIndex = 3;
            this.bt_OK.Text = "&Chọn";
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Image = global::StockManager.Properties.Resources.Cancel_16x16;
            this.bt_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_Cancel.Location = new System.Drawing.Point(311, 248);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_Cancel.TabIndex = 4;
            this.bt_Cancel.Text = "&Hủy";
            // 
            // PatientSearchDialog
            // 
            this.AcceptButton = this.bt_Search;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(398, 283);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFullName);
            this.Controls.Add(this.bt_Search);
            this.Controls.Add(this.lv_Patient);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.bt_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PatientSearchDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tìm bệnh nhân";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
