/*
 * Hosts the stock manager's function forms inside panel_FormHolder and keeps two header command
 * links in step with the module's active function. Init tags function MD_09_02 with the
 * lab-materials link and function MD_09_01 with the clinic-materials link, then subscribes to the
 * module's activate and deactivate events. Clicking a link asks the module to activate that
 * function by id. The module's events come back with the function as sender, and its Tag leads to
 * the link to highlight or clear. Init reads this.Module, so the module must be set before Init
 * runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseImplementModule.Commons.Forms;
using BaseImplementModule.Commons.Functions;
using GenericCommandLink;
using StockManager.Functions.Forms;

namespace StockManager
{
    public class FormSpaceHolder : BaseFormSpaceHolder
    {
        private GenericCommandLink.CommandLink fVatLieuTieuHao;
        private Panel panel_forms;
        private Panel panel_FormHolder;
        private GenericCommandLink.CommandLink cmlExpenseLabo;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	    public FormSpaceHolder()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Private Methods

        #region Properties 

        // Thuoc tinh chua LICENSE_KEY
        public DllProductCodeGenerator.ProductCode LicenseKey 
        {
            // Reads the key held by the object that getEnvironmentVars returns; the form keeps no
            // field of its own for it.
            get
            {

                CommonVariables.EnvironmentVars objEnviroment = CommonVariables.EnvironmentVars.getEnvironmentVars();
                return objEnviroment.LicenseKey;              
            }

            // Writes into the same environment object, so every later read through the getter or
            // getLicenseKey sees the new key.
            set
            {

                CommonVariables.EnvironmentVars objEnviroment = CommonVariables.EnvironmentVars.getEnvironmentVars();
                 objEnviroment.LicenseKey =  value;
            }
        }

        /// <summary>
        /// Method form of the LicenseKey getter, returning the same environment value.
        /// </summary>
        public DllProductCodeGenerator.ProductCode getLicenseKey()
        {
            return this.LicenseKey;
        }


        #endregion
        /// <summary>
        /// initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_forms = new System.Windows.Forms.Panel();
            this.panel_FormHolder = new System.Windows.Forms.Panel();
            this.cmlExpenseLabo = new GenericCommandLink.CommandLink();
            this.fVatLieuTieuHao = new GenericCommandLink.CommandLink();
            this.headerPanel_FunctionButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel_FunctionButton
            // 
            this.headerPanel_FunctionButton.Controls.Add(this.cmlExpenseLabo);
            this.headerPanel_FunctionButton.Controls.Add(this.fVatLieuTieuHao);
            this.headerPanel_FunctionButton.Size = new System.Drawing.Size(749, 42);
            // 
            // panel_forms
            // 
            this.panel_forms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_forms.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel_forms.Location = new System.Drawing.Point(0, 73);
            this.panel_forms.Name = "panel_forms";
            this.panel_forms.Size = new System.Drawing.Size(858, 416);
            this.panel_forms.TabIndex = 6;
            // 
            // panel_FormHolder
            // 
            this.panel_FormHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_FormHolder.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_FormHolder.Location = new System.Drawing.Point(0, 73);
            this.panel_FormHolder.Name = "panel_FormHolder";
            this.panel_FormHolder.Size = new System.Drawing.Size(749, 382);
            this.panel_FormHolder.TabIndex = 6;
            // 
            // cmlExpenseLabo
            // 
            this.cmlExpenseLabo.BackColor = System.Drawing.Color.Transparent;
            this.cmlExpenseLabo.DescriptionText = "";
            this.cmlExpenseLabo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmlExpenseLabo.HeaderText = "Chi vật liệu Labo";
            this.cmlExpenseLabo.Image = global::StockManager.Properties.Resources.md_06_05_logo_on;
            this.cmlExpenseLabo.ImageVerticalAlign = GenericCommandLink.CommandLink.VerticalAlign.Middle;
            this.cmlExpenseLabo.Location = new System.Drawing.Point(10, 5);
            this.cmlExpenseLabo.Name = "cmlExpenseLabo";
            this.cmlExpenseLabo.Size = new System.Drawing.Size(145, 30);
            this.cmlExpenseLabo.TabIndex = 7;
            this.cmlExpenseLabo.Click += new System.EventHandler(this.cmlExpenseLabo_Click);
            // 
            // fVatLieuTieuHao
            // 
            this.fVatLieuTieuHao.BackColor = System.Drawing.Color.Transparent;
            this.fVatLieuTieuHao.DescriptionText = "";
            this.fVatLieuTieuHao.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fVatLieuTieuHao.HeaderText = "Vật liệu phòng khám";
            this.fVatLieuTieuHao.Image = global::StockManager.Properties.Resources.md_login_logo_on;
            this.fVatLieuTieuHao.ImageVerticalAlign = GenericCommandLink.CommandLink.VerticalAlign.Middle;
            this.fVatLieuTieuHao.Location = new System.Drawing.Point(162, 5);
            this.fVatLieuTieuHao.Name = "fVatLieuTieuHao";
            this.fVatLieuTieuHao.Size = new System.Drawing.Size(168, 30);
            this.fVatLieuTieuHao.TabIndex = 9;
            this.fVatLieuTieuHao.Click += new System.EventHandler(this.fVatLieuTieuHao_Click);
            // 
            // FormSpaceHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_FormHolder);
            this.Name = "FormSpaceHolder";
            this.Size = new System.Drawing.Size(749, 455);
            this.Controls.SetChildIndex(this.headerPanel_FunctionButton, 0);
            this.Controls.SetChildIndex(this.panel_FormHolder, 0);
            this.headerPanel_FunctionButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #region Override Methods
        /// <summary>
        /// Override initialization Method
        /// </summary>
        public override void Init()
        {
            // The two handlers below reach a link only through the function's Tag, so a function
            // left untagged never changes any link's look.
            this.Module.getFunctionWithId("MD_09_02").Tag = cmlExpenseLabo;
            this.Module.getFunctionWithId("MD_09_01").Tag = fVatLieuTieuHao;
            this.Module.OnActiveFunction += new EventHandler(Module_OnActiveFunction);
            this.Module.OnUnActiveFunction += new EventHandler(Module_OnUnActiveFunction);

        }
        /// <summary>
        /// Override the Container
        /// </summary>
        public override System.Windows.Forms.Control.ControlCollection FormContainer
        {
            // The base class gets panel_FormHolder's controls as its container, so hosted forms
            // land below the header panel.
            get
            {
                return panel_FormHolder.Controls;
            }
        }
        #endregion

        /// <summary>
        /// The sender must be an AbsFunction whose Tag is a CommandLink; any other sender or Tag is
        /// ignored without error.
        /// </summary>
        private void Module_OnActiveFunction(object sender, EventArgs e)
        {
            AbsFunction objFunc = sender as AbsFunction;
            if (objFunc == null) return;
            CommandLink objCmd = (objFunc.Tag as CommandLink);
            if (objCmd == null) return;
            objCmd.setActive(true);   
        }

        /// <summary>
        /// Mirrors the activate handler and clears the highlight of the link tagged on the
        /// deactivated function.
        /// </summary>
        private void Module_OnUnActiveFunction(object sender, EventArgs e)
        {
            AbsFunction objFunc = sender as AbsFunction;
            if (objFunc == null) return;
            CommandLink objCmd = (objFunc.Tag as CommandLink);
            if (objCmd == null) return;
            objCmd.setActive(false);   
        }

        private void FormSpaceHolder_Load(object sender, EventArgs e)
        {
            this.Module.OnActiveFunction += new EventHandler(Module_OnActiveFunction);
        }

        /// <summary>
        /// Goes through the module by id rather than setting the link directly; the link lights up
        /// when the module raises its activate event.
        /// </summary>
        private void fVatLieuTieuHao_Click(object sender, EventArgs e)
        {
            this.Module.activeWithFunction("MD_09_01");
        }

        private void cmlExpenseLabo_Click(object sender, EventArgs e)
        {
            this.Module.activeWithFunction("MD_09_02");
        }
    }
}
