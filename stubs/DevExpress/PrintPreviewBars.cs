// Stand-in for DevExpress XtraPrinting.Preview bars (commercial, not served here): the print-preview bar manager
// and its bar items. The preview items are inert: they show on their bar and do nothing more.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraPrinting.Preview
{
	public class PrintBarManager : BarManager
	{
		public PrintBarManager()
		{
		}

		public PrintBarManager(IContainer container) : base(container)
		{
		}

		public PreviewBar PreviewBar { get; set; }

		public Bar StatusBar { get; set; }

		public DevExpress.XtraPrinting.Control.PrintControl PrintControl { get; set; }

		private ImageCollectionStreamer m_imageStream;

		/// <summary>Its images: setting it hands the strip's images to the items (by their ImageIndex).</summary>
		public ImageCollectionStreamer ImageStream
		{
			get => m_imageStream;
			set
			{
				m_imageStream = value;
				Images = value?.ToImageList();
			}
		}
	}

	public class PreviewBar : Bar
	{
	}

	public class PrintPreviewBarItem : BarButtonItem
	{
		public PrintingSystemCommand Command { get; set; }
	}

	public class PrintPreviewBarCheckItem : BarCheckItem
	{
		public PrintingSystemCommand Command { get; set; }
	}

	public class PrintPreviewStaticItem : BarStaticItem
	{
		public string Type { get; set; } = string.Empty;
	}

	public class PrintPreviewSubItem : BarSubItem
	{
		public PrintingSystemCommand Command { get; set; }
	}

	public class ZoomBarEditItem : BarEditItem
	{
	}

	public class ProgressBarEditItem : BarEditItem
	{
	}

	public class ZoomTrackBarEditItem : BarEditItem
	{
		public int[] Range { get; set; }
	}

	public class PrintPreviewRepositoryItemComboBox : RepositoryItemComboBox
	{
	}
}
