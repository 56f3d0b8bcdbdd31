/*
 * Tests the contact report module from the outside. It is opened by its key and reached through
 * its grid view, save dialog and export menu item, looked up by member name. The grid's rows,
 * captions and date texts are checked against a report freshly built by the in-memory server. The
 * shown rows are exported and the written workbook read back, and a second export onto a locked
 * file is checked for an error. CustomReportToDataTable is called directly to check how each
 * column type is converted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.XSSF.UserModel;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Reporting.Main;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Utils.Common;
using Xunit;

namespace Reporting.Tests
{
	/// <summary>The contact report, opened as the start opens it.</summary>
	public class ContactReportTests : UiTest
	{
		/// <summary>
		/// Opens the module and waits until the grid has as many rows and columns as a report just
		/// built by the server. That same report is handed back so each test compares against it.
		/// </summary>
		private GridView OpenLoaded(string key, out CustomReport report)
		{
			var module = Open(key);
			var view = Get<GridView>(module, "m_gridView");
			var expected = ServerProvider.Server.ContactReportDB.CreateReport();
			// Only counts are compared here, so contents are asserted separately by the callers.
			PumpUntil(() => view.RowCount == expected.Rows.Count && view.Columns.Count == expected.ColumnMetas.Count, "the report's rows");
			report = expected;
			return view;
		}

		[Fact]
		public void ShowsOneRowPerStoredContactWithCaptionsAndDateFormats()
		{
			var view = OpenLoaded("Reporting.Modules.ContactReport", out var report);

			Assert.Equal(ServerProvider.Server.ContactDB.ReadAll().Count, view.RowCount);
			// A column without a caption shows its ColumnName, and the grid keeps the ColumnMetas
			// order.
			Assert.Equal(report.ColumnMetas.Select(c => string.IsNullOrEmpty(c.ColumnCaption) ? c.ColumnName : c.ColumnCaption),
				view.Columns.Cast<GridColumn>().Select(c => c.Caption));

			var dateColumn = view.Columns.Cast<GridColumn>().First(c => c.ColumnType == typeof(DateTime));
			Assert.Equal(Format.GetDateTimeFormat(), dateColumn.DisplayFormat.FormatString);
			var texts = Enumerable.Range(0, view.RowCount).Select(h => (value: view.GetDataRow(h)[dateColumn.FieldName], text: view.GetRowCellDisplayText(h, dateColumn))).ToList();
			// This needs the stored data to contain at least one empty date in the first DateTime
			// column, which shows as empty text.
			Assert.Contains(texts, t => t.value == DBNull.Value && t.text == "");
			Assert.All(texts.Where(t => t.value != DBNull.Value), t => Assert.Equal(((DateTime)t.value).ToString(Format.GetDateTimeFormat()), t.text));
		}

		[Fact]
		public void ExportWritesTheShownRowsToTheChosenFile()
		{
			var view = OpenLoaded("Reporting.Modules.ContactReport", out _);
			// A new folder for each run means no leftover file can make the File.Exists wait below
			// succeed early.
			var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, "contacts.xlsx");
			Get<SaveFileDialog>(Module, "m_saveFileDialog").FileName = file;
			// The handler is set up before the click that opens the dialog, so the dialog's Save
			// is pressed.
			WhenModal(dialog => ClickButton(dialog, "Save"));

			Get<BarButtonItem>(Module, "m_mnuExport").PerformClick();

			PumpUntil(() => File.Exists(file), "the exported file");
			XSSFWorkbook book;
			// The stream is closed straight after loading, so the exclusive open further down can
			// take the file.
			using (var stream = File.OpenRead(file))
			{
				book = new XSSFWorkbook(stream);
			}
			var sheet = book.GetSheetAt(0);
			var columns = view.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			// One header row, then one sheet row for each grid row.
			Assert.Equal(view.RowCount + 1, sheet.PhysicalNumberOfRows);
			// Only visible columns, ordered by VisibleIndex, map to cell index i.
			Assert.Equal(columns.Select(c => c.Caption), columns.Select((c, i) => sheet.GetRow(0).GetCell(i).StringCellValue));
			for (var handle = 0; handle < view.RowCount; handle++)
			{
				var row = sheet.GetRow(handle + 1);
				// A missing cell counts as "", matching an empty display text such as a null date.
				Assert.Equal(columns.Select(c => view.GetRowCellDisplayText(handle, c)), columns.Select((c, i) => row.GetCell(i)?.ToString() ?? ""));
			}

			// The file is held open, so writing it fails and the error is shown.
			using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				Get<SaveFileDialog>(Module, "m_saveFileDialog").FileName = file;
				WhenModal(dialog =>
				{
					// Set up inside the dialog handler, before Save, so the message box raised by
					// the failed write is answered.
					WhenModal(prompt => ClickButton(prompt, "OK"));
					ClickButton(dialog, "Save");
				});
				Get<BarButtonItem>(Module, "m_mnuExport").PerformClick();
				PumpUntil(() => Messages.Count == 1, "the export error");
				Assert.Equal("ExportFailed_ExNumber", Messages[0]);
			}
			File.Delete(file);
		}

		[Fact]
		public void CustomReportToDataTableFormatsEachColumnTypeByItsRule()
		{
			var control = new CtrlContactReport();
			var old = new DateTime(1753, 1, 1);
			// UTC kind makes the non-custom DateTime column differ from the custom one: Stamp
			// comes back in local time, Custom unchanged.
			var when = new DateTime(2024, 3, 5, 14, 30, 0, DateTimeKind.Utc);
			var report = new CustomReport
			{
				ColumnMetas = new List<ColumnMeta>
				{
					new ColumnMeta { ColumnName = "Day", ColumnType = typeof(Date), ColumnCaption = "The day" },
					new ColumnMeta { ColumnName = "At", ColumnType = typeof(Time) },
					new ColumnMeta { ColumnName = "Stamp", ColumnType = typeof(DateTime) },
					new ColumnMeta { ColumnName = "Custom", ColumnType = typeof(DateTime?), IsCustom = true },
					new ColumnMeta { ColumnName = "Amount", ColumnType = typeof(decimal) },
					new ColumnMeta { ColumnName = "Text", ColumnType = typeof(string) },
				},
				Rows = new List<IDictionary<string, object>>
				{
					new Dictionary<string, object> { ["Day"] = when, ["At"] = when, ["Stamp"] = when, ["Custom"] = when, ["Amount"] = 1.5m, ["Text"] = null },
					new Dictionary<string, object> { ["Day"] = old, ["At"] = null, ["Stamp"] = old, ["Custom"] = "not a date", ["Amount"] = null, ["Text"] = "x" },
				}
			};

			var table = (DataTable)Call(control, "CustomReportToDataTable", report);

			Assert.Equal("The day", table.Columns["Day"].Caption);
			// Date and Time columns hold short date or time text as strings, not DateTime values.
			Assert.Equal(typeof(string), table.Columns["Day"].DataType);
			Assert.Equal(typeof(DateTime), table.Columns["Stamp"].DataType);
			Assert.Equal(typeof(DateTime), table.Columns["Custom"].DataType);
			Assert.Equal(typeof(decimal), table.Columns["Amount"].DataType);
			var first = table.Rows[0];
			Assert.Equal(when.ToShortDateString(), first["Day"]);
			Assert.Equal(when.ToShortTimeString(), first["At"]);
			Assert.Equal(when.ToLocalTime(), first["Stamp"]);
			Assert.Equal(when, first["Custom"]);
			Assert.Equal(DBNull.Value, first["Text"]);
			var second = table.Rows[1];
			// The 1753-01-01 placeholder turns into DBNull in both the Date and the DateTime
			// column.
			Assert.Equal(DBNull.Value, second["Day"]);
			Assert.Equal(DBNull.Value, second["At"]);
			Assert.Equal(DBNull.Value, second["Stamp"]);
			// A non-date value in a custom date column also becomes DBNull.
			Assert.Equal(DBNull.Value, second["Custom"]);
			Assert.Equal(DBNull.Value, second["Amount"]);
			control.Dispose();
		}
	}
}
