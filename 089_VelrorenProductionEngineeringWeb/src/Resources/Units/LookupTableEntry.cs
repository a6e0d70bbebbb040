using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Units
{
    /// <summary>
    /// Entry of the unit lookup table
    /// </summary>
    public class LookupTableEntry : ILookupTableEntry
    {
        /// <summary>
        /// The unit system.
        /// </summary>
        public ISystemInfo System { get; private set; }

        /// <summary>
        /// The unit.
        /// </summary>
        public IUnitInfo Unit { get; private set; }

        /// <summary>
        /// The measurement.
        /// </summary>
        public IMeasurementInfo Measurement { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public LookupTableEntry(IJsonMapFacade json)
        {
            // Each part is a shallow, id-level object (SystemInfo without units, the id-only
            // UnitInfo) and is not linked to the full catalogue entries.
            Preconditions.ArgumentNotNull(json, nameof(json));

            System = new SystemInfo(json.Get("System"), false);
            Unit = new UnitInfo(json.Get("Unit"));
            // This MeasurementInfo reads every field, so it is a full construction and not a
            // lookup into the catalogue.
            Measurement = new MeasurementInfo(json.Get("Measurement"));
        }
    }
}
