// Stand-in for DevExpress.Utils (commercial, not served here): the small shared types the module's
// screens use (three-state booleans, display formats, float points, the image-stream resource type).
using System;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum DefaultBoolean
	{
		Default,
		True,
		False
	}

	public enum FormatType
	{
		None,
		DateTime
	}

	public enum VertAlignment
	{
		Default,
		Center
	}

	/// <summary>How a value is turned into display text: FormatString applied when FormatType is set.</summary>
	public class FormatInfo
	{
		private FormatType m_formatType;
		private string m_formatString = string.Empty;

		/// <summary>Raised when the type or the string changes, so a grid column can redraw.</summary>
		internal event EventHandler Changed;

		public FormatType FormatType
		{
			get => m_formatType;
			set
			{
				m_formatType = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public string FormatString
		{
			get => m_formatString;
			set
			{
				m_formatString = value ?? string.Empty;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull)
			{
				return string.Empty;
			}
			if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
			{
				if (FormatString.Contains("{0"))
				{
					return string.Format(CultureInfo.CurrentCulture, FormatString, value);
				}
				if (value is IFormattable formattable)
				{
					return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
				}
			}
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}

	public struct PointFloat
	{
		public PointFloat(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }

		public float Y { get; set; }
	}

	/// <summary>
	/// The image list a bar manager reads from its resources: one strip image holding square images
	/// side by side, each as wide as the strip is high.
	/// </summary>
	public sealed class ImageCollectionStreamer
	{
		private readonly Image m_strip;

		public ImageCollectionStreamer(Stream stream)
		{
			m_strip = Image.FromStream(stream);
		}

		internal ImageList ToImageList()
		{
			var size = m_strip.Height;
			var list = new ImageList { ImageSize = new Size(size, size), ColorDepth = ColorDepth.Depth32Bit };
			list.Images.AddStrip(m_strip);
			return list;
		}
	}
}
