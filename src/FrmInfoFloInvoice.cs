/*
 * Shows one invoice view model in a DevExpress dialog, binds each editor to one of its properties
 * through a single BindingSource, and sets a dirty flag whenever the model raises PropertyChanged.
 * OK, or closing with unsaved changes and a Yes answer, converts the model into the server invoice
 * type and sends it through InfoFloInvoiceDB.Update. The contact fields are read-only and are
 * filled only by the contact search button. The InfoFloInvoiceViewModel property must be assigned
 * before the form loads, because OnLoad reads its InvoiceType and OnClosing detaches from it.
 * Layout is restored at construction and saved when the close goes ahead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using ServerInfoFloInvoice = PELDEBEX.ServerCluster.Module.InfoFloInvoice;

namespace PELDEBEX.Client.Reporting.Main
{
    /// <summary>
    /// Edit dialog for a single invoice; a caller sets InfoFloInvoiceViewModel, shows the form, and
    /// gets DialogResult.OK only after a successful save.
    /// </summary>
    public class FrmInfoFloInvoice : XtraForm
    {
        private readonly ILogger log = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Set by any PropertyChanged on the model and cleared only after a successful save in
        /// OnOkClick; it decides whether OK saves and whether closing asks first.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Replaced by the server's returned copy after each successful save, so Id, Timestamp and
        /// Version sent later come from that copy.
        /// </summary>
        private InfoFloInvoiceViewModel _infoFloInvoiceViewModel;

        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private BindingSource bindingSourceInfoFloInvoice;
        private TableLayoutPanel tableLayoutPanel;
        private TextEdit tbReferrerSite;
        private TextEdit teTotal;
        private DateEdit dateEditDate;
        private TextEdit tbEmailAddress;
        private TextEdit tbLastName;
        private Label lblFirstName;
        private Label lblLastName;
        private Label lblEmailAddress;
        private Label lblContactCreatedOn;
        private Label lblInvoiceType;
        private Label lblDate;
        private Label lblTotal;
        private Label lblIsRecurrence;
        private Label lblReferrerSite;
        private Label lblReferrerUrl;
        private TextEdit tbFirstName;
        private DateEdit dateEditContactCreatedOn;
        private CheckEdit cbIsRecurrence;
        private TextEdit teReferrerUrl;
        private ComboBoxEdit cbbInvoiceType;
        private Label lblInvoiceNumber;
        private SimpleButton btnContactSearch;
        private Panel panelContactCreatedOn;
        private Label lblIsPurchased;
        private CheckEdit cbIsPurchased;
        private Label lblTax;
        private TextEdit teTax;
        private Label lblCurrency;
        private TextEdit teCurrency;
        private TextEdit tbInvoiceNumber;

        /// <summary>
        /// The setter subscribes to the new model and points the binding source at it, so the
        /// editors show its values and edits write straight into it.
        /// </summary>
        public InfoFloInvoiceViewModel InfoFloInvoiceViewModel
        {
            get => _infoFloInvoiceViewModel;
            set
            {
                // A null assignment is ignored and the current model, if any, stays bound.
                if (value == null) return;
                _infoFloInvoiceViewModel = value;
                _infoFloInvoiceViewModel.PropertyChanged += OnmodelPropertyChanged;
                bindingSourceInfoFloInvoice.DataSource = _infoFloInvoiceViewModel;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because the other three steps use the controls it
        /// creates.
        /// </summary>
        public FrmInfoFloInvoice()
        {
            InitializeComponent();
            InitializeMain();
            InitializeBindings();
            InitializeHandlers();
        }

        private void InitializeMain()
        {
            this.SuspendLayout(); // Ensure no layout calculations occur during initialization
            
            // The window icon is taken from the shared image list's Report entry.
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Report]);

            // Runs after InitializeComponent, so it overrides the TopMost = true set there.
            TopMost = false;

            InitializeLayout();
            
            this.ResumeLayout(); // Resume layout calculations
            this.PerformLayout(); // Perform a single layout update
        }

        private void InitializeBindings()
        {
            // Binding to the type lets the bindings below resolve their property names before any
            // model instance exists; the property setter later swaps in the instance.
            bindingSourceInfoFloInvoice.DataSource = typeof(InfoFloInvoiceViewModel);

            // Each binding enables formatting and uses OnPropertyChanged, so the model is written
            // on every change in the editor instead of on leaving it.
            tbFirstName.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "FirstName", true, DataSourceUpdateMode.OnPropertyChanged);
            tbLastName.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "LastName", true, DataSourceUpdateMode.OnPropertyChanged);
            tbEmailAddress.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "EmailAddress", true, DataSourceUpdateMode.OnPropertyChanged);
            dateEditContactCreatedOn.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "ContactCreatedOn", true, DataSourceUpdateMode.OnPropertyChanged);
            // DataBindings[0] is the binding added just above, the only one on this control;
            // SwitchToLocalTime runs when the value goes to the editor and SwitchToUTCTime when it
            // goes back to the model.
            dateEditContactCreatedOn.DataBindings[0].Format += new ConvertEventHandler(BindingUtils.SwitchToLocalTime);
            dateEditContactCreatedOn.DataBindings[0].Parse += new ConvertEventHandler(BindingUtils.SwitchToUTCTime);
            cbIsPurchased.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "IsPurchased", true, DataSourceUpdateMode.OnPropertyChanged);
            tbInvoiceNumber.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "InvoiceNumber", true, DataSourceUpdateMode.OnPropertyChanged);
            cbbInvoiceType.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "InvoiceType", true, DataSourceUpdateMode.OnPropertyChanged);
            dateEditDate.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "Date", true, DataSourceUpdateMode.OnPropertyChanged);
            teTax.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "Tax", true, DataSourceUpdateMode.OnPropertyChanged);
            teTotal.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "Total", true, DataSourceUpdateMode.OnPropertyChanged);
            teCurrency.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "Currency", true, DataSourceUpdateMode.OnPropertyChanged);
            cbIsRecurrence.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "IsRecurrence", true, DataSourceUpdateMode.OnPropertyChanged);
            tbReferrerSite.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "ReferrerSite", true, DataSourceUpdateMode.OnPropertyChanged);
            teReferrerUrl.DataBindings.Add("EditValue", bindingSourceInfoFloInvoice, "ReferrerUrl", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void InitializeHandlers()
        {
            Load += OnLoad;
            Closing += OnClosing;
            btnOk.Click += OnOkClick;
            btnCancel.Click += OnCancelClick;
            btnContactSearch.Click += OnContactSearchClick;
            dateEditContactCreatedOn.QueryPopUp += OnDateEditContactCreatedOnQueryPopUp;
        }

        /// <summary>
        /// Cancelling the popup keeps the calendar closed; together with ReadOnly, the contact date
        /// can change only through the contact search.
        /// </summary>
        private void OnDateEditContactCreatedOnQueryPopUp(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Fills the type list from the server, then selects the model's current type.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            LoadInvoiceTypes(InfoFloInvoiceViewModel.InvoiceType);
        }

        /// <summary>
        /// Any property change marks the form dirty, including changes made in code by the contact
        /// search.
        /// </summary>
        private void OnmodelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            isDirty = true;
        }

        /// <summary>
        /// With no changes the form closes without saving and DialogResult is not set to OK.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (!isDirty)
            {
                Close();
                return;
            }
            // Disabled during the save so a second click cannot send it again; re-enabled only
            // when the save fails and the form stays open.
            btnOk.Enabled = false;
            if (SaveToServer())
            {
                // Cleared before Close so OnClosing does not ask to save a second time.
                isDirty = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                btnOk.Enabled = true;
        }

        /// <summary>
        /// Returns true when the server accepts the update; on any exception it logs, shows an
        /// error box and returns false, so callers keep the form open.
        /// </summary>
        private bool SaveToServer()
        {
            try
            {
                ServerInfoFloInvoice serverInfoFloInvoice = ServerProvider.Server.InfoFloInvoiceDB.Update(ToServerInfoFloInvoice(InfoFloInvoiceViewModel));
                // Keeps the server's copy so the next save sends the Timestamp and Version the
                // server just returned, not the stale ones. The form stops listening to the
                // caller's model it replaces.
                _infoFloInvoiceViewModel.PropertyChanged -= OnmodelPropertyChanged;
                _infoFloInvoiceViewModel = serverInfoFloInvoice.ToInfoFloInvoiceViewModel();
                return true;
            }
            catch (Exception e)
            {
                log.LogError(e, "Client: InfoFloInvoicecheckWrite(obj) is failed.");

                // The server message is prefixed with a newline and passed through Truncate(100)
                // for the body, while the title carries the message unchanged.
                string message = LanguageService.GetString("Problem trying to save to the Server.{0}", (Environment.NewLine + e.Message).Truncate(100));
                string title = LanguageService.GetString("Could not save to the Server: {0}", e.Message);

                PELDEBEXMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// When the form is dirty it asks Yes/No/Cancel: Yes saves and cancels the close if the
        /// save fails, No closes and drops the edits, Cancel keeps the form open. Layout is saved
        /// and the model handler detached only when the close goes ahead.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (isDirty)
            {
                var confirmationMessage = LanguageService.GetString("Would you like to save changes before closing?");
                var title = LanguageService.GetString("Confirm Close");
                DialogResult dialogResult = PELDEBEXMessageBox.Show(this, confirmationMessage, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
               
                if (dialogResult == DialogResult.Yes)
                {
                    // DialogResult OK is set only here and in OnOkClick, so callers can tell a
                    // saved close from a discarded one.
                    if (!SaveToServer())
                        e.Cancel = true;
                    else
                        DialogResult = DialogResult.OK;
                }
                else if (dialogResult == DialogResult.Cancel)
                    e.Cancel = true;

                if (!e.Cancel)
                {
                    Config.Layout.InstanceOf().SaveLayout(Text, Name, this);
                    _infoFloInvoiceViewModel.PropertyChanged -= OnmodelPropertyChanged;
                }
            }
            else
            {
                Config.Layout.InstanceOf().SaveLayout(Text, Name, this);
                _infoFloInvoiceViewModel.PropertyChanged -= OnmodelPropertyChanged;
            }
        }

        /// <summary>
        /// Layout is keyed by the form's Text and Name, the same keys SaveLayout uses in OnClosing.
        /// </summary>
        private void InitializeLayout()
        {
            Config.Layout.InstanceOf().LoadLayout(Text, Name, this);
        }

        /// <summary>
        /// Types are appended without clearing the list, so each call adds the server's list again;
        /// OnLoad always passes the model's value, so the "All" default is not used there.
        /// </summary>
        private void LoadInvoiceTypes(string invoiceType= "All")
        {
            var types = ServerProvider.Server.InfoFloInvoiceDB.LoadInvoiceTypes();
            foreach (string type in types)
            {
                cbbInvoiceType.Properties.Items.Add(type);
            }
            cbbInvoiceType.SelectedItem = invoiceType;
        }

        /// <summary>
        /// Opens the Contact module as a modal search and copies the chosen contact's details into
        /// the model; the module is disposed on both the cancel and the success path.
        /// </summary>
        private void OnContactSearchClick(object sender, EventArgs e)
        {
            var search = ModuleInfoCollection.InstanceOf()["Contact"].CreateModule(new LoadOptionsArgs(false, true, true, false, false), false);

            PELDEBEX.Library.FormLibrary.Common.CenterFormStartPosition((Form)search, Global.Global.FrmMain);

            // Anything other than OK leaves the model untouched.
            if (search.ShowUI(true, null, false) != DialogResult.OK)
            {
                ((IDisposable)search).Dispose();
                return;
            }

            var contactData = (ParameterEventArgs<IList<IEntityItem>>)Actions.PerformAction(search, "GetContact", this, null);
            ((IDisposable)search).Dispose();

            // Only Contact items whose Id differs from the current ContactId are applied, and each
            // one overwrites the last; with current id 5 and picks 7 then 9, the fields end up
            // holding contact 9's data.
            foreach (var entityItem in contactData.Value)
            {
                if (entityItem.EntityType == EntityType.Contact)
                {
                    var newContactId = entityItem.Id;
                    if (InfoFloInvoiceViewModel.ContactId != newContactId)
                    {
                        var contact = ContactDB.Read(newContactId);
                        InfoFloInvoiceViewModel.FirstName = contact.Contact.FirstName;
                        InfoFloInvoiceViewModel.LastName = contact.Contact.LastName;
                        InfoFloInvoiceViewModel.ContactCreatedOn = contact.Contact.CreatedOn;
                        // The ?. yields null when the extension entry is null, which clears the
                        // field.
                        InfoFloInvoiceViewModel.ReferrerUrl = contact.Extension.Extensions["RegistrationSource"]?.ToString();
                        InfoFloInvoiceViewModel.ReferrerSite = contact.Extension.Extensions["ReferrerSite"]?.ToString();
                        // ContactId is set last, after every other copied field.
                        InfoFloInvoiceViewModel.ContactId = newContactId;
                    }                   
                }
            }
        }

        /// <summary>
        /// Id, Timestamp and Version come from the held model and the other fields from vm; in the
        /// only call both are the same object. A null ContactCreatedOn is sent as
        /// DateTime.MinValue, and IsPurchased and the referrer fields go into the nested Contact
        /// object.
        /// </summary>
        private ServerInfoFloInvoice ToServerInfoFloInvoice(InfoFloInvoiceViewModel vm)
        {
            return new ServerInfoFloInvoice
            {
                Id = _infoFloInvoiceViewModel.Id,
                Contact = new InfoFloInvoiceContact
                {
                    FirstName = vm.FirstName,
                    LastName = vm.LastName,
                    CreatedOn = vm.ContactCreatedOn ?? DateTime.MinValue,
                    IsPurchased = vm.IsPurchased,
                    ReferrerSite = vm.ReferrerSite,
                    ReferrerUrl = vm.ReferrerUrl,
                },
                ContactId = vm.ContactId,
                EmailAddress = vm.EmailAddress,
                InvoiceNumber = vm.InvoiceNumber,
                InvoiceType = vm.InvoiceType,
                Date = vm.Date,
                Tax = vm.Tax,
                Total = vm.Total,
                Currency = vm.Currency,
                IsRecurrence = vm.IsRecurrence,

                Timestamp = _infoFloInvoiceViewModel.Timestamp,
                Version = _infoFloInvoiceViewModel.Version
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column, 14-row table of labels and editors; row 3 holds a panel with the
        /// contact date and the search button. The contact name, email, date, purchase flag,
        /// invoice number and referrer fields are made read-only here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnCancel = new SimpleButton();
            btnOk = new SimpleButton();
            bindingSourceInfoFloInvoice = new BindingSource(components);
            tableLayoutPanel = new TableLayoutPanel();
            tbFirstName = new TextEdit();
            tbReferrerSite = new TextEdit();
            teTotal = new TextEdit();
            dateEditDate = new DateEdit();
            tbEmailAddress = new TextEdit();
            tbLastName = new TextEdit();
            lblFirstName = new Label();
            lblLastName = new Label();
            lblContactCreatedOn = new Label();
            lblInvoiceType = new Label();
            lblDate = new Label();
            lblTotal = new Label();
            lblIsRecurrence = new Label();
            lblReferrerSite = new Label();
            lblReferrerUrl = new Label();
            cbIsRecurrence = new CheckEdit();
            teReferrerUrl = new TextEdit();
            lblEmailAddress = new Label();
            cbbInvoiceType = new ComboBoxEdit();
            tbInvoiceNumber = new TextEdit();
            panelContactCreatedOn = new Panel();
            dateEditContactCreatedOn = new DateEdit();
            btnContactSearch = new SimpleButton();
            lblIsPurchased = new Label();
            cbIsPurchased = new CheckEdit();
            lblTax = new Label();
            teTax = new TextEdit();
            lblCurrency = new Label();
            teCurrency = new TextEdit();
            lblInvoiceNumber = new Label();
            ((ISupportInitialize)bindingSourceInfoFloInvoice).BeginInit();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)tbFirstName.Properties).BeginInit();
            ((ISupportInitialize)tbReferrerSite.Properties).BeginInit();
            ((ISupportInitialize)teTotal.Properties).BeginInit();
            ((ISupportInitialize)dateEditDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dateEditDate.Properties).BeginInit();
            ((ISupportInitialize)tbEmailAddress.Properties).BeginInit();
            ((ISupportInitialize)tbLastName.Properties).BeginInit();
            ((ISupportInitialize)cbIsRecurrence.Properties).BeginInit();
            ((ISupportInitialize)teReferrerUrl.Properties).BeginInit();
            ((ISupportInitialize)cbbInvoiceType.Properties).BeginInit();
            ((ISupportInitialize)tbInvoiceNumber.Properties).BeginInit();
            panelContactCreatedOn.SuspendLayout();
            ((ISupportInitialize)dateEditContactCreatedOn.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dateEditContactCreatedOn.Properties).BeginInit();
            ((ISupportInitialize)cbIsPurchased.Properties).BeginInit();
            ((ISupportInitialize)teTax.Properties).BeginInit();
            ((ISupportInitialize)teCurrency.Properties).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(465, 450);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(380, 450);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.AllowDrop = true;
            tableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.AutoSize = true;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.Controls.Add(tbFirstName, 1, 0);
            tableLayoutPanel.Controls.Add(tbReferrerSite, 1, 12);
            tableLayoutPanel.Controls.Add(teTotal, 1, 9);
            tableLayoutPanel.Controls.Add(dateEditDate, 1, 7);
            tableLayoutPanel.Controls.Add(tbEmailAddress, 1, 2);
            tableLayoutPanel.Controls.Add(tbLastName, 1, 1);
            tableLayoutPanel.Controls.Add(lblFirstName, 0, 0);
            tableLayoutPanel.Controls.Add(lblLastName, 0, 1);
            tableLayoutPanel.Controls.Add(lblContactCreatedOn, 0, 3);
            tableLayoutPanel.Controls.Add(lblInvoiceType, 0, 6);
            tableLayoutPanel.Controls.Add(lblDate, 0, 7);
            tableLayoutPanel.Controls.Add(lblTotal, 0, 9);
            tableLayoutPanel.Controls.Add(lblIsRecurrence, 0, 11);
            tableLayoutPanel.Controls.Add(lblReferrerSite, 0, 12);
            tableLayoutPanel.Controls.Add(lblReferrerUrl, 0, 13);
            tableLayoutPanel.Controls.Add(cbIsRecurrence, 1, 11);
            tableLayoutPanel.Controls.Add(teReferrerUrl, 1, 13);
            tableLayoutPanel.Controls.Add(lblEmailAddress, 0, 2);
            tableLayoutPanel.Controls.Add(cbbInvoiceType, 1, 6);
            tableLayoutPanel.Controls.Add(tbInvoiceNumber, 1, 5);
            tableLayoutPanel.Controls.Add(panelContactCreatedOn, 1, 3);
            tableLayoutPanel.Controls.Add(lblIsPurchased, 0, 4);
            tableLayoutPanel.Controls.Add(cbIsPurchased, 1, 4);
            tableLayoutPanel.Controls.Add(lblTax, 0, 8);
            tableLayoutPanel.Controls.Add(teTax, 1, 8);
            tableLayoutPanel.Controls.Add(lblCurrency, 0, 10);
            tableLayoutPanel.Controls.Add(teCurrency, 1, 10);
            tableLayoutPanel.Controls.Add(lblInvoiceNumber, 0, 5);
            tableLayoutPanel.Location = new Point(20, 20);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 14;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size = new Size(520, 420);
            tableLayoutPanel.TabIndex = 0;
            // 
            // tbFirstName
            // 
            tbFirstName.Dock = DockStyle.Fill;
            tbFirstName.Location = new Point(117, 5);
            tbFirstName.Margin = new Padding(3, 5, 3, 5);
            tbFirstName.Name = "tbFirstName";
            tbFirstName.Properties.ReadOnly = true;
            tbFirstName.Size = new Size(400, 20);
            tbFirstName.TabIndex = 10;
            // 
            // tbReferrerSite
            // 
            tbReferrerSite.Dock = DockStyle.Fill;
            tbReferrerSite.Location = new Point(117, 363);
            tbReferrerSite.Name = "tbReferrerSite";
            tbReferrerSite.Properties.ReadOnly = true;
            tbReferrerSite.Size = new Size(400, 20);
            tbReferrerSite.TabIndex = 18;
            // 
            // teTotal
            // 
            teTotal.Dock = DockStyle.Fill;
            teTotal.Location = new Point(117, 275);
            teTotal.Margin = new Padding(3, 5, 3, 5);
            teTotal.Name = "teTotal";
            teTotal.Size = new Size(400, 20);
            teTotal.TabIndex = 16;
            // 
            // dateEditDate
            // 
            dateEditDate.EditValue = null;
            dateEditDate.Location = new Point(117, 215);
            dateEditDate.Margin = new Padding(3, 5, 3, 5);
            dateEditDate.Name = "dateEditDate";
            dateEditDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditDate.Size = new Size(170, 20);
            dateEditDate.TabIndex = 15;
            // 
            // tbEmailAddress
            // 
            tbEmailAddress.Dock = DockStyle.Fill;
            tbEmailAddress.Location = new Point(117, 65);
            tbEmailAddress.Margin = new Padding(3, 5, 3, 5);
            tbEmailAddress.Name = "tbEmailAddress";
            tbEmailAddress.Properties.ReadOnly = true;
            tbEmailAddress.Size = new Size(400, 20);
            tbEmailAddress.TabIndex = 12;
            // 
            // tbLastName
            // 
            tbLastName.Dock = DockStyle.Fill;
            tbLastName.Location = new Point(117, 35);
            tbLastName.Margin = new Padding(3, 5, 3, 5);
            tbLastName.Name = "tbLastName";
            tbLastName.Properties.ReadOnly = true;
            tbLastName.Size = new Size(400, 20);
            tbLastName.TabIndex = 11;
            // 
            // lblFirstName
            // 
            lblFirstName.AutoSize = true;
            lblFirstName.Location = new Point(3, 9);
            lblFirstName.Margin = new Padding(3, 9, 3, 8);
            lblFirstName.Name = "lblFirstName";
            lblFirstName.Size = new Size(62, 13);
            lblFirstName.TabIndex = 0;
            lblFirstName.Text = "First Name:";
            lblFirstName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLastName
            // 
            lblLastName.AutoSize = true;
            lblLastName.Location = new Point(3, 39);
            lblLastName.Margin = new Padding(3, 9, 3, 8);
            lblLastName.Name = "lblLastName";
            lblLastName.Size = new Size(61, 13);
            lblLastName.TabIndex = 1;
            lblLastName.Text = "Last Name:";
            lblLastName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblContactCreatedOn
            // 
            lblContactCreatedOn.AutoSize = true;
            lblContactCreatedOn.Location = new Point(3, 99);
            lblContactCreatedOn.Margin = new Padding(3, 9, 3, 8);
            lblContactCreatedOn.Name = "lblContactCreatedOn";
            lblContactCreatedOn.Size = new Size(108, 13);
            lblContactCreatedOn.TabIndex = 3;
            lblContactCreatedOn.Text = "Contact Created On:";
            lblContactCreatedOn.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblInvoiceType
            // 
            lblInvoiceType.AutoSize = true;
            lblInvoiceType.Location = new Point(3, 189);
            lblInvoiceType.Margin = new Padding(3, 9, 3, 8);
            lblInvoiceType.Name = "lblInvoiceType";
            lblInvoiceType.Size = new Size(73, 13);
            lblInvoiceType.TabIndex = 4;
            lblInvoiceType.Text = "Invoice Type:";
            lblInvoiceType.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new Point(3, 219);
            lblDate.Margin = new Padding(3, 9, 3, 8);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(65, 13);
            lblDate.TabIndex = 5;
            lblDate.Text = "Date:";
            lblDate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Location = new Point(3, 279);
            lblTotal.Margin = new Padding(3, 9, 3, 8);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(66, 13);
            lblTotal.TabIndex = 6;
            lblTotal.Text = "Total:";
            lblTotal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblIsRecurrence
            // 
            lblIsRecurrence.AutoSize = true;
            lblIsRecurrence.Location = new Point(3, 339);
            lblIsRecurrence.Margin = new Padding(3, 9, 3, 8);
            lblIsRecurrence.Name = "lblIsRecurrence";
            lblIsRecurrence.Size = new Size(78, 13);
            lblIsRecurrence.TabIndex = 7;
            lblIsRecurrence.Text = "Is Recurrence:";
            lblIsRecurrence.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblReferrerSite
            // 
            lblReferrerSite.AutoSize = true;
            lblReferrerSite.Location = new Point(3, 369);
            lblReferrerSite.Margin = new Padding(3, 9, 3, 8);
            lblReferrerSite.Name = "lblReferrerSite";
            lblReferrerSite.Size = new Size(73, 13);
            lblReferrerSite.TabIndex = 8;
            lblReferrerSite.Text = "Referrer Site:";
            lblReferrerSite.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblReferrerUrl
            // 
            lblReferrerUrl.AutoSize = true;
            lblReferrerUrl.Location = new Point(3, 399);
            lblReferrerUrl.Margin = new Padding(3, 9, 3, 8);
            lblReferrerUrl.Name = "lblReferrerUrl";
            lblReferrerUrl.Size = new Size(74, 13);
            lblReferrerUrl.TabIndex = 9;
            lblReferrerUrl.Text = "Referrer Url:";
            lblReferrerUrl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cbIsRecurrence
            // 
            cbIsRecurrence.Location = new Point(117, 335);
            cbIsRecurrence.Margin = new Padding(3, 5, 3, 5);
            cbIsRecurrence.Name = "cbIsRecurrence";
            cbIsRecurrence.Properties.Caption = "";
            cbIsRecurrence.Size = new Size(75, 20);
            cbIsRecurrence.TabIndex = 17;
            // 
            // teReferrerUrl
            // 
            teReferrerUrl.Dock = DockStyle.Fill;
            teReferrerUrl.Location = new Point(117, 395);
            teReferrerUrl.Margin = new Padding(3, 5, 3, 5);
            teReferrerUrl.Name = "teReferrerUrl";
            teReferrerUrl.Properties.ReadOnly = true;
            teReferrerUrl.Size = new Size(400, 20);
            teReferrerUrl.TabIndex = 19;
            // 
            // lblEmailAddress
            // 
            lblEmailAddress.AutoSize = true;
            lblEmailAddress.Location = new Point(3, 69);
            lblEmailAddress.Margin = new Padding(3, 9, 3, 8);
            lblEmailAddress.Name = "lblEmailAddress";
            lblEmailAddress.Size = new Size(77, 13);
            lblEmailAddress.TabIndex = 2;
            lblEmailAddress.Text = "Email Address:";
            lblEmailAddress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cbbInvoiceType
            // 
            cbbInvoiceType.Location = new Point(117, 185);
            cbbInvoiceType.Margin = new Padding(3, 5, 3, 5);
            cbbInvoiceType.Name = "cbbInvoiceType";
            cbbInvoiceType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbbInvoiceType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbbInvoiceType.Size = new Size(170, 20);
            cbbInvoiceType.TabIndex = 14;
            // 
            // tbInvoiceNumber
            // 
            tbInvoiceNumber.Dock = DockStyle.Fill;
            tbInvoiceNumber.Location = new Point(117, 155);
            tbInvoiceNumber.Margin = new Padding(3, 5, 3, 5);
            tbInvoiceNumber.Name = "tbInvoiceNumber";
            tbInvoiceNumber.Properties.ReadOnly = true;
            tbInvoiceNumber.Size = new Size(400, 20);
            tbInvoiceNumber.TabIndex = 21;
            // 
            // panelContactCreatedOn
            // 
            panelContactCreatedOn.Controls.Add(dateEditContactCreatedOn);
            panelContactCreatedOn.Controls.Add(btnContactSearch);
            panelContactCreatedOn.Dock = DockStyle.Fill;
            panelContactCreatedOn.Location = new Point(114, 90);
            panelContactCreatedOn.Margin = new Padding(0);
            panelContactCreatedOn.Name = "panelContactCreatedOn";
            panelContactCreatedOn.Size = new Size(406, 30);
            panelContactCreatedOn.TabIndex = 23;
            // 
            // dateEditContactCreatedOn
            // 
            dateEditContactCreatedOn.EditValue = null;
            dateEditContactCreatedOn.Location = new Point(3, 5);
            dateEditContactCreatedOn.Margin = new Padding(3, 5, 3, 5);
            dateEditContactCreatedOn.Name = "dateEditContactCreatedOn";
            dateEditContactCreatedOn.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditContactCreatedOn.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dateEditContactCreatedOn.Properties.DisplayFormat.FormatString = "G";
            dateEditContactCreatedOn.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dateEditContactCreatedOn.Properties.ReadOnly = true;
            dateEditContactCreatedOn.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            dateEditContactCreatedOn.Size = new Size(170, 20);
            dateEditContactCreatedOn.TabIndex = 13;
            // 
            // btnContactSearch
            // 
            btnContactSearch.Location = new Point(177, 4);
            btnContactSearch.Margin = new Padding(4, 3, 3, 3);
            btnContactSearch.Name = "btnContactSearch";
            btnContactSearch.Size = new Size(75, 23);
            btnContactSearch.TabIndex = 22;
            btnContactSearch.Text = "...";
            // 
            // lblIsPurchased
            // 
            lblIsPurchased.AutoSize = true;
            lblIsPurchased.Location = new Point(3, 129);
            lblIsPurchased.Margin = new Padding(3, 9, 3, 8);
            lblIsPurchased.Name = "lblIsPurchased";
            lblIsPurchased.Size = new Size(73, 13);
            lblIsPurchased.TabIndex = 7;
            lblIsPurchased.Text = "Is Purchased:";
            lblIsPurchased.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cbIsPurchased
            // 
            cbIsPurchased.Location = new Point(117, 125);
            cbIsPurchased.Margin = new Padding(3, 5, 3, 5);
            cbIsPurchased.Name = "cbIsPurchased";
            cbIsPurchased.Properties.Caption = "";
            cbIsPurchased.Properties.ReadOnly = true;
            cbIsPurchased.Size = new Size(75, 20);
            cbIsPurchased.TabIndex = 17;
            // 
            // lblTax
            // 
            lblTax.AutoSize = true;
            lblTax.Location = new Point(3, 249);
            lblTax.Margin = new Padding(3, 9, 3, 8);
            lblTax.Name = "lblTax";
            lblTax.Size = new Size(60, 13);
            lblTax.TabIndex = 6;
            lblTax.Text = "Tax:";
            lblTax.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // teTax
            // 
            teTax.Dock = DockStyle.Fill;
            teTax.Location = new Point(117, 245);
            teTax.Margin = new Padding(3, 5, 3, 5);
            teTax.Name = "teTax";
            teTax.Size = new Size(400, 20);
            teTax.TabIndex = 16;
            // 
            // lblCurrency
            // 
            lblCurrency.AutoSize = true;
            lblCurrency.Location = new Point(3, 309);
            lblCurrency.Margin = new Padding(3, 9, 3, 8);
            lblCurrency.Name = "lblCurrency";
            lblCurrency.Size = new Size(86, 13);
            lblCurrency.TabIndex = 6;
            lblCurrency.Text = "Currency:";
            lblCurrency.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // teCurrency
            // 
            teCurrency.Dock = DockStyle.Fill;
            teCurrency.Location = new Point(117, 303);
            teCurrency.Name = "teCurrency";
            teCurrency.Size = new Size(400, 20);
            teCurrency.TabIndex = 16;
            // 
            // lblInvoiceNumber
            // 
            lblInvoiceNumber.AutoSize = true;
            lblInvoiceNumber.Location = new Point(3, 159);
            lblInvoiceNumber.Margin = new Padding(3, 9, 3, 8);
            lblInvoiceNumber.Name = "lblInvoiceNumber";
            lblInvoiceNumber.Size = new Size(86, 13);
            lblInvoiceNumber.TabIndex = 20;
            lblInvoiceNumber.Text = "Invoice Number:";
            lblInvoiceNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmInfoFloInvoice
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(558, 491);
            Controls.Add(tableLayoutPanel);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            MinimumSize = new Size(560, 523);
            Name = "FrmInfoFloInvoice";
            Text = "InfoFlo Invoice";
            TopMost = true;
            ((ISupportInitialize)bindingSourceInfoFloInvoice).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)tbFirstName.Properties).EndInit();
            ((ISupportInitialize)tbReferrerSite.Properties).EndInit();
            ((ISupportInitialize)teTotal.Properties).EndInit();
            ((ISupportInitialize)dateEditDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dateEditDate.Properties).EndInit();
            ((ISupportInitialize)tbEmailAddress.Properties).EndInit();
            ((ISupportInitialize)tbLastName.Properties).EndInit();
            ((ISupportInitialize)cbIsRecurrence.Properties).EndInit();
            ((ISupportInitialize)teReferrerUrl.Properties).EndInit();
            ((ISupportInitialize)cbbInvoiceType.Properties).EndInit();
            ((ISupportInitialize)tbInvoiceNumber.Properties).EndInit();
            panelContactCreatedOn.ResumeLayout(false);
            ((ISupportInitialize)dateEditContactCreatedOn.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dateEditContactCreatedOn.Properties).EndInit();
            ((ISupportInitialize)cbIsPurchased.Properties).EndInit();
            ((ISupportInitialize)teTax.Properties).EndInit();
            ((ISupportInitialize)teCurrency.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
