/*
 * Database row giving one stage count for the pump whose key is PumpID.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class ESPStage : IImplESPStage
    {
        public int ID { get; set; }
        public int PumpID { get; set; }
        public int? Stage { get; set; }

        public virtual ESPPump ESPPump { get; set; }
    }
}
