/*
 * Supplies a provider that never resolves a tubular: the equipment lookup returns the base class's
 * Empty result and the list of selectable tubular names is empty, so callers get no choice
 * whatever the equipment or its depth.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    public class DummyEquipmentTubularNameProvider : EquipmentTubularNameProvider
    {
        public DummyEquipmentTubularNameProvider(IEquipment equipment, WellStringLengthHelper lengthHelper)
            : base(equipment, lengthHelper)
        {
        }

        protected override Tuple<EquipmentString, bool> TubularNameFromEquipmentInGivenConfiguration()
        {
            return Empty;
        }

        public override IEnumerable<EquipmentString> AvailableTubularNameValues()
        {
            return new List<EquipmentString>();
        }
    }
}
