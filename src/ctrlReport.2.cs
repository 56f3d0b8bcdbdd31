/*
 * Builds a printable report from search results grouped by result type. For each group that has
 * results, it appends a detail report band holding a bold heading label and a table whose column
 * widths are scaled from widths captured in the reporting layout. BindSearchResults is the entry
 * point and stores the reporting object that InitReport, InitResultTable and GetColumnWidths later
 * read. Each bind first removes the bands added by the previous bind, keeping the three designer
 * bands, then rebuilds the report and calls CreateDocument. Each cell's text is formatted by the
 * field type looked up from IndexLib.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Library.SearchIndex;
using PELDEBEX.ServerCluster.Reporting;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Client.Reporting.Main
{
	public class ctrlReport : XtraReport
	{
		/// <summary>
		/// Null until the first BindSearchResults call; supplies the report name, the ordered field
		/// names per result type and the captured column widths.
		/// </summary>
		private PELDEBEX.ServerCluster.Reporting.Reporting m_reporting;

		#region Constructors

		/// <summary>
		/// InitializeComponent must run first because it creates the header, detail and footer band
		/// fields that ResetReport compares against.
		/// </summary>
		public ctrlReport()
		{
			InitializeComponent();
			InitStyles();
			InitEvents();
		}

		#endregion

		#region Init Events

		private void InitEvents()
		{
			// Init the report events.
		}

		#endregion

		#region Bind Report Data

		public void BindSearchResults(PELDEBEX.ServerCluster.Reporting.Reporting reporting, IDictionary<ResultType, SearchResult> searchResults)
		{
			m_reporting = reporting;

			// EndUpdate and CreateDocument sit in the finally block, so they still run on the
			// early return for an empty dictionary, which leaves a report with only the title and
			// date, and also when building throws.
			BeginUpdate();

			try
			{
				// reset the report bands and state.
				ResetReport();
				// Must follow the assignment of m_reporting above, since it reads the reporting
				// name.
				InitReport();

				// Exit if no results found.
				if (searchResults.Values.Count == 0) return;

				// Iterate through returned search result values.
				foreach (SearchResult searchResult in searchResults.Values)
				{
					// Skip search results with NO results.
					if (searchResult.Results.Count == 0) continue;

					// Build the details band.
					DetailReportBand detailReportBand = new DetailReportBand();
					DetailBand detailBand = new DetailBand();

					detailReportBand.Bands.Add(detailBand);
					detailReportBand.Level = 0;

					this.Bands.Add(detailReportBand);

					// Add sub report headered with result type and count.
					XRLabel resultLabel = InitResultLabel(searchResult);

					// The table below is placed at the label's BottomF, which is 25 for a label at
					// y 0 with height 25, so it starts directly under the heading.
					detailBand.Controls.Add(resultLabel);

					// Add search result table.
					XRTable resultTable = InitResultTable(searchResult, new PointFloat(0, resultLabel.BottomF));

					detailBand.Controls.Add(resultTable);
				}
			}
			finally
			{
				CreateDocument();
				EndUpdate();
			}
		}

		#endregion

		#region Reset Report Methods

		/// <summary>
		/// Bands are gathered into a separate list first because removing from Bands while
		/// enumerating it would invalidate the enumeration.
		/// </summary>
		private void ResetReport()
		{
			// Remove additional report bands.
			List<Band> removeBands = new List<Band>();

			// Collect the additional bands.
			foreach (Band b in this.Bands)
			{
				// validate the right base bands
				if (b != HeaderBand && b != DetailBand && b != FooterBand) removeBands.Add(b);
			}

			// Iterate over the bands.
			foreach (Band removeBand in removeBands)
			{
				// Table rows are cleared before the band's controls are cleared and the band
				// itself is removed.
				foreach (XRControl c in removeBand.Controls)
				{
					if (c is XRTable) ((XRTable) c).Rows.Clear();
				}

				// Clear the controls collection.
				removeBand.Controls.Clear();

				// Remove the core band.
				this.Bands.Remove(removeBand);
			}
		}

		#endregion

		#region Init Report Methods

		/// <summary>
		/// DisplayName and Bookmark both take the reporting name; the footer date uses a 12-hour
		/// clock with an AM/PM marker.
		/// </summary>
		private void InitReport()
		{
			// Set the report properties.
			DisplayName = Bookmark = m_reporting.Name;

			// Set title and label values.
			m_xrLabelTitle.Text = m_reporting.Name;

			// Set date labels (uses UTC time zone for clarity, a 
			// better approach might be to use the user selected time).
			m_xrLabelDate.Text = DateTime.UtcNow.ToString("MMM-dd-yy, hh:mm tt");
		}

		/// <summary>
		/// The heading is fixed at 680 by 25 and reads as the type name followed by the count, for
		/// example "…: 12 records".
		/// </summary>
		private static XRLabel InitResultLabel(SearchResult searchResult)
		{
			XRLabel lbl = new XRLabel();

			lbl.LocationF = new PointFloat(0, 0);
			lbl.SizeF = new SizeF(680, 25);
			lbl.Text = String.Format("{0}: {1} records", Entity.GetTypeName(searchResult.Type), searchResult.Results.Count);
			lbl.Font = new Font(lbl.Font, FontStyle.Bold);

			return lbl;
		}

		private XRTable InitResultTable(SearchResult searchResult, PointFloat location)
		{
			XRTable resultsTable = new XRTable();

			resultsTable.LocationF = location;
			// The width fills the printable area to the right of the table's left edge; with the
			// designer margins of 75 and 76 and a page width of 850, that gives 850 - 75 - 76 - 0
			// = 699. The height of 0 lets rows size the table.
			resultsTable.SizeF = new SizeF(PageWidth - Margins.Left - Margins.Right - resultsTable.LeftF, 0);

			// Build the columns lists (unique per search result).
			Dictionary<string, float> columnWidths = GetColumnWidths(searchResult, resultsTable.WidthF);

			// Begin init the results table.
			resultsTable.BeginInit();

			// Add the header row.
			XRTableRow headerRow = new XRTableRow();

			// Header cells follow the configured field order, skipping fields that have no
			// caption, so they line up with data cells that skip the same fields. Fields with no
			// captured width keep the default cell width.
			foreach (string fieldName in m_reporting.Options.FieldNames[searchResult.Type])
			{
				string fieldCaption = IndexLib.GetFieldCaption(searchResult.Type, fieldName);

				if (fieldCaption == null) continue;

				XRTableCell verticalHeaderCell = new XRTableCell {Text = fieldCaption};

				if (columnWidths.ContainsKey(fieldName)) verticalHeaderCell.WidthF = columnWidths[fieldName];

				verticalHeaderCell.Borders = BorderSide.Top | BorderSide.Bottom;
				verticalHeaderCell.BorderWidth = 2;

				headerRow.Cells.Add(verticalHeaderCell);
			}

			resultsTable.Rows.Add(headerRow);

			foreach (Result searchResultRow in searchResult.Results)
			{
				XRTableRow resultRow = new XRTableRow();

				// Compares by reference with the last result so that row gets a 2-point bottom
				// border to close the table.
				bool lastRow = searchResultRow == searchResult.Results[searchResult.Results.Count - 1];

				bool rowHasValues = false;

				foreach (ResultField field in searchResultRow.Fields)
				{
					string fieldCaption = IndexLib.GetFieldCaption(searchResult.Type, field.Name);

					// Data isn't recognized.
					if (fieldCaption == null) continue;

					// Add data cell.
					XRTableCell dataCell = GetDataCell(searchResult.Type, field);

					// Set a cell width of lookup width.
					if (columnWidths.ContainsKey(field.Name)) dataCell.WidthF = columnWidths[field.Name];

					// Add other style formatting.
					dataCell.Borders = BorderSide.Bottom;
					dataCell.BorderWidth = lastRow ? 2 : 1;

					resultRow.Cells.Add(dataCell);

					// Check for valid row.
					if (dataCell.Text != null && dataCell.Text.Trim() != "") rowHasValues = true;
				}

				// A row whose cells are all null, empty or whitespace is dropped; the header row
				// is kept even if no data rows remain.
				if (rowHasValues) resultsTable.Rows.Add(resultRow);
			}

			// End init the results table.
			resultsTable.EndInit();

			return resultsTable;
		}

		/// <summary>
		/// Scales the captured widths to totalWidth. For example, captured widths of 50, 100 and
		/// 150 sum to 300; with totalWidth 600 the ratio is 2, giving 100, 200 and 300. Fields with
		/// no captured width get no entry.
		/// </summary>
		private Dictionary<string, float> GetColumnWidths(SearchResult searchResult, float totalWidth)
		{
			// Get the column/field widths captured on the client.
			IDictionary<string, int> fieldWidths = m_reporting.Layout.FieldWidths[searchResult.Type];

			// Adjust the captured report table to fit the captured widths
			// enforce that the proportion fits the report width areas.
			float columnWidth = 0;

			foreach (string columnName in m_reporting.Options.FieldNames[searchResult.Type])
			{
				if (!fieldWidths.ContainsKey(columnName)) continue;

				columnWidth += fieldWidths[columnName];
			}

			// Determine the proportional column width.
			float widthRatio = totalWidth/columnWidth;

			float sumColumnWidths = 0;

			Dictionary<string, float> columnWidths = new Dictionary<string, float>();

			foreach (string columnName in m_reporting.Options.FieldNames[searchResult.Type])
			{
				// Only need to compute width proportions for searchable fields.
				// NOTE: This takes into consideration that new fields may have
				// been added to a view, however layout hasn't been captured.
				if (!fieldWidths.ContainsKey(columnName)) continue;

				float proportionWidth = fieldWidths[columnName]*widthRatio;

				// Enforce column widths to fit into page by adjusting the last.
				if (proportionWidth + sumColumnWidths > totalWidth)
					proportionWidth = totalWidth - sumColumnWidths;

				// Translate the capture widths to fit the report.
				columnWidths[columnName] = proportionWidth;

				sumColumnWidths += proportionWidth;
			}

			return columnWidths;
		}

		/// <summary>
		/// A null value gives an empty cell. Otherwise the IndexLib field type chooses the
		/// formatter. Size and duration values are right-aligned. Any type not listed and not one
		/// of the string types is treated as an enum and shown through Format.getDescription.
		/// Strings have CRLF pairs replaced with "; " to keep rows on one line.
		/// </summary>
		private XRTableCell GetDataCell(ResultType resultType, ResultField field)
		{
			XRTableCell dataCell = new XRTableCell();

			// Missing values get an empty cell.
			if (field.Value == null)
			{
				dataCell.Text = "";

				return dataCell;
			}

			FieldType fieldType = IndexLib.GetFieldType(resultType, field.Name);

			// Standard formatters.
			if (fieldType == FieldType.Date) dataCell.Text = ((DateTime) field.Value).ToString("d");
			else if (fieldType == FieldType.Time) dataCell.Text = ((DateTime) field.Value).ToString("t");
			else if (fieldType == FieldType.DateTime) dataCell.Text = ((DateTime) field.Value).ToString("g");
			else if (fieldType == FieldType.UtcDateTime) dataCell.Text = UtcDateTimeFormat.Instance.Format(null, field.Value, null);
			else if (fieldType == FieldType.Decimal) dataCell.Text = Convert.ToDecimal(field.Value).ToString("n0");
			else if (fieldType == FieldType.Int) dataCell.Text = ((long) field.Value).ToString("n0");
			else if (fieldType == FieldType.Percent) dataCell.Text = Convert.ToDouble(field.Value).ToString("n2");
			else if (fieldType == FieldType.Size)
			{
				dataCell.Text = SizeFormat.Instance.Format(null, field.Value, null);
				dataCell.TextAlignment = TextAlignment.TopRight;
			}
			else if (fieldType == FieldType.Duration)
			{
				dataCell.Text = DurationFormat.Instance.Format(null, field.Value, null);
				dataCell.TextAlignment = TextAlignment.TopRight;
			}
			// Common formatters.
			else if (fieldType == FieldType.ProjectPriority) dataCell.Text = ProjectPriorityFormat.Instance.Format(null, field.Value, null);
			else if (fieldType == FieldType.ProjectStatus) dataCell.Text = ProjectStatusFormat.Instance.Format(null, field.Value, null);
			else if (fieldType == FieldType.ProjectCategory) dataCell.Text = ProjectCategoryFormat.Instance.Format(null, field.Value, null);
			else if (fieldType == FieldType.OpportunityStage) dataCell.Text = OpportunityStageFormat.Instance.Format(null, field.Value, null);
			else if (fieldType == FieldType.OpportunityType) dataCell.Text = OpportunityTypeFormat.Instance.Format(null, field.Value, null);
			else if (fieldType == FieldType.OpportunityCurrency) dataCell.Text = OpportunityCurrencyFormat.Instance.Format(null, field.Value, null);
			// Fall through
			else if (fieldType != FieldType.String && fieldType != FieldType.StringEncoded
			    && fieldType != FieldType.StringPhone && fieldType != FieldType.StringStatus
			    && fieldType != FieldType.StringTextEncoded && fieldType != FieldType.StringHtml
			    && fieldType != FieldType.StringTruncated && fieldType != FieldType.StringZip
			    && fieldType != FieldType.StringEmail) dataCell.Text = Format.getDescription((Enum) field.Value);
			// Remove line breaks from all strings.
			else dataCell.Text = field.Value.ToString().Replace("\r\n", "; ");

			return dataCell;
		}

		#endregion

		#region Init Styles

		private void InitStyles()
		{
			// Init the report styles.
		}

		#endregion

		#region dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer component container before the base report disposes itself.
			if (disposing == true && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		/// <summary>
		/// The title sits in a top margin band and the date, footer text and page numbers sit in a
		/// bottom margin band; ResetReport keeps these two bands and the detail band.
		/// </summary>
		private DevExpress.XtraReports.UI.TopMarginBand HeaderBand;
		private DevExpress.XtraReports.UI.DetailBand DetailBand;
		private DevExpress.XtraReports.UI.BottomMarginBand FooterBand;
		private DevExpress.XtraReports.UI.XRPageInfo m_xrPageInfo;
		private DevExpress.XtraReports.UI.XRLabel m_xrLabelTitle;
		private DevExpress.XtraReports.UI.XRLabel m_xrLabelFooter;
		private DevExpress.XtraReports.UI.XRLabel m_xrLabelDate;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderBand = new DevExpress.XtraReports.UI.TopMarginBand();
			this.m_xrLabelTitle = new DevExpress.XtraReports.UI.XRLabel();
			this.DetailBand = new DevExpress.XtraReports.UI.DetailBand();
			this.FooterBand = new DevExpress.XtraReports.UI.BottomMarginBand();
			this.m_xrLabelDate = new DevExpress.XtraReports.UI.XRLabel();
			this.m_xrLabelFooter = new DevExpress.XtraReports.UI.XRLabel();
			this.m_xrPageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// HeaderBand
			// 
			this.HeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.m_xrLabelTitle});
			this.HeaderBand.HeightF = 110.9584F;
			this.HeaderBand.Name = "HeaderBand";
			// 
			// m_xrLabelTitle
			// 
			this.m_xrLabelTitle.Font = new System.Drawing.Font("Cambria", 26F);
			this.m_xrLabelTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
			this.m_xrLabelTitle.Name = "m_xrLabelTitle";
			this.m_xrLabelTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_xrLabelTitle.SizeF = new System.Drawing.SizeF(700F, 50F);
			this.m_xrLabelTitle.StylePriority.UseFont = false;
			this.m_xrLabelTitle.StylePriority.UseTextAlignment = false;
			this.m_xrLabelTitle.Text = "InfoFlo Report";
			this.m_xrLabelTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			// 
			// DetailBand
			// 
			this.DetailBand.Expanded = false;
			this.DetailBand.HeightF = 0F;
			this.DetailBand.Name = "DetailBand";
			// 
			// FooterBand
			// 
			this.FooterBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
			this.m_xrLabelDate,
			this.m_xrLabelFooter,
			this.m_xrPageInfo});
			this.FooterBand.HeightF = 75.00006F;
			this.FooterBand.Name = "FooterBand";
			// 
			// m_xrLabelDate
			// 
			this.m_xrLabelDate.Font = new System.Drawing.Font("Calibri", 10F);
			this.m_xrLabelDate.LocationFloat = new DevExpress.Utils.PointFloat(250F, 25F);
			this.m_xrLabelDate.Name = "m_xrLabelDate";
			this.m_xrLabelDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_xrLabelDate.SizeF = new System.Drawing.SizeF(200F, 25F);
			this.m_xrLabelDate.StylePriority.UseFont = false;
			this.m_xrLabelDate.StylePriority.UseTextAlignment = false;
			this.m_xrLabelDate.Text = "[Date]";
			this.m_xrLabelDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
			// 
			// m_xrLabelFooter
			// 
			this.m_xrLabelFooter.Font = new System.Drawing.Font("Calibri", 10F);
			this.m_xrLabelFooter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
			this.m_xrLabelFooter.Name = "m_xrLabelFooter";
			this.m_xrLabelFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_xrLabelFooter.SizeF = new System.Drawing.SizeF(200F, 25F);
			this.m_xrLabelFooter.StylePriority.UseFont = false;
			this.m_xrLabelFooter.StylePriority.UseTextAlignment = false;
			this.m_xrLabelFooter.Text = "Generated by InfoFlo System";
			this.m_xrLabelFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// m_xrPageInfo
			// 
			this.m_xrPageInfo.Font = new System.Drawing.Font("Calibri", 10F);
			this.m_xrPageInfo.Format = "Page: {0}/{1}";
			this.m_xrPageInfo.LocationFloat = new DevExpress.Utils.PointFloat(600F, 25F);
			this.m_xrPageInfo.Name = "m_xrPageInfo";
			this.m_xrPageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_xrPageInfo.SizeF = new System.Drawing.SizeF(100F, 25F);
			this.m_xrPageInfo.StylePriority.UseFont = false;
			this.m_xrPageInfo.StylePriority.UseTextAlignment = false;
			this.m_xrPageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
			// 
			// ctrlReport
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.HeaderBand,
            this.DetailBand,
            this.FooterBand});
			this.Margins = new System.Drawing.Printing.Margins(75, 76, 111, 75);
			this.ShowPreviewMarginLines = false;
			this.Version = "11.1";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}


		#endregion
	}
}
