/*
 * Lists contacts from a report built on the server, narrows the rows by Product and Code values
 * chosen in the toolbar, and adds or removes Product and Code values on every listed contact.
 * Search filters the base report into the shared filtered report and rebinds the grid to it. The
 * update and remove handlers run Search first, so the filtered rows match the current filter. They
 * then change the contacts one by one through the server on a background task and search again to
 * show the result. Classification choices for the filter and edit combos come from contact
 * metadata, loaded on Load and again when the report is created.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main
{
  [Module("Reporting.Modules.Contact3Report", GadgetDescription = "Reporting.Modules.CustomReport")]
  public sealed class CtrlContact3Report : CtrlCustomReportingBase
  {
    /// <summary>
    /// Holds the rows from the last FilterReport call; the save and remove methods walk exactly
    /// these rows, so they depend on an earlier Search.
    /// </summary>
    private CustomReport m_filteredCustomReport;

    private IClientImpl Server => ServerProvider.Server;

    public CtrlContact3Report()
    {
      this.InitializeComponent();
      this.AttachEventHandlers();
    }

    /// <summary>
    /// Gives every combo editor the same separator character that FilterReport and the save and
    /// remove methods use to split and join multi-value cells.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.m_mnuProduct.Visibility = BarItemVisibility.Always;
      this.m_mnuCode.Visibility = BarItemVisibility.Always;
      this.m_mnuSearch.Visibility = BarItemVisibility.Always;
      this.m_mnuTotalResults.Visibility = BarItemVisibility.Always;
      this.m_repProduct.SeparatorChar = Global.Global.ComboCustomFieldSeparatorChar;
      this.m_repCode.SeparatorChar = Global.Global.ComboCustomFieldSeparatorChar;
      this.m_mnuNewProduct.Visibility = BarItemVisibility.Always;
      this.m_mnuNewCode.Visibility = BarItemVisibility.Always;
      this.m_mnuUpdate.Visibility = BarItemVisibility.Always;
      this.m_mnuRemove.Visibility = BarItemVisibility.Always;
      this.m_repNewProduct.SeparatorChar = Global.Global.ComboCustomFieldSeparatorChar;
      this.m_repNewCode.SeparatorChar = Global.Global.ComboCustomFieldSeparatorChar;
      this.ChangeUILanguage();
      this.ResumeLayout();
    }

    private void AttachEventHandlers()
    {
      this.Load += new EventHandler(this.CtrlContact3Report_Load);
      this.m_mnuSearch.ItemClick += new ItemClickEventHandler(this.m_mnuSearch_ItemClick);
      this.m_mnuUpdate.ItemClick += new ItemClickEventHandler(this.m_mnuUpdate_ItemClick);
      this.m_mnuRemove.ItemClick += new ItemClickEventHandler(this.m_mnuRemove_ItemClick);
    }

    private void CtrlContact3Report_Load(object sender, EventArgs e) => this.LoadClassificationValues();

    /// <summary>
    /// Menu items are disabled while the search runs and re-enabled in finally, so a failed search
    /// still leaves the toolbar usable; errors are shown to the user, not rethrown.
    /// </summary>
    private async void m_mnuSearch_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        this.m_logger.LogInformation("Starting search{at}");
        this.DisableMenuItems();
        this.m_gridView.ShowLoadingPanel();
        await this.Search();
        this.m_logger.LogInformation("Search");
      }
      catch (Exception ex)
      {
        this.m_logger.LogError(ex, "An error occurred while search{at}");
        PELDEBEXMessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        this.EnableMenuItems();
        this.m_gridView.HideLoadingPanel();
      }
    }

    /// <summary>
    /// Searching first refreshes the filtered rows from the current filter. The filtered rows are
    /// the same dictionary objects as the base report's rows, so the values the save writes into
    /// them show up in the second Search without reloading the report.
    /// </summary>
    private async void m_mnuUpdate_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        this.DisableMenuItems();
        this.m_gridView.ShowLoadingPanel();
        await this.Search();
        await Task.Factory.StartNew(new Action(this.SaveAdditionalClassification));
        await this.Search();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        this.m_gridView.HideLoadingPanel();
        this.EnableMenuItems();
      }
    }

    /// <summary>
    /// Follows the same search, change and search sequence as the update handler, with removal as
    /// the change.
    /// </summary>
    private async void m_mnuRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      try
      {
        this.DisableMenuItems();
        this.m_gridView.ShowLoadingPanel();
        await this.Search();
        await Task.Factory.StartNew(new Action(this.RemoveAdditionalClassification));
        await this.Search();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        this.m_gridView.HideLoadingPanel();
        this.EnableMenuItems();
      }
    }

    /// <summary>
    /// Refreshes the classification lists, then builds the full report on a background task; Search
    /// filters this base report.
    /// </summary>
    protected override async Task<CustomReport> CreateReport()
    {
      this.LoadClassificationValues();
      return await Task.Factory.StartNew(this.CreateReportDB);
    }

    private async Task Search()
    {
      CustomReport customReport = await this.FilterReport(this.m_customReport);
      this.m_logger.LogInformation("Filling GridControl");
      this.m_gridView.Columns.Clear();
      DataTable dataTable = this.CustomReportToDataTable(customReport);
      this.m_gridControl.DataSource = dataTable;
      this.m_gridControl.ForceInitialize();
      foreach (GridColumn column in this.m_gridView.Columns)
      {
        if (column.ColumnType == typeof (DateTime))
        {
          column.DisplayFormat.FormatType = FormatType.DateTime;
          column.DisplayFormat.FormatString = Format.GetDateTimeFormat();
        }
      }
    }

    /// <summary>
    /// Example: Product filter A and no Code filter. A row whose Product cell holds A and B joined
    /// by the separator splits into A and B, so it matches, and the Code check passes because no
    /// codes are selected. Matching uses the sets' default comparer, so it is case-sensitive.
    /// </summary>
    protected override Task<CustomReport> FilterReport(CustomReport customReport)
    {
      this.m_filteredCustomReport = new CustomReport()
      {
        ColumnMetas = customReport.ColumnMetas
      };
      ISet<string> selectedProducts = this.GetSelectedFilter(this.m_mnuProduct);
      ISet<string> selectedCodes = this.GetSelectedFilter(this.m_mnuCode);
      // With no filter, the filtered report shares the base report's row collection, so the save
      // and remove methods then touch every row.
      if (selectedProducts.Count == 0 && selectedCodes.Count == 0)
      {
        this.m_filteredCustomReport.Rows = customReport.Rows;
      }
      else
      {
        foreach (IDictionary<string, object> row in customReport.Rows)
        {
          // Missing or non-string cells become empty and split into no parts, so such a row fails
          // any non-empty filter on that field.
          row.TryGetValue("Product", out object productValue);
          string productText = productValue as string ?? string.Empty;
          row.TryGetValue("Code", out object codeValue);
          string codeText = codeValue as string ?? string.Empty;
          IEnumerable<string> rowProducts = productText.Split(new[]
          {
            Global.Global.ComboCustomFieldSeparatorChar
          }, StringSplitOptions.RemoveEmptyEntries);
          IEnumerable<string> rowCodes = codeText.Split(new[]
          {
            Global.Global.ComboCustomFieldSeparatorChar
          }, StringSplitOptions.RemoveEmptyEntries);
          bool productMatches = selectedProducts.Count == 0 || rowProducts.Any(p => selectedProducts.Contains(p));
          bool codeMatches = selectedCodes.Count == 0 || rowCodes.Any(c => selectedCodes.Contains(c));
          if (productMatches && codeMatches)
            this.m_filteredCustomReport.Rows.Add(row);
        }
      }
      this.m_mnuTotalResults.Caption = string.Format(Language.Language.LblToolTipForm_Results, this.m_filteredCustomReport.Rows.Count);
      return Task.FromResult(this.m_filteredCustomReport);
    }

    /// <summary>
    /// Splits the bar item's edit value on the separator, trims each part and drops empty ones. A
    /// null value yields an empty set, which FilterReport treats as no filter and the save and
    /// remove methods as nothing to change.
    /// </summary>
    private HashSet<string> GetSelectedFilter(BarEditItem item) => (item.EditValue?.ToString() ?? string.Empty).Split(new[]
    {
      Global.Global.ComboCustomFieldSeparatorChar
    }, StringSplitOptions.RemoveEmptyEntries).Select(value => value.Trim()).ToHashSet();

    /// <summary>
    /// Binds the values of the metadata entries named Product and Code to both the filter combo and
    /// the edit combo. If either entry is absent, its combos keep their previous data source.
    /// </summary>
    private void LoadClassificationValues()
    {
      foreach (EntityMeta entityMeta in this.Server.ContactMetaDB.LoadAll())
      {
        if (entityMeta.Name.EqualsInvariant("Product"))
        {
          this.m_repProduct.DataSource = entityMeta.DataValues;
          this.m_repNewProduct.DataSource = entityMeta.DataValues;
        }
        else if (entityMeta.Name.EqualsInvariant("Code"))
        {
          this.m_repCode.DataSource = entityMeta.DataValues;
          this.m_repNewCode.DataSource = entityMeta.DataValues;
        }
      }
    }

    /// <summary>
    /// For each filtered row with a ContactGuid, reads the contact fresh and merges the chosen
    /// values into its Product and Code lists. It stores the lists sorted, saves the contact and
    /// writes the joined lists back into the row. Example: a stored list of b and A with a chosen
    /// gives the set {b, A}, since the comparison ignores case and the first spelling stays, then
    /// the sorted list A, b.
    /// </summary>
    private void SaveAdditionalClassification()
    {
      ISet<string> selectedProducts = this.GetSelectedFilter(this.m_mnuNewProduct);
      ISet<string> selectedCodes = this.GetSelectedFilter(this.m_mnuNewCode);
      foreach (IDictionary<string, object> row in this.m_filteredCustomReport.Rows)
      {
        row.TryGetValue("ContactGuid", out object contactGuid);
        if (contactGuid != null)
        {
          Guid guid = (Guid) contactGuid;
          ContactLong contact = this.Server.ContactDB.Read(guid);
          // A value that is not a string list, null included, starts as an empty set.
          HashSet<string> products = new HashSet<string>(contact.Extension.Extensions["Product"] as IList<string> ?? new List<string>(), StringComparer.OrdinalIgnoreCase);
          HashSet<string> codes = new HashSet<string>(contact.Extension.Extensions["Code"] as IList<string> ?? new List<string>(), StringComparer.OrdinalIgnoreCase);
          products.AddRange(selectedProducts);
          codes.AddRange(selectedCodes);
          IList<string> sortedProducts = products.OrderBy(p => p).ToList();
          IList<string> sortedCodes = codes.OrderBy(p => p).ToList();
          contact.Extension.Extensions["Product"] = sortedProducts;
          contact.Extension.Extensions["Code"] = sortedCodes;
          this.Server.ContactDB.Update(contact);
          row["Product"] = string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", sortedProducts);
          row["Code"] = string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", sortedCodes);
        }
      }
    }

    /// <summary>
    /// Follows the same per-row flow as the save but removes the chosen values. Removal ignores
    /// case, so choosing a removes a stored A.
    /// </summary>
    private void RemoveAdditionalClassification()
    {
      ISet<string> selectedProducts = this.GetSelectedFilter(this.m_mnuNewProduct);
      ISet<string> selectedCodes = this.GetSelectedFilter(this.m_mnuNewCode);
      foreach (IDictionary<string, object> row in this.m_filteredCustomReport.Rows)
      {
        row.TryGetValue("ContactGuid", out object contactGuid);
        if (contactGuid != null)
        {
          Guid guid = (Guid) contactGuid;
          ContactLong contact = this.Server.ContactDB.Read(guid);
          HashSet<string> products = new HashSet<string>(contact.Extension.Extensions["Product"] as IList<string> ?? new List<string>(), StringComparer.OrdinalIgnoreCase);
          HashSet<string> codes = new HashSet<string>(contact.Extension.Extensions["Code"] as IList<string> ?? new List<string>(), StringComparer.OrdinalIgnoreCase);
          foreach (string product in selectedProducts)
            products.Remove(product);
          foreach (string code in selectedCodes)
            codes.Remove(code);
          IList<string> sortedProducts = products.OrderBy(p => p).ToList();
          IList<string> sortedCodes = codes.OrderBy(p => p).ToList();
          contact.Extension.Extensions["Product"] = sortedProducts;
          contact.Extension.Extensions["Code"] = sortedCodes;
          this.Server.ContactDB.Update(contact);
          row["Product"] = string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", sortedProducts);
          row["Code"] = string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", sortedCodes);
        }
      }
    }

    /// <summary>
    /// Requests the full contact report from the server with a null first argument and a token that
    /// never cancels.
    /// </summary>
    private CustomReport CreateReportDB()
    {
      return this.Server.ContactReportDB.CreateReport(null, new CancellationToken());
    }
  }
}
