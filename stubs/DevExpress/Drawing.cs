// Stand-in for DevExpress.Drawing (commercial, not served here): a font description and report
// margins, convertible to and from their System.Drawing kin.
using System.Drawing;

namespace DevExpress.Drawing
{
	public sealed class DXFont
	{
		public DXFont(string name, float size)
			: this(name, size, FontStyle.Regular)
		{
		}

		private DXFont(string name, float size, FontStyle style)
		{
			Name = name;
			Size = size;
			Style = style;
		}

		public string Name { get; }

		public float Size { get; }

		public FontStyle Style { get; }

		public static implicit operator Font(DXFont font)
		{
			if (font == null)
			{
				return null;
			}
			var family = string.IsNullOrEmpty(font.Name) ? FontFamily.GenericSansSerif.Name : font.Name;
			return new Font(family, font.Size, font.Style);
		}

		public static implicit operator DXFont(Font font)
		{
			return font == null ? null : new DXFont(font.Name, font.Size, font.Style);
		}
	}

	public sealed class DXMargins
	{
		public DXMargins(float left, float right, float top, float bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public float Left { get; set; }

		public float Right { get; set; }

		public float Top { get; set; }

		public float Bottom { get; set; }

		public static implicit operator DXMargins(System.Drawing.Printing.Margins margins)
		{
			return margins == null ? null : new DXMargins(margins.Left, margins.Right, margins.Top, margins.Bottom);
		}
	}
}
