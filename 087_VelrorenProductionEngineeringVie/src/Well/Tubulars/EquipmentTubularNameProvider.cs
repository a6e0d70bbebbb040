/*
 * Turns an equipment item into a tubular name plus a flag, using a provider chosen by the wellhead
 * configuration. The public entry point rejects missing equipment, an invalid main tubing string,
 * and depths almost-less-than the tubing top. Only then does it call the subclass hook, which can
 * use the shared depth helpers. The factory builds one length helper from the borehole for the
 * chosen provider.
 */
namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    using System;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain;

    public abstract class EquipmentTubularNameProvider : IEquipmentTubularNameProvider
    {
        protected abstract Tuple<EquipmentString, bool> TubularNameFromEquipmentInGivenConfiguration();

        public abstract IEnumerable<EquipmentString> AvailableTubularNameValues();

        protected EquipmentTubularNameProvider(IEquipment equipment, WellStringLengthHelper lengthHelper)
        {
            this.Equipment = equipment;
            this.LengthHelper = lengthHelper;
        }

        /// <summary>
        /// The checks run in order. The null check comes first because every later check reads the
        /// equipment depth.
        /// </summary>
        public Tuple<EquipmentString, bool> GetTubularNameFromEquipment()
        {
            if (this.Equipment == null)
            {
                return EquipmentTubularNameProvider.Empty;
            }

            if (!this.LengthHelper.ValidMainStringTubing ||
                DataHelper.AlmostLessThan(this.EquipmentDepth, this.LengthHelper.TubingTopMeasuredDepth))
            {
                return EquipmentTubularNameProvider.Empty;
            }

            return this.TubularNameFromEquipmentInGivenConfiguration();
        }

        protected IEquipment Equipment { get; }

        protected WellStringLengthHelper LengthHelper { get; }

        public static Tuple<EquipmentString, bool> Empty
        {
            get { return new Tuple<EquipmentString, bool>(EquipmentString.None, false); }
        }

        /// <summary>
        /// This has no null check of its own. In GetTubularNameFromEquipment, Equipment is tested
        /// before any depth is read.
        /// </summary>
        protected double EquipmentDepth
        {
            get { return this.Equipment.Location.Depth; }
        }

        /// <summary>
        /// The tubing-range question is delegated to the length helper, evaluated at this
        /// equipment's depth.
        /// </summary>
        protected bool IsDepthWithinBothTubing
        {
            get { return this.LengthHelper.IsDepthWithinBothTubing(this.EquipmentDepth); }
        }

        protected bool IsDepthWithinTailPipe
        {
            get { return this.LengthHelper.IsDepthWithinTailPipe(this.EquipmentDepth); }
        }

        /// <summary>
        /// If the wellhead is both dual string and concentric, the dual-string provider wins
        /// because it is checked first. Wellheads that are neither get the dummy provider.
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
