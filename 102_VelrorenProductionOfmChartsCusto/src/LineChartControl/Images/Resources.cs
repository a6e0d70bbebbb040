/*
 * Builds pack URIs for loose image files and loads embedded images as frozen bitmaps for the line
 * chart control. Both take their path or resource name from the assembly and from this class's
 * namespace.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Images
{
	[ExcludeFromCodeCoverage]
    public class Resources
    {
        private static Uri For(string name)
        {
            return new Uri(string.Format("pack://application:,,,/{0};component/{1}/{2}",
                             typeof(Resources).Assembly.GetName().Name,
                             string.Join("/", typeof(Resources).Namespace.Split(Convert.ToChar(".")).Skip(5).ToArray()),
                             name));
        }

		/// <summary>
		/// Returns null when no manifest resource matches. Freeze makes the bitmap read-only, so it
		/// can be shared across threads.
		/// </summary>
		public static BitmapImage GetImage(string name)
		{
			name = typeof(Resources).Namespace + "." + name;

			Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name);
			if (stream == null)
				return null;
			BitmapImage bitmap = new BitmapImage();
			bitmap.BeginInit();
			bitmap.StreamSource = stream;
			bitmap.EndInit();
			bitmap.Freeze();
			return bitmap;
		}

        public static Uri DeleteIcon
		{
			get { return For("delete_16.png"); }
		}

		public static BitmapImage LineChartIcon32
		{
			get
			{
				return GetImage("line_large.png");
			}
		}
    }
}
