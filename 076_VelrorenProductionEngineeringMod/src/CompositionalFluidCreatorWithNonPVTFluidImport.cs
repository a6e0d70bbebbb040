namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Export;

    /// <summary>
    /// Adapts a exported fluid <see cref="CompositionalFluid"/> to a Fluid
    /// using <see cref="FluidsImporter"/>.
    /// </summary>
    internal class CompositionalFluidCreatorWithNonPVTFluidImport : ICompositionalFluidCreator
    {
        /// <summary>
        /// Creates a Fluid out of an exported <see cref="CompositionalFluid"/>.
        /// </summary>
        /// <param name="expotedFluid">The exported fluid to transform in a Fluid.</param>
        /// <param name="currentModel">The model to add the fluid into.</param>
        /// <param name="status">The status to report error in case import fails.</param>
        /// <returns>
        /// The imported fluid as an optional single element.
        /// </returns>
        public IStrictOption<IOdtDictionary> Create(
            CompositionalFluid expotedFluid,
            Model currentModel,
            IStatus status)
        {
            var fluidActiveList =
                currentModel != null ? currentModel.GetActiveFluids().ToList() : null;
            var createdFluid =
                FluidsImporter.CloneCompositionalFluid(
                    expotedFluid,
                    currentModel,
                    NonPVTFluidImportOptions.CreateNew,
                    fluidActiveList,
                    status);
            if (createdFluid == null)
            {
                return StrictOption.None<IOdtDictionary>();
            }

            return StrictOption.Some<Fluid>(createdFluid);
        }
    }
    
    /// <summary>
    /// Management the description of the composition of the fluid.
    /// </summary>
    public class CompositionalFluidDescription
    {
        private ViscosityMethod PVTViscosityCorrelation;
        private EoS PVTEoS;
        private FluidPackageType PVTFluidPackage;
        private BICsCorrelationType PVTBICsCorrelation;
        private VolShiftPropMethod PVTVolumeShiftCorrelation;
        private CritPropMethod PVTCriticalPropCorrelation;
        private ThermalCoefficientsMethod PVTThermalCoefficientsCorrelation;
        private AcentricPropMethod PVTAcenticPropMethod;
        private bool PVTUserDefinedBICs;

        #region Public Properties
        public ViscosityMethod ViscosityCorrelation
        {
            get { return this.PVTViscosityCorrelation; }
            private set
            {
                this.PVTViscosityCorrelation = value;
            }
        }

        public EoS EoS
        {
            get { return this.PVTEoS; }

            private set
            {
                this.PVTEoS = value;
            }
        }

        public FluidPackageType FluidPackage
        {
            get { return this.PVTFluidPackage; }
            private set
            {
                this.PVTFluidPackage = value;
            }
        }

        public BICsCorrelationType BICsCorrelation
        {
            get { return this.PVTBICsCorrelation; }
            private set
            {
                this.PVTBICsCorrelation = value;
            }
        }

        public VolShiftPropMethod VolumeShiftCorrelation
        {
            get { return this.PVTVolumeShiftCorrelation; }
            private set
            {
                this.PVTVolumeShiftCorrelation = value;
            }
        }

        public CritPropMethod CriticalPropCorrelation
        {
            get { return this.PVTCriticalPropCorrelation; }
            private set
            {
                this.PVTCriticalPropCorrelation = value;
            }
        }

        public ThermalCoefficientsMethod ThermalCoefficientsCorrelation
        {
            get { return this.PVTThermalCoefficientsCorrelation; }
            private set
            {
                this.PVTThermalCoefficientsCorrelation = value;
            }
        }

        public AcentricPropMethod AcfCorrelation
        {
            get { return this.PVTAcenticPropMethod; }
            private set
            {
                this.PVTAcenticPropMethod = value;
            }
        }

        public bool UserDefinedBICs
        {
            get { return this.PVTUserDefinedBICs; }
            private set
            {
                this.PVTUserDefinedBICs = value;
            }
        }

        /// <summary>
        /// Gets or sets the binary coefficients for the composition.
        /// </summary>
        public IDomainObjectCollection<FluidBinaryCoefficient> CompositionalBIPs { get; set; }

        #endregion

        #region Constructors
        public CompositionalFluidDescription()
        {
            if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
            {
                return;
            }

            var model = WorkspaceDataRoot.Current.Model;
            FluidDescriptionFromCompositionalFluidDescription(model);
        }

        public CompositionalFluidDescription(Model model)
        {
            FluidDescriptionFromCompositionalFluidDescription(model);
        }

        private void FluidDescriptionFromCompositionalFluidDescription(Model model)
        {
            ViscosityCorrelation = model.ViscosityCorrelation;
            EoS = model.EoS;
            FluidPackage = model.FluidPackage;
            BICsCorrelation = model.BICsCorrelation;
            VolumeShiftCorrelation = model.VolumeShiftCorrelation;
            CriticalPropCorrelation = model.CriticalPropCorrelation;
            ThermalCoefficientsCorrelation = model.ThermalCoefficientsCorrelation;
            AcfCorrelation = model.AcfCorrelation;
            UserDefinedBICs = model.UserDefinedBICs;
            CompositionalBIPs = model.CompositionalBIPs;
        }

        private IStrictOption<CompositionalFluidDescription> FromCorrelationStrings(
            string viscosityCorrelationString,
            string eoSString,
            string fluidPackageString,
            string bicsCorrelationString,
            string volumeShiftCorrelationString,
            string criticalPropCorrelationString,
            string thermalCoefficientsCorrelationString,
            string acfCorrelationString,
            bool userDefinedBicsBool,
            IStatus status)
        {
            var compositionalFluidDescription = new CompositionalFluidDescription();
            try
            {
                compositionalFluidDescription.ViscosityCorrelation = (ViscosityMethod)Enum.Parse(typeof(ViscosityMethod), viscosityCorrelationString);
                compositionalFluidDescription.EoS = (EoS)Enum.Parse(typeof(EoS), eoSString);
                compositionalFluidDescription.FluidPackage = (FluidPackageType)Enum.Parse(typeof(FluidPackageType), fluidPackageString);
                compositionalFluidDescription.BICsCorrelation = (BICsCorrelationType)Enum.Parse(typeof(BICsCorrelationType), bicsCorrelationString);
                compositionalFluidDescription.VolumeShiftCorrelation = (VolShiftPropMethod)Enum.Parse(typeof(VolShiftPropMethod), volumeShiftCorrelationString);
                compositionalFluidDescription.CriticalPropCorrelation = (CritPropMethod)Enum.Parse(typeof(CritPropMethod), criticalPropCorrelationString);
                compositionalFluidDescription.ThermalCoefficientsCorrelation = (ThermalCoefficientsMethod)Enum.Parse(typeof(ThermalCoefficientsMethod), thermalCoefficientsCorrelationString);
                compositionalFluidDescription.AcfCorrelation = (AcentricPropMethod)Enum.Parse(typeof(AcentricPropMethod), acfCorrelationString);
                compositionalFluidDescription.UserDefinedBICs = userDefinedBicsBool;
            }
            catch (Exception exception)
            {
                status.SignalError(exception.Message);
                return StrictOption.None<CompositionalFluidDescription>();
            }

            return StrictOption.Some(compositionalFluidDescription);
        }

        public static IStrictOption<T> FromString<T>(string stringValue, IStatus status)
        {
            if (string.IsNullOrEmpty(stringValue))
            {
                status.SignalError(PMMessages.DAoUW);
                return StrictOption.None<T>();
            }

            try
            {
                var enumValue = (T)Enum.Parse(typeof(T), stringValue);
                return StrictOption.Some(enumValue);
            }
            catch (ArgumentException exception)
            {
                status.SignalError(exception.Message);
                return StrictOption.None<T>();
            }
        }

        public CompositionalFluidDescription SetViscosityCorrelation(string viscosityCorrelation, IStatus status)
        {
            var viscosityMethodOption = FromString<ViscosityMethod>(viscosityCorrelation, status);
            if (viscosityMethodOption.IsSome)
            {
                ViscosityCorrelation = viscosityMethodOption.Value;
            }
            return this;
        }

        public CompositionalFluidDescription SetEoS(string eos, IStatus status)
        {
            var eosOption = FromString<EoS>(eos, status);
            if (eosOption.IsSome)
            {
                EoS = eosOption.Value;
            }
            return this;
        }

        public CompositionalFluidDescription SetFluidPackage(string fluidPackage, IStatus status)
        {
            var fluidPackageOption = FromString<FluidPackageType>(fluidPackage, status);
            if (fluidPackageOption.IsSome)
            {
                FluidPackage = fluidPackageOption.Value;
            }
            return this;
        }

        public CompositionalFluidDescription SetBICsCorrelation(string bICsCorrelation, IStatus status)
        {
            var bicsCorrelationTypeOption = FromString<BICsCorrelationType>(bICsCorrelation, status);
            if (bicsCorrelationTypeOption.IsSome)
            {
                BICsCorrelation = bicsCorrelationTypeOption.Value;
            }
            return this;
        }

        public CompositionalFluidDescription SetVolumeShiftCorrelation(string volumeShiftCorrelation, IStatus status)
        {
            var volShiftPropMethodOption = FromString<VolShiftPropMethod>(volumeShiftCorrelation, status);
            if (volShiftPropMethodOption.IsSome)
            {
                VolumeShiftCorrelation = volShiftPropMethodOption.Value;
            }
            return this;
        }

        public CompositionalFluidDescription SetCriticalPropCorrelation(string criticalPropCorrelation, IStatus status)
        {
            var criticalPropMethodOption = FromString<CritPropMethod>(criticalPropCorrelation, status);
            if (criticalPropMethodOption.IsSome)
            {
                CriticalPropCorrelation = criticalPropMethodOption.Value;
            }
            return this;
        }
        public CompositionalFluidDescription SetThermalCoefficientsCorrelation(string thermalCoefficientsCorrelation, IStatus status)
        {
            var thermalCoefficientsMethodOption = FromString<ThermalCoefficientsMethod>(thermalCoefficientsCorrelation, status);
            if (thermalCoefficientsMethodOption.IsSome)
            {
                ThermalCoefficientsCorrelation = thermalCoefficientsMethodOption.Value;
            }
            return this;
        }

        public CompositionalFluidDescription SetAcfCorrelation(string acfCorrelation, IStatus status)
        {
            var acentricPropMethodOption = FromString<AcentricPropMethod>(acfCorrelation, status);
            if (acentricPropMethodOption.IsSome)
            {
                AcfCorrelation = acentricPropMethodOption.Value;
            }
            return this;
        }
        #endregion
    }


}
