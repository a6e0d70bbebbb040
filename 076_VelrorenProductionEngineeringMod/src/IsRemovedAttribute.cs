using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
	/// Property <em>or interface</em> has been marked as superseded and will be removed in a future version.
	/// Intended to apply to properties, but also facilitates that an entire class is marked as removed.
    /// <example>
    /// Making property Property1 as removed i.e. RemovedProperty.
    /// <code>
    /// MyClass
    /// {
	///		int DeletedInPipesimV7 {get; set:} //removed without replacement.
    /// }
    /// </code>
    /// Making property Property1 as removed i.e. RemovedProperty along with version.
    /// <code>
    /// MyClass
    /// {
	///		[IsRemoved("1.5.5")]	//An example of a property that was removed in Production Engineering 1.5.5.
	///		int DeletedInPipesimV8 {get; set:} //removed without replacement.
    /// }
    /// </code>
    /// </example>
    /// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Interface)]
    public sealed class IsRemovedAttribute : Attribute
    {
        public readonly string Version;

        public IsRemovedAttribute()
        {
        }

        public IsRemovedAttribute(string version)
        {
            Version = version;
        }
    }
}
