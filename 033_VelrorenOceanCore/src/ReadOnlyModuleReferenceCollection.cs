namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// A read-only collection of module references.
    /// </summary>
    [Serializable]
    public class ReadOnlyModuleReferenceCollection : ReadOnlyCollection<ModuleReference>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyModuleReferenceCollection"/> class.
        /// </summary>
        /// <param name="list">The referenced modules</param>
        public ReadOnlyModuleReferenceCollection(IList<ModuleReference> list)
            : base(list)
        {
        }
    }
}
