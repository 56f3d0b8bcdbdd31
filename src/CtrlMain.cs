/*
 * Lists saved report definitions in a grid on the left and shows the selected one, run as a
 * search, in a print preview on the right. The constructor builds the designer controls, sets
 * toolbar state from permissions, wires handlers and applies the current language. On Load,
 * FillGrid reads every report from the server into m_reportsDataTable, whose Object column carries
 * the report itself. The create, edit, delete and run handlers all read the focused row's Object
 * and update that row only after the server call succeeds. Run builds a SearchRequest from the
 * report, binds the results to m_ctrlReport, whose printing system the viewer displays, and then
 * stores LastRunOn; Create and Edit both finish by running the report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Library.FormLibrary;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Reporting.Main.Properties;
using PELDEBEX.ServerCluster.Reporting;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main;

[Module("Reporting.Modules.ReportingMain")]
public sealed class CtrlMain : BaseUserControl
{
    /// <summary>
    /// Shared by every catch block in this control, which logs the exception before showing its
    /// message to the user.
    /// </summary>
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// These two keys sort bar items into the report-command category and the preview category.
    /// Each one must match an entry added to printBarManager.Categories in InitializeComponent.
    /// </summary>
    private static readonly Guid ReportCategoryGuid = new Guid("00000000-0000-0000-0000-000000000001");
    private static readonly Guid PreviewCategoryGuid = new Guid("00000000-0000-0000-0000-000000000002");

    /// <summary>
    /// Set once in the constructor. Every read, save, update and delete goes through its
    /// ReportingDB.
    /// </summary>
    private readonly IClientImpl m_server;
    /// <summary>
    /// Created in InitializeComponentProps. PrintViewer is pointed at this object's PrintingSystem,
    /// so binding new results here changes what the preview shows.
    /// </summary>
    private CtrlReport m_ctrlReport;
    /// <summary>
    /// Replaced by a new instance in InitializeComponentProps before it becomes the grid's data
    /// source. Its columns are added only in FillGrid.
    /// </summary>
    private DataTable m_reportsDataTable = new DataTable();

    private System.ComponentModel.IContainer components;
    private BarCheckItem BW_IncognitoMode_Item;
    private GridControl gridControl;
    private GridView m_gridView;
    private SplitContainerControl m_splitContainer;
    private DevExpress.XtraPrinting.Control.PrintControl PrintViewer;
    private PrintBarManager printBarManager;
    private PreviewBar previewBarMain;
    private PrintPreviewBarItem ppbDocumentMap;
    private PrintPreviewBarItem ppbParameters;
    private PrintPreviewBarItem ppbFind;
    private PrintPreviewBarItem ppbCustomize;
    private PrintPreviewBarItem ppbOpen;
    private PrintPreviewBarItem ppbSave;
    private PrintPreviewBarItem ppbPrint;
    private PrintPreviewBarItem ppbPrintDirect;
    private PrintPreviewBarItem ppbPageSetup;
    private PrintPreviewBarItem ppbEditPageHF;
    private PrintPreviewBarItem ppbScale;
    private PrintPreviewBarItem ppbHandTool;
    private PrintPreviewBarItem ppbMagnifier;
    private PrintPreviewBarItem ppbZoomOut;
    private ZoomBarEditItem zoomBarEditItem;
    private PrintPreviewRepositoryItemComboBox repositoryItemZoomComboBox;
    private PrintPreviewBarItem ppbZoomIn;
    private PrintPreviewBarItem ppbFirstPage;
    private PrintPreviewBarItem ppbPrevPage;
    private PrintPreviewBarItem ppbNextPage;
    private PrintPreviewBarItem ppbLastPage;
    private PrintPreviewBarItem ppbMultiplePages;
    private PrintPreviewBarItem ppbFillBackground;
    private PrintPreviewBarItem ppbWatermark;
    private PrintPreviewBarItem ppbExportFile;
    private PrintPreviewBarItem ppbSendFile;
    private PrintPreviewBarItem ppbClosePreview;
    private PreviewBar previewBarStatus;
    private PrintPreviewStaticItem staticPageOfPages;
    private BarStaticItem barStaticItem;
    private ProgressBarEditItem progressBarEditItem;
    private RepositoryItemProgressBar repositoryItemProgressBar;
    private PrintPreviewBarItem ppbStopPageBuilding;
    private BarButtonItem barButtonItem;
    private PrintPreviewStaticItem staticZoomFactor;
    private ZoomTrackBarEditItem zoomTrackBarEditItem;
    private RepositoryItemZoomTrackBar repositoryItemZoomTrackBar;
    private PrintPreviewSubItem subItemFile;
    private PrintPreviewSubItem subItemView;
    private PrintPreviewSubItem subItemPageLayout;
    private PrintPreviewBarItem ppbPageLayoutFacing;
    private PrintPreviewBarItem ppbPageLayoutContinuous;
    private BarToolbarsListItem barToolbarsListItem;
    private PrintPreviewSubItem subItemBackground;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private PrintPreviewBarCheckItem checkExportPdf;
    private PrintPreviewBarCheckItem checkExportHtm;
    private PrintPreviewBarCheckItem checkExportMht;
    private PrintPreviewBarCheckItem checkExportRtf;
    private PrintPreviewBarCheckItem checkExportXls;
    private PrintPreviewBarCheckItem checkExportXlsx;
    private PrintPreviewBarCheckItem checkExportCsv;
    private PrintPreviewBarCheckItem checkExportTxt;
    private PrintPreviewBarCheckItem checkExportGraphic;
    private PrintPreviewBarCheckItem checkSendPdf;
    private PrintPreviewBarCheckItem checkSendMht;
    private PrintPreviewBarCheckItem checkSendRtf;
    private PrintPreviewBarCheckItem checkSendXls;
    private PrintPreviewBarCheckItem checkSendXlsx;
    private PrintPreviewBarCheckItem checkSendCsv;
    private PrintPreviewBarCheckItem checkSendTxt;
    private PrintPreviewBarCheckItem checkSendGraphic;
    private BarButtonItem BW_Create_Item;
    private BarButtonItem BW_Edit_Item;
    private BarButtonItem BW_Delete_Item;
    private BarButtonItem BW_Run_Item;
    private BarEditItem BW_ReportedForUser_Item;
    private RepositoryItemComboBox repositoryItemUserComboBox;

    /// <summary>
    /// InitializeComponent has to run first, because every later step touches the controls it
    /// creates. UpdateLanguage runs last to set the incognito caption for the current language.
    /// </summary>
    public CtrlMain()
    {
        m_server = ServerProvider.Server;
        InitializeComponent();
        InitializeComponentProps();
        AttachEventHandlers();
        RegisterHandlers();
        UpdateLanguage();
    }

    private void InitializeComponentProps()
    {
        SuspendLayout();

        //prevent resetting of the order of the grid, if any (e.g. sorting)
        m_gridView.OptionsLayout.StoreDataSettings = false;

        // Edit, Delete and Run stay hidden until a row gets focus; m_gridView_FocusedRowChanged
        // shows them.
        BW_Edit_Item.Visibility = BarItemVisibility.Never;
        BW_Delete_Item.Visibility = BarItemVisibility.Never;
        BW_Run_Item.Visibility = BarItemVisibility.Never;
        // The Run button is labelled Run for users with run-as permission and PlayReport for
        // everyone else.
        if (PermissionDB.AllowRunAs())
        {
            BW_Run_Item.Caption = Strings.Run;
        }
        else
        {
            BW_Run_Item.Caption = Strings.PlayReport;
        }

        // The user picker is shown only to users who may run a report on behalf of another user.
        BW_ReportedForUser_Item.Visibility = PermissionDB.AllowRunAs() ? BarItemVisibility.Always : BarItemVisibility.Never;

        //Populate combobox with all users
        var comboBoxItemCollection = ((RepositoryItemComboBox)BW_ReportedForUser_Item.Edit).Items;
        // Adds every user to the picker and preselects the one whose Id equals LoginUserId, so a
        // run defaults to the logged-in user. If no user matches, EditValue is left unset.
        foreach (UserItem user in UserDB.ReadAll())
        {
            comboBoxItemCollection.Add(user);
            if (user.Id == Global.Global.LoginUserId)
            {
                BW_ReportedForUser_Item.EditValue = user;
            }
        }

        // The grid is bound to an empty table with no columns here. The schema and rows arrive
        // when FillGrid runs on Load.
        m_reportsDataTable = new DataTable();
        gridControl.DataSource = m_reportsDataTable;

        // new report to be printed
        m_ctrlReport = new CtrlReport();
        // The viewer and m_ctrlReport now share one printing system. The CSV export command is
        // hidden in the viewer even though the designer creates an item for it.
        PrintViewer.PrintingSystem = m_ctrlReport.PrintingSystem;
        PrintViewer.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.ExportCsv, CommandVisibility.None);

        ResumeLayout();
    }

    private void AttachEventHandlers()
    {
        Load += CtrlMain_Load;
        BW_Create_Item.ItemClick += BW_Create_Item_ItemClick;
        BW_Edit_Item.ItemClick += BW_Edit_Item_ItemClick;
        BW_Delete_Item.ItemClick += BW_Delete_Item_ItemClick;
        BW_Run_Item.ItemClick += BW_Run_Item_ItemClick;
        m_gridView.FocusedRowChanged += m_gridView_FocusedRowChanged;
        m_gridView.DoubleClick += m_gridView_DoubleClick;
        LanguageService.LanguageChanged += OnLanguageChanged;
    }

    /// <summary>
    /// The wizard supplies a new report object, and the dialog fills it in. Nothing is saved unless
    /// the dialog returns OK. The object the server returns from Save replaces the local one, and
    /// its Id and CreatedOn are what go into the row.
    /// </summary>
    private void BW_Create_Item_ItemClick(object sender, ItemClickEventArgs e)
    {
        using (var wizard = new frmWizard())
        {
            var newReport = wizard.NewReport();
            if (wizard.ShowDialog(Global.Global.FrmMain) != DialogResult.OK)
            {
                return;
            }

            //Save report to database
            try
            {
                newReport = m_server.ReportingDB.Save(newReport);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, Strings.ErrorSave);
                PELDEBEXMessageBox.Show(ex.Message);
                return;
            }

            // The row gets the same five columns that FillGrid fills, so new rows and loaded rows
            // look alike.
            var row = m_reportsDataTable.NewRow();
            row[Column.Id] = newReport.Id;
            row[Column.Image] = ControlIconList.ImageList.Images[ControlIconList.Report];
            row[Column.Name] = newReport.Name;
            row[Column.CreatedOn] = newReport.CreatedOn;
            row[Column.Object] = newReport;

            m_reportsDataTable.Rows.Add(row);

            // Lets the grid take in the added row before its visible rows are scanned below.
            Application.DoEvents();

            //Select item
            for (var rowIndex = 0; rowIndex < m_gridView.RowCount; rowIndex++)
            {
                // The grid sorts by name, so the new row's visible position is unknown and is
                // found by matching Id. Focusing that row lets Run, which always reads the focused
                // row, run the new report. If no visible row matches, nothing runs.
                var handle = m_gridView.GetVisibleRowHandle(rowIndex);
                if ((Guid)m_gridView.GetDataRow(handle)[Column.Id] == newReport.Id)
                {
                    m_gridView.FocusedRowHandle = handle;
                    BW_Run_Item_ItemClick(null, null);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The wizard works on the very object stored in the focused row.
    /// </summary>
    private void BW_Edit_Item_ItemClick(object sender, ItemClickEventArgs e)
    {
        using (var wizard = new frmWizard())
        {
            var row = m_gridView.GetDataRow(m_gridView.FocusedRowHandle);
            var selected = (PELDEBEX.ServerCluster.Reporting.Reporting)row[Column.Object];

            wizard.EditReport(selected);

            // On cancel, the row's object is replaced with a fresh copy read from the server, in
            // place of the instance the wizard worked on. If that read fails, the error is logged
            // and shown, and the row keeps the wizard's instance.
            if (wizard.ShowDialog(Global.Global.FrmMain) != DialogResult.OK)
            {
                try
                {
                    row[Column.Object] = m_server.ReportingDB.Read(selected.Id);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, Strings.ErrorRead);
                    PELDEBEXMessageBox.Show(ex.Message);
                }

                return;
            }

            //Save changes to database
            try
            {
                // The object returned by Update becomes the row's object, and its Name and
                // CreatedOn refresh the visible cells. The Id cell is left as it was.
                selected = m_server.ReportingDB.Update(selected);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, Strings.ErrorUpdate);
                PELDEBEXMessageBox.Show(ex.Message);
                return;
            }

            row[Column.Object] = selected;
            row[Column.Name] = selected.Name;
            row[Column.CreatedOn] = selected.CreatedOn;

            Application.DoEvents();

            // Runs the report again for the row that still has focus, so the preview reflects the
            // edited definition.
            BW_Run_Item_ItemClick(null, null);
        }
    }

    /// <summary>
    /// The row is removed only after the server delete succeeds. If the delete fails, the grid
    /// still shows the report, which keeps the grid and the database in step.
    /// </summary>
    private void BW_Delete_Item_ItemClick(object sender, ItemClickEventArgs e)
    {
        var row = m_gridView.GetDataRow(m_gridView.FocusedRowHandle);
        var selected = (PELDEBEX.ServerCluster.Reporting.Reporting)row[Column.Object];

        //Delete from database
        try
        {
            m_server.ReportingDB.Delete(selected.Id);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, Strings.ErrorDelete);
            PELDEBEXMessageBox.Show(ex.Message);
            return;
        }

        //Remove from grid
        m_reportsDataTable.Rows.Remove(row);
    }

    /// <summary>
    /// Create and Edit also call this with null arguments. It uses neither argument and always acts
    /// on the focused row.
    /// </summary>
    private void BW_Run_Item_ItemClick(object sender, ItemClickEventArgs e)
    {
        var row = m_gridView.GetDataRow(m_gridView.FocusedRowHandle);
        var report = (PELDEBEX.ServerCluster.Reporting.Reporting)row[Column.Object];
        var searchRequest = new SearchRequest
        {
            AdvancedSearch = new AdvancedSearch
            {
                Conditions = report.Conditions
            },
            SearchOptions = report.Options
        };

        // Without run-as permission, the search always uses the login user, whatever the picker
        // shows.
        if (PermissionDB.AllowRunAs())
        {
            //On run, the items searched are those of the user selected in the user list, or of the
            //LoginUserId when no user is selected
            if (BW_ReportedForUser_Item.EditValue is UserShort userShort)
            {
                searchRequest.SearchOptions.UserId = userShort.Id;
            }
            else
            {
                searchRequest.SearchOptions.UserId = Global.Global.LoginUserId;
            }
        }
        else
        {
            searchRequest.SearchOptions.UserId = Global.Global.LoginUserId;
        }

        var searchWorker = new SearchWorker();
        SearchResponse searchResponse;

        try
        {
            // The main form is passed as the owner window. On failure the method returns before
            // the preview or LastRunOn is touched.
            searchResponse = searchWorker.Run(searchRequest, true, true, Global.Global.FrmMain);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, Strings.ErrorSearch);
            PELDEBEXMessageBox.Show(this, ex.Message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            // this error should be handled gracefully: if the user searched for something but the search crashed in the DB
            // we should be able to work with the results = deal with the exception here only.
            return;
        }

        //Bind report to report-ctrl and show it in the print-preview
        m_ctrlReport.BindSearchResults(report, searchResponse.SearchResults, BW_IncognitoMode_Item.Checked);
        // The incognito check state, which the designer checks by default, goes to
        // BindSearchResults with the results. The Preview command then shows the bound document in
        // the viewer.
        PrintViewer.ExecCommand(PrintingSystemCommand.Preview);

        try
        {
            //Update LastRunOn in Database
            report.LastRunOn = DateTime.UtcNow;
            // LastRunOn is stamped in UTC and saved only after the preview has been shown. If the
            // save fails, the error is only logged and shown, and the preview stays as it is.
            report = m_server.ReportingDB.Update(report);
            //and the grid row.
            row[Column.Object] = report;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, Strings.ErrorUpdate);
            PELDEBEXMessageBox.Show(ex.Message);
        }
    }

    private void m_gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        // The null-conditional leaves selected null when no data row has focus. In the Edit test
        // below, && skips IsAuthorized whenever the handle is invalid.
        var selected = (PELDEBEX.ServerCluster.Reporting.Reporting)m_gridView.GetDataRow(m_gridView.FocusedRowHandle)?[Column.Object];
        // FocusedRowHandle is GridControl.InvalidRowHandle when no row has focus. Run and Delete
        // follow that test alone. Edit is set here and then overwritten on the next statement.
        BW_Run_Item.Visibility = BW_Delete_Item.Visibility = BW_Edit_Item.Visibility = m_gridView.FocusedRowHandle != GridControl.InvalidRowHandle
            ? BarItemVisibility.Always
            : BarItemVisibility.Never;
        BW_Edit_Item.Visibility = m_gridView.FocusedRowHandle != GridControl.InvalidRowHandle &&
                                  PermissionDB.IsAuthorized(selected, AccessRight.Write)
            ? BarItemVisibility.Always
            : BarItemVisibility.Never;
    }

    /// <summary>
    /// The mouse position is converted to grid coordinates and hit-tested. Double-clicks outside a
    /// row, or on a row handle with no DataRow, are ignored.
    /// </summary>
    private void m_gridView_DoubleClick(object sender, EventArgs e)
    {
        var gridView = (GridView)sender;
        var clientPoint = gridView.GridControl.PointToClient(Control.MousePosition);
        var rowInfo = gridView.CalcHitInfo(clientPoint);

        if (!rowInfo.InRow)
        {
            return;
        }

        var row = gridView.GetDataRow(rowInfo.RowHandle);

        if (row == null)
        {
            return;
        }

        // The edit handler reads FocusedRowHandle rather than this row, so it edits the focused
        // row; the two are the same when the click also focused that row.
        GridDoubleClick(row);
    }

    private void GridDoubleClick(DataRow row)
    {
        // Like the Edit button, a double-click edits only a report the user may write.
        if (PermissionDB.IsAuthorized((PELDEBEX.ServerCluster.Reporting.Reporting)row[Column.Object], AccessRight.Write))
        {
            BW_Edit_Item_ItemClick(null, null);
        }
    }

    /// <summary>
    /// The grid is filled on Load, not in the constructor, so the server read happens only when the
    /// control is loaded.
    /// </summary>
    private void CtrlMain_Load(object sender, EventArgs e)
    {
        FillGrid();
    }

    /// <summary>
    /// If ReadAll throws, the method returns before adding any columns, so the table stays without
    /// a schema and the grid stays empty.
    /// </summary>
    private void FillGrid()
    {
        IList<PELDEBEX.ServerCluster.Reporting.Reporting> reports;

        try
        {
            reports = m_server.ReportingDB.ReadAll();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, Strings.ErrorLoad);
            PELDEBEXMessageBox.Show(ex.Message, LanguageService.ProductName);
            return;
        }

        // The Object column holds the full report. Every handler casts it back to Reporting, so
        // its type must stay in step with those casts.
        m_reportsDataTable.Columns.Add(Column.Id, typeof(Guid));
        m_reportsDataTable.Columns.Add(Column.Image, typeof(Image));
        m_reportsDataTable.Columns.Add(Column.Name, typeof(string));
        m_reportsDataTable.Columns.Add(Column.CreatedOn, typeof(DateTime));
        m_reportsDataTable.Columns.Add(Column.Object, typeof(PELDEBEX.ServerCluster.Reporting.Reporting));

        // One row per report, each with the same report icon, in the order the server returned
        // them; the grid's own sort then orders them.
        foreach (var report in reports)
        {
            var row = m_reportsDataTable.NewRow();
            row[Column.Id] = report.Id;
            row[Column.Image] = ControlIconList.ImageList.Images[ControlIconList.Report];
            row[Column.Name] = report.Name;
            row[Column.CreatedOn] = report.CreatedOn;
            row[Column.Object] = report;
            m_reportsDataTable.Rows.Add(row);
        }

        // A narrow picture column that cannot be edited, focused, moved, resized or sorted. It
        // only shows the icon and is left out of the customization form.
        var imageColumn = new GridColumn
        {
            FieldName = Column.Image,
            VisibleIndex = 0,
            ColumnEdit = new RepositoryItemPictureEdit
            {
                BorderStyle = BorderStyles.NoBorder,
                SizeMode = PictureSizeMode.Clip,
                Name = "pictureEditImage"
            },
            Caption = @"",
            Width = 20,
            OptionsColumn =
            {
                AllowEdit = false,
                AllowFocus = false,
                AllowMove = false,
                AllowSize = false,
                AllowSort = DevExpress.Utils.DefaultBoolean.False,
                FixedWidth = true,
                ReadOnly = true,
                ShowInCustomizationForm = false
            }
        };
        m_gridView.Columns.Add(imageColumn);

        // Name is the initial ascending sort. This is why Create has to search for the new row's
        // visible position instead of assuming it is last.
        var nameColumn = m_gridView.Columns.AddField(Column.Name);
        nameColumn.Width = 200;
        nameColumn.VisibleIndex = 1;
        nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
        nameColumn.SortIndex = 0;
        nameColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

        var createdOnColumn = m_gridView.Columns.AddField(Column.CreatedOn);
        createdOnColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        // The "d" format shows only the short date in the current culture, not the time.
        createdOnColumn.DisplayFormat.FormatString = "d";
        createdOnColumn.Width = 100;
        createdOnColumn.VisibleIndex = 2;
    }

    /// <summary>
    /// Left empty; the base class requires an override.
    /// </summary>
    public override void RegisterHandlers()
    {
    }

    #region Language Support

    /// <summary>
    /// The event may be raised on another thread. BeginInvoke queues UpdateLanguage on the UI
    /// thread without waiting for it.
    /// </summary>
    private void OnLanguageChanged(object sender, string language)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Action(UpdateLanguage));
        }
        else
        {
            UpdateLanguage();
        }
    }

    /// <summary>
    /// The incognito item's caption and its hint use the same localized string.
    /// </summary>
    private void UpdateLanguage()
    {
        BW_IncognitoMode_Item.Caption =
            BW_IncognitoMode_Item.Hint =
                LanguageService.GetString(Strings.IncognitoMode);
    }

    #endregion

    /// <summary>
    /// Removing the LanguageChanged handler stops the language service from keeping a reference to
    /// this control and calling into it after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            LanguageService.LanguageChanged -= OnLanguageChanged;
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Builds the grid in the split container's left panel and the print viewer in the right panel,
    /// plus the bar manager with a top preview bar and a bottom status bar. Each BeginInit is
    /// paired with an EndInit so that the properties set in between are applied together. MaxItemId
    /// is set to 63, one above the highest item Id (62), so any new bar item needs a fresh Id and
    /// MaxItemId raised to match. The two GroupIndex values, 1 for send formats and 2 for export
    /// formats, group the PDF check items that start out checked with the other formats of the same
    /// kind.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlMain));
        gridControl = new GridControl();
        m_gridView = new GridView();
        m_splitContainer = new SplitContainerControl();
        PrintViewer = new DevExpress.XtraPrinting.Control.PrintControl();
        printBarManager = new PrintBarManager(components);
        previewBarMain = new PreviewBar();
        BW_Create_Item = new BarButtonItem();
        BW_Edit_Item = new BarButtonItem();
        BW_Delete_Item = new BarButtonItem();
        BW_Run_Item = new BarButtonItem();
        BW_ReportedForUser_Item = new BarEditItem();
        repositoryItemUserComboBox = new RepositoryItemComboBox();
        ppbExportFile = new PrintPreviewBarItem();
        ppbPrint = new PrintPreviewBarItem();
        ppbPageSetup = new PrintPreviewBarItem();
        ppbScale = new PrintPreviewBarItem();
        ppbHandTool = new PrintPreviewBarItem();
        ppbMagnifier = new PrintPreviewBarItem();
        ppbZoomOut = new PrintPreviewBarItem();
        zoomBarEditItem = new ZoomBarEditItem();
        repositoryItemZoomComboBox = new PrintPreviewRepositoryItemComboBox();
        ppbZoomIn = new PrintPreviewBarItem();
        ppbFirstPage = new PrintPreviewBarItem();
        ppbPrevPage = new PrintPreviewBarItem();
        ppbNextPage = new PrintPreviewBarItem();
        ppbLastPage = new PrintPreviewBarItem();
        ppbMultiplePages = new PrintPreviewBarItem();
        ppbFillBackground = new PrintPreviewBarItem();
        ppbWatermark = new PrintPreviewBarItem();
        previewBarStatus = new PreviewBar();
        staticPageOfPages = new PrintPreviewStaticItem();
        barStaticItem = new BarStaticItem();
        progressBarEditItem = new ProgressBarEditItem();
        repositoryItemProgressBar = new RepositoryItemProgressBar();
        ppbStopPageBuilding = new PrintPreviewBarItem();
        barButtonItem = new BarButtonItem();
        staticZoomFactor = new PrintPreviewStaticItem();
        zoomTrackBarEditItem = new ZoomTrackBarEditItem();
        repositoryItemZoomTrackBar = new RepositoryItemZoomTrackBar();
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        ppbDocumentMap = new PrintPreviewBarItem();
        ppbParameters = new PrintPreviewBarItem();
        ppbFind = new PrintPreviewBarItem();
        ppbCustomize = new PrintPreviewBarItem();
        ppbOpen = new PrintPreviewBarItem();
        ppbSave = new PrintPreviewBarItem();
        ppbPrintDirect = new PrintPreviewBarItem();
        ppbEditPageHF = new PrintPreviewBarItem();
        ppbSendFile = new PrintPreviewBarItem();
        ppbClosePreview = new PrintPreviewBarItem();
        subItemFile = new PrintPreviewSubItem();
        subItemView = new PrintPreviewSubItem();
        subItemPageLayout = new PrintPreviewSubItem();
        ppbPageLayoutFacing = new PrintPreviewBarItem();
        ppbPageLayoutContinuous = new PrintPreviewBarItem();
        barToolbarsListItem = new BarToolbarsListItem();
        subItemBackground = new PrintPreviewSubItem();
        checkExportPdf = new PrintPreviewBarCheckItem();
        checkExportHtm = new PrintPreviewBarCheckItem();
        checkExportMht = new PrintPreviewBarCheckItem();
        checkExportRtf = new PrintPreviewBarCheckItem();
        checkExportXls = new PrintPreviewBarCheckItem();
        checkExportXlsx = new PrintPreviewBarCheckItem();
        checkExportCsv = new PrintPreviewBarCheckItem();
        checkExportTxt = new PrintPreviewBarCheckItem();
        checkExportGraphic = new PrintPreviewBarCheckItem();
        checkSendPdf = new PrintPreviewBarCheckItem();
        checkSendMht = new PrintPreviewBarCheckItem();
        checkSendRtf = new PrintPreviewBarCheckItem();
        checkSendXls = new PrintPreviewBarCheckItem();
        checkSendXlsx = new PrintPreviewBarCheckItem();
        checkSendCsv = new PrintPreviewBarCheckItem();
        checkSendTxt = new PrintPreviewBarCheckItem();
        checkSendGraphic = new PrintPreviewBarCheckItem();
        BW_IncognitoMode_Item = new BarCheckItem();
        ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_splitContainer).BeginInit();
        m_splitContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)printBarManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemUserComboBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemZoomComboBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemZoomTrackBar).BeginInit();
        SuspendLayout();
        // 
        // gridControl
        // 
        gridControl.Dock = DockStyle.Fill;
        gridControl.Location = new Point(0, 0);
        gridControl.MainView = m_gridView;
        gridControl.Name = "gridControl";
        gridControl.Size = new Size(359, 499);
        gridControl.TabIndex = 0;
        gridControl.ViewCollection.AddRange(new BaseView[] { m_gridView });
        // 
        // m_gridView
        // 
        m_gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        m_gridView.GridControl = gridControl;
        m_gridView.Name = "m_gridView";
        m_gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
        m_gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
        m_gridView.OptionsBehavior.Editable = false;
        m_gridView.OptionsBehavior.ReadOnly = true;
        m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        m_gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;
        m_gridView.OptionsView.ShowGroupPanel = false;
        m_gridView.OptionsView.ShowIndicator = false;
        m_gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
        // 
        // m_splitContainer
        // 
        m_splitContainer.Dock = DockStyle.Fill;
        m_splitContainer.Location = new Point(0, 31);
        m_splitContainer.Name = "m_splitContainer";
        m_splitContainer.Panel1.Controls.Add(gridControl);
        m_splitContainer.Panel2.Controls.Add(PrintViewer);
        m_splitContainer.Size = new Size(1280, 499);
        m_splitContainer.SplitterPosition = 359;
        m_splitContainer.TabIndex = 3;
        m_splitContainer.Text = "";
        // 
        // PrintViewer
        // 
        PrintViewer.Dock = DockStyle.Fill;
        PrintViewer.IsMetric = true;
        PrintViewer.Location = new Point(0, 0);
        PrintViewer.Name = "PrintViewer";
        PrintViewer.Size = new Size(916, 499);
        PrintViewer.TabIndex = 0;
        // 
        // printBarManager
        // 
        printBarManager.Bars.AddRange(new Bar[] { previewBarMain, previewBarStatus });
        printBarManager.Categories.AddRange(new BarManagerCategory[]
        {
            new BarManagerCategory("", ReportCategoryGuid),
            new BarManagerCategory("", PreviewCategoryGuid)
        });
        printBarManager.DockControls.Add(barDockControlTop);
        printBarManager.DockControls.Add(barDockControlBottom);
        printBarManager.DockControls.Add(barDockControlLeft);
        printBarManager.DockControls.Add(barDockControlRight);
        printBarManager.Form = this;
        printBarManager.ImageStream = (ImageCollectionStreamer)resources.GetObject("printBarManager.ImageStream");
        printBarManager.Items.AddRange(new BarItem[]
        {
            staticPageOfPages, barStaticItem, progressBarEditItem, ppbStopPageBuilding, barButtonItem, staticZoomFactor,
            zoomTrackBarEditItem, ppbDocumentMap, ppbParameters, ppbFind, ppbCustomize, ppbOpen, ppbSave, ppbPrint,
            ppbPrintDirect, ppbPageSetup, ppbEditPageHF, ppbScale, ppbHandTool, ppbMagnifier, ppbZoomOut, zoomBarEditItem,
            ppbZoomIn, ppbFirstPage, ppbPrevPage, ppbNextPage, ppbLastPage, ppbMultiplePages, ppbFillBackground,
            ppbWatermark, ppbExportFile, ppbSendFile, ppbClosePreview, subItemFile, subItemView, subItemBackground,
            subItemPageLayout, ppbPageLayoutFacing, ppbPageLayoutContinuous, barToolbarsListItem, checkExportPdf,
            checkExportHtm, checkExportMht, checkExportRtf, checkExportXls, checkExportXlsx, checkExportCsv,
            checkExportTxt, checkExportGraphic, checkSendPdf, checkSendMht, checkSendRtf, checkSendXls, checkSendXlsx,
            checkSendCsv, checkSendTxt, checkSendGraphic, BW_Create_Item, BW_Edit_Item, BW_Delete_Item, BW_Run_Item,
            BW_ReportedForUser_Item, BW_IncognitoMode_Item
        });
        printBarManager.MaxItemId = 63;
        printBarManager.PreviewBar = previewBarMain;
        printBarManager.PrintControl = PrintViewer;
        printBarManager.RepositoryItems.AddRange(new RepositoryItem[]
        {
            repositoryItemProgressBar, repositoryItemZoomTrackBar, repositoryItemZoomComboBox, repositoryItemUserComboBox
        });
        printBarManager.StatusBar = previewBarStatus;
        printBarManager.TransparentEditors = true;
        // 
        // previewBarMain
        // 
        previewBarMain.BarName = "previewBarMain";
        previewBarMain.DockCol = 0;
        previewBarMain.DockRow = 0;
        previewBarMain.DockStyle = BarDockStyle.Top;
        previewBarMain.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, BW_Create_Item, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, BW_Edit_Item, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, BW_Delete_Item, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, BW_Run_Item, "", true, true, true, 0, (Image)null, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BW_ReportedForUser_Item),
            new LinkPersistInfo(BW_IncognitoMode_Item),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, ppbExportFile, "", true, true, true, 0, (Image)null, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, ppbPrint, "", true, true, true, 0, (Image)null, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, ppbPageSetup, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(ppbScale),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, ppbHandTool, "", true, true, true, 0, (Image)null, BarItemPaintStyle.Standard),
            new LinkPersistInfo(ppbMagnifier),
            new LinkPersistInfo(ppbZoomOut, true),
            new LinkPersistInfo(zoomBarEditItem),
            new LinkPersistInfo(ppbZoomIn),
            new LinkPersistInfo(ppbFirstPage, true),
            new LinkPersistInfo(ppbPrevPage),
            new LinkPersistInfo(ppbNextPage),
            new LinkPersistInfo(ppbLastPage),
            new LinkPersistInfo(ppbMultiplePages, true),
            new LinkPersistInfo(ppbFillBackground),
            new LinkPersistInfo(ppbWatermark)
        });
        previewBarMain.OptionsBar.UseWholeRow = true;
        previewBarMain.Text = "previewBarMain";
        // 
        // BW_Create_Item
        // 
        BW_Create_Item.Caption = "";
        BW_Create_Item.CategoryGuid = ReportCategoryGuid;
        BW_Create_Item.Id = 57;
        BW_Create_Item.ImageOptions.ImageIndex = 26;
        BW_Create_Item.Name = "BW_Create_Item";
        // 
        // BW_Edit_Item
        // 
        BW_Edit_Item.Caption = "";
        BW_Edit_Item.CategoryGuid = ReportCategoryGuid;
        BW_Edit_Item.Id = 58;
        BW_Edit_Item.ImageOptions.ImageIndex = 27;
        BW_Edit_Item.Name = "BW_Edit_Item";
        // 
        // BW_Delete_Item
        // 
        BW_Delete_Item.Caption = "";
        BW_Delete_Item.CategoryGuid = ReportCategoryGuid;
        BW_Delete_Item.Id = 59;
        BW_Delete_Item.ImageOptions.ImageIndex = 28;
        BW_Delete_Item.Name = "BW_Delete_Item";
        // 
        // BW_Run_Item
        // 
        BW_Run_Item.Caption = "";
        BW_Run_Item.CategoryGuid = ReportCategoryGuid;
        BW_Run_Item.Id = 60;
        BW_Run_Item.ImageOptions.ImageIndex = 29;
        BW_Run_Item.Name = "BW_Run_Item";
        // 
        // BW_ReportedForUser_Item
        // 
        BW_ReportedForUser_Item.Caption = "";
        BW_ReportedForUser_Item.Edit = repositoryItemUserComboBox;
        BW_ReportedForUser_Item.EditWidth = 90;
        BW_ReportedForUser_Item.Id = 61;
        BW_ReportedForUser_Item.Name = "BW_ReportedForUser_Item";
        // 
        // repositoryItemUserComboBox
        // 
        repositoryItemUserComboBox.AutoHeight = false;
        repositoryItemUserComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemUserComboBox.Name = "repositoryItemUserComboBox";
        // 
        // ppbExportFile
        // 
        ppbExportFile.ButtonStyle = BarButtonStyle.DropDown;
        ppbExportFile.Caption = "";
        ppbExportFile.Command = PrintingSystemCommand.ExportFile;
        ppbExportFile.Enabled = false;
        ppbExportFile.Hint = "";
        ppbExportFile.Id = 30;
        ppbExportFile.ImageOptions.ImageIndex = 18;
        ppbExportFile.Name = "ppbExportFile";
        // 
        // ppbPrint
        // 
        ppbPrint.Caption = "";
        ppbPrint.CategoryGuid = PreviewCategoryGuid;
        ppbPrint.Command = PrintingSystemCommand.Print;
        ppbPrint.Enabled = false;
        ppbPrint.Hint = "";
        ppbPrint.Id = 13;
        ppbPrint.ImageOptions.ImageIndex = 0;
        ppbPrint.Name = "ppbPrint";
        // 
        // ppbPageSetup
        // 
        ppbPageSetup.Caption = "";
        ppbPageSetup.CategoryGuid = PreviewCategoryGuid;
        ppbPageSetup.Command = PrintingSystemCommand.PageSetup;
        ppbPageSetup.Enabled = false;
        ppbPageSetup.Hint = "";
        ppbPageSetup.Id = 15;
        ppbPageSetup.ImageOptions.ImageIndex = 2;
        ppbPageSetup.Name = "ppbPageSetup";
        // 
        // ppbScale
        // 
        ppbScale.ActAsDropDown = true;
        ppbScale.ButtonStyle = BarButtonStyle.DropDown;
        ppbScale.Caption = "";
        ppbScale.CategoryGuid = PreviewCategoryGuid;
        ppbScale.Command = PrintingSystemCommand.Scale;
        ppbScale.Enabled = false;
        ppbScale.Hint = "";
        ppbScale.Id = 17;
        ppbScale.ImageOptions.ImageIndex = 25;
        ppbScale.Name = "ppbScale";
        // 
        // ppbHandTool
        // 
        ppbHandTool.ButtonStyle = BarButtonStyle.Check;
        ppbHandTool.Caption = "";
        ppbHandTool.Command = PrintingSystemCommand.HandTool;
        ppbHandTool.Enabled = false;
        ppbHandTool.Hint = "";
        ppbHandTool.Id = 18;
        ppbHandTool.ImageOptions.ImageIndex = 16;
        ppbHandTool.Name = "ppbHandTool";
        // 
        // ppbMagnifier
        // 
        ppbMagnifier.ButtonStyle = BarButtonStyle.Check;
        ppbMagnifier.Caption = "";
        ppbMagnifier.CategoryGuid = PreviewCategoryGuid;
        ppbMagnifier.Command = PrintingSystemCommand.Magnifier;
        ppbMagnifier.Enabled = false;
        ppbMagnifier.Hint = "";
        ppbMagnifier.Id = 19;
        ppbMagnifier.ImageOptions.ImageIndex = 3;
        ppbMagnifier.Name = "ppbMagnifier";
        // 
        // ppbZoomOut
        // 
        ppbZoomOut.Caption = "";
        ppbZoomOut.CategoryGuid = PreviewCategoryGuid;
        ppbZoomOut.Command = PrintingSystemCommand.ZoomOut;
        ppbZoomOut.Enabled = false;
        ppbZoomOut.Hint = "";
        ppbZoomOut.Id = 20;
        ppbZoomOut.ImageOptions.ImageIndex = 5;
        ppbZoomOut.Name = "ppbZoomOut";
        // 
        // zoomBarEditItem
        // 
        zoomBarEditItem.Caption = "";
        zoomBarEditItem.CategoryGuid = PreviewCategoryGuid;
        zoomBarEditItem.Edit = repositoryItemZoomComboBox;
        zoomBarEditItem.EditValue = "";
        zoomBarEditItem.EditWidth = 70;
        zoomBarEditItem.Enabled = false;
        zoomBarEditItem.Hint = "";
        zoomBarEditItem.Id = 21;
        zoomBarEditItem.Name = "zoomBarEditItem";
        // 
        // repositoryItemZoomComboBox
        // 
        repositoryItemZoomComboBox.AutoComplete = false;
        repositoryItemZoomComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemZoomComboBox.DropDownRows = 11;
        repositoryItemZoomComboBox.Name = "repositoryItemZoomComboBox";
        // 
        // ppbZoomIn
        // 
        ppbZoomIn.Caption = "";
        ppbZoomIn.Command = PrintingSystemCommand.ZoomIn;
        ppbZoomIn.Enabled = false;
        ppbZoomIn.Hint = "";
        ppbZoomIn.Id = 22;
        ppbZoomIn.ImageOptions.ImageIndex = 4;
        ppbZoomIn.Name = "ppbZoomIn";
        // 
        // ppbFirstPage
        // 
        ppbFirstPage.Caption = "";
        ppbFirstPage.CategoryGuid = PreviewCategoryGuid;
        ppbFirstPage.Command = PrintingSystemCommand.ShowFirstPage;
        ppbFirstPage.Enabled = false;
        ppbFirstPage.Hint = "";
        ppbFirstPage.Id = 23;
        ppbFirstPage.ImageOptions.ImageIndex = 7;
        ppbFirstPage.Name = "ppbFirstPage";
        // 
        // ppbPrevPage
        // 
        ppbPrevPage.Caption = "";
        ppbPrevPage.Command = PrintingSystemCommand.ShowPrevPage;
        ppbPrevPage.Enabled = false;
        ppbPrevPage.Hint = "";
        ppbPrevPage.Id = 24;
        ppbPrevPage.ImageOptions.ImageIndex = 8;
        ppbPrevPage.Name = "ppbPrevPage";
        // 
        // ppbNextPage
        // 
        ppbNextPage.Caption = "";
        ppbNextPage.CategoryGuid = PreviewCategoryGuid;
        ppbNextPage.Command = PrintingSystemCommand.ShowNextPage;
        ppbNextPage.Enabled = false;
        ppbNextPage.Hint = "";
        ppbNextPage.Id = 25;
        ppbNextPage.ImageOptions.ImageIndex = 9;
        ppbNextPage.Name = "ppbNextPage";
        // 
        // ppbLastPage
        // 
        ppbLastPage.Caption = "";
        ppbLastPage.Command = PrintingSystemCommand.ShowLastPage;
        ppbLastPage.Enabled = false;
        ppbLastPage.Hint = "";
        ppbLastPage.Id = 26;
        ppbLastPage.ImageOptions.ImageIndex = 10;
        ppbLastPage.Name = "ppbLastPage";
        // 
        // ppbMultiplePages
        // 
        ppbMultiplePages.ButtonStyle = BarButtonStyle.DropDown;
        ppbMultiplePages.Caption = "";
        ppbMultiplePages.Command = PrintingSystemCommand.MultiplePages;
        ppbMultiplePages.Enabled = false;
        ppbMultiplePages.Hint = "";
        ppbMultiplePages.Id = 27;
        ppbMultiplePages.ImageOptions.ImageIndex = 11;
        ppbMultiplePages.Name = "ppbMultiplePages";
        // 
        // ppbFillBackground
        // 
        ppbFillBackground.ButtonStyle = BarButtonStyle.DropDown;
        ppbFillBackground.Caption = "";
        ppbFillBackground.Command = PrintingSystemCommand.FillBackground;
        ppbFillBackground.Enabled = false;
        ppbFillBackground.Hint = "";
        ppbFillBackground.Id = 28;
        ppbFillBackground.ImageOptions.ImageIndex = 12;
        ppbFillBackground.Name = "ppbFillBackground";
        // 
        // ppbWatermark
        // 
        ppbWatermark.Caption = "";
        ppbWatermark.Command = PrintingSystemCommand.Watermark;
        ppbWatermark.Enabled = false;
        ppbWatermark.Hint = "";
        ppbWatermark.Id = 29;
        ppbWatermark.ImageOptions.ImageIndex = 21;
        ppbWatermark.Name = "ppbWatermark";
        // 
        // previewBarStatus
        // 
        previewBarStatus.BarName = "previewBarStatus";
        previewBarStatus.CanDockStyle = BarCanDockStyle.Bottom;
        previewBarStatus.DockCol = 0;
        previewBarStatus.DockRow = 0;
        previewBarStatus.DockStyle = BarDockStyle.Bottom;
        previewBarStatus.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(staticPageOfPages),
            new LinkPersistInfo(barStaticItem, true),
            new LinkPersistInfo(progressBarEditItem),
            new LinkPersistInfo(ppbStopPageBuilding),
            new LinkPersistInfo(barButtonItem),
            new LinkPersistInfo(staticZoomFactor, true),
            new LinkPersistInfo(zoomTrackBarEditItem)
        });
        previewBarStatus.OptionsBar.AllowQuickCustomization = false;
        previewBarStatus.OptionsBar.DrawDragBorder = false;
        previewBarStatus.OptionsBar.UseWholeRow = true;
        previewBarStatus.Text = "previewBarStatus";
        // 
        // staticPageOfPages
        // 
        staticPageOfPages.Alignment = BarItemLinkAlignment.Right;
        staticPageOfPages.Border = BorderStyles.NoBorder;
        staticPageOfPages.Caption = "";
        staticPageOfPages.CategoryGuid = PreviewCategoryGuid;
        staticPageOfPages.Id = 0;
        staticPageOfPages.LeftIndent = 1;
        staticPageOfPages.Name = "staticPageOfPages";
        staticPageOfPages.RightIndent = 1;
        staticPageOfPages.TextAlignment = StringAlignment.Near;
        staticPageOfPages.Type = "";
        // 
        // barStaticItem
        // 
        barStaticItem.Border = BorderStyles.NoBorder;
        barStaticItem.CategoryGuid = PreviewCategoryGuid;
        barStaticItem.Id = 1;
        barStaticItem.Name = "barStaticItem";
        barStaticItem.TextAlignment = StringAlignment.Near;
        barStaticItem.Visibility = BarItemVisibility.OnlyInRuntime;
        // 
        // progressBarEditItem
        // 
        progressBarEditItem.Alignment = BarItemLinkAlignment.Right;
        progressBarEditItem.CategoryGuid = PreviewCategoryGuid;
        progressBarEditItem.Edit = repositoryItemProgressBar;
        progressBarEditItem.EditHeight = 12;
        progressBarEditItem.EditWidth = 150;
        progressBarEditItem.Id = 2;
        progressBarEditItem.Name = "progressBarEditItem";
        progressBarEditItem.Visibility = BarItemVisibility.Never;
        // 
        // repositoryItemProgressBar
        // 
        repositoryItemProgressBar.Name = "repositoryItemProgressBar";
        // 
        // ppbStopPageBuilding
        // 
        ppbStopPageBuilding.Alignment = BarItemLinkAlignment.Right;
        ppbStopPageBuilding.Caption = "";
        ppbStopPageBuilding.CategoryGuid = PreviewCategoryGuid;
        ppbStopPageBuilding.Command = PrintingSystemCommand.StopPageBuilding;
        ppbStopPageBuilding.Enabled = false;
        ppbStopPageBuilding.Hint = "";
        ppbStopPageBuilding.Id = 3;
        ppbStopPageBuilding.Name = "ppbStopPageBuilding";
        ppbStopPageBuilding.Visibility = BarItemVisibility.Never;
        // 
        // barButtonItem
        // 
        barButtonItem.Alignment = BarItemLinkAlignment.Left;
        barButtonItem.CategoryGuid = PreviewCategoryGuid;
        barButtonItem.Enabled = false;
        barButtonItem.Id = 4;
        barButtonItem.Name = "barButtonItem";
        barButtonItem.Visibility = BarItemVisibility.OnlyInRuntime;
        // 
        // staticZoomFactor
        // 
        staticZoomFactor.Alignment = BarItemLinkAlignment.Right;
        staticZoomFactor.Border = BorderStyles.NoBorder;
        staticZoomFactor.Caption = "";
        staticZoomFactor.CategoryGuid = PreviewCategoryGuid;
        staticZoomFactor.Id = 5;
        staticZoomFactor.Name = "staticZoomFactor";
        staticZoomFactor.Size = new Size(40, 0);
        staticZoomFactor.TextAlignment = StringAlignment.Far;
        staticZoomFactor.Type = "";
        staticZoomFactor.Width = 40;
        // 
        // zoomTrackBarEditItem
        // 
        zoomTrackBarEditItem.Alignment = BarItemLinkAlignment.Right;
        zoomTrackBarEditItem.CategoryGuid = PreviewCategoryGuid;
        zoomTrackBarEditItem.Edit = repositoryItemZoomTrackBar;
        zoomTrackBarEditItem.EditValue = 90;
        zoomTrackBarEditItem.EditWidth = 140;
        zoomTrackBarEditItem.Enabled = false;
        zoomTrackBarEditItem.Id = 6;
        zoomTrackBarEditItem.Name = "zoomTrackBarEditItem";
        zoomTrackBarEditItem.Range = new int[] { 10, 500 };
        // 
        // repositoryItemZoomTrackBar
        // 
        repositoryItemZoomTrackBar.Alignment = VertAlignment.Center;
        repositoryItemZoomTrackBar.AllowFocused = false;
        repositoryItemZoomTrackBar.BorderStyle = BorderStyles.NoBorder;
        repositoryItemZoomTrackBar.Maximum = 180;
        repositoryItemZoomTrackBar.Middle = 90;
        repositoryItemZoomTrackBar.Name = "repositoryItemZoomTrackBar";
        repositoryItemZoomTrackBar.ScrollThumbStyle = ScrollThumbStyle.ArrowDownRight;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = printBarManager;
        barDockControlTop.Size = new Size(1280, 31);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 530);
        barDockControlBottom.Manager = printBarManager;
        barDockControlBottom.Size = new Size(1280, 26);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 31);
        barDockControlLeft.Manager = printBarManager;
        barDockControlLeft.Size = new Size(0, 499);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(1280, 31);
        barDockControlRight.Manager = printBarManager;
        barDockControlRight.Size = new Size(0, 499);
        // 
        // ppbDocumentMap
        // 
        ppbDocumentMap.ButtonStyle = BarButtonStyle.Check;
        ppbDocumentMap.Caption = "";
        ppbDocumentMap.CategoryGuid = PreviewCategoryGuid;
        ppbDocumentMap.Command = PrintingSystemCommand.DocumentMap;
        ppbDocumentMap.Enabled = false;
        ppbDocumentMap.Hint = "";
        ppbDocumentMap.Id = 7;
        ppbDocumentMap.ImageOptions.ImageIndex = 19;
        ppbDocumentMap.Name = "ppbDocumentMap";
        // 
        // ppbParameters
        // 
        ppbParameters.ButtonStyle = BarButtonStyle.Check;
        ppbParameters.Caption = "";
        ppbParameters.CategoryGuid = PreviewCategoryGuid;
        ppbParameters.Command = PrintingSystemCommand.Parameters;
        ppbParameters.Enabled = false;
        ppbParameters.Hint = "";
        ppbParameters.Id = 8;
        ppbParameters.ImageOptions.ImageIndex = 22;
        ppbParameters.Name = "ppbParameters";
        // 
        // ppbFind
        // 
        ppbFind.ButtonStyle = BarButtonStyle.Check;
        ppbFind.Caption = "";
        ppbFind.CategoryGuid = PreviewCategoryGuid;
        ppbFind.Command = PrintingSystemCommand.Find;
        ppbFind.Enabled = false;
        ppbFind.Hint = "";
        ppbFind.Id = 9;
        ppbFind.ImageOptions.ImageIndex = 20;
        ppbFind.Name = "ppbFind";
        // 
        // ppbCustomize
        // 
        ppbCustomize.Caption = "";
        ppbCustomize.CategoryGuid = PreviewCategoryGuid;
        ppbCustomize.Command = PrintingSystemCommand.Customize;
        ppbCustomize.Enabled = false;
        ppbCustomize.Hint = "";
        ppbCustomize.Id = 10;
        ppbCustomize.ImageOptions.ImageIndex = 14;
        ppbCustomize.Name = "ppbCustomize";
        // 
        // ppbOpen
        // 
        ppbOpen.Caption = "";
        ppbOpen.CategoryGuid = PreviewCategoryGuid;
        ppbOpen.Command = PrintingSystemCommand.Open;
        ppbOpen.Enabled = false;
        ppbOpen.Hint = "";
        ppbOpen.Id = 11;
        ppbOpen.ImageOptions.ImageIndex = 23;
        ppbOpen.Name = "ppbOpen";
        // 
        // ppbSave
        // 
        ppbSave.Caption = "";
        ppbSave.CategoryGuid = PreviewCategoryGuid;
        ppbSave.Command = PrintingSystemCommand.Save;
        ppbSave.Enabled = false;
        ppbSave.Hint = "";
        ppbSave.Id = 12;
        ppbSave.ImageOptions.ImageIndex = 24;
        ppbSave.Name = "ppbSave";
        // 
        // ppbPrintDirect
        // 
        ppbPrintDirect.Caption = "";
        ppbPrintDirect.Command = PrintingSystemCommand.PrintDirect;
        ppbPrintDirect.Enabled = false;
        ppbPrintDirect.Hint = "";
        ppbPrintDirect.Id = 14;
        ppbPrintDirect.ImageOptions.ImageIndex = 1;
        ppbPrintDirect.Name = "ppbPrintDirect";
        // 
        // ppbEditPageHF
        // 
        ppbEditPageHF.Caption = "";
        ppbEditPageHF.Command = PrintingSystemCommand.EditPageHF;
        ppbEditPageHF.Enabled = false;
        ppbEditPageHF.Hint = "";
        ppbEditPageHF.Id = 16;
        ppbEditPageHF.ImageOptions.ImageIndex = 15;
        ppbEditPageHF.Name = "ppbEditPageHF";
        // 
        // ppbSendFile
        // 
        ppbSendFile.ButtonStyle = BarButtonStyle.DropDown;
        ppbSendFile.Caption = "";
        ppbSendFile.Command = PrintingSystemCommand.SendFile;
        ppbSendFile.Enabled = false;
        ppbSendFile.Hint = "";
        ppbSendFile.Id = 31;
        ppbSendFile.ImageOptions.ImageIndex = 17;
        ppbSendFile.Name = "ppbSendFile";
        // 
        // ppbClosePreview
        // 
        ppbClosePreview.Caption = "";
        ppbClosePreview.Command = PrintingSystemCommand.ClosePreview;
        ppbClosePreview.Enabled = false;
        ppbClosePreview.Hint = "";
        ppbClosePreview.Id = 32;
        ppbClosePreview.ImageOptions.ImageIndex = 13;
        ppbClosePreview.Name = "ppbClosePreview";
        // 
        // subItemFile
        // 
        subItemFile.Caption = "";
        subItemFile.Command = PrintingSystemCommand.File;
        subItemFile.Id = 33;
        subItemFile.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(ppbPageSetup),
            new LinkPersistInfo(ppbPrint),
            new LinkPersistInfo(ppbPrintDirect),
            new LinkPersistInfo(ppbExportFile, true),
            new LinkPersistInfo(ppbSendFile),
            new LinkPersistInfo(ppbClosePreview, true)
        });
        subItemFile.Name = "subItemFile";
        // 
        // subItemView
        // 
        subItemView.Caption = "";
        subItemView.Command = PrintingSystemCommand.View;
        subItemView.Id = 34;
        subItemView.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(subItemPageLayout, true),
            new LinkPersistInfo(barToolbarsListItem, true)
        });
        subItemView.Name = "subItemView";
        // 
        // subItemPageLayout
        // 
        subItemPageLayout.Caption = "";
        subItemPageLayout.Command = PrintingSystemCommand.PageLayout;
        subItemPageLayout.Id = 36;
        subItemPageLayout.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(ppbPageLayoutFacing),
            new LinkPersistInfo(ppbPageLayoutContinuous)
        });
        subItemPageLayout.Name = "subItemPageLayout";
        // 
        // ppbPageLayoutFacing
        // 
        ppbPageLayoutFacing.ButtonStyle = BarButtonStyle.Check;
        ppbPageLayoutFacing.Caption = "";
        ppbPageLayoutFacing.Command = PrintingSystemCommand.PageLayoutFacing;
        ppbPageLayoutFacing.Enabled = false;
        ppbPageLayoutFacing.GroupIndex = 100;
        ppbPageLayoutFacing.Id = 37;
        ppbPageLayoutFacing.Name = "ppbPageLayoutFacing";
        // 
        // ppbPageLayoutContinuous
        // 
        ppbPageLayoutContinuous.ButtonStyle = BarButtonStyle.Check;
        ppbPageLayoutContinuous.Caption = "";
        ppbPageLayoutContinuous.Command = PrintingSystemCommand.PageLayoutContinuous;
        ppbPageLayoutContinuous.Enabled = false;
        ppbPageLayoutContinuous.GroupIndex = 100;
        ppbPageLayoutContinuous.Id = 38;
        ppbPageLayoutContinuous.Name = "ppbPageLayoutContinuous";
        // 
        // barToolbarsListItem
        // 
        barToolbarsListItem.Caption = "";
        barToolbarsListItem.Id = 39;
        barToolbarsListItem.Name = "barToolbarsListItem";
        // 
        // subItemBackground
        // 
        subItemBackground.Caption = "";
        subItemBackground.Command = PrintingSystemCommand.Background;
        subItemBackground.Id = 35;
        subItemBackground.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(ppbFillBackground),
            new LinkPersistInfo(ppbWatermark)
        });
        subItemBackground.Name = "subItemBackground";
        // 
        // checkExportPdf
        // 
        checkExportPdf.BindableChecked = true;
        checkExportPdf.Caption = "";
        checkExportPdf.Checked = true;
        checkExportPdf.Command = PrintingSystemCommand.ExportPdf;
        checkExportPdf.Enabled = false;
        checkExportPdf.GroupIndex = 2;
        checkExportPdf.Hint = "";
        checkExportPdf.Id = 40;
        checkExportPdf.Name = "checkExportPdf";
        // 
        // checkExportHtm
        // 
        checkExportHtm.Caption = "";
        checkExportHtm.Command = PrintingSystemCommand.ExportHtm;
        checkExportHtm.Enabled = false;
        checkExportHtm.GroupIndex = 2;
        checkExportHtm.Hint = "";
        checkExportHtm.Id = 41;
        checkExportHtm.Name = "checkExportHtm";
        // 
        // checkExportMht
        // 
        checkExportMht.Caption = "";
        checkExportMht.Command = PrintingSystemCommand.ExportMht;
        checkExportMht.Enabled = false;
        checkExportMht.GroupIndex = 2;
        checkExportMht.Hint = "";
        checkExportMht.Id = 42;
        checkExportMht.Name = "checkExportMht";
        // 
        // checkExportRtf
        // 
        checkExportRtf.Caption = "";
        checkExportRtf.Command = PrintingSystemCommand.ExportRtf;
        checkExportRtf.Enabled = false;
        checkExportRtf.GroupIndex = 2;
        checkExportRtf.Hint = "";
        checkExportRtf.Id = 43;
        checkExportRtf.Name = "checkExportRtf";
        // 
        // checkExportXls
        // 
        checkExportXls.Caption = "";
        checkExportXls.Command = PrintingSystemCommand.ExportXls;
        checkExportXls.Enabled = false;
        checkExportXls.GroupIndex = 2;
        checkExportXls.Hint = "";
        checkExportXls.Id = 44;
        checkExportXls.Name = "checkExportXls";
        // 
        // checkExportXlsx
        // 
        checkExportXlsx.Caption = "";
        checkExportXlsx.Command = PrintingSystemCommand.ExportXlsx;
        checkExportXlsx.Enabled = false;
        checkExportXlsx.GroupIndex = 2;
        checkExportXlsx.Hint = "";
        checkExportXlsx.Id = 45;
        checkExportXlsx.Name = "checkExportXlsx";
        // 
        // checkExportCsv
        // 
        checkExportCsv.Caption = "";
        checkExportCsv.Command = PrintingSystemCommand.ExportCsv;
        checkExportCsv.Enabled = false;
        checkExportCsv.GroupIndex = 2;
        checkExportCsv.Hint = "";
        checkExportCsv.Id = 46;
        checkExportCsv.Name = "checkExportCsv";
        // 
        // checkExportTxt
        // 
        checkExportTxt.Caption = "";
        checkExportTxt.Command = PrintingSystemCommand.ExportTxt;
        checkExportTxt.Enabled = false;
        checkExportTxt.GroupIndex = 2;
        checkExportTxt.Hint = "";
        checkExportTxt.Id = 47;
        checkExportTxt.Name = "checkExportTxt";
        // 
        // checkExportGraphic
        // 
        checkExportGraphic.Caption = "";
        checkExportGraphic.Command = PrintingSystemCommand.ExportGraphic;
        checkExportGraphic.Enabled = false;
        checkExportGraphic.GroupIndex = 2;
        checkExportGraphic.Hint = "";
        checkExportGraphic.Id = 48;
        checkExportGraphic.Name = "checkExportGraphic";
        // 
        // checkSendPdf
        // 
        checkSendPdf.BindableChecked = true;
        checkSendPdf.Caption = "";
        checkSendPdf.Checked = true;
        checkSendPdf.Command = PrintingSystemCommand.SendPdf;
        checkSendPdf.Enabled = false;
        checkSendPdf.GroupIndex = 1;
        checkSendPdf.Hint = "";
        checkSendPdf.Id = 49;
        checkSendPdf.Name = "checkSendPdf";
        // 
        // checkSendMht
        // 
        checkSendMht.Caption = "";
        checkSendMht.Command = PrintingSystemCommand.SendMht;
        checkSendMht.Enabled = false;
        checkSendMht.GroupIndex = 1;
        checkSendMht.Hint = "";
        checkSendMht.Id = 50;
        checkSendMht.Name = "checkSendMht";
        // 
        // checkSendRtf
        // 
        checkSendRtf.Caption = "";
        checkSendRtf.Command = PrintingSystemCommand.SendRtf;
        checkSendRtf.Enabled = false;
        checkSendRtf.GroupIndex = 1;
        checkSendRtf.Hint = "";
        checkSendRtf.Id = 51;
        checkSendRtf.Name = "checkSendRtf";
        // 
        // checkSendXls
        // 
        checkSendXls.Caption = "";
        checkSendXls.Command = PrintingSystemCommand.SendXls;
        checkSendXls.Enabled = false;
        checkSendXls.GroupIndex = 1;
        checkSendXls.Hint = "";
        checkSendXls.Id = 52;
        checkSendXls.Name = "checkSendXls";
        // 
        // checkSendXlsx
        // 
        checkSendXlsx.Caption = "";
        checkSendXlsx.Command = PrintingSystemCommand.SendXlsx;
        checkSendXlsx.Enabled = false;
        checkSendXlsx.GroupIndex = 1;
        checkSendXlsx.Hint = "";
        checkSendXlsx.Id = 53;
        checkSendXlsx.Name = "checkSendXlsx";
        // 
        // checkSendCsv
        // 
        checkSendCsv.Caption = "";
        checkSendCsv.Command = PrintingSystemCommand.SendCsv;
        checkSendCsv.Enabled = false;
        checkSendCsv.GroupIndex = 1;
        checkSendCsv.Hint = "";
        checkSendCsv.Id = 54;
        checkSendCsv.Name = "checkSendCsv";
        // 
        // checkSendTxt
        // 
        checkSendTxt.Caption = "";
        checkSendTxt.Command = PrintingSystemCommand.SendTxt;
        checkSendTxt.Enabled = false;
        checkSendTxt.GroupIndex = 1;
        checkSendTxt.Hint = "";
        checkSendTxt.Id = 55;
        checkSendTxt.Name = "checkSendTxt";
        // 
        // checkSendGraphic
        // 
        checkSendGraphic.Caption = "";
        checkSendGraphic.Command = PrintingSystemCommand.SendGraphic;
        checkSendGraphic.Enabled = false;
        checkSendGraphic.GroupIndex = 1;
        checkSendGraphic.Hint = "";
        checkSendGraphic.Id = 56;
        checkSendGraphic.Name = "checkSendGraphic";
        // 
        // BW_IncognitoMode_Item
        // 
        BW_IncognitoMode_Item.BindableChecked = true;
        BW_IncognitoMode_Item.Caption = "";
        BW_IncognitoMode_Item.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
        BW_IncognitoMode_Item.Checked = true;
        BW_IncognitoMode_Item.Id = 62;
        BW_IncognitoMode_Item.Name = "BW_IncognitoMode_Item";
        // 
        // CtrlMain
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_splitContainer);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "CtrlMain";
        Size = new Size(1280, 556);
        ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_splitContainer).EndInit();
        m_splitContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)printBarManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemUserComboBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemZoomComboBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemZoomTrackBar).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
