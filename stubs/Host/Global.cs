// Stand-in for the client shell's global state: login user, main window and client settings.
using System;
using System.IO;
using System.Windows.Forms;

namespace PELDEBEX.Client.Global
{
	public static class Global
	{
		public static Guid LoginUserId { get; set; }

		public static Form FrmMain { get; set; }

		// Joins the values of a multi-value custom field (e.g. a contact's products) in one text.
		public static char ComboCustomFieldSeparatorChar { get; set; } = ';';

		// Settings file of the InfoFlo invoice report, under the user's application data.
		public static string InfoFloInvoiceSettingFile { get; set; } = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CrmClient", "InfoFloInvoiceSetting.json");
	}
}
