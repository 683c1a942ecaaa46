namespace Velnovik.Netlicious
{
    partial class Tag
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tag));
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.textEditNewTags = new DevExpress.XtraEditors.TextEdit();
            this.labelControlInstructions = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditOldTag = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemComboBoxEditOldTag = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTextEditNewTags = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLabelControlInstructions = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSimpleButtonCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNewTags.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOldTag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemComboBoxEditOldTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTextEditNewTags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabelControlInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSimpleButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonSave
            // 
            resources.ApplyResources(this.simpleButtonSave, "simpleButtonSave");
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.StyleController = this.layoutControl;
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.textEditNewTags);
            this.layoutControl.Controls.Add(this.simpleButtonSave);
            this.layoutControl.Controls.Add(this.labelControlInstructions);
            this.layoutControl.Controls.Add(this.simpleButtonCancel);
            this.layoutControl.Controls.Add(this.comboBoxEditOldTag);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup1;
            // 
            // textEditNewTags
            // 
            resources.ApplyResources(this.textEditNewTags, "textEditNewTags");
            this.textEditNewTags.Name = "textEditNewTags";
            this.textEditNewTags.Properties.MaxLength = 500;
            this.textEditNewTags.StyleController = this.layoutControl;
            this.textEditNewTags.EditValueChanged += new System.EventHandler(this.textEditNewTags_EditValueChanged);
            // 
            // labelControlInstructions
            // 
            resources.ApplyResources(this.labelControlInstructions, "labelControlInstructions");
            this.labelControlInstructions.Name = "labelControlInstructions";
            this.labelControlInstructions.StyleController = this.layoutControl;
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.StyleController = this.layoutControl;
            // 
            // comboBoxEditOldTag
            // 
            resources.ApplyResources(this.comboBoxEditOldTag, "comboBoxEditOldTag");
            this.comboBoxEditOldTag.Name = "comboBoxEditOldTag";
            this.comboBoxEditOldTag.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBoxEditOldTag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditOldTag.Properties.MaxLength = 500;
            this.comboBoxEditOldTag.Properties.NullText = resources.GetString("comboBoxEditOldTag.Properties.NullText");
            this.comboBoxEditOldTag.Properties.PopupSizeable = true;
            this.comboBoxEditOldTag.Properties.Sorted = true;
            this.comboBoxEditOldTag.StyleController = this.layoutControl;
            this.comboBoxEditOldTag.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditOldTag_SelectedIndexChanged);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemComboBoxEditOldTag,
            this.layoutControlItemTextEditNewTags,
            this.layoutControlItemLabelControlInstructions,
            this.layoutControlItemSimpleButtonCancel,
            this.emptySpaceItem,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(465, 137);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemComboBoxEditOldTag
            // 
            this.layoutControlItemComboBoxEditOldTag.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemComboBoxEditOldTag.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemComboBoxEditOldTag.Control = this.comboBoxEditOldTag;
            resources.ApplyResources(this.layoutControlItemComboBoxEditOldTag, "layoutControlItemComboBoxEditOldTag");
            this.layoutControlItemComboBoxEditOldTag.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItemComboBoxEditOldTag.Name = "layoutControlItemComboBoxEditOldTag";
            this.layoutControlItemComboBoxEditOldTag.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemComboBoxEditOldTag.Size = new System.Drawing.Size(457, 30);
            this.layoutControlItemComboBoxEditOldTag.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemComboBoxEditOldTag.TextSize = new System.Drawing.Size(114, 20);
            // 
            // layoutControlItemTextEditNewTags
            // 
            this.layoutControlItemTextEditNewTags.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemTextEditNewTags.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemTextEditNewTags.Control = this.textEditNewTags;
            resources.ApplyResources(this.layoutControlItemTextEditNewTags, "layoutControlItemTextEditNewTags");
            this.layoutControlItemTextEditNewTags.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItemTextEditNewTags.Name = "layoutControlItemTextEditNewTags";
            this.layoutControlItemTextEditNewTags.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemTextEditNewTags.Size = new System.Drawing.Size(457, 30);
            this.layoutControlItemTextEditNewTags.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemTextEditNewTags.TextSize = new System.Drawing.Size(114, 20);
            // 
            // layoutControlItemLabelControlInstructions
            // 
            this.layoutControlItemLabelControlInstructions.Control = this.labelControlInstructions;
            resources.ApplyResources(this.layoutControlItemLabelControlInstructions, "layoutControlItemLabelControlInstructions");
            this.layoutControlItemLabelControlInstructions.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLabelControlInstructions.Name = "layoutControlItemLabelControlInstructions";
            this.layoutControlItemLabelControlInstructions.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemLabelControlInstructions.Size = new System.Drawing.Size(457, 36);
            this.layoutControlItemLabelControlInstructions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemLabelControlInstructions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLabelControlInstructions.TextToControlDistance = 0;
            this.layoutControlItemLabelControlInstructions.TextVisible = false;
            // 
            // layoutControlItemSimpleButtonCancel
            // 
            this.layoutControlItemSimpleButtonCancel.Control = this.simpleButtonCancel;
            resources.ApplyResources(this.layoutControlItemSimpleButtonCancel, "layoutControlItemSimpleButtonCancel");
            this.layoutControlItemSimpleButtonCancel.Location = new System.Drawing.Point(372, 96);
            this.layoutControlItemSimpleButtonCancel.MaxSize = new System.Drawing.Size(85, 33);
            this.layoutControlItemSimpleButtonCancel.MinSize = new System.Drawing.Size(85, 33);
            this.layoutControlItemSimpleButtonCancel.Name = "layoutControlItemSimpleButtonCancel";
            this.layoutControlItemSimpleButtonCancel.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItemSimpleButtonCancel.Size = new System.Drawing.Size(85, 33);
            this.layoutControlItemSimpleButtonCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSimpleButtonCancel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemSimpleButtonCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSimpleButtonCancel.TextToControlDistance = 0;
            this.layoutControlItemSimpleButtonCancel.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            resources.ApplyResources(this.emptySpaceItem, "emptySpaceItem");
            this.emptySpaceItem.Location = new System.Drawing.Point(0, 96);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.emptySpaceItem.Size = new System.Drawing.Size(287, 33);
            this.emptySpaceItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonSave;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(287, 96);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(85, 33);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(85, 33);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlItem5.Size = new System.Drawing.Size(85, 33);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // Tag
            // 
            this.AcceptButton = this.simpleButtonSave;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.layoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Tag";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditNewTags.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOldTag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemComboBoxEditOldTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTextEditNewTags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabelControlInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSimpleButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl labelControlInstructions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOldTag;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.TextEdit textEditNewTags;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemComboBoxEditOldTag;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTextEditNewTags;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLabelControlInstructions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSimpleButtonCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    }
}
