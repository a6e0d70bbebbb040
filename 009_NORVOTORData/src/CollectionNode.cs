using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NORVOTOR.Utilities;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Tree node object for PetroSim collections
    /// </summary>
    public struct CollectionNode : IDbTreeNode
    {
        #region Constructor and Destructor
        /// <summary>
        /// Object constructor
        /// </summary>
        public CollectionNode(PSDbConnection dbCxn, PetroSIM_Collections collectionEntity)
            : this()
        {
            // Set the entity including the database connection
            CollectionEntity = collectionEntity;

            // Set the commonly accessed members for easy retrieval
            DisplayName = CollectionEntity.Name;
            // These values are copied once here. Refresh reloads only the entity, so these copies
            // keep their original values.
            CollectionID = CollectionEntity.CollectionID;
            CollectionType = CollectionEntity.CollectionType;

            // Record the database connection
            Connection = dbCxn;
        }
        #endregion

        #region IDbTreeNode Members
        /// <summary>
        /// IDbTreeNode Members
        /// </summary>
        public string DisplayName { get; set; }
        public string ToolTip { get; set; }
        public IDbTreeNode Parent { get; set; }
        public System.Collections.IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Get the object unique search id
        /// </summary>
        public string UniqueSearchId
        {
            // Example: collection 12 named "Feed" gives "12 - Feed".
            get { return string.Format("{0} - {1}", CollectionID, DisplayName); }
            set { throw new NotImplementedException(); }
        }

        // Collection ID within the database
        public long CollectionID { get; private set; }

        // Collection type
        public string CollectionType { get; private set; }

        // Object entity
        public PetroSIM_Collections CollectionEntity { get; private set; }

        // Database connection
        public PSDbConnection Connection { get; private set; }

        /// <summary>
        /// Refresh
        /// </summary>
        public void Refresh()
        {
            // StoreWins overwrites any unsaved local changes on the entity with the database
            // values.
            Connection.PSEntities.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, CollectionEntity);
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // A non-positive ID is treated as no collection.
            if (CollectionID > 0)
                return DisplayName + " (CollectionID = " + CollectionID + ")";
            return "Unknown Collection";
        }

        /// <summary>
        /// Retrieve a list of all child objects belonging to this collection
        /// </summary>
        /// <returns>A list of all child objects belonging to this collection</returns>
        public List<ObjectNode> GetChildObjects()
        {
            // Create the list of nodes
            List<ObjectNode> nodes = new List<ObjectNode>();
            // Copied to a local because a lambda inside a struct cannot capture this.
            long collId = CollectionID;

            // Add a node for each top level object of this collection
            foreach (PetroSIM_Objects entity in this.CollectionEntity.PetroSIM_Objects.Where(o => 
                (o.ParentObject == null || o.ParentObject == 0) && o.CollectionID == collId).OrderBy(o => o.ObjectName).ToList())
            {
                nodes.Add(new ObjectNode(entity));
            }

            return nodes;
        }
        #endregion
    }
}
