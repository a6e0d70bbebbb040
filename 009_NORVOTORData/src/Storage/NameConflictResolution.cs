using System;

namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// Specifies what happens when an item is added with the same name as an existing one.
    /// </summary>
    public enum NameConflictResolution
    {
        /// <summary>
        /// Stop adding the item.
        /// </summary>
        Abort = 0,

        /// <summary> Report the conflict as an error.</summary>
        Exception = 1,

        /// <summary>
        /// Give the new item a unique name.
        /// </summary>
        NameUniquely = 2
    }
}
