using System;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Thrown when no collection has the requested id, name, or name and revision.
    /// </summary>
    [Serializable]
    public class CollectionNotFoundException : Exception
    {
        public CollectionNotFoundException(long collectionID)
            : base("Collection with ID " + collectionID + " was not found.")
        {
        }

        public CollectionNotFoundException(string collectionName)
            : base("Collection '" + collectionName + "' was not found.")
        {
        }

        public CollectionNotFoundException(string collectionName, int revision)
            : this(collectionName + " Revision " + revision)
        {
        }
    }
}
