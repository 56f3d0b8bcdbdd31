/*
 * These tests open report screens by module name and drive their toolbar items, which they look up
 * by field name. They then compare the grid with the same report built directly on the server.
 * Loading finishes after the click returns, so each check waits through PumpUntil on a condition
 * rather than asserting at once. The tests cover the generic custom reports, the opportunity date
 * ranges and their warnings, the contact classification filter with add and remove, and the task
 * screen's captions, load failure and auto refresh. They also cover the XLS export and a language
 * change raised on another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Client;
using Xunit;

namespace Reporting.Tests
{
	/// <summary>The custom report screens, their refresh and export, and the language change.</summary>
	public class CustomReportScreensTests : UiTest
	{
		/// <summary>
		/// The view is looked up on every access, so after a second Open it reads the grid of
		/// whichever Module is current.
		/// </summary>
		private GridView View => Get<GridView>(Module, "m_gridView");

		/// <summary>
		/// Returns a factory rather than a report, so the server is read only when the test calls
		/// it after the screen has opened. Any key not listed, "TaskReport" included, falls to the
		/// task report branch.
		/// </summary>
		private static Func<CustomReport> ReportOf(string key)
		{
			switch (key)
			{
				case "Contact1Report": return () => ServerProvider.Server.CustomReport1DB.CreateReport();
				case "Contact2Report": return () => ServerProvider.Server.CustomReport2DB.CreateReport();
				case "ProjectReport": return () => ServerProvider.Server.ProjectReportDB.CreateReport();
				case "InvoiceReport": return () => ServerProvider.Server.InvoiceReportDB.CreateReport();
				default: return () => ServerProvider.Server.TaskReportDB.CreateReport();
			}
		}

		/// <summary>
		/// Each key serves twice: it completes the module name passed to Open and it selects the
		/// matching server report in ReportOf.
		/// </summary>
		[Theory]
		[InlineData("Contact1Report")]
		[InlineData("Contact2Report")]
		[InlineData("ProjectReport")]
		[InlineData("InvoiceReport")]
		[InlineData("TaskReport")]
		public void ReportScreenShowsTheReportsRowsAndColumns(string key)
		{
			Open("Reporting.Modules." + key);
			var report = ReportOf(key)();
			// The report must have rows, otherwise the row-count wait below could pass with both
			// sides at zero.
			Assert.NotEmpty(report.Rows);
			PumpUntil(() => View.RowCount == report.Rows.Count && View.Columns.Count == report.ColumnMetas.Count, "the report's rows");
			// The grid columns must match ColumnMetas in the same order, compared by field name.
			Assert.Equal(report.ColumnMetas.Select(c => c.ColumnName), View.Columns.Cast<GridColumn>().Select(c => c.FieldName));
			// The remove and update menu items exist on these screens but are hidden.
			Assert.Equal(BarItemVisibility.Never, Get<BarButtonItem>(Module, "m_mnuRemove").Visibility);
			Assert.Equal(BarItemVisibility.Never, Get<BarButtonItem>(Module, "m_mnuUpdate").Visibility);
		}

		/// <summary>
		/// Writes the from picker first and then the to picker. A null clears a picker.
		/// </summary>
		private void SetRange(string from, string to, DateTime? fromValue, DateTime? toValue)
		{
			Get<BarEditItem>(Module, from).EditValue = fromValue;
			Get<BarEditItem>(Module, to).EditValue = toValue;
		}

		[Fact]
		public void OpportunityReportLoadsOnRefreshWithinTheTickedRanges()
		{
			Open("Reporting.Modules.OpportunityReport");
			// Opening the screen loads nothing: after pumping for 300 ms the grid is still empty,
			// and only Refresh fills it.
			Pump(300);
			Assert.Equal(0, View.RowCount);

			// The modified-on range applies without clicking its check item, so it starts ticked.
			SetRange("m_mnuModifiedOnFrom", "m_mnuModifiedOnTo", new DateTime(2024, 3, 1), new DateTime(2024, 3, 28));
			Get<BarButtonItem>(Module, "m_mnuRefresh").PerformClick();
			PumpUntil(() => View.RowCount == 3, "the March opportunities");

			// Ticking the expiry check enables its pickers. Both ranges then apply together, and
			// three rows narrow to one.
			Get<BarCheckItem>(Module, "m_mnuChkExpiryDate").PerformClick();
			Assert.True(Get<BarEditItem>(Module, "m_mnuExpiryDateFrom").Enabled);
			SetRange("m_mnuExpiryDateFrom", "m_mnuExpiryDateTo", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			Get<BarButtonItem>(Module, "m_mnuRefresh").PerformClick();
			PumpUntil(() => View.RowCount == 1, "the opportunity closing in March");
			Assert.Empty(Messages);
		}

		[Fact]
		public void OpportunityRangeChecksWarnAndLoadNothingAndUntickedRangesPassNull()
		{
			Open("Reporting.Modules.OpportunityReport");
			var refresh = Get<BarButtonItem>(Module, "m_mnuRefresh");
			// RefreshWith clears Messages, sets the modified-on range, refreshes and waits for
			// Refresh to be enabled again. It then requires exactly the given messages, in that
			// order, and an empty grid.
			void RefreshWith(DateTime? from, DateTime? to, params string[] expected)
			{
				Messages.Clear();
				SetRange("m_mnuModifiedOnFrom", "m_mnuModifiedOnTo", from, to);
				refresh.PerformClick();
				PumpUntil(() => refresh.Enabled, "the refresh to end");
				Assert.Equal(expected, Messages);
				Assert.Equal(0, View.RowCount);
			}

			RefreshWith(null, new DateTime(2024, 3, 31), "INVALID_MODIFIED_DATE_FROM");
			// A rejected to-date that also falls before the from-date yields two messages: the
			// to-date warning first, then the range warning.
			RefreshWith(new DateTime(2024, 3, 1), new DateTime(1753, 1, 2), "INVALID_MODIFIED_DATE_TO", "INVALID_TO_FROM_RANGE");
			// Equal dates are rejected as a range, so the to-date has to be later than the
			// from-date.
			RefreshWith(new DateTime(2024, 3, 31), new DateTime(2024, 3, 31), "INVALID_TO_FROM_RANGE");

			// Unticking the modified-on check disables its pickers. The refresh then sends no
			// dates, so the expected count comes from a server report built with four nulls.
			Get<BarCheckItem>(Module, "m_mnuChkModifiedOn").PerformClick();
			Assert.False(Get<BarEditItem>(Module, "m_mnuModifiedOnFrom").Enabled);
			refresh.PerformClick();
			var all = ServerProvider.Server.OpportunityReportDB.CreateReport(null, null, null, null).Rows.Count;
			PumpUntil(() => View.RowCount == all, "every opportunity");
		}

		/// <summary>
		/// Reads the display text of one column for row handles 0 to RowCount-1 into a set, so
		/// order and duplicates are dropped. First throws if no column has that field name.
		/// </summary>
		private HashSet<string> ShownValues(string field)
		{
			var column = View.Columns.Cast<GridColumn>().First(c => c.FieldName == field);
			return new HashSet<string>(Enumerable.Range(0, View.RowCount).Select(h => View.GetRowCellDisplayText(h, column)));
		}

		private IList<string> Stored(Guid contact, string field)
		{
			// An absent value (null) becomes an empty list, so the Contains checks in the waits
			// stay valid before the first add.
			return (IList<string>)ServerProvider.Server.ContactDB.Read(contact).Extension.Extensions[field] ?? new List<string>();
		}

		[Fact]
		public void Contact3FiltersByProductAndCodeAndAddsAndRemovesClassifications()
		{
			Open("Reporting.Modules.Contact3Report");
			// On open the screen already lists every contact, with no search clicked.
			var all = ServerProvider.Server.ContactDB.ReadAll().Count;
			PumpUntil(() => View.RowCount == all, "every contact");
			var meta = ServerProvider.Server.ContactMetaDB.LoadAll();
			// The pickers' data sources must equal the meta DataValues for Product and Code, in
			// the same order.
			Assert.Equal(meta.First(m => m.Name == "Product").DataValues, (IEnumerable<string>)Get<RepositoryItemCheckedComboBoxEdit>(Module, "m_repProduct").DataSource);
			Assert.Equal(meta.First(m => m.Name == "Code").DataValues, (IEnumerable<string>)Get<RepositoryItemCheckedComboBoxEdit>(Module, "m_repNewCode").DataSource);

			// Any picked product and any picked code.
			Get<BarEditItem>(Module, "m_mnuProduct").EditValue = "CRM;Backup";
			Get<BarEditItem>(Module, "m_mnuCode").EditValue = "C3";
			Get<BarButtonItem>(Module, "m_mnuSearch").PerformClick();
			PumpUntil(() => View.RowCount == 2, "Bob and Dana");
			Assert.Equal(new HashSet<string> { "Lee", "Kim" }, ShownValues("LastName"));
			// The total caption is the language format string filled with the row count, here 2.
			Assert.Equal(string.Format(Language.LblToolTipForm_Results, 2), Get<BarStaticItem>(Module, "m_mnuTotalResults").Caption);

			// Adding keeps the stored casing and sorts; removing ignores case.
			var bob = new Guid("aaaaaaaa-0000-0000-0000-000000000002");
			// "backup" matches the stored "Backup" and is not added again, so the stored list
			// becomes "Backup" then "Mail", sorted.
			Get<BarEditItem>(Module, "m_mnuNewProduct").EditValue = "Mail;backup";
			Get<BarButtonItem>(Module, "m_mnuUpdate").PerformClick();
			PumpUntil(() => Stored(bob, "Product").Contains("Mail"), "the added product");
			Assert.Equal(new[] { "Backup", "Mail" }, Stored(bob, "Product"));
			// The grid reloads after the update, so the test waits for Update to be enabled again
			// before reading the Product column.
			PumpUntil(() => Get<BarButtonItem>(Module, "m_mnuUpdate").Enabled, "the update to end");
			// A contact's products are shown joined by semicolons in stored order.
			Assert.Contains("Backup;Mail", ShownValues("Product"));

			// The lowercase "mail" removes the stored "Mail", because removal ignores case.
			Get<BarEditItem>(Module, "m_mnuNewProduct").EditValue = "mail";
			Get<BarButtonItem>(Module, "m_mnuRemove").PerformClick();
			PumpUntil(() => !Stored(bob, "Product").Contains("Mail"), "the removed product");
			Assert.Equal(new[] { "Backup" }, Stored(bob, "Product"));
			// The contact report built on the server shows the change as well.
			Assert.Contains("Backup", ServerProvider.Server.ContactReportDB.CreateReport().Rows.First(r => (Guid)r["ContactGuid"] == bob)["Product"].ToString());

			// Empty pickers keep every row.
			Get<BarEditItem>(Module, "m_mnuProduct").EditValue = null;
			Get<BarEditItem>(Module, "m_mnuCode").EditValue = null;
			// Search is disabled while the remove runs, so the test waits for it to be enabled
			// before clicking.
			PumpUntil(() => Get<BarButtonItem>(Module, "m_mnuSearch").Enabled, "the remove to end");
			Get<BarButtonItem>(Module, "m_mnuSearch").PerformClick();
			PumpUntil(() => View.RowCount == all, "every contact again");
		}

		[Fact]
		public void TaskWithLatestActivitiesShowsOneRowPerTaskWithDescriptionCaptions()
		{
			Open("Reporting.Modules.TaskWithLatestActivitiesReport");
			var rows = ServerProvider.Server.CustomReportDB.CreateTaskWithLatestActivitiesReport();
			PumpUntil(() => View.RowCount == rows.Count, "one row per task");
			// The property order of the row type sets both the column order and the captions. Each
			// property must carry a DescriptionAttribute, or the [0] index throws.
			var properties = typeof(TaskWithLatestActivitiesReport).GetProperties();
			Assert.Equal(properties.Select(p => ((DescriptionAttribute)p.GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description),
				View.Columns.Cast<GridColumn>().Select(c => c.Caption));
			// The first column is set to a width of 220.
			Assert.Equal(220, View.Columns[0].Width);
			Assert.Equal(rows.Select(r => properties[0].GetValue(r)?.ToString()), Enumerable.Range(0, View.RowCount).Select(h => View.GetRowCellDisplayText(h, View.Columns[0])));

			// A failed load is shown and Refresh works again.
			ServerProvider.Server = new TestServer(ServerProvider.Server) { FailCustomReports = true };
			var refresh = Get<BarButtonItem>(Module, "m_mnuRefresh");
			refresh.PerformClick();
			PumpUntil(() => Messages.Count == 1 && refresh.Enabled, "the load error");
			Assert.Equal("custom reports unavailable", Messages[0]);

			// Auto refresh with an empty interval leaves the timer off.
			Get<BarEditItem>(Module, "mnuAutoRefreshTime").EditValue = null;
			Get<BarCheckItem>(Module, "mnuAutoRefresh").PerformClick();
			// Ticking auto refresh while the interval is empty leaves this screen's timer off.
			Assert.False(Get<System.Windows.Forms.Timer>(Module, "timerAutoRefresh").Enabled);
		}

		[Fact]
		public void RefreshAndAutoRefreshReloadTheStoredRows()
		{
			Open("Reporting.Modules.ContactReport");
			PumpUntil(() => View.RowCount > 0, "the contacts");
			// The contact is changed on the server, and the grid shows the new name only after
			// Refresh reloads it.
			var alice = ServerProvider.Server.ContactDB.Read(new Guid("aaaaaaaa-0000-0000-0000-000000000001"));
			alice.Contact.LastName = "Refreshed";
			ServerProvider.Server.ContactDB.Update(alice);
			Get<BarButtonItem>(Module, "m_mnuRefresh").PerformClick();
			PumpUntil(() => ShownValues("LastName").Contains("Refreshed"), "the refreshed name");

			var timer = Get<System.Windows.Forms.Timer>(Module, "m_refreshTimer");
			var interval = Get<BarEditItem>(Module, "m_mnuRefreshInterval");
			// An empty interval leaves the timer off until minutes are entered.
			interval.EditValue = null;
			// Ticking auto refresh enables the interval editor. The timer stays off while the
			// editor has no value.
			Get<BarCheckItem>(Module, "m_mnuChkAutoRefresh").PerformClick();
			Assert.True(interval.Enabled);
			Assert.False(timer.Enabled);
			// The interval is entered in minutes: 2 becomes 2 * 60 * 1000 = 120000 ms on the
			// timer.
			interval.EditValue = 2m;
			Assert.True(timer.Enabled);
			Assert.Equal(2 * 60 * 1000, timer.Interval);
			// Zero minutes does not change the timer, which keeps its earlier 120000 ms.
			interval.EditValue = 0m;
			Assert.Equal(2 * 60 * 1000, timer.Interval);

			alice.Contact.LastName = "Ticked";
			ServerProvider.Server.ContactDB.Update(alice);
			// The interval is shortened to 50 ms, so a tick and its reload happen within the wait.
			timer.Interval = 50;
			PumpUntil(() => ShownValues("LastName").Contains("Ticked"), "a reload by the timer");
			// Unticking auto refresh stops the timer.
			Get<BarCheckItem>(Module, "m_mnuChkAutoRefresh").PerformClick();
			Assert.False(timer.Enabled);
		}

		[Fact]
		public void GenericScreenExportsToXlsAndShowsAFailure()
		{
			Open("Reporting.Modules.TaskWithLatestActivitiesReport");
			PumpUntil(() => View.RowCount > 0, "the tasks");
			// A fresh directory under the temp path keeps the export file name from colliding with
			// earlier runs.
			var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, "tasks.xls");
			var dialog = Get<SaveFileDialog>(Module, "dlgExportToExcel");
			var export = Get<BarButtonItem>(Module, "m_mnuExportExcel");
			dialog.FileName = file;
			// The handler answers the next modal window, the save dialog, by clicking Save.
			WhenModal(window => ClickButton(window, "Save"));
			export.PerformClick();
			PumpUntil(() => File.Exists(file), "the exported file");
			HSSFWorkbook book;
			using (var stream = File.OpenRead(file))
			{
				book = new HSSFWorkbook(stream);
			}
			// The first sheet holds one header row plus one row for each grid row.
			Assert.Equal(View.RowCount + 1, book.GetSheetAt(0).PhysicalNumberOfRows);
			// The header cells carry the column captions, checked on the first column.
			Assert.Equal(View.Columns[0].Caption, book.GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);

			// The file is held open, so writing it fails and the error is shown.
			using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				dialog.FileName = file;
				// The save dialog's handler first registers another handler, for the prompt that
				// follows Save, which clicks OK.
				WhenModal(window =>
				{
					WhenModal(prompt => ClickButton(prompt, "OK"));
					ClickButton(window, "Save");
				});
				Messages.Clear();
				export.PerformClick();
				// Exactly one message is shown for the failed write.
				PumpUntil(() => Messages.Count == 1, "the export error");
			}
		}

		[Fact]
		public void LanguageChangeFromAnotherThreadRereadsCaptionsOnTheScreensThread()
		{
			Open("Reporting.Modules.ContactReport");
			// The contact screen's form is kept, because the next Open replaces Form and Module.
			var contactForm = Form;
			var autoRefresh = Get<BarCheckItem>(Module, "m_mnuChkAutoRefresh");
			// Both captions are overwritten with "stale", so a re-read shows as a change.
			autoRefresh.Caption = "stale";
			Open("Reporting.Modules.ReportingMain");
			var incognito = Get<BarCheckItem>(Module, "BW_IncognitoMode_Item");
			incognito.Caption = "stale";

			// The language is changed on a separate thread, and Join ensures the change has
			// returned before pumping starts.
			var raiser = new Thread(() => LanguageService.ChangeLanguage("de"));
			raiser.Start();
			raiser.Join();

			// The contact screen's check item reads back "LogAutoRefreshGroup", and the main
			// screen's item only has to differ from "stale".
			PumpUntil(() => autoRefresh.Caption == "LogAutoRefreshGroup" && incognito.Caption != "stale", "the captions to be re-read");
			// The first form is closed here, because Form now refers to the main screen.
			contactForm.Close();
		}
	}
}
