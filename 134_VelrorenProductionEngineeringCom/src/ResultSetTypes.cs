using System;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// How a result set is opened. The second names are the ones the callers use for the same
    /// modes.
    /// </summary>
    [Flags]
    public enum ResultSetTypes
    {
        /// <summary>Rows are read once; nothing is written.</summary>
        ReadOnly = 0,
        /// <summary>Rows can be read and inserted.</summary>
        Updatable = 1,
        /// <summary>The rows are read through a second result set beside another one.</summary>
        ResultSet2 = 2,
        /// <summary>Rows are found by key and deleted, without reading them first.</summary>
        UpdatableExclusive = 4 | Updatable,
        AllowUpdates = Updatable,
        ForUpdate = Updatable,
        ForKeyNavigation = UpdatableExclusive
    }
}
