using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class CharacterisationControl
    {
        /// <summary>The correlations the native toolbox offers for the characterisation system set.</summary>
        public List<pvtEnumAcfCorrelation> AvailableAcfCorrelations
        {
            get { return Available("Acf").Select(v => (pvtEnumAcfCorrelation)v).ToList(); }
        }

        public List<pvtEnumBICsCorrelation> AvailableBICsCorrelations
        {
            get { return Available("BICs").Select(v => (pvtEnumBICsCorrelation)v).ToList(); }
        }

        public List<pvtEnumCriticalPropertiesCorrelation> AvailableCriticalPropertiesCorrelations
        {
            get { return Available("CriticalProperties").Select(v => (pvtEnumCriticalPropertiesCorrelation)v).ToList(); }
        }

        public List<pvtEnumThermalCoefficientsCorrelation> AvailableThermalCoefficientsCorrelations
        {
            get { return Available("ThermalCoefficients").Select(v => (pvtEnumThermalCoefficientsCorrelation)v).ToList(); }
        }

        public List<pvtEnumEoSVolumeShiftCorrelation> AvailableVolumeShiftCorrelations
        {
            get { return Available("VolumeShift").Select(v => (pvtEnumEoSVolumeShiftCorrelation)v).ToList(); }
        }

        private unsafe int[] Available(string kind)
        {
            int[] values = Module1.AvailableCorrelations(this.m_pvtToolboxCharacterisationControl, kind);
            GC.KeepAlive((object)this);
            return values;
        }
    }
}
