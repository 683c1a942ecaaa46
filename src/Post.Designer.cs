using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Velnovik.Netlicious.Misc;

namespace Velnovik.Netlicious
{
	internal partial class Post
	{
		private IContainer components;
		private TextEdit textEditUrl;
		private TextEdit textEditDescription;
		private CheckEdit checkEditPrivate;
		private SimpleButton simpleButtonCancel;
		private SimpleButton simpleButtonSave;
		private Label labelUrl;
		private Label labelDescription;
		private Label labelExtended;
		private Label labelTags;
		private ErrorProvider errorProvider;
		private AutoCompleteMemoEdit autoCompleteMemoEditTags;
		private MemoEdit memoEditExtended;
		private Label labelRecommendedTags;
		private TagSelector tagSelectorRecommended;
		private Label label2;
		private TagSelector tagSelectorPopular;
		private LabelControl labelControlPostDate;
		private ComboBoxEdit comboBoxEditAddTag;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(Post));
			textEditUrl = new TextEdit();
			textEditDescription = new TextEdit();
			checkEditPrivate = new CheckEdit();
			simpleButtonCancel = new SimpleButton();
			simpleButtonSave = new SimpleButton();
			labelUrl = new Label();
			labelDescription = new Label();
			labelExtended = new Label();
			labelTags = new Label();
			errorProvider = new ErrorProvider(components);
			autoCompleteMemoEditTags = new AutoCompleteMemoEdit();
			memoEditExtended = new MemoEdit();
			tagSelectorRecommended = new TagSelector();
			labelRecommendedTags = new Label();
			label2 = new Label();
			tagSelectorPopular = new TagSelector();
			labelControlPostDate = new LabelControl();
			comboBoxEditAddTag = new ComboBoxEdit();
			((ISupportInitialize)textEditUrl.Properties).BeginInit();
			((ISupportInitialize)textEditDescription.Properties).BeginInit();
			((ISupportInitialize)checkEditPrivate.Properties).BeginInit();
			((ISupportInitialize)errorProvider).BeginInit();
			((ISupportInitialize)memoEditExtended.Properties).BeginInit();
			((ISupportInitialize)comboBoxEditAddTag.Properties).BeginInit();
			SuspendLayout();
			// 
			// textEditUrl
			// 
			resources.ApplyResources(textEditUrl, "textEditUrl");
			errorProvider.SetIconAlignment(textEditUrl, (ErrorIconAlignment)resources.GetObject("textEditUrl.IconAlignment"));
			errorProvider.SetIconPadding(textEditUrl, (int)resources.GetObject("textEditUrl.IconPadding"));
			textEditUrl.Name = "textEditUrl";
			textEditUrl.Properties.Appearance.BackColor = SystemColors.Window;
			textEditUrl.Properties.Appearance.Options.UseBackColor = true;
			textEditUrl.Leave += textEditUrl_Leave;
			textEditUrl.EditValueChanged += textEditUrl_EditValueChanged;
			textEditUrl.Validated += textEditUrl_Validated;
			// 
			// textEditDescription
			// 
			resources.ApplyResources(textEditDescription, "textEditDescription");
			textEditDescription.Name = "textEditDescription";
			textEditDescription.Properties.Appearance.BackColor = SystemColors.Window;
			textEditDescription.Properties.Appearance.Options.UseBackColor = true;
			// 
			// checkEditPrivate
			// 
			resources.ApplyResources(checkEditPrivate, "checkEditPrivate");
			checkEditPrivate.Name = "checkEditPrivate";
			checkEditPrivate.Properties.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
			checkEditPrivate.Properties.Appearance.Options.UseFont = true;
			checkEditPrivate.Properties.Caption = resources.GetString("checkEditPrivate.Properties.Caption");
			checkEditPrivate.Properties.ValueChecked = false;
			checkEditPrivate.Properties.ValueUnchecked = true;
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(simpleButtonCancel, "simpleButtonCancel");
			simpleButtonCancel.DialogResult = DialogResult.Cancel;
			simpleButtonCancel.Name = "simpleButtonCancel";
			simpleButtonCancel.Click += simpleButtonCancel_Click;
			// 
			// simpleButtonSave
			// 
			resources.ApplyResources(simpleButtonSave, "simpleButtonSave");
			simpleButtonSave.Name = "simpleButtonSave";
			simpleButtonSave.Click += simpleButtonSave_Click;
			// 
			// labelUrl
			// 
			resources.ApplyResources(labelUrl, "labelUrl");
			labelUrl.Name = "labelUrl";
			// 
			// labelDescription
			// 
			resources.ApplyResources(labelDescription, "labelDescription");
			labelDescription.Name = "labelDescription";
			// 
			// labelExtended
			// 
			resources.ApplyResources(labelExtended, "labelExtended");
			labelExtended.Name = "labelExtended";
			// 
			// labelTags
			// 
			resources.ApplyResources(labelTags, "labelTags");
			labelTags.Name = "labelTags";
			// 
			// errorProvider
			// 
			errorProvider.ContainerControl = this;
			// 
			// autoCompleteMemoEditTags
			// 
			resources.ApplyResources(autoCompleteMemoEditTags, "autoCompleteMemoEditTags");
			autoCompleteMemoEditTags.Appearance.BackColor = SystemColors.Window;
			autoCompleteMemoEditTags.Appearance.Options.UseBackColor = true;
			autoCompleteMemoEditTags.AutoCompleteCollection = (List<string>)resources.GetObject("autoCompleteMemoEditTags.AutoCompleteCollection");
			autoCompleteMemoEditTags.EditValue = null;
			autoCompleteMemoEditTags.LookAndFeel.UseDefaultLookAndFeel = false;
			autoCompleteMemoEditTags.LookAndFeel.UseWindowsXPTheme = true;
			autoCompleteMemoEditTags.Name = "autoCompleteMemoEditTags";
			autoCompleteMemoEditTags.EditValueChanged += autoCompleteMemoEditTags_EditValueChanged;
			// 
			// memoEditExtended
			// 
			resources.ApplyResources(memoEditExtended, "memoEditExtended");
			memoEditExtended.Name = "memoEditExtended";
			memoEditExtended.Properties.Appearance.BackColor = SystemColors.Window;
			memoEditExtended.Properties.Appearance.Options.UseBackColor = true;
			// 
			// tagSelectorRecommended
			// 
			resources.ApplyResources(tagSelectorRecommended, "tagSelectorRecommended");
			tagSelectorRecommended.Appearance.BackColor = SystemColors.Control;
			tagSelectorRecommended.Appearance.Options.UseBackColor = true;
			tagSelectorRecommended.Name = "tagSelectorRecommended";
			tagSelectorRecommended.TagCollection = new string[0];
			tagSelectorRecommended.SelectedTagsChanged += tagSelector_SelectedTagsChanged;
			// 
			// labelRecommendedTags
			// 
			resources.ApplyResources(labelRecommendedTags, "labelRecommendedTags");
			labelRecommendedTags.Name = "labelRecommendedTags";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// tagSelectorPopular
			// 
			resources.ApplyResources(tagSelectorPopular, "tagSelectorPopular");
			tagSelectorPopular.Appearance.BackColor = SystemColors.Control;
			tagSelectorPopular.Appearance.Options.UseBackColor = true;
			tagSelectorPopular.Name = "tagSelectorPopular";
			tagSelectorPopular.TagCollection = new string[0];
			tagSelectorPopular.SelectedTagsChanged += tagSelector_SelectedTagsChanged;
			// 
			// labelControlPostDate
			// 
			resources.ApplyResources(labelControlPostDate, "labelControlPostDate");
			labelControlPostDate.Appearance.Options.UseTextOptions = true;
			labelControlPostDate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			labelControlPostDate.AutoEllipsis = true;
			labelControlPostDate.Name = "labelControlPostDate";
			// 
			// comboBoxEditAddTag
			// 
			resources.ApplyResources(comboBoxEditAddTag, "comboBoxEditAddTag");
			comboBoxEditAddTag.Name = "comboBoxEditAddTag";
			comboBoxEditAddTag.Properties.AutoComplete = false;
			comboBoxEditAddTag.Properties.BorderStyle = BorderStyles.NoBorder;
			comboBoxEditAddTag.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Up, "Add a tag.") });
			comboBoxEditAddTag.Properties.CycleOnDblClick = false;
			comboBoxEditAddTag.Properties.DropDownRows = 20;
			comboBoxEditAddTag.Properties.Sorted = true;
			comboBoxEditAddTag.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			comboBoxEditAddTag.SelectedValueChanged += comboBoxEditAddTag_SelectedValueChanged;
			// 
			// Post
			// 
			AcceptButton = simpleButtonSave;
			Appearance.BackColor = SystemColors.Control;
			Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = simpleButtonCancel;
			Controls.Add(comboBoxEditAddTag);
			Controls.Add(labelControlPostDate);
			Controls.Add(label2);
			Controls.Add(tagSelectorPopular);
			Controls.Add(labelRecommendedTags);
			Controls.Add(tagSelectorRecommended);
			Controls.Add(memoEditExtended);
			Controls.Add(autoCompleteMemoEditTags);
			Controls.Add(labelTags);
			Controls.Add(labelExtended);
			Controls.Add(labelDescription);
			Controls.Add(labelUrl);
			Controls.Add(simpleButtonSave);
			Controls.Add(simpleButtonCancel);
			Controls.Add(checkEditPrivate);
			Controls.Add(textEditDescription);
			Controls.Add(textEditUrl);
			LookAndFeel.UseDefaultLookAndFeel = false;
			LookAndFeel.UseWindowsXPTheme = true;
			Name = "Post";
			SizeChanged += Post_SizeChanged;
			((ISupportInitialize)textEditUrl.Properties).EndInit();
			((ISupportInitialize)textEditDescription.Properties).EndInit();
			((ISupportInitialize)checkEditPrivate.Properties).EndInit();
			((ISupportInitialize)errorProvider).EndInit();
			((ISupportInitialize)memoEditExtended.Properties).EndInit();
			((ISupportInitialize)comboBoxEditAddTag.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
