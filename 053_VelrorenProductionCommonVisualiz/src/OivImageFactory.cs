/*
 * Decodes a stream into a bitmap, wraps it, and disposes the decoded bitmap when the using block
 * ends.
 */
using System.IO;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	public class OivImageFactory : IImageFactory
	{
		public IImageWrapper Create(Stream stream)
		{
			using (var image = (System.Drawing.Bitmap) System.Drawing.Image.FromStream(stream))
			{
				return new BitmapImageWrapper(image);
			}
		}
	}
}
