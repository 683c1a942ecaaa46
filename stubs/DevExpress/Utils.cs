// Stand-in for DevExpress.Utils (appearance and shared enums), which no registry serves.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum DefaultBoolean { True, False, Default }
	public enum FormatType { None, Numeric, DateTime, Custom }

	public partial class KeyShortcut
	{
		public KeyShortcut(Keys key) { Key = key; }
		public Keys Key { get; private set; }
	}

	public partial class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
	}

	public partial class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
	}

	public partial class AppearanceObject
	{
		Color backColor = Color.Empty, foreColor = Color.Empty;
		Font font;

		public AppearanceObject()
		{
			Options = new AppearanceOptions();
			TextOptions = new TextOptions();
		}

		public event EventHandler Changed;

		public AppearanceOptions Options { get; private set; }
		public TextOptions TextOptions { get; private set; }

		public Color BackColor
		{
			get { return backColor; }
			// Setting a color leaves Options.UseBackColor unchanged here, whereas DevExpress turns
			// the matching flag on.
			set { backColor = value; OnChanged(); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; OnChanged(); }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; OnChanged(); }
		}

		protected void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
