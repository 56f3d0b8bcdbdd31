// Stand-in for DevExpress XtraEditors (commercial, not served here): the editors on their WinForms kin (TextBox,
// CheckBox, ComboBox, NumericUpDown, a text box with a calendar or check-list drop-down), each with EditValue and
// EditValueChanged so that data bindings and bar edit items can read and write them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>An editor whose value is EditValue; lets bar edit items host any of them.</summary>
	internal interface IEditValueControl
	{
		object EditValue { get; set; }

		event EventHandler EditValueChanged;
	}

	internal static class EditValues
	{
		public static object Normalize(object value)
		{
			return value is DBNull ? null : value;
		}

		/// <summary>Stores a new value and raises EditValueChanged while the refresher (if any) is Pushing.</summary>
		public static void Set(ref object field, object value, object sender, EventHandler changed, BindingRefresher refresher)
		{
			if (Equals(field, value))
			{
				return;
			}
			field = value;
			if (refresher != null)
			{
				refresher.Pushing = true;
			}
			try
			{
				changed?.Invoke(sender, EventArgs.Empty);
			}
			finally
			{
				if (refresher != null)
				{
					refresher.Pushing = false;
				}
			}
		}

		/// <summary>Runs the action with the flag set (an editor showing its own value).</summary>
		public static void While(ref bool flag, Action action)
		{
			flag = true;
			try
			{
				action();
			}
			finally
			{
				flag = false;
			}
		}
	}

	/// <summary>
	/// Re-reads a control's "EditValue" binding when the bound item raises PropertyChanged for its field. Mono's
	/// bindings do not re-read on that event (the .NET Framework's do; there this only repeats the read). The
	/// editor sets Pushing while it raises its own EditValueChanged, so the value it writes is not read back.
	/// </summary>
	internal sealed class BindingRefresher : IDisposable
	{
		private readonly Control m_control;
		private BindingManagerBase m_manager;
		private INotifyPropertyChanged m_item;

		public BindingRefresher(Control control)
		{
			m_control = control;
			control.DataBindings.CollectionChanged += OnBindingsChanged;
			control.BindingContextChanged += OnBindingsChanged;
		}

		public bool Pushing { get; set; }

		private Binding EditValueBinding => m_control.DataBindings["EditValue"];

		public void Dispose()
		{
			m_control.DataBindings.CollectionChanged -= OnBindingsChanged;
			m_control.BindingContextChanged -= OnBindingsChanged;
			Watch(null);
			SetItem(null);
		}

		private void OnBindingsChanged(object sender, EventArgs e)
		{
			Watch(EditValueBinding?.BindingManagerBase);
			OnCurrentChanged(sender, e);
		}

		private void Watch(BindingManagerBase manager)
		{
			Replace(ref m_manager, manager, m => m.CurrentChanged -= OnCurrentChanged, m => m.CurrentChanged += OnCurrentChanged);
		}

		private void OnCurrentChanged(object sender, EventArgs e)
		{
			var manager = m_manager;
			SetItem(manager != null && manager.Position >= 0 && manager.Position < manager.Count ? manager.Current as INotifyPropertyChanged : null);
		}

		private void SetItem(INotifyPropertyChanged item)
		{
			Replace(ref m_item, item, i => i.PropertyChanged -= OnItemPropertyChanged, i => i.PropertyChanged += OnItemPropertyChanged);
		}

		/// <summary>Unhooks the old object, hooks the new one.</summary>
		private static void Replace<T>(ref T field, T value, Action<T> unhook, Action<T> hook) where T : class
		{
			if (value == field)
			{
				return;
			}
			if (field != null)
			{
				unhook(field);
			}
			field = value;
			if (field != null)
			{
				hook(field);
			}
		}

		private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var binding = EditValueBinding;
			if (Pushing || binding == null || m_control.IsDisposed
				|| (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != binding.BindingMemberInfo.BindingField))
			{
				return;
			}
			if (m_control.InvokeRequired)
			{
				m_control.BeginInvoke(new Action(binding.ReadValue));
			}
			else
			{
				binding.ReadValue();
			}
		}
	}

	/// <summary>
	/// Only a plain Form here; the DevExpress XtraForm draws its frame with the application skin.
	/// </summary>
	public class XtraForm : Form
	{
	}

	public class SimpleButton : Button
	{
		public SimpleButton()
		{
			TextImageRelation = TextImageRelation.ImageBeforeText;
		}
	}

	public class LabelControl : Label
	{
	}

	public class TextEdit : TextBox, IEditValueControl
	{
		private readonly BindingRefresher m_refresher;
		private object m_editValue;
		private bool m_showingValue;

		public TextEdit() : this(new RepositoryItemTextEdit())
		{
		}

		internal TextEdit(RepositoryItemTextEdit properties)
		{
			m_refresher = new BindingRefresher(this);
			Properties = properties;
			properties.Changed += OnPropertiesChanged;
			ApplyProperties();
		}

		public RepositoryItemTextEdit Properties { get; }

		public event EventHandler EditValueChanged;

		[Bindable(true)]
		public object EditValue
		{
			get => m_editValue;
			set
			{
				SetEditValue(EditValues.Normalize(value));
				ShowValue();
			}
		}

		protected virtual void ApplyProperties()
		{
			ReadOnly = Properties.ReadOnly;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!m_showingValue)
			{
				SetEditValue(ParseText(Text));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_refresher.Dispose();
				Properties.Changed -= OnPropertiesChanged;
			}
			base.Dispose(disposing);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ApplyProperties();
		}

		private void SetEditValue(object value)
		{
			EditValues.Set(ref m_editValue, value, this, EditValueChanged, m_refresher);
		}

		private void ShowValue()
		{
			EditValues.While(ref m_showingValue, () => Text = Convert.ToString(m_editValue, CultureInfo.CurrentCulture) ?? string.Empty);
		}

		/// <summary>Typed text keeps the type of the value it replaces when it converts (a number stays a number).</summary>
		private object ParseText(string text)
		{
			if (m_editValue == null || m_editValue is string)
			{
				return text;
			}
			if (text.Length == 0)
			{
				return null;
			}
			try
			{
				return Convert.ChangeType(text, m_editValue.GetType(), CultureInfo.CurrentCulture);
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
			{
				return text;
			}
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit() : this(new RepositoryItemMemoEdit())
		{
		}

		internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties)
		{
			Multiline = true;
			AcceptsReturn = true;
			ScrollBars = ScrollBars.Vertical;
		}

		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
	}

	public class CheckEdit : CheckBox, IEditValueControl
	{
		private readonly BindingRefresher m_refresher;
		private object m_editValue = false;
		private bool m_showingValue;

		public CheckEdit()
		{
			m_refresher = new BindingRefresher(this);
			Properties = new RepositoryItemCheckEdit();
			Properties.Changed += (s, e) => ApplyProperties();
			ApplyProperties();
		}

		public RepositoryItemCheckEdit Properties { get; }

		public event EventHandler EditValueChanged;

		/// <summary>A bool, or null (shown unticked).</summary>
		[Bindable(true)]
		public object EditValue
		{
			get => m_editValue;
			set
			{
				value = EditValues.Normalize(value);
				EditValues.While(ref m_showingValue, () => Checked = value != null && Convert.ToBoolean(value, CultureInfo.InvariantCulture));
				SetEditValue(value);
			}
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (!m_showingValue)
			{
				SetEditValue(Checked);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_refresher.Dispose();
			}
			base.Dispose(disposing);
		}

		private void ApplyProperties()
		{
			Text = Properties.Caption;
			AutoCheck = !Properties.ReadOnly;
		}

		private void SetEditValue(object value)
		{
			EditValues.Set(ref m_editValue, value, this, EditValueChanged, m_refresher);
		}
	}

	public class ComboBoxEdit : ComboBox, IEditValueControl
	{
		private readonly BindingRefresher m_refresher;
		private object m_editValue;
		private bool m_showingValue;

		public ComboBoxEdit() : this(new RepositoryItemComboBox())
		{
		}

		internal ComboBoxEdit(RepositoryItemComboBox properties)
		{
			m_refresher = new BindingRefresher(this);
			Properties = properties;
			properties.Changed += OnPropertiesChanged;
			properties.Items.Changed += OnItemsChanged;
			ApplyProperties();
			FillItems();
		}

		public RepositoryItemComboBox Properties { get; }

		public event EventHandler EditValueChanged;

		/// <summary>The picked item, or the typed text when the text editor is enabled.</summary>
		[Bindable(true)]
		public object EditValue
		{
			get => m_editValue;
			set
			{
				SetEditValue(EditValues.Normalize(value));
				ShowValue();
			}
		}

		/// <summary>The shown text; with the text editor disabled it is the EditValue even when no item holds it.</summary>
		public override string Text
		{
			get
			{
				if (DropDownStyle == ComboBoxStyle.DropDownList && SelectedIndex < 0)
				{
					return Convert.ToString(m_editValue, CultureInfo.CurrentCulture) ?? string.Empty;
				}
				return base.Text;
			}
			set => base.Text = value;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!m_showingValue && SelectedIndex >= 0)
			{
				SetEditValue(SelectedItem);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!m_showingValue && DropDownStyle != ComboBoxStyle.DropDownList && SelectedIndex < 0)
			{
				SetEditValue(base.Text);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_refresher.Dispose();
				Properties.Changed -= OnPropertiesChanged;
				Properties.Items.Changed -= OnItemsChanged;
			}
			base.Dispose(disposing);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ApplyProperties();
			ShowValue();
		}

		private void OnItemsChanged(object sender, EventArgs e)
		{
			FillItems();
		}

		private void ApplyProperties()
		{
			// DisableTextEditor and HideTextEditor both give a DropDownList that still shows the
			// picked item's text; in DevExpress HideTextEditor hides the text area and leaves only
			// the buttons.
			var style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			if (DropDownStyle != style)
			{
				EditValues.While(ref m_showingValue, () => DropDownStyle = style);
			}
			MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
		}

		private void FillItems()
		{
			EditValues.While(ref m_showingValue, () =>
			{
				BeginUpdate();
				base.Items.Clear();
				foreach (var item in Properties.Items)
				{
					base.Items.Add(item);
				}
				EndUpdate();
			});
			ShowValue();
		}

		private void ShowValue()
		{
			EditValues.While(ref m_showingValue, () =>
			{
				var index = m_editValue == null ? -1 : base.Items.IndexOf(m_editValue);
				if (SelectedIndex != index)
				{
					SelectedIndex = index;
				}
				if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
				{
					base.Text = Convert.ToString(m_editValue, CultureInfo.CurrentCulture) ?? string.Empty;
				}
				Invalidate();
			});
		}

		private void SetEditValue(object value)
		{
			EditValues.Set(ref m_editValue, value, this, EditValueChanged, m_refresher);
		}
	}

	/// <summary>
	/// A spin editor on a NumericUpDown (used by bar edit items); EditValue is the number. The NumericUpDown sits in
	/// a plain control because Mono's ToolStrip shrinks a hosted NumericUpDown to its arrows.
	/// </summary>
	internal class SpinEdit : Control, IEditValueControl
	{
		private readonly RepositoryItemSpinEdit m_properties;
		private readonly NumericUpDown m_number = new NumericUpDown();
		private object m_editValue;
		private bool m_showingValue;

		public SpinEdit(RepositoryItemSpinEdit properties)
		{
			m_properties = properties;
			properties.Changed += OnPropertiesChanged;
			m_number.ValueChanged += OnNumberValueChanged;
			Controls.Add(m_number);
			Size = new Size(70, m_number.Height);
			ApplyProperties();
		}

		public event EventHandler EditValueChanged;

		public object EditValue
		{
			get => m_editValue;
			set
			{
				SetEditValue(EditValues.Normalize(value));
				ShowValue();
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			m_number.SetBounds(0, 0, Width, Height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_properties.Changed -= OnPropertiesChanged;
			}
			base.Dispose(disposing);
		}

		private void OnNumberValueChanged(object sender, EventArgs e)
		{
			if (!m_showingValue)
			{
				SetEditValue(m_number.Value);
			}
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ApplyProperties();
		}

		private void ApplyProperties()
		{
			EditValues.While(ref m_showingValue, () =>
			{
				// Both bounds zero means no limit, as in DevExpress, but here that becomes a fixed
				// range from minus to plus one billion, so a larger value is shown clamped to that
				// range.
				var hasRange = m_properties.MinValue != 0 || m_properties.MaxValue != 0;
				m_number.Minimum = hasRange ? m_properties.MinValue : -1000000000m;
				m_number.Maximum = hasRange ? Math.Max(m_properties.MinValue, m_properties.MaxValue) : 1000000000m;
				m_number.DecimalPlaces = m_properties.IsFloatValue ? 2 : 0;
				m_number.ReadOnly = m_properties.ReadOnly;
			});
			ShowValue();
		}

		private void ShowValue()
		{
			decimal number;
			try
			{
				number = m_editValue == null ? m_number.Minimum : Convert.ToDecimal(m_editValue, CultureInfo.CurrentCulture);
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
			{
				number = m_number.Minimum;
			}
			EditValues.While(ref m_showingValue, () => m_number.Value = Math.Min(m_number.Maximum, Math.Max(m_number.Minimum, number)));
		}

		private void SetEditValue(object value)
		{
			EditValues.Set(ref m_editValue, value, this, EditValueChanged, null);
		}
	}

	/// <summary>A text box with a drop button that opens a pop-up control below it.</summary>
	internal sealed class DropDownBox
	{
		private readonly Control m_owner;
		private ToolStripDropDown m_dropDown;

		public DropDownBox(Control owner)
		{
			m_owner = owner;
			TextBox = new TextBox { Dock = DockStyle.Fill };
			Button = new Button { Dock = DockStyle.Right, Width = 20, Text = "▾", TabStop = false, FlatStyle = FlatStyle.Flat };
			Button.FlatAppearance.BorderSize = 0;
			owner.Controls.Add(TextBox);
			owner.Controls.Add(Button);
		}

		public TextBox TextBox { get; }

		public Button Button { get; }

		public bool IsOpen => m_dropDown != null && m_dropDown.Visible;

		public void Open(Control content, Size size)
		{
			Close();
			var host = new ToolStripControlHost(content) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty };
			m_dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = true };
			m_dropDown.Items.Add(host);
			m_dropDown.Closed += (s, e) => m_owner.BeginInvokeIfCreated(DisposeClosed, s);
			m_dropDown.Show(m_owner, new Point(0, m_owner.Height));
			content.Focus();
		}

		public void Close()
		{
			if (m_dropDown != null)
			{
				var dropDown = m_dropDown;
				m_dropDown = null;
				dropDown.Close();
				dropDown.Dispose();
			}
		}

		private void DisposeClosed(object dropDown)
		{
			if (dropDown == m_dropDown)
			{
				m_dropDown = null;
			}
			((ToolStripDropDown)dropDown).Dispose();
		}
	}

	internal static class ControlExtensions
	{
		public static void BeginInvokeIfCreated(this Control control, Action<object> action, object argument)
		{
			if (control.IsHandleCreated && !control.IsDisposed)
			{
				control.BeginInvoke(action, argument);
			}
		}
	}

	public class DateEdit : Control, IEditValueControl
	{
		private readonly DropDownBox m_box;
		private readonly BindingRefresher m_refresher;
		private object m_editValue;

		public DateEdit() : this(new RepositoryItemDateEdit())
		{
		}

		internal DateEdit(RepositoryItemDateEdit properties)
		{
			m_refresher = new BindingRefresher(this);
			Properties = properties;
			properties.Changed += OnPropertiesChanged;
			m_box = new DropDownBox(this);
			m_box.TextBox.KeyDown += OnTextKeyDown;
			m_box.TextBox.Validating += (s, e) => CommitText();
			m_box.Button.Click += (s, e) => ShowPopup();
			Height = m_box.TextBox.PreferredHeight;
			ApplyProperties();
		}

		public RepositoryItemDateEdit Properties { get; }

		public event EventHandler EditValueChanged;

		/// <summary>Raised before the calendar opens; cancelling keeps it closed.</summary>
		public event CancelEventHandler QueryPopUp;

		/// <summary>A DateTime, or null when empty.</summary>
		[Bindable(true)]
		public object EditValue
		{
			get => m_editValue;
			set
			{
				SetEditValue(ToDate(value));
				ShowValue();
			}
		}

		public override string Text
		{
			get => m_box.TextBox.Text;
			set => EditValue = value;
		}

		protected override Size DefaultSize => new Size(100, 20);

		/// <summary>A width that shows a short date whole in this font.</summary>
		internal int FitWidth => TextRenderer.MeasureText(new DateTime(2000, 12, 28).ToString("d", CultureInfo.CurrentCulture), Font).Width + m_box.Button.Width + 24;

		/// <summary>Opens the calendar as the drop button does, after QueryPopUp.</summary>
		internal void ShowPopup()
		{
			var args = new CancelEventArgs();
			QueryPopUp?.Invoke(this, args);
			if (args.Cancel || Properties.ReadOnly || !Enabled)
			{
				return;
			}
			var calendar = new MonthCalendar { MaxSelectionCount = 1 };
			if (m_editValue is DateTime current)
			{
				calendar.SetDate(current);
			}
			calendar.DateSelected += (s, e) =>
			{
				EditValue = e.Start.Date;
				m_box.Close();
			};
			// Mono's calendar draws larger than the size it reports; in this box it fits its drawing.
			m_box.Open(calendar, new Size(Math.Max(calendar.Width, 250), Math.Max(calendar.Height, 200)));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_refresher.Dispose();
				Properties.Changed -= OnPropertiesChanged;
				m_box.Close();
			}
			base.Dispose(disposing);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ApplyProperties();
			ShowValue();
		}

		private void ApplyProperties()
		{
			m_box.TextBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
		}

		private void OnTextKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				CommitText();
			}
			else if (e.KeyCode == Keys.Down && e.Alt)
			{
				ShowPopup();
			}
		}

		/// <summary>Typed text becomes the value: empty text clears it, text that is no date is replaced by the value.</summary>
		private void CommitText()
		{
			if (m_box.TextBox.ReadOnly)
			{
				return;
			}
			var text = m_box.TextBox.Text.Trim();
			if (text.Length == 0)
			{
				SetEditValue(null);
			}
			else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
			{
				SetEditValue(date);
			}
			ShowValue();
		}

		private static object ToDate(object value)
		{
			value = EditValues.Normalize(value);
			if (value is string text)
			{
				return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var parsed) ? (object)parsed : null;
			}
			return value == null ? null : (object)Convert.ToDateTime(value, CultureInfo.CurrentCulture);
		}

		private void ShowValue()
		{
			var format = Properties.DisplayFormat.FormatString;
			m_box.TextBox.Text = m_editValue is DateTime date
				? date.ToString(string.IsNullOrEmpty(format) ? "d" : format, CultureInfo.CurrentCulture)
				: string.Empty;
		}

		private void SetEditValue(object value)
		{
			EditValues.Set(ref m_editValue, value, this, EditValueChanged, m_refresher);
		}
	}

	/// <summary>
	/// A drop-down of check boxes filled from the repository item's DataSource (used by bar edit items); EditValue
	/// is the checked values joined with SeparatorChar, in list order.
	/// </summary>
	internal class CheckedComboBoxEdit : Control, IEditValueControl
	{
		private readonly RepositoryItemCheckedComboBoxEdit m_properties;
		private readonly DropDownBox m_box;
		private object m_editValue;

		public CheckedComboBoxEdit(RepositoryItemCheckedComboBoxEdit properties)
		{
			m_properties = properties;
			properties.Changed += OnPropertiesChanged;
			m_box = new DropDownBox(this);
			m_box.TextBox.ReadOnly = true;
			m_box.TextBox.BackColor = SystemColors.Window;
			m_box.TextBox.Click += (s, e) => ShowPopup();
			m_box.Button.Click += (s, e) => ShowPopup();
			Height = m_box.TextBox.PreferredHeight;
		}

		public event EventHandler EditValueChanged;

		public object EditValue
		{
			get => m_editValue;
			set
			{
				SetEditValue(EditValues.Normalize(value));
				ShowValue();
			}
		}

		protected override Size DefaultSize => new Size(150, 20);

		/// <summary>The values of the DataSource, as shown.</summary>
		internal IList<string> Values
		{
			get
			{
				var values = new List<string>();
				// Only DataSource is read, each item by its text; DevExpress can also fill the
				// list from its Items collection and can show and store different members of each
				// item.
				if (m_properties.DataSource is IEnumerable source && !(m_properties.DataSource is string))
				{
					foreach (var item in source)
					{
						if (item != null)
						{
							values.Add(Convert.ToString(item, CultureInfo.CurrentCulture));
						}
					}
				}
				return values;
			}
		}

		internal ISet<string> CheckedValues
		{
			get
			{
				var text = Convert.ToString(m_editValue, CultureInfo.CurrentCulture) ?? string.Empty;
				return new HashSet<string>(text.Split(m_properties.SeparatorChar).Select(part => part.Trim()).Where(part => part.Length > 0));
			}
		}

		/// <summary>Checks or unchecks one value as a click in the list does.</summary>
		internal void SetChecked(string value, bool isChecked)
		{
			var checkedValues = CheckedValues;
			if (isChecked)
			{
				checkedValues.Add(value);
			}
			else
			{
				checkedValues.Remove(value);
			}
			var values = Values;
			var ordered = values.Where(checkedValues.Contains).Concat(checkedValues.Where(v => !values.Contains(v)));
			EditValue = string.Join(m_properties.SeparatorChar.ToString(), ordered);
		}

		private void ShowPopup()
		{
			if (m_box.IsOpen || m_properties.ReadOnly || !Enabled)
			{
				return;
			}
			var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.None };
			var checkedValues = CheckedValues;
			foreach (var value in Values)
			{
				list.Items.Add(value, checkedValues.Contains(value));
			}
			list.Size = new Size(Math.Max(Width, 150), Math.Min(300, Math.Max(1, list.Items.Count) * Math.Max(list.ItemHeight, 18) + 10));
			list.ItemCheck += (s, e) => SetChecked((string)list.Items[e.Index], e.NewValue == CheckState.Checked);
			m_box.Open(list, list.Size);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_properties.Changed -= OnPropertiesChanged;
				m_box.Close();
			}
			base.Dispose(disposing);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ShowValue();
		}

		private void ShowValue()
		{
			m_box.TextBox.Text = Convert.ToString(m_editValue, CultureInfo.CurrentCulture) ?? string.Empty;
		}

		private void SetEditValue(object value)
		{
			EditValues.Set(ref m_editValue, value, this, EditValueChanged, null);
		}
	}

	public class SplitContainerControl : SplitContainer, ISupportInitialize
	{
		private int m_splitterPosition;
		private bool m_applying;

		public SplitContainerControl()
		{
			SplitterMoved += (s, e) =>
			{
				if (!m_applying)
				{
					m_splitterPosition = SplitterDistance;
				}
			};
		}

		/// <summary>The width of the first panel.</summary>
		public int SplitterPosition
		{
			// Here it is always the first panel's width, while in DevExpress it is the size of the
			// fixed panel, which can be the second one.
			get => SplitterDistance;
			set
			{
				m_splitterPosition = value;
				ApplySplitterPosition();
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			ApplySplitterPosition();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ApplySplitterPosition();
		}

		private void ApplySplitterPosition()
		{
			var limit = Width - Panel2MinSize - SplitterWidth;
			if (m_splitterPosition > 0 && limit > Panel1MinSize)
			{
				EditValues.While(ref m_applying, () => SplitterDistance = Math.Max(Panel1MinSize, Math.Min(m_splitterPosition, limit)));
			}
		}
	}
}
