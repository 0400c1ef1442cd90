/*
 * Draws a 120×80 gradient bitmap and saves it twice as PNG and once as a default JPEG.
 * ImageService then compresses the two PNG copies in place at quality 10 and 90.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class ImageServiceTests
	{
		[Fact]
		public void CompressesToJpegInPlace()
		{
			string low = Path.GetTempFileName();
			string high = Path.GetTempFileName();
			string standard = Path.GetTempFileName();
			using (var bitmap = new Bitmap(120, 80))
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					for (int y = 0; y < bitmap.Height; y++)
					{
						// Every channel stays in range: x*2 is at most 238, y*3 at most 237, and
						// the product is reduced mod 256.
						bitmap.SetPixel(x, y, Color.FromArgb(x * 2, y * 3, (x * y) % 256));
					}
				}
				bitmap.Save(low, ImageFormat.Png);
				bitmap.Save(high, ImageFormat.Png);
				bitmap.Save(standard, ImageFormat.Jpeg);
			}

			ImageService.Compress(low, 10);
			ImageService.Compress(high, 90);

			using (Image image = Image.FromFile(low))
			{
				// Only the quality-10 file's format is checked; it must now be JPEG despite the
				// PNG input.
				Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
			}
			Assert.True(new FileInfo(low).Length < new FileInfo(standard).Length);
			// The sizes must order as low < default JPEG < high.
			Assert.True(new FileInfo(standard).Length < new FileInfo(high).Length);
		}
	}
}
