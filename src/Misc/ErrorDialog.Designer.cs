namespace Velnovik.Netlicious.Misc
{
    partial class ErrorDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                ExclamationImage.Dispose();
                PencilImage.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonDontSend = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDetails = new DevExpress.XtraEditors.SimpleButton();
            this.memoEditExceptionDetail = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonSendError = new DevExpress.XtraEditors.SimpleButton();
            this.transparentPanelIcon = new TransparentPanel();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditExceptionDetail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // simpleButtonDontSend
            // 
            resources.ApplyResources(this.simpleButtonDontSend, "simpleButtonDontSend");
            this.simpleButtonDontSend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonDontSend.Name = "simpleButtonDontSend";
            this.simpleButtonDontSend.Click += new System.EventHandler(this.simpleButtonDontSend_Click);
            // 
            // simpleButtonDetails
            // 
            resources.ApplyResources(this.simpleButtonDetails, "simpleButtonDetails");
            this.simpleButtonDetails.Name = "simpleButtonDetails";
            this.simpleButtonDetails.TabStop = false;
            this.simpleButtonDetails.Click += new System.EventHandler(this.simpleButtonDetails_Click);
            // 
            // memoEditExceptionDetail
            // 
            resources.ApplyResources(this.memoEditExceptionDetail, "memoEditExceptionDetail");
            this.memoEditExceptionDetail.Name = "memoEditExceptionDetail";
            this.memoEditExceptionDetail.Properties.MaxLength = 8130;
            this.memoEditExceptionDetail.Properties.ReadOnly = true;
            this.memoEditExceptionDetail.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoEditExceptionDetail.Properties.WordWrap = false;
            // 
            // simpleButtonSendError
            // 
            resources.ApplyResources(this.simpleButtonSendError, "simpleButtonSendError");
            this.simpleButtonSendError.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonSendError.Name = "simpleButtonSendError";
            this.simpleButtonSendError.Click += new System.EventHandler(this.simpleButtonSendError_Click);
            // 
            // transparentPanelIcon
            // 
            resources.ApplyResources(this.transparentPanelIcon, "transparentPanelIcon");
            this.transparentPanelIcon.Name = "transparentPanelIcon";
            this.transparentPanelIcon.TransparencyKey = System.Drawing.Color.White;
            // 
            // ErrorDialog
            // 
            this.AcceptButton = this.simpleButtonSendError;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.simpleButtonDontSend;
            this.Controls.Add(this.transparentPanelIcon);
            this.Controls.Add(this.simpleButtonSendError);
            this.Controls.Add(this.memoEditExceptionDetail);
            this.Controls.Add(this.simpleButtonDetails);
            this.Controls.Add(this.simpleButtonDontSend);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog";
            ((System.ComponentModel.ISupportInitialize)(this.memoEditExceptionDetail.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDontSend;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDetails;
        private DevExpress.XtraEditors.MemoEdit memoEditExceptionDetail;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSendError;
        private TransparentPanel transparentPanelIcon;
    }
}
