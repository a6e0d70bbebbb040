/*
 * Wraps a stored fluid-component-fraction record in a facade that links a fluid to one of its
 * components and carries a specified fraction, a tuned fraction and an active flag. Each property
 * reads and writes through the underlying implementation object, converting between facade and
 * implementation objects with the host's admin service. Every setter calls Util.WriteAccess before
 * it writes. After Initialize subscribes to Changed, any change is passed on to the owning fluid.
 * Name-keyed getter and setter tables expose the same properties to generic attribute access, and
 * equality and hashing rest on the helper and on DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   
   using JetBrains.Annotations;
   
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   
   /// <summary>
   /// Represents an object that associates a component with a fluid, and specifies the amount of this component in the fluid.
   /// </summary>
   [Serializable]
   [Description(@"Represents an object that associates a component with a fluid, and specifies the amount of this component in the fluid.")]
   [ExcludeFromCodeCoverage]
   public class FluidComponentFraction : ModelItem , IFluidComponentFraction
   {
      internal const double FractionScaleFactor = 7.486211428e+09;

      #region Clone
      
      /// <summary>
      /// Calls base initialization first, then subscribes the change handler, so the handler is
      /// attached on every call, whether the object is created or cloned.
      /// </summary>
      public override void Initialize(bool isCreate, bool isClone)
      {
         base.Initialize(isCreate, isClone);
         base.Changed += OnFluidComponentFractionChanged;
      }
      
      /// <summary>
      /// The null-conditional call means a fraction with no fluid assigned raises nothing further;
      /// otherwise the owning fluid announces the change to the model.
      /// </summary>
      private void OnFluidComponentFractionChanged(object sender, Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
      {
         Fluid?.AnnounceChangesToModel();
      }
      #endregion
      
      /// <summary>
      /// Looks up the property in the static back-chasing rules and passes null as the fourth
      /// argument; only the Fluid and Component properties have entries.
      /// </summary>
      public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
      {
         return GetChasingTechniqueFromRules(
            propertyName,
            cloningContext,
            _kBackChasingRules,
            null);
      }

      #region constructors
      // -------------------------------------
      // constructors
      // -------------------------------------
      /// <summary>
      /// Used for generating a corresponding facade instance of a given database instance
      /// </summary>
      /// <param name="domainObjectImpl">A domain object instance of the database</param>
      internal FluidComponentFraction(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
      {}
      /// <summary>
      /// Used for generating a corresponding facade instance of a given database instance
      /// </summary>
      /// <param name="accessor">A domain object accessor which is stored in the facade object</param>
      /// <param name="domainObjectImpl">A domain object instance of the database</param>
      internal FluidComponentFraction(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
      {}
      #endregion
      
      #region properties
      // -------------------------------------
      // properties
      // -------------------------------------
      private IImplFluidComponentFraction Impl => (IImplFluidComponentFraction) Implementation;

      /// <summary>
      /// Returns the implementation interface type, not the facade type, so callers can map this
      /// facade class to the implementation contract it casts to.
      /// </summary>
      public static Type InterfaceType => typeof(IImplFluidComponentFraction);

      /// <summary>
      /// The value of the Component property.
      /// </summary>
      [Description(@"")]
      public FluidComponent Component
      {
         get 
         {
            // ToFacade turns the stored implementation reference into its FluidComponent facade.
            return FacadeAccessor.Host.Admin.ToFacade<FluidComponent>(Impl.Component);
         }
         set 
         {
            // The write-access check runs before the implementation is touched, so a refused write
            // leaves the stored component unchanged.
            Util.WriteAccess(this);
            Impl.Component = (IImplFluidComponent)FacadeAccessor.Host.Admin.ToImpl(value);
         }
      }

      
      /// <summary>
      /// The value of the Fluid property.
      /// </summary>
      [Description(@"")]
      public CompositionalFluid Fluid
      {
         get 
         {
            return FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>(Impl.Fluid);
         }
         set 
         {
            Util.WriteAccess(this);
            // The result of ToImpl is cast directly, so a value whose implementation is not an
            // IImplCompositionalFluid throws InvalidCastException here.
            Impl.Fluid = (IImplCompositionalFluid)FacadeAccessor.Host.Admin.ToImpl(value);
         }
      }

      
      /// <summary>
      /// The indicator whether the fluid component fraction should be used for flash calculations.
      /// </summary>
      [Description(@"The indicator whether the fluid component fraction should be used for flash calculations.")]
      public bool IsActive
      {
         get 
         {
            return Impl.IsActive;
         }
         set 
         {
            Util.WriteAccess(this);
            Impl.IsActive = value;
         }
      }
      
      public virtual FluidComponentFraction NullObject
      {
         get 
         {
            // Asks the host for the facade that matches a null implementation, giving callers a
            // typed null-object value rather than a plain null reference.
            return FacadeAccessor.Host.Admin.ToFacade<FluidComponentFraction>(null);
         }
      }

      
      /// <summary>
      /// The value of the SpecifiedFraction property.
      /// </summary>
      [UnitMeasurement(@"Dimensionless")]
      [Description(@"")]
      public double SpecifiedFraction
      {
         get 
         {
            return Impl.SpecifiedFraction;
         }
         set 
         {
            Util.WriteAccess(this);
            // The value is written unchanged; no range check on the dimensionless fraction is made
            // at this level.
            Impl.SpecifiedFraction = value;
         }
      }

      
      /// <summary>
      /// The value of the TunedFraction property.
      /// </summary>
      [UnitMeasurement(@"Dimensionless")]
      [Description(@"")]
      public double TunedFraction
      {
         get 
         {
            return Impl.TunedFraction;
         }
         set 
         {
            Util.WriteAccess(this);
            Impl.TunedFraction = value;
         }
      }
      
      #endregion
      
      #region Operators
      // -------------------------------------
      // operators
      // -------------------------------------
      public static bool operator !=(FluidComponentFraction fluidComponentFraction1, FluidComponentFraction fluidComponentFraction2)
      {
         // Defined as the negation of ==, so the two operators cannot disagree.
         return !(fluidComponentFraction1 == fluidComponentFraction2);
      }

      public static bool operator ==(FluidComponentFraction fluidComponentFraction1, FluidComponentFraction fluidComponentFraction2)
      {
         // Both operands go to the shared helper, which also handles the case where either operand
         // is null.
         return OperatorEqualEqualHelper<FluidComponentFraction>(fluidComponentFraction1, fluidComponentFraction2);
      }
      #endregion
      #region GetAttributeValue
      
      protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
      {
         // Add on a dictionary that already holds the key throws, so each name here must not
         // already be registered before this override runs.
         dict.Add(@"SpecifiedFraction", me => ((me) as FluidComponentFraction).SpecifiedFraction);
         dict.Add(@"TunedFraction", me => ((me) as FluidComponentFraction).TunedFraction);
         dict.Add(@"IsActive", me => ((me) as FluidComponentFraction).IsActive);
         dict.Add(@"Fluid", me => ((me) as FluidComponentFraction).Fluid);
         dict.Add(@"Component", me => ((me) as FluidComponentFraction).Component);
         // DurableId is added only when absent, which avoids that duplicate-key exception.
         if(!dict.ContainsKey(@"DurableId"))
         {
            dict.Add(@"DurableId", me => ((me) as FluidComponentFraction).DurableId);
         }
         
         // The base entries are added after this class's own entries.
         base.GetAttributeValue(dict);
      }
      #endregion
      
      #region OnUncache
      
      protected override void OnUncache()
      {
         base.OnUncache();
      }
      #endregion
      #region SetAttributeValue
      
      protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
      {
         // Indexer assignment replaces any existing entry for the key instead of throwing, unlike
         // Add in GetAttributeValue.
         dict[@"SpecifiedFraction"] = (me, value) =>
         {
            (me as FluidComponentFraction).SpecifiedFraction = (double)value;
         };
         dict[@"TunedFraction"] = (me, value) =>
         {
            (me as FluidComponentFraction).TunedFraction = (double)value;
         };
         dict[@"IsActive"] = (me, value) =>
         {
            (me as FluidComponentFraction).IsActive = (bool)value;
         };
         // The value goes through the Fluid setter, so the write-access check and the
         // implementation conversion apply here too.
         dict[@"Fluid"] = (me, value) =>
         {
            (me as FluidComponentFraction).Fluid = (CompositionalFluid)value;
         };
         dict[@"Component"] = (me, value) =>
         {
            (me as FluidComponentFraction).Component = (FluidComponent)value;
         };
         
         // The base setters are registered after these, so a base entry with the same key would
         // replace the one set here.
         base.SetAttributeValue(dict);
      }
      #endregion
      #region FluidComponentFractionCreateArgs
      
      [ExcludeFromCodeCoverage]
      public class FluidComponentFractionCreateArgs : ICreateArgs
      {
         #region constructors
         /// <summary>
         /// Stays null until the name setter is called; nothing here checks the name.
         /// </summary>
         private string m_Name = null;
         public string name
         {
            get
            {
               return m_Name;
            }
            set
            {
               m_Name = value;
            }
         }
         
         #endregion
      }
      #endregion
      #region Equals
      
      /// <summary>
      /// A non-null argument of any other type returns false at once. A null argument, or a
      /// matching type, is decided by the == operator and its helper.
      /// </summary>
      public override bool Equals(object o)
      {
         var fluidComponent = o as FluidComponentFraction;
         if(o != null && fluidComponent == null)
         {
            return false;
         }

         return  this == fluidComponent;
      }
      #endregion
      #region GetHashCode
      
      public override int GetHashCode()
      {
         // The hash comes only from DurableId, so two facades with the same durable id fall in the
         // same hash bucket.
         return DurableId.GetHashCode();
      }
      #endregion
      
      #region internal definitions
      /// <summary>
      /// Maps each reference property to the types used when chasing it back. Fluid lists
      /// WorkspaceDataRoot, Model and CompositionalFluid, while Component lists only
      /// WorkspaceDataRoot and Model. Properties not in this map find no entry in the lookup.
      /// </summary>
      private static readonly System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<System.Type>> _kBackChasingRules = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.ICollection<System.Type>>
      {
         { @"Fluid", new System.Collections.Generic.HashSet<System.Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(CompositionalFluid) } },
         { @"Component", new System.Collections.Generic.HashSet<System.Type> { typeof(WorkspaceDataRoot), typeof(Model) } },
      };
      #endregion
   }
}
