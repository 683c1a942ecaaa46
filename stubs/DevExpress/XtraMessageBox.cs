// Stand-in for DevExpress XtraMessageBox, which no registry serves.
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static bool AllowCustomLookAndFeel { get; set; }

		public static DialogResult Show(string text)
		{
			return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(UserLookAndFeel lookAndFeel, string text)
		{
			return Show(lookAndFeel, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(lookAndFeel, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			// Shows a standard WinForms MessageBox, ignoring look and feel, unlike DevExpress's
			// skinned dialog.
			var owner = lookAndFeel == null ? null : lookAndFeel.Owner as IWin32Window;
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}
	}
}
