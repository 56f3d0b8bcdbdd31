// Stand-in for DevExpress XtraEditors.Controls and XtraEditors.Mask (commercial, not served here): the small
// value types and collections that editor settings use.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Glyph,
		Combo,
		DropDown,
		Ellipsis,
		Delete,
		OK,
		Close
	}

	public enum BorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003
	}

	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}

	public enum PictureSizeMode
	{
		Clip,
		Stretch,
		Zoom,
		StretchHorizontal,
		StretchVertical,
		Squeeze
	}

	/// <summary>A button of a button editor; the stand-ins draw their own drop buttons, so it only keeps its kind.</summary>
	public class EditorButton
	{
		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public ButtonPredefines Kind { get; set; }
	}

	public class EditorButtonCollection : Collection<EditorButton>
	{
		public void AddRange(EditorButton[] buttons)
		{
			foreach (var button in buttons)
			{
				Add(button);
			}
		}
	}

	/// <summary>The items of a combo box; raises Changed so the shown editors refill their lists.</summary>
	public class ComboBoxItemCollection : Collection<object>
	{
		internal event EventHandler Changed;

		public void AddRange(object[] items)
		{
			foreach (var item in items)
			{
				Items.Add(item);
			}
			OnChanged();
		}

		protected override void InsertItem(int index, object item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void SetItem(int index, object item)
		{
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public class MaskProperties
	{
		public string EditMask { get; set; } = string.Empty;
	}
}
