// Stand-in for DevExpress XtraReports (commercial, not served here): a report keeps its bands and their
// controls, and CreateDocument lays them out as text lines (labels, a table row a line) into its
// printing system. There is no page renderer.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	public class StylePriority
	{
		public bool UseFont { get; set; } = true;

		public bool UseTextAlignment { get; set; } = true;
	}

	public class XRControl
	{
		public string Name { get; set; }

		public float Dpi { get; set; } = 100f;

		public bool Visible { get; set; } = true;

		public virtual string Text { get; set; } = string.Empty;

		public DXFont Font { get; set; } = new DXFont("Arial", 9.75f);

		public PointFloat LocationF { get; set; }

		public PointFloat LocationFloat
		{
			get => LocationF;
			set => LocationF = value;
		}

		public SizeF SizeF { get; set; } = new SizeF(100f, 23f);

		public float LeftF => LocationF.X;

		public float BottomF => LocationF.Y + SizeF.Height;

		public float WidthF
		{
			get => SizeF.Width;
			set => SizeF = new SizeF(value, SizeF.Height);
		}

		public float HeightF
		{
			get => SizeF.Height;
			set => SizeF = new SizeF(SizeF.Width, value);
		}

		public PaddingInfo Padding { get; set; }

		public StylePriority StylePriority { get; } = new StylePriority();

		public TextAlignment TextAlignment { get; set; }

		public BorderSide Borders { get; set; }

		public float BorderWidth { get; set; } = 1f;

		public bool CanGrow { get; set; }

		public bool Multiline { get; set; }
	}

	public class XRControlCollection : Collection<XRControl>
	{
		public void AddRange(XRControl[] controls)
		{
			foreach (var control in controls)
			{
				Add(control);
			}
		}
	}

	public class XRLabel : XRControl
	{
	}

	public class XRPageInfo : XRLabel
	{
		/// <summary>Composite format given the page number and the page count.</summary>
		public string Format { get; set; } = "{0}";
	}

	public class XRTableCell : XRLabel
	{
	}

	public class XRTableCellCollection : Collection<XRTableCell>
	{
	}

	public class XRTableRow : XRControl
	{
		public XRTableCellCollection Cells { get; } = new XRTableCellCollection();
	}

	public class XRTableRowCollection : Collection<XRTableRow>
	{
	}

	public class XRTable : XRControl
	{
		public XRTableRowCollection Rows { get; } = new XRTableRowCollection();

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class Band : XRControl
	{
		public XRControlCollection Controls { get; } = new XRControlCollection();
	}

	public class BandCollection : Collection<Band>
	{
		public void AddRange(Band[] bands)
		{
			foreach (var band in bands)
			{
				Add(band);
			}
		}
	}

	public class TopMarginBand : Band
	{
	}

	public class BottomMarginBand : Band
	{
	}

	public class DetailBand : Band
	{
		public bool Expanded { get; set; } = true;
	}

	public class DetailReportBand : Band
	{
		public BandCollection Bands { get; } = new BandCollection();

		public int Level { get; set; }
	}

	/// <summary>A report: bands of labels and tables, laid out as text by <see cref="CreateDocument"/>.</summary>
	public class XtraReport : Component, ISupportInitialize
	{
		private const string CellSeparator = " | ";

		public XtraReport()
		{
			PrintingSystem = new PrintingSystemBase();
		}

		public BandCollection Bands { get; } = new BandCollection();

		public PrintingSystemBase PrintingSystem { get; }

		public string DisplayName { get; set; }

		public string Bookmark { get; set; }

		public string Version { get; set; }

		public bool ShowPreviewMarginLines { get; set; } = true;

		/// <summary>Page width in hundredths of an inch (Letter).</summary>
		public int PageWidth { get; set; } = 850;

		public DXMargins Margins { get; set; } = new DXMargins(100f, 100f, 100f, 100f);

		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>
		/// Lays the report out as one page of text lines: the top margin, the other bands in order
		/// (a detail report band with its own bands), then the bottom margin. Within a band the
		/// controls go top to bottom, left to right; a label gives its text, a table one line per row.
		/// </summary>
		public void CreateDocument()
		{
			var lines = new List<string>();
			foreach (var band in PrintOrder(Bands))
			{
				AppendBand(band, lines);
			}
			PrintingSystem.SetDocument(lines);
		}

		private static IEnumerable<Band> PrintOrder(IEnumerable<Band> bands)
		{
			var list = bands.ToList();
			return list.OfType<TopMarginBand>().Cast<Band>()
				.Concat(list.Where(b => !(b is TopMarginBand) && !(b is BottomMarginBand)))
				.Concat(list.OfType<BottomMarginBand>());
		}

		private static void AppendBand(Band band, List<string> lines)
		{
			if (!band.Visible)
			{
				return;
			}
			if (band is DetailReportBand reportBand)
			{
				foreach (var inner in PrintOrder(reportBand.Bands))
				{
					AppendBand(inner, lines);
				}
				return;
			}
			var controls = band.Controls.Where(c => c.Visible).OrderBy(c => c.LocationF.Y).ThenBy(c => c.LocationF.X);
			foreach (var control in controls)
			{
				AppendControl(control, lines);
			}
		}

		private static void AppendControl(XRControl control, List<string> lines)
		{
			string text;
			if (control is XRTable table)
			{
				foreach (var row in table.Rows.Where(r => r.Visible))
				{
					lines.Add(string.Join(CellSeparator, row.Cells.Where(c => c.Visible).Select(c => (c.Text ?? string.Empty).Replace("\r\n", " ").Replace('\n', ' '))));
				}
				return;
			}
			if (control is XRPageInfo pageInfo)
			{
				text = string.IsNullOrEmpty(pageInfo.Format) ? string.Empty : string.Format(pageInfo.Format, 1, 1);
			}
			else
			{
				text = control.Text;
			}
			if (!string.IsNullOrEmpty(text))
			{
				lines.AddRange(text.Replace("\r\n", "\n").Split('\n'));
			}
		}
	}
}
