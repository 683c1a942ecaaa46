/*
 * Edits user preferences in a modal dialog: OnLoad copies the stored settings and the Windows Run
 * registry entry into the controls. Several controls are data-bound to Settings.Default with
 * OnPropertyChanged, so their edits reach the in-memory settings at once. Cancel therefore reloads
 * the settings to throw those edits away. Save checks changed credentials or API address with
 * Common.VerifyConnectionDetails before applying them, then writes the update interval and Run
 * entry, persists the settings and sets DialogResult to OK. The API address box is normalised when
 * focus leaves it and flagged when it is left empty.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using Microsoft.Win32;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Misc;
using Props = Velnovik.Netlicious.Properties;

#endregion


namespace Velnovik.Netlicious
{
  internal sealed class Preferences : BaseForm
  {
    #region Designer Fields

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.TextEdit textEditUserName;
    private DevExpress.XtraEditors.TextEdit textEditPassword;
    private System.Windows.Forms.Label labelUserName;
    private System.Windows.Forms.Label labelPassword;
    private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
    private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    private DevExpress.XtraEditors.CheckEdit checkEditAutoRefreshDeliciousData;
    private DevExpress.XtraEditors.SpinEdit spinEditAutoRefreshDeliciousDataInterval;
    private System.Windows.Forms.Label labelAutoRefreshDeliciousDataInterval;
    private DevExpress.XtraEditors.CheckEdit checkEditCheckForUpdates;
    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCheckForUpdates;
    private DevExpress.XtraEditors.SimpleButton simpleButtonCheckForUpdates;
    private DevExpress.XtraEditors.LabelControl labelControlLastCheck;
    private DevExpress.XtraEditors.CheckEdit checkEditMinimizeToTray;
    private DevExpress.XtraEditors.CheckEdit checkEditAutoRun;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl;
    private DevExpress.XtraTab.XtraTabPage xtraTabPageGeneral;
    private DevExpress.XtraTab.XtraTabPage xtraTabPageSoftwareUpdates;
    private DevExpress.XtraTab.XtraTabPage xtraTabPageAdvanced;
    private System.Windows.Forms.Label label1;
    private DevExpress.XtraEditors.SimpleButton simpleButtonUseDefaultUri;
    private DevExpress.XtraEditors.TextEdit textEditApiUri;
    /// <summary>
    /// Shows an error icon beside textEditApiUri while the address is empty;
    /// textEditApiUri_Validated sets and clears it.
    /// </summary>
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.Label label2;

    #endregion

    #region Constructors

    public Preferences()
    {
      InitializeComponent();

      // avoid designer winges!
      if (DesignMode != true)
      {
        NetliciousStyleController.SetFormStyles(this);
        // The dialog result starts as Cancel; only a completed simpleButtonSave_Click sets it to
        // OK.
        DialogResult = DialogResult.Cancel;
      }
    }

    #endregion

    #region Overridden Methods

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      string settings = Velnovik.Netlicious.Properties.Settings.Default.DeliciousSettings;

      // Username and password share one encoded settings string and are decoded separately to fill
      // the two boxes.
      textEditUserName.Text = Utilities.DecodeUsername(settings);
      textEditPassword.Text = Utilities.DecodePassword(settings);

      // Mirrors checkEditAutoRefresh_CheckedChanged so the interval box starts enabled or disabled
      // to match the bound checkbox.
      spinEditAutoRefreshDeliciousDataInterval.Enabled = checkEditAutoRefreshDeliciousData.Checked;

      // -1 means update checks are off; any other value is the combo index, e.g. 2 selects the
      // third item. When off, index 0 is preselected so re-enabling the checkbox shows a value.
      if (Props.Settings.Default.CheckForNetliciousUpdates == -1)
      {
        checkEditCheckForUpdates.Checked = false;
        comboBoxEditCheckForUpdates.Enabled = false;
        comboBoxEditCheckForUpdates.SelectedIndex = 0;  // weekly
      }
      else
      {
        checkEditCheckForUpdates.Checked = true;
        comboBoxEditCheckForUpdates.Enabled = true;
        comboBoxEditCheckForUpdates.SelectedIndex = Props.Settings.Default.CheckForNetliciousUpdates;
      }

      DateTime dt = DateTime.MinValue;

      // Any exception while reading the stored time leaves dt at MinValue, which is shown as
      // "Never".
      try
      {
        dt = Props.Settings.Default.LastCheckedForNetliciousUpdates;
      }
      catch (Exception)
      {
      }

      if (dt == DateTime.MinValue)
      {
        labelControlLastCheck.Text = String.Format(Props.Resources.Preferences_LastUpdated, "Never");
      }
      else
      {
        labelControlLastCheck.Text = String.Format(Props.Resources.Preferences_LastUpdated, dt.ToShortDateString() + " " + dt.ToShortTimeString());
      }

      // OpenSubKey yields null when the Run key is absent. Only the presence of the value sets the
      // checkbox; its data is not compared with the executable path.
      using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(NetliciousStartupRegistryKey))
      {
        object value = (runKey != null) ? runKey.GetValue(NetliciousStartupValueName) : null;

        checkEditAutoRun.Checked = (value != null);
      }

      ActiveControl = textEditUserName;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Private Event Handlers

    private void simpleButtonCancel_Click(object sender, EventArgs e)
    {
      // Bound controls have already written their edits into Settings.Default, so Reload restores
      // the persisted values. The designer gives this button DialogResult.Cancel, which closes the
      // dialog.
      Velnovik.Netlicious.Properties.Settings.Default.Reload();
    }

    private void simpleButtonSave_Click(object sender, EventArgs e)
    {
      string username = textEditUserName.Text.Trim();
      string password = textEditPassword.Text.Trim();
      string apiUri = textEditApiUri.Text.Trim();

      string settings = Velnovik.Netlicious.Properties.Settings.Default.DeliciousSettings;

      string oldUsername = Utilities.DecodeUsername(settings);
      string oldPassword = Utilities.DecodePassword(settings);
      string oldApiUri = Common.ApiUri;

      // Connection details are verified only when one of the three differs. The old API address
      // comes from Common.ApiUri, not from the bound setting.
      if (username != oldUsername || password != oldPassword || apiUri != oldApiUri)
      {
        // On failure the method returns before anything is saved, and DialogResult stays Cancel,
        // so the dialog remains open for correction.
        if (Common.VerifyConnectionDetails(username, password, apiUri) != true)
        {
          XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this), "oops... This username/password combination seems to be invalid.");
          return;
        }

        Program.WorkOffline = false;

        Common.ApiUri = apiUri;
        Common.UserName = username;
        Common.Password = password;

        // Only username and password are encoded here; the API address reaches the DeliciousApi
        // setting through the textEditApiUri binding.
        Velnovik.Netlicious.Properties.Settings.Default.DeliciousSettings = Utilities.EncodeDeliciousSettings(username, password);
      }

      // Reverses the mapping used in OnLoad: unchecked stores -1, otherwise the selected combo
      // index.
      if (checkEditCheckForUpdates.Checked != true)
      {
        Velnovik.Netlicious.Properties.Settings.Default.CheckForNetliciousUpdates = -1;
      }
      else
      {
        Velnovik.Netlicious.Properties.Settings.Default.CheckForNetliciousUpdates = comboBoxEditCheckForUpdates.SelectedIndex;
      }

      // CreateSubKey opens the Run key or creates it. DeleteValue with false does not throw when
      // the value is already missing.
      using (RegistryKey runKey = Registry.CurrentUser.CreateSubKey(NetliciousStartupRegistryKey))
      {
        if (checkEditAutoRun.Checked != true)
        {
          runKey.DeleteValue(NetliciousStartupValueName, false);
        }
        else
        {
          runKey.SetValue(NetliciousStartupValueName, Application.ExecutablePath);
        }
      }

      // Persists the values set above together with those written by the bound controls.
      Velnovik.Netlicious.Properties.Settings.Default.Save();

      DialogResult = DialogResult.OK;
    }

    #endregion
    #region Private Event Handlers

    private void checkEditAutoRefresh_CheckedChanged(object sender, EventArgs e)
    {
      spinEditAutoRefreshDeliciousDataInterval.Enabled = checkEditAutoRefreshDeliciousData.Checked;
    }

    private void checkEditCheckForUpdates_CheckedChanged(object sender, EventArgs e)
    {
      comboBoxEditCheckForUpdates.Enabled = checkEditCheckForUpdates.Checked;
    }

    private void simpleButtonCheckForUpdates_Click(object sender, EventArgs e)
    {
      // The label is rebuilt from whatever the last-check setting holds after the call returns.
      Program.CheckForSoftwareUpdates(true, true);
      labelControlLastCheck.Text = String.Format(Velnovik.Netlicious.Properties.Resources.Preferences_LastUpdated, Props.Settings.Default.LastCheckedForNetliciousUpdates.ToShortDateString() + " " + Props.Settings.Default.LastCheckedForNetliciousUpdates.ToShortTimeString());
    }

    private void textEditApiUri_Leave(object sender, EventArgs e)
    {
      string url = textEditApiUri.Text.Trim();

      // Empty text is left unchanged so textEditApiUri_Validated can flag it.
      if (url.Length == 0)
      {
        return;
      }

      string sanitizedUrl;

      if (url.IndexOf("://") >= 0)
      {
        sanitizedUrl = url;
      }
      else
      {
        sanitizedUrl = "http://" + url;
      }

      if (sanitizedUrl.EndsWith("/") != true)
      {
        sanitizedUrl += "/";
      }

      textEditApiUri.Text = sanitizedUrl;
    }

    /// <summary>
    /// Validated runs after Leave, so it sees the normalised text. Empty text sets the error;
    /// anything else clears all errors on the provider.
    /// </summary>
    private void textEditApiUri_Validated(object sender, EventArgs e)
    {
      if (DesignMode == true)
      {
        return;
      }

      string url = textEditApiUri.Text.Trim();

      if (url.Length == 0)
      {
        errorProvider.SetError(textEditApiUri, Velnovik.Netlicious.Properties.Resources.Post_NoUrlError);
        return;
      }

      errorProvider.Clear();
    }

    private void simpleButtonUseDefaultUri_Click(object sender, EventArgs e)
    {
      // Setting EditValue also updates the DeliciousApi setting through the binding. The error is
      // cleared because the box is no longer empty.
      textEditApiUri.EditValue = "https://api.del.icio.us/v1/";
      errorProvider.Clear();
    }

    #endregion

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
      this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
      this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
      this.labelUserName = new System.Windows.Forms.Label();
      this.labelPassword = new System.Windows.Forms.Label();
      this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
      this.spinEditAutoRefreshDeliciousDataInterval = new DevExpress.XtraEditors.SpinEdit();
      this.checkEditAutoRefreshDeliciousData = new DevExpress.XtraEditors.CheckEdit();
      this.labelAutoRefreshDeliciousDataInterval = new System.Windows.Forms.Label();
      this.checkEditCheckForUpdates = new DevExpress.XtraEditors.CheckEdit();
      this.comboBoxEditCheckForUpdates = new DevExpress.XtraEditors.ComboBoxEdit();
      this.simpleButtonCheckForUpdates = new DevExpress.XtraEditors.SimpleButton();
      this.labelControlLastCheck = new DevExpress.XtraEditors.LabelControl();
      this.checkEditMinimizeToTray = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditAutoRun = new DevExpress.XtraEditors.CheckEdit();
      this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
      this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageSoftwareUpdates = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageAdvanced = new DevExpress.XtraTab.XtraTabPage();
      this.textEditApiUri = new DevExpress.XtraEditors.TextEdit();
      this.simpleButtonUseDefaultUri = new DevExpress.XtraEditors.SimpleButton();
      this.label1 = new System.Windows.Forms.Label();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.label2 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinEditAutoRefreshDeliciousDataInterval.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoRefreshDeliciousData.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditCheckForUpdates.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCheckForUpdates.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMinimizeToTray.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoRun.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
      this.xtraTabControl.SuspendLayout();
      this.xtraTabPageGeneral.SuspendLayout();
      this.xtraTabPageSoftwareUpdates.SuspendLayout();
      this.xtraTabPageAdvanced.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditApiUri.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      //
      // textEditUserName
      //
      resources.ApplyResources(this.textEditUserName, "textEditUserName");
      this.textEditUserName.Name = "textEditUserName";
      //
      // textEditPassword
      //
      resources.ApplyResources(this.textEditPassword, "textEditPassword");
      this.textEditPassword.Name = "textEditPassword";
      this.textEditPassword.Properties.PasswordChar = '*';
      //
      // labelUserName
      //
      resources.ApplyResources(this.labelUserName, "labelUserName");
      this.labelUserName.Name = "labelUserName";
      //
      // labelPassword
      //
      resources.ApplyResources(this.labelPassword, "labelPassword");
      this.labelPassword.Name = "labelPassword";
      //
      // simpleButtonSave
      //
      resources.ApplyResources(this.simpleButtonSave, "simpleButtonSave");
      this.simpleButtonSave.Name = "simpleButtonSave";
      this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
      //
      // simpleButtonCancel
      //
      resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
      this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.simpleButtonCancel.Name = "simpleButtonCancel";
      this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
      //
      // spinEditAutoRefreshDeliciousDataInterval
      //
      this.spinEditAutoRefreshDeliciousDataInterval.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Velnovik.Netlicious.Properties.Settings.Default, "AutoRefreshDeliciousDataPeriod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.spinEditAutoRefreshDeliciousDataInterval.EditValue = Velnovik.Netlicious.Properties.Settings.Default.AutoRefreshDeliciousDataPeriod;
      resources.ApplyResources(this.spinEditAutoRefreshDeliciousDataInterval, "spinEditAutoRefreshDeliciousDataInterval");
      this.spinEditAutoRefreshDeliciousDataInterval.Name = "spinEditAutoRefreshDeliciousDataInterval";
      this.spinEditAutoRefreshDeliciousDataInterval.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.spinEditAutoRefreshDeliciousDataInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinEditAutoRefreshDeliciousDataInterval.Properties.MaxLength = 4;
      this.spinEditAutoRefreshDeliciousDataInterval.Properties.MaxValue = new decimal(new int[] {
            48,
            0,
            0,
            0});
      this.spinEditAutoRefreshDeliciousDataInterval.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
      //
      // checkEditAutoRefreshDeliciousData
      //
      this.checkEditAutoRefreshDeliciousData.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Velnovik.Netlicious.Properties.Settings.Default, "AutoRefreshDeliciousDataEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.checkEditAutoRefreshDeliciousData.EditValue = Velnovik.Netlicious.Properties.Settings.Default.AutoRefreshDeliciousDataEnabled;
      resources.ApplyResources(this.checkEditAutoRefreshDeliciousData, "checkEditAutoRefreshDeliciousData");
      this.checkEditAutoRefreshDeliciousData.Name = "checkEditAutoRefreshDeliciousData";
      this.checkEditAutoRefreshDeliciousData.Properties.Caption = resources.GetString("checkEditAutoRefreshDeliciousData.Properties.Caption");
      this.checkEditAutoRefreshDeliciousData.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEditAutoRefreshDeliciousData.CheckedChanged += new System.EventHandler(this.checkEditAutoRefresh_CheckedChanged);
      //
      // labelAutoRefreshDeliciousDataInterval
      //
      resources.ApplyResources(this.labelAutoRefreshDeliciousDataInterval, "labelAutoRefreshDeliciousDataInterval");
      this.labelAutoRefreshDeliciousDataInterval.Name = "labelAutoRefreshDeliciousDataInterval";
      //
      // checkEditCheckForUpdates
      //
      resources.ApplyResources(this.checkEditCheckForUpdates, "checkEditCheckForUpdates");
      this.checkEditCheckForUpdates.Name = "checkEditCheckForUpdates";
      this.checkEditCheckForUpdates.Properties.Caption = resources.GetString("checkEditCheckForUpdates.Properties.Caption");
      this.checkEditCheckForUpdates.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.checkEditCheckForUpdates.CheckedChanged += new System.EventHandler(this.checkEditCheckForUpdates_CheckedChanged);
      //
      // comboBoxEditCheckForUpdates
      //
      resources.ApplyResources(this.comboBoxEditCheckForUpdates, "comboBoxEditCheckForUpdates");
      this.comboBoxEditCheckForUpdates.Name = "comboBoxEditCheckForUpdates";
      this.comboBoxEditCheckForUpdates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboBoxEditCheckForUpdates.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditCheckForUpdates.Properties.Items"),
            resources.GetString("comboBoxEditCheckForUpdates.Properties.Items1"),
            resources.GetString("comboBoxEditCheckForUpdates.Properties.Items2")});
      this.comboBoxEditCheckForUpdates.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      //
      // simpleButtonCheckForUpdates
      //
      resources.ApplyResources(this.simpleButtonCheckForUpdates, "simpleButtonCheckForUpdates");
      this.simpleButtonCheckForUpdates.Name = "simpleButtonCheckForUpdates";
      this.simpleButtonCheckForUpdates.Click += new System.EventHandler(this.simpleButtonCheckForUpdates_Click);
      //
      // labelControlLastCheck
      //
      resources.ApplyResources(this.labelControlLastCheck, "labelControlLastCheck");
      this.labelControlLastCheck.Name = "labelControlLastCheck";
      //
      // checkEditMinimizeToTray
      //
      this.checkEditMinimizeToTray.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Velnovik.Netlicious.Properties.Settings.Default, "MinimizeToTray", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.checkEditMinimizeToTray.EditValue = Velnovik.Netlicious.Properties.Settings.Default.MinimizeToTray;
      resources.ApplyResources(this.checkEditMinimizeToTray, "checkEditMinimizeToTray");
      this.checkEditMinimizeToTray.Name = "checkEditMinimizeToTray";
      this.checkEditMinimizeToTray.Properties.Caption = resources.GetString("checkEditMinimizeToTray.Properties.Caption");
      //
      // checkEditAutoRun
      //
      resources.ApplyResources(this.checkEditAutoRun, "checkEditAutoRun");
      this.checkEditAutoRun.Name = "checkEditAutoRun";
      this.checkEditAutoRun.Properties.Caption = resources.GetString("checkEditAutoRun.Properties.Caption");
      //
      // xtraTabControl
      //
      resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
      this.xtraTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
      this.xtraTabControl.LookAndFeel.UseWindowsXPTheme = true;
      this.xtraTabControl.Name = "xtraTabControl";
      this.xtraTabControl.SelectedTabPage = this.xtraTabPageGeneral;
      this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGeneral,
            this.xtraTabPageSoftwareUpdates,
            this.xtraTabPageAdvanced});
      //
      // xtraTabPageGeneral
      //
      this.xtraTabPageGeneral.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
      this.xtraTabPageGeneral.Appearance.PageClient.Options.UseBackColor = true;
      this.xtraTabPageGeneral.Controls.Add(this.textEditUserName);
      this.xtraTabPageGeneral.Controls.Add(this.checkEditAutoRun);
      this.xtraTabPageGeneral.Controls.Add(this.textEditPassword);
      this.xtraTabPageGeneral.Controls.Add(this.labelPassword);
      this.xtraTabPageGeneral.Controls.Add(this.labelUserName);
      this.xtraTabPageGeneral.Controls.Add(this.checkEditAutoRefreshDeliciousData);
      this.xtraTabPageGeneral.Controls.Add(this.spinEditAutoRefreshDeliciousDataInterval);
      this.xtraTabPageGeneral.Controls.Add(this.labelAutoRefreshDeliciousDataInterval);
      this.xtraTabPageGeneral.Name = "xtraTabPageGeneral";
      resources.ApplyResources(this.xtraTabPageGeneral, "xtraTabPageGeneral");
      //
      // xtraTabPageSoftwareUpdates
      //
      this.xtraTabPageSoftwareUpdates.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
      this.xtraTabPageSoftwareUpdates.Appearance.PageClient.Options.UseBackColor = true;
      this.xtraTabPageSoftwareUpdates.Controls.Add(this.checkEditCheckForUpdates);
      this.xtraTabPageSoftwareUpdates.Controls.Add(this.labelControlLastCheck);
      this.xtraTabPageSoftwareUpdates.Controls.Add(this.comboBoxEditCheckForUpdates);
      this.xtraTabPageSoftwareUpdates.Controls.Add(this.simpleButtonCheckForUpdates);
      this.xtraTabPageSoftwareUpdates.Name = "xtraTabPageSoftwareUpdates";
      resources.ApplyResources(this.xtraTabPageSoftwareUpdates, "xtraTabPageSoftwareUpdates");
      //
      // xtraTabPageAdvanced
      //
      this.xtraTabPageAdvanced.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
      this.xtraTabPageAdvanced.Appearance.PageClient.Options.UseBackColor = true;
      this.xtraTabPageAdvanced.Controls.Add(this.label2);
      this.xtraTabPageAdvanced.Controls.Add(this.textEditApiUri);
      this.xtraTabPageAdvanced.Controls.Add(this.simpleButtonUseDefaultUri);
      this.xtraTabPageAdvanced.Controls.Add(this.label1);
      this.xtraTabPageAdvanced.Controls.Add(this.checkEditMinimizeToTray);
      this.xtraTabPageAdvanced.Name = "xtraTabPageAdvanced";
      resources.ApplyResources(this.xtraTabPageAdvanced, "xtraTabPageAdvanced");
      //
      // textEditApiUri
      //
      resources.ApplyResources(this.textEditApiUri, "textEditApiUri");
      this.textEditApiUri.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Velnovik.Netlicious.Properties.Settings.Default, "DeliciousApi", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.textEditApiUri.EditValue = Velnovik.Netlicious.Properties.Settings.Default.DeliciousApi;
      this.errorProvider.SetIconAlignment(this.textEditApiUri, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textEditApiUri.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.textEditApiUri, ((int)(resources.GetObject("textEditApiUri.IconPadding"))));
      this.textEditApiUri.Name = "textEditApiUri";
      this.textEditApiUri.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
      this.textEditApiUri.Properties.Appearance.Options.UseBackColor = true;
      this.textEditApiUri.Leave += new System.EventHandler(this.textEditApiUri_Leave);
      this.textEditApiUri.Validated += new System.EventHandler(this.textEditApiUri_Validated);
      //
      // simpleButtonUseDefaultUri
      //
      resources.ApplyResources(this.simpleButtonUseDefaultUri, "simpleButtonUseDefaultUri");
      this.simpleButtonUseDefaultUri.Name = "simpleButtonUseDefaultUri";
      this.simpleButtonUseDefaultUri.Click += new System.EventHandler(this.simpleButtonUseDefaultUri_Click);
      //
      // label1
      //
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      //
      // errorProvider
      //
      this.errorProvider.ContainerControl = this;
      //
      // label2
      //
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      //
      // Preferences
      //
      this.AcceptButton = this.simpleButtonSave;
      this.Appearance.BackColor = System.Drawing.SystemColors.Control;
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.simpleButtonCancel;
      this.Controls.Add(this.xtraTabControl);
      this.Controls.Add(this.simpleButtonSave);
      this.Controls.Add(this.simpleButtonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.LookAndFeel.UseWindowsXPTheme = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Preferences";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinEditAutoRefreshDeliciousDataInterval.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoRefreshDeliciousData.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditCheckForUpdates.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCheckForUpdates.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMinimizeToTray.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoRun.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
      this.xtraTabControl.ResumeLayout(false);
      this.xtraTabPageGeneral.ResumeLayout(false);
      this.xtraTabPageGeneral.PerformLayout();
      this.xtraTabPageSoftwareUpdates.ResumeLayout(false);
      this.xtraTabPageSoftwareUpdates.PerformLayout();
      this.xtraTabPageAdvanced.ResumeLayout(false);
      this.xtraTabPageAdvanced.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditApiUri.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    #region Miscellaneous
    // windows startup registry key, used in the Preferences form, when the user selects
    // Automatically run at windows startup.
    private const string NetliciousStartupRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
    /// <summary>
    /// Name of the value under the Run key; simpleButtonSave_Click stores the executable path as
    /// its data.
    /// </summary>
    private const string NetliciousStartupValueName = "Netlicious";
    #endregion
  }
}
