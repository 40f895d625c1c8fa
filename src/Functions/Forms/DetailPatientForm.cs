/*
 * Shows the code and full name of the patient of a lab expense.
 */
using System;
using System.Windows.Forms;
using Entities;

namespace StockManager.Functions.Forms
{
    public class DetailPatientForm : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPatientId;
        private System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.Button bt_Close;

        /// <summary>
        /// patient must not be null, since its Id and FullName are read at once; both boxes are
        /// read-only, so the form shows the values and never writes them back.
        /// </summary>
        public DetailPatientForm(PatientEntity patient)
        {
            InitializeComponent();
            txtPatientId.Text = patient.Id.ToString();
            txtFullName.Text = patient.FullName;
        }

        /// <summary>
        /// bt_Close carries DialogResult.Cancel and is also the CancelButton, so Esc or the button
        /// closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPatientId = new System.Windows.Forms.TextBox();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.bt_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Mã bệnh nhân";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "Họ và tên";
            // 
            // txtPatientId
            // 
            this.txtPatientId.Location = new System.Drawing.Point(100, 12);
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.ReadOnly = true;
            this.txtPatientId.Size = new System.Drawing.Size(80, 20);
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(100, 39);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.ReadOnly = true;
            this.txtFullName.Size = new System.Drawing.Size(220, 20);
            // 
            // bt_Close
            // 
            this.bt_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Close.Location = new System.Drawing.Point(245, 70);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(75, 23);
            this.bt_Close.Text = "&Đóng";
            // 
            // DetailPatientForm
            // 
            this.CancelButton = this.bt_Close;
            this.ClientSize = new System.Drawing.Size(334, 105);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPatientId);
            this.Controls.Add(this.txtFullName);
            this.Controls.Add(this.bt_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DetailPatientForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thông tin bệnh nhân";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
