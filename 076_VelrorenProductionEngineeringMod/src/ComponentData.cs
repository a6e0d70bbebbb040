/*
 * Holds one fluid component's physical properties and can either stand alone or be linked to a
 * FluidComponent domain object in the model's fluid component library. Reads go through GetValue,
 * which returns the local field unless a link is present and marked user-defined; in that case it
 * reads the live domain object. Writes always update the local field and, when linked, push a
 * changed value into the domain object inside a transaction. The parameterless and toolbox-wrapper
 * constructors fill only local fields, while the FluidComponent constructor links to its argument.
 * Setting IsActive is what creates, links, reactivates, deactivates or deletes the library entry,
 * using the Model resolved from the current workspace.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Each numeric property exists twice, as a local field and as a member of the linked domain
    /// object. Which of the two a read returns depends on the link's IsUserDefined flag at the
    /// moment of the call.
    /// </summary>
    public class ComponentData : IFluidComponentData
    {
        /// <summary>
        /// The linked domain object, null while unlinked. It is assigned by the FluidComponent
        /// constructor and by ProcessIsActiveProperties, which can also clear it after deleting the
        /// library entry.
        /// </summary>
        private FluidComponent _fluidComponent;
        private string _name;
        /// <summary>
        /// Local copies of the properties. The getters return these whenever the link is null or
        /// not user-defined, and the setters always update them before touching the domain object.
        /// </summary>
        private double _molecularWeight;
        private double _tcrit;
        private double _tboil;
        private double _pcrit;
        private double _vcrit;
        private double _zcrit;
        private double _viscosity;
        private double _acf;
        private double _parachor;
        private double _omegaa;
        private double _omegab;
        private double _referenceDensity;
        private double _referenceTemperature;
        private double _volumeshift;
        private double _specificgravity;
        private double _watsonKFactor;
        private double _heatVap;
        private double _calorificValue;
        private double _thermCoefficient;
        /// <summary>
        /// Seven thermal coefficients, exposed as C0 to C6 and mapped to ThermalCoefficient0 to
        /// ThermalCoefficient6 on the domain object.
        /// </summary>
        private double _c0, _c1, _c2, _c3, _c4, _c5, _c6;
        /// <summary>
        /// Last activation state requested through the IsActive setter. Only
        /// ProcessIsActiveProperties reads or writes it, and the IsActive getter does not return
        /// it.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// Decides whether CopyComponentDataTo copies the full property set, and whether
        /// deactivation only flags the entry inactive or deletes it.
        /// </summary>
        private bool _isUserDefined;
        private HydrocarbonForm _hydrocarbonform;
        /// <summary>
        /// Cached by the Model property once a workspace model has been found.
        /// </summary>
        private Model _model;
        /// <summary>
        /// Position supplied by the toolbox wrapper constructor; the other constructors set
        /// int.MaxValue when given a source.
        /// </summary>
        private readonly int _index;
        
        /// <summary>
        /// Creates an unlinked, user-defined component whose numeric properties are all NaN,
        /// marking each as not yet known.
        /// </summary>
        public ComponentData()
        {
            IsUserDefined = true;
            // _isActive is still false here, so ProcessIsActiveProperties returns at once without
            // touching the Model or its library.
            IsActive = false;
            // With no link, each setter below only stores the NaN locally and skips the
            // write-through branch.
            MolecularWeight = double.NaN;
            CriticalTemperature = double.NaN;
            BoilingPoint = double.NaN;
            CriticalPressure = double.NaN;
            CriticalVolume = double.NaN;
            CriticalZFactor = double.NaN;
            LiquidViscosity = double.NaN;
            AcentricFactor = double.NaN;
            Parachor = double.NaN;
            OmegaA = double.NaN;
            OmegaB = double.NaN;
            ReferenceDensity = double.NaN;
            ReferenceTemperature = double.NaN;
            VolumeShift = double.NaN;
            SpecificGravity = double.NaN;
            WatsonKFactor = double.NaN;
            HeatVapourisation = double.NaN;
            CalorificValue = double.NaN;
            ThermExpCoeff = double.NaN;
            C0 = double.NaN;
            C1 = double.NaN;
            C2 = double.NaN;
            C3 = double.NaN;
            C4 = double.NaN;
            C5 = double.NaN;
            C6 = double.NaN;
            // int.MaxValue marks a component that did not come from the toolbox and so has no
            // index.
            _index = int.MaxValue;
        }

        /// <summary>
        /// Constructor taking a fluidcomponent as argument.
        ///
        /// Copies the all values in the fluidcomponent.
        /// </summary>
        /// <param name="fluidComponent"></param>
        public ComponentData(FluidComponent fluidComponent)
        {
            // A null argument leaves every field at its type default (zero for the numbers, null
            // for Name, and Index 0), not the NaN defaults of the parameterless constructor.
            if (fluidComponent != null)
            {
                // The link is set before the property assignments. Each setter therefore stores
                // the local copy, then finds that the domain object already holds the same value,
                // so for ordinary numbers no write transaction is opened.
                _fluidComponent = fluidComponent;
                Name = fluidComponent.Name;
                HydroCarbonType = fluidComponent.HydrocarbonForm;
                MolecularWeight = fluidComponent.MolecularWeight;
                CriticalTemperature = fluidComponent.Tcrit;
                BoilingPoint = fluidComponent.Tboil;
                CriticalPressure = fluidComponent.Pcrit;
                CriticalVolume = fluidComponent.Vcrit;
                CriticalZFactor = fluidComponent.Zcrit;
                // LiquidViscosity comes from VcritViscosity. ReferenceTemperature has no
                // counterpart among these assignments and keeps its default of zero.
                LiquidViscosity = fluidComponent.VcritViscosity;
                AcentricFactor = fluidComponent.Acf;
                Parachor = fluidComponent.Parachor;
                OmegaA = fluidComponent.OmegaA;
                OmegaB = fluidComponent.OmegaB;
                ReferenceDensity = fluidComponent.ReferenceDensity;
                VolumeShift = fluidComponent.EoSVolumeShift;
                SpecificGravity = fluidComponent.SpecificGravity;
                WatsonKFactor = fluidComponent.WatsonKFactor;
                HeatVapourisation = fluidComponent.HeatVapourisation;
                CalorificValue = fluidComponent.CalorificValue;
                ThermExpCoeff = fluidComponent.ThermExpCoeff;
                C0 = fluidComponent.ThermalCoefficient0;
                C1 = fluidComponent.ThermalCoefficient1;
                C2 = fluidComponent.ThermalCoefficient2;
                C3 = fluidComponent.ThermalCoefficient3;
                C4 = fluidComponent.ThermalCoefficient4;
                C5 = fluidComponent.ThermalCoefficient5;
                C6 = fluidComponent.ThermalCoefficient6;
                // IsUserDefined is copied before IsActive because activation reads it. It decides
                // whether all properties or only a few are copied, and whether an entry is
                // deactivated or deleted.
                IsUserDefined = fluidComponent.IsUserDefined;
                // Only an active source triggers work. True differs from the fresh _isActive and
                // runs ProcessIsActiveProperties against the Model's library, while false returns
                // immediately.
                IsActive = fluidComponent.IsActive;
                _index = int.MaxValue;
            }
        }

        /// <summary>
        /// Builds a library (non-user-defined) component from a toolbox wrapper record and stores
        /// its position as Index.
        /// </summary>
        public ComponentData(Velroren.Production.PVTToolboxWrapper.FluidComponent fluidComponent, bool isActive, int index)
        {
            if (fluidComponent != null)
            {
                Name = fluidComponent.Name;
                // HydrocarbonForm 0 maps to Hydrocarbon, and any other value maps to
                // NonHydrocarbon.
                HydroCarbonType = fluidComponent.HydrocarbonForm == 0 ? HydrocarbonForm.Hydrocarbon : HydrocarbonForm.NonHydrocarbon;
                // Each value is kept only when its matching Source flag is nonzero; a zero flag
                // stores NaN, the same not-known marker the parameterless constructor uses. For
                // example, MolecularWeightSource 0 gives NaN whatever MolecularWeight holds.
                MolecularWeight = fluidComponent.MolecularWeightSource != 0 ? fluidComponent.MolecularWeight : double.NaN;
                CriticalTemperature = fluidComponent.TcritSource != 0 ? fluidComponent.Tcrit : double.NaN;
                BoilingPoint = fluidComponent.TboilSource != 0 ? fluidComponent.Tboil : double.NaN;
                CriticalPressure = fluidComponent.PcritSource != 0 ? fluidComponent.Pcrit : double.NaN;
                CriticalVolume = fluidComponent.VcritSource != 0 ? fluidComponent.Vcrit : double.NaN;
                CriticalZFactor = fluidComponent.ZcritSource != 0 ? fluidComponent.Zcrit : double.NaN;
                LiquidViscosity = fluidComponent.VcritViscositySource != 0 ? fluidComponent.VcritViscosity : double.NaN;
                AcentricFactor = fluidComponent.AcfSource != 0 ? fluidComponent.Acf : double.NaN;
                Parachor = fluidComponent.ParachorSource != 0 ? fluidComponent.Parachor : double.NaN;
                OmegaA = fluidComponent.OmegaASource != 0 ? fluidComponent.OmegaA : double.NaN;
                OmegaB = fluidComponent.OmegaBSource != 0 ? fluidComponent.OmegaB : double.NaN;
                ReferenceDensity = fluidComponent.ReferenceDensitySource != 0 ? fluidComponent.ReferenceDensity : double.NaN;
                // ReferenceTemperature is gated by ReferenceDensitySource, so the two values are
                // present or absent together.
                ReferenceTemperature = fluidComponent.ReferenceDensitySource != 0 ? fluidComponent.ReferenceTemperature : double.NaN;
                VolumeShift = fluidComponent.EoSVolumeShiftSource != 0 ? fluidComponent.EoSVolumeShift : double.NaN;
                SpecificGravity = fluidComponent.SpecificGravitySource != 0 ? fluidComponent.SpecificGravity : double.NaN;
                WatsonKFactor = fluidComponent.WatsonKFactorSource != 0 ? fluidComponent.WatsonKFactor : double.NaN;
                HeatVapourisation = fluidComponent.HeatVapourisationSource != 0 ? fluidComponent.HeatVapourisation : double.NaN;
                CalorificValue = fluidComponent.CalorificValueSource != 0 ? fluidComponent.CalorificValue : double.NaN;
                ThermExpCoeff = fluidComponent.ThermExpCoeffSource != 0 ? fluidComponent.ThermExpCoeff : double.NaN;
                // A single ThermalCoefficientsSource flag governs all seven coefficients c0 to c6
                // at once.
                C0 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c0 : double.NaN;
                C1 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c1 : double.NaN;
                C2 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c2 : double.NaN;
                C3 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c3 : double.NaN;
                C4 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c4 : double.NaN;
                C5 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c5 : double.NaN;
                C6 = fluidComponent.ThermalCoefficientsSource != 0 ? fluidComponent.ThermalCoeffs.c6 : double.NaN;
                // No link exists at this point, so every setter above only filled local fields.
                IsUserDefined = false;
                // _index is assigned only inside the null check, so a null wrapper leaves Index at
                // 0.
                _index = index;
                // Set last so activation sees IsUserDefined false and the values already stored.
                // When isActive is true and the library has no entry of this name, a new entry
                // gets this molecular weight and form; otherwise the component links to the
                // existing entry by name.
                IsActive = isActive;
            }
        }

        public int Index
        {
            get
            {
                return _index;
            }
        }

        /// <summary>
        /// Exposes the current link, which can change or become null as IsActive is toggled.
        /// </summary>
        public FluidComponent FluidComponent
        {
            get
            {
                return _fluidComponent;
            }
        }

        /// <summary>
        /// Fluid component's name
        /// </summary>
        public string Name
        {
            // For a linked user-defined component the name is read live from the domain object;
            // otherwise it comes from the local field.
            get { return GetValue(_name, () => _fluidComponent.Name); }
            set
            {
                // Uses ordinal string comparison. The write-through happens only when the domain
                // object's name differs, so assigning its current name opens no transaction.
                if (_name != value)
                {
                    _name = value;
                    if (_fluidComponent != null && _fluidComponent.Name != value)
                    {
                        // The lambda reads _name when it runs, by which point the field already
                        // holds the new value.
                        TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Name = _name);
                    }
                }
            }
        }

        /// <summary>
        /// Molecular weight
        /// </summary>
        public double MolecularWeight
        {
            // Example: when linked to a domain object whose IsUserDefined is false, this returns
            // _molecularWeight even if the domain object's MolecularWeight differs.
            get { return GetValue(_molecularWeight, () => _fluidComponent.MolecularWeight); }
            set
            {
                // Change detection uses DataHelper.AlmostEqual against the local field; a value
                // judged equal leaves both the field and the domain object untouched.
                if (!DataHelper.AlmostEqual(_molecularWeight, value))
                {
                    _molecularWeight = value;
                    if (_fluidComponent != null)
                    {
                        // A second check against the domain object avoids opening a transaction
                        // when it already holds the value, as happens during the FluidComponent
                        // constructor.
                        if (!DataHelper.AlmostEqual(_fluidComponent.MolecularWeight, value))
                        {
                            // TransactionHelper.InsideTransaction wraps the write to the domain
                            // object, and the lambda assigns from the field just updated.
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.MolecularWeight = _molecularWeight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Critical temperature
        /// </summary>
        public double CriticalTemperature
        {
            // Backed by the domain object's Tcrit member.
            get { return GetValue(_tcrit, () => _fluidComponent.Tcrit); }
            set
            {
                if (!DataHelper.AlmostEqual(_tcrit, value))
                {
                    _tcrit = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Tcrit, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Tcrit = _tcrit);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Boiling point (normal)
        /// </summary>
        public double BoilingPoint
        {
            // Backed by the domain object's Tboil member.
            get { return GetValue(_tboil, () => _fluidComponent.Tboil); }

            set
            {
                if (!DataHelper.AlmostEqual(_tboil, value))
                {
                    _tboil = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Tboil, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Tboil = _tboil);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Critical pressure
        /// </summary>
        public double CriticalPressure
        {
            // Backed by the domain object's Pcrit member.
            get { return GetValue(_pcrit, () => _fluidComponent.Pcrit); }
            set
            {
                if (!DataHelper.AlmostEqual(_pcrit, value))
                {
                    _pcrit = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Pcrit, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Pcrit = _pcrit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Critical volume 
        /// </summary>
        public double CriticalVolume
        {
            // Backed by the domain object's Vcrit member.
            get { return GetValue(_vcrit, () => _fluidComponent.Vcrit); }
            set
            {
                if (!DataHelper.AlmostEqual(_vcrit, value))
                {
                    _vcrit = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Vcrit, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Vcrit = _vcrit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Critical Z-factor value
        /// </summary>
        public double CriticalZFactor
        {
            // Backed by the domain object's Zcrit member.
            get { return GetValue(_zcrit, () => _fluidComponent.Zcrit); }
            set
            {
                if (!DataHelper.AlmostEqual(_zcrit, value))
                {
                    _zcrit = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Zcrit, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Zcrit = _zcrit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Liquid viscosity at critical conditions.
        /// </summary>
        public double LiquidViscosity
        {
            // Backed by the domain object's VcritViscosity member; the FluidComponent constructor
            // reads the same member.
            get { return GetValue(_viscosity, () => _fluidComponent.VcritViscosity); }
            set
            {
                if (!DataHelper.AlmostEqual(_viscosity, value))
                {
                    _viscosity = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.VcritViscosity, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.VcritViscosity = _viscosity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acentric factor
        /// </summary>
        public double AcentricFactor
        {
            // Backed by the domain object's Acf member.
            get { return GetValue(_acf, () => _fluidComponent.Acf); }
            set
            {
                if (!DataHelper.AlmostEqual(_acf, value))
                {
                    _acf = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Acf, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Acf = _acf);
                    }
                }
            }
        }
        }

        /// <summary>
        /// Parachor
        /// </summary>
        public double Parachor
        {
            get { return GetValue(_parachor, () => _fluidComponent.Parachor); }
            set
            {
                if (!DataHelper.AlmostEqual(_parachor, value))
                {
                    _parachor = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.Parachor, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.Parachor = _parachor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Omega A factor.
        /// </summary>
        public double OmegaA
        {
            // OmegaA and OmegaB map to the same-named members of the domain object.
            get { return GetValue(_omegaa, () => _fluidComponent.OmegaA); }
            set
            {
                if (!DataHelper.AlmostEqual(_omegaa, value))
                {
                    _omegaa = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.OmegaA, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.OmegaA = _omegaa);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Omega B factor.
        /// </summary>
        public double OmegaB
        {
            get { return GetValue(_omegab, () => _fluidComponent.OmegaB); }
            set
            {
                if (!DataHelper.AlmostEqual(_omegab, value))
                {
                    _omegab = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.OmegaB, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.OmegaB = _omegab);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reference density
        /// </summary>
        public double ReferenceDensity
        {
            // CopyComponentDataTo copies this value to new library entries, but not its companion
            // ReferenceTemperature.
            get { return GetValue(_referenceDensity, () => _fluidComponent.ReferenceDensity); }
            set
            {
                if (!DataHelper.AlmostEqual(_referenceDensity, value))
                {
                    _referenceDensity = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ReferenceDensity, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ReferenceDensity = _referenceDensity);
                        }
                    }
                }
            }
        }
        /// <summary>
        ///  Reference temperature
        /// </summary>
        public double ReferenceTemperature
        {
            // The fallback yields NaN, so a component linked to a user-defined domain object
            // reports NaN here whatever the local field holds.
            get { return GetValue(_referenceTemperature, () => double.NaN); }
            // A plain local store with no change check and no write-through; the domain object is
            // never touched by this property.
            set { _referenceTemperature = value; }
        }
        
        /// <summary>
        /// Volume shift factor.
        /// </summary>
        public double VolumeShift
        {
            // Backed by the domain object's EoSVolumeShift member.
            get { return GetValue(_volumeshift, () => _fluidComponent.EoSVolumeShift); }
            set
            {
                if (!DataHelper.AlmostEqual(_volumeshift, value))
                {
                    _volumeshift = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.EoSVolumeShift, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.EoSVolumeShift = _volumeshift);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Specific gravity
        /// </summary>
        public double SpecificGravity
        {
            // SpecificGravity, WatsonKFactor, HeatVapourisation, CalorificValue and ThermExpCoeff
            // map to same-named members of the domain object.
            get { return GetValue(_specificgravity, () => _fluidComponent.SpecificGravity); }
            set
            {
                if (!DataHelper.AlmostEqual(_specificgravity, value))
                {
                    _specificgravity = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.SpecificGravity, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.SpecificGravity = _specificgravity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Watson K factor
        /// </summary>
        public double WatsonKFactor
        {
            get { return GetValue(_watsonKFactor, () => _fluidComponent.WatsonKFactor); }
            set
            {
                if (!DataHelper.AlmostEqual(_watsonKFactor, value))
                {
                    _watsonKFactor = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.WatsonKFactor, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.WatsonKFactor = _watsonKFactor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Heat of vaporisation 
        /// </summary>
        public double HeatVapourisation
        {
            get { return GetValue(_heatVap, () => _fluidComponent.HeatVapourisation); }
            set
            {
                if (!DataHelper.AlmostEqual(_heatVap, value))
                {
                    _heatVap = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.HeatVapourisation, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.HeatVapourisation = _heatVap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calorific value
        /// </summary>
        public double CalorificValue
        {
            get { return GetValue(_calorificValue, () => _fluidComponent.CalorificValue); }
            set
            {
                if (!DataHelper.AlmostEqual(_calorificValue, value))
                {
                    _calorificValue = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.CalorificValue, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.CalorificValue = _calorificValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal expansion coefficient
        /// </summary>
        public double ThermExpCoeff
        {
            get { return GetValue(_thermCoefficient, () => _fluidComponent.ThermExpCoeff); }
            set
            {
                if (!DataHelper.AlmostEqual(_thermCoefficient, value))
                {
                    _thermCoefficient = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermExpCoeff, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermExpCoeff = _thermCoefficient);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 0
        /// </summary>
        public double C0
        {
            // C0 to C6 each follow the same read and write pattern, mapping to ThermalCoefficient0
            // to ThermalCoefficient6 in order.
            get { return GetValue(_c0, () => _fluidComponent.ThermalCoefficient0); }
            set
            {
                if (!DataHelper.AlmostEqual(_c0, value))
                {
                    _c0 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient0, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient0 = _c0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 1
        /// </summary>
        public double C1
        {
            get { return GetValue(_c1, () => _fluidComponent.ThermalCoefficient1); }
            set
            {
                if (!DataHelper.AlmostEqual(_c1, value))
                {
                    _c1 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient1, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient1 = _c1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 2
        /// </summary>
        public double C2
        {
            get { return GetValue(_c2, () => _fluidComponent.ThermalCoefficient2); }
            set
            {
                if (!DataHelper.AlmostEqual(_c2, value))
                {
                    _c2 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient2, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient2 = _c2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 3
        /// </summary>
        public double C3
        {
            get { return GetValue(_c3, () => _fluidComponent.ThermalCoefficient3); }
            set
            {
                if (!DataHelper.AlmostEqual(_c3, value))
                {
                    _c3 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient3, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient3 = _c3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 4
        /// </summary>
        public double C4
        {
            get { return GetValue(_c4, () => _fluidComponent.ThermalCoefficient4); }
            set
            {
                if (!DataHelper.AlmostEqual(_c4, value))
                {
                    _c4 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient4, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient4 = _c4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 5
        /// </summary>
        public double C5
        {
            get { return GetValue(_c5, () => _fluidComponent.ThermalCoefficient5); }
            set
            {
                if (!DataHelper.AlmostEqual(_c5, value))
                {
                    _c5 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient5, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient5 = _c5);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Thermal coefficient 6
        /// </summary>
        public double C6
        {
            get { return GetValue(_c6, () => _fluidComponent.ThermalCoefficient6); }
            set
            {
                if (!DataHelper.AlmostEqual(_c6, value))
                {
                    _c6 = value;
                    if (_fluidComponent != null)
                    {
                        if (!DataHelper.AlmostEqual(_fluidComponent.ThermalCoefficient6, value))
                        {
                            TransactionHelper.InsideTransaction(_fluidComponent, transaction => _fluidComponent.ThermalCoefficient6 = _c6);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsActive property
        /// </summary>
        public bool IsActive
        {
            // Reads the domain object's flag rather than _isActive. An unlinked component
            // therefore reports false even right after IsActive was set to true if no entry was
            // linked or created.
            get { return FluidComponent != null && FluidComponent.IsActive; }
            set
            {
                // All side effects on the library happen in ProcessIsActiveProperties; the setter
                // itself stores nothing.
                ProcessIsActiveProperties(value);
            }
        }


        /// <summary>
        /// Whether object is user defined or not
        /// </summary>
        public bool IsUserDefined
        {
            // Local only. The domain object receives this flag just once, when CopyComponentDataTo
            // sets it true on a new user-defined entry.
            get
            {
                return _isUserDefined;
            }

            set
            {
                if (_isUserDefined != value)
                {
                    _isUserDefined = value;
                }
            }
        }

        /// <summary>
        /// Hydrocarbon form property i.e hydrocarbon and non hydrocarbon
        /// </summary>
        public HydrocarbonForm HydroCarbonType
        {
            get
            {
                // Always returns the local field, unlike the numeric properties, which may read
                // the live domain object.
                return _hydrocarbonform;
            }
            set
            {
                if (_hydrocarbonform != value)
                {
                    _hydrocarbonform = value;
                    if (_fluidComponent != null)
                    {
                        if (_fluidComponent.HydrocarbonForm != value)
                        {
                            // Uses an explicit NuDataManager transaction that locks the domain
                            // object before writing and commits afterwards; the transaction is
                            // disposed when the using block ends.
                            using (var inutransaction = NuDataManager.NewTransaction())
                            {
                                inutransaction.Lock(_fluidComponent);
                                _fluidComponent.HydrocarbonForm = _hydrocarbonform;
                                inutransaction.Commit();
                            }
                        }
                    }
                }
            }
        }

        public Model Model
        {
            // Resolved lazily from WorkspaceDataRoot.Current and then cached. While no workspace
            // is current it returns null and looks again on the next read, because a null result
            // is not cached.
            get { return _model ?? (_model = WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null); }
        }

        public bool IsSaltComponent
        {
            get
            {
                // Case-insensitive ordinal match, so both "SALT" and "salt" qualify. Name may come
                // from the live domain object.
                return String.Equals(Name, "Salt", StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool IsWaterComponent
        {
            get
            {
                // Same case-insensitive match as IsSaltComponent, for the name "Water".
                return String.Equals(Name, "Water", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Brings the library in line with a requested activation state. Activating creates a new
        /// library entry, reactivates a linked user-defined entry, or links to an existing entry.
        /// Deactivating either flags a user-defined entry inactive or deletes a library entry and
        /// drops the link.
        /// </summary>
        private void ProcessIsActiveProperties(bool setActiveState)
        {
            // Repeated requests for the same state do nothing; the check uses _isActive, not the
            // domain object's flag.
            if (_isActive == setActiveState)
                return;

            // Recorded before the library check, so with no library the request is remembered but
            // has no other effect.
            _isActive = setActiveState;
            if (Model.FluidComponentLibrary == null)
                return;

            if (_isActive)
            {
                // True when no library entry carries the trimmed name, meaning the name is free.
                // Example: a Name of "Blend " is checked as "Blend".
                var duplicateCompenent = Model.FluidComponentLibrary.All(h => h.Name != Name.Trim());
                if (duplicateCompenent)
                {
                    using (var inUtransaction = NuDataManager.NewTransaction())
                    {
                        // Created inside the transaction with the trimmed name. A null result or a
                        // blank name leaves the link unchanged, but the transaction is still
                        // committed.
                        var fluidComponent = Model.CreateFluidComponent(Name.Trim());
                        if (fluidComponent != null && !string.IsNullOrWhiteSpace(fluidComponent.Name))
                        {
                            // Copied before the link is reassigned, so the getters
                            // CopyComponentDataTo uses still resolve against the previous link, or
                            // against the local fields when there was none.
                            CopyComponentDataTo(fluidComponent);
                            _fluidComponent = fluidComponent;
                        }
                    inUtransaction.Commit();
                    }
                }
                else if (FluidComponent != null && FluidComponent.IsUserDefined)
                {
                    // An existing, linked, user-defined entry that is inactive is switched on
                    // under a lock; one that is already active needs no transaction.
                    if (!_fluidComponent.IsActive)
                    {
                        using (var inUtransaction = NuDataManager.NewTransaction())
                        {
                            inUtransaction.Lock(_fluidComponent);
                            _fluidComponent.IsActive = true;
                            inUtransaction.Commit();
                        }
                    }
                }
                else if (FluidComponent == null)
                {
                    // Links to the existing entry by exact name. SingleOrDefault returns null when
                    // nothing matches and throws when several entries share the name. This lookup
                    // is not trimmed, unlike the existence check above.
                    _fluidComponent = Model.FluidComponentLibrary.SingleOrDefault(d => d.Name == Name);
                }
            }
            else
            {
                // Deactivation acts only when the library holds an entry with exactly this Name.
                if (Model.FluidComponentLibrary.Any(p => p.Name == Name))
                {
                    using (var inUtransaction = NuDataManager.NewTransaction())
                    {
                        // User-defined entries stay in the library and are only flagged inactive,
                        // so their data remains for later reactivation.
                        if (IsUserDefined)
                        {
                            inUtransaction.Lock(_fluidComponent);
                            _fluidComponent.IsActive = false;
                        }
                        else
                        {
                            // Library entries are taken from the link or, failing that, from the
                            // first entry with the same name. They are then deleted through the
                            // facade accessor obtained from the IDomainObjectHost service.
                            var fluidComponent = FluidComponent ?? Model.FluidComponentLibrary.FirstOrDefault(q => q.Name == Name);
                            if (fluidComponent != null)
                            {
                                inUtransaction.Lock(fluidComponent);
                                var host = NuSystem.GetService<IDomainObjectHost>();
                                FluidComponentAccessor.GetFacadeAccessor(host).Delete(fluidComponent);
                                // Dropping the link makes later reads fall back to local fields,
                                // and a later activation recreates the entry through
                                // CreateFluidComponent.
                                _fluidComponent = null;
                            }
                        }
                    inUtransaction.Commit();
                    }

                }
            }

        }

        /// <summary>
        /// Fills a newly created library entry. User-defined data copies every stored property
        /// except Name (given at creation) and ReferenceTemperature, and flags the entry
        /// user-defined. Otherwise only molecular weight, hydrocarbon form and the active flag are
        /// written, and the rest stays as CreateFluidComponent produced it.
        /// </summary>
        private void CopyComponentDataTo(FluidComponent fluidComponent)
        {
            // Runs inside the transaction opened by ProcessIsActiveProperties and writes the
            // members directly, without the change checks the property setters apply.
            if (IsUserDefined)
            {
                // Copy all extra props.
                fluidComponent.Tcrit = CriticalTemperature;
                fluidComponent.Tboil = BoilingPoint;
                fluidComponent.Pcrit = CriticalPressure;
                fluidComponent.Vcrit = CriticalVolume;
                fluidComponent.Zcrit = CriticalZFactor;
                fluidComponent.VcritViscosity = LiquidViscosity;
                fluidComponent.Acf = AcentricFactor;
                fluidComponent.Parachor = Parachor;
                fluidComponent.OmegaA = OmegaA;
                fluidComponent.OmegaB = OmegaB;
                fluidComponent.ReferenceDensity = ReferenceDensity;
                fluidComponent.EoSVolumeShift = VolumeShift;
                fluidComponent.SpecificGravity = SpecificGravity;
                fluidComponent.WatsonKFactor = WatsonKFactor;
                fluidComponent.HeatVapourisation = HeatVapourisation;
                fluidComponent.CalorificValue = CalorificValue;
                fluidComponent.ThermExpCoeff = ThermExpCoeff;
                fluidComponent.ThermalCoefficient0 = C0;
                fluidComponent.ThermalCoefficient1 = C1;
                fluidComponent.ThermalCoefficient2 = C2;
                fluidComponent.ThermalCoefficient3 = C3;
                fluidComponent.ThermalCoefficient4 = C4;
                fluidComponent.ThermalCoefficient5 = C5;
                fluidComponent.ThermalCoefficient6 = C6;
                fluidComponent.IsUserDefined = true;
            }
            // These three are written in both cases, and IsActive is forced true because this runs
            // only during activation.
            fluidComponent.MolecularWeight = MolecularWeight;
            fluidComponent.HydrocarbonForm = HydroCarbonType;
            fluidComponent.IsActive = true;
        }

        /// <summary>
        /// Chooses the source of a property read: the stored value when unlinked or linked to a
        /// non-user-defined entry, otherwise the delegate that reads the live member. The delegate
        /// runs only on the second path, so it never dereferences a null link.
        /// </summary>
        private T GetValue<T>(T val1, Func<T> del)
        {
            // Example: linked to a user-defined entry whose Tcrit is 190 while _tcrit is NaN,
            // CriticalTemperature returns 190.
            if (FluidComponent == null || !FluidComponent.IsUserDefined)
            {
                return val1;
            }
            return del();
        }

        /// <summary>
        /// Checks one numeric value against a single range rule chosen by the Model's fluid
        /// package. propertyName only labels the returned issue and plays no part in choosing the
        /// rule. Returns null when the value passes.
        /// </summary>
        public ValidationIssue ValidateProperty(string propertyName, double propertyValue, bool ignoreRequired)
        {
            ValidationRule rule;

            // MULTIFLASH or no package allows values up to 10000, and any other package caps them
            // at 1500; both require a value of at least 2. Example: 2000 passes under MULTIFLASH
            // but fails under other packages, and 1.5 fails under both.
            if (Model.FluidPackage == FluidPackageType.MULTIFLASH || Model.FluidPackage == FluidPackageType.None)
            {
                rule = new ValidationRule { DisplayPropertyName = L.Critical_ID, Required = true, GreaterThanOrEqualTo = 2, LessThanOrEqualTo = 10000 };
            }
            else
            {
                rule = new ValidationRule { DisplayPropertyName = L.Critical_ID, Required = true, GreaterThanOrEqualTo = 2, LessThanOrEqualTo = 1500 };
            }
            int decimals = 15;
            ValidationMessageType messageType;
            // The messageType produced by the check is carried into the returned issue along with
            // the rule that failed.
            if (!ValidationExtensions.ValidatePropertyWithRule(rule, propertyValue, ignoreRequired, decimals, out messageType))
            {
                return new ValidationIssue(null, null, propertyName, null, rule, messageType, null);
            }

            return null;
        }

        ///<summary>
        /// Measure about adding the fluid componet 
        /// </summary>
        public ComponentType GetComponentType()
        {
            // Checks run in priority order: user-defined first, then membership of Name in the
            // Model's aqueous list, then the hydrocarbon form. Example: a user-defined component
            // named Water returns UserDefined even if Water is in the aqueous list.
            if (IsUserDefined)
                return ComponentType.UserDefined;
            // A null aqueous list skips the Aqueous category entirely.
            if (Model.AqueousComponentsList != null && Model.AqueousComponentsList.Contains(Name))
                return ComponentType.Aqueous;
            // Any form other than Hydrocarbon counts as NonHydrocarbon.
            if (HydroCarbonType != HydrocarbonForm.Hydrocarbon)
                return ComponentType.NonHydrocarbon;
            return ComponentType.Hydrocarbon;
        }
    }
}
