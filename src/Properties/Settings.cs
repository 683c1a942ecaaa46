namespace Velnovik.Netlicious.Properties
{
	internal sealed partial class Settings
	{
		/// <summary>
		/// Mono's settings provider writes an empty value for each setting that was not assigned in
		/// this run, so every value is assigned again before the save.
		/// </summary>
		public override void Save()
		{
			foreach (System.Configuration.SettingsProperty property in Properties) {
				this[property.Name] = this[property.Name];
			}
			base.Save();
		}
	}
}
