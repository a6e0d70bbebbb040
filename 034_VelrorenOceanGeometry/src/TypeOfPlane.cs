using System;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Description of the plane alignment (which axis is collinear with the normal vector)
    /// </summary>
    [Flags]
    public enum TypeOfPlane
    {
        /// <summary>
        /// 'X' equals to '0', the YZ axis make a plane perpendicular to direction X.
        /// </summary>
        YZ = 1,
        /// <summary>
        /// 'Y' equals to '0', the ZX axis make a plane perpendicular to direction Y.
        /// </summary>
        ZX = 2,
        /// <summary>
        /// 'Z' equals to '0', the XY axis make a plane perpendicular to direction Z.
        /// </summary>
        XY = 0,
    }
}
