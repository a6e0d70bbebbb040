using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Imaging;

namespace Velroren.Production.Ofm.Charts.AnnotationManager
{
    /// <summary>
    /// Class used to provide easy access directly to Resources.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class Resources
    {
        /// <summary>
        /// Creates a full Uri for a resource in the current project.
        /// </summary>
        /// <param name="name">The name of the resource.</param>
        /// <returns>The full Uri resource path for the current assembly.</returns>
        static Uri For(string name)
        {
            return new Uri(string.Format(
                "pack://application:,,,/{0};component/{1}", typeof(Resources).Assembly.GetName().Name,
                string.Join("/", typeof(Resources).Namespace.Split('.').Skip(5)
                // Skip the root namespace as it is already there since we're using the Assembly name
                .Concat(new[] { name }))));
        }

        /// <summary>
        /// Gets a BitmapImage constructed from an embedded resource of the specifed name.
        /// </summary>
        /// <param name="name">The name of the resource to construct a BitmapImage for.</param>
        /// <returns>A BitmapImage constructed from the resource stream.</returns>
        public static BitmapImage GetImage(string name)
        {
            // Manifest resource names are namespace-qualified, for example
            // "Velroren.Production.Ofm.Charts.AnnotationManager.line_large.png".
            name = typeof(Resources).Namespace + "." + name;
            var stream = typeof(Resources).Assembly.GetManifestResourceStream(name);
            // A missing resource returns null instead of throwing, so callers must handle null.
            if (stream == null)
                return null;
            var bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = stream;
            bi.EndInit();
            return bi;
        }

        /// <summary>
        /// Gets the delete button icon.
        /// </summary>
        /// <returns>
        /// The uniform resource identifier (URI) for the icon.
        /// </returns>
        public static Uri DeleteIcon => For("delete_16.png");

        /// <summary>
        /// This is evaluated on every access, so each read builds a new BitmapImage.
        /// </summary>
        public static BitmapImage LineChartIcon32 => GetImage("line_large.png");
    }
}
