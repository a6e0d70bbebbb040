/*
 * Defines a gas-lift operation object that attaches to a well head (its Context) and exposes typed
 * attributes held by an implementation object behind the IImplGLDipOperation interface.
 * SetOperationDefaultValues fills unset (NaN) attributes from the well head inside one locked
 * transaction. CreateWellBoundaryCondition keeps boundary conditions in step with the well's
 * inflows. GenerateDIPRequestMessage builds an engine request and puts in the deepest layer
 * pressure converted to engine units. Named getter and setter delegates registered in
 * GetAttributeValue and SetAttributeValue give generic attribute access by string, and equality
 * and hashing go through the shared ODT helper and DurableId.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.EngineService.Simulation;
using Velroren.Production.Engineering.EngineService.Client;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using ODT = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Expressions = Velroren.Production.Engineering.Model.Infrastructure.Expressions;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /* Generated with ODT */
   [Serializable]
    [Description("")]
   [ExcludeFromCodeCoverage]
   public partial class GLDipOperation : SingleBranchOperation, IDipOperation, IOperationOutletPressure, IGLDipOperation
   {
      /* Custom code for this object type */

      #region Ambiguous properties
      private static readonly HashSet<string> audit_excludingPropertyNames = new HashSet<string>();
      
      private HashSet<string> AmbiguousProperties
      {
         get
         {
            // Fills the shared set on first use, so callers must read it through this property and
            // not through the field.
            checkStaticConstructor(this);
            return audit_excludingPropertyNames;
         }
      }
      
       /// <summary>
       /// Adds the names of three properties (TargetInjectionRate, SurfaceGasTemperature,
       /// MinValveInjectionDP), taken from property lambdas, and only when the set is still empty.
       /// A later call finds a non-empty set and adds nothing, so the names are added once however
       /// many instances call it.
       /// </summary>
       private static void checkStaticConstructor(GLDipOperation dataSource)
       {
         if (!audit_excludingPropertyNames.Any())
         {
            // The lambda is only read for the property name it refers to, so the instance passed
            // in only has to type-check.
            audit_excludingPropertyNames.Add(Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => dataSource.TargetInjectionRate));                           
            audit_excludingPropertyNames.Add(Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => dataSource.SurfaceGasTemperature));                           
            audit_excludingPropertyNames.Add(Velroren.Production.Engineering.Model.Infrastructure.Expressions.GetPropertyName(() => dataSource.MinValveInjectionDP));                           
         }
       }
      #endregion
            
      #region Public members

      public IGasliftValveProvider GasliftValveProvider { get; set; }

      public WellHead WellHead
      {
         // Returns null when the Context is not a WellHead; the members below that read
         // this.WellHead use the result without a null check.
         get { return Context as WellHead; }
      }

      /// <summary>
      /// With forceIt false, only NaN attributes are filled, and the four option settings are reset
      /// to fixed defaults. With forceIt true, GasSpecificGravity is also read again from the well
      /// head, and the four options keep their current values. A null wellHead returns before any
      /// transaction is opened, so nothing changes.
      /// </summary>
      public override void  SetOperationDefaultValues(
        WellHead wellHead,
        bool forceIt)
      {
          if (wellHead == null)
              return;

          // All writes below happen in one transaction; Commit is the last step, so an exception
          // part way through leaves the transaction to its Dispose without a Commit.
          using (var wrapper = NuDataManager.NewTransaction())
          {
              // This operation is locked before any setter runs, because every setter calls
              // WriteAccess on this object.
              wrapper.Lock(this);

              // Production outlet Default
              SetTaskOutletPressure(this, forceIt);

              // forceIt is passed on unchanged, so both helper calls see the same force setting as
              // the rest of this method.
              SetOrResetBranchEnd(forceIt);

              if (double.IsNaN(SurfaceGasTemperature))
              {
                  SurfaceGasTemperature = wellHead.SurfaceGasTemperature;
              }

              if (double.IsNaN(OperatingInjPressure))
              {
                  OperatingInjPressure = wellHead.SurfaceGasPressure;
              }
              // Unlike the neighbouring attributes, this one is overwritten when forceIt is true
              // even if it already holds a number.
              if (double.IsNaN(GasSpecificGravity) || forceIt)
              {
                  GasSpecificGravity = wellHead.GetGasSpecificGravity();
              }
              if (double.IsNaN(TargetInjectionRate))
              {
                  TargetInjectionRate = wellHead.TargetInjectionRate;
              }
              if (double.IsNaN(MinValveInjectionDP))
              {
                  MinValveInjectionDP = wellHead.MinValveInjectionDP;
              }
              if (MaxInjectonTVD.IsNaN())
              {
                  // Reads the packer depth from this operation's own WellHead property (its
                  // Context), not from the wellHead argument.
                  double lastPackerTvd = WellHead.GetLastPackerDepthTVD();
                  if (lastPackerTvd.IsNotNaN())
                  {
                      // Example: a last packer TVD of 1000 gives MaxInjectonTVD 999.67; if the
                      // packer TVD is NaN, MaxInjectonTVD stays NaN.
                      MaxInjectonTVD = lastPackerTvd - 0.33;
                  }
              }
              if (!forceIt)
              {
                  SolutionPointType = SolutionPointType.LiquidProdRate;
                  PressureGradientType = PressureGradientType.FrictionElevation;
                  DesignSpacingType = DesignSpacingType.OptimumDepth;
                  UseBracketingOption = false;
              }
              // Runs whatever forceIt is, so CurrentSpacing and None never last past this method.
              // Example: forceIt true with CurrentSpacing keeps the value through the block above,
              // then it becomes OptimumDepth here.
              if (DesignSpacingType == DesignSpacingType.CurrentSpacing || DesignSpacingType == DesignSpacingType.None)
              {
                  DesignSpacingType = DesignSpacingType.OptimumDepth;
              }

              wrapper.Commit();
          }
      } 


      /// <summary>
      /// Does nothing unless well is this operation's Context. The first loop adds a boundary
      /// condition for each inflow that has none, matched by DurableId. The second removes each
      /// boundary condition whose node matches no inflow, so afterwards each inflow has a boundary
      /// condition.
      /// </summary>
      public override void CreateWellBoundaryCondition(
         WellHead well,
         [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
      {
          if (well != null && well == Context)
          {
              foreach (FluidLink inflow in well.Inflows)
              {
                  // Matching is by DurableId, so an inflow counts as covered even if it is a
                  // different object instance with the same id.
                  bool bcFound = BoundaryConditions.Any(bc => bc.BoundaryNode.DurableId == inflow.DurableId);
                  if (!bcFound)
                      CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
              }                   
              foreach (BoundaryPair bc in BoundaryConditions)
              {
                  bool isTagBasedInflow = well.Inflows.Any(inflow => bc.BoundaryNode.DurableId == inflow.DurableId);
                  if (!isTagBasedInflow)
                  {
                      // Gets the transaction through CheckTransaction instead of opening a new
                      // one, so this delete runs inside the caller's transaction.
                      INuTransaction wrapper = HostingUtil.CheckTransaction();
                      wrapper.Lock(bc); // Threading change -> we need to manually lock non-top objects that you access internally
                      ODT.Common.FacadeAccessor.Delete(bc);
                  }
              }
          }
      }

      public override bool isPressureIteration()
      {
         // True only for calcInletPressure; every other CalculationVariableType gives false.
         return CalculationVariableType == CalcVariableType.calcInletPressure;
      }

      public override BoundaryPair CreateInflowBoundaryCondition(
        WellHead well,
        FluidLink inflow, 
        [NamedParameter] ICollection<BoundaryPair> boundaryPairs)
      {
          // Returns null for a well other than the Context, so callers must be ready for a null
          // result.
          if (well != Context)
              return null;

          BoundaryPair bp = base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);            
          // The base call creates the pair first, and only then is it initialised with this
          // operation's flow settings.
          InitializeFlowBoundaryCondition(this, well, inflow, bp);
          return bp;
      }


      /// <summary>
      /// The unit name picks an engine converter from the factory. A NaN input is not converted and
      /// gives the fixed value -1e+31 instead.
      /// </summary>
      private static double ConvertToSIUnit(string unit, double value)
      {
          if (double.IsNaN(value))
          {
              return -1e+31;
          }
          return ModelUnitConverterFactory.ToEngineConverter(unit)(value);
      }

      public double EffectiveSpecificGravity
      {
          get
          {
              // Only Black Oil needs Gas Gravity.
              WellHead wellHead = this.WellHead;
              // Both conditions are needed: the GasLiftValveLiquid input option and the black-oil
              // fluid mode. With either one missing, the result is NaN whatever GasSpecificGravity
              // holds.
              bool hasGLValve = wellHead.GasLiftInputOption == GasLiftInputOption.GasLiftValveLiquid && wellHead.Network.Model.FluidType == FluidMode.fluidBlackOil;

              if (!hasGLValve)
                  return double.NaN;
              else
                  return GasSpecificGravity;
          }
      }

      public double WellheadDepth
      {
          get { return this.WellHead.WellheadDepth; }
      }

      public ProdPressureCurveType ProdPressCurveType
      {
          // Always Model, whatever the operation's state.
          get { return ProdPressureCurveType.Model; }
      }

      public double KickoffPressure
      {
          // Always NaN.
          get { return double.NaN; }
      }

      /// <summary>
      /// The base message comes from GasliftOperationExtension. Only reservoirPressure is replaced,
      /// and only when the deepest layer pressure is a number; otherwise the extension's value is
      /// left in place.
      /// </summary>
      public DIPRequestMessage GenerateDIPRequestMessage()
      {
          DIPRequestMessage dipRequestMessage = GasliftOperationExtension.GenerateDIPRequestMessage(this);
          double deepestPressure = this.BoundaryConditions.GetDeepestLayerPressure();
          if (deepestPressure.IsNotNaN())
          {
              // The pressure is converted from the StandardUnits.Pressure unit to engine units. A
              // NaN value never gets here, so the -1e+31 path in ConvertToSIUnit is not used for
              // this field.
              dipRequestMessage.reservoirPressure = ConvertToSIUnit(StandardUnits.Pressure, deepestPressure);
          }
          return dipRequestMessage;
      }

      #endregion

      #region Internal members

      internal override string GetValidationPath()
         {
   // A null, empty or whitespace-only Name falls back to the resource string, so the path is never
   // blank just because the name is blank.
   if (!string.IsNullOrWhiteSpace(Name))
               return Name;
            else
               return CoreResourceStrings.Validation_GLDipOperation;
         }

      #endregion
 
      #region Constructors

       internal GLDipOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
      {
      }


       /// <summary>
       /// Passes a null facade accessor to the base constructor, so only the implementation object
       /// is supplied.
       /// </summary>
       internal GLDipOperation(IDomainObjectImpl domainObjectImpl)
         : base(null, domainObjectImpl)
      {         
      }
      #endregion

      /* Generated with ODT */
      #region Private fields

      private IImplGLDipOperation Implementation
      {
         // Casts the base implementation; an implementation that does not support
         // IImplGLDipOperation throws InvalidCastException on any attribute access.
         get { return (IImplGLDipOperation)base.Implementation; }
      }

      #endregion


      #region Public static properties

      public static System.Type InterfaceType
      {
         // Gives the implementation interface type, the same type that the Implementation cast
         // above uses.
         get { return typeof(IImplGLDipOperation); }
      }

      #endregion

      #region IGLDipOperation Implementation

      /* Attribute DesignSpacingType */
      [Description("Design spacing type")]
      public DesignSpacingType DesignSpacingType
      {
         get { return Implementation.DesignSpacingType; }
         set
         {
            // Each setter in this region calls WriteAccess on this object before it changes the
            // implementation value. The Validator attributes declare lower bounds, but the setters
            // themselves do not check them.
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.DesignSpacingType = value;
         }
      }
      
      /* Attribute GasSpecificGravity */
      [UnitMeasurement("Gas_Gravity")]
      [Description("Gas Specific Gravity")]
      public double GasSpecificGravity
      {
         get { return Implementation.GasSpecificGravity; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.GasSpecificGravity = value;
         }
      }
      
      /* Attribute LiquidProdRate */
      [UnitMeasurement("Liquid_Flowrate")]
      [Description("Target production rate")]
      [Validator(GreaterThanOrEqualTo = 0)]
      public double LiquidProdRate
      {
         get { return Implementation.LiquidProdRate; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.LiquidProdRate = value;
         }
      }
      
      /* Attribute MaxInjectonTVD */
      [UnitMeasurement("True_Vertical_Depth")]
      [Description("Maximum injection TVD")]
      [Validator(GreaterThanOrEqualTo = 0)]
      public double MaxInjectonTVD
      {
         get { return Implementation.MaxInjectonTVD; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.MaxInjectonTVD = value;
         }
      }
      
      /* Attribute MinValveInjectionDP */
      [UnitMeasurement("Differential_Pressure")]
      [Description("Minimum valve injection DP")]
      [Validator(GreaterThanOrEqualTo = 0)]
      [DefaultValue(1.034211723824e+06)]
      public double MinValveInjectionDP
      {
         get { return Implementation.MinValveInjectionDP; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.MinValveInjectionDP = value;
         }
      }
      
      /* Attribute NitrogenCorrectionType */
      [Description("Operating valve type")]
      public NitrogenTemperatureCorrectionType NitrogenCorrectionType
      {
         get { return Implementation.NitrogenCorrectionType; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.NitrogenCorrectionType = value;
         }
      }
      
      /* Association NullObject */

      public virtual GLDipOperation NullObject
      {
         // Asks the host's facade admin for a facade of null; what it returns depends on ToFacade.
         get { return FacadeAccessor.Host.Admin.ToFacade<GLDipOperation>(null); }
      }
      
      /* Attribute OperatingInjPressure */
      [UnitMeasurement("Pressure")]
      [Description("Operating injection pressure")]
      [Validator(GreaterThanOrEqualTo = 0)]
      public double OperatingInjPressure
      {
         get { return Implementation.OperatingInjPressure; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.OperatingInjPressure = value;
         }
      }
      
      /* Attribute OutletPressure */
      [UnitMeasurement("Pressure")]
      [Description("Production outlet pressure")]
      [Validator(GreaterThanOrEqualTo = 0)]
      public double OutletPressure
      {
         get { return Implementation.OutletPressure; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.OutletPressure = value;
         }
      }
      
      /* Attribute PressureGradientType */
      [Description("Injection gradient")]
      public PressureGradientType PressureGradientType
      {
         get { return Implementation.PressureGradientType; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.PressureGradientType = value;
         }
      }
      
      /* Attribute SolutionPointType */
      [Description("Calculated variable")]
      public SolutionPointType SolutionPointType
      {
         get { return Implementation.SolutionPointType; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.SolutionPointType = value;
         }
      }
      
      /* Attribute SurfaceGasTemperature */
      [UnitMeasurement("Temperature")]
      [Description("Surface gas injection temperature")]
      [Validator(GreaterThanOrEqualTo = 0)]
      public double SurfaceGasTemperature
      {
         get { return Implementation.SurfaceGasTemperature; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.SurfaceGasTemperature = value;
         }
      }
      
      /* Attribute TargetInjectionRate */
      [UnitMeasurement("Gas_Flowrate")]
      [Description("Target injection rate")]
      [Validator(GreaterThanOrEqualTo = 0)]
      public double TargetInjectionRate
      {
         get { return Implementation.TargetInjectionRate; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.TargetInjectionRate = value;
         }
      }
      
      /* Attribute UseBracketingOption */
      [Description("Enable bracketing")]
      public bool UseBracketingOption
      {
         get { return Implementation.UseBracketingOption; }
         set
         {
            Toolkit.DataObjectManagement.Util.WriteAccess(this);
            Implementation.UseBracketingOption = value;
         }
      }

      #endregion

      #region Public Members

      /* Generate operator not equal */
      public static bool operator !=(GLDipOperation gLDipOperation1, GLDipOperation gLDipOperation2)
      {
         // Defined as the negation of ==, so the two operators always give opposite results.
         return !(gLDipOperation1 == gLDipOperation2);
      }

      /* Generate operator equal */
      public static bool operator ==(GLDipOperation gLDipOperation1, GLDipOperation gLDipOperation2)
      {
         // Both operands, and either of them being null, are handled by the shared helper, not
         // here.
         return OdtDomainObjectBase.OperatorEqualEqualHelper(gLDipOperation1, gLDipOperation2);
      }

      #endregion

      #region Serialization            


      #region Custom Serialization + Uncache

      protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
      {
         // Uses Add, which for a standard Dictionary throws ArgumentException on a duplicate key,
         // so these names must not already be in dict when this runs.
         dict.Add("OutletPressure", delegate(object me) { return ((GLDipOperation)me).OutletPressure; });
         dict.Add("SolutionPointType", delegate(object me) { return ((GLDipOperation)me).SolutionPointType; });
         dict.Add("OperatingInjPressure", delegate(object me) { return ((GLDipOperation)me).OperatingInjPressure; });
         dict.Add("SurfaceGasTemperature", delegate(object me) { return ((GLDipOperation)me).SurfaceGasTemperature; });
         dict.Add("TargetInjectionRate", delegate(object me) { return ((GLDipOperation)me).TargetInjectionRate; });
         dict.Add("GasSpecificGravity", delegate(object me) { return ((GLDipOperation)me).GasSpecificGravity; });
         dict.Add("PressureGradientType", delegate(object me) { return ((GLDipOperation)me).PressureGradientType; });
         dict.Add("MaxInjectonTVD", delegate(object me) { return ((GLDipOperation)me).MaxInjectonTVD; });
         dict.Add("UseBracketingOption", delegate(object me) { return ((GLDipOperation)me).UseBracketingOption; });
         dict.Add("MinValveInjectionDP", delegate(object me) { return ((GLDipOperation)me).MinValveInjectionDP; });
         dict.Add("LiquidProdRate", delegate(object me) { return ((GLDipOperation)me).LiquidProdRate; });
         dict.Add("DesignSpacingType", delegate(object me) { return ((GLDipOperation)me).DesignSpacingType; });
         dict.Add("NitrogenCorrectionType", delegate(object me) { return ((GLDipOperation)me).NitrogenCorrectionType; });
         // DurableId may already have been registered, so it is only added when missing, which
         // avoids a duplicate key.
         if (!dict.ContainsKey("DurableId"))
         {
             dict.Add("DurableId", delegate(object me) { return ((GLDipOperation)me).DurableId; });
         }
         // The base registers its own getters after these.
         base.GetAttributeValue(dict);
      }

      /* Custom deserialization */
      protected override void OnUncache()
      {
         base.OnUncache();
      }

      /// <summary>
      /// Uses the indexer, so an existing entry for a name is replaced instead of throwing. Each
      /// delegate unboxes with an exact cast, so, for example, a boxed int passed for a double
      /// attribute throws InvalidCastException. DurableId has no setter registered here.
      /// </summary>
      protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
      {
         dict["OutletPressure"] = delegate(object me, object value) { ((GLDipOperation)me).OutletPressure = (double)value; };
         dict["SolutionPointType"] = delegate(object me, object value) { ((GLDipOperation)me).SolutionPointType = (SolutionPointType)value; };
         dict["OperatingInjPressure"] = delegate(object me, object value) { ((GLDipOperation)me).OperatingInjPressure = (double)value; };
         dict["SurfaceGasTemperature"] = delegate(object me, object value) { ((GLDipOperation)me).SurfaceGasTemperature = (double)value; };
         dict["TargetInjectionRate"] = delegate(object me, object value) { ((GLDipOperation)me).TargetInjectionRate = (double)value; };
         dict["GasSpecificGravity"] = delegate(object me, object value) { ((GLDipOperation)me).GasSpecificGravity = (double)value; };
         dict["PressureGradientType"] = delegate(object me, object value) { ((GLDipOperation)me).PressureGradientType = (PressureGradientType)value; };
         dict["MaxInjectonTVD"] = delegate(object me, object value) { ((GLDipOperation)me).MaxInjectonTVD = (double)value; };
         dict["UseBracketingOption"] = delegate(object me, object value) { ((GLDipOperation)me).UseBracketingOption = (bool)value; };
         dict["MinValveInjectionDP"] = delegate(object me, object value) { ((GLDipOperation)me).MinValveInjectionDP = (double)value; };
         dict["LiquidProdRate"] = delegate(object me, object value) { ((GLDipOperation)me).LiquidProdRate = (double)value; };
         dict["DesignSpacingType"] = delegate(object me, object value) { ((GLDipOperation)me).DesignSpacingType = (DesignSpacingType)value; };
         dict["NitrogenCorrectionType"] = delegate(object me, object value) { ((GLDipOperation)me).NitrogenCorrectionType = (NitrogenTemperatureCorrectionType)value; };
         // The base setters are registered after these and can replace any of them that use the
         // same name.
         base.SetAttributeValue(dict);
      }


      #endregion      

      #endregion
     
      #region Object identity: Equals and GetHashCode

      /* Generated with ODT */
      public override bool Equals(object o)
      {
         GLDipOperation gLDipOperation = o as GLDipOperation;
         // Any non-null object that is not a GLDipOperation is unequal. A null argument is passed
         // on to ==, which compares this with null through the helper.
         if (o != null && gLDipOperation == null)
         {
             return false;
         }

         return (this == gLDipOperation);
      }

      /* Generated with ODT */
      public override int GetHashCode()
      {
         // The hash comes only from DurableId, so two facades with the same DurableId hash alike.
         return this.DurableId.GetHashCode();
      }

      #endregion


      /// <summary>
      /// Holds creation arguments for this type; only a name is carried.
      /// </summary>
      [ExcludeFromCodeCoverage]
      public class GLDipOperationCreateArgs : ICreateArgs
      {            
         #region Private fields

         private string m_Name;

         #endregion

         #region Public properties

         public string name
         {
            get { return m_Name; }
            set { m_Name = value; }
         }

         #endregion
      }


   }
}
