using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Class flowsheet node
    /// </summary>
    public class ClassNode : IDbTreeNode
    {
        /// <summary>
        /// Set only on the root class node. Child nodes resolve the connection through their
        /// parents.
        /// </summary>
        private PSDbConnection _connection;

        #region Constructor and Destructors
        /// <summary>
        /// Initializes a new ClassNode instance
        /// </summary>
        public ClassNode(ConnectionNode cxnNode, string name)
        {
            // Root node: ID stays 0 and Parent is a ConnectionNode, not a ClassNode.
            this.DisplayName = name;
            this.Parent = cxnNode;

            // Initialize the connection parameters
            this.Connection = cxnNode.Connection;
        }

        /// <summary>
        /// Initializes a new ClassNode instance
        /// </summary>
        public ClassNode(ClassNode classNode, string name, long id, int? oneToMany)
        {
            // Child nodes get no connection of their own. Connection walks up the parent chain to
            // the root.
            this.Parent = classNode;
            this.DisplayName = name;
            this.ID = id;
            // Only the value 1 sets OneToMany; null or any other value leaves it false.
            if (oneToMany == 1)
                this.OneToMany = true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Retrieve a list of all child classes of this class
        /// </summary>
        /// <returns>List of child class nodes</returns>
        public List<ClassNode> GetChildObjects()
        {
            // Create the list of nodes
            List<ClassNode> nodes = new List<ClassNode>();

            // Retrieve the child classes
            if (Connection != null)
            {
                // The root node lists classes with ParentClass 0 and a null or 0 OwnerClass, in
                // name order.
                if (!(this.Parent is ClassNode))
                {
                    // Retrieve the names of all the classes thzt are not a flarsheet level
                    var classes = from c in Connection.PSEntities.PetroSIM_Classes
                                  join h in Connection.PSEntities.PetroSIM_ClassHierarchy on c.ClassID equals h.ClassID
                                  where h.ParentClass == 0 && (!h.OwnerClass.HasValue || h.OwnerClass == 0)
                                  orderby c.ClassName
                                  select new { c.ClassName, c.ClassID, h.OneToMany };

                    // Add each class to the list of nodes
                    foreach (var c in classes.ToArray())
                        nodes.Add(new ClassNode(this, c.ClassName, c.ClassID, c.OneToMany));
                }
                else if (this.ID != 0)
                {
                    // Retrieve the names of all arrays that belong to classes at the flowsheet level
                    var classes = from c in Connection.PSEntities.PetroSIM_Classes
                                  join h in Connection.PSEntities.PetroSIM_ClassHierarchy on c.ClassID equals h.ClassID
                                  where h.ParentClass == this.ID
                                  orderby c.ClassName
                                  select new { c.ClassName, c.ClassID, h.OneToMany };

                    // Add each class to the list of nodes
                    foreach (var c in classes.ToArray())
                        nodes.Add(new ClassNode(this, c.ClassName, c.ClassID, c.OneToMany));
                }
            }

            return nodes;
        }

        /// <summary>
        /// Get the class description
        /// </summary>
        public DataSet GetHeader()
        {
            if (Connection != null)
            {
                // On the root node, ID is 0.
                var sql = "SELECT * FROM PetroSIM_Classes WHERE ClassID = " + ID;
                return Connection.Execute(sql);
            }

            return null;
        }

        /// <summary>
        /// Retrieve the data for a specific class
        /// </summary>
        /// <returns></returns>
        public DataSet GetData()
        {
            if (Connection != null)
            {
                // Compose the SQL statement and get the full value list
                var sql = "SELECT * FROM " + "PetroSIM_ClassProperties" + " WHERE ClassID = " + ID + " ORDER BY PropertyID";
                return this.Connection.Execute(sql);
            }

            return null;
        }
        #endregion

        #region IDbTreeNode Members
        /// <summary>
        /// IDbTreeNode Members
        /// </summary>
        public string DisplayName { get; set; }
        public string ToolTip { get { return string.Empty; } set { throw new NotImplementedException(); } }
        public IDbTreeNode Parent { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public string UniqueSearchId
        {
            get { return DisplayName; }
            set { throw new NotImplementedException(); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// ID value (ClassID, ModuleID, or ClassPropertyID
        /// </summary>
        public long ID { get; private set; }

        /// <summary>
        /// True if this class has more that one instance of child classes
        /// </summary>
        public bool OneToMany { get; private set; }

        /// <summary>
        /// Image source
        /// </summary>
        public string DefaultImageSrc { get { return "pack://application:,,,/NORVOTOR.Data.Controls;component/Resources/class.png"; } }

        /// <summary>
        /// Get the parent class, if it exists
        /// </summary>
        public ClassNode ParentClass { get { return (ClassNode)this.Parent; } }

        /// <summary>
        /// Gets the associated database connection
        /// </summary>
        public PSDbConnection Connection
        {
            // On the root node, _connection is set, so ParentClass is never evaluated there; that
            // cast would fail on a ConnectionNode parent. Without a connection anywhere up the
            // chain, the result is null.
            get { return (_connection != null) ? _connection : ParentClass != null ? ParentClass.Connection : null; }
            private set { _connection = value; }
        }
        #endregion
    }
}
