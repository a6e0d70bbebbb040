/*
 * Exposes a fluid component's implementation object through a facade that the rest of the model
 * works with. Each scalar property reads straight from the implementation, and each setter calls
 * Util.WriteAccess before writing. Initialize marks fresh, non-cloned instances active and
 * registers a Changing handler. When the property behind key 23461 changes, that handler either
 * deletes or reloads binary coefficient pairs, and it removes component fractions of user-defined
 * components. GetAttributeValue and SetAttributeValue fill name-keyed getter and setter delegate
 * tables. Equality goes through OperatorEqualEqualHelper, while hashing uses DurableId.
 */
#region Using Directives

using System;
using JetBrains.Annotations;

using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

using ExcludeFromCodeCoverageAttribute = System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Facade class for ComponentBases in FluidModel

    /// <summary>
    /// This facade class wraps the implementation object that implements <see cref="IImplFluidComponent"/> and exposes
    /// it to the application developer without allowing modification of the protected fields of an individual instance.
    /// </summary>
    #region Predefined attributes for code documentation
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("TbD.PRH.PME.ModelNamingPolicy.CSharp.DiscouragedFullName.UpperCase", "CB-1-0-UC107:AvoidLowercaseNameWordsRule")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1400:AccessModifierMustBeDeclared")]
    #endregion
    [Serializable]
    [System.ComponentModel.Description("")]
    #region Predefined attributes for code documentation
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("TbD.PRH.PME.ModelNamingPolicy.CSharp.DiscouragedFullName.UpperCase", "CB-1-0-UC107:AvoidLowercaseNameWordsRule")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1400:AccessModifierMustBeDeclared")]
    #endregion
    [ExcludeFromCodeCoverage]
    public partial class FluidComponent : ModelItem, IFluidComponent
    {
        #region Class members

        /// <summary>
        /// Facade-level collection for the first binary-coefficient relation, held per instance;
        /// OnUncache sets it back to null together with the other two caches.
        /// </summary>
        private IDomainObjectCollection<FluidBinaryCoefficient> binaryCoefficients1Cache;

        /// <summary>
        /// Facade-level collection for the second binary-coefficient relation; OnUncache resets it
        /// to null in the same step as binaryCoefficients1Cache.
        /// </summary>
        private IDomainObjectCollection<FluidBinaryCoefficient> binaryCoefficients2Cache;

        /// <summary>
        /// Facade-level collection of component fractions that refer to this component; it is
        /// cleared in OnUncache alongside the coefficient caches.
        /// </summary>
        private IDomainObjectCollection<FluidComponentFraction> usedByCache;

        #endregion

        #region Constructors and de-constructors

        #region Overridden virtual methods from ContributingBaseClass

        /// <summary>
        /// This call provides the facility to initialise the object; it is called after construction for all new instances.
        /// </summary>
        /// <param name="isCreate">Indicates whether it is a new instance or not</param>
        /// <param name="isClone">Indicates whether it is a clone operation</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // The base initialisation runs first, so base state is in place before IsActive is
            // written through its setter and before the Changing handler is attached.
            base.Initialize(isCreate, isClone);

            // Only a brand-new instance that is not a clone defaults to active; a clone or an
            // existing instance keeps whatever IsActive value it already holds.
            if (isCreate && !isClone)
            {
                // The assignment goes through the public setter, so Util.WriteAccess runs for it
                // like any other write.
                this.IsActive = true;
            }

            // The handler is attached once per Initialize call and receives every Changing
            // notification for this object; it does nothing unless key 23461 appears among the
            // changed property names.
            this.Changing +=
            (sender, e) =>
            {
                // Key 23461 is the same key that GetAttributeValue and SetAttributeValue pair with
                // IsActive, so the block reacts to changes in the active flag.
                if (e.PropertyNames.Contains(StringResolver.mf5ztghr("", 23461)))
                {
                    // Coefficient maintenance happens only when the owning model has
                    // UserDefinedBICs set; the fraction cleanup further down runs whatever this
                    // flag holds.
                    if (this.Model.UserDefinedBICs)
                    {
                        // An inactive component has its coefficient pairs deleted, while an active
                        // one has them loaded through the model instead.
                        if (!this.IsActive)
                        {
                            // The component whose pairs are matched comes from the event's
                            // affected object rather than from this.
                            FluidComponent componentToDelete = e.AffectedObject as FluidComponent;

                            // The query is deferred and matches a pair when either side is the
                            // component. With pairs (A,B), (B,C) and (A,C) and component B, it
                            // yields (A,B) and (B,C).
                            var fluidBinaryCoefficients =
                                this.Model.CompositionalBIPs.Where(x => x.Component1 == componentToDelete || x.Component2 == componentToDelete);

                            // The check for any match means no transaction is opened when there is
                            // nothing to delete.
                            if (fluidBinaryCoefficients.Any())
                            {
                                // This branch opens its own transaction, and the using block
                                // disposes it whether or not Commit is reached.
                                using (var tr = NuDataManager.NewTransaction())
                                {
                                    // The domain object host is fetched once and used to obtain
                                    // the coefficient facade accessor for every deletion.
                                    var dh = NuSystem.GetService<IDomainObjectHost>();
                                    // Copying the matches into an array fixes the list before any
                                    // deletion, so removing items cannot disturb enumeration of
                                    // the deferred query over CompositionalBIPs.
                                    var arr = fluidBinaryCoefficients.ToArray();

                                    foreach (var fbc in arr)
                                    {
                                        // Each coefficient is locked in the transaction before the
                                        // accessor deletes it.
                                        tr.Lock(fbc);
                                        ((FluidBinaryCoefficientAccessor)FluidBinaryCoefficientAccessor.GetFacadeAccessor(dh)).Delete(fbc);
                                    }

                                    // All deletions become durable together at this point; an
                                    // exception thrown earlier leaves the using block without
                                    // committing.
                                    tr.Commit();
                                }
                            }
                        }
                        else
                        {
                            // When the component is active, the model's LoadBICPairs is called
                            // with this component.
                            this.Model.LoadBICPairs(this);
                        }
                    }

                    // Fractions are removed only for a component that is both inactive and
                    // user-defined; built-in components keep their fractions when deactivated.
                    if (!this.IsActive && this.IsUserDefined)
                    {
                        // This branch uses the transaction returned by
                        // HostingUtil.CheckTransaction instead of opening one, so its locks and
                        // deletions happen within that transaction.
                        var tr = HostingUtil.CheckTransaction();

                        // The query criteria select the fractions whose Component is this
                        // instance.
                        FluidComponentFractionAccessor.QueryCriteria criteria = new FluidComponentFractionAccessor.QueryCriteria { Component = this };

                        // The query runs against the model's DataSource through the shared
                        // FacadeAccessor.Query helper.
                        var fluidComponentFractions = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<FluidComponentFraction>(this.Model.DataSource, criteria);

                        // Each matching fraction is locked and then deleted through the fraction
                        // accessor taken from this facade's own host.
                        foreach (FluidComponentFraction fluidComponentFraction in fluidComponentFractions)
                        {
                            tr.Lock(fluidComponentFraction);

                            ((FluidComponentFractionAccessor)FluidComponentFractionAccessor.GetFacadeAccessor(this.FacadeAccessor.Host)).Delete(fluidComponentFraction);
                        }
                    }
                }
            };
        }

        #endregion

        #region Constructors

        #region Constructors for data import

        /// <summary>
        /// Creates an approximation of this object on the facade layer associated to a given facade accessor.
        /// This approximation is not kept consistent should the implementation object change.
        /// This constructor doesn't call <see cref="Initialize(bool, bool)"/>
        /// The following invariant must be assured: accessor.IsFacadeOf(domainObjectImpl.GetType()) == true
        /// </summary>
        /// <param name="accessor">Facade accessor exposing this object</param>
        /// <param name="domainObjectImpl">Implementation object being exposed</param>
        internal FluidComponent(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Passes a null accessor to the base, so this instance is built from the implementation
        /// object alone.
        /// </summary>
        internal FluidComponent(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        #endregion

        #region Constructors for data creation

        /// <summary>
        /// Useful for scripting convenience, this class provides a strongly typed argument record useful for creating
        /// new instances of property set containers.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class FluidComponentCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Gets or sets the Name attribute
            /// </summary>
            public string name { get; set; }
        }

        #endregion

        #endregion

        #endregion

        #region Methods

        #region Implementation-specific

        /// <summary>
        /// Returns implementation as a strongly typed instance of the container class, taking the appropriate platform and model version specialisation.
        /// </summary>
        private IImplFluidComponent NuObject
        {
            // Every property on this class reads and writes through this getter.
            get
            {
                // The cast requires Implementation to implement IImplFluidComponent; any other
                // implementation type throws InvalidCastException here.
                return (IImplFluidComponent)Implementation;
            }
        }

        #endregion

        #endregion

        #region Properties
        #endregion

        #region Constant interface to container implementation

        /// <summary>
        ///  Gets or sets the Acf attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double Acf
        {
            // Getters return the implementation value unchanged. The unit attribute on the
            // property records the dimension, and no conversion happens in this code.
            get { return ((IImplFluidComponent)this.NuObject).Acf; }

            // Util.WriteAccess(this) runs before the value is stored; every scalar setter below
            // repeats this order.
            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Acf = value; }
        }

        /// <summary>
        ///  Gets or sets the CalorificValue attribute
        /// </summary>
        [UnitMeasurementAttribute("Molar_Energy")]
        [System.ComponentModel.Description("")]
        public Double CalorificValue
        {
            // Reads the implementation value directly; the attribute marks it as a molar energy
            // quantity.
            get { return ((IImplFluidComponent)this.NuObject).CalorificValue; }

            // Same pattern as the other setters: the write-access call comes first, then the
            // assignment to the implementation.
            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).CalorificValue = value; }
        }

        /// <summary>
        ///  Gets or sets the EoSVolumeShift attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double EoSVolumeShift
        {
            get { return ((IImplFluidComponent)this.NuObject).EoSVolumeShift; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).EoSVolumeShift = value; }
        }

        /// <summary>
        ///  Gets or sets the HeatVapourisation attribute
        /// </summary>
        [UnitMeasurementAttribute("Molar_Energy")]
        [System.ComponentModel.Description("")]
        public Double HeatVapourisation
        {
            get { return ((IImplFluidComponent)this.NuObject).HeatVapourisation; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).HeatVapourisation = value; }
        }

        /// <summary>
        ///  Gets or sets the HydrocarbonForm attribute
        /// </summary>
        [System.ComponentModel.Description("")]
        public HydrocarbonForm HydrocarbonForm
        {
            // The enum value is passed through as-is in both directions.
            get { return ((IImplFluidComponent)this.NuObject).HydrocarbonForm; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).HydrocarbonForm = value; }
        }

        /// <summary>
        ///  Gets or sets the IsActive attribute
        /// </summary>
        [System.ComponentModel.Description("")]
        public Boolean IsActive
        {
            // The Changing handler registered in Initialize reacts to changes listed under this
            // property's key.
            get { return ((IImplFluidComponent)this.NuObject).IsActive; }

            // Writes made by Initialize on creation also pass through this setter.
            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).IsActive = value; }
        }

        /// <summary>
        ///  Gets or sets the IsUserDefined attribute
        /// </summary>
        [System.ComponentModel.Description("")]
        public Boolean IsUserDefined
        {
            // Together with IsActive, this flag decides whether the Changing handler deletes the
            // component's fractions.
            get { return ((IImplFluidComponent)this.NuObject).IsUserDefined; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).IsUserDefined = value; }
        }

        /// <summary>
        ///  Gets or sets the Model attribute
        /// </summary>
        [System.ComponentModel.Description("")]
        public Model Model
        {
            // The implementation holds an implementation-level model, so the host's Admin converts
            // it to a Model facade on every read.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<Model>(((IImplFluidComponent)this.NuObject).Model); }

            // The setter converts the facade back with ToImpl and casts to IImplModel; a value
            // whose implementation is not an IImplModel throws InvalidCastException.
            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Model = (IImplModel)this.FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        /// <summary>
        ///  Gets or sets the MolecularWeight attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double MolecularWeight
        {
            get { return ((IImplFluidComponent)this.NuObject).MolecularWeight; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).MolecularWeight = value; }
        }

        /// <summary>
        ///  Gets or sets the Name attribute
        /// </summary>
        [System.ComponentModel.Description("Component Name")]
        public String Name
        {
            get { return ((IImplFluidComponent)this.NuObject).Name; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Name = value; }
        }

        /// <summary>
        ///  Gets the NullObject attribute
        /// </summary>
        public virtual FluidComponent NullObject
        {
            // Asks the host's Admin for the facade of a null implementation, so the result is
            // whatever facade Admin maps null to.
            get { return this.FacadeAccessor.Host.Admin.ToFacade<FluidComponent>(((IImplFluidComponent)null)); }
        }

        /// <summary>
        ///  Gets or sets the OmegaA attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double OmegaA
        {
            get { return ((IImplFluidComponent)this.NuObject).OmegaA; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).OmegaA = value; }
        }

        /// <summary>
        ///  Gets or sets the OmegaB attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double OmegaB
        {
            get { return ((IImplFluidComponent)this.NuObject).OmegaB; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).OmegaB = value; }
        }

        /// <summary>
        ///  Gets or sets the Parachor attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double Parachor
        {
            get { return ((IImplFluidComponent)this.NuObject).Parachor; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Parachor = value; }
        }

        /// <summary>
        ///  Gets or sets the Pcrit attribute
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        [System.ComponentModel.Description("")]
        public Double Pcrit
        {
            // Critical pressure is stored unchanged; the attribute gives its unit dimension as
            // Pressure.
            get { return ((IImplFluidComponent)this.NuObject).Pcrit; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Pcrit = value; }
        }

        /// <summary>
        ///  Gets or sets the ReferenceDensity attribute
        /// </summary>
        [UnitMeasurementAttribute("Density")]
        [System.ComponentModel.Description("")]
        public Double ReferenceDensity
        {
            get { return ((IImplFluidComponent)this.NuObject).ReferenceDensity; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ReferenceDensity = value; }
        }

        /// <summary>
        ///  Gets or sets the SpecificGravity attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double SpecificGravity
        {
            get { return ((IImplFluidComponent)this.NuObject).SpecificGravity; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).SpecificGravity = value; }
        }

        /// <summary>
        ///  Gets or sets the Tboil attribute
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        [System.ComponentModel.Description("")]
        public Double Tboil
        {
            get { return ((IImplFluidComponent)this.NuObject).Tboil; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Tboil = value; }
        }

        /// <summary>
        ///  Gets or sets the Tcrit attribute
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        [System.ComponentModel.Description("")]
        public Double Tcrit
        {
            // Critical temperature is stored unchanged; Tboil and Tmelt follow the same
            // Temperature-tagged pattern.
            get { return ((IImplFluidComponent)this.NuObject).Tcrit; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Tcrit = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient0 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient0
        {
            // The seven ThermalCoefficient properties from 0 to 6 are independent dimensionless
            // values, each with its own getter and setter delegate pair.
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient0; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient0 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient1 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient1
        {
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient1; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient1 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient2 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient2
        {
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient2; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient2 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient3 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient3
        {
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient3; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient3 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient4 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient4
        {
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient4; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient4 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient5 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient5
        {
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient5; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient5 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermalCoefficient6 attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double ThermalCoefficient6
        {
            get { return ((IImplFluidComponent)this.NuObject).ThermalCoefficient6; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermalCoefficient6 = value; }
        }

        /// <summary>
        ///  Gets or sets the ThermExpCoeff attribute
        /// </summary>
        [UnitMeasurementAttribute("Inverse_Temperature")]
        [System.ComponentModel.Description("")]
        public Double ThermExpCoeff
        {
            // The attribute tags this value with an inverse-temperature dimension, while get and
            // set behave like the other scalars.
            get { return ((IImplFluidComponent)this.NuObject).ThermExpCoeff; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).ThermExpCoeff = value; }
        }

        /// <summary>
        ///  Gets or sets the Tmelt attribute
        /// </summary>
        [UnitMeasurementAttribute("Temperature")]
        [System.ComponentModel.Description("")]
        public Double Tmelt
        {
            get { return ((IImplFluidComponent)this.NuObject).Tmelt; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Tmelt = value; }
        }

        /// <summary>
        ///  Gets or sets the Vcrit attribute
        /// </summary>
        [UnitMeasurementAttribute("Molar_Volume")]
        [System.ComponentModel.Description("")]
        public Double Vcrit
        {
            get { return ((IImplFluidComponent)this.NuObject).Vcrit; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Vcrit = value; }
        }

        /// <summary>
        ///  Gets or sets the VcritViscosity attribute
        /// </summary>
        [UnitMeasurementAttribute("Viscosity")]
        [System.ComponentModel.Description("")]
        public Double VcritViscosity
        {
            get { return ((IImplFluidComponent)this.NuObject).VcritViscosity; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).VcritViscosity = value; }
        }

        /// <summary>
        ///  Gets or sets the WatsonKFactor attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double WatsonKFactor
        {
            get { return ((IImplFluidComponent)this.NuObject).WatsonKFactor; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).WatsonKFactor = value; }
        }

        /// <summary>
        ///  Gets or sets the Zcrit attribute
        /// </summary>
        [UnitMeasurementAttribute("Dimensionless")]
        [System.ComponentModel.Description("")]
        public Double Zcrit
        {
            get { return ((IImplFluidComponent)this.NuObject).Zcrit; }

            set { Util.WriteAccess(this); ((IImplFluidComponent)this.NuObject).Zcrit = value; }
        }

        /// <summary>
        /// Gets the type of the elementary facade
        /// </summary>
        public static new Type InterfaceType
        {
            // The static property hides the base InterfaceType and reports the implementation
            // interface this facade wraps.
            get { return typeof(IImplFluidComponent); }
        }
        #endregion

        #region Equality and hash code

        /// <summary>
        /// Object equality operator
        /// </summary>
        /// <param name="fluidComponent1">First operand</param>
        /// <param name="fluidComponent2">Second operand</param>
        /// <returns>True if the two objects are equal</returns>
        public static bool operator ==(FluidComponent fluidComponent1, FluidComponent fluidComponent2)
        {
            // Equality is left entirely to OperatorEqualEqualHelper, including the case where
            // either or both operands are null.
            return OperatorEqualEqualHelper(fluidComponent1, fluidComponent2);
        }

        /// <summary>
        /// Object non-equality operator
        /// </summary>
        /// <param name="fluidComponent1">First operand</param>
        /// <param name="fluidComponent2">Second operand</param>
        /// <returns>True if the two objects are not equal</returns>
        public static bool operator !=(FluidComponent fluidComponent1, FluidComponent fluidComponent2)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(fluidComponent1 == fluidComponent2);
        }

        #region Attribute accessor method

        /// <summary>
        /// Populates the supplied dictionary with delegates to get this instance's attribute values
        /// </summary>
        /// <param name="dict">the dictionary of delegates of type <see cref="OdtDictionaryBase.Getter"/></param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Dictionary Add throws on a duplicate key, so every key added here must be distinct
            // and absent when the method is called; each delegate casts its argument to
            // FluidComponent before reading.
            dict.Add(StringResolver.mf5ztghr("", 52606), (me) => { return ((FluidComponent)me).Name; });

            dict.Add(StringResolver.mf5ztghr("", 7863), (me) => { return ((FluidComponent)me).MolecularWeight; });

            dict.Add(StringResolver.mf5ztghr("", 45729), (me) => { return ((FluidComponent)me).Tcrit; });

            dict.Add(StringResolver.mf5ztghr("", 22677), (me) => { return ((FluidComponent)me).Tboil; });

            dict.Add(StringResolver.mf5ztghr("", 10077), (me) => { return ((FluidComponent)me).Tmelt; });

            dict.Add(StringResolver.mf5ztghr("", 39451), (me) => { return ((FluidComponent)me).Pcrit; });

            dict.Add(StringResolver.mf5ztghr("", 62928), (me) => { return ((FluidComponent)me).Vcrit; });

            dict.Add(StringResolver.mf5ztghr("", 39654), (me) => { return ((FluidComponent)me).Zcrit; });

            dict.Add(StringResolver.mf5ztghr("", 21809), (me) => { return ((FluidComponent)me).VcritViscosity; });

            dict.Add(StringResolver.mf5ztghr("", 4205), (me) => { return ((FluidComponent)me).Acf; });

            dict.Add(StringResolver.mf5ztghr("", 37468), (me) => { return ((FluidComponent)me).Parachor; });

            dict.Add(StringResolver.mf5ztghr("", 31438), (me) => { return ((FluidComponent)me).OmegaA; });

            dict.Add(StringResolver.mf5ztghr("", 7262), (me) => { return ((FluidComponent)me).OmegaB; });

            dict.Add(StringResolver.mf5ztghr("", 8927), (me) => { return ((FluidComponent)me).ReferenceDensity; });

            dict.Add(StringResolver.mf5ztghr("", 51286), (me) => { return ((FluidComponent)me).EoSVolumeShift; });

            dict.Add(StringResolver.mf5ztghr("", 9913), (me) => { return ((FluidComponent)me).SpecificGravity; });

            dict.Add(StringResolver.mf5ztghr("", 52036), (me) => { return ((FluidComponent)me).WatsonKFactor; });

            dict.Add(StringResolver.mf5ztghr("", 26483), (me) => { return ((FluidComponent)me).HeatVapourisation; });

            dict.Add(StringResolver.mf5ztghr("", 39138), (me) => { return ((FluidComponent)me).CalorificValue; });

            dict.Add(StringResolver.mf5ztghr("", 54641), (me) => { return ((FluidComponent)me).ThermExpCoeff; });

            dict.Add(StringResolver.mf5ztghr("", 27405), (me) => { return ((FluidComponent)me).HydrocarbonForm; });

            dict.Add(StringResolver.mf5ztghr("", 23461), (me) => { return ((FluidComponent)me).IsActive; });

            dict.Add(StringResolver.mf5ztghr("", 39465), (me) => { return ((FluidComponent)me).IsUserDefined; });

            dict.Add(StringResolver.mf5ztghr("", 54884), (me) => { return ((FluidComponent)me).ThermalCoefficient0; });

            dict.Add(StringResolver.mf5ztghr("", 59217), (me) => { return ((FluidComponent)me).ThermalCoefficient1; });

            dict.Add(StringResolver.mf5ztghr("", 25895), (me) => { return ((FluidComponent)me).ThermalCoefficient2; });

            dict.Add(StringResolver.mf5ztghr("", 62797), (me) => { return ((FluidComponent)me).ThermalCoefficient3; });

            dict.Add(StringResolver.mf5ztghr("", 17799), (me) => { return ((FluidComponent)me).ThermalCoefficient4; });

            dict.Add(StringResolver.mf5ztghr("", 40349), (me) => { return ((FluidComponent)me).ThermalCoefficient5; });

            dict.Add(StringResolver.mf5ztghr("", 8625), (me) => { return ((FluidComponent)me).ThermalCoefficient6; });

            // The Model getter returns the facade, because it goes through the Model property and
            // its ToFacade conversion.
            dict.Add(StringResolver.mf5ztghr("", 20464), (me) => { return ((FluidComponent)me).Model; });

            // UsedBy and BinaryCoefficients1 are exposed as getters, and the setter table has no
            // entries for them.
            dict.Add(StringResolver.mf5ztghr("", 57826), (me) => { return ((FluidComponent)me).UsedBy; });

            dict.Add(StringResolver.mf5ztghr("", 9156), (me) => { return ((FluidComponent)me).BinaryCoefficients1; });

            // DurableId is added only when it is missing, which avoids the exception Add would
            // throw on a repeated key.
            if (!dict.ContainsKey(StringResolver.mf5ztghr("", 63954)))
            {
                dict.Add(StringResolver.mf5ztghr("", 63954), (me) => { return ((FluidComponent)me).DurableId; });
            }

            // Base getters are added after this class's entries.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Calls the base first and then drops all three relation caches.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            binaryCoefficients2Cache = null;
            binaryCoefficients1Cache = null;
            usedByCache = null;
        }

        /// <summary>
        /// Populates the supplied dictionary with delegates to set this instances attribute values
        /// </summary>
        /// <param name="dict">the dictionary of delegates of type <see cref="OdtDictionaryBase.Setter"/></param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // Indexer assignment replaces an existing entry instead of throwing, so repeated keys
            // are allowed here. Each value is unboxed to the exact property type: a boxed int 5
            // passed for MolecularWeight throws InvalidCastException, because only a boxed double
            // unboxes to Double.
            dict[StringResolver.mf5ztghr("", 52606)] = (me, value) => { ((FluidComponent)me).Name = (String)value; };

            dict[StringResolver.mf5ztghr("", 7863)] = (me, value) => { ((FluidComponent)me).MolecularWeight = (Double)value; };

            dict[StringResolver.mf5ztghr("", 45729)] = (me, value) => { ((FluidComponent)me).Tcrit = (Double)value; };

            dict[StringResolver.mf5ztghr("", 22677)] = (me, value) => { ((FluidComponent)me).Tboil = (Double)value; };

            dict[StringResolver.mf5ztghr("", 10077)] = (me, value) => { ((FluidComponent)me).Tmelt = (Double)value; };

            dict[StringResolver.mf5ztghr("", 39451)] = (me, value) => { ((FluidComponent)me).Pcrit = (Double)value; };

            dict[StringResolver.mf5ztghr("", 62928)] = (me, value) => { ((FluidComponent)me).Vcrit = (Double)value; };

            dict[StringResolver.mf5ztghr("", 39654)] = (me, value) => { ((FluidComponent)me).Zcrit = (Double)value; };

            dict[StringResolver.mf5ztghr("", 21809)] = (me, value) => { ((FluidComponent)me).VcritViscosity = (Double)value; };

            dict[StringResolver.mf5ztghr("", 4205)] = (me, value) => { ((FluidComponent)me).Acf = (Double)value; };

            dict[StringResolver.mf5ztghr("", 37468)] = (me, value) => { ((FluidComponent)me).Parachor = (Double)value; };

            dict[StringResolver.mf5ztghr("", 31438)] = (me, value) => { ((FluidComponent)me).OmegaA = (Double)value; };

            dict[StringResolver.mf5ztghr("", 7262)] = (me, value) => { ((FluidComponent)me).OmegaB = (Double)value; };

            dict[StringResolver.mf5ztghr("", 8927)] = (me, value) => { ((FluidComponent)me).ReferenceDensity = (Double)value; };

            dict[StringResolver.mf5ztghr("", 51286)] = (me, value) => { ((FluidComponent)me).EoSVolumeShift = (Double)value; };

            dict[StringResolver.mf5ztghr("", 9913)] = (me, value) => { ((FluidComponent)me).SpecificGravity = (Double)value; };

            dict[StringResolver.mf5ztghr("", 52036)] = (me, value) => { ((FluidComponent)me).WatsonKFactor = (Double)value; };

            dict[StringResolver.mf5ztghr("", 26483)] = (me, value) => { ((FluidComponent)me).HeatVapourisation = (Double)value; };

            dict[StringResolver.mf5ztghr("", 39138)] = (me, value) => { ((FluidComponent)me).CalorificValue = (Double)value; };

            dict[StringResolver.mf5ztghr("", 54641)] = (me, value) => { ((FluidComponent)me).ThermExpCoeff = (Double)value; };

            // The value must be a boxed HydrocarbonForm, or a boxed value of its underlying
            // integer type, for the unboxing cast to succeed.
            dict[StringResolver.mf5ztghr("", 27405)] = (me, value) => { ((FluidComponent)me).HydrocarbonForm = (HydrocarbonForm)value; };

            // Writing through this delegate goes through the IsActive setter, the property the
            // Changing handler in Initialize watches.
            dict[StringResolver.mf5ztghr("", 23461)] = (me, value) => { ((FluidComponent)me).IsActive = (Boolean)value; };

            dict[StringResolver.mf5ztghr("", 39465)] = (me, value) => { ((FluidComponent)me).IsUserDefined = (Boolean)value; };

            dict[StringResolver.mf5ztghr("", 54884)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient0 = (Double)value; };

            dict[StringResolver.mf5ztghr("", 59217)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient1 = (Double)value; };

            dict[StringResolver.mf5ztghr("", 25895)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient2 = (Double)value; };

            dict[StringResolver.mf5ztghr("", 62797)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient3 = (Double)value; };

            dict[StringResolver.mf5ztghr("", 17799)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient4 = (Double)value; };

            dict[StringResolver.mf5ztghr("", 40349)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient5 = (Double)value; };

            dict[StringResolver.mf5ztghr("", 8625)] = (me, value) => { ((FluidComponent)me).ThermalCoefficient6 = (Double)value; };

            // Going through the Model property means the facade is converted to its implementation
            // before it is stored.
            dict[StringResolver.mf5ztghr("", 20464)] = (me, value) => { ((FluidComponent)me).Model = (Model)value; };

            // Because entries are assigned through the indexer, any key the base sets again
            // replaces the delegate installed above.
            base.SetAttributeValue(dict);
        }

        #endregion

        /// <summary>
        /// A non-null argument that is not a FluidComponent compares unequal, so Equals("x")
        /// returns false. Otherwise the == operator decides, and Equals(null) evaluates this ==
        /// null through OperatorEqualEqualHelper.
        /// </summary>
        public override bool Equals(Object o)
        {
            FluidComponent other = o as FluidComponent;
            if (o != null && (object)other == null)
            {
                return false;
            }
            else
            {
                return this == other;
            }
        }

        /// <summary>
        /// The hash comes only from DurableId, so two instances that Equals reports as equal must
        /// share a DurableId for hashed collections to work.
        /// </summary>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        #endregion

        #region Relation implementation

        /// <summary>Navigate from implementation to relation</summary>
        /// <returns>
        /// Returns the contained elements or an empty collection if no elements are available.
        /// </returns>
        private IDomainObjectCollection<IImplFluidBinaryCoefficient> GetImplBinaryCoefficients1()
        {
            // Returns the implementation-level collection, not facade objects; callers receive
            // IImplFluidBinaryCoefficient items.
            return this.NuObject.BinaryCoefficients1;
        }

        private IDomainObjectCollection<IImplFluidBinaryCoefficient> GetImplBinaryCoefficients2()
        {
            // Same as above for the second coefficient relation, read directly from the
            // implementation.
            return this.NuObject.BinaryCoefficients2;
        }

        private IDomainObjectCollection<IImplFluidComponentFraction> GetImplUsedBy()
        {
            // Returns the implementation-level fractions that reference this component, without
            // converting them to facades.
            return this.NuObject.UsedBy;
        }

        #endregion
    }

    #endregion
}
