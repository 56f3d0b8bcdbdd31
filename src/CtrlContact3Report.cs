using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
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
  /// <summary>
  /// Registers this screen as a reporting module; the first string is the module key and the gadget
  /// description is a separate key.
  /// </summary>
  [Module("Reporting.Modules.Contact3Report", GadgetDescription = "Reporting.Modules.CustomReport")]
  public sealed class CtrlContact3Report : CtrlCustomReportingBase
  {
    private CustomReport m_filteredCustomReport;

    private IClientImpl Server => ServerProvider.Server;

    public CtrlContact3Report()
    {
      this.InitializeComponent2();
      this.FormEvents();
    }

    /// <summary>
    /// Shows the menu items and editors that this report needs. Every multi-select editor uses the
    /// same separator character that FilterReport splits on and the save and remove methods join
    /// with.
    /// </summary>
    private void InitializeComponent2()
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

    private void FormEvents()
    {
      this.Load += new EventHandler(this.CtrlContact3Report_Load);
      this.m_mnuSearch.ItemClick += new ItemClickEventHandler(this.M_MnuSearch_ItemClick);
      this.m_mnuUpdate.ItemClick += new ItemClickEventHandler(this.M_MnuUpdate_ItemClick);
      this.m_mnuRemove.ItemClick += new ItemClickEventHandler(this.M_MnuRemove_ItemClick);
    }

    /// <summary>
    /// Fills the product and code pickers as soon as the control loads, so the user can filter
    /// before any report exists.
    /// </summary>
    private void CtrlContact3Report_Load(object c, EventArgs e) => this.EditionReportDB();

    private async void M_MnuSearch_ItemClick(object c, ItemClickEventArgs e)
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
        int num = (int) PELDEBEXMessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        this.EnableMenuItems();
        this.m_gridView.HideLoadingPanel();
      }
    }

    /// <summary>
    /// Searches first so that m_filteredCustomReport holds exactly the rows the current filter
    /// shows. The save then touches only those contacts, and the second search refreshes the grid
    /// and the result count.
    /// </summary>
    private async void M_MnuUpdate_ItemClick(object c, ItemClickEventArgs e)
    {
      try
      {
        this.DisableMenuItems();
        this.m_gridView.ShowLoadingPanel();
        await this.Search();
        // Runs on a thread-pool thread so that the per-contact server reads and writes do not
        // block the UI thread.
        await Task.Factory.StartNew(new Action(this.SaveAdditionalClassification));
        await this.Search();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        this.m_gridView.HideLoadingPanel();
        this.EnableMenuItems();
      }
    }

    /// <summary>
    /// Same sequence as the update handler, but it strips the chosen classifications instead of
    /// adding them.
    /// </summary>
    private async void M_MnuRemove_ItemClick(object c, ItemClickEventArgs e)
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
        int num = (int) MessageBox.Show(ex.Message, LanguageService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        this.m_gridView.HideLoadingPanel();
        this.EnableMenuItems();
      }
    }

    /// <summary>
    /// Refreshes the picker values before every report, then builds the report off the UI thread.
    /// </summary>
    protected override async Task<CustomReport> CreateReport()
    {
      this.EditionReportDB();
      Task<CustomReport> customReport = Task.Factory.StartNew<CustomReport>(new Func<CustomReport>(this.CreateReportDB));
      return await customReport;
    }

    private async Task Search()
    {
      CustomReport customReport = await this.FilterReport(this.m_customReport);
      this.m_logger.LogInformation("Filling GridControl");
      ((ColumnView) this.m_gridView).Columns.Clear();
      DataTable dataTable = this.CustomReportToDataTable(customReport);
      this.m_gridControl.DataSource = (object) dataTable;
      // Forces the grid to create its columns now, so the date formatting loop below has columns
      // to work on.
      this.m_gridControl.ForceInitialize();
      foreach (GridColumn column in (CollectionBase) ((ColumnView) this.m_gridView).Columns)
      {
        if (column.ColumnType == typeof (DateTime))
        {
          column.DisplayFormat.FormatType = FormatType.DateTime;
          column.DisplayFormat.FormatString = Format.GetDateTimeFormat();
        }
      }
    }

    /// <summary>
    /// Matches any selected value within one picker and requires both pickers to match. For
    /// example, with Product {A} and Code {X, Y}, a row "A;B" / "Y" is kept and "B" / "Y" is
    /// dropped. An empty picker matches every row.
    /// </summary>
    protected override Task<CustomReport> FilterReport(CustomReport customReport)
    {
      this.m_filteredCustomReport = new CustomReport()
      {
        ColumnMetas = customReport.ColumnMetas
      };
      ISet<string> selectedFilter1 = this.GetSelectedFilter(this.m_mnuProduct);
      ISet<string> selectedFilter2 = this.GetSelectedFilter(this.m_mnuCode);
      if (selectedFilter1.Count == 0 && selectedFilter2.Count == 0)
      {
        // With no filter, the original Rows list is shared rather than copied. In both branches
        // the row dictionaries are the same objects as in m_customReport, so edits made by the
        // save and remove methods show up in the next search.
        this.m_filteredCustomReport.Rows = customReport.Rows;
      }
      else
      {
        foreach (IDictionary<string, object> row in (IList<IDictionary<string, object>>) customReport.Rows)
        {
          row.TryGetValue("Product", out object obj1);
          string str1 = obj1 as string ?? string.Empty;
          row.TryGetValue("Code", out object obj2);
          string str2 = obj2 as string ?? string.Empty;
          IEnumerable<string> source1 = str1.Split(new char[1]
          {
            Global.Global.ComboCustomFieldSeparatorChar
          }, StringSplitOptions.RemoveEmptyEntries);
          IEnumerable<string> source2 = str2.Split(new char[1]
          {
            Global.Global.ComboCustomFieldSeparatorChar
          }, StringSplitOptions.RemoveEmptyEntries);
          // Matching is case-sensitive here because the sets use the default comparer, unlike the
          // case-insensitive sets used when saving.
          bool flag1 = selectedFilter1.Count == 0 || source1.Any<string>(p => selectedFilter1.Contains(p));
          bool flag2 = selectedFilter2.Count == 0 || source2.Any<string>(c => selectedFilter2.Contains(c));
          if (flag1 & flag2)
            ((IList<IDictionary<string, object>>) this.m_filteredCustomReport.Rows).Add(row);
        }
      }
      // The caption always reflects the rows that the save and remove actions will act on.
      this.m_mnuTotalResults.Caption = string.Format(Language.Language.LblToolTipForm_Results, (object) ((IList<IDictionary<string, object>>) this.m_filteredCustomReport.Rows).Count);
      return Task.FromResult<CustomReport>(this.m_filteredCustomReport);
    }

    /// <summary>
    /// A null EditValue yields an empty set. Entries are trimmed and empty pieces are dropped, so
    /// "A; ;B" gives {A, B}.
    /// </summary>
    private HashSet<string> GetSelectedFilter(BarEditItem c) => ((c.EditValue)?.ToString() ?? string.Empty).Split(new char[1]
    {
      Global.Global.ComboCustomFieldSeparatorChar
    }, StringSplitOptions.RemoveEmptyEntries).Select<string, string>((Func<string, string>) (e => e.Trim())).ToHashSet<string>();

    /// <summary>
    /// The filter editors and the add/remove editors are bound to the same value lists, so users
    /// can only pick values that exist in the contact metadata.
    /// </summary>
    private void EditionReportDB()
    {
      foreach (EntityMeta entityMeta in this.Server.ContactMetaDB.LoadAll())
      {
        if (entityMeta.Name.EqualsInvariant("Product"))
        {
          this.m_repProduct.DataSource = (object) entityMeta.DataValues;
          this.m_repNewProduct.DataSource = (object) entityMeta.DataValues;
        }
        else if (entityMeta.Name.EqualsInvariant("Code"))
        {
          this.m_repCode.DataSource = (object) entityMeta.DataValues;
          this.m_repNewCode.DataSource = (object) entityMeta.DataValues;
        }
      }
    }

    /// <summary>
    /// Adds the chosen values to each listed contact. Rows without a ContactGuid are skipped.
    /// </summary>
    private void SaveAdditionalClassification()
    {
      ISet<string> selectedFilter1 = this.GetSelectedFilter(this.m_mnuNewProduct);
      ISet<string> selectedFilter2 = this.GetSelectedFilter(this.m_mnuNewCode);
      foreach (IDictionary<string, object> row in (IList<IDictionary<string, object>>) this.m_filteredCustomReport.Rows)
      {
        row.TryGetValue("ContactGuid", out object obj);
        if (obj != null)
        {
          Guid guid = (Guid) obj;
          ContactLong contact = this.Server.ContactDB.Read(guid);
          // The union ignores case and keeps the casing already stored. For example, {A, b} plus
          // {a, C} gives {A, b, C}. A value that is not an IList<string> counts as empty.
          HashSet<string> collection1 = new HashSet<string>((IEnumerable<string>) (((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Product"] as IList<string> ?? new List<string>()), (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
          HashSet<string> collection2 = new HashSet<string>((IEnumerable<string>) (((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Code"] as IList<string> ?? new List<string>()), (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
          ((ISet<string>) collection1).AddRange<string>((IEnumerable<string>) selectedFilter1);
          ((ISet<string>) collection2).AddRange<string>((IEnumerable<string>) selectedFilter2);
          // Sorted so the stored list and the displayed string are in a stable order.
          IList<string> list1 = collection1.OrderBy<string, string>((Func<string, string>) (p => p)).ToList<string>();
          IList<string> list2 = collection2.OrderBy<string, string>((Func<string, string>) (p => p)).ToList<string>();
          ((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Product"] = (object) list1;
          ((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Code"] = (object) list2;
          // Each contact is written even when nothing was selected, because an empty selection
          // still rewrites the sorted list.
          this.Server.ContactDB.Update(contact);
          // Updates the cached row so the following search filters on the new values without
          // reloading the report.
          row["Product"] = (object) string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", (IEnumerable<string>) list1);
          row["Code"] = (object) string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", (IEnumerable<string>) list2);
        }
      }
    }

    /// <summary>
    /// Mirror of the save method. It removes the chosen values case-insensitively, so selecting "a"
    /// also removes a stored "A".
    /// </summary>
    private void RemoveAdditionalClassification()
    {
      ISet<string> selectedFilter1 = this.GetSelectedFilter(this.m_mnuNewProduct);
      ISet<string> selectedFilter2 = this.GetSelectedFilter(this.m_mnuNewCode);
      foreach (IDictionary<string, object> row in (IList<IDictionary<string, object>>) this.m_filteredCustomReport.Rows)
      {
        row.TryGetValue("ContactGuid", out object obj);
        if (obj != null)
        {
          Guid guid = (Guid) obj;
          ContactLong contact = this.Server.ContactDB.Read(guid);
          HashSet<string> strings1 = new HashSet<string>((IEnumerable<string>) (((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Product"] as IList<string> ?? new List<string>()), (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
          HashSet<string> strings2 = new HashSet<string>((IEnumerable<string>) (((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Code"] as IList<string> ?? new List<string>()), (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
          foreach (string str in (IEnumerable<string>) selectedFilter1)
            strings1.Remove(str);
          foreach (string str in (IEnumerable<string>) selectedFilter2)
            strings2.Remove(str);
          IList<string> list1 = strings1.OrderBy<string, string>((Func<string, string>) (p => p)).ToList<string>();
          IList<string> list2 = strings2.OrderBy<string, string>((Func<string, string>) (p => p)).ToList<string>();
          ((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Product"] = (object) list1;
          ((IDictionary<string, object>) ((ObjectExtension) contact.Extension).Extensions)["Code"] = (object) list2;
          this.Server.ContactDB.Update(contact);
          row["Product"] = (object) string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", (IEnumerable<string>) list1);
          row["Code"] = (object) string.Join($"{Global.Global.ComboCustomFieldSeparatorChar}", (IEnumerable<string>) list2);
        }
      }
    }

    /// <summary>
    /// Uses no progress reporting and a token that never cancels, so a report that has started
    /// always runs to completion.
    /// </summary>
    private CustomReport CreateReportDB()
    {
      return this.Server.ContactReportDB.CreateReport((IProgress<AsyncRequestProgress>) null, new CancellationToken());
    }
  }
}
