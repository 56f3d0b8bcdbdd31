/*
 * A base user control that fetches a report through the overridable CreateReport and FilterReport
 * hooks, turns it into a DataTable and shows it in a read-only grid, with a toolbar for refresh,
 * timed auto-refresh, two optional date ranges and Excel export. The Load event, the refresh
 * button and every timer tick all go through RefreshReport. RefreshReport checks whichever date
 * ranges are ticked, awaits the hooks and rebuilds the grid columns from the new table.
 * m_mnuRefresh.Enabled doubles as a busy flag that the timer reads, and m_customReport keeps the
 * last unfiltered report. Language changes are moved onto the UI thread before captions are reset,
 * and Dispose detaches from the static LanguageService event.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main
{
	public partial class CtrlCustomReportingBase : BaseUserControl
	{
		#region ======= Constructor =======
		protected readonly ILogger m_logger;
		/// <summary>
		/// Last report returned by CreateReport, before FilterReport runs; null until the first
		/// refresh reaches that call.
		/// </summary>
		protected CustomReport m_customReport = null;

		/// <summary>
		/// InitializeComponent must run first because SetupUI touches the designer fields. Handlers
		/// are attached last, so the Checked values set in SetupUI raise no handler; that is why
		/// SetupUI calls the Enable...Range methods itself.
		/// </summary>
		protected CtrlCustomReportingBase()
		{
			// GetCurrentMethod here is this base constructor, so the logger category is
			// CtrlCustomReportingBase even when a subclass is created.
			m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
			InitializeComponent();
			SetupUI();
			AttachEventHandlers();
		}

		private void SetupUI()
		{
			SuspendLayout();

			// Keeps data settings out of saved grid layouts, so a restored layout changes only the
			// view's appearance.
			m_gridView.OptionsLayout.StoreDataSettings = false;

			this.m_barManager.Images = ControlIconList.ImageList;

			this.m_mnuRefresh.ImageIndex = ControlIconList.Refresh;
			this.m_mnuExport.ImageIndex = ControlIconList.Excel;
			this.m_mnuSearch.ImageIndex = ControlIconList.Search;
			this.m_mnuUpdate.ImageIndex = ControlIconList.Edit;
			this.m_mnuRemove.ImageIndex = ControlIconList.Remove;

			this.m_mnuChkAutoRefresh.Checked = false;
			this.m_mnuRefreshInterval.Enabled = false;

			// The modified-on range starts ticked and the expiry range unticked, but all their
			// items stay hidden; a subclass has to set Visibility to show them.
			this.m_mnuChkModifiedOn.Checked = true;
			this.m_mnuLblModifiedOnFrom.Visibility = BarItemVisibility.Never;
			this.m_mnuModifiedOnFrom.Visibility = BarItemVisibility.Never;
			this.m_mnuLblModifiedOnTo.Visibility = BarItemVisibility.Never;
			this.m_mnuModifiedOnTo.Visibility = BarItemVisibility.Never;
			EnableModifiedOnRange(m_mnuChkModifiedOn.Checked);


			this.m_mnuChkExpiryDate.Checked = false;
			this.m_mnuLblExpiryDateFrom.Visibility = BarItemVisibility.Never;
			this.m_mnuExpiryDateFrom.Visibility = BarItemVisibility.Never;
			this.m_mnuLblExpiryDateTo.Visibility = BarItemVisibility.Never;
			this.m_mnuExpiryDateTo.Visibility = BarItemVisibility.Never;
			EnableExpiryDateRange(m_mnuChkExpiryDate.Checked);

			// Both ranges default to the first through the last day of the current month; in a
			// 30-day month that is the 1st to the 30th, each at midnight because Date drops the
			// time.
			var currentDate = DateTime.Now.Date;
			this.m_mnuModifiedOnFrom.EditValue = new DateTime(currentDate.Year, currentDate.Month, 1);
			this.m_mnuExpiryDateFrom.EditValue = new DateTime(currentDate.Year, currentDate.Month, 1);
			this.m_mnuModifiedOnTo.EditValue = new DateTime(currentDate.Year, currentDate.Month, DateTime.DaysInMonth(currentDate.Year, currentDate.Month));
			this.m_mnuExpiryDateTo.EditValue = new DateTime(currentDate.Year, currentDate.Month, DateTime.DaysInMonth(currentDate.Year, currentDate.Month));

			ResumeLayout();
		}

		private void AttachEventHandlers()
		{
			this.Load += InitializeReportEventHandler;

			LanguageService.LanguageChanged += LanguageChangedEventHandler;

			m_gridView.CustomColumnDisplayText += GridViewOnCustomColumnDisplayText;

			m_mnuChkAutoRefresh.CheckedChanged += AutoRefreshOnCheckedChanged;

			m_refreshTimer.Tick += RefreshTimerOnTick;

			m_mnuRefreshInterval.EditValueChanged += RefreshIntervalOnEditValueChanged;

			m_mnuRefresh.ItemClick += BarButtonItemOnItemClick;
			m_mnuExport.ItemClick += BarButtonItemOnItemClick;

			m_mnuChkModifiedOn.CheckedChanged += ChkModifiedOnOnCheckedChanged;
			m_mnuChkExpiryDate.CheckedChanged += ChkExpiryDateOnCheckedChanged;
		}

		private void ChkModifiedOnOnCheckedChanged(object sender, ItemClickEventArgs e)
		{
			EnableModifiedOnRange(((BarCheckItem)e.Item).Checked);
		}

		private void ChkExpiryDateOnCheckedChanged(object sender, ItemClickEventArgs e)
		{
			EnableExpiryDateRange(((BarCheckItem)e.Item).Checked);
		}

		/// <summary>
		/// Ticking enables the interval editor and starts the timer from its current value;
		/// unticking disables the editor and stops the timer.
		/// </summary>
		private void AutoRefreshOnCheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (m_mnuChkAutoRefresh.Checked)
			{
				m_mnuRefreshInterval.Enabled = true;
				// The spin editor holds a decimal, so it is converted to whole minutes before
				// being turned into milliseconds. An empty editor or 0 leaves the timer off until
				// a positive value is entered.
				var intervalMinutes = Convert.ToInt32(m_mnuRefreshInterval.EditValue);
				if (intervalMinutes >= 1)
				{
					m_refreshTimer.Interval = MinutesToMilliseconds(intervalMinutes);
					m_refreshTimer.Enabled = true;
					m_refreshTimer.Start();
				}
			}
			else
			{
				m_mnuRefreshInterval.Enabled = false;
				m_refreshTimer.Stop();
				m_refreshTimer.Enabled = false;
			}
		}

		#region ======= GridView Events =======
		/// <summary>
		/// DateTime cells holding DateTime.MinValue display as blank. The DBNull test runs first,
		/// so the cast is only reached for real values.
		/// </summary>
		private void GridViewOnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column.ColumnType == typeof(DateTime) && e.Value != DBNull.Value && (DateTime)e.Value == DateTime.MinValue)
			{
				e.DisplayText = "";
			}
		}
		#endregion
		#endregion

		#region ======= BarButtonItemOnItemClick ==========
		/// <summary>
		/// async void handler; RefreshReport catches and reports its own exceptions, so none escape
		/// to the message loop.
		/// </summary>
		private async void BarButtonItemOnItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item == m_mnuRefresh)
			{
				await RefreshReport();
			}

			else if (e.Item == m_mnuExport)
			{
				ExportToExcel();
			}
		}
		#endregion

		#region ======= ExportData =======
		/// <summary>
		/// Exports the grid view to xlsx at the chosen path. Cancelling the dialog does nothing,
		/// and a failed export is logged and shown to the user.
		/// </summary>
		private void ExportToExcel()
		{
			if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					m_gridView.ExportToXlsx(m_saveFileDialog.FileName);
				}
				catch (Exception ex)
				{
					m_logger.LogError(ex, "ExportData failed.");
					PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.ExportFailed_ExNumber), LanguageService.GetString(LanId.MsgTitleError), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
		}
		#endregion

		#region ======= Load Report =======
		/// <summary>
		/// The DesignMode test keeps the designer from running report queries. Subclasses can skip
		/// the first load by overriding LoadingReportOnStart.
		/// </summary>
		private async void InitializeReportEventHandler(object sender, EventArgs e)
		{
			if (DesignMode == false && LoadingReportOnStart)
			{
				await RefreshReport();
			}
		}

		/// <summary>
		/// Each tick starts a refresh unless one is still running. The refresh reports its own
		/// errors, so nothing escapes this async void handler.
		/// </summary>
		private async void RefreshTimerOnTick(object sender, EventArgs e)
		{
			if (m_mnuRefresh.Enabled)
			{
				await RefreshReport();
			}
		}

		/// <summary>
		/// Values below 1 leave the interval unchanged. For example, 5 minutes restarts the timer
		/// with 300000 ms.
		/// </summary>
		private void RefreshIntervalOnEditValueChanged(object sender, EventArgs e)
		{
			var intervalMinutes = Convert.ToInt32(m_mnuRefreshInterval.EditValue);
			if (intervalMinutes < 1)
			{
				return;
			}

			m_refreshTimer.Interval = MinutesToMilliseconds(intervalMinutes);
			m_refreshTimer.Start();
		}

		/// <summary>
		/// Defaults to true, so the report loads when the control is first shown.
		/// </summary>
		protected virtual bool LoadingReportOnStart => true;

		/// <summary>
		/// Every ticked range is checked before anything is loaded, and each failed check shows its
		/// own warning, so one call can show several. A date must be later than one day after
		/// SqlDateTime.MinValue, and from must be strictly before to, so equal dates are rejected.
		/// When either end is null, the lifted &gt;= comparison is false and only the null warning
		/// appears.
		/// </summary>
		private async Task RefreshReport()
		{
			m_logger.LogInformation("RefreshReport called.");
			// Refresh stays disabled until the finally block runs, so neither a second manual
			// refresh nor a timer tick can start while one is awaiting.
			m_mnuRefresh.Enabled = false;
			try
			{
				var hasError = false;
				// Check the modified on range.
				if (m_mnuChkModifiedOn.Checked)
				{
					var modifiedOnFrom = (DateTime?)m_mnuModifiedOnFrom.EditValue;
					if (modifiedOnFrom == null
						|| modifiedOnFrom <= SqlDateTime.MinValue.Value.AddDays(1))
					{
						PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.INVALID_MODIFIED_DATE_FROM), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hasError = true;
					}

					var modifiedOnTo = (DateTime?)m_mnuModifiedOnTo.EditValue;
					if (modifiedOnTo == null
						|| modifiedOnTo <= SqlDateTime.MinValue.Value.AddDays(1))
					{
						PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.INVALID_MODIFIED_DATE_TO), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hasError = true;
					}

					if (modifiedOnFrom >= modifiedOnTo)
					{
						PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.INVALID_TO_FROM_RANGE), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hasError = true;
					}
				}

				// Check the expiry date range.
				if (m_mnuChkExpiryDate.Checked)
				{
					var expiryDateFrom = (DateTime?)m_mnuExpiryDateFrom.EditValue;
					if (expiryDateFrom == null
						|| expiryDateFrom <= SqlDateTime.MinValue.Value.AddDays(1))
					{
						PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.INVALID_MODIFIED_DATE_FROM), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hasError = true;
					}

					var expiryDateTo = (DateTime?)m_mnuExpiryDateTo.EditValue;
					if (expiryDateTo == null
						|| expiryDateTo <= SqlDateTime.MinValue.Value.AddDays(1))
					{
						PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.INVALID_MODIFIED_DATE_TO), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hasError = true;
					}

					if (expiryDateFrom >= expiryDateTo)
					{
						PELDEBEXMessageBox.Show(LanguageService.GetString(LanId.INVALID_TO_FROM_RANGE), LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hasError = true;
					}
				}

				if (hasError)
				{
					return;
				}

				m_gridView.ShowLoadingPanel();
				// Subclasses supply the data by overriding CreateReport. FilterReport by default
				// hands the same report back unchanged.
				m_customReport = await CreateReport();
				var filteredReport = await FilterReport(m_customReport);
				m_logger.LogInformation("Load report sucessfully.");

				// Clear existing columns.
				m_gridView.Columns.Clear();

				// Display the data to grid
				var tblReport = CustomReportToDataTable(filteredReport);
				m_gridControl.DataSource = tblReport;
				// ForceInitialize makes the grid build its columns from the new DataTable right
				// away; the format loop below needs them to exist.
				m_gridControl.ForceInitialize();

				//Set format for Date and DateTime columns.
				foreach (GridColumn column in m_gridView.Columns)
				{
					// Only DataTable columns typed DateTime match here. Date and Time metas reach
					// the grid as strings already formatted by FormatColumnValue.
					if (column.ColumnType == typeof(DateTime))
					{
						column.DisplayFormat.FormatType = FormatType.DateTime;

						// Set date formatting format.
						column.DisplayFormat.FormatString = Format.GetDateTimeFormat();
					}
				}

				m_logger.LogInformation("Refresh report sucessfully.");
			}
			catch (Exception ex)
			{
				m_logger.LogError(ex, "RefreshReport failed.");
				PELDEBEXMessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				m_mnuRefresh.Enabled = true;
				m_gridView.HideLoadingPanel();
			}
		}

		/// <summary>
		/// Default returns a completed task holding null.
		/// </summary>
		protected virtual Task<CustomReport> CreateReport()
		{
			return Task.FromResult<CustomReport>(null);
		}

		protected virtual Task<CustomReport> FilterReport(CustomReport customReport)
		{
			return Task.FromResult(customReport);
		}
		#endregion

		#region ======= Group Methods ==============
		/// <summary>
		/// For example, 5 minutes gives 300000 ms. The spin editor's maximum of 9999 gives
		/// 599940000, which still fits in an int.
		/// </summary>
		private int MinutesToMilliseconds(int minutes)
		{
			return minutes * 60 * 1000;
		}


		/// <summary>
		/// Date values become short date strings, or null at or before SqlDateTime.MinValue. Time
		/// values become short time strings. DateTime values become DBNull when missing or at or
		/// before that minimum; custom columns keep their value, and all others go through
		/// ToLocalTime, which treats an Unspecified kind as UTC. Values of other column types pass
		/// through unchanged.
		/// </summary>
		private object FormatColumnValue(ColumnMeta columnMeta, object value)
		{
			var type = columnMeta.ColumnType;
			if (type == typeof(Date))
			{
				if (value is DateTime dtVal)
				{
					value = dtVal <= SqlDateTime.MinValue.Value ? null : dtVal.ToShortDateString();
				}
			}
			else if (type == typeof(Time))
			{
				if (value is DateTime time)
				{
					value = time.ToShortTimeString();
				}
			}
			else if (type == typeof(DateTime) || type == typeof(DateTime?))
			{
				if (value is DateTime date)
				{
					if (date <= SqlDateTime.MinValue.Value)
					{
						value = DBNull.Value;
					}
					else if (columnMeta.IsCustom)
					{
						value = date;
					}
					else
					{
						value = date.ToLocalTime();
					}
				}
				else
				{
					value = DBNull.Value;
				}
			}

			return value;
		}

		/// <summary>
		/// Create datatable with type match with column type
		/// so that grid can format the output rows corrrctly
		///  1. Create datatable with columns
		///  2. Format the row values then copy to datatable
		/// </summary>
		/// <param name="customReport"></param>
		/// <returns></returns>
		protected DataTable CustomReportToDataTable(CustomReport customReport)
		{
			var dt = new DataTable();
			var columnMetaDictionary = new Dictionary<string, ColumnMeta>();
			// Create columns
			foreach (var columnMeta in customReport.ColumnMetas)
			{
				// Columns that are neither DateTime nor decimal keep DataColumn's default string
				// type; the Date and Time strings from FormatColumnValue depend on this.
				var column = new DataColumn(columnMeta.ColumnName);

				// If the raw column is datetime and has data, set to Datetime type.
				// otherwise it have to be string type because if it has empty value, Grid will be error.
				if (columnMeta.ColumnType == typeof(DateTime) || columnMeta.ColumnType == typeof(DateTime?))
				{
					column.DataType = typeof(DateTime);
				}
				else if (columnMeta.ColumnType == typeof(decimal))
				{
					column.DataType = typeof(decimal);
				}

				if (!string.IsNullOrEmpty(columnMeta.ColumnCaption))
				{
					column.Caption = columnMeta.ColumnCaption;
				}

				dt.Columns.Add(column);
				// A repeated column name makes Columns.Add throw before the dictionary is reached.
				columnMetaDictionary.Add(columnMeta.ColumnName, columnMeta);
			}

			//load data 
			foreach (var row in customReport.Rows)
			{
				var newRow = dt.NewRow();
				foreach (var key in row.Keys)
				{
					columnMetaDictionary.TryGetValue(key, out var columnMeta);
					var newValue = FormatColumnValue(columnMeta, row[key]);
					// Null results from FormatColumnValue are stored as DBNull.
					newRow[key] = newValue ?? DBNull.Value;
				}
				dt.Rows.Add(newRow);
			}

			return dt;
		}
		#endregion

		#region ----- Common -----
		/// <summary>
		/// Changes only Enabled; whether the items are shown is set separately through Visibility.
		/// </summary>
		protected void EnableModifiedOnRange(bool isEnabled)
		{
			m_mnuLblModifiedOnFrom.Enabled = isEnabled;
			m_mnuModifiedOnFrom.Enabled = isEnabled;
			m_mnuLblModifiedOnTo.Enabled = isEnabled;
			m_mnuModifiedOnTo.Enabled = isEnabled;
		}

		protected void EnableExpiryDateRange(bool isEnabled)
		{
			m_mnuLblExpiryDateFrom.Enabled = isEnabled;
			m_mnuExpiryDateFrom.Enabled = isEnabled;
			m_mnuLblExpiryDateTo.Enabled = isEnabled;
			m_mnuExpiryDateTo.Enabled = isEnabled;
		}

		/// <summary>
		/// Enable menu items.
		/// </summary>
		protected void EnableMenuItems()
		{
			this.m_mnuRefresh.Enabled = true;
			this.m_mnuSearch.Enabled = true;
			this.m_mnuUpdate.Enabled = true;
			this.m_mnuRemove.Enabled = true;
			this.m_mnuSearch.Enabled = true;
		}

		/// <summary>
		/// Disable menu items.
		/// </summary>
		protected void DisableMenuItems()
		{
			this.m_mnuRefresh.Enabled = false;
			this.m_mnuSearch.Enabled = false;
			this.m_mnuUpdate.Enabled = false;
			this.m_mnuRemove.Enabled = false;
			this.m_mnuSearch.Enabled = false;
		}
		#endregion

		#region ======= Change Language =======
		/// <summary>
		/// This event will be raised when the language of the application is changed.
		/// This method is invoked in the LanguageChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ea"></param>
		private void LanguageChangedEventHandler(object sender, string ea)
		{
			// The event may come from a non-UI thread. BeginInvoke queues the caption update on
			// the control's thread and does not wait for it.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ChangeUILanguage));
			}
			else
			{
				ChangeUILanguage();
			}
		}

		/// <summary>
		/// Change the language of all UI elements
		/// </summary>
		protected void ChangeUILanguage()
		{
			OnLanguageChanged();
		}

		/// <summary>
		/// Overrides should call the base method to keep the toolbar captions. The expiry checkbox
		/// caption comes from the configured close-date field label rather than a language string.
		/// </summary>
		protected virtual void OnLanguageChanged()
		{
			this.m_mnuChkAutoRefresh.Caption = LanguageService.GetString(LanId.LogAutoRefreshGroup);
			this.m_mnuLblRefreshInterval.Caption = LanguageService.GetString(LanId.Refresh);
			this.m_mnuChkModifiedOn.Caption = LanguageService.GetString(LanId.MODIFIED_RANGE);
			this.m_mnuLblModifiedOnFrom.Caption = LanguageService.GetString(LanId.DATE_FROM);
			this.m_mnuLblModifiedOnTo.Caption = LanguageService.GetString(LanId.DATE_TO);
			this.m_mnuChkExpiryDate.Caption = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CloseDateField);
			this.m_mnuLblExpiryDateFrom.Caption = LanguageService.GetString(LanId.DATE_FROM);
			this.m_mnuLblExpiryDateTo.Caption = LanguageService.GetString(LanId.DATE_TO);
		}
		#endregion

		#region ======= Dispose ========
		/// <summary>
		/// Detaching from the static LanguageChanged event stops the service from keeping this
		/// control alive. Disposing components also disposes the refresh timer, which was created
		/// inside that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				LanguageService.LanguageChanged -= new LanguageChangedDlg(LanguageChangedEventHandler);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
