/*
 * Works out which string of a dual-string completion a piece of equipment sits in, from depth
 * checks on the length helper, with packers and all other equipment taking separate paths. Each
 * result pairs the string with a flag that is true only when non-packer equipment lies within both
 * tubings and its string is read from its own well string. Long tubing is tested through the
 * helper's inner-tubing check.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    public class EquipmentTubularNameProviderForDualString : EquipmentTubularNameProvider
    {
        public EquipmentTubularNameProviderForDualString(IEquipment equipment, WellStringLengthHelper lengthHelper)
            : base(equipment, lengthHelper)
        {
        }

        protected override Tuple<EquipmentString, bool> TubularNameFromEquipmentInGivenConfiguration()
        {
            if (Equipment is Packer)
                return PackerTubularName();
            
            return TubularNameOtherEquipments(); 
        }

        public override IEnumerable<EquipmentString> AvailableTubularNameValues()
        {
            return new List<EquipmentString>() { EquipmentString.Long, EquipmentString.Short };
        }

        private Tuple<EquipmentString, bool> PackerTubularName()
        {
            if (IsDepthWithinTailPipe)
                return new Tuple<EquipmentString, bool>(EquipmentString.TailPipe, false);
            // A packer within both tubings spans them and is reported as Both instead of either
            // single string.
            if (IsDepthWithinBothTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Both, false);
            // When the helper reports invalid tubing lengths, a packer outside tail pipe and the
            // overlap gets no name, even if it lies within long tubing.
            if (LengthHelper.InvalidTubingLengths)
                return Empty;
            if (IsDepthWithinLongTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Long, false);

            return Empty;
        }

        private Tuple<EquipmentString, bool> TubularNameOtherEquipments()
        {
            // The overlap test comes first, so equipment within both tubings is assigned its own
            // string instead of Long.
            if (IsDepthWithinBothTubing)
                return new Tuple<EquipmentString, bool>(GetActualEquipmentString(), true);
            if (IsDepthWithinLongTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Long, false);
            if (IsDepthWithinTailPipe)
                return new Tuple<EquipmentString, bool>(EquipmentString.TailPipe, false);

            return Empty;
        }

        private bool IsDepthWithinLongTubing
        {
            get { return LengthHelper.IsDepthWithinInnerTubing(EquipmentDepth); }
        }

        private EquipmentString GetActualEquipmentString()
        {
            // Any well string other than the borehole's short one is reported as Long.
            if (!((OdtDomainObjectBase)Equipment.WellString).Equals((OdtDomainObjectBase)Equipment.WellString.Borehole.ShortWellString))
                return EquipmentString.Long;

            return EquipmentString.Short;
        }
    }
}
