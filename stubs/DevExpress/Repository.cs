// Stand-in for DevExpress XtraEditors.Repository (commercial, not served here): editor settings ("repository
// items") shared by the editor controls and by bar edit items, each able to create the WinForms editor it describes.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// Holds editor settings objects that a grid column or bar item can share. Each setting written
	/// through SetChanged raises the internal Changed event, and so does EndInit, so that shown
	/// editors can follow the setting. CreateEditor builds the WinForms control an item describes.
	/// It returns null for the base item and for check and picture items, and a plain TextEdit for
	/// button and time items.
	/// </summary>
	public enum ScrollThumbStyle
	{
		Rectangle,
		ArrowDownRight
	}

	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool m_readOnly;

		/// <summary>Raised when a setting that shown editors reflect changes.</summary>
		internal event EventHandler Changed;

		public string Name { get; set; } = string.Empty;

		public bool AutoHeight { get; set; } = true;

		public bool ReadOnly
		{
			get => m_readOnly;
			set => SetChanged(ref m_readOnly, value);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Creates the editor control a bar edit item hosts; null when the item has no editor of its own.</summary>
		internal virtual Control CreateEditor()
		{
			return null;
		}

		protected void SetChanged<T>(ref T field, T value)
		{
			field = value;
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public MaskProperties Mask { get; } = new MaskProperties();

		public FormatInfo DisplayFormat { get; } = new FormatInfo();

		internal override Control CreateEditor()
		{
			return new TextEdit(this);
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		internal override Control CreateEditor()
		{
			return new MemoEdit(this);
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private TextEditStyles m_textEditStyle;

		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

		public TextEditStyles TextEditStyle
		{
			get => m_textEditStyle;
			set => SetChanged(ref m_textEditStyle, value);
		}
	}

	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{
	}

	public class RepositoryItemDateEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

		internal override Control CreateEditor()
		{
			return new DateEdit(this);
		}
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private bool m_isFloatValue = true;
		private decimal m_minValue;
		private decimal m_maxValue;

		public bool IsFloatValue
		{
			get => m_isFloatValue;
			set => SetChanged(ref m_isFloatValue, value);
		}

		/// <summary>With MinValue, the allowed range; both 0 means no range.</summary>
		public decimal MaxValue
		{
			get => m_maxValue;
			set => SetChanged(ref m_maxValue, value);
		}

		public decimal MinValue
		{
			get => m_minValue;
			set => SetChanged(ref m_minValue, value);
		}

		internal override Control CreateEditor()
		{
			return new SpinEdit(this);
		}
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

		public bool AutoComplete { get; set; } = true;

		public int DropDownRows { get; set; } = 7;

		internal override Control CreateEditor()
		{
			return new ComboBoxEdit(this);
		}
	}

	public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
	{
		private object m_dataSource;
		private char m_separatorChar = ',';

		/// <summary>The values offered for checking: any IEnumerable (strings or objects shown by ToString).</summary>
		public object DataSource
		{
			get => m_dataSource;
			set => SetChanged(ref m_dataSource, value);
		}

		public char SeparatorChar
		{
			get => m_separatorChar;
			set => SetChanged(ref m_separatorChar, value);
		}

		internal override Control CreateEditor()
		{
			return new CheckedComboBoxEdit(this);
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string m_caption = string.Empty;

		public string Caption
		{
			get => m_caption;
			set => SetChanged(ref m_caption, value ?? string.Empty);
		}
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public BorderStyles BorderStyle { get; set; }

		public PictureSizeMode SizeMode { get; set; }
	}

	/// <summary>Shown as an inert progress bar.</summary>
	public class RepositoryItemProgressBar : RepositoryItem
	{
		internal override Control CreateEditor()
		{
			return new ProgressBar { Enabled = false };
		}
	}

	/// <summary>Shown as an inert track bar.</summary>
	public class RepositoryItemZoomTrackBar : RepositoryItem
	{
		public VertAlignment Alignment { get; set; }

		public bool AllowFocused { get; set; } = true;

		public BorderStyles BorderStyle { get; set; }

		public int Maximum { get; set; } = 10;

		public int Middle { get; set; } = 5;

		public ScrollThumbStyle ScrollThumbStyle { get; set; }

		internal override Control CreateEditor()
		{
			return new TrackBar { Maximum = Maximum, Value = Math.Min(Middle, Maximum), TickStyle = TickStyle.None, AutoSize = false, Enabled = false };
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}
	}
}
