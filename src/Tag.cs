/*
 * Renames a tag. The combo box lists every tag name from Program.DataSource except the row whose
 * TagId equals Common.AllTagId, and the text box takes the new name. Both are passed to
 * DeliciousData.RenameTag. Init fills the list in both constructors, and OnLoad then selects any
 * tag name given to the constructor. Save is enabled only while both fields hold text. A completed
 * save sets Program.DataSource to null and closes the form with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Misc;

namespace Velnovik.Netlicious
{
    internal partial class Tag : BaseForm
    {
        readonly private string InitiallySelectedTag;

        public Tag()
        {
            Init();
        }

        public Tag(string selectedTag)
        {
            Init();
            // Set after Init, so the list is already filled; OnLoad applies it as the form loads.
            this.InitiallySelectedTag = selectedTag;
        }

        private void Init()
        {
            InitializeComponent();

            // In the designer, setup stops after InitializeComponent, so styles and
            // Program.DataSource are not used there.
            if (this.DesignMode)
            {
                return;
            }

            NetliciousStyleController.SetFormStyles(this);

            // Populate Tag Combobox

            foreach (DataRow DataRow in Program.DataSource.Tag.Rows)
            {
                if ((int)DataRow["TagId"] != Foundry.Common.AllTagId)
                {
                    this.comboBoxEditOldTag.Properties.Items.Add(DataRow["Name"].ToString());
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if ((this.InitiallySelectedTag != null) && (this.InitiallySelectedTag.Length > 0))
            {
                this.comboBoxEditOldTag.EditValue = this.InitiallySelectedTag;
            }
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            string OldTagName = this.comboBoxEditOldTag.Text;
            string NewTagName = this.textEditNewTags.Text;

            // The Save button starts enabled, so these checks catch a click made before either
            // field is edited. The old name is checked first.
            if (OldTagName.Length == 0)
            {
                XtraMessageBox.Show(
                    NetliciousStyleController.GetMessageBoxLookAndFeel(this),
                    Properties.Resources.Tag_ChooseOldTag,
                    Properties.Resources.Tag_ChooseOldTag_Caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return;
            }
            else if (NewTagName.Length == 0)
            {
                XtraMessageBox.Show(
                    NetliciousStyleController.GetMessageBoxLookAndFeel(this),
                    Properties.Resources.Tag_EnterNewTags,
                    Properties.Resources.Tag_EnterNewTags_Caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return;
            }

            DeliciousData.RenameTag(OldTagName, NewTagName);

            // DialogResult is set before Close so the caller receives OK.
            this.DialogResult = DialogResult.OK;
            Program.DataSource = null;
            Close();
        }

        private void comboBoxEditOldTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as textEditNewTags_EditValueChanged; change both handlers together.
            this.simpleButtonSave.Enabled =
                (this.comboBoxEditOldTag.Text.Length > 0) &&
                (this.textEditNewTags.Text.Length > 0);
        }

        private void textEditNewTags_EditValueChanged(object sender, EventArgs e)
        {
            this.simpleButtonSave.Enabled =
                (this.comboBoxEditOldTag.Text.Length > 0) &&
                (this.textEditNewTags.Text.Length > 0);
        }
    }
}
