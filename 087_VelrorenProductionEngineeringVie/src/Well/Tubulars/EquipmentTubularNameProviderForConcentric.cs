/*
 * Works out which string of a concentric completion a piece of equipment sits in, from the
 * equipment's depth, using depth-range checks on the shared length helper. Equipment kind picks
 * the path: packers, then the plug, spot report and keyword types, then everything else. Each path
 * tests ranges in its own order and returns the first match paired with a flag, or Empty when no
 * range fits. The flag is true only for the plug, spot report and keyword types at a depth within
 * both tubings, where the string is read from the equipment's own well string instead of from
 * depth.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    public class EquipmentTubularNameProviderForConcentric : EquipmentTubularNameProvider
    {
        public EquipmentTubularNameProviderForConcentric(IEquipment equipment, WellStringLengthHelper lengthHelper)
            : base(equipment, lengthHelper)
        {
        }

        protected override Tuple<EquipmentString, bool> TubularNameFromEquipmentInGivenConfiguration()
        {
            // Packers are tested before the any-depth set, so a packer always takes the packer
            // order even if its type were added to that set.
            if (Equipment is Packer)
            {
                return PackerTubularName();  
            }

            if (IsEquipmentSupportedAtAnyTubingDepth(Equipment))
            {
                return TubularNameForEquipmentAllowedAtAnyTubingDepth();
            }

            return TubularNameOtherEquipments();
        }

        public override IEnumerable<EquipmentString> AvailableTubularNameValues()
        {
            return new List<EquipmentString>() { EquipmentString.Inner, EquipmentString.Outer };
        }

        private Tuple<EquipmentString, bool> PackerTubularName()
        {
            // Tail pipe is tested first here, the reverse of the order used for other equipment,
            // so where ranges overlap a packer resolves to tail pipe, then outer, then inner.
            if (IsDepthWithinTailPipe)
                return new Tuple<EquipmentString, bool>(EquipmentString.TailPipe, false);
            if (IsDepthWithinOuterTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Outer, false);
            if (IsDepthWithinInnerTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Inner, false);
            return Empty;
        }

        private Tuple<EquipmentString, bool> TubularNameForEquipmentAllowedAtAnyTubingDepth()
        {
            // Outside the overlap of both tubings, depth alone decides, using the ordinary inner,
            // outer, tail-pipe order with the flag false.
            if (!IsDepthWithinBothTubing)
                return TubularNameOtherEquipments();

            return new Tuple<EquipmentString, bool>(GetActualEquipmentString(), true);
        }

        private Tuple<EquipmentString, bool> TubularNameOtherEquipments()
        {
            if (IsDepthWithinInnerTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Inner, false);
            if (IsDepthWithinOuterTubing)
                return new Tuple<EquipmentString, bool>(EquipmentString.Outer, false);
            if (IsDepthWithinTailPipe)
                return new Tuple<EquipmentString, bool>(EquipmentString.TailPipe, false);
            return Empty;
        }

        private bool IsDepthWithinInnerTubing
        {
            get { return LengthHelper.IsDepthWithinInnerTubing(EquipmentDepth); }
        }

        private bool IsDepthWithinOuterTubing
        {
            get { return LengthHelper.IsDepthWithinOuterTubing(EquipmentDepth); }
        }

        private EquipmentString GetActualEquipmentString()
        {
            // Any well string other than the borehole's outer one is reported as Inner.
            if (!((OdtDomainObjectBase)Equipment.WellString).Equals((OdtDomainObjectBase)Equipment.WellString.Borehole.OuterWellString))
                return EquipmentString.Inner;

            return EquipmentString.Outer;
        }

        /// <summary>
        /// Lookup is by exact runtime type, so subclasses of these three types are not treated as
        /// allowed at any tubing depth.
        /// </summary>
        private static readonly ISet<Type> _typeSupportedInAnyTubing
            = new HashSet<Type>() { typeof(TubingPlug), typeof(SpotReport), typeof(EngineKeywords) };

        public static bool IsEquipmentSupportedAtAnyTubingDepth(IEquipment equipment)
        {
            return _typeSupportedInAnyTubing.Contains(equipment.GetType());
        }
    }
}
