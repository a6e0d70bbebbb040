// Written for this build: the first commit's chart plug-ins (104, 105, 107) show their analysis's
// image through this class of the Ofm common utilities but no part holds it. Only the members that
// they call.
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Utilities
{
    public static class ImageUtility
    {
        /// <summary>
        /// The small image of an analysis type: its OfmAnalysis attribute names it as
        /// "resource base name/resource name" of the analysis's assembly (for example
        /// "X.Properties.Resources/Scatter"). Null when the type names none or its assembly lacks it.
        /// </summary>
        public static ImageSource GetAnalysisImage<T>()
        {
            return GetAnalysisImage(typeof(T));
        }

        public static ImageSource GetAnalysisImage(Type analysisType)
        {
            var uri = analysisType.GetCustomAttribute<OfmAnalysisAttribute>()?.SmallImageUri;
            var slash = uri?.LastIndexOf('/') ?? -1;
            if (slash <= 0)
            {
                return null;
            }

            object resource;
            try
            {
                resource = new ResourceManager(uri.Substring(0, slash), analysisType.Assembly).GetObject(uri.Substring(slash + 1));
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }

            var bitmap = resource as System.Drawing.Image;
            if (bitmap == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }
    }
}
