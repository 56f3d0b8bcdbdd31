/*
 * Shows a list of T in a read-only DevExpress grid, with a toolbar for manual refresh, timed
 * auto-refresh and Excel export. The constructor builds the controls, then adds one grid column
 * per public property of T, then wires the events. Rows come only from the virtual CreateReport,
 * which RefreshReport awaits before binding the result to the grid. Load, the Refresh button and
 * the timer all lead into RefreshReport, and the Refresh button's Enabled flag is the shared busy
 * marker they check. ChangeUILanguage is a hook that runs once during setup and again whenever the
 * language changes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Reflection;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main
{
   /// <summary>
   /// A subclass supplies T and overrides CreateReport; the protected constructor means the control
   /// is only ever created through such a subclass.
   /// </summary>
   public class CtrlCustomReporting<T> : BaseUserControl
   {
      private readonly ILogger logger;
      private System.ComponentModel.IContainer components;
      private BarManager barManager;
      private Bar barTools;
      private BarDockControl barDockControlTop;
      private BarDockControl barDockControlBottom;
      private BarDockControl barDockControlLeft;
      private BarDockControl barDockControlRight;
      protected DevExpress.XtraGrid.GridControl m_gridControl;
      protected GridView m_gridView;
      protected BarButtonItem m_mnuRefresh;
      private BarEditItem mnuAutoRefreshTime;
      private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinAutoRefreshTime;
      private BarCheckItem mnuAutoRefresh;
      private BarButtonItem m_mnuExportExcel;
      private System.Windows.Forms.SaveFileDialog dlgExportToExcel;
      private System.Windows.Forms.Timer timerAutoRefresh;
      private BarStaticItem lblMinutes;

      /// <summary>
      /// The order is required: InitUI uses the bar items and grid that InitializeComponent
      /// creates, and InitEvents attaches handlers only after InitUI has set the initial state.
      /// </summary>
      protected CtrlCustomReporting()
      {
         logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
         InitializeComponent();
         InitUI();
         InitEvents();
      }

      private void InitUI()
      {
         SuspendLayout();
         m_gridView.OptionsLayout.StoreDataSettings = false;
         barManager.Images = ControlIconList.ImageList;
         m_mnuRefresh.ImageIndex = ControlIconList.Refresh;
         m_mnuExportExcel.ImageIndex = ControlIconList.Excel;
         BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
         // Column positions follow the order in which reflection returns the properties, starting
         // at 0.
         int index = 0;

         // Builds one read-only column per public instance property of T, the ones the grid binds.
         // The Description attribute gives the caption, and the property name is used when the
         // attribute is absent.
         foreach (var prop in typeof(T).GetProperties(flags))
         {
            var descriptionAttributes = prop.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            var description = descriptionAttributes?.Length > 0 ? descriptionAttributes[0].Description : prop.Name;
            var item = new DevExpress.XtraGrid.Columns.GridColumn()
            {
               Caption = description,
               FieldName = prop.Name,
               Visible = true,
               VisibleIndex = index++,
               Width = 100
            };
            this.m_gridView.Columns.Add(item);
         }
         // Auto-refresh starts switched off with its minute editor disabled; no handlers are
         // attached yet, so no timer logic runs here.
         mnuAutoRefresh.Checked = false;
         mnuAutoRefreshTime.Enabled = false;
         ChangeUILanguage();
         ResumeLayout();
      }
      private void InitEvents()
      {
         Load += (s, e) =>
         {
            // Data is first loaded when the control loads, not during construction.
            RefreshReport();
         };
         LanguageService.LanguageChanged += LanguageService_LanguageChanged;
         m_gridView.CustomColumnDisplayText += (s, e) =>
         {
            if (e.Column.ColumnType == typeof(System.DateTime))
            {
               // An unset date shows as an empty cell instead of the minimum date; values of other
               // column types keep their normal text.
               if ((System.DateTime)e.Value == System.DateTime.MinValue)
               {
                  e.DisplayText = "";
               }
            }
         };
         mnuAutoRefresh.CheckedChanged += (s, e) =>
         {
            if (mnuAutoRefresh.Checked)
            {
               mnuAutoRefreshTime.Enabled = true;
               // The interval is read from the spin editor on every check, so the last chosen
               // minutes apply again after re-enabling. An empty editor or 0 leaves the timer off
               // until a positive value is entered.
               int minutes = Convert.ToInt32(mnuAutoRefreshTime.EditValue);
               if (minutes >= 1)
               {
                  timerAutoRefresh.Interval = ChangeMinutesToInterval(minutes);
                  timerAutoRefresh.Enabled = true;
                  timerAutoRefresh.Start();
               }
            }
            else
            {
               // Unchecking stops the timer but keeps the editor value, so checking again reuses
               // the same minutes.
               mnuAutoRefreshTime.Enabled = false;
               timerAutoRefresh.Stop();
               timerAutoRefresh.Enabled = false;
            }
         };
         timerAutoRefresh.Tick += (s, e) =>
         {
            // A tick while a load runs is skipped, so loads never overlap.
            if (m_mnuRefresh.Enabled)
               RefreshReport();
         };
         mnuAutoRefreshTime.EditValueChanged += (s, e) =>
         {
            // A new value of at least 1 replaces the interval and starts the timer; values below 1
            // are ignored.
            int minutes = Convert.ToInt32(mnuAutoRefreshTime.EditValue);
            if (minutes < 1) return;
            timerAutoRefresh.Interval = ChangeMinutesToInterval(minutes);
            timerAutoRefresh.Start();
         };
         m_mnuRefresh.ItemClick += MenuItemClick;
         m_mnuExportExcel.ItemClick += MenuItemClick;
      }

      /// <summary>
      /// Both toolbar buttons share this handler, which branches on the clicked item.
      /// </summary>
      private void MenuItemClick(object sender, ItemClickEventArgs e)
      {
         if (e.Item == m_mnuRefresh)
            RefreshReport();
         else if (e.Item == m_mnuExportExcel)
         {
            // Nothing happens if the dialog is cancelled; a failed export is logged and reported
            // in a message box, and the control stays usable.
            if (dlgExportToExcel.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
               try
               {
                  m_gridView.ExportToXls(dlgExportToExcel.FileName);
               }
               catch (System.Exception ex)
               {
                  logger.LogError(ex, Resources.StringTable.GetString(88));
                  PELDEBEXMessageBox.Show(LanguageService.GetString(Resources.StringTable.GetString(136)), LanguageService.GetString(Resources.StringTable.GetString(226)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
               }
            }
         }
      }

      /// <summary>
      /// Runs from Load, the Refresh button and each timer tick. Refresh stays disabled and the
      /// loading panel is shown until CreateReport completes or fails, so neither the button nor
      /// a tick can start a second load in the meantime.
      /// </summary>
      private async void RefreshReport()
      {
         m_mnuRefresh.Enabled = false;
         m_gridView.ShowLoadingPanel();
         try
         {
            // The await resumes on the UI thread, so the grid can be updated directly afterwards.
            var result = await this.CreateReport();
            m_gridControl.DataSource = result;
            // Makes the grid process the new data source at once.
            m_gridControl.ForceInitialize();
         }
         catch (System.Exception ex)
         {
            logger.LogError(ex, "RefreshReport failed.");
            PELDEBEXMessageBox.Show(ex.Message);
         }
         finally
         {
            m_mnuRefresh.Enabled = true;
            m_gridView.HideLoadingPanel();
         }
      }

      /// <summary>
      /// Subclasses override this to produce the rows; the base version completes immediately with
      /// null, which leaves the grid without data.
      /// </summary>
      protected virtual System.Threading.Tasks.Task<System.Collections.Generic.IList<T>> CreateReport()
      {
         return System.Threading.Tasks.Task.FromResult<System.Collections.Generic.IList<T>>(null);
      }

      private int ChangeMinutesToInterval(int minutes)
      {
         // For example, 5 minutes gives 300,000 ms; the editor's maximum of 9999 gives 599,940,000
         // ms, which still fits in an int.
         return minutes * 60 * 1000;
      }


      private void LanguageService_LanguageChanged(object sender, string languageCode)
      {
         // The event may be raised off the UI thread, so the update is queued onto the control's
         // thread without waiting for it.
         if (InvokeRequired)
         {
            BeginInvoke(new Action(ChangeUILanguage));
            return;
         }
         ChangeUILanguage();
      }

      protected virtual void ChangeUILanguage()
      { }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Unsubscribing stops the language event from holding a reference to this disposed
            // control; components owns the bar manager and the timer.
            LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The BeginInit and EndInit calls bracket the setup so these components apply their settings
      /// together. Item Ids stay below MaxItemId so newly added items get unique ids. The spin
      /// editor accepts whole numbers from 1 to 9999.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.barManager = new BarManager(this.components);
         this.barTools = new Bar();
         this.m_mnuRefresh = new BarButtonItem();
         this.mnuAutoRefresh = new BarCheckItem();
         this.mnuAutoRefreshTime = new BarEditItem();
         this.spinAutoRefreshTime = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
         this.m_mnuExportExcel = new BarButtonItem();
         this.barDockControlTop = new BarDockControl();
         this.barDockControlBottom = new BarDockControl();
         this.barDockControlLeft = new BarDockControl();
         this.barDockControlRight = new BarDockControl();
         this.m_gridControl = new DevExpress.XtraGrid.GridControl();
         this.m_gridView = new GridView();
         this.dlgExportToExcel = new System.Windows.Forms.SaveFileDialog();
         this.timerAutoRefresh = new System.Windows.Forms.Timer(this.components);
         this.lblMinutes = new BarStaticItem();
         ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.spinAutoRefreshTime)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
         this.SuspendLayout();
         // 
         // barManager
         // 
         this.barManager.Bars.AddRange(new Bar[] { this.barTools });
         this.barManager.DockControls.Add(this.barDockControlTop);
         this.barManager.DockControls.Add(this.barDockControlBottom);
         this.barManager.DockControls.Add(this.barDockControlLeft);
         this.barManager.DockControls.Add(this.barDockControlRight);
         this.barManager.Form = this;
         this.barManager.Items.AddRange(new BarItem[] { this.m_mnuRefresh, this.mnuAutoRefreshTime, this.mnuAutoRefresh, this.m_mnuExportExcel, this.lblMinutes });
         this.barManager.MaxItemId = 8;
         this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.spinAutoRefreshTime });
         // 
         // barTools
         // 
         this.barTools.BarName = Resources.StringTable.GetString(534);
         this.barTools.DockCol = 0;
         this.barTools.DockRow = 0;
         this.barTools.DockStyle = BarDockStyle.Top;
         this.barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_mnuRefresh, true),
            new LinkPersistInfo(this.mnuAutoRefresh, true),
            new LinkPersistInfo(this.mnuAutoRefreshTime),
            new LinkPersistInfo(this.lblMinutes),
            new LinkPersistInfo(this.m_mnuExportExcel, true)});
         this.barTools.OptionsBar.AllowQuickCustomization = false;
         this.barTools.OptionsBar.DisableClose = true;
         this.barTools.OptionsBar.DisableCustomization = true;
         this.barTools.OptionsBar.UseWholeRow = true;
         this.barTools.Text = Resources.StringTable.GetString(534);
         // 
         // m_mnuRefresh
         // 
         this.m_mnuRefresh.Caption = Resources.StringTable.GetString(548);
         this.m_mnuRefresh.Id = 0;
         this.m_mnuRefresh.Name = Resources.StringTable.GetString(566);
         // 
         // mnuAutoRefresh
         // 
         this.mnuAutoRefresh.Caption = Resources.StringTable.GetString(594);
         this.mnuAutoRefresh.CheckBoxVisibility = CheckBoxVisibility.AfterText;
         this.mnuAutoRefresh.Id = 4;
         this.mnuAutoRefresh.Name = Resources.StringTable.GetString(622);
         // 
         // mnuAutoRefreshTime
         // 
         this.mnuAutoRefreshTime.Edit = this.spinAutoRefreshTime;
         this.mnuAutoRefreshTime.EditValue = 1;
         this.mnuAutoRefreshTime.Id = 2;
         this.mnuAutoRefreshTime.Name = Resources.StringTable.GetString(664);
         // 
         // spinAutoRefreshTime
         // 
         this.spinAutoRefreshTime.AutoHeight = false;
         this.spinAutoRefreshTime.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
         this.spinAutoRefreshTime.IsFloatValue = false;
         this.spinAutoRefreshTime.Mask.EditMask = Resources.StringTable.GetString(708);
         this.spinAutoRefreshTime.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
         this.spinAutoRefreshTime.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
         this.spinAutoRefreshTime.Name = Resources.StringTable.GetString(718);
         // 
         // m_mnuExportExcel
         // 
         this.m_mnuExportExcel.Caption = Resources.StringTable.GetString(1682);
         this.m_mnuExportExcel.Id = 6;
         this.m_mnuExportExcel.Name = Resources.StringTable.GetString(1716);
         // 
         // barDockControlTop
         // 
         this.barDockControlTop.CausesValidation = false;
         this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
         this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
         this.barDockControlTop.Size = new System.Drawing.Size(759, 29);
         // 
         // barDockControlBottom
         // 
         this.barDockControlBottom.CausesValidation = false;
         this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.barDockControlBottom.Location = new System.Drawing.Point(0, 684);
         this.barDockControlBottom.Size = new System.Drawing.Size(759, 0);
         // 
         // barDockControlLeft
         // 
         this.barDockControlLeft.CausesValidation = false;
         this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
         this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
         this.barDockControlLeft.Size = new System.Drawing.Size(0, 655);
         // 
         // barDockControlRight
         // 
         this.barDockControlRight.CausesValidation = false;
         this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
         this.barDockControlRight.Location = new System.Drawing.Point(759, 29);
         this.barDockControlRight.Size = new System.Drawing.Size(0, 655);
         // 
         // m_gridControl
         // 
         this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_gridControl.Location = new System.Drawing.Point(0, 29);
         this.m_gridControl.MainView = this.m_gridView;
         this.m_gridControl.MenuManager = this.barManager;
         this.m_gridControl.Name = Resources.StringTable.GetString(1990);
         this.m_gridControl.Size = new System.Drawing.Size(759, 655);
         this.m_gridControl.TabIndex = 4;
         this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.m_gridView });
         // 
         // m_gridView
         // 
         this.m_gridView.GridControl = this.m_gridControl;
         this.m_gridView.Name = Resources.StringTable.GetString(2020);
         this.m_gridView.OptionsBehavior.Editable = false;
         this.m_gridView.OptionsBehavior.ReadOnly = true;
         this.m_gridView.OptionsCustomization.AllowColumnMoving = false;
         this.m_gridView.OptionsCustomization.AllowFilter = false;
         this.m_gridView.OptionsMenu.EnableColumnMenu = false;
         this.m_gridView.OptionsView.ColumnAutoWidth = false;
         this.m_gridView.OptionsView.ShowGroupPanel = false;
         this.m_gridView.OptionsView.ShowIndicator = false;
         // 
         // dlgExportToExcel
         // 
         this.dlgExportToExcel.DefaultExt = Resources.StringTable.GetString(2230);
         this.dlgExportToExcel.FileName = Resources.StringTable.GetString(2240);
         this.dlgExportToExcel.Filter = Resources.StringTable.GetString(2268);
         // 
         // lblMinutes
         // 
         this.lblMinutes.Caption = Resources.StringTable.GetString(768);
         this.lblMinutes.Id = 7;
         this.lblMinutes.Name = Resources.StringTable.GetString(2306);
         this.lblMinutes.TextAlignment = System.Drawing.StringAlignment.Near;
         // 
         // CtrlCustomReporting
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_gridControl);
         this.Controls.Add(this.barDockControlLeft);
         this.Controls.Add(this.barDockControlRight);
         this.Controls.Add(this.barDockControlBottom);
         this.Controls.Add(this.barDockControlTop);
         this.Name = Resources.StringTable.GetString(2338);
         this.Size = new System.Drawing.Size(759, 684);
         ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.spinAutoRefreshTime)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
