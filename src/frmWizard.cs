/*
 * Runs a DevExpress wizard that creates or edits a Reporting object across a name page, a
 * search-conditions page and a search-options page; the latter two host UI from the advanced
 * search and search options modules. A caller must call NewReport or EditReport before showing the
 * form, because Load reads Report to fill the text boxes and modules. On each forward move the
 * page's PageValidating handler checks it and, for module pages, keeps the module's output in the
 * page Tag. The SelectedPageChanging handler then copies that data into Report. DialogResult stays
 * Cancel unless Finish is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Search.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Library;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Reporting.Main
{
    using Global = PELDEBEX.Client.Global.Global;
    using Reporting = PELDEBEX.ServerCluster.Reporting.Reporting;
    using ReportingLayout = PELDEBEX.ServerCluster.Reporting.ReportingLayout;
    using ResultType = PELDEBEX.ServerCluster.Search.ResultType;
    using SearchOptions = PELDEBEX.ServerCluster.Search.SearchOptions;

    public class frmWizard : XtraForm
	{
        /// <summary>
        /// Result-type flag combination given as Options.Type to a report created here, or to a
        /// copied report that has no options.
        /// </summary>
        private const ResultType DefaultResultTypes = (ResultType)2092927;

        /// <summary>
        /// Module hosted inside advSearchWizardPage; it receives the report's conditions on Load
        /// and returns the edited ones through ModuleAction.Get.
        /// </summary>
        private IModule advSearchWizard;
        /// <summary>
        /// Module hosted inside searchOptionsWizardPage; it receives options and field widths on
        /// Load and the combined condition types after the conditions page, and returns its
        /// snapshot through ModuleAction.Get.
        /// </summary>
        private IModule searchOptionsWizard;
        private IContainer components;
        private WizardControl wizard;
        private WelcomeWizardPage welcomeWizardPage;
        private WizardPage basicInfoWizardPage;
        private CompletionWizardPage completionWizardPage;
        private WizardPage advSearchWizardPage;
        private LabelControl lblDescription;
        private MemoEdit txtDescription;
        private TextEdit txtName;
        private LabelControl lblName;
        private WizardPage searchOptionsWizardPage;

		#region "Class Properties"
		/// <summary>
		/// Null until NewReport or EditReport runs; FrmWizard_Load and the page-leave logic
		/// dereference it, so one of them must be called before the form is shown. The wizard
		/// writes into this same object.
		/// </summary>
		public PELDEBEX.ServerCluster.Reporting.Reporting Report { get; private set; }

        /// <summary>
        /// Adopts the given report and fills in any missing options, field names, layout or field
        /// widths with the defaults NewReport uses, so a report lacking them can still be loaded
        /// into the modules. Parts already present are kept, and AuthorId is reset to the current
        /// user only when Options was missing.
        /// </summary>
        public void EditReport(Reporting report)
        {
            Report = report;

            //For Copy
            if (Report.Options == null)
            {
                Report.Options = new SearchOptions
                {
                    PageNumber = 0,
                    Type = DefaultResultTypes,
                    UserId = Global.LoginUserId
                };

                Report.AuthorId = Global.LoginUserId;
                Report.Options.DateRange = 0;
                Report.Options.LastNumberOfDays = 90;
                Report.Options.PageSize = 1000;
            }

            //For Copy
            if (Report.Options.FieldNames == null)
            {
                // Clone() is used instead of assigning the SearchConfig defaults directly, because
                // WizardPageLeave later calls Remove on these collections.
                Report.Options.FieldNames = SearchConfig.SearchOptions.FieldNames.Clone();
            }

            //For Copy
            if (Report.Layout == null)
            {
                Report.Layout = new ReportingLayout();
            }

            //For Copy
            if (Report.Layout.FieldWidths == null)
            {
                Report.Layout.FieldWidths = SearchConfig.FieldWidths.Clone();
            }
        }

        /// <summary>
        /// Create new report
        /// </summary>
        /// <returns></returns>
        public Reporting NewReport()
        {
            Report = new Reporting
            {
                Options = new SearchOptions
                {
                    PageNumber = 0,
                    Type = DefaultResultTypes,
                    UserId = Global.LoginUserId
                }
            };

            Report.AuthorId = Global.LoginUserId;
            Report.Options.DateRange = 0;
            Report.Options.LastNumberOfDays = 90;
            Report.Options.PageSize = 1000;
            Report.Options.FieldNames = SearchConfig.SearchOptions.FieldNames.Clone();
            Report.Layout = new ReportingLayout { FieldWidths = SearchConfig.FieldWidths.Clone() };
            // CreatedOn is set only for new reports; EditReport leaves the existing value.
            Report.CreatedOn = DateTime.Now.ToLocalTime();

            return Report;
        }
		#endregion

		#region "Class Constructor"
		/// <summary>
		/// Controls are built first because the modules are placed into the wizard pages and the
		/// handlers attach to them. DialogResult starts as Cancel, so closing the form any way
		/// other than Finish reports Cancel.
		/// </summary>
		public frmWizard()
        {
			InitializeComponent();

            InitializeModules();

            InitializeEvents();

            DialogResult = DialogResult.Cancel;
        }
		#endregion

		#region "Private Methods"
		private void InitializeModules()
        {
            advSearchWizard = ModuleInfoCollection.InstanceOf()[ModuleId.AdvanceSearch].CreateModule();
            advSearchWizard.ShowUI(false, advSearchWizardPage, true);

            searchOptionsWizard = ModuleInfoCollection.InstanceOf()[ModuleId.SearchOptions].CreateModule();
            searchOptionsWizard.ShowUI(false, searchOptionsWizardPage, true);

            // Opening on the basic info page skips the welcome page. Forward moves from here pass
            // the conditions page before the options page, so Report.Conditions is set before the
            // options page is left.
            wizard.SelectedPage = basicInfoWizardPage;

            // The boxes are only cleared here; FrmWizard_Load fills them from Report.
            txtName.Text = "";
            txtDescription.Text = "";

            ApplyLanguage();
        }

        private void InitializeEvents()
        {
            Load += new EventHandler(FrmWizard_Load);
            wizard.FinishClick += new CancelEventHandler(Wizard_FinishClick);
            wizard.SelectedPageChanging += new WizardPageChangingEventHandler(Wizard_SelectedPageChanging);
            wizard.SelectedPageChanged += new WizardPageChangedEventHandler(Wizard_SelectedPageChanged);
            basicInfoWizardPage.PageValidating += new WizardPageValidatingEventHandler(BasicInfoWizardPage_PageValidating);
            advSearchWizardPage.PageValidating += new WizardPageValidatingEventHandler(AdvSearchWizardPage_PageValidating);
            searchOptionsWizardPage.PageValidating += new WizardPageValidatingEventHandler(SearchOptionsWizardPage_PageValidating);
            LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageChanged);
        }

        /// <summary>
        /// Pushes the current Report into the UI: conditions go to the advanced search module as an
        /// Edit action, and options plus field widths go to the search options module as a New
        /// action. Report.Layout must be non-null, which NewReport and EditReport guarantee.
        /// </summary>
        private void FrmWizard_Load(object sender, EventArgs e)
        {
            txtName.Text = Report.Name;
            txtDescription.Text = Report.Description;

            AdvancedSearchConditionArgs conditionArgs = new AdvancedSearchConditionArgs(Report.Conditions);
            advSearchWizard.PerformAction(ModuleAction.Edit, this, conditionArgs);

            SearchOptionsArgs optionsArgs = new SearchOptionsArgs(Report.Options, Report.Layout.FieldWidths, true);
            searchOptionsWizard.PerformAction(ModuleAction.New, this, optionsArgs);
        }

        private void SearchOptionsWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            ValidatePage(searchOptionsWizardPage, e);
        }

        private void Wizard_FinishClick(object sender, CancelEventArgs e)
        {
            // Only this handler sets OK, which the caller reads as the dialog result.
            DialogResult = DialogResult.OK;
        }

        private void Wizard_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Going back neither validates nor saves the page; its edits stay in the controls and
            // are saved on the next forward move.
            if (e.Direction == Direction.Backward)
            {
                return;
            }

            // PrevPage is the page being left. Validation has already stored its results in Tag
            // for WizardPageLeave to read.
            WizardPageLeave(e.PrevPage);
        }

        private void Wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            BackupPageSelection(e);
            WizardPageEnter(e.Page);
        }

        private void BasicInfoWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            ValidatePage(basicInfoWizardPage, e);
        }

        private void AdvSearchWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {          
            ValidatePage(advSearchWizardPage, e);
        }

        /// <summary>
        /// Only the basic info page gets focus handling: the caret goes to the start of the name
        /// without selecting text.
        /// </summary>
        private void WizardPageEnter(BaseWizardPage page)
        {
            if (page == basicInfoWizardPage)
            {
                txtName.Focus();
                txtName.SelectionStart = 0;
                txtName.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Backward moves are never blocked, so the user can always return to earlier pages.
        /// Setting e.Valid to false keeps the wizard on the page and shows ErrorText.
        /// </summary>
        private void ValidatePage(BaseWizardPage page, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                return;
            }

            if (page == basicInfoWizardPage)
            {
                // A name that is empty or only whitespace blocks the move; the description is
                // optional.
                if (string.IsNullOrWhiteSpace(txtName.Text))
                {
                    e.Valid = false;
                    e.ErrorText = "Desktop Forensics cannot continue until you provide the details below.";
                }
            }
            else if (page == advSearchWizardPage)
            {
                // The module returns object, so the result is cast. Each top-level condition is
                // then walked depth-first with a stack through any nested group conditions.
                AdvancedSearchConditionArgs advSearchArgs = (AdvancedSearchConditionArgs)advSearchWizard.PerformAction(ModuleAction.Get, this, null);

                foreach (ServerCluster.Search.Condition condition in advSearchArgs.Conditions)
                {
                    Stack<ServerCluster.Search.Condition> conditionStack = new Stack<ServerCluster.Search.Condition>();

                    conditionStack.Push(condition);

                    while (conditionStack.Count > 0)
                    {
                        ServerCluster.Search.Condition item = conditionStack.Pop();

                        // Group conditions are not checked themselves, only their leaves, so an
                        // empty group passes.
                        if (item.IsGroupCondition)
                        {
                            foreach (ServerCluster.Search.Condition subItem in item.GroupConditions)
                            {
                                conditionStack.Push(subItem);
                            }
                        }
                        else
                        {
                            // A leaf is incomplete when its Type is zero, it has no Field, or it
                            // has neither a Value nor a ValueId. For example, a group holding one
                            // complete leaf and one leaf with a null Field fails on the second.
                            if (item.Type == 0 || item.Field == null || (item.Value == null && item.ValueId == Guid.Empty))
                            {
                                e.Valid = false;
                                e.ErrorText = "Remove empty attribute/value condition. If using list, make sure you click on the value for each.";
                                // This break only leaves the while loop; the e.Valid check below
                                // stops the outer foreach, so the first incomplete condition found
                                // sets the message.
                                break;
                            }
                        }
                    }

                    if (!e.Valid)
                    {
                        break;
                    }
                }

                // The conditions are stored even when the page is invalid, but the wizard does not
                // leave the page in that case, so WizardPageLeave does not read them.
                advSearchWizardPage.Tag = advSearchArgs.Conditions;
            }
            else if (page == searchOptionsWizardPage)
            {
                SearchOptionsArgs searchOptionsArgs = (SearchOptionsArgs)searchOptionsWizard.PerformAction(ModuleAction.Get, this, null);
                // The module's snapshot is stored now so that WizardPageLeave can apply it as the
                // page is left.
                searchOptionsWizardPage.Tag = searchOptionsArgs;
            }
        }

        /// <summary>
        /// Copies a page's stored data into Report as the wizard moves forward off that page; other
        /// pages are ignored.
        /// </summary>
        private void WizardPageLeave(BaseWizardPage page)
        {
            if (page == basicInfoWizardPage)
            {
                Report.Name = txtName.Text.Trim();
                Report.Description = txtDescription.Text.Trim();
            }
            else if (page == advSearchWizardPage)
            {
                // Tag holds the list stored by ValidatePage for this page.
                Report.Conditions = (List<ServerCluster.Search.Condition>)advSearchWizardPage.Tag;

                // ORs the Type of each top-level condition, for example types 1 and 4 give 5, and
                // an empty list gives 0. The result is passed to the search options module.
                ResultType resultTypes = 0;
                foreach (ServerCluster.Search.Condition condition in Report.Conditions)
                {
                    resultTypes |= condition.Type;
                }

                searchOptionsWizard.PerformAction(ModuleAction.New, this, new ResultTypesArgs(resultTypes));
            }
            else if (page == searchOptionsWizardPage)
            {
                SearchOptionsArgs args = (SearchOptionsArgs) searchOptionsWizardPage.Tag;
                // The module's snapshot replaces the options, and a new layout object is built
                // around its field widths.
                Report.Options = args.Options;
                Report.Layout = new ReportingLayout { FieldWidths = args.FieldWidths };

                // The union of condition types is recomputed, and every ResultType value sharing
                // no bit with it is removed from FieldNames and FieldWidths. With a union of 5, a
                // member valued 2 is removed while members valued 4 or 6 are kept.
                ResultType type = 0;
                foreach (ServerCluster.Search.Condition condition in Report.Conditions)
                {
                    type |= condition.Type;
                }

                List<ResultType> unusedTypes = new List<ResultType>();
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                {
                    if ((type & resultType) == 0)
                    {
                        unusedTypes.Add(resultType);
                    }
                }

                foreach (ResultType resultType in unusedTypes)
                {
                    Report.Options.FieldNames.Remove(resultType);
                    Report.Layout.FieldWidths.Remove(resultType);
                }
            }
        }

        private void BackupPageSelection(WizardPageChangedEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                return;
            }

            if (Report.Id == Guid.Empty)
            {
                return;
            }
        }

        private void LanguageChanged(object sender, string e)
        {
            // LanguageChanged may be raised off the UI thread; BeginInvoke queues ApplyLanguage on
            // the form's thread without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ApplyLanguage));
                return;
            }

            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
        }
        #endregion

        #region "Class Dispose"
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes from the LanguageService event so that it no longer holds a
                // reference to the disposed form.
                LanguageService.LanguageChanged -= LanguageChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Designer"
        /// <summary>
        /// Pages.AddRange sets the navigation order of welcome, basic info, conditions, options and
        /// completion, which differs from the order in which pages are added to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmWizard));
            this.wizard = new WizardControl();
            this.welcomeWizardPage = new WelcomeWizardPage();
            this.basicInfoWizardPage = new WizardPage();
            this.lblDescription = new LabelControl();
            this.txtDescription = new MemoEdit();
            this.txtName = new TextEdit();
            this.lblName = new LabelControl();
            this.completionWizardPage = new CompletionWizardPage();
            this.advSearchWizardPage = new WizardPage();
            this.searchOptionsWizardPage = new WizardPage();
            ((ISupportInitialize)(this.wizard)).BeginInit();
            this.wizard.SuspendLayout();
            this.basicInfoWizardPage.SuspendLayout();
            ((ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.welcomeWizardPage);
            this.wizard.Controls.Add(this.basicInfoWizardPage);
            this.wizard.Controls.Add(this.completionWizardPage);
            this.wizard.Controls.Add(this.advSearchWizardPage);
            this.wizard.Controls.Add(this.searchOptionsWizardPage);
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.Location = new Point(0, 0);
            this.wizard.Margin = new Padding(3, 4, 3, 4);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new BaseWizardPage[] {
            this.welcomeWizardPage,
            this.basicInfoWizardPage,
            this.advSearchWizardPage,
            this.searchOptionsWizardPage,
            this.completionWizardPage});
            this.wizard.Size = new Size(954, 775);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Margin = new Padding(3, 4, 3, 4);
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new Size(737, 626);
            // 
            // basicInfoWizardPage
            // 
            this.basicInfoWizardPage.Controls.Add(this.lblDescription);
            this.basicInfoWizardPage.Controls.Add(this.txtDescription);
            this.basicInfoWizardPage.Controls.Add(this.txtName);
            this.basicInfoWizardPage.Controls.Add(this.lblName);
            this.basicInfoWizardPage.DescriptionText = "Enter a name and a description for the report.";
            this.basicInfoWizardPage.Margin = new Padding(3, 4, 3, 4);
            this.basicInfoWizardPage.Name = "basicInfoWizardPage";
            this.basicInfoWizardPage.Size = new Size(922, 619);
            this.basicInfoWizardPage.Text = "Basic Information";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(58, 127);
            this.lblDescription.Margin = new Padding(3, 4, 3, 4);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(109, 16);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(58, 150);
            this.txtDescription.Margin = new Padding(3, 4, 3, 4);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(601, 258);
            this.txtDescription.TabIndex = 3;
            // 
            // txtName
            // 
            this.txtName.Location = new Point(58, 73);
            this.txtName.Margin = new Padding(3, 4, 3, 4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(387, 22);
            this.txtName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.Location = new Point(58, 49);
            this.lblName.Margin = new Padding(3, 4, 3, 4);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(79, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Margin = new Padding(3, 4, 3, 4);
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.Size = new Size(737, 626);
            // 
            // advSearchWizardPage
            // 
            this.advSearchWizardPage.DescriptionText = "Define the conditions used to find the report's results.";
            this.advSearchWizardPage.Margin = new Padding(3, 4, 3, 4);
            this.advSearchWizardPage.Name = "advSearchWizardPage";
            this.advSearchWizardPage.Size = new Size(922, 619);
            this.advSearchWizardPage.Text = "Search Conditions";
            // 
            // searchOptionsWizardPage
            // 
            this.searchOptionsWizardPage.DescriptionText = "Choose the options and fields of the report.";
            this.searchOptionsWizardPage.Margin = new Padding(3, 4, 3, 4);
            this.searchOptionsWizardPage.Name = "searchOptionsWizardPage";
            this.searchOptionsWizardPage.Size = new Size(922, 619);
            this.searchOptionsWizardPage.Text = "Search Options";
            // 
            // frmWizard
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(954, 775);
            this.Controls.Add(this.wizard);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "frmWizard";
            this.Text = "Report Wizard";
            ((ISupportInitialize)(this.wizard)).EndInit();
            this.wizard.ResumeLayout(false);
            this.basicInfoWizardPage.ResumeLayout(false);
            this.basicInfoWizardPage.PerformLayout();
            ((ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
