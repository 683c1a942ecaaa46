using System;
using System.Reflection;
using System.Windows.Forms;
using Velnovik.Netlicious.Misc;

namespace Velnovik.Netlicious
{
    /// <summary>
    /// Shows the program's title, version and copyright, read from the assembly's attributes.
    /// </summary>
    internal class AboutBox : BaseForm
    {
        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl labelControlCopyright;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;

        public AboutBox()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            NetliciousStyleController.SetFormStyles(this);

            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyCopyrightAttribute copyright =
                (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            // The window and version texts are format patterns from the resources.
            Text = string.Format(Text, Program.AssemblyTitle);
            // AssemblyTitle falls back to the product name when the title attribute is missing.
            labelControlTitle.Text = Program.AssemblyTitle;
            // The resource text must hold {0}; Version prints all four parts, here 1.0.0.0.
            labelControlVersion.Text = string.Format(labelControlVersion.Text, assembly.GetName().Version);
            labelControlCopyright.Text = copyright != null ? copyright.Copyright : string.Empty;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            labelControlCopyright = new DevExpress.XtraEditors.LabelControl();
            simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            // 
            // labelControlTitle
            // 
            resources.ApplyResources(labelControlTitle, "labelControlTitle");
            labelControlTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            labelControlTitle.Appearance.Options.UseFont = true;
            labelControlTitle.Name = "labelControlTitle";
            // 
            // labelControlVersion
            // 
            resources.ApplyResources(labelControlVersion, "labelControlVersion");
            labelControlVersion.Name = "labelControlVersion";
            // 
            // labelControlCopyright
            // 
            resources.ApplyResources(labelControlCopyright, "labelControlCopyright");
            labelControlCopyright.Name = "labelControlCopyright";
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(simpleButtonOk, "simpleButtonOk");
            simpleButtonOk.DialogResult = DialogResult.OK;
            simpleButtonOk.Name = "simpleButtonOk";
            // 
            // AboutBox
            // 
            AcceptButton = simpleButtonOk;
            Appearance.BackColor = System.Drawing.SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonOk;
            Controls.Add(simpleButtonOk);
            Controls.Add(labelControlCopyright);
            Controls.Add(labelControlVersion);
            Controls.Add(labelControlTitle);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.UseWindowsXPTheme = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
