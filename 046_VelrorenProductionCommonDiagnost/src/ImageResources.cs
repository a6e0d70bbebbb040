using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Velroren.Production.Common.Diagnostics.Ui.WinForms
{
    /// <summary>
    /// The texts and icons of the status controls, read from ImageResources.resx.
    /// </summary>
    internal static class ImageResources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("Velroren.Production.Common.Diagnostics.Ui.WinForms.ImageResources", typeof(ImageResources).Assembly);
                }
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string StatusDataControl_LoadStatus_Kind { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_Kind", Culture); } }

        internal static string StatusDataControl_LoadStatus_HasErrors { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_HasErrors", Culture); } }

        internal static string StatusDataControl_LoadStatus_HasWarnings { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_HasWarnings", Culture); } }

        internal static string StatusDataControl_LoadStatus_Timestamp { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_Timestamp", Culture); } }

        internal static string StatusDataControl_LoadStatus_Classification { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_Classification", Culture); } }

        internal static string StatusDataControl_LoadStatus_Message { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_Message", Culture); } }

        internal static string StatusDataControl_LoadStatus_Description { get { return ResourceManager.GetString("StatusDataControl_LoadStatus_Description", Culture); } }

        internal static Bitmap error { get { return (Bitmap)ResourceManager.GetObject("error", Culture); } }

        internal static Bitmap exception { get { return (Bitmap)ResourceManager.GetObject("exception", Culture); } }

        internal static Bitmap isolated_error { get { return (Bitmap)ResourceManager.GetObject("isolated_error", Culture); } }

        internal static Bitmap isolated_exception { get { return (Bitmap)ResourceManager.GetObject("isolated_exception", Culture); } }

        internal static Bitmap isolated_message { get { return (Bitmap)ResourceManager.GetObject("isolated_message", Culture); } }

        internal static Bitmap isolated_region_closed { get { return (Bitmap)ResourceManager.GetObject("isolated_region_closed", Culture); } }

        internal static Bitmap isolated_region_closed_error { get { return (Bitmap)ResourceManager.GetObject("isolated_region_closed_error", Culture); } }

        internal static Bitmap isolated_region_closed_error_warning { get { return (Bitmap)ResourceManager.GetObject("isolated_region_closed_error_warning", Culture); } }

        internal static Bitmap isolated_region_closed_warning { get { return (Bitmap)ResourceManager.GetObject("isolated_region_closed_warning", Culture); } }

        internal static Bitmap isolated_region_open { get { return (Bitmap)ResourceManager.GetObject("isolated_region_open", Culture); } }

        internal static Bitmap isolated_region_open_error { get { return (Bitmap)ResourceManager.GetObject("isolated_region_open_error", Culture); } }

        internal static Bitmap isolated_region_open_error_warning { get { return (Bitmap)ResourceManager.GetObject("isolated_region_open_error_warning", Culture); } }

        internal static Bitmap isolated_region_open_warning { get { return (Bitmap)ResourceManager.GetObject("isolated_region_open_warning", Culture); } }

        internal static Bitmap isolated_warning { get { return (Bitmap)ResourceManager.GetObject("isolated_warning", Culture); } }

        internal static Bitmap message { get { return (Bitmap)ResourceManager.GetObject("message", Culture); } }

        internal static Bitmap region_closed { get { return (Bitmap)ResourceManager.GetObject("region_closed", Culture); } }

        internal static Bitmap region_closed_error { get { return (Bitmap)ResourceManager.GetObject("region_closed_error", Culture); } }

        internal static Bitmap region_closed_error_warning { get { return (Bitmap)ResourceManager.GetObject("region_closed_error_warning", Culture); } }

        internal static Bitmap region_closed_warning { get { return (Bitmap)ResourceManager.GetObject("region_closed_warning", Culture); } }

        internal static Bitmap region_open { get { return (Bitmap)ResourceManager.GetObject("region_open", Culture); } }

        internal static Bitmap region_open_error { get { return (Bitmap)ResourceManager.GetObject("region_open_error", Culture); } }

        internal static Bitmap region_open_error_warning { get { return (Bitmap)ResourceManager.GetObject("region_open_error_warning", Culture); } }

        internal static Bitmap region_open_warning { get { return (Bitmap)ResourceManager.GetObject("region_open_warning", Culture); } }

        internal static Bitmap warning { get { return (Bitmap)ResourceManager.GetObject("warning", Culture); } }
    }
}
