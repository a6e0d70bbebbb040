using System;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Represents a non-existing record set.
    /// </summary>
    public class EmptySet : ISet, IIdentifier
    {
        /// <summary>
        /// Left at the enum's default value until StorageType is set.
        /// </summary>
        private StorageType _storageType;
        /// <summary>
        /// Never assigned, so Count always reports zero records for this set.
        /// </summary>
        private int _count;
        private Type _type;
        private object _custom;
        /// <summary>
        /// Stays UNKNOWN unless the constructor recognises the source type.
        /// </summary>
        private SetType _setType = SetType.UNKNOWN;
        private String _id = "UknownId";
        private String _name = "UnknownName";
        private String _category = "UnknownCategory"; // Attribution {DATA_PROVIDER { DATA_SET {CATEGORY}}}

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptySet" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public EmptySet(Type type)
        {
            // A null type, or any type other than the two checked below, leaves SetType as
            // UNKNOWN.
            _type = type;
            // Exact type match only, so a subclass of SpatialFileSet or MapServiceSet also stays
            // UNKNOWN.
            if (type == typeof(SpatialFileSet))
            {
                _setType = SetType.SPATIALFILESET;
            }
            else if (type == typeof(MapServiceSet))
            {
                _setType = SetType.MAPSERVICESET;
            }
        }

        /// <summary>
        /// Gets <see cref="Type" /> of the source data.
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Gets or sets <see cref="SetType" /> of the record set. Warning: do not perform an action that triggers output events in the event handler from this event.
        /// </summary>
        public SetType SetType
        {
            get { return _setType; }
            set { _setType = value; }
        }

        /// <summary>
        /// Gets <see cref="StorageType" /> of the record set.
        /// </summary>
        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        /// <summary>
        /// Gets the number of records in the record set.
        /// </summary>
        public int Count
        {
            // Always zero, because _count is never written.
            get { return _count; }
        }

        /// <summary>
        /// Get or sets the record set identifier.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Get or sets the name of record set.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Get or sets the category of this identifier. A category contains a list of related identifiers.
        /// <remarks>Attribution {DATA_PROVIDER { DATA_SET {CATEGORY}}}</remarks>
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets extension field to hold sets reference such as Connection object to database set.
        /// </summary>
        public object Custom
        {
            get { return _custom; }
            set { _custom = value; }
        }
    }
}
