using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace PELDEBEX.Client.Reporting.Main
{
	partial class CtrlInfoFloInvoiceReport
	{
		private IContainer components = null;

		protected DevExpress.XtraGrid.GridControl m_grdMain;
		protected DevExpress.XtraGrid.Views.Grid.GridView m_grvMain;
		private DevExpress.XtraGrid.Columns.GridColumn colNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colInvoiceNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colFullName;
		private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedOn;
		private DevExpress.XtraGrid.Columns.GridColumn colReceiptUrl;
		private DevExpress.XtraGrid.Columns.GridColumn colReferer;
		private DevExpress.XtraGrid.Columns.GridColumn colInvoiceType;
		private DevExpress.XtraGrid.Columns.GridColumn colTotal;
		private GridColumn colTax;
		private Label label1;
		private DevExpress.XtraEditors.DateEdit dateOrderTo;
		private DevExpress.XtraEditors.DateEdit dateOrderFrom;
		private Label label2;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraGrid.Columns.GridColumn colReferrerSite;
		private DevExpress.XtraEditors.SimpleButton btnExport;
		private Label label3;
		private DevExpress.XtraEditors.ComboBoxEdit cmbInvoiceType;
		private BindingSource infoFloInvoiceViewModelBindingSource;
		private DevExpress.XtraEditors.ComboBoxEdit cmbVendor;
		private DevExpress.XtraEditors.DateEdit dateCreatedOnTo;
		private DevExpress.XtraEditors.DateEdit dateCreatedOnFrom;
		private Label label4;
		private DevExpress.XtraEditors.CheckEdit chkfilterOrderDate;
		private DevExpress.XtraEditors.CheckEdit chkFilterCreatedOnDate;
		private GridColumn colVendor;
		private DevExpress.XtraEditors.CheckEdit chkShowInvoice;
		private GridColumn colOrderDate;
		private GridColumn colContactCreatedOn;
		private GridColumn colCurrency;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true, typeof(System.Windows.Forms.UserControl));
            this.m_grdMain = new DevExpress.XtraGrid.GridControl();
            this.m_grvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContactCreatedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvoiceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvoiceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiptUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReferrerSite = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReferer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateOrderFrom = new DevExpress.XtraEditors.DateEdit();
            this.dateOrderTo = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbVendor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbInvoiceType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.infoFloInvoiceViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dateCreatedOnFrom = new DevExpress.XtraEditors.DateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.dateCreatedOnTo = new DevExpress.XtraEditors.DateEdit();
            this.chkFilterCreatedOnDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkfilterOrderDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowInvoice = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvoiceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoFloInvoiceViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterCreatedOnDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkfilterOrderDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInvoice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // m_grdMain
            // 
            this.m_grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_grdMain.Location = new System.Drawing.Point(12, 29);
            this.m_grdMain.MainView = this.m_grvMain;
            this.m_grdMain.Name = "m_grdMain";
            this.m_grdMain.Size = new System.Drawing.Size(1347, 645);
            this.m_grdMain.TabIndex = 4;
            this.m_grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_grvMain});
            // 
            // m_grvMain
            // 
            this.m_grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNumber,
            this.colOrderDate,
            this.colVendor,
            this.colFullName,
            this.colContactCreatedOn,
            this.colEmailAddress,
            this.colInvoiceNumber,
            this.colInvoiceType,
            this.colCreatedOn,
            this.colTax,
            this.colTotal,
            this.colCurrency,
            this.colReceiptUrl,
            this.colReferrerSite,
            this.colReferer});
            this.m_grvMain.GridControl = this.m_grdMain;
            this.m_grvMain.Name = "m_grvMain";
            this.m_grvMain.OptionsBehavior.Editable = false;
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsCustomization.AllowColumnMoving = false;
            this.m_grvMain.OptionsMenu.EnableColumnMenu = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.ShowFooter = true;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            // 
            // colNumber
            // 
            this.colNumber.Caption = "No.";
            this.colNumber.FieldName = "Number";
            this.colNumber.MinWidth = 40;
            this.colNumber.Name = "colNumber";
            this.colNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNumber.OptionsColumn.FixedWidth = true;
            this.colNumber.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colNumber.Visible = true;
            this.colNumber.VisibleIndex = 0;
            this.colNumber.Width = 40;
            // 
            // colOrderDate
            // 
            this.colOrderDate.Caption = "Sales";
            this.colOrderDate.MinWidth = 80;
            this.colOrderDate.Name = "colOrderDate";
            this.colOrderDate.OptionsColumn.FixedWidth = true;
            this.colOrderDate.Visible = true;
            this.colOrderDate.VisibleIndex = 1;
            this.colOrderDate.Width = 80;
            // 
            // colVendor
            // 
            this.colVendor.Caption = "Source";
            this.colVendor.MinWidth = 80;
            this.colVendor.Name = "colVendor";
            this.colVendor.OptionsColumn.FixedWidth = true;
            this.colVendor.Visible = true;
            this.colVendor.VisibleIndex = 2;
            this.colVendor.Width = 80;
            // 
            // colFullName
            // 
            this.colFullName.Caption = "Name";
            this.colFullName.MinWidth = 200;
            this.colFullName.Name = "colFullName";
            this.colFullName.OptionsColumn.FixedWidth = true;
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 3;
            this.colFullName.Width = 200;
            // 
            // colContactCreatedOn
            // 
            this.colContactCreatedOn.Caption = "IF_Created On";
            this.colContactCreatedOn.MinWidth = 115;
            this.colContactCreatedOn.Name = "colContactCreatedOn";
            this.colContactCreatedOn.OptionsColumn.FixedWidth = true;
            this.colContactCreatedOn.Visible = true;
            this.colContactCreatedOn.VisibleIndex = 4;
            this.colContactCreatedOn.Width = 115;
            // 
            // colEmailAddress
            // 
            this.colEmailAddress.Caption = "EmailAddress";
            this.colEmailAddress.MinWidth = 70;
            this.colEmailAddress.Name = "colEmailAddress";
            this.colEmailAddress.OptionsColumn.FixedWidth = true;
            this.colEmailAddress.Visible = true;
            this.colEmailAddress.VisibleIndex = 5;
            this.colEmailAddress.Width = 70;
            // 
            // colInvoiceNumber
            // 
            this.colInvoiceNumber.Caption = "Number";
            this.colInvoiceNumber.MinWidth = 90;
            this.colInvoiceNumber.Name = "colInvoiceNumber";
            this.colInvoiceNumber.OptionsColumn.FixedWidth = true;
            this.colInvoiceNumber.Visible = true;
            this.colInvoiceNumber.VisibleIndex = 6;
            this.colInvoiceNumber.Width = 90;
            // 
            // colInvoiceType
            // 
            this.colInvoiceType.Caption = "Type";
            this.colInvoiceType.MinWidth = 100;
            this.colInvoiceType.Name = "colInvoiceType";
            this.colInvoiceType.OptionsColumn.FixedWidth = true;
            this.colInvoiceType.Visible = true;
            this.colInvoiceType.VisibleIndex = 7;
            this.colInvoiceType.Width = 100;
            // 
            // colCreatedOn
            // 
            this.colCreatedOn.Caption = "Sales Date";
            this.colCreatedOn.MinWidth = 70;
            this.colCreatedOn.Name = "colCreatedOn";
            this.colCreatedOn.OptionsColumn.FixedWidth = true;
            this.colCreatedOn.Visible = true;
            this.colCreatedOn.VisibleIndex = 8;
            this.colCreatedOn.Width = 70;
            // 
            // colTax
            // 
            this.colTax.Caption = "Tax";
            this.colTax.MinWidth = 110;
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.FixedWidth = true;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "", "", "SGD"),
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "", "", "USD")});
            this.colTax.Visible = true;
            this.colTax.VisibleIndex = 9;
            this.colTax.Width = 110;
            // 
            // colTotal
            // 
            this.colTotal.Caption = "Total";
            this.colTotal.MinWidth = 120;
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.FixedWidth = true;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "", "", "SGD"),
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "", "", "USD")});
            this.colTotal.Visible = true;
            this.colTotal.VisibleIndex = 10;
            this.colTotal.Width = 120;
            // 
            // colCurrency
            // 
            this.colCurrency.Caption = "Currency";
            this.colCurrency.MinWidth = 55;
            this.colCurrency.Name = "colCurrency";
            this.colCurrency.OptionsColumn.FixedWidth = true;
            this.colCurrency.Visible = true;
            this.colCurrency.VisibleIndex = 11;
            this.colCurrency.Width = 55;
            // 
            // colReceiptUrl
            // 
            this.colReceiptUrl.Caption = "Receipt Invoice Url";
            this.colReceiptUrl.MinWidth = 75;
            this.colReceiptUrl.Name = "colReceiptUrl";
            this.colReceiptUrl.OptionsColumn.FixedWidth = true;
            this.colReceiptUrl.Visible = true;
            this.colReceiptUrl.VisibleIndex = 12;
            // 
            // colReferrerSite
            // 
            this.colReferrerSite.Caption = "Referrer Site";
            this.colReferrerSite.MinWidth = 100;
            this.colReferrerSite.Name = "colReferrerSite";
            this.colReferrerSite.OptionsColumn.FixedWidth = true;
            this.colReferrerSite.Visible = true;
            this.colReferrerSite.VisibleIndex = 13;
            this.colReferrerSite.Width = 100;
            // 
            // colReferer
            // 
            this.colReferer.Caption = "Referrer URL";
            this.colReferer.Name = "colReferer";
            this.colReferer.Visible = true;
            this.colReferer.VisibleIndex = 14;
            this.colReferer.Width = 100;
            // 
            // dateOrderFrom
            // 
            this.dateOrderFrom.EditValue = null;
            this.dateOrderFrom.Location = new System.Drawing.Point(89, 5);
            this.dateOrderFrom.Name = "dateOrderFrom";
            this.dateOrderFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateOrderFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateOrderFrom.Size = new System.Drawing.Size(110, 20);
            this.dateOrderFrom.TabIndex = 9;
            // 
            // dateOrderTo
            // 
            this.dateOrderTo.EditValue = null;
            this.dateOrderTo.Location = new System.Drawing.Point(221, 5);
            this.dateOrderTo.Name = "dateOrderTo";
            this.dateOrderTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateOrderTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateOrderTo.Size = new System.Drawing.Size(110, 20);
            this.dateOrderTo.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(202, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "To";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(675, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Source:";
            // 
            // cmbVendor
            // 
            this.cmbVendor.Location = new System.Drawing.Point(722, 5);
            this.cmbVendor.Name = "cmbVendor";
            this.cmbVendor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVendor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbVendor.Size = new System.Drawing.Size(102, 20);
            this.cmbVendor.TabIndex = 13;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(1112, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 23);
            this.btnSearch.TabIndex = 18;
            this.btnSearch.Text = "Search";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(1202, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(80, 23);
            this.btnExport.TabIndex = 19;
            this.btnExport.Text = "Export";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(834, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Type";
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.Location = new System.Drawing.Point(904, 5);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbInvoiceType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbInvoiceType.Size = new System.Drawing.Size(102, 20);
            this.cmbInvoiceType.TabIndex = 21;
            // 
            // dateCreatedOnFrom
            // 
            this.dateCreatedOnFrom.EditValue = null;
            this.dateCreatedOnFrom.Location = new System.Drawing.Point(419, 5);
            this.dateCreatedOnFrom.Name = "dateCreatedOnFrom";
            this.dateCreatedOnFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateCreatedOnFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateCreatedOnFrom.Size = new System.Drawing.Size(110, 20);
            this.dateCreatedOnFrom.TabIndex = 23;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(533, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "To";
            // 
            // dateCreatedOnTo
            // 
            this.dateCreatedOnTo.EditValue = null;
            this.dateCreatedOnTo.Location = new System.Drawing.Point(555, 5);
            this.dateCreatedOnTo.Name = "dateCreatedOnTo";
            this.dateCreatedOnTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateCreatedOnTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateCreatedOnTo.Size = new System.Drawing.Size(110, 20);
            this.dateCreatedOnTo.TabIndex = 25;
            // 
            // chkFilterCreatedOnDate
            // 
            this.chkFilterCreatedOnDate.Location = new System.Drawing.Point(340, 6);
            this.chkFilterCreatedOnDate.Name = "chkFilterCreatedOnDate";
            this.chkFilterCreatedOnDate.Properties.Caption = "Ln Date";
            this.chkFilterCreatedOnDate.Size = new System.Drawing.Size(81, 20);
            this.chkFilterCreatedOnDate.TabIndex = 26;
            // 
            // chkfilterOrderDate
            // 
            this.chkfilterOrderDate.Location = new System.Drawing.Point(12, 6);
            this.chkfilterOrderDate.Name = "chkfilterOrderDate";
            this.chkfilterOrderDate.Properties.Caption = "Sales Date";
            this.chkfilterOrderDate.Size = new System.Drawing.Size(81, 20);
            this.chkfilterOrderDate.TabIndex = 26;
            // 
            // chkShowInvoice
            // 
            this.chkShowInvoice.Location = new System.Drawing.Point(1019, 6);
            this.chkShowInvoice.Name = "chkShowInvoice";
            this.chkShowInvoice.Properties.Caption = "Show Invoice";
            this.chkShowInvoice.Size = new System.Drawing.Size(90, 20);
            this.chkShowInvoice.TabIndex = 26;
            // 
            // CtrlInfoFloInvoiceReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbInvoiceType);
            this.Controls.Add(this.dateOrderTo);
            this.Controls.Add(this.dateOrderFrom);
            this.Controls.Add(this.dateCreatedOnFrom);
            this.Controls.Add(this.chkfilterOrderDate);
            this.Controls.Add(this.chkShowInvoice);
            this.Controls.Add(this.chkFilterCreatedOnDate);
            this.Controls.Add(this.dateCreatedOnTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cmbVendor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_grdMain);
            this.Name = "CtrlInfoFloInvoiceReport";
            this.Size = new System.Drawing.Size(1371, 684);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOrderTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvoiceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoFloInvoiceViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateCreatedOnTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFilterCreatedOnDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkfilterOrderDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInvoice.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
