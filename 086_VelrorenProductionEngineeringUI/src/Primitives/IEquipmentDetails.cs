namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>
    /// Details shown for a piece of equipment through a template resource.
    /// </summary>
    public interface IEquipmentDetails
    {
        /// <summary>
        /// Unrestricted object for client use.
        /// </summary>
        object Tag { get; }

        /// <summary>
        /// Key to look up the corresponding template resource in the calling assembly.
        /// </summary>
        string DetailsTemplateResourceName { get; }
    }
}
