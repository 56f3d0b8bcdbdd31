/*
 * Builds a printable DevExpress report from search results grouped by result type.
 * BindSearchResults is the entry point: it stores the reporting definition, lets SetupReport strip
 * bands left from an earlier bind and refresh the title and date, then adds one detail band per
 * non-empty result set, holding an optional bold header label and a table. CreateSearchResultTable
 * takes its column widths from CalculateColumnWidths, which scales the layout's stored widths to
 * the printable width, and fills each cell through CreateCell, which formats the value by its
 * indexed field type. The helpers all read `_reporting`, so they only work after BindSearchResults
 * has assigned it.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Reporting;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using PELDEBEX.Library.ClientLibrary;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.Drawing;
using System.Data.SqlTypes;
using PELDEBEX.Library.SearchIndex;

namespace PELDEBEX.Client.Reporting.Main
{
    using Reporting = PELDEBEX.ServerCluster.Reporting.Reporting;

    /// <summary>
    /// Report whose three designer bands stay fixed, while the per-result bands are rebuilt on
    /// every bind.
    /// </summary>
    public class CtrlReport : XtraReport
    {
        /// <summary>
        /// Assigned at the start of each BindSearchResults call and read by SetupReport,
        /// CreateSearchResultTable and CalculateColumnWidths; it is null until the first bind.
        /// </summary>
        private Reporting _reporting;
        private IContainer components;
        private TopMarginBand topMargin;
        private DetailBand detail;
        private BottomMarginBand bottomMargin;
        private XRPageInfo pageInfo;
        private XRLabel titleLabel;
        private XRLabel footerLabel;
        private XRLabel dateLabel;

        public CtrlReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the whole report for the given result sets; showHeader controls the margin
        /// bands and the per-section header labels together.
        /// </summary>
        public void BindSearchResults(Reporting reporting, IDictionary<ResultType, SearchResult> searchResults, bool showHeader)
        {
            // Must be assigned before SetupReport, which reads the report name from it.
            _reporting = reporting;
            // The finally block pairs this with EndUpdate and always regenerates the document,
            // also on the early return and when an exception is thrown.
            BeginUpdate();
            try
            {
                SetupReport();
                // With no result sets, the report keeps only its cleared base bands and the
                // refreshed title and date; margin visibility keeps whatever the previous bind
                // set.
                if (searchResults.Values.Count == 0) return;
                // Hiding the margins hides the title as well as the page number, date and footer
                // labels placed in them.
                topMargin.Visible = showHeader;
                bottomMargin.Visible = showHeader;

                foreach (SearchResult searchResult in searchResults.Values)
                {
                    // Empty result sets get no band at all, so no header label showing a count of
                    // zero appears.
                    if (searchResult.Results.Count == 0) continue;
                    DetailReportBand detailReportBand = new DetailReportBand();
                    DetailBand detailBand = new DetailBand();
                    detailReportBand.Bands.Add(detailBand);
                    detailReportBand.Level = 0;
                    Bands.Add(detailReportBand);

                    float y;
                    if (showHeader)
                    {
                        XRLabel label = CreateHeaderLabel(searchResult);
                        detailBand.Controls.Add(label);
                        // The label sits at the origin and is 25 high, so the table starts at y =
                        // 25 directly below it; without a header it starts at 0.
                        y = label.BottomF;
                    }
                    else
                    {
                        y = 0;
                    }

                    XRTable table = CreateSearchResultTable(searchResult, new PointFloat(0, y));
                    detailBand.Controls.Add(table);
                }
            }
            finally
            {
                // Builds the preview pages from the bands just added, so the preview reflects this
                // bind.
                CreateDocument();
                EndUpdate();
            }
        }

        /// <summary>
        /// Lets a report be bound again without piling up sections: everything except the top
        /// margin, detail and bottom margin bands is treated as a leftover of an earlier bind and
        /// removed.
        /// </summary>
        private void SetupReport()
        {
            // The bands are collected first because removing them from Bands inside the same
            // foreach would change the collection while it is being enumerated.
            List<Band> erasableBands = new List<Band>();
            foreach (Band band in Bands)
            {
                if (band == topMargin || band == detail || band == bottomMargin) continue;
                erasableBands.Add(band);
            }
            foreach (Band band in erasableBands)
            {
                foreach (XRControl control in band.Controls)
                {
                    if (control is XRTable table)
                        table.Rows.Clear();
                }
                band.Controls.Clear();
                Bands.Remove(band);
            }

            // The report name is used as the display name, the bookmark and the title text.
            DisplayName = Bookmark = _reporting.Name;
            titleLabel.Text = _reporting.Name;
            // The timestamp is taken in UTC and formatted with a localized format string.
            dateLabel.Text = DateTime.UtcNow.ToString(Localization.Translate(10450));
        }

        private XRLabel CreateHeaderLabel(SearchResult searchResult)
        {
            XRLabel label = new XRLabel();
            label.LocationF = new PointFloat(0, 0);
            // The label spans the printable width, which is the page width minus the left and
            // right margins.
            label.SizeF = new SizeF(PageWidth - Margins.Left - Margins.Right, 25);
            // The localized format receives the plural name of the result type and the number of
            // results.
            label.Text = string.Format(Localization.Translate(10492), Entity.GetResultTypePluralName(searchResult.Type), searchResult.Results.Count);
            label.Font = new Font(label.Font, FontStyle.Bold);
            return label;
        }

        private XRTable CreateSearchResultTable(SearchResult searchResult, PointFloat location)
        {
            XRTable table = new XRTable();
            table.LocationF = location;
            // The width is the printable width minus the table's left offset, which is 0 here. The
            // height starts at 0 and grows with the rows.
            table.SizeF = new SizeF(PageWidth - Margins.Left - Margins.Right - table.LeftF, 0);

            Dictionary<string, float> columnWidths = CalculateColumnWidths(searchResult, table.WidthF);

            table.BeginInit();

            // Only fields that have a display name are kept here, and body rows iterate this list,
            // so body cells line up with header cells column by column.
            IList<string> activeFields = new List<string>();

            XRTableRow headerRow = new XRTableRow();

            foreach (string fieldName in _reporting.Options.FieldNames[searchResult.Type])
            {
                string headerText = Entity.GetAttributeName(searchResult.Type, fieldName);
                if (headerText == null) continue;
                XRTableCell headerCell = new XRTableCell { Text = headerText };
                // Fields without a stored layout width keep the cell's default width.
                if (columnWidths.ContainsKey(fieldName)) headerCell.WidthF = columnWidths[fieldName];
                headerCell.Borders = BorderSide.Top | BorderSide.Bottom;
                headerCell.BorderWidth = 2;
                activeFields.Add(fieldName);
                headerRow.Cells.Add(headerCell);
            }

            table.Rows.Add(headerRow);

            foreach (Result result in searchResult.Results)
            {
                XRTableRow bodyRow = new XRTableRow();
                // The last result gets a bottom border of 2 to close the table, matching the
                // header borders; the other rows get a border of 1.
                bool isLastRow = result == searchResult.Results[searchResult.Results.Count - 1];
                bool notempty = false;
                
                foreach (string fieldName in activeFields)
                {
                    // A result lacking this field yields null, which CreateCell renders as an
                    // empty cell so the columns stay aligned.
                    ResultField field = result.Fields.FirstOrDefault(m => m.Name == fieldName);

                    XRTableCell bodyCell = CreateCell(searchResult.Type, field);
                    if (columnWidths.ContainsKey(fieldName))
                        bodyCell.WidthF = columnWidths[fieldName];
                    bodyCell.Borders = BorderSide.Bottom;
                    bodyCell.BorderWidth = isLastRow ? 2 : 1;

                    bodyRow.Cells.Add(bodyCell);
                    // For the three fields whose names match these localized names, the formatted
                    // text is parsed back. A date at or before SqlDateTime.MinValue (1753-01-01)
                    // is treated as "no date" and blanked.
                    if (StringUtils.EqualsInvariant(fieldName, Localization.Translate(10528)) || StringUtils.EqualsInvariant(fieldName, Localization.Translate(10550)) || StringUtils.EqualsInvariant(fieldName, Localization.Translate(10568)))
                    {
                        DateTime datetime;
                        if (DateTime.TryParse(bodyCell.Text, out datetime) && datetime <= SqlDateTime.MinValue.Value)
                        {
                            bodyCell.Text = "";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(bodyCell.Text))
                    {
                        notempty = true;
                    }
                }
                
                // A row is added only if at least one cell has visible text, so all-blank results
                // disappear. The header row is added even if every body row is dropped.
                if (notempty)
                {
                    table.Rows.Add(bodyRow);
                }
            }

            table.EndInit();

            return table;
        }

        /// <summary>
        /// Scales each selected field's stored width by actualWidth / sum of stored widths.
        /// Example: widths 100, 200 and 100 with actualWidth 600 give a ratio of 1.5 and columns of
        /// 150, 300 and 150. Fields without a stored width get no entry.
        /// </summary>
        private Dictionary<string, float> CalculateColumnWidths(SearchResult searchResult, float actualWidth)
        {
            IDictionary<string, int> fieldWidths = _reporting.Layout.FieldWidths[searchResult.Type];

            // Sum the known field widths
            float totalFieldWidths = 0;
            foreach (string fieldName in _reporting.Options.FieldNames[searchResult.Type])
            {
                if (fieldWidths.ContainsKey(fieldName))
                    totalFieldWidths += fieldWidths[fieldName];
            }

            // If no selected field has a stored width, the total is 0, but the loop below then
            // skips every field, so the result is empty.
            float ratio = actualWidth / totalFieldWidths;

            float totalWidth = 0;
            var columnWidths = new Dictionary<string, float>();

            foreach (string fieldName in _reporting.Options.FieldNames[searchResult.Type])
            {
                if (!fieldWidths.ContainsKey(fieldName)) continue;
                float columnWidth = fieldWidths[fieldName] * ratio;
                // Clamps the running total so float rounding can never push the columns past the
                // table width; the column that would overflow is trimmed to the remainder.
                if ((columnWidth + totalWidth) > actualWidth)
                    columnWidth = actualWidth - totalWidth;
                columnWidths[fieldName] = columnWidth;
                totalWidth += columnWidth;
            }
            return columnWidths;

        }

        /// <summary>
        /// Renders one value as cell text. The formatter is chosen by the field type the search
        /// index reports for this result type and field name, not by the value's runtime type.
        /// </summary>
        private XRTableCell CreateCell(ResultType type, ResultField field)
        {
            XRTableCell cell = new XRTableCell();
            // Covers both a field missing from the result and a field with a null value; such
            // cells stay empty and do not grow.
            if (field?.Value == null)
            {
                cell.Text = "";
                return cell;
            }
            
            // Lets long formatted values wrap onto several lines and make the row taller.
            cell.CanGrow = true;
            cell.Multiline = true;

            FieldType fieldType = IndexLib.GetFieldType(type, field.Name);
            switch (fieldType)
            {
                // The casts in these cases require the boxed value to be exactly a DateTime, int
                // or long; any other runtime type throws InvalidCastException.
                case FieldType.DateTimeMinute:
                    cell.Text = ((DateTime)field.Value).ToString(Localization.Translate(10588));
                    break;
                case FieldType.DateTimeSecond:
                    cell.Text = ((DateTime)field.Value).ToString(Localization.Translate(10594));
                    break;
                case FieldType.DateTime:
                    cell.Text = ((DateTime)field.Value).ToString(Localization.Translate(2738));
                    break;
                case FieldType.UtcDateTime:
                    cell.Text =
                        UtcDateTimeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.Int32:
                    cell.Text = ((int)field.Value).ToString(Localization.Translate(10600));
                    break;
                case FieldType.Int64:
                    cell.Text = ((long)field.Value).ToString(Localization.Translate(10600));
                    break;
                case FieldType.Double:
                    cell.Text = Convert.ToDouble(field.Value).ToString(Localization.Translate(10608));
                    break;
                case FieldType.Size:
                    cell.Text = SizeFormat.Instance.Format(null, field.Value, null);
                    // Size and duration values are aligned top-right so they line up in the
                    // column.
                    cell.TextAlignment = TextAlignment.TopRight;
                    break;
                case FieldType.Duration:
                    cell.Text = DurationFormat.Instance.Format(null, field.Value, null);
                    cell.TextAlignment = TextAlignment.TopRight;
                    break;
                case FieldType.ProjectPriority:
                    cell.Text =
                        ProjectPriorityFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.ProjectStatus:
                    cell.Text =
                        ProjectStatusFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.ProjectType:
                    cell.Text =
                        ProjectTypeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.OpportunityStage:
                    cell.Text = OpportunityStageFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.OpportunityType:
                    cell.Text = OpportunityTypeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.OpportunityCurrency:
                    cell.Text =
                        OpportunityCurrencyFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.OpportunityAssignee:
                    cell.Text = UserFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.PhoneStage:
                    cell.Text = PhoneStageFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.TaskPriority:
                    cell.Text = TaskPriorityFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.TaskStatus:
                    cell.Text = TaskStatusFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.TaskType:
                    cell.Text = TaskTypeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.TaskAssignedTo:
                    cell.Text = UserFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.ProjectSpecialist:
                    cell.Text = UserFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.NoteType:
                    cell.Text = NoteTypeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.InvoiceStatus:
                    cell.Text =
                        InvoiceStatusFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.WaybillStatus:
                    cell.Text =
                        WaybillStatusFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.WaybillServiceType:
                    cell.Text =
                        WaybillServiceTypeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.WaybillPackageType:
                    cell.Text =
                        WaybillPackageTypeFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.InvoiceCurrency:
                    cell.Text =
                        InvoiceCurrencyFormat.Instance.Format(null, field.Value, null);
                    break;
                case FieldType.Calendar:
                    cell.Text = CalendarCategoryFormat.Instance.Format(null, field.Value, null);
                    break;
                // For these listed types an enum value shows its description and any other value
                // its ToString, as all other unmapped types do.
                default:
                    if (fieldType == FieldType.Boolean
                        || fieldType == FieldType.DateRange
                        || fieldType == FieldType.Decimal
                        || fieldType == FieldType.Email
                        || fieldType == FieldType.Money
                        || fieldType == FieldType.Numeric
                        || fieldType == FieldType.Text
                        || fieldType == FieldType.Status)
                        cell.Text = field.Value is Enum value ? Format.GetDescription(value) : field.Value?.ToString();
                    else
                        cell.Text = field.Value?.ToString();

                    break;
            }
            return cell;
        }

        /// <summary>
        /// Disposes the designer container before the base report cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a top margin holding the centered title, an empty detail band
        /// of zero height, and a bottom margin holding the page number, date and footer. These
        /// three share one position and a width of 700 and differ only in alignment (right, center,
        /// left), so each shows in its own part of the line.
        /// </summary>
        private void InitializeComponent()
        {
            topMargin = new TopMarginBand();
            titleLabel = new XRLabel();
            detail = new DetailBand();
            bottomMargin = new BottomMarginBand();
            dateLabel = new XRLabel();
            footerLabel = new XRLabel();
            pageInfo = new XRPageInfo();
            ((ISupportInitialize)this).BeginInit();
            //
            // topMargin
            //
            topMargin.Controls.AddRange(new XRControl[] { titleLabel });
            topMargin.Dpi = 100f;
            topMargin.HeightF = 110.9584f;
            topMargin.Name = Localization.Translate(10616);
            //
            // titleLabel
            //
            titleLabel.Dpi = 100f;
            titleLabel.Font = new DXFont(Localization.Translate(10640), 26f);
            titleLabel.LocationFloat = new PointFloat(0f, 50f);
            titleLabel.Name = Localization.Translate(10658);
            titleLabel.Padding = new PaddingInfo(2f, 2f, 0f, 0f, 100f);
            titleLabel.SizeF = new SizeF(700f, 50f);
            titleLabel.StylePriority.UseFont = false;
            titleLabel.StylePriority.UseTextAlignment = false;
            titleLabel.Text = Localization.Translate(10690);
            titleLabel.TextAlignment = TextAlignment.MiddleCenter;
            //
            // detail
            //
            detail.Dpi = 100f;
            detail.Expanded = false;
            detail.HeightF = 0f;
            detail.Name = Localization.Translate(10722);
            //
            // bottomMargin
            //
            bottomMargin.Controls.AddRange(new XRControl[] { pageInfo, dateLabel, footerLabel });
            bottomMargin.Dpi = 100f;
            bottomMargin.HeightF = 85.41673f;
            bottomMargin.Name = Localization.Translate(10746);
            //
            // dateLabel
            //
            dateLabel.Dpi = 100f;
            dateLabel.Font = new DXFont(Localization.Translate(10770), 10f);
            dateLabel.LocationFloat = new PointFloat(0f, 37.91673f);
            dateLabel.Name = Localization.Translate(10788);
            dateLabel.Padding = new PaddingInfo(2f, 2f, 0f, 0f, 100f);
            dateLabel.SizeF = new SizeF(700f, 25f);
            dateLabel.StylePriority.UseFont = false;
            dateLabel.StylePriority.UseTextAlignment = false;
            dateLabel.Text = Localization.Translate(10818);
            dateLabel.TextAlignment = TextAlignment.MiddleCenter;
            //
            // footerLabel
            //
            footerLabel.Dpi = 100f;
            footerLabel.Font = new DXFont(Localization.Translate(10770), 10f);
            footerLabel.LocationFloat = new PointFloat(0f, 37.91673f);
            footerLabel.Name = Localization.Translate(10834);
            footerLabel.Padding = new PaddingInfo(2f, 2f, 0f, 0f, 100f);
            footerLabel.SizeF = new SizeF(700f, 25f);
            footerLabel.StylePriority.UseFont = false;
            footerLabel.StylePriority.UseTextAlignment = false;
            footerLabel.Text = Localization.Translate(10868);
            footerLabel.TextAlignment = TextAlignment.MiddleLeft;
            //
            // pageInfo
            //
            pageInfo.Dpi = 100f;
            pageInfo.Font = new DXFont(Localization.Translate(10770), 10f);
            pageInfo.Format = Localization.Translate(10926);
            pageInfo.LocationFloat = new PointFloat(0f, 37.91673f);
            pageInfo.Name = Localization.Translate(10956);
            pageInfo.Padding = new PaddingInfo(2f, 2f, 0f, 0f, 100f);
            pageInfo.SizeF = new SizeF(700f, 25f);
            pageInfo.StylePriority.UseFont = false;
            pageInfo.StylePriority.UseTextAlignment = false;
            pageInfo.TextAlignment = TextAlignment.MiddleRight;
            //
            // CtrlReport
            //
            Bands.AddRange(new Band[] { topMargin, detail, bottomMargin });
            Margins = new DXMargins(75f, 76f, 111f, 85f);
            ShowPreviewMarginLines = false;
            Version = Localization.Translate(10984);
            ((ISupportInitialize)this).EndInit();
        }
    }
}
