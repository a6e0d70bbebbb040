namespace Velroren.Production.Engineering.Common
{
    /// <summary>Where an edited value stands: its default, valid, changed by the user, or calculated.</summary>
    public enum ValueStatus
    {
        Default,
        Valid,
        Changed,
        Calculated,
        OK,
    }
}
