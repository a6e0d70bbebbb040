using System.Drawing;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The desktop's images by key, with optional overlays, at a size in pixels.</summary>
    public interface IResourceService
    {
        Bitmap GetBitmap(string key, string[] overlayKeys, int size);

        ImageSource GetBitmapSource(string key, string[] overlayKeys, int size);

        Cursor CreateCursor(string key, bool isHotSpotTopLeft);
    }
}
