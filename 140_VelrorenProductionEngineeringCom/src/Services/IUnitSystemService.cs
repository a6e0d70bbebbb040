namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The desktop's unit system service; the shell removes it when it is disintegrated.
    /// </summary>
    public interface IUnitSystemService
    {
        /// <summary>The unit system the open workspace shows its values in.</summary>
        Velroren.Ocean.Units.IUnitSystem CurrentWorkspaceUnitSystem { get; }
    }
}
