/*
 * Re-encodes an image file in place as JPEG at the given quality: the image is copied into a
 * bitmap, encoded to memory, decoded back, redrawn onto itself and saved over the source file.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Xbp2NetService
{
	public static class ImageService
	{
		public static void Compress(string fileName, int quality)
		{
			Image image = null;

			ImageCodecInfo jpgInfo = GetEncoderInfo("image/jpeg");

			EncoderParameter parameter = new EncoderParameter(Encoder.Quality, (long)quality);
			EncoderParameters encParams = new EncoderParameters(1);
			encParams.Param[0] = parameter;

			using (Image original = Image.FromFile(fileName))
			using (Image resized = new Bitmap(original, original.Width, original.Height))
			{
				// The stream stays open because an image decoded from a stream needs that stream
				// for its whole lifetime.
				var ms = new System.IO.MemoryStream();

				resized.Save(ms, jpgInfo, encParams);
				image = Image.FromStream(ms);

				using (ImageAttributes ia = new ImageAttributes())
				using (Graphics g = Graphics.FromImage(image))
				{
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.DrawImage(image, new Rectangle(Point.Empty, image.Size), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
				}
				
			}

			// The save comes after the original is disposed, because Image.FromFile keeps the file
			// locked until then.
			image.Save(fileName, jpgInfo, encParams);
			image.Dispose();
		}

		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			foreach (ImageCodecInfo ici in ImageCodecInfo.GetImageEncoders())
				if (ici.MimeType == mimeType) return ici;

			return null;
		}
	}
}
