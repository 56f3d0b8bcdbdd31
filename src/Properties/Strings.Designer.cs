namespace PELDEBEX.Client.Reporting.Main.Properties
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Strongly typed access to Strings.resx, the saved report screen's own texts.
	/// </summary>
	internal static class Strings
	{
		private static ResourceManager m_resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (m_resourceManager == null)
				{
					m_resourceManager = new ResourceManager("PELDEBEX.Client.Reporting.Main.Properties.Strings", typeof(Strings).Assembly);
				}
				return m_resourceManager;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string Run => ResourceManager.GetString("Run", Culture);

		internal static string PlayReport => ResourceManager.GetString("PlayReport", Culture);

		internal static string Error => ResourceManager.GetString("Error", Culture);

		internal static string ErrorLoad => ResourceManager.GetString("ErrorLoad", Culture);

		internal static string ErrorSave => ResourceManager.GetString("ErrorSave", Culture);

		internal static string ErrorRead => ResourceManager.GetString("ErrorRead", Culture);

		internal static string ErrorUpdate => ResourceManager.GetString("ErrorUpdate", Culture);

		internal static string ErrorDelete => ResourceManager.GetString("ErrorDelete", Culture);

		internal static string ErrorSearch => ResourceManager.GetString("ErrorSearch", Culture);

		internal static string IncognitoMode => ResourceManager.GetString("IncognitoMode", Culture);
	}
}
