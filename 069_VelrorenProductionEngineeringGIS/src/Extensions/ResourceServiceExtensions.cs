using System.Windows.Forms;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>The map canvas is a Windows Forms control, so its cursors are Windows Forms cursors made from the service's images.</summary>
    internal static class ResourceServiceExtensions
    {
        private const int CursorSize = 32;

        public static Cursor CreateFormsCursor(this IResourceService resourceService, string key)
        {
            using (var bitmap = resourceService.GetBitmap(key, null, CursorSize))
            {
                return new Cursor(bitmap.GetHicon());
            }
        }
    }
}
