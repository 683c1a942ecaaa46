// Stand-in for DevExpress ListBoxControl and PopupContainerControl, which no registry serves.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public partial class ListBoxControl : ListBox, ISupportLookAndFeel, ISupportInitialize
	{
		public ListBoxControl()
		{
			LookAndFeel = new UserLookAndFeel(this);
			IntegralHeight = false;
			BorderStyle = BorderStyle.FixedSingle;
			Appearance = new AppearanceObject();
			Appearance.Changed += delegate {
				if (!Appearance.ForeColor.IsEmpty)
					ForeColor = Appearance.ForeColor;
				if (!Appearance.BackColor.IsEmpty)
					BackColor = Appearance.BackColor;
				if (Appearance.Font != null)
					Font = Appearance.Font;
			};
		}

		public UserLookAndFeel LookAndFeel { get; private set; }
		public AppearanceObject Appearance { get; private set; }

		public new int SelectedIndex
		{
			get { return base.SelectedIndex; }
			set
			{
				if (value >= -1 && value < Items.Count)
					base.SelectedIndex = value;
			}
		}

		public new object SelectedValue
		{
			get { return DataSource == null ? SelectedItem : base.SelectedValue; }
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class PopupContainerControl : Panel, ISupportLookAndFeel, ISupportInitialize
	{
		public PopupContainerControl()
		{
			LookAndFeel = new UserLookAndFeel(this);
			Visible = false;
		}

		public UserLookAndFeel LookAndFeel { get; private set; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
