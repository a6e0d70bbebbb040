namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Interface para Expander
    /// </summary>
    public interface IExpander
    {
        /// <summary>
        /// Pump route used by the expander.
        /// </summary>
        PumpRoute Route { get; set; }
    }
}
