// Stand-ins for the shell's own modules that the reporting dialogs open: advanced search (one
// condition a line), search options (the given options and widths, narrowed to the kinds in use,
// with the defaults of a kind in use that they lack) and contact search (a list of the stored
// contacts to pick from). Each is a small WinForms UI that a test can drive through its public
// members.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Search.EventArgs;
using PELDEBEX.Client.Library;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Client.Framework.Modules
{
	// Conditions, one a line: kind, field, value. Edit/New take an AdvancedSearchConditionArgs,
	// Get gives one back with a condition per line (an unfilled line gives an empty condition).
	public sealed class AdvancedSearchModule : UserControl, IModule
	{
		private readonly FlowLayoutPanel m_lines;
		private readonly List<Condition> m_groups = new List<Condition>();

		public AdvancedSearchModule()
		{
			m_lines = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			var add = new Button { Text = "Add condition", Dock = DockStyle.Top, Height = 28 };
			add.Click += (s, e) => AddLine();
			Controls.Add(m_lines);
			Controls.Add(add);
			LastCreated = this;
		}

		// The module the shell created last (for tests that drive a dialog hosting it).
		public static AdvancedSearchModule LastCreated { get; private set; }

		public IReadOnlyList<ConditionLine> Lines => m_lines.Controls.OfType<ConditionLine>().ToList();

		// Adds a line as the user would fill it in (kind 0 / null field / null value leave it unfilled).
		public ConditionLine AddCondition(ResultType kind, string field, object value, ConditionOperator op = ConditionOperator.Contains)
		{
			var line = AddLine();
			line.Kind = kind;
			line.Field = field;
			line.Operator = op;
			line.Value = value?.ToString();
			return line;
		}

		public void ClearConditions()
		{
			m_groups.Clear();
			foreach (var line in Lines)
			{
				m_lines.Controls.Remove(line);
				line.Dispose();
			}
		}

		private ConditionLine AddLine()
		{
			var line = new ConditionLine();
			line.RemoveClicked += (s, e) =>
			{
				m_lines.Controls.Remove(line);
				line.Dispose();
			};
			m_lines.Controls.Add(line);
			return line;
		}

		public DialogResult ShowUI(bool modal, Control container, bool embedded)
		{
			Dock = DockStyle.Fill;
			container.Controls.Add(this);
			return DialogResult.None;
		}

		public object PerformAction(string action, object sender, System.EventArgs args)
		{
			switch (action)
			{
				case ModuleAction.New:
				case ModuleAction.Edit:
					ClearConditions();
					foreach (var condition in (args as AdvancedSearchConditionArgs)?.Conditions ?? new List<Condition>())
					{
						if (condition.IsGroupCondition)
						{
							// A group has no line of its own; it is handed back as it came.
							m_groups.Add(condition);
						}
						else
						{
							AddCondition(condition.Type, condition.Field, condition.Value, condition.Operator);
						}
					}
					return null;
				case ModuleAction.Get:
					var conditions = Lines.Select(l => l.ToCondition()).ToList();
					conditions.AddRange(m_groups);
					return new AdvancedSearchConditionArgs(conditions);
				default:
					return null;
			}
		}
	}

	// One condition line: kind, field (of that kind, from the field schema) and value.
	public sealed class ConditionLine : UserControl
	{
		private readonly ComboBox m_kind;
		private readonly ComboBox m_field;
		private readonly ComboBox m_operator;
		private readonly TextBox m_value;

		public ConditionLine()
		{
			Size = new Size(720, 30);
			m_kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(0, 3), Width = 140 };
			m_field = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(146, 3), Width = 170, DisplayMember = "Caption" };
			m_operator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(322, 3), Width = 90 };
			m_value = new TextBox { Location = new Point(418, 3), Width = 250 };
			var remove = new Button { Text = "X", Location = new Point(674, 2), Size = new Size(30, 24) };
			remove.Click += (s, e) => RemoveClicked?.Invoke(this, System.EventArgs.Empty);
			m_kind.Items.AddRange(FieldSchema.Fields.Select(f => (object)f.Kind).Distinct().ToArray());
			m_kind.SelectedIndexChanged += (s, e) => FillFields();
			m_operator.Items.AddRange(Enum.GetValues(typeof(ConditionOperator)).Cast<object>().ToArray());
			m_operator.SelectedIndex = 0;
			Controls.AddRange(new Control[] { m_kind, m_field, m_operator, m_value, remove });
		}

		public event EventHandler RemoveClicked;

		public ResultType Kind
		{
			get => m_kind.SelectedItem is ResultType kind ? kind : 0;
			set => m_kind.SelectedItem = value;
		}

		public string Field
		{
			get => (m_field.SelectedItem as FieldDef)?.Field;
			set => m_field.SelectedItem = m_field.Items.OfType<FieldDef>().FirstOrDefault(f => f.Field == value);
		}

		public ConditionOperator Operator
		{
			get => (ConditionOperator)m_operator.SelectedItem;
			set => m_operator.SelectedItem = value;
		}

		public string Value
		{
			get => m_value.Text;
			set => m_value.Text = value ?? string.Empty;
		}

		private void FillFields()
		{
			m_field.Items.Clear();
			m_field.Items.AddRange(FieldSchema.Fields.Where(f => f.Kind == Kind).Cast<object>().ToArray());
		}

		public Condition ToCondition()
		{
			return new Condition
			{
				Type = Kind,
				Field = Field,
				Operator = Operator,
				Value = string.IsNullOrWhiteSpace(Value) ? null : Value.Trim()
			};
		}
	}

	// Shows the options' fields and widths for the kinds in use. New takes a SearchOptionsArgs
	// (the options and widths) or a ResultTypesArgs (the kinds in use); Get gives back copies of
	// the options and widths holding only the kinds in use, a kind they lack taking SearchConfig's
	// default fields and widths.
	public sealed class SearchOptionsModule : UserControl, IModule
	{
		private readonly ListView m_list;
		private SearchOptions m_options;
		private ResultFieldWidths m_widths;
		private bool m_showWidths;
		private ResultType? m_kinds;

		public SearchOptionsModule()
		{
			m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			m_list.Columns.Add("Kind", 150);
			m_list.Columns.Add("Field", 200);
			m_list.Columns.Add("Width", 80);
			Controls.Add(m_list);
			LastCreated = this;
		}

		public static SearchOptionsModule LastCreated { get; private set; }

		public DialogResult ShowUI(bool modal, Control container, bool embedded)
		{
			Dock = DockStyle.Fill;
			container.Controls.Add(this);
			return DialogResult.None;
		}

		public object PerformAction(string action, object sender, System.EventArgs args)
		{
			switch (action)
			{
				case ModuleAction.New when args is SearchOptionsArgs options:
					m_options = options.Options;
					m_widths = options.FieldWidths;
					m_showWidths = options.ShowFieldWidths;
					ShowFields();
					return null;
				case ModuleAction.New when args is ResultTypesArgs kinds:
					m_kinds = kinds.ResultTypes;
					ShowFields();
					return null;
				case ModuleAction.Get:
					return new SearchOptionsArgs(Narrowed(m_options), Narrowed(m_widths), m_showWidths);
				default:
					return null;
			}
		}

		private bool InUse(ResultType kind)
		{
			return m_kinds == null || (m_kinds.Value & kind) != 0;
		}

		private SearchOptions Narrowed(SearchOptions options)
		{
			var fieldNames = options.FieldNames?.Clone();
			foreach (var kind in fieldNames?.Keys.Where(k => !InUse(k)).ToList() ?? new List<ResultType>())
			{
				fieldNames.Remove(kind);
			}
			foreach (var pair in SearchConfig.SearchOptions.FieldNames.Where(p => Offered(p.Key, fieldNames)))
			{
				fieldNames[pair.Key] = pair.Value.ToList();
			}
			return new SearchOptions
			{
				Type = options.Type,
				UserId = options.UserId,
				PageNumber = options.PageNumber,
				PageSize = options.PageSize,
				DateRange = options.DateRange,
				LastNumberOfDays = options.LastNumberOfDays,
				FieldNames = fieldNames
			};
		}

		private ResultFieldWidths Narrowed(ResultFieldWidths widths)
		{
			var copy = widths?.Clone();
			foreach (var kind in copy?.Keys.Where(k => !InUse(k)).ToList() ?? new List<ResultType>())
			{
				copy.Remove(kind);
			}
			foreach (var pair in SearchConfig.FieldWidths.Where(p => Offered(p.Key, copy)))
			{
				copy[pair.Key] = new Dictionary<string, int>(pair.Value);
			}
			return copy;
		}

		// A kind in use that the given options lack.
		private bool Offered<T>(ResultType kind, Dictionary<ResultType, T> given)
		{
			return given != null && m_kinds != null && InUse(kind) && !given.ContainsKey(kind);
		}

		private void ShowFields()
		{
			m_list.Items.Clear();
			m_list.Columns[2].Width = m_showWidths ? 80 : 0;
			if (m_options?.FieldNames == null)
			{
				return;
			}
			var widths = Narrowed(m_widths);
			foreach (var pair in Narrowed(m_options).FieldNames)
			{
				foreach (var field in pair.Value)
				{
					var width = widths != null && widths.TryGetValue(pair.Key, out var kindWidths) && kindWidths.TryGetValue(field, out var w) ? w.ToString() : string.Empty;
					m_list.Items.Add(new ListViewItem(new[] { pair.Key.ToString(), PELDEBEX.Library.SearchIndex.IndexLib.GetFieldCaption(pair.Key, field) ?? field, width }));
				}
			}
		}
	}

	// A list of the stored contacts to pick one from, shown as a dialog. Action "GetContact" gives
	// the picked contacts as ParameterEventArgs<IList<IEntityItem>>.
	public sealed class ContactSearchModule : Form, IModule
	{
		private readonly ListView m_list;
		private readonly List<ContactLong> m_contacts;
		private readonly List<Guid> m_picked = new List<Guid>();

		public ContactSearchModule(LoadOptionsArgs options)
		{
			Text = "Find Contact";
			Size = new Size(520, 420);
			m_contacts = ServerProvider.Server.ContactDB.ReadAll().ToList();
			m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = options?.MultiSelect ?? false, HideSelection = false };
			m_list.Columns.Add("Name", 250);
			m_list.Columns.Add("Created on", 150);
			foreach (var contact in m_contacts)
			{
				m_list.Items.Add(new ListViewItem(new[] { contact.Contact.FirstName + " " + contact.Contact.LastName, contact.Contact.CreatedOn.ToLocalTime().ToString("g") }) { Tag = contact.Contact.Id });
			}
			m_list.DoubleClick += (s, e) => Accept();
			var ok = new Button { Text = "OK", Dock = DockStyle.Right, Width = 90 };
			ok.Click += (s, e) => Accept();
			var cancel = new Button { Text = "Cancel", Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.Cancel };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			Controls.Add(m_list);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		// Picks the contact as the user would (select it and press OK).
		public void Pick(Guid contactId)
		{
			m_picked.Clear();
			m_picked.Add(contactId);
			DialogResult = DialogResult.OK;
		}

		private void Accept()
		{
			if (m_list.SelectedItems.Count == 0)
			{
				return;
			}
			m_picked.Clear();
			m_picked.AddRange(m_list.SelectedItems.Cast<ListViewItem>().Select(i => (Guid)i.Tag));
			DialogResult = DialogResult.OK;
		}

		public DialogResult ShowUI(bool modal, Control container, bool embedded)
		{
			return ShowDialog(Global.Global.FrmMain);
		}

		public object PerformAction(string action, object sender, System.EventArgs args)
		{
			if (action != "GetContact")
			{
				return null;
			}
			IList<IEntityItem> items = m_picked
				.SelectMany(id => m_contacts.Where(c => c.Contact.Id == id))
				.Select(c => (IEntityItem)new EntityItem(EntityType.Contact, c.Contact.Id, c.Contact.FirstName + " " + c.Contact.LastName))
				.ToList();
			return new ParameterEventArgs<IList<IEntityItem>>(items);
		}
	}
}
