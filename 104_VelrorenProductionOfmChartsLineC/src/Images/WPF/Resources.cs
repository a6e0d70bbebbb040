/*
 * Locates this assembly's image assets in two ways. One builds a WPF pack URI to a resource file.
 * The other decodes an embedded manifest resource into a frozen BitmapImage, or returns null when
 * the resource is missing.
 */
namespace Velroren.Production.Ofm.Charts.LineChart.Images.WPF
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Windows.Media.Imaging;
    using System.Linq;

    [ExcludeFromCodeCoverage]
    public class Resources
    {
        #region Methods

        #region Private methods

        private static Uri For(string name)
        {
            return new Uri($"pack://application:,,,/{typeof(Resources).Assembly.GetName().Name};component/{string.Join(@"/", typeof(Resources).Namespace.Split('.').Skip(5).ToArray())}/{name}");
        }

        public static BitmapImage GetImage(string name)
        {
            name = typeof(Resources).Namespace + "." + name;
            // The manifest name is this namespace, a dot and the file name, so the file must be
            // embedded under Images/WPF.
            Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name);

            if (stream == null)
            {
                return null;
            }

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();

            // Freezing makes the image read-only and usable from threads other than the one that
            // created it.
            image.Freeze();

            return image;
        }
        #endregion Private methods
        #endregion Methods
        
        #region Properties

        /// <summary>
        /// Pop-up Images and Icons
        /// </summary>
        public static Uri DeleteIcon => For("delete_16.png");
        /// <summary>
        /// Each read decodes the stream again and returns a new image.
        /// </summary>
        public static BitmapImage LineChartIcon32 => GetImage("line_large.png");
        #endregion Properties
    }
}
