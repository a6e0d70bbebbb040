namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Provides access to a named meta data element in the meta data.
    /// </summary>
    public interface INamedMeta
    {
        /// <summary>
        /// Returns the name of the meta element.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns the ocean name (display name) for this element.
        /// </summary>
        string OceanName { get; }

        /// <summary>
        /// Returns the description for this meta element.
        /// </summary>
        string Description { get; }
    }
}
