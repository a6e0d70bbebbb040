namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Services implementing this interface provide access to the currently used unit system
    /// </summary>
    public interface ICurrentUnitSystem
    {
        /// <summary>
        /// The name of the reference unit system
        /// </summary>
        string ReferenceUnitSystemName { get; }

        /// <summary>
        /// The name of the currently selected unit system
        /// </summary>
        string Name { get; }
    }
}
