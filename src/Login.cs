/*
 * A modal sign-in dialog that pre-fills its user name and password by decoding a single saved
 * settings string, then checks new input before accepting it. The Login button first requires an
 * internet connection and then a passing Common.VerifyConnectionDetails call. On success it puts
 * the credentials in Common, encodes and saves them back to settings, and sets DialogResult to OK.
 * Any other way out of the dialog leaves DialogResult at Cancel. The hyperlink opens an account
 * page in the external browser.
 */
using System;
using System.Windows.Forms;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Misc;
using Velnovik.Netlicious.Properties;

namespace Velnovik.Netlicious
{
    internal sealed class Login : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPassword;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLogin;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditGetAnAccount;

        public Login()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            NetliciousStyleController.SetFormStyles(this);

            // Starts as Cancel so that only the success path in simpleButtonLogin_Click reports OK
            // to the caller.
            DialogResult = DialogResult.Cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            hyperLinkEditGetAnAccount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            // One stored string holds both values; DecodeUsername and DecodePassword read back
            // what EncodeDeliciousSettings wrote during a successful login.
            string value = Settings.Default.DeliciousSettings;

            textEditUserName.Text = Utilities.DecodeUsername(value);
            textEditPassword.Text = Utilities.DecodePassword(value);
        }

        private void simpleButtonLogin_Click(object sender, EventArgs e)
        {
            // With no connection the dialog stays open and nothing is verified or saved.
            if (!Utilities.ConnectedToInternet)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this),
                                Resources.Program_NoInternetConnection,
                                Resources.Program_NoInternetConnection_Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Set before verification, so it stays false even when the credentials are rejected.
            Program.WorkOffline = false;

            // Both fields are trimmed before they are verified and saved, so a password typed as "
            // abc " is checked and stored as "abc".
            string userName = textEditUserName.Text.Trim();
            string password = textEditPassword.Text.Trim();

            // On failure the fields keep what was typed and the saved settings are left unchanged.
            if (!Common.VerifyConnectionDetails(userName, password))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this),
                                Resources.Login_InvalidUsernamePassword,
                                Resources.Login_InvalidUsernamePassword_Caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Common.UserName = userName;
            Common.Password = password;

            // Saving here lets the next OnLoad pre-fill both fields with the accepted credentials.
            Settings.Default.DeliciousSettings = Utilities.EncodeDeliciousSettings(userName, password);
            Settings.Default.Save();

            // Setting DialogResult on a modal form closes it, so ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        private void hyperLinkEditGetAnAccount_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            Utilities.OpenUrlInExternalBrowser("http://del.icio.us/register");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run simpleButtonLogin_Click, and CancelButton makes Escape
        /// press the Cancel button, whose DialogResult closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            textEditUserName = new DevExpress.XtraEditors.TextEdit();
            textEditPassword = new DevExpress.XtraEditors.TextEdit();
            labelUserName = new System.Windows.Forms.Label();
            labelPassword = new System.Windows.Forms.Label();
            simpleButtonLogin = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            hyperLinkEditGetAnAccount = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)textEditUserName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEditGetAnAccount.Properties).BeginInit();
            SuspendLayout();
            // 
            // textEditUserName
            // 
            resources.ApplyResources(textEditUserName, "textEditUserName");
            textEditUserName.Name = "textEditUserName";
            // 
            // textEditPassword
            // 
            resources.ApplyResources(textEditPassword, "textEditPassword");
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.PasswordChar = '*';
            // 
            // labelUserName
            // 
            resources.ApplyResources(labelUserName, "labelUserName");
            labelUserName.Name = "labelUserName";
            // 
            // labelPassword
            // 
            resources.ApplyResources(labelPassword, "labelPassword");
            labelPassword.Name = "labelPassword";
            // 
            // simpleButtonLogin
            // 
            resources.ApplyResources(simpleButtonLogin, "simpleButtonLogin");
            simpleButtonLogin.Name = "simpleButtonLogin";
            simpleButtonLogin.Click += new EventHandler(simpleButtonLogin_Click);
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(simpleButtonCancel, "simpleButtonCancel");
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            simpleButtonCancel.Name = "simpleButtonCancel";
            // 
            // hyperLinkEditGetAnAccount
            // 
            resources.ApplyResources(hyperLinkEditGetAnAccount, "hyperLinkEditGetAnAccount");
            hyperLinkEditGetAnAccount.Name = "hyperLinkEditGetAnAccount";
            hyperLinkEditGetAnAccount.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            hyperLinkEditGetAnAccount.Properties.Appearance.Options.UseBackColor = true;
            hyperLinkEditGetAnAccount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            hyperLinkEditGetAnAccount.TabStop = false;
            hyperLinkEditGetAnAccount.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(hyperLinkEditGetAnAccount_OpenLink);
            // 
            // Login
            // 
            AcceptButton = simpleButtonLogin;
            Appearance.BackColor = System.Drawing.SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonCancel;
            Controls.Add(hyperLinkEditGetAnAccount);
            Controls.Add(simpleButtonLogin);
            Controls.Add(simpleButtonCancel);
            Controls.Add(labelPassword);
            Controls.Add(labelUserName);
            Controls.Add(textEditPassword);
            Controls.Add(textEditUserName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.UseWindowsXPTheme = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Login";
            ((System.ComponentModel.ISupportInitialize)textEditUserName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEditGetAnAccount.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
