/*
 * Shows invoice records from the server in a DevExpress grid, filtered by vendor, invoice type,
 * two optional date ranges and a show-invoice flag. On load it restores the filters from a JSON
 * settings file, fills both combo boxes from the server and runs a first query. The Search button
 * runs the same query from the current controls and then writes the filters back to that file.
 * Both paths end in LoadGridData, which maps server rows to view models and shows or hides the
 * invoice columns. Grid events format amounts with each row's currency, number the rows, sum the
 * footers per currency in four shared fields, and open an edit dialog for the selected rows.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Object;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.Client.Reporting.Main
{
	[Module("Reporting.Modules.InfoFloInvoiceReport", GadgetDescription = "Reporting.Modules.CustomReport")]
	public partial class CtrlInfoFloInvoiceReport : BaseUserControl
	{
		/// <summary>
		/// JSON file that LoadHandle reads the filters from and BtnSearch_Click writes them to
		/// after each search.
		/// </summary>
		private readonly string settingFilePath;

		/// <summary>
		/// Running sums for the footer summaries, one per column and currency, because the SGD and
		/// USD summary items of a column are computed as separate Start/Calculate/Finalize passes
		/// in m_grvMain_CustomSummaryCalculate.
		/// </summary>
		private decimal _decTotalSGD = 0;	// note: for calculating total
		private decimal _decTotalUSD = 0;	// note: for calculating total
		private decimal _decTaxSGD = 0;	// note: for calculating total
		private decimal _decTaxUSD = 0;	// note: for calculating total

		public CtrlInfoFloInvoiceReport()
		{
			// Must be set before the Load event fires, since LoadHandle reads it.
			settingFilePath = Global.Global.InfoFloInvoiceSettingFile;
			// The designer controls must exist before the next three calls touch them.
			InitializeComponent();
			InitializeControl();
			InitializeColumn();
			InitializeEvent();
		}

		private void InitializeControl()
		{
			this.SuspendLayout();

			// Keeps data settings out of any stored grid layout.
			this.m_grvMain.OptionsLayout.StoreDataSettings = false;

			this.btnSearch.Image = ControlIconList.ImageList.Images[ControlIconList.Search];
			this.btnExport.Image = ControlIconList.ImageList.Images[ControlIconList.FindEntity];

			//default data
			DateTime currDate = DateTime.Today;
			// Default range is the current calendar month: day 1 through the day before the 1st of
			// the next month, so 30- and 31-day months and February all end on their last day.
			DateTime fromDate = new DateTime(currDate.Year, currDate.Month, 1);
			DateTime toDate = fromDate.AddMonths(1).AddDays(-1);

			//
			this.chkfilterOrderDate.Checked = false;
			// The dates are filled in but the filter checkbox stays off, so they are not sent to
			// the query unless a saved setting or the user turns it on.
			this.dateOrderFrom.EditValue = fromDate;
			this.dateOrderTo.EditValue = toDate;

			//
			this.chkFilterCreatedOnDate.Checked = false;
			this.dateCreatedOnFrom.EditValue = fromDate;
			this.dateCreatedOnTo.EditValue = toDate;

			// ChangeUILanguage has an empty body in this class; it is a virtual hook.
			ChangeUILanguage();

			this.ResumeLayout();
		}

		/// <summary>
		/// colNumber is left out on purpose: it keeps the unbound "Number" field from the designer
		/// and is filled in m_grvMain_CustomUnboundColumnData.
		/// </summary>
		private void InitializeColumn()
		{
			colOrderDate.FieldName = nameof(InfoFloInvoiceViewModel.SalesOrderDate);
			colVendor.FieldName = nameof(InfoFloInvoiceViewModel.Vendor);
			colFullName.FieldName = nameof(InfoFloInvoiceViewModel.FullName);
			colReferrerSite.FieldName = nameof(InfoFloInvoiceViewModel.ReferrerSite);
			colReferer.FieldName = nameof(InfoFloInvoiceViewModel.ReferrerUrl);
			colContactCreatedOn.FieldName = nameof(InfoFloInvoiceViewModel.ContactCreatedOn);
			colEmailAddress.FieldName = nameof(InfoFloInvoiceViewModel.EmailAddress);
			colCreatedOn.FieldName = nameof(InfoFloInvoiceViewModel.Date);
			colTax.FieldName = nameof(InfoFloInvoiceViewModel.Tax);
			colTotal.FieldName = nameof(InfoFloInvoiceViewModel.Total);
			colCurrency.FieldName = nameof(InfoFloInvoiceViewModel.Currency);
			colReceiptUrl.FieldName = nameof(InfoFloInvoiceViewModel.ReceiptUrl);
			colInvoiceType.FieldName = nameof(InfoFloInvoiceViewModel.InvoiceType);
			colInvoiceNumber.FieldName = nameof(InfoFloInvoiceViewModel.InvoiceNumber);
		}

		private void InitializeEvent()
		{
			this.Load += this.LoadHandle;
			// Subscription to a static event; Dispose removes it so the service does not keep this
			// control alive.
			LanguageService.LanguageChanged += this.LanguageChanged;
			
			btnSearch.Click += BtnSearch_Click;
			btnExport.Click += ExportBtn_Click;
			m_grvMain.CustomColumnDisplayText += m_grvMain_CustomColumnDisplayText;
			m_grvMain.KeyDown += m_grvMain_KeyDown;
			m_grvMain.DoubleClick += m_grvMain_DoubleClick;
			m_grvMain.CustomUnboundColumnData += m_grvMain_CustomUnboundColumnData;
			
			m_grvMain.CustomSummaryCalculate += new CustomSummaryEventHandler(this.m_grvMain_CustomSummaryCalculate);
		}

		/// <summary>
		/// Appends the server's vendor list to the combo box and then selects the given value.
		/// </summary>
		private void BindVendorComboBox(string vendor = "All")
		{
			foreach (var item in ServerProvider.Server.InfoFloInvoiceDB.LoadVendors())
			{
				cmbVendor.Properties.Items.Add(item);
			}
			cmbVendor.EditValue = vendor;
		}

		private void BindInvoiceTypeComboBox(string invoiceType = "All")
		{
			foreach (var item in ServerProvider.Server.InfoFloInvoiceDB.LoadInvoiceTypes())
			{
				this.cmbInvoiceType.Properties.Items.Add(item);
			}
			cmbInvoiceType.EditValue = invoiceType;
		}

		/// <summary>
		/// Works out the starting filters (hard-coded defaults, overridden by the settings file if
		/// present), binds the combo boxes, and runs the first query with them.
		/// </summary>
		private void LoadHandle(object sender, EventArgs e)
		{
			string defVendor = "All";
			string defInvoiceType = "All";

			chkfilterOrderDate.Checked = false;
			// These casts read the current-month values that InitializeControl put in the date
			// boxes.
			DateTime? defOrderDateFrom = (DateTime?)this.dateOrderFrom.EditValue;
			DateTime? defOrderDateTo = (DateTime?)this.dateOrderTo.EditValue;

			chkFilterCreatedOnDate.Checked = false;
			DateTime? defCreatedOnFrom = (DateTime?)this.dateCreatedOnFrom.EditValue;
			DateTime? defCreatedOnTo = (DateTime?)this.dateCreatedOnTo.EditValue;

			chkShowInvoice.Checked =  true;	
			bool isShowInvoice = true;

			//load the previous saved setting
			if (File.Exists(settingFilePath))
			{
				// If the file is missing or deserializes to null, the defaults stay: "All" for
				// both combos, both date filters off, invoices shown.
				var setting = JsonUtils.FromJsonFile<InfoFloInvoiceSetting>(settingFilePath);
				if (setting != null)
				{
					defVendor = setting.Vendor;
					defInvoiceType = setting.InvoiceType;

					var isOrderDateChecked = setting.IsOrderDateChecked;
					defOrderDateFrom = setting.OrderDateFrom;
					defOrderDateTo = setting.OrderDateTo;

					var isCreatedOnChecked = setting.IsCreatedOnChecked;
					defCreatedOnFrom = setting.CreatedOnFrom;
					defCreatedOnTo = setting.CreatedOnTo;

					isShowInvoice = setting.IsShowInvoiceChecked;

					this.chkfilterOrderDate.Checked = isOrderDateChecked;
					this.dateOrderFrom.EditValue = defOrderDateFrom;
					this.dateOrderTo.EditValue = defOrderDateTo;

					this.chkFilterCreatedOnDate.Checked = isCreatedOnChecked;
					this.dateCreatedOnFrom.EditValue = defCreatedOnFrom;
					this.dateCreatedOnTo.EditValue = defCreatedOnTo;

					// These values are set again by the Bind calls below, after the items are
					// loaded.
					this.cmbVendor.EditValue = defVendor;
					this.cmbInvoiceType.EditValue = defInvoiceType;
					this.chkShowInvoice.Checked = isShowInvoice;	
				}
			}

			// The restored values are passed in so that the final combo selection matches the
			// saved setting.
			BindVendorComboBox(defVendor);
			BindInvoiceTypeComboBox(defInvoiceType);

			// An unchecked filter sends nulls to LoadAll, while the date boxes keep showing their
			// values.
			if (!this.chkfilterOrderDate.Checked)
			{
				defOrderDateFrom = null;
				defOrderDateTo = null;
			}

			if (!this.chkFilterCreatedOnDate.Checked)
			{
				defCreatedOnFrom = null;
				defCreatedOnTo = null;
			}

			var invoicelist = ServerProvider.Server.InfoFloInvoiceDB.LoadAll(defVendor, defInvoiceType,
				defOrderDateFrom, defOrderDateTo,
				defCreatedOnFrom, defCreatedOnTo,
				isShowInvoice);

			LoadGridData(invoicelist, isShowInvoice);
		}

		/// <summary>
		/// Changes only the shown text; the underlying values used for sorting and summaries stay
		/// unchanged.
		/// </summary>
		private void m_grvMain_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Skips calls that do not map to a data row.
			if (e.ListSourceRowIndex == DevExpress.XtraGrid.GridControl.InvalidRowHandle)
				return;

			if (e.Value == null)
			{ return; }

			var grvView = ((GridView)sender);

			if (e.Column == colTotal)
			{
				// The event gives a data-source index; GetRowHandle turns it into the view row
				// handle that GetRow expects.
				var rowHandle = grvView.GetRowHandle(e.ListSourceRowIndex);
				InfoFloInvoiceViewModel viewModel = GetInfoFloRow(rowHandle);

				// With N2 formatting, a Total of 1234.5 on an SGD row shows as "1,234.50 SGD" in
				// an en-US style culture.
				e.DisplayText = string.Format("{0:N2} {1}", (decimal)(e.Value), viewModel.Currency);
			}
			if (e.Column == colTax)
			{
				var rowHandle = grvView.GetRowHandle(e.ListSourceRowIndex);
				InfoFloInvoiceViewModel viewModel = GetInfoFloRow(rowHandle);

				e.DisplayText = string.Format("{0:N2} {1}", (decimal)(e.Value), viewModel.Currency);
				// Returns after tax; the Total branch instead falls through to the date check
				// below, which does not match.
				return;
			}
			if (e.Column == colContactCreatedOn)
            {
				// Values before the year 1900, such as DateTime.MinValue, show as blank. Others
				// are shown in local time with the "g" short date and time pattern.
				DateTime date = (DateTime)e.Value;
				DateTime minDate = new DateTime(1900, 1, 1);
				e.DisplayText = (date < minDate) ? "" : date.ToLocalTime().ToString("g");
			}
		}

		private void ExportBtn_Click(object sender, EventArgs e)
		{
			// Acts only on the focused row, not on the whole multi-row selection.
			int rowhandle = m_grvMain.FocusedRowHandle;
			if (rowhandle == GridControl.InvalidRowHandle)
			{
				return;
			}
			var invoice = m_grvMain.GetRow(rowhandle) as InfoFloInvoiceViewModel;
			if (invoice == null)
			{
				return;
			}

			IEntityItem entity = null;
			// Guid.Empty means the row has no linked contact, so entity stays null and the warning
			// below is shown.
			if (invoice.ContactId != Guid.Empty) //note: let's link to contact
			{
				entity = CommonDB.GetEntityItem(new Entity(EntityType.Contact, invoice.ContactId));
			}

			if (entity == null)
			{
				PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.ENTITY_NOTEXIST), LanguageService.GetString(LanguageConstant.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			System.Collections.Generic.IList<IEntityItem> list = new List<IEntityItem>() { entity };
			var selectArgs = new SelectItemsArgs(EntityType.Contact, list);

			// First shows the contact navigation item, then asks for the entity to be selected in
			// it.
			Actions.PerformAction(ActionConst.EntityFindUp, "ShowNavBarItem", this, new ShowNavBarItemArgs(PELDEBEX.Client.Framework.Main.Shell.Types.Utils.ConvertEntityType(EntityType.Contact)));

			Actions.PerformAction(PELDEBEX.Client.Framework.ActionConst.SelectItems, "SelectItems", this, selectArgs);
		}

		private void BtnSearch_Click(object sender, EventArgs e)
		{
			var showInvoice = this.chkShowInvoice.Checked;
			// Reads the combo Text rather than EditValue; that text is both the query value and
			// the saved setting.
			var vendor = cmbVendor.Text;
			var invoiceType = cmbInvoiceType.Text;
			DateTime? orderDateFrom = null;
			DateTime? orderDateTo = null;
			if (this.chkfilterOrderDate.Checked)
			{
				// If a box is empty, the warning is shown but the query still runs, with this
				// range left null, so this date filter is skipped.
				if (this.dateOrderFrom.EditValue == null || this.dateOrderTo.EditValue == null)
				{
					PELDEBEXMessageBox.Show("Select a valid date range for orders", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					orderDateFrom = (DateTime?)this.dateOrderFrom.EditValue;
					orderDateTo = (DateTime?)this.dateOrderTo.EditValue;
				}
			}

			DateTime? createdOnFrom = null;
			DateTime? createdOnTo = null;
			if (this.chkFilterCreatedOnDate.Checked)
			{
				if (this.dateCreatedOnFrom.EditValue == null || this.dateCreatedOnTo.EditValue == null)
				{
					PELDEBEXMessageBox.Show("Select a valid date range for signup", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					createdOnFrom = (DateTime?)this.dateCreatedOnFrom.EditValue;
					createdOnTo = (DateTime?)this.dateCreatedOnTo.EditValue;
				}
			}

			var invoicelist = ServerProvider.Server.InfoFloInvoiceDB.LoadAll(vendor, invoiceType,
				orderDateFrom, orderDateTo,
				createdOnFrom, createdOnTo,
				showInvoice);

			// The settings are written only after LoadAll and LoadGridData return. They store the
			// raw date box values even when a filter is unchecked, so the next load restores what
			// the boxes showed.
			LoadGridData(invoicelist, showInvoice);

			//save settings 
			new InfoFloInvoiceSetting
			{
				 Vendor = vendor,
				 InvoiceType = invoiceType,
				 //
				 IsOrderDateChecked =  this.chkfilterOrderDate.Checked,
				 OrderDateFrom = (DateTime?)this.dateOrderFrom.EditValue,
				 OrderDateTo =(DateTime?)this.dateOrderTo.EditValue,

				 IsCreatedOnChecked = this.chkFilterCreatedOnDate.Checked,
				 CreatedOnFrom =(DateTime?)this.dateCreatedOnFrom.EditValue,
				 CreatedOnTo =  (DateTime?)this.dateCreatedOnTo.EditValue,

                 IsShowInvoiceChecked= showInvoice
			}.ToJsonFile(settingFilePath);
		}

		private void m_grvMain_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter opens the same edit flow as a double-click.
			if (e.KeyCode == Keys.Return)
			{
				EditRecord();
			}
		}

		private void m_grvMain_DoubleClick(object sender, EventArgs e)
		{
			EditRecord();
		}

		private void m_grvMain_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (e.Column.FieldName == "Number" && e.IsGetData && view != null)
			{
				// Row handles follow the current visible order, so the number tracks sorting: row
				// handle 0 shows 1, row handle 4 shows 5.
				e.Value = view.GetRowHandle(e.ListSourceRowIndex) + 1;
			}
		}

		/// <summary>
		/// The designer gives Tax and Total two custom summary items each, tagged "SGD" and "USD".
		/// For each item the grid calls this with Start, then Calculate once per row, then
		/// Finalize. The tag chooses which field to reset, add to and print, and rows in another
		/// currency are skipped. For Totals of 10 SGD, 5 USD and 2.5 SGD, the SGD item ends as
		/// "12.5SGD" and the USD item as "5USD".
		/// </summary>
		private void m_grvMain_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
		{
			if (e.IsTotalSummary)
			{
				GridSummaryItem item = (GridSummaryItem)e.Item;
				// The tag set in the designer; only the strings "SGD" and "USD" lead to a sum.
				string tagstr = (string)item.Tag;

				if (item.FieldName == nameof(InfoFloInvoiceViewModel.Total))
				{
					bool isSgd = tagstr.EqualsInvariant("SGD");
					bool isUsd = tagstr.EqualsInvariant("USD");

					// Reset the custom summary value if its calculation is started:
					if (e.SummaryProcess == CustomSummaryProcess.Start)
					{
						if (isSgd)
							_decTotalSGD = 0;
						if (isUsd)
							_decTotalUSD = 0;
					}
					// Calculate custom summary:
					if (e.SummaryProcess == CustomSummaryProcess.Calculate)
					{
						// e.RowHandle is the view row handle being summed.
						InfoFloInvoiceViewModel viewModel = GetInfoFloRow(e.RowHandle);

						if (isSgd && viewModel.Currency.EqualsInvariant("SGD"))
						{
							_decTotalSGD = _decTotalSGD + viewModel.Total;
						}
						else if (isUsd && viewModel.Currency.EqualsInvariant("USD"))
						{
							_decTotalUSD = _decTotalUSD + viewModel.Total;
						}

					}
					// Finalize the custom summary.
					if (e.SummaryProcess == CustomSummaryProcess.Finalize)
					{
						if (isSgd)
							e.TotalValue = string.Format("{0}SGD", _decTotalSGD);
						if (isUsd)
							e.TotalValue = string.Format("{0}USD", _decTotalUSD);
					}
				}

				// Same three-phase pass as for Total, using the two tax fields.
				if (item.FieldName == nameof(InfoFloInvoiceViewModel.Tax))
				{
					bool isSgd = tagstr.EqualsInvariant("SGD");
					bool isUsd = tagstr.EqualsInvariant("USD");

					// Reset the custom summary value if its calculation is started:
					if (e.SummaryProcess == CustomSummaryProcess.Start)
					{
						if (isSgd)
							_decTaxSGD = 0;
						if (isUsd)
							_decTaxUSD = 0;
					}
					// Calculate custom summary:
					if (e.SummaryProcess == CustomSummaryProcess.Calculate)
					{
						InfoFloInvoiceViewModel viewModel = GetInfoFloRow(e.RowHandle);

						if (isSgd && viewModel.Currency.EqualsInvariant("SGD"))
						{
							_decTaxSGD = _decTaxSGD + viewModel.Tax;
						}
						else if (isUsd && viewModel.Currency.EqualsInvariant("USD"))
						{
							_decTaxUSD = _decTaxUSD + viewModel.Tax;
						}
					}
					// Finalize the custom summary.
					if (e.SummaryProcess == CustomSummaryProcess.Finalize)
					{
						if (isSgd)
							e.TotalValue = string.Format("{0}SGD", _decTaxSGD);
						if (isUsd)
							e.TotalValue = string.Format("{0}USD", _decTaxUSD);
					}
				}
			}
		}

		/// <summary>
		/// Load data into grid
		/// </summary>
		/// <param name="invoiceList"></param>
		/// <param name="showInvoice"></param>
		private void LoadGridData(IList<ServerCluster.Module.InfoFloInvoice> invoiceList, bool showInvoice)
		{
			// Replaces the whole list on each call. Earlier view models and any edits made to them
			// in EditRecord are dropped.
			var vmList = invoiceList.Select(e => e.ToInfoFloInvoiceViewModel()).ToList();
			this.infoFloInvoiceViewModelBindingSource.DataSource = vmList;
			this.m_grdMain.DataSource = this.infoFloInvoiceViewModelBindingSource;

			if (!showInvoice)
			{
				// VisibleIndex -1 hides a column. The footer is hidden too, since its sums belong
				// to the hidden Tax and Total columns.
				this.colCreatedOn.VisibleIndex = -1;
				this.colTax.VisibleIndex = -1;
				this.colTotal.VisibleIndex = -1;
				this.colCurrency.VisibleIndex = -1;
				this.colReceiptUrl.VisibleIndex = -1;
				this.colInvoiceType.VisibleIndex = -1;
				this.colInvoiceNumber.VisibleIndex = -1;
				this.m_grvMain.OptionsView.ShowFooter = false;
			}
			else
			{
				// Every index is set again so that hidden columns come back in a fixed order;
				// colNumber keeps index 0 from the designer.
				this.colOrderDate.VisibleIndex = 1;
				this.colVendor.VisibleIndex = 2;
				this.colFullName.VisibleIndex = 3;
				this.colContactCreatedOn.VisibleIndex = 4;
				this.colEmailAddress.VisibleIndex = 5;
				this.colInvoiceNumber.VisibleIndex = 6;
				this.colInvoiceType.VisibleIndex = 7;
				this.colCreatedOn.VisibleIndex = 8;
				this.colTax.VisibleIndex = 9;
				this.colTotal.VisibleIndex = 10;
				this.colCurrency.VisibleIndex = 11;
				this.colReceiptUrl.VisibleIndex = 12;
				this.colReferrerSite.VisibleIndex = 13;
				this.colReferer.VisibleIndex = 14;
				this.m_grvMain.OptionsView.ShowFooter = true;
			}
			this.m_grvMain.RefreshData();
		}

		/// <summary>
		/// Edit the selected row
		/// </summary>
		private void EditRecord()
		{
			// Goes through every selected row in turn and opens one dialog each. A null row, for
			// example a handle that maps to no view model, ends the loop and skips the remaining
			// rows.
			List<InfoFloInvoiceViewModel> selectedrows = this.m_grvMain.GetSelectedRows().Select(this.GetInfoFloRow).ToList();
			foreach (var row in selectedrows)
			{
				if (row == null)
				{
					return;
				}
				//
				var frm = new FrmInfoFloInvoice
				{
					InfoFloInvoiceViewModel = row.Clone()
				};
				// The dialog edits a clone, so Cancel leaves the row untouched. On OK each field
				// is copied back onto the bound object.
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					row.InvoiceNumber = frm.InfoFloInvoiceViewModel.InvoiceNumber;
					row.InvoiceType = frm.InfoFloInvoiceViewModel.InvoiceType;
					row.Date = frm.InfoFloInvoiceViewModel.Date;

					row.IsPurchased = frm.InfoFloInvoiceViewModel.IsPurchased;
					row.Tax = frm.InfoFloInvoiceViewModel.Tax;
					row.Total = frm.InfoFloInvoiceViewModel.Total;
					row.Currency = frm.InfoFloInvoiceViewModel.Currency;
					row.IsRecurrence = frm.InfoFloInvoiceViewModel.IsRecurrence;

					row.ContactId = frm.InfoFloInvoiceViewModel.ContactId;
					row.FirstName = frm.InfoFloInvoiceViewModel.FirstName;
					row.LastName = frm.InfoFloInvoiceViewModel.LastName;

					row.ContactCreatedOn = frm.InfoFloInvoiceViewModel.ContactCreatedOn;

					row.ReferrerSite = frm.InfoFloInvoiceViewModel.ReferrerSite;
					row.ReferrerUrl = frm.InfoFloInvoiceViewModel.ReferrerUrl;
					row.EmailAddress = frm.InfoFloInvoiceViewModel.EmailAddress;

					// Version, Timestamp and Id are copied as well, so the row carries whatever
					// the dialog returned for them.
					row.Version = frm.InfoFloInvoiceViewModel.Version;
					row.Timestamp = frm.InfoFloInvoiceViewModel.Timestamp;
					row.Id = frm.InfoFloInvoiceViewModel.Id;
				}
			}
		}

		/// <summary>
		/// Retrieve the data from specified row index
		/// </summary>
		/// <param name="rowhandle">Row index</param>
		/// <returns></returns>
		private InfoFloInvoiceViewModel GetInfoFloRow(int rowhandle)
		{
			return this.m_grvMain.GetRow(rowhandle) as InfoFloInvoiceViewModel;
		}

		#region Language

		private void LanguageChanged(object sender, string newLanguageKey)
		{
			// The event can be raised off the UI thread; BeginInvoke queues the refresh onto the
			// control's thread without blocking the caller.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ChangeUILanguage));
			}
			else
			{
				ChangeUILanguage();
			}
		}

		protected virtual void ChangeUILanguage()
		{
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Balances the subscription made in InitializeEvent.
				LanguageService.LanguageChanged -= this.LanguageChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
