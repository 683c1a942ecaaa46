// Stand-in for DevExpress XtraForm and XtraUserControl, which no registry serves.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public partial class XtraForm : Form, ISupportLookAndFeel
	{
		public XtraForm()
		{
			LookAndFeel = new UserLookAndFeel(this);
			Appearance = new AppearanceObject();
			Appearance.Changed += delegate { Apply(this, Appearance); };
		}

		public UserLookAndFeel LookAndFeel { get; private set; }
		public AppearanceObject Appearance { get; private set; }
		public bool AllowFormSkin { get; set; }

		// Mono's Close validates every child, writing each bound editor back into its data source;
		// Windows validates the active control only.
		public override bool ValidateChildren()
		{
			return Validate();
		}

		internal static void Apply(Control control, AppearanceObject appearance)
		{
			if (!appearance.BackColor.IsEmpty)
				control.BackColor = appearance.BackColor;
			if (!appearance.ForeColor.IsEmpty)
				control.ForeColor = appearance.ForeColor;
			if (appearance.Font != null)
				control.Font = appearance.Font;
		}
	}

	public partial class XtraUserControl : UserControl, ISupportLookAndFeel
	{
		public XtraUserControl()
		{
			LookAndFeel = new UserLookAndFeel(this);
			Appearance = new AppearanceObject();
			Appearance.Changed += delegate { XtraForm.Apply(this, Appearance); };
		}

		public UserLookAndFeel LookAndFeel { get; private set; }
		public AppearanceObject Appearance { get; private set; }
	}
}
