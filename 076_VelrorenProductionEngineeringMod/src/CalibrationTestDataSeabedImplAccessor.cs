/*
 * Maps the CalibrationTestData entity onto the Seabed data store. An accessor creates, looks up
 * and deletes implementation objects, and the nested QueryProcessor turns typed query criteria
 * into store predicates. Property names reach store attributes through
 * GetPartAndAttributeForProperty. The QueryProcessor walks a QueryCriteria object one property at
 * a time, adding conditions, ordering entries and bound parameter values to lists owned by the
 * caller. Each predicate's parameter operand takes the current length of the binding list as its
 * index, and its value is added right after, so conditions and bindings must be produced in the
 * same order. Deletion goes through a removal event that asks the facade accessor first and can
 * cancel the removal.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System.Diagnostics.CodeAnalysis;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Runtime.CompilerServices;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

   /// <summary>
   /// Accessor for IImplCalibrationTestData objects kept in Seabed. It also implements
   /// IAbstractEntityImplAccessor&lt;IImplModelItem&gt; by forwarding each interface member to its
   /// own typed member, so generic model-item code can reach these objects through the shared
   /// interface.
   /// </summary>
   [Description("<b>CalibrationTestDataSeabedImplAccessor</b> is the implementation accessor for IImplCalibrationTestData mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
   public class CalibrationTestDataSeabedImplAccessor : ImplAccessor<IImplCalibrationTestData>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Constructor

      /// <summary>
      /// Private, so instances come only from Create. The dependencies are handed to the base
      /// accessor, and then the removal handler is attached, so every removal raised through this
      /// accessor passes the facade veto check in ImplAccessor_ImplRemoving.
      /// </summary>
      private CalibrationTestDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
        IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
      {
         // The handler is attached once per instance, at construction, before any caller can use
         // the accessor.
         ImplRemoving += ImplAccessor_ImplRemoving;
      }

      #endregion Constructor


	  /// <summary>
	  /// Static and read-only, so every accessor instance reports the same data model type object,
	  /// built from the entity name.
	  /// </summary>
	  private static readonly StringDataModelType ms_DataModelType = new StringDataModelType("CalibrationTestData");

	  #region AbstractImplAccessor Implementation
      /// <summary>
      /// Returns the shared static instance rather than building a new type object on each read.
      /// </summary>
      protected override StringDataModelType DataModelType 
	  { 
		  get 
		  { 
			  return ms_DataModelType; 
		  } 
	  }



      /// <summary>
      /// Exposes the protected OnImplRemoving hook to other code in the same assembly and returns
      /// its result unchanged.
      /// </summary>
      internal bool OnImplRemovingInternal(IImplCalibrationTestData impl)
      { 
          return OnImplRemoving(impl);
      }

      #endregion AbstractImplAccessor Implementation


      #region Internal Instantiation
      
      /// <summary>
      /// Factory that assembly code uses instead of the private constructor. It adds nothing beyond
      /// the constructor call, so each instance it returns already has the removal handler
      /// attached.
      /// </summary>
      [SuppressMessage("ReSharper", "RedundantNameQualifier")]
      [SuppressMessage("ReSharper", "InconsistentNaming")]
	  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = @"Inheritance Hierarchy")]
	  [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.ReadabilityRules", "SA1118:ParameterMustNotSpanMultipleLines", Justification = "Reviewed. Not Applicable to Generated Code")]
      internal static CalibrationTestDataSeabedImplAccessor Create(OdtDataSource dataSource,
								    IDomainObjectHost host,
									IDomainObjectAssociationService<AbstractDOGObject> associationService)

      {
         return new CalibrationTestDataSeabedImplAccessor(dataSource, host, associationService);
	    }
       #endregion Instantiation
       

      /// <summary>
      /// Maps a facade property name to the store attribute that holds it. Each name listed here
      /// has no part (partName is null) and exactly one attribute with the same spelling. For
      /// example, "GOR" sets partName to null and attributeNames to {"GOR"}, and the method returns
      /// true. The comparison is exact and case-sensitive, so "gor" or any unlisted name falls
      /// through to the base implementation, which decides the return value and both out values.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         if ( propertyName == "Pressure" )
         {
            partName = null;
            attributeNames = new string[] {"Pressure"};
            return true;
         }
         if ( propertyName == "GOR" )
         {
            partName = null;
            attributeNames = new string[] {"GOR"};
            return true;
         }
         if ( propertyName == "OilDensity" )
         {
            partName = null;
            attributeNames = new string[] {"OilDensity"};
            return true;
         }
         // The property here is spelled "BOFVF", while the query criteria expose the same column
         // as OFVF; both resolve to the attribute "BOFVF".
         if ( propertyName == "BOFVF" )
         {
            partName = null;
            attributeNames = new string[] {"BOFVF"};
            return true;
         }
         if ( propertyName == "OilViscosity" )
         {
            partName = null;
            attributeNames = new string[] {"OilViscosity"};
            return true;
         }
         if ( propertyName == "GasZFactor" )
         {
            partName = null;
            attributeNames = new string[] {"GasZFactor"};
            return true;
         }
         if ( propertyName == "GasViscosity" )
         {
            partName = null;
            attributeNames = new string[] {"GasViscosity"};
            return true;
         }
         if ( propertyName == "Weight" )
         {
            partName = null;
            attributeNames = new string[] {"Weight"};
            return true;
         }if ("Part_SinglePointCalibrationData_Key_PSL" == propertyName)
        {
         partName = null;
         attributeNames = new string[]{"Part_SinglePointCalibrationData_Key_PSL"};
         return true;
        }
        // The four correlation lists and the viscosity model type map straight to attributes with
        // the same names, like the numeric properties above.
        if ( propertyName == "ExcludedOilCorrelations" )
        {
         partName = null;
         attributeNames = new string[]{"ExcludedOilCorrelations"};
         return true;
        }
        if ( propertyName == "ExcludedGasCorrelations" )
        {
         partName = null;
         attributeNames = new string[]{"ExcludedGasCorrelations"};
         return true;
        }
        if ( propertyName == "IncludedOilCorrelations" )
        {
        partName = null;
        attributeNames = new string[]{"IncludedOilCorrelations"};
        return true;
        }
        if ( propertyName == "IncludedGasCorrelations" )
        {
        partName = null;
        attributeNames = new string[]{"IncludedGasCorrelations"};
        return true;
        }
        if ( propertyName == "ViscosityModelType" )
        {
        partName = null;
        attributeNames = new string[]{"ViscosityModelType"};
        return true;
        }

         // Every name not matched above, including inherited properties, is resolved by the base
         // accessor.
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
       }

      /// <summary>
      /// Supplies the extra query pieces for a named part of the entity. A null or empty part name
      /// is treated as the root name "CalibrationTestData". The switch has only a default case, so
      /// every part name returns an empty array, and this method adds nothing itself to the
      /// bindings, conditions, joins or attribute lists.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
         ImplAccessor<IImplCalibrationTestData>.GetSimpleTableReference getSimpleTableReference,
         IDictionary<string, ISimpleTableReference> tableReferences,
         IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
         IList<IJoinedTableReference> joins, IList<string> otherAttributes)
      {
         IEntityDefinition entity = metaModel.GetEntity("CalibrationTestData");
         ISimpleTableReference tableReference = getSimpleTableReference("t1", entity);
         var rootPartName = string.IsNullOrEmpty(partName) ? "CalibrationTestData" : partName;
         switch (rootPartName)
         {
            default:
                return new string[0];
         }
      }

      /// <summary>
      /// Explicit interface member that forwards to the class's own HasImpl, so callers that hold
      /// only the interface get the same answer.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
      {
         return this.HasImpl(id);
      }

       /// <summary>
       /// Runs before an impl leaves this accessor. The impl is turned into its facade, and its
       /// facade accessor is fetched and cast to the typed Accessor. The cast needs the host to
       /// return either that accessor type or null, because any other type throws
       /// InvalidCastException before the checks below.
       /// </summary>
       private void ImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplCalibrationTestData> e)
       {
           CalibrationTestData facade = Host.Admin.ToFacade<CalibrationTestData>(e.Impl);
           Accessor<CalibrationTestData, IImplCalibrationTestData> facadeAccessor = (Accessor<CalibrationTestData, IImplCalibrationTestData>)Host.Admin.GetFacadeAccessor(e.Impl);
           // When no facade comes back, the removal goes ahead. When a facade exists, its accessor
           // gets a veto through OnFacadeDeleting, and a false answer marks the event cancelled.
           if (null != facade && !facadeAccessor.OnFacadeDeleting(facade))
               e.SetCancelled();
       }

       /// <summary>
       /// Builds a new impl from initial value pairs. Unlike the root-part overload below, this
       /// method neither registers the impl in ImplCache nor creates its facade.
       /// </summary>
       protected override IImplCalibrationTestData MakeNewImpl(object[] initValuePairs)
       {
           return new CalibrationTestDataSeabedImpl(this.Cache, this, DataSource, initValuePairs);
       }

	   /// <summary>
       /// This method creates a new implementation object around the given root part,
       /// registers it in the impl cache and instantiates its facade.
       /// </summary>
       /// <param name="rootPart">The DataObject root part of the new implementation.</param>
       /// <returns>newly created impl.</returns>
       protected override IImplCalibrationTestData MakeNewImpl(IDictionaryObjectEx rootPart) 
       {
         // The root part is cast to DataObject, so any other IDictionaryObjectEx implementation
         // throws InvalidCastException here.
         IImplCalibrationTestData impl = new CalibrationTestDataSeabedImpl(this.Cache, this, DataSource, (DataObject)rootPart);
         // Registration comes before facade creation, so the impl is already in the cache when
         // ToFacade runs.
         ImplCache.Register(impl);

         // Must instantiate the facade so that the host has the opportunity
         // to manage cross-join additions to the impl.
         Host.Admin.ToFacade<CalibrationTestData>(impl);

         return impl;
       }

		  /// <summary>
		  /// Interface forward of GetImpl. The typed result is returned as IImplModelItem, which
		  /// compiles only because IImplCalibrationTestData converts implicitly to that interface.
		  /// </summary>
		  IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		  {
			  return this.GetImpl(id);
		  }
		  /// <summary>
		  /// Forwards to the root-part overload, so callers using the interface also get cache
		  /// registration and facade creation.
		  /// </summary>
		  IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		  {
			  return MakeNewImpl(rootPart);
		  }

       /// <summary>
       /// Each call returns a new QueryProcessor bound to the given model; the accessor keeps no
       /// processor of its own.
       /// </summary>
       protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
       {
           return new QueryProcessor(metaModel);
       }

       /// <summary>
       /// Three steps joined by short-circuit &amp;&amp;. An impl that is not good returns false at
       /// once; otherwise the Seabed impl's own Delete runs, and base.DeleteImpl runs only if that
       /// Delete returned true. The cast needs the impl to be a CalibrationTestDataSeabedImpl; any
       /// other IImplCalibrationTestData throws InvalidCastException.
       /// </summary>
       public override bool DeleteImpl(IImplCalibrationTestData impl)
       {
           return impl.IsGood && ((CalibrationTestDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
       }


	  /// <summary>
	  /// Query processor for this entity, derived from the model item processor. Each Get* method
	  /// turns one criterion into a predicate on the "CalibrationTestData" table reference, and
	  /// MakeQueryFromCriteria calls them in a fixed order before handing off to the base
	  /// processor.
	  /// </summary>
	  [ExcludeFromCodeCoverage]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
      {
         // construction
         public QueryProcessor(IModel metaModel)
            : base(metaModel)
         {
         }

         /// <summary>
         /// Name of the root entity whose table this processor queries.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get {  return "CalibrationTestData";  }
         }

         /// <summary>
         /// Returns the static array with its single entry, so the processor reports only the
         /// CalibrationTestData type as a concrete subtype.
         /// </summary>
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }


        /// <summary>
        /// Builds the GasViscosity predicate. IS_NULL and IS_NOT_NULL need no value, so they become
        /// a unary predicate and add no binding. Any other operator except BETWEEN and NOT_BETWEEN
        /// becomes a binary predicate whose right side is a DOUBLE parameter, and exactly one value
        /// is added to the binding list.
        /// </summary>
        protected IConditional GetGasViscosity(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate1 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.GasViscosity.Operator == PredicateOperator.IS_NULL || criteria.GasViscosity.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate1 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GasViscosity"), tableReference), criteria.GasViscosity.Operator);
            }
            else if (!(criteria.GasViscosity.Operator == PredicateOperator.BETWEEN || criteria.GasViscosity.Operator == PredicateOperator.NOT_BETWEEN))
            {
                // The parameter index is the binding count before the value is added, so it points
                // to the slot the next Add fills. For example, with two bindings already present,
                // the operand gets index 2 and the value lands at index 2.
                predicate1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GasViscosity"), tableReference),
                         criteria.GasViscosity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasViscosityValue"));
                // A set of values, as used with IN, is bound as one double array; the cast throws
                // InvalidCastException if SetConstraintValues is not a double array. Without a
                // set, the single constraint value is bound instead.
                if (criteria.GasViscosity.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.GasViscosity.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasViscosity.SingletonConstraintValue)));
                    return predicate1;
            }
            return predicate1;
        }

 

        /// <summary>
        /// Same scheme as GetGasViscosity, applied to the GasZFactor attribute with the parameter
        /// name "GasZFactorValue".
        /// </summary>
        protected IConditional GetGasZFactor(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate3 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.GasZFactor.Operator == PredicateOperator.IS_NULL || criteria.GasZFactor.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate3 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GasZFactor"), tableReference), criteria.GasZFactor.Operator);
            }
            else if (!(criteria.GasZFactor.Operator == PredicateOperator.BETWEEN || criteria.GasZFactor.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate3 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GasZFactor"), tableReference),
                         criteria.GasZFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasZFactorValue"));
                if (criteria.GasZFactor.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.GasZFactor.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasZFactor.SingletonConstraintValue)));
                    return predicate3;
            }
            return predicate3;
        }

 

        /// <summary>
        /// Same scheme as GetGasViscosity, applied to the GOR attribute with the parameter name
        /// "GORValue".
        /// </summary>
        protected IConditional GetGOR(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate5 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.GOR.Operator == PredicateOperator.IS_NULL || criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate5 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GOR"), tableReference), criteria.GOR.Operator);
            }
            else if (!(criteria.GOR.Operator == PredicateOperator.BETWEEN || criteria.GOR.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate5 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GOR"), tableReference),
                         criteria.GOR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GORValue"));
                if (criteria.GOR.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.GOR.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));
                    return predicate5;
            }
            return predicate5;
        }

 

        /// <summary>
        /// The criterion is called OFVF, but the predicate targets the "BOFVF" column; only the
        /// parameter name keeps "OFVFValue".
        /// </summary>
        protected IConditional GetOFVF(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate7 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.OFVF.Operator == PredicateOperator.IS_NULL || criteria.OFVF.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate7 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("BOFVF"), tableReference), criteria.OFVF.Operator);
            }
            else if (!(criteria.OFVF.Operator == PredicateOperator.BETWEEN || criteria.OFVF.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate7 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("BOFVF"), tableReference),
                         criteria.OFVF.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OFVFValue"));
                if (criteria.OFVF.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.OFVF.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OFVF.SingletonConstraintValue)));
                    return predicate7;
            }
            return predicate7;
        }

 

        /// <summary>
        /// Same scheme as GetGasViscosity, applied to the OilDensity attribute.
        /// </summary>
        protected IConditional GetOilDensity(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate9 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.OilDensity.Operator == PredicateOperator.IS_NULL || criteria.OilDensity.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate9 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OilDensity"), tableReference), criteria.OilDensity.Operator);
            }
            else if (!(criteria.OilDensity.Operator == PredicateOperator.BETWEEN || criteria.OilDensity.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate9 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OilDensity"), tableReference),
                         criteria.OilDensity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OilDensityValue"));
                if (criteria.OilDensity.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.OilDensity.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OilDensity.SingletonConstraintValue)));
                    return predicate9;
            }
            return predicate9;
        }

 

        /// <summary>
        /// Same scheme as GetGasViscosity, applied to the OilViscosity attribute.
        /// </summary>
        protected IConditional GetOilViscosity(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate11 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.OilViscosity.Operator == PredicateOperator.IS_NULL || criteria.OilViscosity.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate11 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OilViscosity"), tableReference), criteria.OilViscosity.Operator);
            }
            else if (!(criteria.OilViscosity.Operator == PredicateOperator.BETWEEN || criteria.OilViscosity.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate11 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OilViscosity"), tableReference),
                         criteria.OilViscosity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OilViscosityValue"));
                if (criteria.OilViscosity.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.OilViscosity.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OilViscosity.SingletonConstraintValue)));
                    return predicate11;
            }
            return predicate11;
        }

 

        /// <summary>
        /// Same scheme as GetGasViscosity for Pressure, except that the parameter is named
        /// "PressureValue@Value" rather than following the plain pattern; Weight uses the same
        /// suffix.
        /// </summary>
        protected IConditional GetPressure(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate13 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate13 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Pressure"), tableReference), criteria.Pressure.Operator);
            }
            else if (!(criteria.Pressure.Operator == PredicateOperator.BETWEEN || criteria.Pressure.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate13 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Pressure"), tableReference),
                         criteria.Pressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PressureValue@Value"));
                if (criteria.Pressure.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.Pressure.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                    return predicate13;
            }
            return predicate13;
        }
        /// <summary>
        /// Builds the SinglePointCalibration predicate by comparing the
        /// "Attribute_Ref_SinglePointCalibrat" column with the integer
        /// "Part_SinglePointCalibrationData_Key_PSL" read from each referenced item's root part.
        /// The null tests add no binding. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN bind INTEGER
        /// values. Any other operator returns null, which makes MakeQueryFromCriteria return false.
        /// </summary>
        protected IConditional GetSinglePointCalibration(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IEntityDefinition calibrationAttributesEntity = this.Model.GetEntity("CalibrationTestData");
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", calibrationAttributesEntity);
            IModel metaModel = Model;

            if (criteria.SinglePointCalibration.Operator == PredicateOperator.IS_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(calibrationAttributesEntity.GetAttribute("Attribute_Ref_SinglePointCalibrat"), tableReference), PredicateOperator.IS_NULL);
            }
            else if (criteria.SinglePointCalibration.Operator == PredicateOperator.IS_NOT_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(calibrationAttributesEntity.GetAttribute("Attribute_Ref_SinglePointCalibrat"), tableReference), PredicateOperator.IS_NOT_NULL);
            }
            else if (criteria.SinglePointCalibration.Operator == PredicateOperator.EQUAL_TO)
            {
                IConditional equalToPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(calibrationAttributesEntity.GetAttribute("Attribute_Ref_SinglePointCalibrat"), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SinglePointCalibrationValue", 0));
                    // The single constraint value is converted to its
                    // SinglePointCalibrationSeabedImpl, and the key is read from its root part
                    // with EntityCreateOption.DontCreate, so this lookup asks for the existing
                    // part rather than creating one.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePointCalibrationSeabedImpl>(criteria.SinglePointCalibration.SingletonConstraintValue).GetRootPart(EntityCreateOption.DontCreate).GetInt("Part_SinglePointCalibrationData_Key_PSL"))));
                return equalToPredicate;
            }
            else if (criteria.SinglePointCalibration.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                IConditional notEqualPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(calibrationAttributesEntity.GetAttribute("Attribute_Ref_SinglePointCalibrat"), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SinglePointCalibrationValue", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePointCalibrationSeabedImpl>(criteria.SinglePointCalibration.SingletonConstraintValue).GetRootPart(EntityCreateOption.DontCreate).GetInt("Part_SinglePointCalibrationData_Key_PSL"))));
                return notEqualPredicate;
            }
            else if (criteria.SinglePointCalibration.Operator == PredicateOperator.IN)
            {
                // For IN, a set of values is turned into an int array of the same length, one key
                // per member, and bound as one value. For example, three calibrations give three
                // keys in one binding. Without a set, only the singleton's key is bound.
                IConditional inPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(calibrationAttributesEntity.GetAttribute("Attribute_Ref_SinglePointCalibrat"), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SinglePointCalibrationValue", 0));
                if (criteria.SinglePointCalibration.SetConstraintValues != null)
                {
                    // The array is sized from the set's Count, and the loop fills each slot in set
                    // order.
                    int[] values = new int[criteria.SinglePointCalibration.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.SinglePointCalibration.SetConstraintValues.Count; i++)
                    {
                        values[i] = ToImpl<SinglePointCalibrationSeabedImpl>(criteria.SinglePointCalibration.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DontCreate).GetInt("Part_SinglePointCalibrationData_Key_PSL");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePointCalibrationSeabedImpl>(criteria.SinglePointCalibration.SingletonConstraintValue).GetRootPart(EntityCreateOption.DontCreate).GetInt("Part_SinglePointCalibrationData_Key_PSL"))));
                }
                return inPredicate;
            }
            else if (criteria.SinglePointCalibration.Operator == PredicateOperator.NOT_IN)
            {
                // NOT_IN mirrors the IN branch, differing only in the operator.
                IConditional notInPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(calibrationAttributesEntity.GetAttribute("Attribute_Ref_SinglePointCalibrat"), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SinglePointCalibrationValue", 0));
                if (criteria.SinglePointCalibration.SetConstraintValues != null)
                {
                    int[] values = new int[criteria.SinglePointCalibration.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.SinglePointCalibration.SetConstraintValues.Count; i++)
                    {
                        values[i] = ToImpl<SinglePointCalibrationSeabedImpl>(criteria.SinglePointCalibration.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DontCreate).GetInt("Part_SinglePointCalibrationData_Key_PSL");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePointCalibrationSeabedImpl>(criteria.SinglePointCalibration.SingletonConstraintValue).GetRootPart(EntityCreateOption.DontCreate).GetInt("Part_SinglePointCalibrationData_Key_PSL"))));
                }
                return notInPredicate;
            }             return null;
        }

        /// <summary>
        /// Same scheme as GetGasViscosity, applied to the Weight attribute with the parameter name
        /// "WeightValue@Value".
        /// </summary>
        protected IConditional GetWeight(CalibrationTestDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional predicate19 = null;
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
            if (criteria.Weight.Operator == PredicateOperator.IS_NULL || criteria.Weight.Operator == PredicateOperator.IS_NOT_NULL)
            {
                predicate19 = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Weight"), tableReference), criteria.Weight.Operator);
            }
            else if (!(criteria.Weight.Operator == PredicateOperator.BETWEEN || criteria.Weight.Operator == PredicateOperator.NOT_BETWEEN))
            {
                predicate19 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Weight"), tableReference),
                         criteria.Weight.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WeightValue@Value"));
                if (criteria.Weight.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.Weight.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Weight.SingletonConstraintValue)));
                    return predicate19;
            }
            return predicate19;
        }



         /// <summary>
         /// Returns a single primary-key operand: the "Part_SinglePointCalibrationData_Key_PSL"
         /// attribute on the "CalibrationTestData" table reference, which is the same attribute the
         /// property map exposes.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
		  IEntityDefinition entity = this.Model.GetEntity("CalibrationTestData");
		  return new IOperand[]{
		   StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Part_SinglePointCalibrationData_Key_PSL"), GetSimpleTableReference("CalibrationTestData", entity))};
         }
         /// <summary>
         /// Translates a QueryCriteria into conditions, ordering entries and bindings. The argument
         /// is cast to CalibrationTestDataAccessor.QueryCriteria, so any other criteria type throws
         /// InvalidCastException. A criterion left null is skipped entirely. For a criterion that
         /// is present, a condition is added only when its Operator is set, but its ordering is
         /// registered either way. Properties are handled in a fixed order: for example, Pressure
         /// 10 and GOR 200, both EQUAL_TO, going into an empty binding list, bind 10 at index 0 and
         /// 200 at index 1.
         /// </summary>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
         {
            IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
            CalibrationTestDataAccessor.QueryCriteria criteria = (CalibrationTestDataAccessor.QueryCriteria)xcriteria;

            bool good = true;
            if (null != criteria.Pressure)
            {
                if (null != criteria.Pressure.Operator)
                    base.AddIfNonNull(conditions, this.GetPressure(criteria, parameterBindings));
                // The ordering operand uses the same "CalibrationTestData" alias as the predicate
                // builders, so sorting and filtering refer to one table.
                ISimpleTableReference tableReference1 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("Pressure"), tableReference1), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
            }
            if (null != criteria.GOR)
            {
                if (null != criteria.GOR.Operator)
                    base.AddIfNonNull(conditions, this.GetGOR(criteria, parameterBindings));
                ISimpleTableReference tableReference2 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference2.QueryEntity.GetAttribute("GOR"), tableReference2), criteria.GOR.Ordering, criteria.GOR.OrderRank);
            }
            if (null != criteria.OilDensity)
            {
                if (null != criteria.OilDensity.Operator)
                    base.AddIfNonNull(conditions, this.GetOilDensity(criteria, parameterBindings));
                ISimpleTableReference tableReference3 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference3.QueryEntity.GetAttribute("OilDensity"), tableReference3), criteria.OilDensity.Ordering, criteria.OilDensity.OrderRank);
            }
            if (null != criteria.OFVF)
            {
                if (null != criteria.OFVF.Operator)
                    base.AddIfNonNull(conditions, this.GetOFVF(criteria, parameterBindings));
                ISimpleTableReference tableReference4 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                // Like the predicate, the OFVF ordering sorts on the "BOFVF" column.
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference4.QueryEntity.GetAttribute("BOFVF"), tableReference4), criteria.OFVF.Ordering, criteria.OFVF.OrderRank);
            }
            if (null != criteria.OilViscosity)
            {
                if (null != criteria.OilViscosity.Operator)
                    base.AddIfNonNull(conditions, this.GetOilViscosity(criteria, parameterBindings));
                ISimpleTableReference tableReference5 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference5.QueryEntity.GetAttribute("OilViscosity"), tableReference5), criteria.OilViscosity.Ordering, criteria.OilViscosity.OrderRank);
            }
            if (null != criteria.GasZFactor)
            {
                if (null != criteria.GasZFactor.Operator)
                    base.AddIfNonNull(conditions, this.GetGasZFactor(criteria, parameterBindings));
                ISimpleTableReference tableReference6 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference6.QueryEntity.GetAttribute("GasZFactor"), tableReference6), criteria.GasZFactor.Ordering, criteria.GasZFactor.OrderRank);
            }
            if (null != criteria.GasViscosity)
            {
                if (null != criteria.GasViscosity.Operator)
                    base.AddIfNonNull(conditions, this.GetGasViscosity(criteria, parameterBindings));
                ISimpleTableReference tableReference7 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference7.QueryEntity.GetAttribute("GasViscosity"), tableReference7), criteria.GasViscosity.Ordering, criteria.GasViscosity.OrderRank);
            }
            if (null != criteria.Weight)
            {
                if (null != criteria.Weight.Operator)
                    base.AddIfNonNull(conditions, this.GetWeight(criteria, parameterBindings));
                ISimpleTableReference tableReference19 = GetSimpleTableReference("CalibrationTestData", this.Model.GetEntity("CalibrationTestData"));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference19.QueryEntity.GetAttribute("Weight"), tableReference19), criteria.Weight.Ordering, criteria.Weight.OrderRank);
            }
            // The SinglePointCalibration criterion has no Operator guard, so its predicate builder
            // is always called. A null predicate from an unhandled operator ends the method with
            // false before the base processor runs.
            if (null != criteria.SinglePointCalibration)
            {
                IConditional predSinglePointCalibration = this.GetSinglePointCalibration(criteria, parameterBindings);
                if (predSinglePointCalibration != null)
                    base.AddIfNonNull(conditions, predSinglePointCalibration);
                else
                    return false;
                if (criteria.SinglePointCalibration.Ordering != Ordering.NONE)
                    throw new System.NotImplementedException();
            }

            // The base processor handles the inherited criteria, and its result becomes the return
            // value.
            good = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            // After the base call, the "CalibrationTestData" entry in TableReferences is replaced
            // with a new simple table reference for the entity.
            TableReferences["CalibrationTestData"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("CalibrationTestData"), "CalibrationTestData");
            IEntityDefinition calibrationAttributesEntity = this.Model.GetEntity("CalibrationTestData");
            ISimpleTableReference tableReference = GetSimpleTableReference("CalibrationTestData", calibrationAttributesEntity);

            return good;
         }

         /// <summary>
         /// Static list of concrete subtype names, holding only the root entity name.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] {
 			"CalibrationTestData"};
      }
   } 
} 
