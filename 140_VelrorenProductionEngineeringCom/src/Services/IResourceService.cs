using System.Drawing;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The desktop's images by key, with optional overlays, at a size in pixels.</summary>
    public interface IResourceService
    {
        Bitmap GetBitmap(string key, string[] overlayKeys, int size);

        /// <summary>The image as a Windows Forms bitmap, as the diagrams' context menus show it.</summary>
        Bitmap GetBitmap(BitmapSource source);

        ImageSource GetBitmapSource(string key, string[] overlayKeys, int size);

        Cursor CreateCursor(string key, bool isHotSpotTopLeft);
    }
}
