namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    /// <summary>
    /// Interface for profile line generator for a pice of equipment
    /// </summary>
    public interface IEquipmentProfileLineGenerator
    {
        #region Properties
        /// <summary>
        /// Gets the BaseEquipmentWriter.
        /// </summary>
        IBaseEquipmentWriter Writer { get; }
        #endregion

        #region functions

        /// <summary>
        /// Generates the item's profile line.
        /// </summary>
        string GenerateLine();

        #endregion
    }
}
