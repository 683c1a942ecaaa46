// Stand-in for DevExpress XtraTabControl and XtraTabPage, which no registry serves.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public partial class XtraTabControl : TabControl, ISupportLookAndFeel, ISupportInitialize
	{
		XtraTabPage pending;

		public XtraTabControl()
		{
			// LookAndFeel is stored but never used for painting here, unlike DevExpress, whose
			// tabs follow the skin.
			LookAndFeel = new UserLookAndFeel(this);
		}

		public UserLookAndFeel LookAndFeel { get; private set; }

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set
			{
				if (value != null && TabPages.Contains(value))
					SelectedTab = value;
				else
					pending = value;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control == pending) {
				pending = null;
				SelectedTab = (TabPage)e.Control;
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class PageAppearance
	{
		public PageAppearance()
		{
			PageClient = new AppearanceObject();
		}

		public AppearanceObject PageClient { get; private set; }
	}

	public partial class XtraTabPage : TabPage
	{
		public XtraTabPage()
		{
			Appearance = new PageAppearance();
			Appearance.PageClient.Changed += delegate {
				if (!Appearance.PageClient.BackColor.IsEmpty)
					BackColor = Appearance.PageClient.BackColor;
			};
		}

		public PageAppearance Appearance { get; private set; }
	}
}
