using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Windows GDI calls.
    /// </summary>
    public static class ComUtilities
    {
        /// <summary>
        /// Frees a GDI object, such as the bitmap handle that Bitmap.GetHbitmap made.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr handle);
    }
}
