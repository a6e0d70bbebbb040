using System;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.Core
{        

    /// <summary>
    /// This is the abstract base for all dependency graph types
    /// </summary>
    internal abstract class ModuleGraphNode
    {
        #region Constructors
        protected ModuleGraphNode(ModuleReference module)
        {
            this.module = module;
        }
        #endregion

        #region Fields
        private readonly ModuleReference module;
        /// <summary>
        /// Includes are read once and cached, so later changes to the attributes are not seen by
        /// this node.
        /// </summary>
        private Collection<ModuleGraphNode> includeCache;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the module represented by this node.
        /// </summary>
        public ModuleReference Module
        {
            get
            {
                return module;
            }
        }

        /// <summary>
        /// The collection of include-nodes for the represented module
        /// </summary>
        /// <exception cref="ModuleException">if failing to read information about the dependencies of the represented module</exception>
        internal Collection<ModuleGraphNode> Includes
        {
            get
            {
                if (includeCache == null)
                {
                    includeCache = GetNodes(ReadIncludes());
                }

                return includeCache;
            }
        }

        /// <summary>
        /// Method for getting a collection of dependent modules.
        /// The collection is <em>not</em> guaranteed to be non-rooted
        /// </summary>
        /// <returns>
        /// A collection of ModuleReferences reflecting the dependencies of this Module
        /// </returns>
        protected abstract ModuleReferenceCollection ReadIncludes();
        #endregion

        #region Overrides of Object
        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns>
        /// true if the specified Object is equal to the current Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Two nodes are equal only when they are the same concrete type and hold equal
            // modules.
            return Equals((ModuleGraphNode)obj);
        }

        private bool Equals(ModuleGraphNode other)
        {
            return Equals(Module, other.Module);
        }

        /// <summary>
        /// Serves as a hash function for this node, based on the represented module.
        /// </summary>
        /// <returns>
        /// A hash code for the current Object.
        /// </returns>
        public override int GetHashCode()
        {
            if (Module == null)
            {
                return 0;
            }
            return Module.GetHashCode();
        }

        /// <summary>
        /// Sorting uses this text as a key, so it must stay stable and distinct for distinct
        /// modules.
        /// </summary>
        public override string ToString()
        {
            if (Module == null)
            {
                return "NULL MODULE";
            }
            return Module.ToString();
        }
        #endregion

        #region Static Methods
        private static Collection<ModuleGraphNode> GetNodes(ModuleReferenceCollection collection)
        {
            Collection<ModuleGraphNode> returnVal = new Collection<ModuleGraphNode>();
            if (collection != null)
            {
                foreach (ModuleReference moduleReference in collection)
                {
                    // Every dependency becomes an AttributeGraphNode, regardless of the type of
                    // the parent node.
                    ModuleGraphNode node = new AttributeGraphNode(moduleReference);
                    returnVal.Add(node);
                }
            }
            return returnVal;
        }
        #endregion
    }
}
