namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Type of a fluid link
    /// </summary>
    public enum FluidLinkType
    {
        /// <summary>
        /// Perforation is value 0, so an unset field reads as Perforation.
        /// </summary>
        Perforation,
        OpenHole,
    }
}
