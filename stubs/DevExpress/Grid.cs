// Stand-in for DevExpress XtraGrid (commercial, not served here): a GridControl/GridView over a WinForms
// DataGridView. The view binds a DataTable, an IList or a BindingSource, keeps the shown-row order
// (row handle = shown-row index), formats cells, raises the grid's custom events, computes footer
// summaries and exports what it shows with NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraGrid
{
	public class ViewCollection : System.Collections.ObjectModel.Collection<BaseView>
	{
		private readonly GridControl m_owner;

		internal ViewCollection(GridControl owner)
		{
			m_owner = owner;
		}

		public void AddRange(BaseView[] views)
		{
			foreach (var view in views)
			{
				Add(view);
			}
		}

		protected override void InsertItem(int index, BaseView item)
		{
			base.InsertItem(index, item);
			if (item.GridControl == null)
			{
				item.GridControl = m_owner;
			}
		}
	}

	/// <summary>The grid's host control: a DataGridView, a footer line and a loading label.</summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		public const int InvalidRowHandle = int.MinValue;

		private BaseView m_mainView;
		private object m_dataSource;

		public GridControl()
		{
			InnerGrid = new InnerDataGridView { Dock = DockStyle.Fill };
			Footer = new Label { Dock = DockStyle.Bottom, Height = 22, Visible = false, TextAlign = ContentAlignment.MiddleLeft, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
			LoadingLabel = new Label { Text = "Loading...", Visible = false, AutoSize = false, Size = new Size(140, 32), TextAlign = ContentAlignment.MiddleCenter, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, BackColor = SystemColors.Info };
			Controls.Add(InnerGrid);
			Controls.Add(Footer);
			Controls.Add(LoadingLabel);
			ViewCollection = new ViewCollection(this);
		}

		internal InnerDataGridView InnerGrid { get; }

		internal Label Footer { get; }

		internal Label LoadingLabel { get; }

		public ViewCollection ViewCollection { get; }

		public object MenuManager { get; set; }

		public BaseView MainView
		{
			get => m_mainView;
			set
			{
				m_mainView = value;
				if (value != null && value.GridControl != this)
				{
					value.GridControl = this;
				}
				(value as ColumnView)?.OnDataSourceChanged(true);
			}
		}

		/// <summary>A DataTable, an IList (List&lt;T&gt;, T[] ...) or a BindingSource.</summary>
		public object DataSource
		{
			get => m_dataSource;
			set
			{
				m_dataSource = value;
				(m_mainView as ColumnView)?.OnDataSourceChanged(true);
			}
		}

		/// <summary>Binds now: creates the columns from the source when the view has none.</summary>
		public void ForceInitialize()
		{
			(m_mainView as ColumnView)?.OnDataSourceChanged(true);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// Empty here, so nothing is held back between BeginInit and EndInit of the control; the
		/// DevExpress GridControl defers its layout and data updates until EndInit.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			(m_mainView as GridView)?.RefreshDisplayNow();
		}
	}

	/// <summary>The DataGridView under a GridControl: Enter is handed to the view instead of moving down.</summary>
	internal sealed class InnerDataGridView : DataGridView
	{
		internal Action<KeyEventArgs> EnterKey;

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Enter && EnterKey != null)
			{
				EnterKey(new KeyEventArgs(keyData));
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowButtonModeEnum
	{
		Default,
		ShowForFocusedCell
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }

		public int FocusedRowHandle { get; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
		{
			Column = column;
			Value = value;
			DisplayText = displayText;
			ListSourceRowIndex = listSourceRowIndex;
		}

		public GridColumn Column { get; }

		public object Value { get; }

		public string DisplayText { get; set; }

		public int ListSourceRowIndex { get; }
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	/// <summary>Asks for an unbound column's value of one source row (IsGetData).</summary>
	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
		}

		public GridColumn Column { get; }

		public int ListSourceRowIndex { get; }

		/// <summary>
		/// Always true here, since cells are never edited. DevExpress also raises this event with
		/// IsSetData set when an edited unbound cell is saved, so a handler written for both cases
		/// only ever sees the get case in this stub.
		/// </summary>
		public bool IsGetData => true;

		public object Value { get; set; }
	}

	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl m_gridControl;
		private int m_initCount;

		public string Name { get; set; }

		public GridControl GridControl
		{
			get => m_gridControl;
			set
			{
				if (m_gridControl == value)
				{
					return;
				}
				m_gridControl = value;
				OnGridControlChanged();
				if (value != null && value.MainView == null)
				{
					value.MainView = this;
				}
			}
		}

		protected bool IsInitializing => m_initCount > 0;

		void ISupportInitialize.BeginInit()
		{
			m_initCount++;
		}

		void ISupportInitialize.EndInit()
		{
			if (m_initCount > 0 && --m_initCount == 0)
			{
				OnEndInit();
			}
		}

		internal abstract void OnGridControlChanged();

		internal abstract void OnEndInit();
	}

	public abstract class ColumnView : BaseView
	{
		protected ColumnView()
		{
			Columns = new GridColumnCollection(this);
		}

		public GridColumnCollection Columns { get; }

		internal abstract void OnDataSourceChanged(bool populateColumns);

		internal abstract void BeginColumnsUpdate();

		internal abstract void EndColumnsUpdate();

		internal abstract void OnColumnAdded(GridColumn column);

		internal abstract void OnColumnRemoved(GridColumn column);

		internal abstract void OnColumnsCleared();

		internal abstract void OnColumnChanged(GridColumn column);

		internal abstract bool IsColumnVisible(GridColumn column);

		internal abstract void SetColumnVisible(GridColumn column, bool visible);

		internal abstract int GetColumnVisibleIndex(GridColumn column);

		internal abstract void SetColumnVisibleIndex(GridColumn column, int index);

		internal abstract Type GetColumnType(GridColumn column);
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle
	{
		Default,
		RowFocus
	}

	/// <summary>Where a point of the grid control falls.</summary>
	public class GridHitInfo
	{
		internal GridHitInfo(bool inRow, int rowHandle, GridColumn column)
		{
			InRow = inRow;
			RowHandle = rowHandle;
			Column = column;
		}

		public bool InRow { get; }

		public int RowHandle { get; }

		public GridColumn Column { get; }
	}

	public abstract class ViewOptions
	{
		private readonly Action m_changed;

		internal ViewOptions(Action changed)
		{
			m_changed = changed;
		}

		protected void Changed()
		{
			m_changed?.Invoke();
		}
	}

	public class OptionsLayoutGrid
	{
		public bool StoreDataSettings { get; set; } = true;
	}

	public class GridOptionsBehavior
	{
		public DefaultBoolean AllowAddRows { get; set; }

		public DefaultBoolean AllowDeleteRows { get; set; }

		public bool Editable { get; set; } = true;

		public bool ReadOnly { get; set; }
	}

	public class GridOptionsSelection : ViewOptions
	{
		private bool m_multiSelect;

		internal GridOptionsSelection(Action changed)
			: base(changed)
		{
		}

		public bool EnableAppearanceFocusedCell { get; set; } = true;

		public bool MultiSelect
		{
			get => m_multiSelect;
			set
			{
				m_multiSelect = value;
				Changed();
			}
		}
	}

	public class GridOptionsView : ViewOptions
	{
		private bool m_showIndicator = true;
		private DefaultBoolean m_showVerticalLines;
		private bool m_columnAutoWidth = true;
		private bool m_showFooter;

		internal GridOptionsView(Action changed)
			: base(changed)
		{
		}

		public ShowButtonModeEnum ShowButtonMode { get; set; }

		public bool ShowGroupPanel { get; set; } = true;

		public bool ShowIndicator
		{
			get => m_showIndicator;
			set
			{
				m_showIndicator = value;
				Changed();
			}
		}

		public DefaultBoolean ShowVerticalLines
		{
			get => m_showVerticalLines;
			set
			{
				m_showVerticalLines = value;
				Changed();
			}
		}

		public bool ColumnAutoWidth
		{
			get => m_columnAutoWidth;
			set
			{
				m_columnAutoWidth = value;
				Changed();
			}
		}

		public bool ShowFooter
		{
			get => m_showFooter;
			set
			{
				m_showFooter = value;
				Changed();
			}
		}
	}

	public class GridOptionsCustomization
	{
		public bool AllowColumnMoving { get; set; } = true;

		public bool AllowFilter { get; set; } = true;
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
	}

	/// <summary>
	/// The view of a GridControl. Row handles are shown-row indexes (0 .. RowCount-1), in the order
	/// the sorted columns give; GridControl.InvalidRowHandle (int.MinValue) stands for no row.
	/// </summary>
	public class GridView : ColumnView
	{
		private const string FooterSeparator = " / ";

		private readonly List<GridColumn> m_shownColumns = new List<GridColumn>();
		private readonly Dictionary<GridColumn, string> m_footerTexts = new Dictionary<GridColumn, string>();
		private readonly HashSet<INotifyPropertyChanged> m_hookedItems = new HashSet<INotifyPropertyChanged>(ReferenceComparer.Instance);
		private IList m_list;
		private PropertyDescriptorCollection m_properties = PropertyDescriptorCollection.Empty;
		private IBindingList m_bindingList;
		private int[] m_order = new int[0];
		private int[] m_handleOfListIndex = new int[0];
		private int m_focusedHandle = GridControl.InvalidRowHandle;
		private object m_focusedItem;
		private int m_columnsUpdate;
		private bool m_displayDirty;
		private bool m_displayPosted;
		private bool m_syncingGrid;
		private bool m_rebuildPosted;

		public GridView()
		{
			OptionsSelection = new GridOptionsSelection(OnLayoutChanged);
			OptionsView = new GridOptionsView(OnLayoutChanged);
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		public event EventHandler DoubleClick;

		public event KeyEventHandler KeyDown;

		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

		public event CustomColumnDataEventHandler CustomUnboundColumnData;

		public event CustomSummaryEventHandler CustomSummaryCalculate;

		public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();

		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

		public GridOptionsSelection OptionsSelection { get; }

		public GridOptionsView OptionsView { get; }

		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

		public DrawFocusRectStyle FocusRectStyle { get; set; }

		public int RowCount => m_order.Length;

		public int FocusedRowHandle
		{
			get => m_focusedHandle;
			set => SetFocusedRow(IsValidHandle(value) ? value : GridControl.InvalidRowHandle, false);
		}

		public object GetRow(int rowHandle)
		{
			var listIndex = GetListSourceIndex(rowHandle);
			return listIndex < 0 ? null : m_list[listIndex];
		}

		public DataRow GetDataRow(int rowHandle)
		{
			return (GetRow(rowHandle) as DataRowView)?.Row;
		}

		/// <summary>The handle of the row shown for a source-list index.</summary>
		public int GetRowHandle(int listSourceRowIndex)
		{
			if (listSourceRowIndex < 0 || listSourceRowIndex >= m_handleOfListIndex.Length)
			{
				return GridControl.InvalidRowHandle;
			}
			return m_handleOfListIndex[listSourceRowIndex];
		}

		/// <summary>
		/// Visible index and row handle are the same number here because this view never groups
		/// rows. In DevExpress, group rows get negative handles, so the visible index and the data
		/// row handle can differ there.
		/// </summary>
		public int GetVisibleRowHandle(int rowVisibleIndex)
		{
			return IsValidHandle(rowVisibleIndex) ? rowVisibleIndex : GridControl.InvalidRowHandle;
		}

		/// <summary>The selected rows' handles, ascending; the focused row when none is selected.</summary>
		public int[] GetSelectedRows()
		{
			var grid = GridControl?.InnerGrid;
			if (grid != null && !m_displayDirty && grid.Rows.Count == RowCount)
			{
				var selected = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(IsValidHandle).OrderBy(h => h).ToArray();
				if (selected.Length > 0)
				{
					return selected;
				}
			}
			return IsValidHandle(m_focusedHandle) ? new[] { m_focusedHandle } : new int[0];
		}

		/// <summary>What lies at a point given in the grid control's client coordinates.</summary>
		public GridHitInfo CalcHitInfo(Point point)
		{
			var grid = GridControl?.InnerGrid;
			if (grid == null)
			{
				return new GridHitInfo(false, GridControl.InvalidRowHandle, null);
			}
			var hit = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
			var column = hit.ColumnIndex >= 0 && hit.ColumnIndex < grid.Columns.Count ? grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
			var inRow = (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader) && IsValidHandle(hit.RowIndex);
			return new GridHitInfo(inRow, inRow ? hit.RowIndex : GridControl.InvalidRowHandle, column);
		}

		/// <summary>Re-reads the source: order, cells and footer.</summary>
		public void RefreshData()
		{
			Rebuild();
		}

		public void ShowLoadingPanel()
		{
			var label = GridControl?.LoadingLabel;
			if (label == null)
			{
				return;
			}
			label.Location = new Point(Math.Max(0, (GridControl.Width - label.Width) / 2), Math.Max(0, (GridControl.Height - label.Height) / 2));
			label.Visible = true;
			label.BringToFront();
		}

		public void HideLoadingPanel()
		{
			if (GridControl != null)
			{
				GridControl.LoadingLabel.Visible = false;
			}
		}

		/// <summary>The text a cell shows, after DisplayFormat and CustomColumnDisplayText.</summary>
		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			var listIndex = GetListSourceIndex(rowHandle);
			return listIndex < 0 || column == null ? string.Empty : GetDisplayText(listIndex, column, GetListValue(listIndex, column));
		}

		/// <summary>The footer text of a column: its summary items' texts joined by " / ", empty without a footer.</summary>
		public string GetFooterText(GridColumn column)
		{
			return OptionsView.ShowFooter && column != null && m_footerTexts.TryGetValue(column, out var text) ? text : string.Empty;
		}

		public void ExportToXlsx(string filePath)
		{
			Export(new XSSFWorkbook(), filePath);
		}

		public void ExportToXls(string filePath)
		{
			Export(new HSSFWorkbook(), filePath);
		}

		#region Columns

		internal override void BeginColumnsUpdate()
		{
			m_columnsUpdate++;
		}

		internal override void EndColumnsUpdate()
		{
			if (m_columnsUpdate > 0 && --m_columnsUpdate == 0)
			{
				OnLayoutChanged();
			}
		}

		internal override void OnColumnAdded(GridColumn column)
		{
			column.View = this;
			if (column.PendingVisible)
			{
				var index = column.PendingVisibleIndex;
				m_shownColumns.Insert(index < 0 || index > m_shownColumns.Count ? m_shownColumns.Count : index, column);
			}
			OnLayoutChanged();
		}

		internal override void OnColumnRemoved(GridColumn column)
		{
			column.View = null;
			m_shownColumns.Remove(column);
			OnLayoutChanged();
		}

		internal override void OnColumnsCleared()
		{
			m_shownColumns.Clear();
			OnLayoutChanged();
		}

		internal override void OnColumnChanged(GridColumn column)
		{
			OnLayoutChanged();
		}

		internal override bool IsColumnVisible(GridColumn column)
		{
			return m_shownColumns.Contains(column);
		}

		internal override void SetColumnVisible(GridColumn column, bool visible)
		{
			if (visible == m_shownColumns.Contains(column))
			{
				return;
			}
			if (visible)
			{
				m_shownColumns.Add(column);
			}
			else
			{
				m_shownColumns.Remove(column);
			}
			OnLayoutChanged();
		}

		internal override int GetColumnVisibleIndex(GridColumn column)
		{
			return m_shownColumns.IndexOf(column);
		}

		internal override void SetColumnVisibleIndex(GridColumn column, int index)
		{
			m_shownColumns.Remove(column);
			if (index >= 0)
			{
				m_shownColumns.Insert(Math.Min(index, m_shownColumns.Count), column);
			}
			OnLayoutChanged();
		}

		internal override Type GetColumnType(GridColumn column)
		{
			if (column.UnboundType == UnboundColumnType.Integer)
			{
				return typeof(int);
			}
			return FindProperty(column)?.PropertyType ?? typeof(object);
		}

		#endregion

		#region Data

		internal override void OnGridControlChanged()
		{
			var control = GridControl;
			if (control == null)
			{
				return;
			}
			var grid = control.InnerGrid;
			// Cells are never editable here, whatever OptionsBehavior.Editable, ReadOnly,
			// AllowAddRows or AllowDeleteRows hold. DevExpress opens an in-place editor when
			// Editable is true, which is its default.
			grid.ReadOnly = true;
			grid.EditMode = DataGridViewEditMode.EditProgrammatically;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			// Column dragging is always off here, whatever OptionsCustomization.AllowColumnMoving
			// holds. In DevExpress, true, its default, lets the user drag headers to reorder
			// columns.
			grid.AllowUserToOrderColumns = false;
			grid.AllowUserToResizeRows = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.BackgroundColor = SystemColors.Window;
			grid.CurrentCellChanged += (s, e) => OnGridCurrentCellChanged();
			grid.ColumnHeaderMouseClick += (s, e) => OnGridHeaderClick(e);
			grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
			grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
			grid.EnterKey = e => KeyDown?.Invoke(this, e);
			OnDataSourceChanged(true);
		}

		internal override void OnEndInit()
		{
			Rebuild();
		}

		internal override void OnDataSourceChanged(bool populateColumns)
		{
			if (m_bindingList != null)
			{
				m_bindingList.ListChanged -= OnListChanged;
			}
			var source = GridControl?.DataSource;
			if (source is IListSource listSource)
			{
				m_list = listSource.GetList();
			}
			else if (source is IList list)
			{
				m_list = list;
			}
			else if (source is IEnumerable enumerable)
			{
				m_list = enumerable.Cast<object>().ToList();
			}
			else
			{
				m_list = null;
			}
			m_bindingList = m_list as IBindingList;
			if (m_bindingList != null)
			{
				m_bindingList.ListChanged += OnListChanged;
			}
			m_properties = ReadItemProperties(m_list);
			if (populateColumns && Columns.Count == 0 && m_properties.Count > 0)
			{
				PopulateColumns();
			}
			Rebuild();
		}

		private void PopulateColumns()
		{
			var table = (m_list as DataView)?.Table;
			BeginColumnsUpdate();
			try
			{
				foreach (PropertyDescriptor property in m_properties)
				{
					var caption = table != null && table.Columns.Contains(property.Name) ? table.Columns[property.Name].Caption : property.DisplayName;
					Columns.Add(new GridColumn { FieldName = property.Name, Caption = caption, Visible = true });
				}
			}
			finally
			{
				EndColumnsUpdate();
			}
		}

		private static PropertyDescriptorCollection ReadItemProperties(IList list)
		{
			if (list == null)
			{
				return PropertyDescriptorCollection.Empty;
			}
			if (list is ITypedList typed)
			{
				return typed.GetItemProperties(null);
			}
			var itemType = list.GetType().GetInterfaces()
				.Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
				.Select(i => i.GetGenericArguments()[0])
				.FirstOrDefault();
			if ((itemType == null || itemType == typeof(object)) && list.Count > 0 && list[0] != null)
			{
				itemType = list[0].GetType();
			}
			return itemType == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(itemType);
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			var control = GridControl;
			if (control != null && control.IsHandleCreated && control.InvokeRequired)
			{
				control.BeginInvoke(new Action(Rebuild));
				return;
			}
			Rebuild();
		}

		private PropertyDescriptor FindProperty(GridColumn column)
		{
			return string.IsNullOrEmpty(column.FieldName) ? null : m_properties.Find(column.FieldName, false);
		}

		private object GetListValue(int listIndex, GridColumn column)
		{
			if (column.UnboundType != UnboundColumnType.Bound)
			{
				var args = new CustomColumnDataEventArgs(column, listIndex);
				CustomUnboundColumnData?.Invoke(this, args);
				return args.Value;
			}
			var property = FindProperty(column);
			var item = m_list[listIndex];
			return property == null || item == null ? null : property.GetValue(item);
		}

		private string GetDisplayText(int listIndex, GridColumn column, object value)
		{
			string text;
			if (value == null || value is DBNull || value is Image)
			{
				text = string.Empty;
			}
			else if (column.DisplayFormat.FormatType != FormatType.None)
			{
				text = column.DisplayFormat.GetDisplayText(value);
			}
			else if (value is DateTime date)
			{
				text = date.ToString("d", CultureInfo.CurrentCulture);
			}
			else
			{
				text = Convert.ToString(value, CultureInfo.CurrentCulture);
			}
			var handler = CustomColumnDisplayText;
			if (handler != null)
			{
				var args = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex);
				handler(this, args);
				text = args.DisplayText;
			}
			return text ?? string.Empty;
		}

		private bool IsValidHandle(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < m_order.Length;
		}

		private int GetListSourceIndex(int rowHandle)
		{
			if (!IsValidHandle(rowHandle) || m_list == null)
			{
				return -1;
			}
			var listIndex = m_order[rowHandle];
			return listIndex < m_list.Count ? listIndex : -1;
		}

		#endregion

		#region Rebuild

		private void OnLayoutChanged()
		{
			if (m_columnsUpdate == 0)
			{
				Rebuild();
			}
		}

		/// <summary>Computes the shown order and the footer now; the DataGridView follows on the UI loop.</summary>
		private void Rebuild()
		{
			if (IsInitializing)
			{
				return;
			}
			m_properties = ReadItemProperties(m_list);
			HookItems();
			BuildOrder();
			ComputeFooter();
			RestoreFocus();
			ScheduleDisplay();
		}

		/// <summary>Items that tell of their own changes (INotifyPropertyChanged) redraw the grid when they change.</summary>
		private void HookItems()
		{
			var current = new HashSet<INotifyPropertyChanged>(ReferenceComparer.Instance);
			if (m_list != null && !(m_list is DataView))
			{
				foreach (var item in m_list)
				{
					if (item is INotifyPropertyChanged notifying)
					{
						current.Add(notifying);
					}
				}
			}
			foreach (var old in m_hookedItems.Where(h => !current.Contains(h)).ToList())
			{
				old.PropertyChanged -= OnItemPropertyChanged;
				m_hookedItems.Remove(old);
			}
			foreach (var item in current)
			{
				if (m_hookedItems.Add(item))
				{
					item.PropertyChanged += OnItemPropertyChanged;
				}
			}
		}

		private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var control = GridControl;
			if (control == null || !control.IsHandleCreated)
			{
				Rebuild();
				return;
			}
			if (m_rebuildPosted)
			{
				return;
			}
			m_rebuildPosted = true;
			control.BeginInvoke(new Action(() =>
			{
				m_rebuildPosted = false;
				Rebuild();
			}));
		}

		private void BuildOrder()
		{
			var count = m_list?.Count ?? 0;
			IEnumerable<int> order = Enumerable.Range(0, count);
			var sortColumns = Columns.Cast<GridColumn>()
				.Where(c => c.SortOrder != ColumnSortOrder.None && c.OptionsColumn.AllowSort != DefaultBoolean.False)
				.OrderBy(c => c.SortIndex)
				.ToList();
			IOrderedEnumerable<int> sorted = null;
			foreach (var column in sortColumns)
			{
				var keys = new object[count];
				for (var i = 0; i < count; i++)
				{
					keys[i] = GetListValue(i, column);
				}
				var descending = column.SortOrder == ColumnSortOrder.Descending;
				if (sorted == null)
				{
					sorted = descending ? order.OrderByDescending(i => keys[i], ValueComparer.Instance) : order.OrderBy(i => keys[i], ValueComparer.Instance);
				}
				else
				{
					sorted = descending ? sorted.ThenByDescending(i => keys[i], ValueComparer.Instance) : sorted.ThenBy(i => keys[i], ValueComparer.Instance);
				}
			}
			var newOrder = (sorted ?? order).ToArray();
			var handles = new int[count];
			for (var i = 0; i < count; i++)
			{
				handles[i] = GridControl.InvalidRowHandle;
			}
			for (var handle = 0; handle < newOrder.Length; handle++)
			{
				handles[newOrder[handle]] = handle;
			}
			m_order = newOrder;
			m_handleOfListIndex = handles;
		}

		/// <summary>
		/// Each summary item of each shown column: Start, Calculate for every shown row, Finalize; the
		/// item's text is its TotalValue through its DisplayFormat.
		/// </summary>
		private void ComputeFooter()
		{
			m_footerTexts.Clear();
			if (!OptionsView.ShowFooter)
			{
				return;
			}
			foreach (var column in m_shownColumns)
			{
				var texts = new List<string>();
				foreach (var item in column.Summary)
				{
					if (string.IsNullOrEmpty(item.FieldName))
					{
						item.FieldName = column.FieldName;
					}
					var valueColumn = Columns.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == item.FieldName) ?? column;
					// Every summary item is computed only through CustomSummaryCalculate, so a
					// view with no handler gets empty footer texts. In DevExpress the event is
					// raised only for custom summaries, and the grid itself computes sums, counts
					// and similar totals.
					var start = new CustomSummaryEventArgs(item, CustomSummaryProcess.Start, GridControl.InvalidRowHandle, null, null);
					CustomSummaryCalculate?.Invoke(this, start);
					var total = start.TotalValue;
					for (var handle = 0; handle < m_order.Length; handle++)
					{
						var step = new CustomSummaryEventArgs(item, CustomSummaryProcess.Calculate, handle, GetListValue(m_order[handle], valueColumn), total);
						CustomSummaryCalculate?.Invoke(this, step);
						total = step.TotalValue;
					}
					var end = new CustomSummaryEventArgs(item, CustomSummaryProcess.Finalize, GridControl.InvalidRowHandle, null, total);
					CustomSummaryCalculate?.Invoke(this, end);
					texts.Add(FormatSummary(item.DisplayFormat, end.TotalValue));
				}
				if (texts.Count > 0)
				{
					m_footerTexts[column] = string.Join(FooterSeparator, texts);
				}
			}
		}

		private static string FormatSummary(string format, object value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (string.IsNullOrEmpty(format))
			{
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
			if (format.Contains("{0"))
			{
				return string.Format(CultureInfo.CurrentCulture, format, value);
			}
			return value is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
		}

		/// <summary>Keeps the focus on the same source item when it is still there, else on the same handle.</summary>
		private void RestoreFocus()
		{
			var handle = GridControl.InvalidRowHandle;
			if (m_order.Length > 0)
			{
				if (m_focusedItem != null && m_list != null)
				{
					for (var i = 0; i < m_list.Count; i++)
					{
						if (SameItem(m_list[i], m_focusedItem))
						{
							handle = m_handleOfListIndex[i];
							break;
						}
					}
				}
				if (handle == GridControl.InvalidRowHandle)
				{
					handle = m_focusedHandle < 0 ? 0 : Math.Min(m_focusedHandle, m_order.Length - 1);
				}
			}
			SetFocusedRow(handle, false);
		}

		private static bool SameItem(object a, object b)
		{
			if (a is DataRowView rowA && b is DataRowView rowB)
			{
				return rowA.Row == rowB.Row;
			}
			return ReferenceEquals(a, b);
		}

		private void SetFocusedRow(int handle, bool fromGrid)
		{
			var previous = m_focusedHandle;
			var previousItem = m_focusedItem;
			m_focusedHandle = handle;
			m_focusedItem = GetRow(handle);
			if (!fromGrid)
			{
				SyncGridFocus();
			}
			if (previous != handle || !SameItemOrBothNull(previousItem, m_focusedItem))
			{
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
			}
		}

		private static bool SameItemOrBothNull(object a, object b)
		{
			return a == null ? b == null : b != null && SameItem(a, b);
		}

		private void SyncGridFocus()
		{
			var grid = GridControl?.InnerGrid;
			if (grid == null || m_displayDirty || grid.Rows.Count != RowCount || grid.Columns.Count == 0)
			{
				return;
			}
			m_syncingGrid = true;
			try
			{
				if (IsValidHandle(m_focusedHandle))
				{
					grid.CurrentCell = grid.Rows[m_focusedHandle].Cells[0];
					grid.ClearSelection();
					grid.Rows[m_focusedHandle].Selected = true;
				}
				else
				{
					grid.CurrentCell = null;
				}
			}
			finally
			{
				m_syncingGrid = false;
			}
		}

		private void OnGridCurrentCellChanged()
		{
			var grid = GridControl?.InnerGrid;
			if (m_syncingGrid || m_displayDirty || grid == null)
			{
				return;
			}
			var handle = grid.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
			if (IsValidHandle(handle) && handle != m_focusedHandle)
			{
				SetFocusedRow(handle, true);
			}
		}

		private void OnGridHeaderClick(DataGridViewCellMouseEventArgs e)
		{
			var grid = GridControl.InnerGrid;
			if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || !(grid.Columns[e.ColumnIndex].Tag is GridColumn column) || column.OptionsColumn.AllowSort == DefaultBoolean.False)
			{
				return;
			}
			// A click always replaces the whole sort with this one column. DevExpress also lets
			// Shift+click add a column to the existing sort and Ctrl+click clear a column's sort.
			var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			foreach (GridColumn other in Columns)
			{
				other.SetSort(ColumnSortOrder.None, -1);
			}
			column.SetSort(order, 0);
			Rebuild();
		}

		private void ScheduleDisplay()
		{
			m_displayDirty = true;
			var control = GridControl;
			if (control == null || !control.IsHandleCreated || m_displayPosted)
			{
				return;
			}
			m_displayPosted = true;
			control.BeginInvoke(new Action(RefreshDisplayNow));
		}

		/// <summary>Refills the DataGridView: the shown columns, then every shown row's cells, then the footer.</summary>
		internal void RefreshDisplayNow()
		{
			m_displayPosted = false;
			var control = GridControl;
			if (!m_displayDirty || control == null || control.IsDisposed)
			{
				return;
			}
			m_displayDirty = false;
			var grid = control.InnerGrid;
			m_syncingGrid = true;
			try
			{
				grid.SuspendLayout();
				grid.Rows.Clear();
				grid.Columns.Clear();
				grid.MultiSelect = OptionsSelection.MultiSelect;
				grid.RowHeadersVisible = OptionsView.ShowIndicator;
				grid.CellBorderStyle = OptionsView.ShowVerticalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.Single;
				var isImage = new bool[m_shownColumns.Count];
				for (var c = 0; c < m_shownColumns.Count; c++)
				{
					var column = m_shownColumns[c];
					isImage[c] = typeof(Image).IsAssignableFrom(column.ColumnType);
					DataGridViewColumn gridColumn = isImage[c] ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Normal } : (DataGridViewColumn)new DataGridViewTextBoxColumn();
					if (isImage[c])
					{
						gridColumn.DefaultCellStyle.NullValue = null;
					}
					gridColumn.Tag = column;
					gridColumn.HeaderText = column.GetCaption();
					gridColumn.MinimumWidth = Math.Max(2, Math.Min(column.MinWidth, column.Width));
					gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width);
					gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
					gridColumn.Resizable = column.OptionsColumn.FixedWidth || !column.OptionsColumn.AllowSize ? DataGridViewTriState.False : DataGridViewTriState.True;
					if (OptionsView.ColumnAutoWidth && !column.OptionsColumn.FixedWidth)
					{
						gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						gridColumn.FillWeight = Math.Max(1, column.Width);
					}
					grid.Columns.Add(gridColumn);
					if (column.SortOrder != ColumnSortOrder.None && column.OptionsColumn.AllowSort != DefaultBoolean.False)
					{
						gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
					}
				}
				if (m_shownColumns.Count > 0)
				{
					// One AddRange: adding rows one by one is very slow in Mono's DataGridView.
					var rows = new DataGridViewRow[m_order.Length];
					for (var handle = 0; handle < m_order.Length; handle++)
					{
						var listIndex = m_order[handle];
						var cells = new object[m_shownColumns.Count];
						for (var c = 0; c < cells.Length; c++)
						{
							var value = GetListValue(listIndex, m_shownColumns[c]);
							cells[c] = isImage[c] ? value as Image : (object)GetDisplayText(listIndex, m_shownColumns[c], value);
						}
						rows[handle] = new DataGridViewRow();
						rows[handle].CreateCells(grid, cells);
					}
					grid.Rows.AddRange(rows);
				}
				grid.ResumeLayout();
			}
			finally
			{
				m_syncingGrid = false;
			}
			SyncGridFocus();
			// The footer here is one text line under the grid, with each summary prefixed by its
			// column's caption. DevExpress draws a footer row that places each summary under its
			// own column.
			control.Footer.Visible = OptionsView.ShowFooter;
			control.Footer.Text = string.Join("    ", m_shownColumns
				.Where(c => m_footerTexts.ContainsKey(c) && m_footerTexts[c].Length > 0)
				.Select(c => c.GetCaption() + ": " + m_footerTexts[c]));
		}

		#endregion

		private void Export(IWorkbook workbook, string filePath)
		{
			var columns = m_shownColumns.ToList();
			var sheet = workbook.CreateSheet("Sheet1");
			var header = sheet.CreateRow(0);
			for (var c = 0; c < columns.Count; c++)
			{
				header.CreateCell(c).SetCellValue(columns[c].GetCaption());
			}
			for (var handle = 0; handle < RowCount; handle++)
			{
				var row = sheet.CreateRow(handle + 1);
				for (var c = 0; c < columns.Count; c++)
				{
					// Every cell is written as its display-text string. DevExpress's data-aware
					// export writes numbers and dates as typed cell values instead.
					row.CreateCell(c).SetCellValue(GetRowCellDisplayText(handle, columns[c]));
				}
			}
			using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
			{
				workbook.Write(stream);
			}
		}

		private sealed class ReferenceComparer : IEqualityComparer<INotifyPropertyChanged>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public bool Equals(INotifyPropertyChanged x, INotifyPropertyChanged y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(INotifyPropertyChanged obj)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
			}
		}

		/// <summary>Orders cell values: empty first, then by the values' own order, else by their text.</summary>
		private sealed class ValueComparer : IComparer<object>
		{
			public static readonly ValueComparer Instance = new ValueComparer();

			public int Compare(object x, object y)
			{
				var xEmpty = x == null || x is DBNull;
				var yEmpty = y == null || y is DBNull;
				if (xEmpty || yEmpty)
				{
					return xEmpty == yEmpty ? 0 : xEmpty ? -1 : 1;
				}
				if (x is string xs && y is string ys)
				{
					return string.Compare(xs, ys, StringComparison.CurrentCultureIgnoreCase);
				}
				if (x.GetType() == y.GetType() && x is IComparable comparable)
				{
					return comparable.CompareTo(y);
				}
				return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
			}
		}
	}
}
