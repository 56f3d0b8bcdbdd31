// Stand-in for DevExpress XtraGrid columns (commercial, not served here): the column description a
// GridView shows (field, caption, visibility and order, width, display format, sorting, summaries).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode
	{
		Default,
		Value
	}

	public class GridSummaryItem
	{
		public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag)
		{
			SummaryType = summaryType;
			FieldName = fieldName ?? string.Empty;
			DisplayFormat = displayFormat ?? string.Empty;
			Tag = tag;
		}

		public SummaryItemType SummaryType { get; set; }

		public string FieldName { get; set; }

		public string DisplayFormat { get; set; }

		public object Tag { get; set; }
	}

	public class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag)
			: base(summaryType, fieldName, displayFormat, tag)
		{
		}
	}

	public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
	{
		public void AddRange(GridSummaryItem[] items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;

		public bool AllowFocus { get; set; } = true;

		public bool AllowMove { get; set; } = true;

		public bool AllowSize { get; set; } = true;

		public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

		public bool FixedWidth { get; set; }

		public bool ReadOnly { get; set; }

		public bool ShowInCustomizationForm { get; set; } = true;
	}

	/// <summary>
	/// A grid column. Once in a view's Columns, Visible and VisibleIndex are the view's (setting
	/// VisibleIndex places the column at that position among the shown ones, -1 hides it); before,
	/// they are kept and applied when the column is added. A new column is hidden.
	/// </summary>
	public class GridColumn
	{
		private string m_fieldName = string.Empty;
		private string m_caption = string.Empty;
		private int m_width = 75;
		private int m_minWidth = 20;
		private bool m_visible;
		private int m_visibleIndex = -1;
		private UnboundColumnType m_unboundType;
		private ColumnSortOrder m_sortOrder;
		private int m_sortIndex = -1;

		public GridColumn()
		{
			DisplayFormat.Changed += (s, e) => Changed();
		}

		internal ColumnView View { get; set; }

		internal bool PendingVisible => m_visible;

		internal int PendingVisibleIndex => m_visibleIndex;

		public string Name { get; set; }

		public string FieldName
		{
			get => m_fieldName;
			set
			{
				m_fieldName = value ?? string.Empty;
				Changed();
			}
		}

		public string Caption
		{
			get => m_caption;
			set
			{
				m_caption = value ?? string.Empty;
				Changed();
			}
		}

		public int Width
		{
			get => m_width;
			set
			{
				m_width = value;
				Changed();
			}
		}

		public int MinWidth
		{
			get => m_minWidth;
			set
			{
				m_minWidth = value;
				Changed();
			}
		}

		public bool Visible
		{
			get => View != null ? View.IsColumnVisible(this) : m_visible;
			set
			{
				if (View != null)
				{
					View.SetColumnVisible(this, value);
				}
				else
				{
					m_visible = value;
					if (!value)
					{
						m_visibleIndex = -1;
					}
				}
			}
		}

		public int VisibleIndex
		{
			get => View != null ? View.GetColumnVisibleIndex(this) : m_visibleIndex;
			set
			{
				if (View != null)
				{
					View.SetColumnVisibleIndex(this, value);
				}
				else
				{
					m_visibleIndex = value < 0 ? -1 : value;
					m_visible = value >= 0;
				}
			}
		}

		/// <summary>The cell editor; shown by the column's value type here (an Image shows as a picture).</summary>
		public object ColumnEdit { get; set; }

		public UnboundColumnType UnboundType
		{
			get => m_unboundType;
			set
			{
				m_unboundType = value;
				Changed();
			}
		}

		public FormatInfo DisplayFormat { get; } = new FormatInfo();

		public ColumnSortMode SortMode { get; set; }

		public int SortIndex
		{
			get => m_sortIndex;
			set
			{
				m_sortIndex = value;
				if (value >= 0 && m_sortOrder == ColumnSortOrder.None)
				{
					m_sortOrder = ColumnSortOrder.Ascending;
				}
				Changed();
			}
		}

		public ColumnSortOrder SortOrder
		{
			get => m_sortOrder;
			set
			{
				m_sortOrder = value;
				if (value == ColumnSortOrder.None)
				{
					m_sortIndex = -1;
				}
				else if (m_sortIndex < 0)
				{
					m_sortIndex = 0;
				}
				Changed();
			}
		}

		/// <summary>The type of the column's values: the bound field's type, or the unbound type.</summary>
		public Type ColumnType => View != null ? View.GetColumnType(this) : typeof(object);

		public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

		/// <summary>The header text: the Caption, or the FieldName split into words when none is set.</summary>
		public string GetCaption()
		{
			if (!string.IsNullOrEmpty(m_caption))
			{
				return m_caption;
			}
			var text = new System.Text.StringBuilder();
			for (var i = 0; i < m_fieldName.Length; i++)
			{
				var c = m_fieldName[i];
				if (i > 0 && char.IsUpper(c) && !char.IsUpper(m_fieldName[i - 1]))
				{
					text.Append(' ');
				}
				text.Append(c == '_' ? ' ' : c);
			}
			return text.ToString();
		}

		internal void SetSort(ColumnSortOrder order, int index)
		{
			m_sortOrder = order;
			m_sortIndex = order == ColumnSortOrder.None ? -1 : index;
		}

		private void Changed()
		{
			View?.OnColumnChanged(this);
		}
	}

	public class GridColumnCollection : CollectionBase
	{
		private readonly ColumnView m_view;

		internal GridColumnCollection(ColumnView view)
		{
			m_view = view;
		}

		public GridColumn this[int index] => (GridColumn)List[index];

		public void Add(GridColumn column)
		{
			List.Add(column);
		}

		public void AddRange(GridColumn[] columns)
		{
			m_view.BeginColumnsUpdate();
			try
			{
				foreach (var column in columns)
				{
					List.Add(column);
				}
			}
			finally
			{
				m_view.EndColumnsUpdate();
			}
		}

		/// <summary>Adds a hidden column bound to the field; set its VisibleIndex to show it.</summary>
		public GridColumn AddField(string fieldName)
		{
			var column = new GridColumn { FieldName = fieldName };
			List.Add(column);
			return column;
		}

		protected override void OnValidate(object value)
		{
			if (!(value is GridColumn))
			{
				throw new ArgumentException("A GridColumn is expected.", nameof(value));
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			m_view.OnColumnAdded((GridColumn)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			m_view.OnColumnRemoved((GridColumn)value);
		}

		protected override void OnClear()
		{
			foreach (GridColumn column in InnerList)
			{
				column.View = null;
			}
		}

		protected override void OnClearComplete()
		{
			m_view.OnColumnsCleared();
		}
	}
}
