// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins, which no registry serves.
namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

	public interface ISupportLookAndFeel
	{
		UserLookAndFeel LookAndFeel { get; }
	}

	public partial class UserLookAndFeel
	{
		public UserLookAndFeel(object owner)
		{
			Owner = owner;
			UseDefaultLookAndFeel = true;
			Style = LookAndFeelStyle.Skin;
		}

		public object Owner { get; private set; }
		public LookAndFeelStyle Style { get; set; }
		public string SkinName { get; set; }
		public bool UseDefaultLookAndFeel { get; set; }
		public bool UseWindowsXPTheme { get; set; }

		public void Assign(UserLookAndFeel source)
		{
			if (source == null)
				return;
			Style = source.Style;
			SkinName = source.SkinName;
			UseDefaultLookAndFeel = source.UseDefaultLookAndFeel;
			UseWindowsXPTheme = source.UseWindowsXPTheme;
		}
	}
}

namespace DevExpress.Skins
{
	public partial class SkinManager
	{
	}
}
