/*
 * These tests cover the screen of saved search reports: listing, creating through the wizard,
 * editing under the write right, deleting and running with a print preview. They also test
 * CtrlReport.BindSearchResults on its own. OpenMain places a TestServer wrapper both in
 * ServerProvider and in the module's private m_server through the open callback. Every server call
 * from the screen therefore passes through one object, whose LastSearch and FailSearch the tests
 * inspect and set. Rows are found by report id through View.GetDataRow, and the preview is checked
 * through the text shown by the print viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraReports.UI;
using DevExpress.XtraWizard;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Modules;
using PELDEBEX.Client.Reporting.Main;
using PELDEBEX.ServerCluster.Reporting;
using PELDEBEX.ServerCluster.Search;
using Xunit;
using SavedReport = PELDEBEX.ServerCluster.Reporting.Reporting;

namespace Reporting.Tests
{
	/// <summary>The saved search reports screen, its wizard and its printable report.</summary>
	public class MainReportsTests : UiTest
	{
		/// <summary>
		/// The two login users. The first can run reports as another user and edit MailCustomers,
		/// and the second can do neither.
		/// </summary>
		private const string Ada = "Ada Admin";
		private const string Sam = "Sam Sales";
		/// <summary>
		/// Two stored reports: the first login user has the write right on MailCustomers but not on
		/// OpenTasks.
		/// </summary>
		private static readonly Guid MailCustomers = new Guid("99999999-0000-0000-0000-000000000001");
		private static readonly Guid OpenTasks = new Guid("99999999-0000-0000-0000-000000000002");
		/// <summary>
		/// The wrapper set up by OpenMain, kept so tests can read LastSearch and set FailSearch.
		/// </summary>
		private TestServer m_server;

		private GridView View => Get<GridView>(Module, "m_gridView");
		private T Item<T>(string name) => Get<T>(Module, name);
		private string Preview => Get<PrintControl>(Module, "PrintViewer").DisplayedText;

		private void OpenMain(string user = Ada)
		{
			Open("Reporting.Modules.ReportingMain", user, module =>
			{
				m_server = new TestServer(ServerProvider.Server);
				ServerProvider.Server = m_server;
				// The private field is set as well, so calls the module makes through m_server
				// reach the same wrapper as ServerProvider.
				module.GetType().GetField("m_server", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(module, m_server);
			});
			// The wait ends on either rows or a message, so a load failure does not leave it
			// hanging.
			PumpUntil(() => View.RowCount > 0 || Messages.Count > 0, "the saved reports");
		}

		private List<string> ShownNames()
		{
			var column = View.Columns.Cast<GridColumn>().First(c => c.FieldName == Column.Name);
			return Enumerable.Range(0, View.RowCount).Select(h => View.GetRowCellDisplayText(h, column)).ToList();
		}

		private void Focus(Guid report)
		{
			// Finds the row handle whose Id cell equals the report. First throws when the report
			// is not listed.
			View.FocusedRowHandle = Enumerable.Range(0, View.RowCount).First(h => (Guid)View.GetDataRow(h)[Column.Id] == report);
			Pump(50);
		}

		private void DoubleClickRow(Guid report)
		{
			Focus(report);
			var grid = (DataGridView)typeof(GridControl).GetProperty("InnerGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Get<GridControl>(Module, "gridControl"));
			// The cursor is placed inside a cell of the focused row before OnDoubleClick is
			// raised, so a handler that hit-tests the cursor lands on that row.
			var cell = grid.GetCellDisplayRectangle(1, View.FocusedRowHandle, false);
			Cursor.Position = grid.PointToScreen(new System.Drawing.Point(cell.X + 5, cell.Y + 5));
			typeof(DataGridView).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
		}

		private static void Next(Form wizardForm) => Get<WizardControl>(wizardForm, "wizard").PerformNext();

		private static BaseWizardPage Page(Form wizardForm) => Get<WizardControl>(wizardForm, "wizard").SelectedPage;

		/// <summary>
		/// True when any visible label anywhere in the wizard form starts with the given text.
		/// </summary>
		private static bool ShowsError(Form wizardForm, string start) => All(wizardForm).OfType<Label>().Any(l => l.Visible && l.Text.StartsWith(start));

		[Fact]
		public void ListsTheSavedReportsSortedByNameAndShowsALoadFailure()
		{
			OpenMain();
			var stored = ServerProvider.Server.ReportingDB.ReadAll();
			// Names are listed in current-culture order, the created-on cell uses the short date
			// format, and each row carries an image.
			Assert.Equal(stored.Select(r => r.Name).OrderBy(n => n, StringComparer.CurrentCulture), ShownNames());
			var createdOn = View.Columns.Cast<GridColumn>().First(c => c.FieldName == Column.CreatedOn);
			var first = stored.OrderBy(r => r.Name).First();
			Assert.Equal(first.CreatedOn.ToString("d"), View.GetRowCellDisplayText(0, createdOn));
			Assert.IsAssignableFrom<System.Drawing.Image>(View.GetDataRow(0)[Column.Image]);
			Form.Close();

			Messages.Clear();
			Open("Reporting.Modules.ReportingMain", Ada, module =>
			{
				// Here only the module's field gets a failing wrapper. The load error is shown as
				// one message, and the grid stays empty.
				var failing = new TestServer(ServerProvider.Server) { FailReports = true };
				module.GetType().GetField("m_server", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(module, failing);
			});
			PumpUntil(() => Messages.Count == 1, "the load error");
			Assert.Equal("reports unavailable", Messages[0]);
			Assert.Equal(0, View.RowCount);
		}

		[Fact]
		public void CreateRunsTheWizardSavesFocusesAndRunsTheNewReport()
		{
			OpenMain();
			var before = View.RowCount;
			WhenModal(wizard =>
			{
				Assert.Same(Get<BaseWizardPage>(wizard, "basicInfoWizardPage"), Page(wizard));
				// Next with an empty name stays on the first page and shows the error label.
				Next(wizard);
				Assert.Same(Get<BaseWizardPage>(wizard, "basicInfoWizardPage"), Page(wizard));
				Assert.True(ShowsError(wizard, "Desktop Forensics cannot continue"));
				// The surrounding spaces are trimmed on save, as the later lookup by the trimmed
				// name shows.
				Get<TextEdit>(wizard, "txtName").Text = "  Tan family  ";
				Get<MemoEdit>(wizard, "txtDescription").Text = " Contacts named Tan ";
				Next(wizard);

				var conditions = AdvancedSearchModule.LastCreated;
				// A condition without a value blocks Next on the conditions page until the value
				// is set.
				var line = conditions.AddCondition(ResultType.Contact, "LastName", null);
				Next(wizard);
				Assert.Same(Get<BaseWizardPage>(wizard, "advSearchWizardPage"), Page(wizard));
				Assert.True(ShowsError(wizard, "Remove empty attribute/value condition"));
				line.Value = "tan";
				Next(wizard);
				Assert.Same(Get<BaseWizardPage>(wizard, "searchOptionsWizardPage"), Page(wizard));
				Next(wizard);
				Get<WizardControl>(wizard, "wizard").PerformFinish();
			});

			// After Finish the new report is saved, added to the grid and focused, and it is also
			// run. That fills the preview and sets LastRunOn.
			Item<BarButtonItem>("BW_Create_Item").PerformClick();

			var saved = ServerProvider.Server.ReportingDB.ReadAll().Single(r => r.Name == "Tan family");
			Assert.Equal("Contacts named Tan", saved.Description);
			Assert.Equal(before + 1, View.RowCount);
			Assert.Equal(saved.Id, (Guid)View.GetDataRow(View.FocusedRowHandle)[Column.Id]);
			Assert.Contains("Tan", Preview);
			Assert.NotNull(ServerProvider.Server.ReportingDB.Read(saved.Id).LastRunOn);
		}

		[Fact]
		public void EditIsOfferedOnlyWithWriteRightSavesChangesAndCancelRereads()
		{
			OpenMain();
			Focus(OpenTasks);
			Assert.Equal(BarItemVisibility.Never, Item<BarButtonItem>("BW_Edit_Item").Visibility);
			// Nor does a double-click open the wizard without the write right.
			var openedWithoutRight = false;
			// Disposing the registration removes the handler, so it cannot answer a later modal
			// window.
			using (WhenModal(wizard => { openedWithoutRight = true; Get<WizardControl>(wizard, "wizard").PerformCancel(); }))
			{
				DoubleClickRow(OpenTasks);
			}
			Assert.False(openedWithoutRight);
			Focus(MailCustomers);
			Assert.Equal(BarItemVisibility.Always, Item<BarButtonItem>("BW_Edit_Item").Visibility);

			var opened = false;
			// Cancel after a change leaves the grid row's report with its stored name, because the
			// report is re-read.
			WhenModal(wizard =>
			{
				opened = true;
				Assert.Equal("Mail customers", Get<TextEdit>(wizard, "txtName").Text);
				Assert.Equal("Mail", AdvancedSearchModule.LastCreated.Lines.Single().Value);
				Get<TextEdit>(wizard, "txtName").Text = "Dropped name";
				Next(wizard);
				Get<WizardControl>(wizard, "wizard").PerformCancel();
			});
			DoubleClickRow(MailCustomers);
			Assert.True(opened);
			Assert.Equal("Mail customers", ((SavedReport)View.GetDataRow(View.FocusedRowHandle)[Column.Object]).Name);

			WhenModal(wizard =>
			{
				Get<TextEdit>(wizard, "txtName").Text = "Mail users";
				Next(wizard);
				// A kind the report did not use: the options page offers its default fields.
				AdvancedSearchModule.LastCreated.AddCondition(ResultType.Project, "Name", "o");
				Next(wizard);
				Next(wizard);
				Get<WizardControl>(wizard, "wizard").PerformFinish();
			});
			Item<BarButtonItem>("BW_Edit_Item").PerformClick();
			Assert.Equal("Mail users", ServerProvider.Server.ReportingDB.Read(MailCustomers).Name);
			Assert.Contains("Mail users", ShownNames());
			Assert.Contains("Legacy", Preview);
			Assert.Contains("CRM rollout", Preview);
			Assert.DoesNotContain("Mail migration", Preview);
		}

		[Fact]
		public void DeleteRemovesTheReportFromTheServerAndTheGrid()
		{
			OpenMain();
			Focus(MailCustomers);
			// Delete removes the focused report from both the server and the grid.
			Item<BarButtonItem>("BW_Delete_Item").PerformClick();
			Assert.DoesNotContain(ServerProvider.Server.ReportingDB.ReadAll(), r => r.Id == MailCustomers);
			Assert.DoesNotContain("Mail customers", ShownNames());
		}

		[Fact]
		public void RunSearchesAsThePickedUserShowsThePreviewAndStoresLastRunOn()
		{
			OpenMain();
			Assert.Equal(PELDEBEX.Client.Reporting.Main.Properties.Strings.Run, Item<BarButtonItem>("BW_Run_Item").Caption);
			var picker = Item<BarEditItem>("BW_ReportedForUser_Item");
			Assert.Equal(BarItemVisibility.Always, picker.Visibility);
			var sam = UserDB.ReadAll().First(u => u.Name == Sam);
			// The picked user's id is sent in the search options when the report runs.
			picker.EditValue = sam;
			Focus(OpenTasks);
			Item<BarButtonItem>("BW_Run_Item").PerformClick();

			Assert.Equal(sam.Id, m_server.LastSearch.SearchOptions.UserId);
			Assert.Contains("Open tasks and SGD proposals", Preview);
			// LastRunOn is stored in UTC, within the last minute.
			Assert.True(ServerProvider.Server.ReportingDB.Read(OpenTasks).LastRunOn > DateTime.UtcNow.AddMinutes(-1));

			// Incognito off: no title margin and no headings.
			Item<BarCheckItem>("BW_IncognitoMode_Item").PerformClick();
			Item<BarButtonItem>("BW_Run_Item").PerformClick();
			Assert.DoesNotContain("Open tasks and SGD proposals", Preview);

			// With FailSearch set, the run shows "search failed" as its only message.
			m_server.FailSearch = true;
			Messages.Clear();
			Item<BarButtonItem>("BW_Run_Item").PerformClick();
			Assert.Equal(new[] { "search failed" }, Messages);
		}

		[Fact]
		public void WithoutRunAsRightTheReportRunsAsTheLoginUser()
		{
			OpenMain(Sam);
			// Without the run-as right, the button shows the other caption, the user picker and
			// Edit are hidden, and the search uses the login user's id.
			Assert.Equal(PELDEBEX.Client.Reporting.Main.Properties.Strings.PlayReport, Item<BarButtonItem>("BW_Run_Item").Caption);
			Assert.Equal(BarItemVisibility.Never, Item<BarEditItem>("BW_ReportedForUser_Item").Visibility);
			Focus(MailCustomers);
			Assert.Equal(BarItemVisibility.Never, Item<BarButtonItem>("BW_Edit_Item").Visibility);
			Item<BarButtonItem>("BW_Run_Item").PerformClick();
			Assert.Equal(UserDB.ReadAll().First(u => u.Name == Sam).Id, m_server.LastSearch.SearchOptions.UserId);
		}

		[Fact]
		public void WizardRejectsIncompleteConditionsAndFinishNarrowsTheReportToTheKindsInUse()
		{
			OpenMain();
			var report = ServerProvider.Server.ReportingDB.Read(OpenTasks);
			// A project group condition whose inner line has a field but no value is added before
			// editing, so the conditions page starts out invalid.
			report.Conditions.Add(new Condition { Type = ResultType.Project, IsGroupCondition = true, GroupConditions = new List<Condition> { new Condition { Type = ResultType.Project, Field = "Name" } } });
			using (var wizard = new frmWizard())
			{
				wizard.EditReport(report);
				wizard.Show();
				Pump(100);
				Next(wizard);
				Next(wizard);
				Assert.True(ShowsError(wizard, "Remove empty attribute/value condition"));
				report.Conditions.RemoveAt(report.Conditions.Count - 1);
				// After the bad condition is removed, the conditions are reloaded into the search
				// module through its "Edit" action.
				AdvancedSearchModule.LastCreated.PerformAction("Edit", this, new PELDEBEX.Client.Framework.Search.EventArgs.AdvancedSearchConditionArgs(report.Conditions));
				// Each case blanks one part of a new line, the kind, the field or the value. Each
				// must keep the wizard on the conditions page, and the conditions are reloaded
				// between cases.
				foreach (var missing in new Action<ConditionLine>[] { l => l.Kind = 0, l => l.Field = null, l => l.Value = null })
				{
					var line = AdvancedSearchModule.LastCreated.AddCondition(ResultType.Contact, "LastName", "x");
					missing(line);
					Next(wizard);
					Assert.Same(Get<BaseWizardPage>(wizard, "advSearchWizardPage"), Page(wizard));
					line.Value = "x";
					AdvancedSearchModule.LastCreated.ClearConditions();
					AdvancedSearchModule.LastCreated.PerformAction("Edit", this, new PELDEBEX.Client.Framework.Search.EventArgs.AdvancedSearchConditionArgs(report.Conditions));
				}
				Next(wizard);
				Next(wizard);
				Get<WizardControl>(wizard, "wizard").PerformFinish();
				Assert.Equal(DialogResult.OK, wizard.DialogResult);
			}
			// Finish narrows the field names and the column widths to the kinds the remaining two
			// conditions use, Task and Opportunity.
			Assert.Equal(new[] { ResultType.Task, ResultType.Opportunity }.OrderBy(k => k), report.Options.FieldNames.Keys.OrderBy(k => k));
			Assert.Equal(new[] { ResultType.Task, ResultType.Opportunity }.OrderBy(k => k), report.Layout.FieldWidths.Keys.OrderBy(k => k));
			Assert.Equal(2, report.Conditions.Count);
		}

		[Fact]
		public void BindSearchResultsBuildsASectionPerKindWithResults()
		{
			// Only the Contact kind has results, so exactly one section is expected, and the empty
			// Task result adds none.
			var reporting = new SavedReport
			{
				Name = "Sections",
				Options = new SearchOptions { FieldNames = new ResultFieldNames { [ResultType.Contact] = new List<string> { "FirstName", "LastName" }, [ResultType.Task] = new List<string> { "Subject" } } },
				Layout = new ReportingLayout { FieldWidths = new ResultFieldWidths { [ResultType.Contact] = new Dictionary<string, int> { ["FirstName"] = 100, ["LastName"] = 300 }, [ResultType.Task] = new Dictionary<string, int> { ["Subject"] = 50 } } }
			};
			Result Row(params (string name, object value)[] fields) => new Result { Fields = fields.Select(f => new ResultField { Name = f.name, Value = f.value }).ToList() };
			var results = new Dictionary<ResultType, SearchResult>
			{
				[ResultType.Contact] = new SearchResult { Type = ResultType.Contact, Results = new List<Result> { Row(("FirstName", "Alice"), ("LastName", "Tan")), Row(("FirstName", null)), Row(("LastName", "Lee")) } },
				[ResultType.Task] = new SearchResult { Type = ResultType.Task, Results = new List<Result>() },
			};
			var report = new CtrlReport();

			report.BindSearchResults(reporting, results, true);

			var sections = report.Bands.OfType<DetailReportBand>().ToList();
			var section = Assert.Single(sections);
			var table = section.Bands.SelectMany(b => b.Controls.Cast<XRControl>()).OfType<XRTable>().Single();
			Assert.Equal(3, table.Rows.Count);
			// Cell widths follow the stored widths in proportion: 100 and 300 out of 400 give a
			// quarter and three quarters of the table width.
			Assert.Equal(table.WidthF / 4, table.Rows[0].Cells[0].WidthF, 2);
			Assert.Equal(table.WidthF * 3 / 4, table.Rows[0].Cells[1].WidthF, 2);
			Assert.Equal(new[] { "Alice", "Tan" }, table.Rows[1].Cells.Select(c => c.Text));
			// With the flag true, the section also holds a label outside the table, and the report
			// name appears in the document.
			Assert.Contains(section.Bands.SelectMany(b => b.Controls.Cast<XRControl>()), c => c is XRLabel && !(c is XRTableCell) && !(c is XRTable));
			Assert.Contains("Sections", report.PrintingSystem.DocumentText);

			// With the flag false, the section holds only the table and the report name is absent.
			report.BindSearchResults(reporting, results, false);

			section = Assert.Single(report.Bands.OfType<DetailReportBand>());
			Assert.Single(section.Bands.SelectMany(b => b.Controls.Cast<XRControl>()));
			Assert.DoesNotContain("Sections", report.PrintingSystem.DocumentText);
		}
	}
}
