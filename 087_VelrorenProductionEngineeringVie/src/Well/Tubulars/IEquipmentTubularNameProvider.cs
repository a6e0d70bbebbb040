using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    /// <summary>
    /// Provides tubular names for equipment
    /// </summary>
    public interface IEquipmentTubularNameProvider
    {
        /// <summary>
        /// Gets the tubular name from the equipment.
        /// </summary>
        Tuple<EquipmentString, bool> GetTubularNameFromEquipment();

        /// <summary>
        /// Gets the available tubular name values.
        /// </summary>
        IEnumerable<EquipmentString> AvailableTubularNameValues();
    }
}
