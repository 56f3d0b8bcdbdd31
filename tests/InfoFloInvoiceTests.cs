/*
 * These tests cover the invoice screen and its edit dialog. Each test instance points
 * Global.InfoFloInvoiceSettingFile at its own temp JSON file, so saved filters are read on open,
 * written on search and deleted in Dispose. Searches run through the screen's controls, looked up
 * by name. Row selection, the Enter key and double-clicks go through the grid's non-public
 * InnerGrid, a DataGridView, by reflection. The edit dialog is driven either through WhenModal
 * when the screen opens it, or shown non-modally by ShowDialogFor so that the test can close it
 * down each path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Modules;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Reporting.Main;
using Xunit;

namespace Reporting.Tests
{
	/// <summary>The InfoFlo invoice screen and its edit dialog.</summary>
	public class InfoFloInvoiceTests : UiTest
	{
		/// <summary>
		/// The contact that the contact search picks and that invoice WS-1001 links to.
		/// </summary>
		private static readonly Guid Alice = new Guid("aaaaaaaa-0000-0000-0000-000000000001");
		/// <summary>
		/// A GUID file name gives each test instance its own settings file, so saved filters never
		/// leak between tests.
		/// </summary>
		private readonly string m_settingFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");

		public InfoFloInvoiceTests()
		{
			// The path is set before any screen opens, so the screen reads and writes this file.
			Global.InfoFloInvoiceSettingFile = m_settingFile;
		}

		private GridView View => Get<GridView>(Module, "m_grvMain");
		private GridColumn Col(string name) => Get<GridColumn>(Module, name);
		private T Ctl<T>(string name) => Get<T>(Module, name);
		/// <summary>
		/// Casts the row object at each handle, so the list follows the grid's current sort order.
		/// </summary>
		private List<InfoFloInvoiceViewModel> Rows => Enumerable.Range(0, View.RowCount).Select(h => (InfoFloInvoiceViewModel)View.GetRow(h)).ToList();

		private void OpenInvoices()
		{
			Open("Reporting.Modules.InfoFloInvoiceReport");
			// The wait ends once the vendor combo is filled, and the extra pump lets the first
			// search finish.
			PumpUntil(() => Ctl<ComboBoxEdit>("cmbVendor").Properties.Items.Count > 0, "the combos");
			Pump(100);
		}

		private void Search()
		{
			Ctl<SimpleButton>("btnSearch").PerformClick();
			Pump(100);
		}

		/// <summary>
		/// Reads the non-public InnerGrid property of the grid control and casts it to
		/// DataGridView. It is read anew on each access.
		/// </summary>
		private DataGridView Grid => (DataGridView)typeof(GridControl).GetProperty("InnerGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Get<GridControl>(Module, "m_grdMain"));

		private DataGridViewRowCollection InnerGridRows() => Grid.Rows;

		/// <summary>
		/// Invokes a non-public DataGridView method by name, which lets tests raise key and
		/// double-click handling without real input.
		/// </summary>
		private void InnerGrid(string method, params object[] args)
		{
			typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid, args);
		}

		[Fact]
		public void OpensWithTheDefaultsOrTheSavedFilter()
		{
			OpenInvoices();
			// With no settings file, the vendor is "All", the combos list the server's vendors and
			// invoice types in order, invoices are shown, and the order-from date is the first day
			// of the current month.
			Assert.Equal("All", Ctl<ComboBoxEdit>("cmbVendor").EditValue);
			Assert.Equal(ServerProvider.Server.InfoFloInvoiceDB.LoadVendors(), Ctl<ComboBoxEdit>("cmbVendor").Properties.Items.Cast<object>().Select(i => i.ToString()));
			Assert.Equal(ServerProvider.Server.InfoFloInvoiceDB.LoadInvoiceTypes(), Ctl<ComboBoxEdit>("cmbInvoiceType").Properties.Items.Cast<object>().Select(i => i.ToString()));
			Assert.True(Ctl<CheckEdit>("chkShowInvoice").Checked);
			Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), Ctl<DateEdit>("dateOrderFrom").EditValue);
			Assert.Equal(4, View.RowCount);
			Form.Close();

			// A saved filter is written before reopening. Its vendor and unticked invoice option
			// are applied on open, and the first search already uses them.
			File.WriteAllText(m_settingFile, JsonConvert.SerializeObject(new InfoFloInvoiceSetting { Vendor = "Web Store", InvoiceType = "All", IsShowInvoiceChecked = false }));
			OpenInvoices();
			Assert.Equal("Web Store", Ctl<ComboBoxEdit>("cmbVendor").EditValue);
			Assert.False(Ctl<CheckEdit>("chkShowInvoice").Checked);
			Assert.Equal(new[] { "dana.kim@example.net" }, Rows.Select(r => r.EmailAddress));
		}

		[Fact]
		public void SearchFiltersBySourceTypeAndTickedRangesAndSavesTheFilter()
		{
			OpenInvoices();
			Ctl<ComboBoxEdit>("cmbVendor").EditValue = "Partner Portal";
			// The order-date range applies only while its check is ticked.
			Ctl<CheckEdit>("chkfilterOrderDate").Checked = true;
			Ctl<DateEdit>("dateOrderFrom").EditValue = new DateTime(2024, 3, 1);
			Ctl<DateEdit>("dateOrderTo").EditValue = new DateTime(2024, 3, 20);
			Search();
			Assert.Equal(new[] { "PP-2001" }, Rows.Select(r => r.InvoiceNumber));
			Assert.Empty(Messages);
			// A successful search saves the filter, including the tick and the dates, to the
			// settings file.
			var saved = JsonConvert.DeserializeObject<InfoFloInvoiceSetting>(File.ReadAllText(m_settingFile));
			Assert.Equal("Partner Portal", saved.Vendor);
			Assert.True(saved.IsOrderDateChecked);
			Assert.Equal(new DateTime(2024, 3, 20), saved.OrderDateTo);

			// A ticked range with an empty date warns and searches without it.
			Ctl<DateEdit>("dateOrderFrom").EditValue = null;
			Search();
			Assert.Equal(new[] { "Select a valid date range for orders" }, Messages);
			// The search ignores the range, so both "Partner Portal" invoices return. They are
			// sorted because the grid order is not compared.
			Assert.Equal(new[] { "PP-2001", "PP-2002" }, Rows.Select(r => r.InvoiceNumber).OrderBy(n => n));

			// Signups: the invoice columns and the footer are hidden.
			Ctl<CheckEdit>("chkShowInvoice").Checked = false;
			Search();
			Assert.Equal(new[] { "chen.wei@example.com" }, Rows.Select(r => r.EmailAddress));
			Assert.False(Col("colTotal").Visible);
			Assert.False(Col("colInvoiceNumber").Visible);
			Assert.False(View.OptionsView.ShowFooter);
		}

		[Fact]
		public void GridNumbersRowsShowsAmountsWithCurrencyAndSumsEachCurrency()
		{
			OpenInvoices();
			// Sorting by Total descending leaves the Number column reading 1 to n from the top, so
			// it numbers the display order, not the data.
			Col("colTotal").SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
			Pump(100);
			Assert.Equal(Enumerable.Range(1, View.RowCount).Select(n => n.ToString()), Enumerable.Range(0, View.RowCount).Select(h => View.GetRowCellDisplayText(h, Col("colNumber"))));
			var rows = Rows;
			Assert.Equal(rows.Select(r => r.Total).OrderByDescending(t => t), rows.Select(r => r.Total));
			// Amounts show two decimals, a space and the currency, for example 1234.5 in SGD shows
			// as "1,234.50 SGD" under a culture using those separators.
			Assert.Equal(rows.Select(r => string.Format("{0:N2} {1}", r.Total, r.Currency)), Enumerable.Range(0, View.RowCount).Select(h => View.GetRowCellDisplayText(h, Col("colTotal"))));
			Assert.Equal(rows.Select(r => string.Format("{0:N2} {1}", r.Tax, r.Currency)), Enumerable.Range(0, View.RowCount).Select(h => View.GetRowCellDisplayText(h, Col("colTax"))));
			var legacy = rows.FindIndex(r => r.InvoiceNumber == "PP-2002");
			// An invoice whose contact has no creation date shows an empty cell.
			Assert.Equal("", View.GetRowCellDisplayText(legacy, Col("colContactCreatedOn")));
			var alice = rows.FindIndex(r => r.InvoiceNumber == "WS-1001");
			// The creation date is converted to local time and shown in the general short format.
			Assert.Equal(rows[alice].ContactCreatedOn.Value.ToLocalTime().ToString("g"), View.GetRowCellDisplayText(alice, Col("colContactCreatedOn")));

			// Sum adds one amount over the rows of a single currency. The footer lists SGD first,
			// then USD, each total followed directly by its code and joined by " / ".
			decimal Sum(string currency, Func<InfoFloInvoiceViewModel, decimal> amount) => rows.Where(r => r.Currency == currency).Sum(amount);
			Assert.Equal($"{Sum("SGD", r => r.Total)}SGD / {Sum("USD", r => r.Total)}USD", View.GetFooterText(Col("colTotal")));
			Assert.Equal($"{Sum("SGD", r => r.Tax)}SGD / {Sum("USD", r => r.Tax)}USD", View.GetFooterText(Col("colTax")));
		}

		[Fact]
		public void EnterOrDoubleClickEditsEachSelectedRowAndSavesOnOk()
		{
			OpenInvoices();
			var edited = Rows.Single(r => r.InvoiceNumber == "WS-1001");
			var other = Rows.Single(r => r.InvoiceNumber == "WS-1002");
			// The edited row is focused and the other row is also selected in the inner grid, so
			// two rows are selected when Enter arrives.
			View.FocusedRowHandle = Rows.IndexOf(edited);
			Pump(50);
			InnerGridRows()[Rows.IndexOf(other)].Selected = true;
			var shown = new List<string>();
			// The handler records each dialog's invoice number and re-registers itself after the
			// first dialog, so the second dialog is also answered. It saves a new number for
			// WS-1001 and cancels the other.
			void AnswerDialog(Form dialog)
			{
				var number = Get<TextEdit>(dialog, "tbInvoiceNumber").Text;
				shown.Add(number);
				if (shown.Count == 1)
				{
					WhenModal(AnswerDialog);
				}
				if (number == "WS-1001")
				{
					Get<TextEdit>(dialog, "tbInvoiceNumber").EditValue = "WS-1001-A";
					Get<SimpleButton>(dialog, "btnOk").PerformClick();
				}
				else
				{
					Get<SimpleButton>(dialog, "btnCancel").PerformClick();
				}
			}
			WhenModal(AnswerDialog);
			// Enter reaches ProcessCmdKey and opens one edit dialog for each selected row.
			InnerGrid("ProcessCmdKey", new Message(), Keys.Enter);
			Assert.Equal(new[] { "WS-1001", "WS-1002" }, shown.OrderBy(n => n));
			Assert.Equal("WS-1002", other.InvoiceNumber);
			// Focus is restored and the extra selection is cleared, so the later double-click
			// edits only the first row.
			View.FocusedRowHandle = Rows.IndexOf(edited);
			InnerGridRows()[Rows.IndexOf(other)].Selected = false;
			Assert.Equal("WS-1001-A", edited.InvoiceNumber);
			// After one save, the model's Version reads 2 and the server holds the new number.
			Assert.Equal(2, edited.Version);
			Assert.Equal("WS-1001-A", ServerProvider.Server.InfoFloInvoiceDB.LoadAll("All", "All", null, null, null, null, true).Single(i => i.Id == edited.Id).InvoiceNumber);

			// The double-click dialog changes the number and cancels. Answer No to the close
			// prompt discards the change, and that prompt is the single recorded message.
			WhenModal(dialog =>
			{
				Get<TextEdit>(dialog, "tbInvoiceNumber").EditValue = "discarded";
				Answer = DialogResult.No;
				Get<SimpleButton>(dialog, "btnCancel").PerformClick();
			});
			Messages.Clear();
			InnerGrid("OnDoubleClick", EventArgs.Empty);
			Assert.Single(Messages);
			Assert.Equal("WS-1001-A", edited.InvoiceNumber);
		}

		private FrmInfoFloInvoice ShowDialogFor(string invoiceNumber)
		{
			// Loads every invoice with open filters and takes the one with the given number.
			// Single throws if none or several match.
			var invoice = ServerProvider.Server.InfoFloInvoiceDB.LoadAll("All", "All", null, null, null, null, true).Single(i => i.InvoiceNumber == invoiceNumber);
			var dialog = new FrmInfoFloInvoice { InfoFloInvoiceViewModel = invoice.ToInfoFloInvoiceViewModel() };
			// Show rather than ShowDialog keeps the call non-blocking, so the test can close the
			// dialog itself.
			dialog.Show();
			Pump(50);
			return dialog;
		}

		[Fact]
		public void DialogClosePathsAskSaveDiscardStayOrKeepAFailedSaveOpen()
		{
			OpenInvoices();
			var dialog = ShowDialogFor("WS-1002");
			// Closing without changes asks nothing and disposes the dialog.
			dialog.Close();
			Assert.Empty(Messages);
			Assert.True(dialog.IsDisposed);

			// Each case changes the number and closes with a different answer. Cancel keeps the
			// dialog open and the stored number, No closes and discards, and Yes closes and saves
			// "WS-1002-B".
			foreach (var (answer, stays, stored) in new[] { (DialogResult.Cancel, true, "WS-1002"), (DialogResult.No, false, "WS-1002"), (DialogResult.Yes, false, "WS-1002-B") })
			{
				dialog = ShowDialogFor("WS-1002");
				Get<TextEdit>(dialog, "tbInvoiceNumber").EditValue = "WS-1002-B";
				Answer = answer;
				dialog.Close();
				Assert.Equal(stays, dialog.Visible);
				Assert.Equal(stored, ServerProvider.Server.InfoFloInvoiceDB.LoadAll("All", "All", null, null, null, null, true).Single(i => i.EmailAddress == "bob@example.org").InvoiceNumber);
				if (stays)
				{
					// A dialog that stayed open is closed with No, so the next case starts from
					// the stored value.
					Answer = DialogResult.No;
					dialog.Close();
				}
			}

			dialog = ShowDialogFor("WS-1001");
			// Forcing Version to 0 makes the save fail. The dialog stays open and shows a single
			// message that starts with the save error text.
			dialog.InfoFloInvoiceViewModel.Version = 0;
			Get<TextEdit>(dialog, "tbInvoiceNumber").EditValue = "stale";
			Messages.Clear();
			Get<SimpleButton>(dialog, "btnOk").PerformClick();
			Assert.True(dialog.Visible);
			Assert.StartsWith("Problem trying to save to the Server.", Messages.Single());
			Answer = DialogResult.No;
			dialog.Close();

			dialog = ShowDialogFor("WS-1001");
			// Bounds set before closing are restored by the next dialog instance.
			dialog.Bounds = new System.Drawing.Rectangle(40, 50, 700, 500);
			dialog.Close();
			dialog = ShowDialogFor("WS-1001");
			Assert.Equal(new System.Drawing.Rectangle(40, 50, 700, 500), dialog.Bounds);
			dialog.Close();
		}

		[Fact]
		public void ContactSearchCopiesThePickedContactAndLinksIt()
		{
			OpenInvoices();
			var dialog = ShowDialogFor("PP-2001");
			// The modal handler casts the search window to ContactSearchModule and picks the
			// contact. The dialog then copies the contact's id, names, referrer fields and
			// creation date into its model and text boxes.
			WhenModal(search => ((ContactSearchModule)search).Pick(Alice));
			Get<SimpleButton>(dialog, "btnContactSearch").PerformClick();
			var model = dialog.InfoFloInvoiceViewModel;
			Assert.Equal(Alice, model.ContactId);
			Assert.Equal("Alice", model.FirstName);
			Assert.Equal("Tan", model.LastName);
			Assert.Equal("search.example.net", model.ReferrerSite);
			Assert.Equal("https://shop.example.com/signup?src=ads", model.ReferrerUrl);
			Assert.Equal(ServerProvider.Server.ContactDB.Read(Alice).Contact.CreatedOn, model.ContactCreatedOn);
			Assert.Equal("Tan", Get<TextEdit>(dialog, "tbLastName").Text);
			Answer = DialogResult.No;
			dialog.Close();
		}

		[Fact]
		public void LinkToContactAsksTheShellToSelectItOrWarnsWithoutOne()
		{
			OpenInvoices();
			// Recorded shell actions are cleared, so only this click's actions are compared.
			Actions.ClearPerformed();
			View.FocusedRowHandle = Rows.FindIndex(r => r.InvoiceNumber == "WS-1001");
			// For an invoice with a contact, the button asks the shell to show a nav bar item and
			// then to select that contact by id.
			Ctl<SimpleButton>("btnExport").PerformClick();
			Assert.Equal(new[] { "ShowNavBarItem", "SelectItems" }, Actions.Performed.Select(a => a.Action));
			var selected = (SelectItemsArgs)Actions.Performed[1].Args;
			Assert.Equal(Alice, selected.Items.Single().Id);

			Actions.ClearPerformed();
			View.FocusedRowHandle = Rows.FindIndex(r => r.InvoiceNumber == "PP-2001");
			// For an invoice without a contact, no action is sent and ENTITY_NOTEXIST is shown.
			Ctl<SimpleButton>("btnExport").PerformClick();
			Assert.Empty(Actions.Performed);
			Assert.Equal(new[] { "ENTITY_NOTEXIST" }, Messages);
		}

		public override void Dispose()
		{
			base.Dispose();
			// The per-instance settings file is deleted after the base cleanup. File.Delete does
			// not throw when the file was never written.
			File.Delete(m_settingFile);
		}
	}
}
