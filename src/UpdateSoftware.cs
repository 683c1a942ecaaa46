/*
 * A dialog that reports an available software update. The caller supplies a SoftwareUpdateInfo
 * through the constructor or the property before the form loads. OnLoad uses the resource text of
 * the two version labels as format strings, filling one with the running program's title and the
 * other with the update's Name, and shows the update's Url as a link. Clicking the link opens its
 * text in the external browser, and OK closes the dialog. SoftwareUpdateInfo is a plain holder of
 * three strings.
 */
using System;
using System.Windows.Forms;
using Velnovik.Netlicious.Misc;
using Velnovik.Netlicious.Properties;

namespace Velnovik.Netlicious
{
    internal class UpdateSoftware : BaseForm
    {
        private SoftwareUpdateInfo _SoftwareUpdateInfo;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControlCurrentVersion;
        private DevExpress.XtraEditors.LabelControl labelControlNewVersion;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditDownloadUrl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        public UpdateSoftware()
        {
            InitializeComponent();
            NetliciousStyleController.SetFormStyles(this);
        }

        public UpdateSoftware(SoftwareUpdateInfo softwareUpdateInfo)
        {
            InitializeComponent();
            NetliciousStyleController.SetFormStyles(this);
            SoftwareUpdateInfo = softwareUpdateInfo;
        }

        public SoftwareUpdateInfo SoftwareUpdateInfo
        {
            get { return _SoftwareUpdateInfo; }
            set { _SoftwareUpdateInfo = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            hyperLinkEditDownloadUrl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            // Without update info the labels keep their unformatted resource text. Info assigned
            // after load is never shown.
            if (SoftwareUpdateInfo != null)
            {
                // The label's own text is the format, so "Current: {0}" becomes "Current: "
                // followed by AssemblyTitle.
                labelControlCurrentVersion.Text = string.Format(labelControlCurrentVersion.Text, Program.AssemblyTitle);
                labelControlNewVersion.Text = string.Format(labelControlNewVersion.Text, SoftwareUpdateInfo.Name);
                hyperLinkEditDownloadUrl.Text = SoftwareUpdateInfo.Url;
            }
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void hyperLinkEditDownloadUrl_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // EditValue holds the link text set from Url. Setting Handled stops the editor's own
            // link handling, so only OpenUrlInExternalBrowser opens it.
            Utilities.OpenUrlInExternalBrowser(e.EditValue.ToString());
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateSoftware));
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControlCurrentVersion = new DevExpress.XtraEditors.LabelControl();
            labelControlNewVersion = new DevExpress.XtraEditors.LabelControl();
            hyperLinkEditDownloadUrl = new DevExpress.XtraEditors.HyperLinkEdit();
            simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEditDownloadUrl.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Name = "labelControl1";
            // 
            // labelControlCurrentVersion
            // 
            resources.ApplyResources(labelControlCurrentVersion, "labelControlCurrentVersion");
            labelControlCurrentVersion.Name = "labelControlCurrentVersion";
            // 
            // labelControlNewVersion
            // 
            resources.ApplyResources(labelControlNewVersion, "labelControlNewVersion");
            labelControlNewVersion.Name = "labelControlNewVersion";
            // 
            // hyperLinkEditDownloadUrl
            // 
            resources.ApplyResources(hyperLinkEditDownloadUrl, "hyperLinkEditDownloadUrl");
            hyperLinkEditDownloadUrl.Name = "hyperLinkEditDownloadUrl";
            hyperLinkEditDownloadUrl.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            hyperLinkEditDownloadUrl.Properties.Appearance.Options.UseBackColor = true;
            hyperLinkEditDownloadUrl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            hyperLinkEditDownloadUrl.TabStop = false;
            hyperLinkEditDownloadUrl.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(hyperLinkEditDownloadUrl_OpenLink);
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(simpleButtonOk, "simpleButtonOk");
            simpleButtonOk.Name = "simpleButtonOk";
            simpleButtonOk.Click += new EventHandler(simpleButtonOk_Click);
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // UpdateSoftware
            // 
            AcceptButton = simpleButtonOk;
            Appearance.BackColor = System.Drawing.SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelControl2);
            Controls.Add(simpleButtonOk);
            Controls.Add(hyperLinkEditDownloadUrl);
            Controls.Add(labelControlNewVersion);
            Controls.Add(labelControlCurrentVersion);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.UseWindowsXPTheme = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateSoftware";
            SizeGripStyle = SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)hyperLinkEditDownloadUrl.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    internal class SoftwareUpdateInfo
    {
        private string _Name;
        private string _Version;
        private string _Url;

        public SoftwareUpdateInfo()
        {
            // The chained assignment sets all three to empty, so a default instance has no null
            // strings.
            Name = Version = Url = string.Empty;
        }

        /// <summary>
        /// Values are stored as given, with no null or format checks.
        /// </summary>
        public SoftwareUpdateInfo(string name, string version, string url)
        {
            Name = name;
            Version = version;
            Url = url;
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
    }
}
