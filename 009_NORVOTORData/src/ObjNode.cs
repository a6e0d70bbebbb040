using System;
using System.Collections.Generic;
using NORVOTOR.Utilities;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Tree node object for PetroSim objects
    /// </summary>
    public struct ObjectTypeNode : IDbTreeNode
    {
        // Type of object represented by this node
        ObjectType _objectType;

        #region Constructor and Destructors
        /// <summary>
        /// Initializes a new instance of the ObjectTypeNode struct
        /// </summary>
        /// <param name="type">Object type</param>
        public ObjectTypeNode(ObjectType type)
            : this()
        {
            Type = type;
        }
        #endregion

        #region Members
        /// <summary>
        /// Get the object's type
        /// </summary>
        public ObjectType Type
        {
            get { return _objectType; }
            private set { _objectType = value; }
        }
        #endregion

        #region IDbTreeNode Members
        /// <summary>
        /// Gets or sets the display name
        /// </summary>
        string _displayName;
        public string DisplayName
        {
            // Only null falls back to the plural type name; an empty string set here is shown as
            // is.
            get { return (_displayName == null) ? this.Type.DisplayNamePlural : _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Gets or sets the object's tool tip
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Gets or sets the object's parent object
        /// </summary>
        public IDbTreeNode Parent { get; set; }

        /// <summary>
        /// Items source
        /// </summary>
        public System.Collections.IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Get the object unique search id
        /// </summary>
        public string UniqueSearchId
        {
            get { return DisplayName; }
            set { throw new NotImplementedException(); }
        }
        #endregion

        /// <summary>
        /// Object ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Type.ToString();
        }
    }

    /// <summary>
    /// PetroSim object node
    /// </summary>
    public class ObjectNode : IDbTreeNode
    {
        // Root collection used when there is no object entity
        private PetroSIM_Collections _reportingRootColl;

        // Lineage of the object
        private List<NameAndType> _lineage;

        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new ObjectNode instance
        /// </summary>
        /// <param name="objectEntity">Object entity</param>
        public ObjectNode(PetroSIM_Objects objectEntity)
        {
            // Set the entity including the database connection
            ObjectEntity = objectEntity;

            // Set the commonly accessed members for easy retrieval
            Name = ObjectEntity.TaggedName;
            // The tagged name is preferred. A null, empty or blank tag falls back to the object
            // name.
            if (string.IsNullOrWhiteSpace(Name))
                Name = ObjectEntity.ObjectName;
            ObjectID = ObjectEntity.ObjectID;
            ObjectType = ObjectEntity.Type;
            Revision = ObjectEntity.Revision;
        }

        /// <summary>
        /// Initializes a new ObjectNode instance
        /// </summary>
        /// <param name="name">Object name</param>
        /// <param name="type">Object type</param>
        /// <param name="dbCxn">Database connection</param>
        public ObjectNode(string name, string type, PSDbConnection dbCxn, PetroSIM_Collections rootColl, List<NameAndType> lineage = null)
        {
            // This node has no entity, so ObjectID stays 0. ToString then uses NameWithType, and
            // CollectionEntity returns the given root collection.
            Name = name;
            ObjectType = type;
            Connection = dbCxn;
            _reportingRootColl = rootColl;
            _lineage = lineage;
        }
        #endregion

        #region IDbTreeNode Members
        /// <summary>
        /// Gets or sets the display name
        /// </summary>
        public string DisplayName
        {
            get { return this.Name; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Gets or sets the object's tool tip
        /// </summary>
        public string ToolTip
        {
            get { return string.Empty; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Gets or sets the object's parent object
        /// </summary>
        public IDbTreeNode Parent { get; set; }

        /// <summary>
        /// Items source
        /// </summary>
        public System.Collections.IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Get the object unique search id
        /// </summary>
        public string UniqueSearchId
        {
            // Example: object 42 named "P-101" of type "Pump" gives "42 - P-101 (Pump)".
            get { return string.Format("{0} - {1} ({2})", ObjectID, Name, ObjectType); }
            set { throw new NotImplementedException(); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Object's name within PetroSIM
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Object ID within the database
        /// </summary>
        public long ObjectID { get; private set; }

        /// <summary>
        /// Object type
        /// </summary>
        public string ObjectType { get; private set; }

        /// <summary>
        /// Object revision
        /// </summary>
        public int? Revision { get; private set; }

        /// <summary>
        /// Get the object name with type
        /// </summary>
        public string NameWithType
        {
            get
            {
                // With no type, the bare name is returned and the revision is not shown.
                if (String.IsNullOrEmpty(ObjectType))
                    return Name;

                // Get the object type
                var type = NORVOTOR.Utilities.ObjectType.FindTypeByName(ObjectType);
                // An unknown type, or one with an empty display name, falls back to the raw type
                // string.
                string typeName = (type != null) ? type.DisplayName : string.Empty;

                // If the name is not found, use the type
                if (string.IsNullOrEmpty(typeName))
                    typeName = ObjectType;

                // Get the object name
                string objectName = Name + " (" + typeName + ")";

                // If there are more than one revision, add that to the string too
                if (Revision != null && Revision.Value > 1)
                    objectName += " Revision " + Revision;

                return objectName;
            }
        }

        /// <summary>
        /// Object entity
        /// </summary>
        public PetroSIM_Objects ObjectEntity { get; set; }

        /// <summary>
        /// the database connection
        /// </summary>
        public PSDbConnection Connection { get; private set; }

        /// <summary>
        /// CollectionEntity parent getter
        /// </summary>
        public PetroSIM_Collections CollectionEntity
        {
            // Nodes built from an entity take the collection from the entity; the other nodes use
            // the root collection passed in.
            get { return ObjectEntity != null ? ObjectEntity.PetroSIM_Collections : _reportingRootColl; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Only entity-backed nodes have a positive ID.
            if (ObjectID > 0)
                return Name + " (ObjectID = " + ObjectID + ")";
            return NameWithType;
        }
        #endregion

        #region Structs
        public class NameAndType
        {
            public string ObjectName;
            public string Type;
        }
        #endregion

        private static readonly string[] ExcludedTypes = { "UnitFactors", "StripCharts", "FluidPackage" };
    }
}
