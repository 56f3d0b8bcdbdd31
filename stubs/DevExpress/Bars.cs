// Stand-in for DevExpress XtraBars (commercial, not served here): a bar manager that turns its bars' links into
// WinForms ToolStrips docked in its form (inside the matching BarDockControl), with bar items that follow their
// Caption, Enabled and Visibility live and raise ItemClick, CheckedChanged and EditValueChanged.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle
	{
		None,
		Left,
		Top,
		Right,
		Bottom,
		Standalone
	}

	public enum BarCanDockStyle
	{
		Floating,
		Left,
		Top,
		Right,
		Bottom,
		Standalone,
		All
	}

	public enum BarItemVisibility
	{
		Always,
		Never,
		OnlyInCustomizing,
		OnlyInRuntime
	}

	public enum BarItemPaintStyle
	{
		Standard,
		Caption,
		CaptionInMenu,
		CaptionGlyph
	}

	public enum BarLinkUserDefines
	{
		None,
		Caption,
		PaintStyle,
		Width,
		Glyph
	}

	public enum CheckBoxVisibility
	{
		None,
		BeforeText,
		AfterText
	}

	public enum BarButtonStyle
	{
		Default,
		Check,
		DropDown,
		CheckDropDown
	}

	public enum BarItemLinkAlignment
	{
		Default,
		Left,
		Right
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item)
		{
			Item = item;
		}

		public BarItem Item { get; }
	}

	public class BarManagerCategory
	{
		public BarManagerCategory(string name, Guid guid)
		{
			Name = name;
			Guid = guid;
		}

		public string Name { get; }

		public Guid Guid { get; }
	}

	public class RangeCollection<T> : Collection<T>
	{
		public void AddRange(T[] items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}
	}

	public class BarItemImageOptions
	{
		private readonly BarItem m_owner;
		private int m_imageIndex = -1;

		internal BarItemImageOptions(BarItem owner)
		{
			m_owner = owner;
		}

		public int ImageIndex
		{
			get => m_imageIndex;
			set
			{
				m_imageIndex = value;
				m_owner.UpdateLinks();
			}
		}
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false)
		{
		}

		/// <summary>
		/// The caption, width, image and paint style given here are dropped, so a link always shows
		/// its item's own; in DevExpress these arguments let one link differ from its item.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image image, BarItemPaintStyle paintStyle)
			: this(item, beginGroup)
		{
			Visible = visible;
		}

		internal BarItem Item { get; }

		internal bool BeginGroup { get; }

		internal bool Visible { get; } = true;
	}

	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; } = true;

		public bool DisableClose { get; set; }

		public bool DisableCustomization { get; set; }

		public bool UseWholeRow { get; set; }

		public bool DrawDragBorder { get; set; } = true;
	}

	/// <summary>A bar: its links become one ToolStrip when its manager builds.</summary>
	public class Bar
	{
		public string BarName { get; set; } = string.Empty;

		public string Text { get; set; } = string.Empty;

		/// <summary>
		/// DockCol and DockRow are kept but unused: bars line up in the order of the Bars
		/// collection, while DevExpress places each bar by these row and column numbers.
		/// </summary>
		public int DockCol { get; set; }

		public int DockRow { get; set; }

		public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

		public BarOptions OptionsBar { get; } = new BarOptions();

		public RangeCollection<LinkPersistInfo> LinksPersistInfo { get; } = new RangeCollection<LinkPersistInfo>();
	}

	/// <summary>The strip items of one link of an item; they follow the item's state.</summary>
	internal class BarLink
	{
		public BarLink(LinkPersistInfo info, ToolStripSeparator separator)
		{
			Info = info;
			Separator = separator;
		}

		public LinkPersistInfo Info { get; }

		public ToolStripSeparator Separator { get; }

		public List<ToolStripItem> Parts { get; } = new List<ToolStripItem>();
	}

	public class BarItem : Component
	{
		private readonly List<BarLink> m_links = new List<BarLink>();
		private string m_caption = string.Empty;
		private string m_hint = string.Empty;
		private bool m_enabled = true;
		private BarItemVisibility m_visibility;

		public BarItem()
		{
			ImageOptions = new BarItemImageOptions(this);
		}

		public event ItemClickEventHandler ItemClick;

		public string Caption
		{
			get => m_caption;
			set
			{
				m_caption = value ?? string.Empty;
				UpdateLinks();
			}
		}

		public string Hint
		{
			get => m_hint;
			set
			{
				m_hint = value ?? string.Empty;
				UpdateLinks();
			}
		}

		public bool Enabled
		{
			get => m_enabled;
			set
			{
				m_enabled = value;
				UpdateLinks();
			}
		}

		public BarItemVisibility Visibility
		{
			get => m_visibility;
			set
			{
				m_visibility = value;
				UpdateLinks();
			}
		}

		public int ImageIndex
		{
			get => ImageOptions.ImageIndex;
			set => ImageOptions.ImageIndex = value;
		}

		public BarItemImageOptions ImageOptions { get; }

		public int Id { get; set; }

		public string Name { get; set; } = string.Empty;

		public Guid CategoryGuid { get; set; }

		public BarItemLinkAlignment Alignment { get; set; }

		/// <summary>
		/// PaintStyle is kept but unused: a link shows its caption, and its image too whenever one
		/// is found, whereas in DevExpress this setting picks between caption, image or both.
		/// </summary>
		public BarItemPaintStyle PaintStyle { get; set; }

		internal BarManager Manager { get; set; }

		internal bool IsShown => m_visibility == BarItemVisibility.Always || m_visibility == BarItemVisibility.OnlyInRuntime;

		/// <summary>Does what a user's click does: nothing when the item is disabled or hidden, else the item's action.</summary>
		public void PerformClick()
		{
			if (m_enabled && IsShown)
			{
				OnClick();
			}
		}

		internal virtual void OnClick()
		{
			RaiseItemClick();
		}

		internal void RaiseItemClick()
		{
			ItemClick?.Invoke(this, new ItemClickEventArgs(this));
		}

		/// <summary>Creates the strip items of one link (for edit items a caption label and the hosted editor).</summary>
		internal virtual void CreateParts(BarLink link)
		{
			var button = new ToolStripButton();
			button.Click += (s, e) => PerformClick();
			link.Parts.Add(button);
		}

		internal BarLink AddLink(LinkPersistInfo info, ToolStripSeparator separator)
		{
			var link = new BarLink(info, separator);
			CreateParts(link);
			foreach (var part in link.Parts)
			{
				part.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
			}
			m_links.Add(link);
			UpdateLink(link);
			return link;
		}

		internal void UpdateLinks()
		{
			foreach (var link in m_links)
			{
				UpdateLink(link);
			}
		}

		internal virtual void UpdateLink(BarLink link)
		{
			var shown = IsShown && link.Info.Visible;
			if (link.Separator != null)
			{
				link.Separator.Available = shown;
			}
			foreach (var part in link.Parts)
			{
				part.Available = shown;
				if (part is ToolStripControlHost host)
				{
					// Mono leaves a hidden host's control on show.
					host.Control.Visible = shown;
				}
				part.Enabled = m_enabled;
				part.ToolTipText = m_hint.Length > 0 ? m_hint : m_caption;
				if (!(part is ToolStripControlHost))
				{
					part.Text = m_caption;
					part.Image = GetImage();
					part.DisplayStyle = part.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
				}
			}
		}

		private Image GetImage()
		{
			var images = Manager?.Images as ImageList;
			var index = ImageOptions.ImageIndex;
			return images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
		}
	}

	public class BarButtonItem : BarItem
	{
		/// <summary>
		/// ButtonStyle, ActAsDropDown and GroupIndex change nothing in this stub, which always
		/// makes a plain button; in DevExpress a Check style makes the button toggle and the
		/// drop-down styles add an arrow.
		/// </summary>
		public BarButtonStyle ButtonStyle { get; set; }

		public bool ActAsDropDown { get; set; }

		public int GroupIndex { get; set; }
	}

	/// <summary>A check item: a click toggles Checked and raises CheckedChanged; setting Checked in code raises nothing.</summary>
	public class BarCheckItem : BarItem
	{
		private bool m_checked;

		public event ItemClickEventHandler CheckedChanged;

		public bool Checked
		{
			get => m_checked;
			set
			{
				m_checked = value;
				UpdateLinks();
			}
		}

		public bool BindableChecked
		{
			get => Checked;
			set => Checked = value;
		}

		public CheckBoxVisibility CheckBoxVisibility { get; set; }

		/// <summary>
		/// GroupIndex is ignored here, so checking one item leaves the others alone; in DevExpress
		/// check items that share a nonzero GroupIndex act as a radio group.
		/// </summary>
		public int GroupIndex { get; set; }

		internal override void OnClick()
		{
			Checked = !m_checked;
			CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
			RaiseItemClick();
		}

		internal override void CreateParts(BarLink link)
		{
			if (CheckBoxVisibility == CheckBoxVisibility.None)
			{
				base.CreateParts(link);
				return;
			}
			var checkBox = new CheckBox { AutoCheck = false };
			if (CheckBoxVisibility == CheckBoxVisibility.AfterText)
			{
				checkBox.CheckAlign = ContentAlignment.MiddleRight;
			}
			checkBox.Click += (s, e) => PerformClick();
			link.Parts.Add(new ToolStripControlHost(checkBox) { AutoSize = false });
		}

		internal override void UpdateLink(BarLink link)
		{
			base.UpdateLink(link);
			foreach (var part in link.Parts)
			{
				if (part is ToolStripButton button)
				{
					button.Checked = m_checked;
				}
				else if (part is ToolStripControlHost host && host.Control is CheckBox checkBox)
				{
					checkBox.Checked = m_checked;
					checkBox.Text = Caption;
					checkBox.Size = new Size(TextRenderer.MeasureText(Caption, checkBox.Font).Width + 28, checkBox.PreferredSize.Height);
					host.Size = checkBox.Size;
				}
			}
		}
	}

	/// <summary>A text on the bar: its Caption.</summary>
	public class BarStaticItem : BarItem
	{
		/// <summary>
		/// Border, TextAlignment and the indents are ignored: the label draws with ToolStripLabel
		/// defaults, while DevExpress uses them to frame, align and pad the text.
		/// </summary>
		public BorderStyles Border { get; set; }

		public StringAlignment TextAlignment { get; set; }

		public int LeftIndent { get; set; }

		public int RightIndent { get; set; }

		public int Width { get; set; }

		public Size Size { get; set; }

		internal override void CreateParts(BarLink link)
		{
			var width = Width > 0 ? Width : Size.Width;
			var label = new ToolStripLabel();
			if (width > 0)
			{
				label.AutoSize = false;
				label.Width = width;
			}
			link.Parts.Add(label);
		}
	}

	public class BarSubItem : BarItem
	{
		public RangeCollection<LinkPersistInfo> LinksPersistInfo { get; } = new RangeCollection<LinkPersistInfo>();

		internal override void CreateParts(BarLink link)
		{
			var button = new ToolStripDropDownButton();
			BarManager.AddLinks(button.DropDownItems, LinksPersistInfo, Manager);
			link.Parts.Add(button);
		}
	}

	/// <summary>
	/// Here this is a plain button that does nothing; in DevExpress this item lists the manager's
	/// bars so the user can show or hide them.
	/// </summary>
	public class BarToolbarsListItem : BarItem
	{
	}

	/// <summary>
	/// An item hosting the editor its repository item (Edit) creates, after a label with its Caption. EditValue
	/// works with or without a shown editor; EditValueChanged is raised whenever it changes, by code or by the user.
	/// </summary>
	public class BarEditItem : BarItem
	{
		private readonly List<IEditValueControl> m_editors = new List<IEditValueControl>();
		private object m_editValue;
		private bool m_pushing;

		public event EventHandler EditValueChanged;

		public RepositoryItem Edit { get; set; }

		public object EditValue
		{
			get => m_editValue;
			set => SetEditValue(value, null);
		}

		public int EditWidth { get; set; }

		public int EditHeight { get; set; }

		public Size Size { get; set; }

		internal override void OnClick()
		{
		}

		internal override void CreateParts(BarLink link)
		{
			link.Parts.Add(new ToolStripLabel());
			var control = Edit?.CreateEditor();
			if (control == null)
			{
				return;
			}
			var width = EditWidth > 0 ? EditWidth : Size.Width > 0 ? Size.Width : control.Width;
			if (control is DateEdit dateEdit)
			{
				width = Math.Max(width, dateEdit.FitWidth);
			}
			control.Size = new Size(width, EditHeight > 0 ? EditHeight : control.Height);
			if (control is IEditValueControl editor)
			{
				m_pushing = true;
				try
				{
					editor.EditValue = m_editValue;
				}
				finally
				{
					m_pushing = false;
				}
				editor.EditValueChanged += (s, e) =>
				{
					if (!m_pushing)
					{
						SetEditValue(editor.EditValue, editor);
					}
				};
				m_editors.Add(editor);
			}
			link.Parts.Add(new ToolStripControlHost(control) { AutoSize = false, Size = control.Size });
		}

		internal override void UpdateLink(BarLink link)
		{
			base.UpdateLink(link);
			var label = link.Parts[0];
			label.Text = Caption;
			label.Available = IsShown && link.Info.Visible && Caption.Length > 0;
		}

		private void SetEditValue(object value, IEditValueControl source)
		{
			var changed = !Equals(m_editValue, value);
			m_editValue = value;
			m_pushing = true;
			try
			{
				foreach (var editor in m_editors.Where(editor => editor != source))
				{
					editor.EditValue = value;
				}
			}
			finally
			{
				m_pushing = false;
			}
			if (changed)
			{
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>A docking area of the form; holds the ToolStrips of the bars docked on its side and sizes to them.</summary>
	public class BarDockControl : Control
	{
		public BarManager Manager { get; set; }

		internal void FitToStrips()
		{
			var strips = Controls.OfType<ToolStrip>().ToList();
			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
			{
				Width = strips.Sum(strip => strip.Width);
			}
			else
			{
				Height = strips.Sum(strip => strip.Height);
			}
		}
	}

	/// <summary>
	/// Builds one ToolStrip per bar when it ends initialization (or when Form is set afterwards): each link
	/// becomes strip items (a separator before a link that begins a group), placed in the BarDockControl of the
	/// bar's side, or docked in Form itself when there is none.
	/// </summary>
	public class BarManager : Component, ISupportInitialize
	{
		private Control m_form;
		private object m_images;
		private bool m_initializing;
		private bool m_built;

		public BarManager()
		{
			Items = new BarItemCollection(this);
		}

		public BarManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public RangeCollection<Bar> Bars { get; } = new RangeCollection<Bar>();

		public RangeCollection<BarDockControl> DockControls { get; } = new RangeCollection<BarDockControl>();

		public RangeCollection<BarManagerCategory> Categories { get; } = new RangeCollection<BarManagerCategory>();

		public BarItemCollection Items { get; }

		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public Control Form
		{
			get => m_form;
			set
			{
				m_form = value;
				if (!m_initializing)
				{
					Build();
				}
			}
		}

		/// <summary>An ImageList whose images the items' ImageIndex picks.</summary>
		public object Images
		{
			get => m_images;
			set
			{
				// Only an ImageList yields images here, and any other object leaves links without
				// images, while DevExpress also takes its own image collections.
				m_images = value;
				foreach (var item in Items)
				{
					item.UpdateLinks();
				}
			}
		}

		public int MaxItemId { get; set; }

		public bool TransparentEditors { get; set; }

		public void BeginInit()
		{
			m_initializing = true;
		}

		public void EndInit()
		{
			m_initializing = false;
			Build();
		}

		internal static void AddLinks(ToolStripItemCollection target, IEnumerable<LinkPersistInfo> links, BarManager manager)
		{
			foreach (var info in links.Where(info => info.Item != null))
			{
				if (info.Item.Manager == null)
				{
					info.Item.Manager = manager;
				}
				var separator = info.BeginGroup && target.Count > 0 ? new ToolStripSeparator() : null;
				if (separator != null)
				{
					target.Add(separator);
				}
				foreach (var part in info.Item.AddLink(info, separator).Parts)
				{
					target.Add(part);
				}
			}
		}

		private void Build()
		{
			if (m_built || m_form == null)
			{
				return;
			}
			m_built = true;
			foreach (var bar in Bars.Where(bar => bar.DockStyle != BarDockStyle.None))
			{
				var dock = ToDockStyle(bar.DockStyle);
				var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text, Dock = dock };
				// Items that do not fit wrap to a new row rather than hiding in an overflow menu.
				strip.LayoutStyle = dock == DockStyle.Left || dock == DockStyle.Right ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.Flow;
				AddLinks(strip.Items, bar.LinksPersistInfo, this);
				var dockControl = DockControls.FirstOrDefault(control => control.Dock == dock);
				if (dockControl == null)
				{
					m_form.Controls.Add(strip);
					continue;
				}
				dockControl.Controls.Add(strip);
				strip.SizeChanged += (s, e) => dockControl.FitToStrips();
				dockControl.FitToStrips();
			}
		}

		private static DockStyle ToDockStyle(BarDockStyle style)
		{
			switch (style)
			{
				case BarDockStyle.Left:
					return DockStyle.Left;
				case BarDockStyle.Right:
					return DockStyle.Right;
				case BarDockStyle.Bottom:
					return DockStyle.Bottom;
				default:
					return DockStyle.Top;
			}
		}
	}

	public class BarItemCollection : RangeCollection<BarItem>
	{
		private readonly BarManager m_manager;

		internal BarItemCollection(BarManager manager)
		{
			m_manager = manager;
		}

		protected override void InsertItem(int index, BarItem item)
		{
			base.InsertItem(index, item);
			item.Manager = m_manager;
		}
	}
}
