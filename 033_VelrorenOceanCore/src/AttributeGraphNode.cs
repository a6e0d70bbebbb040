namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Instances of this class make up the include-part of the module dependency graph
    /// </summary>
    internal sealed class AttributeGraphNode : ModuleGraphNode
    {
        #region Constructors
        /// <summary>
        /// Instantiates an instance of the AttributeGraphNode.
        /// </summary>
        /// <param name="module">The module this instance is to represent</param>
        internal AttributeGraphNode(ModuleReference module)
            : base(module)
        {

        }
        #endregion

        #region Accessors
        /// <summary>
        /// Method for getting a collection of dependent modules.
        /// The collection is <em>not</em> guaranteed to be non-rooted
        /// </summary>
        /// <returns>
        /// A collection of ModuleReferences reflecting the dependencies of this Module
        /// </returns>
        /// <exception cref="ModuleException">if failing to read information about the dependencies of the module <see cref="ModuleGraphNode.Module"/></exception>
        protected override ModuleReferenceCollection ReadIncludes()
        {
            // Dependencies come from ModuleDependencyAttribute on the resolved module type; a
            // resolution failure surfaces through the Includes getter.
            return ModuleDependencyAttribute.GetDependentModules(Module.ResolveType());
        }
        #endregion
    }
}
