namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>How a shifted location is applied: moved as it is, or taken into the item it is shifted to.</summary>
    public enum LocationOperationType
    {
        Translate,
        DrillDown,
    }
}
