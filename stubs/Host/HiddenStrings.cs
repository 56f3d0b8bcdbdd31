// Stand-in for the client's hidden string tables (StringTable, Localization). The texts are hidden
// in the product and are not decoded here: every lookup returns string.Empty, by design.

namespace Resources
{
	public static class StringTable
	{
		public static string GetString(int id)
		{
			return string.Empty;
		}
	}
}

namespace PELDEBEX.Library.ClientLibrary
{
	public static class Localization
	{
		public static string Translate(int id)
		{
			return string.Empty;
		}
	}
}
