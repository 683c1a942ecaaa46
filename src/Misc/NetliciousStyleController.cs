namespace Velnovik.Netlicious.Misc {
	#region References
		using System.Windows.Forms;

		using DevExpress.Skins;

		using DevExpress.LookAndFeel;
		using DevExpress.Data;
		using DevExpress.XtraGrid;
		using DevExpress.XtraGrid.Columns;
		using DevExpress.XtraGrid.Views.Grid;
		using DevExpress.XtraGrid.Views.Base;
		using DevExpress.XtraGrid.Views.Card;
		using DevExpress.XtraGrid.Views.BandedGrid;

		using DevExpress.XtraBars;
		using DevExpress.XtraEditors;
	#endregion
	
	/// <summary>
	/// Controls DevExpress style in Netlicious
	/// </summary>
	internal static class NetliciousStyleController {
		/// <summary>
		/// Walks the whole control tree and gives every DevExpress editor, button and
		/// look-and-feel-aware control the same Office2003 style, so one call on a form styles
		/// everything nested inside it.
		/// </summary>
		internal static void SetFormStyles(Control control) {
			XtraForm form = control as XtraForm;

			if (form != null)
				// Allows or disallows the "Change Skins" menu item on right-clicking the form
				form.AllowFormSkin = true;
			
			foreach (Control childControl in control.Controls) {
				// Containers are recursed into first and then styled themselves, so panels and
				// group controls get the same settings as their children.
				if (childControl.HasChildren)
					SetFormStyles(childControl);
				
				BaseEdit textBox = childControl as BaseEdit;
				if (textBox != null)
					// Default Border Style
					textBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

				BaseButton baseButton = childControl as BaseButton;
				if (baseButton != null)
					// Default Button Style
					baseButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

				// UseDefaultLookAndFeel must be false, or the Office2003 style and XP theme set
				// here are ignored in favour of the global default.
				ISupportLookAndFeel supportsLookAndFeel = childControl as ISupportLookAndFeel;
				if (supportsLookAndFeel != null) {
					// Office2003 LookAndFeel Style
					supportsLookAndFeel.LookAndFeel.Style = LookAndFeelStyle.Office2003;
					// Enable Windows XP Theme
					supportsLookAndFeel.LookAndFeel.UseWindowsXPTheme = true;
					// Disable default Skin style or skin style is used
					supportsLookAndFeel.LookAndFeel.UseDefaultLookAndFeel = false;
				}
			}
		}

		/// <summary>
		/// A null controller is ignored. Without a parent form the bars get a fixed Office2003
		/// look; with one they copy the form's look so toolbars match the window.
		/// </summary>
		public static void ApplyLookAndFeel(BarAndDockingController barAndDockingController, XtraForm parentForm) {
			if (barAndDockingController == null)
				return;

			if (parentForm == null) {
				// PaintStyle:Office2003
				barAndDockingController.PaintStyleName = "Office2003";

				/* LookAndFeel style */
				barAndDockingController.LookAndFeel.Style = LookAndFeelStyle.Office2003;
				// Enable Windows XP Theme
				barAndDockingController.LookAndFeel.UseWindowsXPTheme = true;
				// Disable default Skin style or skin style is used
				barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
				// Stops here so the parent-form copying below is never reached with a null form.
				return;
			}

			// PaintStyle:Office2003
			barAndDockingController.PaintStyleName = "Office2003";
			
			/* LookAndFeel style */

			// Skin Name should be same like the ParentForm
			barAndDockingController.LookAndFeel.SkinName = parentForm.LookAndFeel.SkinName;

			// Skin Style should be same like the ParentForm
			barAndDockingController.LookAndFeel.Style = parentForm.LookAndFeel.Style;

			// Use DevExpress's default look and feel like the ParentForm
			barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = parentForm.LookAndFeel.UseDefaultLookAndFeel;
			//Use the XP theme of Operating System
			barAndDockingController.LookAndFeel.UseWindowsXPTheme = parentForm.LookAndFeel.UseWindowsXPTheme;
		}

		public static UserLookAndFeel GetMessageBoxLookAndFeel() {
			return GetMessageBoxLookAndFeel(null);
		}
	
		/// <summary>
		/// The ownerControl may be null, as in the overload above.
		/// </summary>
		public static UserLookAndFeel GetMessageBoxLookAndFeel(object ownerControl) {
			// This is a global XtraMessageBox switch, so once set every later message box may take
			// a custom look and feel, not only the one using this result.
			XtraMessageBox.AllowCustomLookAndFeel = true;
			return new UserLookAndFeel(ownerControl) { Style = LookAndFeelStyle.Office2003, UseWindowsXPTheme = true, UseDefaultLookAndFeel = false };
		}
	}
}
