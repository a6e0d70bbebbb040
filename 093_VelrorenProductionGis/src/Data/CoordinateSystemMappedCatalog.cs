using System.Collections;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// This class manages lookup of target CRSIDs where the source CRSID is known.
    /// This is needed when attempting interactive coordinate transformation because
    /// we need to map a target CRSID selected by the user to an actual CRSID stored in
    /// the database.
    /// </summary>
    public class CoordinateSystemMappedCatalog
    {
        static private CoordinateSystemMappedCatalog instance;

        private Hashtable _mappingTables = new Hashtable();

        private CoordinateSystemMappedCatalog()
        {
        }

        /// <summary>
        /// This class follows the singleton pattern
        /// </summary>
        static public CoordinateSystemMappedCatalog Instance
        {
            get
            {
                // Created on first access and shared by all callers.
                if (instance == null)
                {
                    instance = new CoordinateSystemMappedCatalog();
                }

                return instance;
            }
        }

        public void Add(CoordinateSystemMappedIdentifier mappedId)
        {
            IIdentifier sourceId = mappedId.SourceId;

            string tableId = getTableId(sourceId);

            Hashtable entry = (Hashtable)_mappingTables[tableId];

            if (entry == null)
            {
                entry = new Hashtable();
            }

            // Only the first mapping for a source is kept; later ones are ignored without error.
            if (!entry.ContainsKey(sourceId))
            {
                entry.Add(sourceId, mappedId);
                _mappingTables[tableId] = entry;
            }
        }

        public IIdentifier GetTargetIdentifier(IIdentifier sourceIdentifier)
        {
            string tableId = getTableId(sourceIdentifier);

            Hashtable entry = (Hashtable)_mappingTables[tableId];

            if (entry != null)
            {
                // Within a table the source identifier itself is the key, so matching relies on
                // its Equals and GetHashCode.
                CoordinateSystemMappedIdentifier mapped = (CoordinateSystemMappedIdentifier)entry[sourceIdentifier];

                return mapped != null ? mapped.TargetId : null;
            }

            // Null means no table exists for this source's Id and Category.
            return null;
        }

        private string getTableId(IIdentifier identifier)
        {
            // The table key is the text of Id followed by Category, so Id "A" with Category "B"
            // gives "AB".
            return identifier.Id + identifier.Category;
        }
    }
}
