using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Enumeration of property permissions.
    /// </summary>
    [global::System.Flags]
    public enum PropertyPermissions
    {
        /// <summary>
        /// no access to the property
        /// </summary>
        None = 0x0,

         /// <summary>
        /// can read the property.
        /// </summary>
        Read = 0x1,

        /// <summary>
        /// can write into the property.
        /// </summary>
        Write = 0x2,

        /// <summary>
        /// permission is not known try the operation and see.
        /// </summary>
        Unknown = 0x4
    }
}
