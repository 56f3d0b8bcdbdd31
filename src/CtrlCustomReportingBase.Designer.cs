namespace PELDEBEX.Client.Reporting.Main
{
	partial class CtrlCustomReportingBase
	{
		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraBars.BarManager m_barManager;
		private DevExpress.XtraBars.Bar m_barTools;
		private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
		private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
		protected DevExpress.XtraGrid.GridControl m_gridControl;
		protected DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
		protected DevExpress.XtraBars.BarButtonItem m_mnuRefresh;
		private DevExpress.XtraBars.BarEditItem m_mnuRefreshInterval;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit m_repRefreshInterval;
		private DevExpress.XtraBars.BarCheckItem m_mnuChkAutoRefresh;
		private DevExpress.XtraBars.BarButtonItem m_mnuExport;
		private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
		private System.Windows.Forms.Timer m_refreshTimer;
		private DevExpress.XtraBars.BarStaticItem m_mnuLblRefreshInterval;
		protected DevExpress.XtraBars.BarCheckItem m_mnuChkModifiedOn;
		protected DevExpress.XtraBars.BarEditItem m_mnuModifiedOnFrom;
		protected DevExpress.XtraBars.BarStaticItem m_mnuLblModifiedOnTo;
		protected DevExpress.XtraBars.BarEditItem m_mnuModifiedOnTo;
		protected DevExpress.XtraBars.BarStaticItem m_mnuLblModifiedOnFrom;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_repModifiedOnFrom;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_repModifiedOnTo;
		protected DevExpress.XtraBars.BarCheckItem m_mnuChkExpiryDate;
		protected DevExpress.XtraBars.BarStaticItem m_mnuLblExpiryDateFrom;
		protected DevExpress.XtraBars.BarEditItem m_mnuExpiryDateFrom;
		protected DevExpress.XtraBars.BarButtonItem m_mnuLblExpiryDateTo;
		protected DevExpress.XtraBars.BarEditItem m_mnuExpiryDateTo;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_repExpiryDateFrom;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit m_repExpiryDateTo;
		protected DevExpress.XtraBars.BarButtonItem m_mnuSearch;
		protected DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit m_repProduct;
		protected DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit m_repCode;
		protected DevExpress.XtraBars.BarEditItem m_mnuCode;
		protected DevExpress.XtraBars.BarEditItem m_mnuProduct;
		protected DevExpress.XtraBars.BarStaticItem m_mnuTotalResults;
		protected DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit m_repNewProduct;
		protected DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit m_repNewCode;
		protected DevExpress.XtraBars.BarEditItem m_mnuNewProduct;
		protected DevExpress.XtraBars.BarEditItem m_mnuNewCode;
		protected DevExpress.XtraBars.BarButtonItem m_mnuUpdate;
		protected DevExpress.XtraBars.BarButtonItem m_mnuRemove;

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.m_barTools = new DevExpress.XtraBars.Bar();
			this.m_mnuRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuChkAutoRefresh = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuRefreshInterval = new DevExpress.XtraBars.BarEditItem();
			this.m_repRefreshInterval = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.m_mnuLblRefreshInterval = new DevExpress.XtraBars.BarStaticItem();
			this.m_mnuChkModifiedOn = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuLblModifiedOnFrom = new DevExpress.XtraBars.BarStaticItem();
			this.m_mnuModifiedOnFrom = new DevExpress.XtraBars.BarEditItem();
			this.m_repModifiedOnFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_mnuLblModifiedOnTo = new DevExpress.XtraBars.BarStaticItem();
			this.m_mnuModifiedOnTo = new DevExpress.XtraBars.BarEditItem();
			this.m_repModifiedOnTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_mnuChkExpiryDate = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuLblExpiryDateFrom = new DevExpress.XtraBars.BarStaticItem();
			this.m_mnuExpiryDateFrom = new DevExpress.XtraBars.BarEditItem();
			this.m_repExpiryDateFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_mnuLblExpiryDateTo = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuExpiryDateTo = new DevExpress.XtraBars.BarEditItem();
			this.m_repExpiryDateTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.m_mnuProduct = new DevExpress.XtraBars.BarEditItem();
			this.m_repProduct = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.m_mnuCode = new DevExpress.XtraBars.BarEditItem();
			this.m_repCode = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.m_mnuSearch = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuExport = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuTotalResults = new DevExpress.XtraBars.BarStaticItem();
			this.m_mnuNewProduct = new DevExpress.XtraBars.BarEditItem();
			this.m_repNewProduct = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.m_mnuNewCode = new DevExpress.XtraBars.BarEditItem();
			this.m_repNewCode = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.m_mnuUpdate = new DevExpress.XtraBars.BarButtonItem();
			this.m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.m_gridControl = new DevExpress.XtraGrid.GridControl();
			this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.m_refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.m_mnuRemove = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repRefreshInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnFrom.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnTo.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateFrom.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateTo.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repProduct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repNewProduct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repNewCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// m_barManager
			// 
			this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.m_barTools});
			this.m_barManager.DockControls.Add(this.m_barDockControlTop);
			this.m_barManager.DockControls.Add(this.m_barDockControlBottom);
			this.m_barManager.DockControls.Add(this.m_barDockControlLeft);
			this.m_barManager.DockControls.Add(this.m_barDockControlRight);
			this.m_barManager.Form = this;
			this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.m_mnuRefresh,
			this.m_mnuRefreshInterval,
			this.m_mnuChkAutoRefresh,
			this.m_mnuExport,
			this.m_mnuLblRefreshInterval,
			this.m_mnuChkModifiedOn,
			this.m_mnuModifiedOnFrom,
			this.m_mnuLblModifiedOnTo,
			this.m_mnuModifiedOnTo,
			this.m_mnuLblModifiedOnFrom,
			this.m_mnuChkExpiryDate,
			this.m_mnuLblExpiryDateFrom,
			this.m_mnuExpiryDateFrom,
			this.m_mnuLblExpiryDateTo,
			this.m_mnuExpiryDateTo,
			this.m_mnuSearch,
			this.m_mnuProduct,
			this.m_mnuCode,
			this.m_mnuTotalResults,
			this.m_mnuNewProduct,
			this.m_mnuNewCode,
			this.m_mnuUpdate,
			this.m_mnuRemove});
			this.m_barManager.MaxItemId = 37;
			this.m_barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.m_repRefreshInterval,
			this.m_repModifiedOnFrom,
			this.m_repModifiedOnTo,
			this.m_repExpiryDateFrom,
			this.m_repExpiryDateTo,
			this.m_repProduct,
			this.m_repCode,
			this.m_repNewProduct,
			this.m_repNewCode});
			// 
			// m_barTools
			// 
			this.m_barTools.BarName = "";
			this.m_barTools.DockCol = 0;
			this.m_barTools.DockRow = 0;
			this.m_barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuRefresh, true),
			new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuChkAutoRefresh, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuRefreshInterval),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuLblRefreshInterval),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuChkModifiedOn, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuLblModifiedOnFrom),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuModifiedOnFrom),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuLblModifiedOnTo),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuModifiedOnTo),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuChkExpiryDate, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuLblExpiryDateFrom),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuExpiryDateFrom),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuLblExpiryDateTo),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuExpiryDateTo),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuProduct, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCode),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSearch),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuExport, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuTotalResults, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewProduct, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewCode),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuUpdate),
			new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuRemove)});
			this.m_barTools.OptionsBar.AllowQuickCustomization = false;
			this.m_barTools.OptionsBar.DisableClose = true;
			this.m_barTools.OptionsBar.DisableCustomization = true;
			this.m_barTools.OptionsBar.UseWholeRow = true;
			this.m_barTools.Text = "";
			// 
			// m_mnuRefresh
			// 
			this.m_mnuRefresh.Caption = "";
			this.m_mnuRefresh.Id = 0;
			this.m_mnuRefresh.Name = "";
			// 
			// m_mnuChkAutoRefresh
			// 
			this.m_mnuChkAutoRefresh.Caption = "";
			this.m_mnuChkAutoRefresh.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.m_mnuChkAutoRefresh.Id = 4;
			this.m_mnuChkAutoRefresh.Name = "";
			// 
			// m_mnuRefreshInterval
			// 
			this.m_mnuRefreshInterval.Edit = this.m_repRefreshInterval;
			this.m_mnuRefreshInterval.EditValue = 1;
			this.m_mnuRefreshInterval.Id = 2;
			this.m_mnuRefreshInterval.Name = "";
			// 
			// m_repRefreshInterval
			// 
			this.m_repRefreshInterval.AutoHeight = false;
			this.m_repRefreshInterval.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repRefreshInterval.IsFloatValue = false;
			this.m_repRefreshInterval.Mask.EditMask = "";
			this.m_repRefreshInterval.MaxValue = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this.m_repRefreshInterval.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.m_repRefreshInterval.Name = "";
			// 
			// m_mnuLblRefreshInterval
			// 
			this.m_mnuLblRefreshInterval.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_mnuLblRefreshInterval.Caption = "";
			this.m_mnuLblRefreshInterval.Id = 7;
			this.m_mnuLblRefreshInterval.Name = "";
			// 
			// m_mnuChkModifiedOn
			// 
			this.m_mnuChkModifiedOn.Caption = "";
			this.m_mnuChkModifiedOn.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.m_mnuChkModifiedOn.Id = 24;
			this.m_mnuChkModifiedOn.Name = "";
			this.m_mnuChkModifiedOn.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuLblModifiedOnFrom
			// 
			this.m_mnuLblModifiedOnFrom.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_mnuLblModifiedOnFrom.Caption = "";
			this.m_mnuLblModifiedOnFrom.Id = 12;
			this.m_mnuLblModifiedOnFrom.Name = "";
			this.m_mnuLblModifiedOnFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuModifiedOnFrom
			// 
			this.m_mnuModifiedOnFrom.Edit = this.m_repModifiedOnFrom;
			this.m_mnuModifiedOnFrom.Id = 9;
			this.m_mnuModifiedOnFrom.Name = "";
			this.m_mnuModifiedOnFrom.Size = new System.Drawing.Size(100, 0);
			this.m_mnuModifiedOnFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repModifiedOnFrom
			// 
			this.m_repModifiedOnFrom.AutoHeight = false;
			this.m_repModifiedOnFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repModifiedOnFrom.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repModifiedOnFrom.Name = "";
			// 
			// m_mnuLblModifiedOnTo
			// 
			this.m_mnuLblModifiedOnTo.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_mnuLblModifiedOnTo.Caption = "";
			this.m_mnuLblModifiedOnTo.Id = 10;
			this.m_mnuLblModifiedOnTo.Name = "";
			this.m_mnuLblModifiedOnTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuModifiedOnTo
			// 
			this.m_mnuModifiedOnTo.Edit = this.m_repModifiedOnTo;
			this.m_mnuModifiedOnTo.Id = 11;
			this.m_mnuModifiedOnTo.Name = "";
			this.m_mnuModifiedOnTo.Size = new System.Drawing.Size(100, 0);
			this.m_mnuModifiedOnTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repModifiedOnTo
			// 
			this.m_repModifiedOnTo.AutoHeight = false;
			this.m_repModifiedOnTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repModifiedOnTo.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repModifiedOnTo.Name = "";
			// 
			// m_mnuChkExpiryDate
			// 
			this.m_mnuChkExpiryDate.Caption = "";
			this.m_mnuChkExpiryDate.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.m_mnuChkExpiryDate.Id = 25;
			this.m_mnuChkExpiryDate.Name = "";
			this.m_mnuChkExpiryDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuLblExpiryDateFrom
			// 
			this.m_mnuLblExpiryDateFrom.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_mnuLblExpiryDateFrom.Caption = "";
			this.m_mnuLblExpiryDateFrom.Id = 14;
			this.m_mnuLblExpiryDateFrom.Name = "";
			this.m_mnuLblExpiryDateFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuExpiryDateFrom
			// 
			this.m_mnuExpiryDateFrom.Edit = this.m_repExpiryDateFrom;
			this.m_mnuExpiryDateFrom.Id = 18;
			this.m_mnuExpiryDateFrom.Name = "";
			this.m_mnuExpiryDateFrom.Size = new System.Drawing.Size(100, 0);
			this.m_mnuExpiryDateFrom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repExpiryDateFrom
			// 
			this.m_repExpiryDateFrom.AutoHeight = false;
			this.m_repExpiryDateFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repExpiryDateFrom.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repExpiryDateFrom.Name = "";
			// 
			// m_mnuLblExpiryDateTo
			// 
			this.m_mnuLblExpiryDateTo.Caption = "";
			this.m_mnuLblExpiryDateTo.Id = 16;
			this.m_mnuLblExpiryDateTo.Name = "";
			this.m_mnuLblExpiryDateTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuExpiryDateTo
			// 
			this.m_mnuExpiryDateTo.Edit = this.m_repExpiryDateTo;
			this.m_mnuExpiryDateTo.Id = 20;
			this.m_mnuExpiryDateTo.Name = "";
			this.m_mnuExpiryDateTo.Size = new System.Drawing.Size(100, 0);
			this.m_mnuExpiryDateTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repExpiryDateTo
			// 
			this.m_repExpiryDateTo.AutoHeight = false;
			this.m_repExpiryDateTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repExpiryDateTo.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repExpiryDateTo.Name = "";
			// 
			// m_mnuProduct
			// 
			this.m_mnuProduct.Caption = "";
			this.m_mnuProduct.Edit = this.m_repProduct;
			this.m_mnuProduct.Id = 29;
			this.m_mnuProduct.Name = "";
			this.m_mnuProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repProduct
			// 
			this.m_repProduct.AutoHeight = false;
			this.m_repProduct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repProduct.Name = "";
			// 
			// m_mnuCode
			// 
			this.m_mnuCode.Caption = "";
			this.m_mnuCode.Edit = this.m_repCode;
			this.m_mnuCode.Id = 30;
			this.m_mnuCode.Name = "";
			this.m_mnuCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repCode
			// 
			this.m_repCode.AutoHeight = false;
			this.m_repCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repCode.Name = "";
			// 
			// m_mnuSearch
			// 
			this.m_mnuSearch.Caption = "";
			this.m_mnuSearch.Id = 28;
			this.m_mnuSearch.Name = "";
			this.m_mnuSearch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.m_mnuSearch.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuExport
			// 
			this.m_mnuExport.Caption = "";
			this.m_mnuExport.Id = 6;
			this.m_mnuExport.Name = "";
			// 
			// m_mnuTotalResults
			// 
			this.m_mnuTotalResults.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_mnuTotalResults.Caption = "";
			this.m_mnuTotalResults.Id = 31;
			this.m_mnuTotalResults.Name = "";
			this.m_mnuTotalResults.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_mnuNewProduct
			// 
			this.m_mnuNewProduct.Caption = "";
			this.m_mnuNewProduct.Edit = this.m_repNewProduct;
			this.m_mnuNewProduct.Id = 32;
			this.m_mnuNewProduct.Name = "";
			this.m_mnuNewProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repNewProduct
			// 
			this.m_repNewProduct.AutoHeight = false;
			this.m_repNewProduct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repNewProduct.Name = "";
			// 
			// m_mnuNewCode
			// 
			this.m_mnuNewCode.Caption = "";
			this.m_mnuNewCode.Edit = this.m_repNewCode;
			this.m_mnuNewCode.Id = 33;
			this.m_mnuNewCode.Name = "";
			this.m_mnuNewCode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_repNewCode
			// 
			this.m_repNewCode.AutoHeight = false;
			this.m_repNewCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_repNewCode.Name = "";
			// 
			// m_mnuUpdate
			// 
			this.m_mnuUpdate.Caption = "";
			this.m_mnuUpdate.Id = 34;
			this.m_mnuUpdate.Name = "";
			this.m_mnuUpdate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.m_mnuUpdate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// m_barDockControlTop
			// 
			this.m_barDockControlTop.CausesValidation = false;
			this.m_barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.m_barDockControlTop.Manager = this.m_barManager;
			this.m_barDockControlTop.Size = new System.Drawing.Size(1052, 20);
			// 
			// m_barDockControlBottom
			// 
			this.m_barDockControlBottom.CausesValidation = false;
			this.m_barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_barDockControlBottom.Location = new System.Drawing.Point(0, 684);
			this.m_barDockControlBottom.Manager = this.m_barManager;
			this.m_barDockControlBottom.Size = new System.Drawing.Size(1052, 0);
			// 
			// m_barDockControlLeft
			// 
			this.m_barDockControlLeft.CausesValidation = false;
			this.m_barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_barDockControlLeft.Location = new System.Drawing.Point(0, 20);
			this.m_barDockControlLeft.Manager = this.m_barManager;
			this.m_barDockControlLeft.Size = new System.Drawing.Size(0, 664);
			// 
			// m_barDockControlRight
			// 
			this.m_barDockControlRight.CausesValidation = false;
			this.m_barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_barDockControlRight.Location = new System.Drawing.Point(1052, 20);
			this.m_barDockControlRight.Manager = this.m_barManager;
			this.m_barDockControlRight.Size = new System.Drawing.Size(0, 664);
			// 
			// m_gridControl
			// 
			this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gridControl.Location = new System.Drawing.Point(0, 20);
			this.m_gridControl.MainView = this.m_gridView;
			this.m_gridControl.MenuManager = this.m_barManager;
			this.m_gridControl.Name = "";
			this.m_gridControl.Size = new System.Drawing.Size(1052, 664);
			this.m_gridControl.TabIndex = 0;
			this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.m_gridView});
			// 
			// m_gridView
			// 
			this.m_gridView.GridControl = this.m_gridControl;
			this.m_gridView.Name = "";
			this.m_gridView.OptionsBehavior.Editable = false;
			this.m_gridView.OptionsBehavior.ReadOnly = true;
			this.m_gridView.OptionsCustomization.AllowColumnMoving = false;
			this.m_gridView.OptionsMenu.EnableColumnMenu = false;
			this.m_gridView.OptionsView.ColumnAutoWidth = false;
			this.m_gridView.OptionsView.ShowGroupPanel = false;
			this.m_gridView.OptionsView.ShowIndicator = false;
			// 
			// m_saveFileDialog
			// 
			this.m_saveFileDialog.DefaultExt = "";
			this.m_saveFileDialog.FileName = "";
			this.m_saveFileDialog.Filter = "";
			// 
			// m_mnuRemove
			// 
			this.m_mnuRemove.Caption = "";
			this.m_mnuRemove.Id = 35;
			this.m_mnuRemove.Name = "";
			this.m_mnuRemove.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.m_mnuRemove.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// CtrlCustomReportingBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_gridControl);
			this.Controls.Add(this.m_barDockControlLeft);
			this.Controls.Add(this.m_barDockControlRight);
			this.Controls.Add(this.m_barDockControlBottom);
			this.Controls.Add(this.m_barDockControlTop);
			this.Name = "";
			this.Size = new System.Drawing.Size(1052, 684);
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repRefreshInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnFrom.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnTo.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repModifiedOnTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateFrom.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateTo.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repExpiryDateTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repProduct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repNewProduct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repNewCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
