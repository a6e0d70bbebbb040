/*
 * Locates image assets in this assembly in two ways: For builds a WPF pack URI into the assembly's
 * component resources, and GetImage loads an embedded manifest resource into a frozen bitmap.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Imaging;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.Views
{
    [ExcludeFromCodeCoverage]
    public class Resources
    {
        private static Uri For(string name)
        {
            // The namespace has six dot-separated segments, and skipping five leaves Views, so
            // DeleteIcon resolves to component/Views/delete_16.png inside this assembly.
            return new Uri(string.Format("pack://application:,,,/{0};component/{1}/{2}",
                      typeof (Resources).Assembly.GetName().Name,
                      string.Join("/", typeof (Resources).Namespace.Split('.').Skip(5).ToArray()),
                      name));
        }

        public static BitmapImage GetImage(string name)
        {
            name = typeof(Resources).Namespace + "." + name;
            var stream = typeof (Resources).Assembly.GetManifestResourceStream(name);
            // A missing embedded resource yields null rather than an exception, so callers must
            // handle the absent image.
            if (stream == null)
                return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            // Freezing makes the bitmap read-only so it can be shared across threads.
            image.Freeze();
            return image;
        }


        public static Uri DeleteIcon
        {
            get { return For("delete_16.png"); }
        }

        public static BitmapImage LineChartIcon32
        {
            get { return GetImage("line_large.png"); }
        }
    }
}
