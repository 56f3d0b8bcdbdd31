// Stand-in for the client's icon list: blank 16x16 images at the indexes the screens use.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PELDEBEX.Client.Icon
{
	public static class ControlIconList
	{
		public const int Report = 0;
		public const int Refresh = 1;
		public const int Excel = 2;
		public const int Search = 3;
		public const int Edit = 4;
		public const int Remove = 5;
		public const int FindEntity = 6;
		private const int Count = 7;

		private static ImageList s_imageList;

		public static ImageList ImageList
		{
			get
			{
				if (s_imageList == null)
				{
					var list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
					for (var i = 0; i < Count; i++)
					{
						list.Images.Add(new Bitmap(16, 16));
					}
					s_imageList = list;
				}
				return s_imageList;
			}
		}

		// Builds an icon from the image (a 32-bit icon file written in memory).
		public static System.Drawing.Icon ToIcon(Image image)
		{
			using (var bitmap = new Bitmap(image, 16, 16))
			using (var stream = new MemoryStream())
			using (var writer = new BinaryWriter(stream))
			{
				const int size = 16;
				const int maskBytes = 4 * size; // 1 bit a pixel, rows padded to 4 bytes
				var imageBytes = 40 + size * size * 4 + maskBytes;
				// Icon directory and its one entry.
				writer.Write((short)0);
				writer.Write((short)1);
				writer.Write((short)1);
				writer.Write((byte)size);
				writer.Write((byte)size);
				writer.Write((byte)0);
				writer.Write((byte)0);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(imageBytes);
				writer.Write(6 + 16);
				// Bitmap header (height counts the mask too), then bottom-up BGRA rows, then the mask.
				writer.Write(40);
				writer.Write(size);
				writer.Write(size * 2);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(0);
				writer.Write(size * size * 4 + maskBytes);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				for (var y = size - 1; y >= 0; y--)
				{
					for (var x = 0; x < size; x++)
					{
						var c = bitmap.GetPixel(x, y);
						writer.Write(c.B);
						writer.Write(c.G);
						writer.Write(c.R);
						writer.Write(c.A);
					}
				}
				writer.Write(new byte[maskBytes]);
				writer.Flush();
				stream.Position = 0;
				return new System.Drawing.Icon(stream);
			}
		}
	}
}
