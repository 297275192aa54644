using System.ComponentModel;
using DevExpress.XtraEditors;

namespace OrderEntryControls
{
    partial class ConfirmDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmDialog));
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.hideButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chShowNextTime = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowNextTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsPrint.UsePrintStyles = true;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowFocusedFrame = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.TabStop = false;
            this.treeList1.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeList1CustomDrawNodeCell);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Text = Properties.Resources.Yes;
            // 
            // hideButton
            // 
            resources.ApplyResources(this.hideButton, "hideButton");
            this.hideButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hideButton.Name = "hideButton";
            this.hideButton.Text = Properties.Resources.No;
            // 
            // labelControl1
            // 
            this.labelControl1.Text = Properties.Resources.labelText;
            this.labelControl1.Name = "labelControl1";
            // 
            // chShowNextTime
            // 
            resources.ApplyResources(this.chShowNextTime, "chShowNextTime");
            this.chShowNextTime.Name = "chShowNextTime";
            this.chShowNextTime.Properties.AccessibleDescription = resources.GetString("chShowNextTime.Properties.AccessibleDescription");
            this.chShowNextTime.Properties.AccessibleName = resources.GetString("chShowNextTime.Properties.AccessibleName");
            this.chShowNextTime.Properties.AutoHeight = ((bool)(resources.GetObject("chShowNextTime.Properties.AutoHeight")));
            this.chShowNextTime.Properties.Caption = resources.GetString("chShowNextTime.Properties.Caption");
            this.chShowNextTime.Properties.DisplayValueChecked = resources.GetString("chShowNextTime.Properties.DisplayValueChecked");
            this.chShowNextTime.Properties.DisplayValueGrayed = resources.GetString("chShowNextTime.Properties.DisplayValueGrayed");
            this.chShowNextTime.Properties.DisplayValueUnchecked = resources.GetString("chShowNextTime.Properties.DisplayValueUnchecked");
            // 
            // ConfirmDialog
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chShowNextTime);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.treeList1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.Confirm;
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowNextTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraEditors.SimpleButton hideButton;
        private LabelControl labelControl1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraEditors.CheckEdit chShowNextTime;
    }
}
