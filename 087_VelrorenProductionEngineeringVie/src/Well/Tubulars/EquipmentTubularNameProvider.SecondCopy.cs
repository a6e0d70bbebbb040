/*
 * Picks a naming provider from the borehole's wellhead type, then maps an equipment item's depth
 * to a tubular name paired with a flag. The public method returns Empty for missing equipment, for
 * an invalid main tubing string, or for a depth almost-less-than the tubing top measured depth.
 * Otherwise it hands the work to the subclass hook. Every depth query goes through the shared
 * length helper.
 */
namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using System;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain;

    public abstract class EquipmentTubularNameProvider : IEquipmentTubularNameProvider
    {
        /// <summary>
        /// This hook holds the wellhead-specific naming. It is only reached through
        /// GetTubularNameFromEquipment, after the null and depth checks have passed.
        /// </summary>
        protected abstract Tuple<EquipmentString, bool> TubularNameFromEquipmentInGivenConfiguration();

        public abstract IEnumerable<EquipmentString> AvailableTubularNameValues();

        protected EquipmentTubularNameProvider(IEquipment equipment, WellStringLengthHelper lengthHelper)
        {
            this.Equipment = equipment;
            this.LengthHelper = lengthHelper;
        }

        public Tuple<EquipmentString, bool> GetTubularNameFromEquipment()
        {
            if (this.Equipment == null)
            {
                return EquipmentTubularNameProvider.Empty;
            }

            // No tubular name is given when the main tubing string is invalid or when the
            // equipment depth is almost-less-than the tubing top measured depth.
            if (!this.LengthHelper.ValidMainStringTubing ||
                DataHelper.AlmostLessThan(this.EquipmentDepth, this.LengthHelper.TubingTopMeasuredDepth))
            {
                return EquipmentTubularNameProvider.Empty;
            }

            return this.TubularNameFromEquipmentInGivenConfiguration();
        }

        protected IEquipment Equipment { get; }

        protected WellStringLengthHelper LengthHelper { get; }

        /// <summary>
        /// A new (None, false) pair is built on each read.
        /// </summary>
        public static Tuple<EquipmentString, bool> Empty
        {
            get
            {
                return new Tuple<EquipmentString, bool>(EquipmentString.None, false);
            }
        }

        protected double EquipmentDepth
        {
            get
            {
                return this.Equipment.Location.Depth;
            }
        }

        protected bool IsDepthWithinBothTubing
        {
            get
            {
                return this.LengthHelper.IsDepthWithinBothTubing(this.EquipmentDepth);
            }
        }

        protected bool IsDepthWithinTailPipe
        {
            get
            {
                return this.LengthHelper.IsDepthWithinTailPipe(this.EquipmentDepth);
            }
        }

        /// <summary>
        /// Dual string is tested before concentric tubing, so a wellhead that reports both gets the
        /// dual-string provider. Any other wellhead falls back to the dummy provider. The length
        /// helper built here is given to whichever provider is chosen.
        /// </summary>
        public static IEquipmentTubularNameProvider Provider(Borehole borehole, IEquipment equipment)
        {
            var lengthHelper = new WellStringLengthHelper(borehole);
            if (borehole.WellHead.IsDualString())
            {
                return new EquipmentTubularNameProviderForDualString(equipment, lengthHelper);
            }

            if (borehole.WellHead.IsConcentricTubing())
            {
                return new EquipmentTubularNameProviderForConcentric(equipment, lengthHelper);
            }

            return new DummyEquipmentTubularNameProvider(equipment, lengthHelper);
        }
    }
}
