// Stand-in for the client's language service: texts are their keys (an enum key gives its name),
// and the host raises LanguageChanged through ChangeLanguage.
using System;

namespace PELDEBEX.Client.Language
{
	public delegate void LanguageChangedDlg(object sender, string languageCode);

	public enum LanId
	{
		ExportFailed_ExNumber,
		MsgTitleError,
		INVALID_MODIFIED_DATE_FROM,
		INVALID_MODIFIED_DATE_TO,
		INVALID_TO_FROM_RANGE,
		LogAutoRefreshGroup,
		Refresh,
		MODIFIED_RANGE,
		DATE_FROM,
		DATE_TO
	}

	public enum LanguageConstant
	{
		ENTITY_NOTEXIST,
		ERROR
	}

	public static class Language
	{
		public static string LblToolTipForm_Results => "Results: {0}";
	}

	public static class LanguageService
	{
		public static event LanguageChangedDlg LanguageChanged;

		public static string ProductName => "CRM Reporting";

		public static string GetString(string key, params object[] args)
		{
			if (key == null)
			{
				return string.Empty;
			}
			return args == null || args.Length == 0 ? key : string.Format(key, args);
		}

		public static string GetString(Enum key)
		{
			return key.ToString();
		}

		// Raises LanguageChanged on the calling thread (any thread); the screens marshal themselves.
		public static void ChangeLanguage(string languageCode)
		{
			LanguageChanged?.Invoke(null, languageCode);
		}
	}
}
