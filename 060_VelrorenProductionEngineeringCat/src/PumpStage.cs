using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// One stage count available for a generic pump, owned by the pump through PumpID.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PumpStage
    {
        public int ID { get; set; }
        public int PumpID { get; set; }
        public int? StagesNumber { get; set; }

        public virtual Pump Pump { get; set; }
    }
}
