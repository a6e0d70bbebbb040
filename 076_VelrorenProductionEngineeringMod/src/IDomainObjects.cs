namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    
    ///<Summary>
    /// Implementation (facet) interface for Fluid   /// 
    ///</Summary>
    public partial interface IImplFluid : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplNamedItem>, System.IEquatable<IImplFluid>, IImplNamedItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>Comment</c> property for a Fluid.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Comment
        {
            // DefaultValueAttribute only describes the default to designers and serializers. It
            // does not assign the value, so the implementing class must still start this property
            // at "".
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>FluidLink</c> property for a Fluid.
        ///</Summary>
        IImplFluidLink FluidLink
        {
            // This is the reverse side of the fluid link's Fluids collection.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>HasOverride</c> property for a Fluid.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool HasOverride
        {
            // The default is false.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Injector</c> property for a Fluid.
        ///</Summary>
        IImplInjector Injector
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>IsBuiltinTemplate</c> property for a Fluid.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsBuiltinTemplate
        {
            // The default is false. This flag is stored separately from IsTemplate.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>IsTemplate</c> property for a Fluid.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsTemplate
        {
            // The default is false.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Model</c> property for a Fluid.
        ///</Summary>
        IImplModel Model
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Source</c> property for a Fluid.
        ///</Summary>
        IImplSource Source
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>TemplateFluid</c> property for a Fluid.
        ///</Summary>
        IImplFluid TemplateFluid
        {
            // This reference points to another Fluid, so a template chain can form. Nothing in
            // this contract stops it from pointing back to itself.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UserEquipment</c> property for a Fluid.
        ///</Summary>
        IImplUserEquipment UserEquipment
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>WellHead</c> property for a Fluid.
        ///</Summary>
        IImplWellHead WellHead
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Zone</c> property for a Fluid.
        ///</Summary>
        IImplZone Zone
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Fluid End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Fluid component binary coefficient   /// 
    ///</Summary>
    public partial interface IImplFluidBinaryCoefficient : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplFluidBinaryCoefficient>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>Coefficient</c> property for a Fluid component binary coefficient.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double Coefficient
        {
            // NaN is the "not specified" default. NaN never equals itself, so code that tests for
            // the default must call double.IsNaN rather than compare with == or Equals against
            // double.NaN.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Component1</c> property for a Fluid component binary coefficient.
        ///</Summary>
        IImplFluidComponent Component1
        {
            // Component1 and Component2 together form the pair this coefficient applies to.
            // Nothing in this contract forbids both being the same component, or the same pair
            // being stored twice in reverse order.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Component2</c> property for a Fluid component binary coefficient.
        ///</Summary>
        IImplFluidComponent Component2
        {
            // This is the second member of the pair. Swapping it with Component1 changes which of
            // the component's collections holds this coefficient.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Model</c> property for a Fluid component binary coefficient.
        ///</Summary>
        IImplModel Model
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Fluid component binary coefficient End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Fluid component   /// 
    ///</Summary>
    public partial interface IImplFluidComponent : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplFluidComponent>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>Acf</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double Acf
        {
            // Like every double in these contracts, this defaults to NaN, and any arithmetic that
            // uses it also yields NaN. Check double.IsNaN before feeding the value into a
            // calculation.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>BinaryCoefficients1</c> property for a Fluid component.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluidBinaryCoefficient> BinaryCoefficients1
        {
            // This collection is read-only from the contract's point of view: its contents change,
            // but the reference is never replaced. Holding on to the reference is therefore valid
            // for the life of the object.
            get;
        }
        
        ///<Summary>
        /// Gets the value of the <c>BinaryCoefficients2</c> property for a Fluid component.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluidBinaryCoefficient> BinaryCoefficients2
        {
            // This is the second side of the binary-coefficient relation. A coefficient whose
            // Component2 is this component is expected to appear here, just as one whose
            // Component1 is this component appears in BinaryCoefficients1.
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>CalorificValue</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Energy")]
        double CalorificValue
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>EoSVolumeShift</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double EoSVolumeShift
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>HeatVapourisation</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Energy")]
        double HeatVapourisation
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>HydrocarbonForm</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.HydrocarbonForm.Hydrocarbon.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.HydrocarbonForm.Hydrocarbon)]
        HydrocarbonForm HydrocarbonForm
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>IsActive</c> property for a Fluid component.   /// 
        ///</Summary>
        ///<remarks>
        /// Indicates whether the fluid component is active.   /// 
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsActive
        {
            // The default is false, so a component is inactive unless it is set active explicitly.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>IsUserDefined</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsUserDefined
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Model</c> property for a Fluid component.
        ///</Summary>
        IImplModel Model
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>MolecularWeight</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double MolecularWeight
        {
            // The unit is Dimensionless even though this is a molecular weight. Hosting conversion
            // therefore leaves the value as entered and applies no scaling to it.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Name</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Name
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>OmegaA</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double OmegaA
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>OmegaB</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double OmegaB
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Parachor</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double Parachor
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Pcrit</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
        double Pcrit
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ReferenceDensity</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Density")]
        double ReferenceDensity
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>SpecificGravity</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double SpecificGravity
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Tboil</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
        double Tboil
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Tcrit</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
        double Tcrit
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermExpCoeff</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Inverse_Temperature")]
        double ThermExpCoeff
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient0</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient0
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient1</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient1
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient2</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient2
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient3</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient3
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient4</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient4
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient5</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient5
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ThermalCoefficient6</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double ThermalCoefficient6
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Tmelt</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
        double Tmelt
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>UsedBy</c> property for a Fluid component.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluidComponentFraction> UsedBy
        {
            // This collection holds the fractions that refer to this component. If it is not
            // empty, other fluids still depend on the component.
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Vcrit</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Volume")]
        double Vcrit
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>VcritViscosity</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Viscosity")]
        double VcritViscosity
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>WatsonKFactor</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double WatsonKFactor
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Zcrit</c> property for a Fluid component.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double Zcrit
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Fluid component End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Fluid component fraction   /// 
    ///</Summary>
    ///<remarks>
    /// Specific to compositional fluids in the model.   /// 
    ///</remarks>
    public partial interface IImplFluidComponentFraction : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplFluidComponentFraction>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>Component</c> property for a Fluid component fraction.
        ///</Summary>
        IImplFluidComponent Component
        {
            // This links the fraction to its component. The component's UsedBy collection is the
            // reverse side of this link.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Fluid</c> property for a Fluid component fraction.
        ///</Summary>
        IImplCompositionalFluid Fluid
        {
            // The fraction belongs to a compositional fluid, not to the general Fluid contract.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>IsActive</c> property for a Fluid component fraction.   /// 
        ///</Summary>
        ///<remarks>
        /// Determines whether the fraction is active in the fluid.   /// 
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsActive
        {
            // The default is false, so a newly created fraction is inactive until it is switched
            // on.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>SpecifiedFraction</c> property for a Fluid component fraction.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double SpecifiedFraction
        {
            // SpecifiedFraction is the value supplied by the user, while TunedFraction is held
            // separately. Both default to NaN, meaning "not given".
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>TunedFraction</c> property for a Fluid component fraction.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
        double TunedFraction
        {
            // This is kept apart from SpecifiedFraction, so tuning never overwrites the entered
            // value. NaN means no tuned value exists.
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Fluid component fraction End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Fluid flash operation   /// 
    ///</Summary>
    public partial interface IImplFluidFlashOperation : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplOperation>, System.IEquatable<IImplFluidFlashOperation>, IImplOperation
    {
        ///<Summary>
        /// Gets or sets the value of the <c>FlashType</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.FlashType.PressureTemperature.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.FlashType.PressureTemperature)]
        FlashType FlashType
        {
            // The default is PressureTemperature. The enthalpy and entropy inputs below stay NaN
            // unless a flash type that needs them is chosen.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>MassEnthalpy</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Specific_Energy")]
        double MassEnthalpy
        {
            // The unit is Specific_Energy, a per-mass quantity, whereas MolarEnthalpy is per-mole.
            // The two are not interchangeable without the molecular weight.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>MassEntropy</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Specific_Entropy")]
        double MassEntropy
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>MolarEnthalpy</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Energy")]
        double MolarEnthalpy
        {
            // The unit is Molar_Energy, the per-mole counterpart of MassEnthalpy.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>MolarEntropy</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Molar_Entropy")]
        double MolarEntropy
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Pressure</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
        double Pressure
        {
            // This value is converted with the Pressure unit, like Pcrit and ReservoirPressure.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Temperature</c> property for a Fluid flash operation.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
        double Temperature
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Fluid flash operation End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Fluid link   /// 
    ///</Summary>
    public partial interface IImplFluidLink : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplNamedItem>, System.IEquatable<IImplEquipment>, System.IEquatable<IImplFluidLink>, IImplEquipment, IImplNamedItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>AssociatedBlackOilFluid</c> property for a Fluid link.
        ///</Summary>
        IImplBlackOilFluid AssociatedBlackOilFluid
        {
            // Only one of the associated fluids is expected to matter for a given link. Each one
            // defaults to null.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>AssociatedCompositionalFluid</c> property for a Fluid link.
        ///</Summary>
        IImplCompositionalFluid AssociatedCompositionalFluid
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>AssociatedMFLFluid</c> property for a Fluid link.
        ///</Summary>
        IImplMFLFluid AssociatedMFLFluid
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>CompletionTestType</c> property for a Fluid link.   /// 
        ///</Summary>
        ///<remarks>
        /// Completion test type   ///  This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.CompletionTestType.Multipoint.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.CompletionTestType.Multipoint)]
        CompletionTestType CompletionTestType
        {
            // The default is Multipoint.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>CompModel</c> property for a Fluid link.
        ///</Summary>
        IImplCompletionModel CompModel
        {
            // This holds a single completion model. The InflowModels collection can contain more
            // than one.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ConedGasSG</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double ConedGasSG
        {
            // Unlike the other ratios on this link, this property has no UnitMeasurementAttribute,
            // so hosting unit conversion does not apply to it.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>ConingData</c> property for a Fluid link.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCompletionConingPoint> ConingData
        {
            // This is a get-only collection of coning points. Its contents are used only when
            // UseConingData is true.
            get;
        }
        
        ///<Summary>
        /// Gets the value of the <c>Fluids</c> property for a Fluid link.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluid> Fluids
        {
            // These are the fluids linked to this fluid link. Each fluid's FluidLink property is
            // the reverse reference.
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GLR</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        double GLR
        {
            // The unit is Gas_To_Liquid_Ratio. UseGasRatio selects whether GLR or GOR is the
            // active gas ratio; the default is GLR.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GOR</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        double GOR
        {
            // GOR uses the same Gas_To_Liquid_Ratio unit as GLR. It matters only when UseGasRatio
            // selects it.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Gravel</c> property for a Fluid link.
        ///</Summary>
        IImplGravelPack Gravel
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GWR</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        double GWR
        {
            // GWR shares the Gas_To_Liquid_Ratio unit. Whether it is used depends on
            // UseWaterRatio.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>InflowModels</c> property for a Fluid link.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCompletionModel> InflowModels
        {
            // This is the collection of inflow models, separate from the single CompModel
            // reference.
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>LGR</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        double LGR
        {
            // The unit is Liquid_To_Gas_Ratio, the inverse kind of GLR, so it needs a different
            // conversion.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>OGR</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        double OGR
        {
            // OGR uses the Liquid_To_Gas_Ratio unit, like LGR and WGR.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>OverridesInitialized</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool OverridesInitialized
        {
            // The default is false. It records whether the override values have been filled in,
            // separately from UseFluidOverrides.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ReservoirPressure</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
        double ReservoirPressure
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ReservoirTemperature</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
        double ReservoirTemperature
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>TestData</c> property for a Fluid link.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCompletionTestPoint> TestData
        {
            // This is a get-only collection of test points. Its contents are used only when
            // UseTestData is true.
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UseConingData</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool UseConingData
        {
            // The default is false. ConingData is kept even when this flag is off.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UseFluidOverrides</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool UseFluidOverrides
        {
            // The default is false, so the override values on this link are ignored unless this
            // flag is set.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UseGasRatio</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType.GLR.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType.GLR)]
        GasOilRatioType UseGasRatio
        {
            // The default is GLR. This selector decides which of the gas ratios above is read.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UseTestData</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool UseTestData
        {
            // The default is false. TestData is kept even when this flag is off.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UseWaterRatio</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType.WaterCut.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType.WaterCut)]
        GasWaterRatioType UseWaterRatio
        {
            // The default is WaterCut. This selector decides between WaterCut and the other water
            // ratios.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>WaterCut</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut")]
        double WaterCut
        {
            // WaterCut is active by default, because UseWaterRatio defaults to
            // GasWaterRatioType.WaterCut.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>WGR</c> property for a Fluid link.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
        double WGR
        {
            // WGR uses the Liquid_To_Gas_Ratio unit and stays NaN unless it is set.
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Fluid link End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Network folder view   /// 
    ///</Summary>
    public partial interface IImplFolderView : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplFolderView>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>IsExpanded</c> property for a Network folder view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsExpanded
        {
            // The default is false, so a folder starts collapsed.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>Items</c> property for a Network folder view.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplItemView> Items
        {
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Name</c> property for a Network folder view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Name
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>NetworkView</c> property for a Network folder view.
        ///</Summary>
        IImplNetworkView NetworkView
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ParentFolder</c> property for a Network folder view.
        ///</Summary>
        IImplFolderView ParentFolder
        {
            // A null ParentFolder means a top-level folder. The parent's SubFolders collection is
            // expected to hold this folder.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets the value of the <c>SubFolders</c> property for a Network folder view.
        ///</Summary>
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFolderView> SubFolders
        {
            // This is the reverse side of ParentFolder on each child folder.
            get;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>X</c> property for a Network folder view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double X
        {
            // This coordinate has no unit attribute and defaults to NaN, meaning no position has
            // been stored yet.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Y</c> property for a Network folder view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double Y
        {
            // This behaves the same as X: NaN means no position.
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Network folder view End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for Forchheimer completion model   /// 
    ///</Summary>
    public partial interface IImplForchheimerCompletionModel : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplCompletionModel>, System.IEquatable<IImplForchheimerCompletionModel>, IImplCompletionModel
    {
        ///<Summary>
        /// Gets or sets the value of the <c>CoefficientA</c> property for a Forchheimer completion model.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Gas_Coeff_B")]
        double CoefficientA
        {
            // The unit tag is Jones_Gas_Coeff_B. Conversion follows this tag, not the property's
            // name.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>CoefficientF</c> property for a Forchheimer completion model.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Jones_Gas_Coeff_A")]
        double CoefficientF
        {
            // The unit tag is Jones_Gas_Coeff_A, and conversion follows this tag.
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for Forchheimer completion model End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS Esri ArcGIS layer property   /// 
    ///</Summary>
    public partial interface IImplGISArcGISLayerProperty : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplGISArcGISLayerProperty>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>Password</c> property for a GIS Esri ArcGIS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Password
        {
            // This is a plain string property that defaults to "". Any handling of the value
            // beyond storing it is up to the implementing class.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>URL</c> property for a GIS Esri ArcGIS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string URL
        {
            // The default is "". This URL is separate from the WMS layer's URL property.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Username</c> property for a GIS Esri ArcGIS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Username
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS Esri ArcGIS layer property End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS bookmark   /// 
    ///</Summary>
    public partial interface IImplGISBookmark : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplNamedItem>, System.IEquatable<IImplGISBookmark>, IImplNamedItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>Crs</c> property for a GIS bookmark.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Crs
        {
            // The default is "". This is a string code, unlike the numeric bounds below.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Maxx</c> property for a GIS bookmark.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double Maxx
        {
            // The Minx, Miny, Maxx and Maxy values bound the bookmark extent, and all of them
            // default to NaN. An extent is usable only when none of the four is NaN.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Maxy</c> property for a GIS bookmark.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double Maxy
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Minx</c> property for a GIS bookmark.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double Minx
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Miny</c> property for a GIS bookmark.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        double Miny
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Model</c> property for a GIS bookmark.
        ///</Summary>
        IImplModel Model
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS bookmark End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS elevation settings   /// 
    ///</Summary>
    public partial interface IImplGISElevationSettings : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplGISElevationSettings>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>ElevationInterval</c> property for a GIS elevation settings.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of NaN.
        ///</remarks>
        [System.ComponentModel.DefaultValue(double.NaN)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Interval_Length")]
        double ElevationInterval
        {
            // The unit is Interval_Length, and the default is NaN.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ElevationMaxPoints</c> property for a GIS elevation settings.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of -2147483648.
        ///</remarks>
        [System.ComponentModel.DefaultValue(-2147483648)]
        int ElevationMaxPoints
        {
            // The default is int.MinValue, which is far outside any real point count. Treat it as
            // "not set" and compare it with int.MinValue rather than testing for zero or a
            // negative number. Arithmetic on it, such as subtracting 1, overflows and wraps to
            // int.MaxValue in an unchecked context.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ElevationSourceType</c> property for a GIS elevation settings.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.ElevationSourceType.srtm3.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.ElevationSourceType.srtm3)]
        ElevationSourceType ElevationSourceType
        {
            // The default is srtm3.
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS elevation settings End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS item view   /// 
    ///</Summary>
    ///<remarks>
    /// Abstract class for GIS assets like links and processing equipment Those GIS asset subclass item views are required to be a child of this class.   /// 
    ///</remarks>
    public partial interface IImplGISItemView : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplGISItemView>
    {
        ///<Summary>
        /// Gets or sets the value of the <c>AnnotationLocation</c> property for a GIS item view.
        ///</Summary>
        IImplAnnotationLocation AnnotationLocation
        {
            // This defaults to null.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>AssociatedNode</c> property for a GIS item view.
        ///</Summary>
        IImplModelItem AssociatedNode
        {
            // This is the model item shown by this view. The type is the general IImplModelItem.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Id</c> property for a GIS item view.   /// 
        ///</Summary>
        ///<remarks>
        /// This property has a default value of -2147483648.
        ///</remarks>
        [System.ComponentModel.DefaultValue(-2147483648)]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit")]
        int Id
        {
            // The default is int.MinValue, not zero, so a freshly created view can be told apart
            // from one holding a real id of 0. This Id is a separate int property of the view and
            // is not the identity that comes from INuIdentifiable. Keep the two apart when looking
            // items up.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>InsertDate</c> property for a GIS item view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of 01/01/0001 00:00:00.
        ///</remarks>
        [System.ComponentModel.DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
        System.DateTime InsertDate
        {
            // The default is DateTime.MinValue, with Kind Unspecified. Treat that value as "never
            // inserted". Converting it to UTC or local time in a timezone east of UTC can throw,
            // because the result falls below the smallest DateTime.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>InsertUser</c> property for a GIS item view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
        string InsertUser
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UpdateDate</c> property for a GIS item view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of 01/01/0001 00:00:00.
        ///</remarks>
        [System.ComponentModel.DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
        System.DateTime UpdateDate
        {
            // The default is DateTime.MinValue, the same sentinel as InsertDate. It follows the
            // same rule: check for it before doing any time-zone conversion or date arithmetic.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>UpdateUser</c> property for a GIS item view.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
        string UpdateUser
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS item view End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS layer property   /// 
    ///</Summary>
    public partial interface IImplGISLayerProperty : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplNamedItem>, System.IEquatable<IImplGISLayerProperty>, IImplNamedItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>DisplayOrder</c> property for a GIS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of -2147483648.
        ///</remarks>
        [System.ComponentModel.DefaultValue(-2147483648)]
        int DisplayOrder
        {
            // The default is int.MinValue. If views are ordered by DisplayOrder without first
            // filtering that value out, a layer whose order was never set sorts before every
            // assigned layer.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GISArcGISLayerProperty</c> property for a GIS layer property.
        ///</Summary>
        IImplGISArcGISLayerProperty GISArcGISLayerProperty
        {
            // Each of the three layer-specific references defaults to null.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GISShapeFileLayerProperty</c> property for a GIS layer property.
        ///</Summary>
        IImplGISShapeFileLayerProperty GISShapeFileLayerProperty
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GISWMSLayerProperty</c> property for a GIS layer property.
        ///</Summary>
        IImplGISWMSLayerProperty GISWMSLayerProperty
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>IsVisible</c> property for a GIS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of false.
        ///</remarks>
        [System.ComponentModel.DefaultValue(false)]
        bool IsVisible
        {
            // The default is false, so a new layer starts hidden.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Model</c> property for a GIS layer property.   /// 
        ///</Summary>
        IImplModel Model
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS layer property End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS settings   /// 
    ///</Summary>
    ///<remarks>
    /// Manages GIS settings at model level.   /// 
    ///</remarks>
    public partial interface IImplGISSettings : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplGISSettings>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>BaseMap</c> property for a GIS settings.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string BaseMap
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>GISElevationSettings</c> property for a GIS settings.
        ///</Summary>
        IImplGISElevationSettings GISElevationSettings
        {
            // These elevation settings are held by reference and default to null.
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS settings End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS shape file layer property   /// 
    ///</Summary>
    public partial interface IImplGISShapeFileLayerProperty : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplGISShapeFileLayerProperty>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>ShapeFilePath</c> property for a GIS shape file layer property.   /// 
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string ShapeFilePath
        {
            // The default is "".
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS shape file layer property End </summary>
    
    ///<Summary>
    /// Implementation (facet) interface for GIS WMS layer property   /// 
    ///</Summary>
    public partial interface IImplGISWMSLayerProperty : Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplGISWMSLayerProperty>, IImplModelItem
    {
        ///<Summary>
        /// Gets or sets the value of the <c>CRS</c> property for a GIS WMS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string CRS
        {
            // The default is "". The property name here is upper-case CRS, while the bookmark uses
            // Crs.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Format</c> property for a GIS WMS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of Velroren.Production.Engineering.Model.StandardDomain.MapServiceFormat.PNG.
        ///</remarks>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.MapServiceFormat.PNG)]
        MapServiceFormat Format
        {
            // The default is PNG.
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>Layers</c> property for a GIS WMS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string Layers
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>ServerVersion</c> property for a GIS WMS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string ServerVersion
        {
            get;
            set;
        }
        
        ///<Summary>
        /// Gets or sets the value of the <c>URL</c> property for a GIS WMS layer property.
        ///</Summary>
        ///<remarks>
        /// This property has a default value of "".
        ///</remarks>
        [System.ComponentModel.DefaultValue("")]
        string URL
        {
            get;
            set;
        }
    }
    /// <summary> Implementation (facet) interface for GIS WMS layer property End </summary>
}
