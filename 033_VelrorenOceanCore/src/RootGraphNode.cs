using Velroren.Ocean.Core;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Root of the module graph; passes null to the base constructor and serves the includes handed
    /// in at construction instead of reading them.
    /// </summary>
    internal sealed class RootGraphNode : ModuleGraphNode
    {
        #region Fields (1)

        private readonly ModuleReferenceCollection includes;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the RootGraphNode class.
        /// </summary>
        public RootGraphNode(ModuleReferenceCollection includes) : base(null)
        {
            this.includes = includes;
        }

        #endregion Constructors

        #region Methods (1)

        // Protected methods (1) 

        /// <summary>
        /// Returns the module references this root node was created with.
        /// </summary>
        protected override ModuleReferenceCollection ReadIncludes()
        {
            // The same collection instance given to the constructor is returned on every call;
            // nothing is copied.
            return this.includes;
        }

        #endregion Methods
    }
}
