/*
 * Maps Choke entities to the Seabed data store. The outer accessor creates, caches, looks up and
 * deletes IImplChoke objects. Its nested QueryProcessor turns a ChokeAccessor.QueryCriteria into
 * query conditions, parameter bindings and orderings. A removal handler set up in the constructor
 * lets the Choke facade's accessor veto a removal, and DeleteImpl lets the impl delete itself
 * before the base accessor finishes. Property names resolve to same-named attributes on the root
 * part. Every query parameter is appended to one shared bindings list, so the order in which
 * criteria are visited fixes each parameter's index.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

  /// <summary>
  /// <b>ChokeSeabedImplAccessor</b> is the implementation accessor for IImplChoke mapped to the 
  /// Seabed data store.
  /// </summary>
  [Description("<b>ChokeSeabedImplAccessor</b> is the implementation accessor for IImplChoke mapped to the Seabed data store.")]
  [ExcludeFromCodeCoverage]
  // Generated Class
  public class ChokeSeabedImplAccessor : ImplAccessor<IImplChoke>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// The constructor is private, so instances come only through Create. The removal handler is
    /// attached here, before this accessor can hand out any impl, so no impl it creates escapes the
    /// veto check below.
    /// </summary>
    private ChokeSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
    {
      // Runs for each impl about to be removed. It finds the impl's Choke facade and lets that
      // facade's accessor decide whether the removal may go ahead.
      ImplRemoving += ((sender, e) => {
        // When no facade comes back for the impl, the condition below is false and this handler
        // leaves the event alone, so the removal is not cancelled here.
        var facade = Host.Admin.ToFacade<Choke>(e.Impl);
        // The cast requires the facade accessor to be an Accessor<Choke, IImplChoke>; any other
        // non-null accessor type throws InvalidCastException before the veto is asked.
        var facadeAccessor = (Accessor<Choke, IImplChoke>)Host.Admin.GetFacadeAccessor(e.Impl);

        // The && short-circuits, so OnFacadeDeleting runs only when a facade exists. A false
        // answer marks the event cancelled. A true answer leaves the event exactly as it was, so a
        // cancellation made elsewhere is not reset by this handler.
        if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
          e.SetCancelled();
      });
    }



    /// <summary>
    /// A single static descriptor shared by every instance of this accessor. It carries the data
    /// model type name used for chokes, so no instance allocates its own.
    /// </summary>
    private static StringDataModelType ms_DataModelType_Choke = new StringDataModelType("Choke");
    /// <summary>
    /// Returns the shared static descriptor, so all instances report the same object.
    /// </summary>
    protected override StringDataModelType DataModelType { get { return ms_DataModelType_Choke; } }

    /// <summary>
    /// Internal hook that passes the impl to the inherited OnImplRemoving and returns that boolean
    /// to the caller unchanged.
    /// </summary>
    internal bool EntityDeleter(IImplChoke impl)
    {
      return OnImplRemoving(impl);
    }

    /// <summary>
    /// Deletion runs as three steps joined by &amp;&amp;, and each runs only if the one before
    /// returned true. First the impl must report IsGood. Then its own Delete must succeed. Only
    /// then does the base accessor remove it. For example, an impl whose IsGood is false returns
    /// false at once, and neither Delete is called. The cast to ChokeSeabedImpl throws for an
    /// IImplChoke of any other class.
    /// </summary>
    public override bool DeleteImpl(IImplChoke impl)
    {
      return ((IDomainObjectImpl)impl).IsGood && ((ChokeSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }


    #region ImplFactory (client side Impl factory)

    /// <summary>
    /// This is the only way to build the accessor, because the constructor is private. The data
    /// source, host and association service pass straight through to the base accessor.
    /// </summary>
    internal static ChokeSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
      return new ChokeSeabedImplAccessor(dataSource, host, associationService);
    }

    /// <summary>
    /// Builds an impl over an existing root data object, then makes it known to the host before
    /// returning it.
    /// </summary>
    protected override IImplChoke MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      // The root part must be a DataObject. Any other IDictionaryObjectEx makes this cast throw
      // before anything is registered or given a facade.
      IImplChoke impl = new ChokeSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
      // The impl is registered in ImplCache before its facade is requested, so it is already
      // cached when ToFacade runs.
      ImplCache.Register(impl);
      // Called for its effect of producing the Choke facade for this impl; the returned facade is
      // not kept here.
      Host.Admin.ToFacade<Choke>(impl);
      return impl;
    }

    /// <summary>
    /// Builds an impl from initValuePairs. Unlike the root-part overload, this does not register
    /// the impl in ImplCache and does not request a facade.
    /// </summary>
    protected override IImplChoke MakeNewImpl(object[] initValuePairs)
    {
      return new ChokeSeabedImpl(Cache, this, DataSource, initValuePairs);
    }
    #endregion

    #region IAbstractEntityImplAccessor Interface

    /// <summary>
    /// Each of the three abstract-entity views forwards GetImpl, HasImpl and MakeNewImpl to the
    /// single IImplChoke version. A caller that treats a choke as equipment, named item or model
    /// item therefore gets the same object as a direct choke lookup. The return compiles because
    /// IImplChoke converts implicitly to each of these interface types.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    /// <summary>
    /// Forwards to the same IImplChoke lookup as the model-item view, so both views return one
    /// object for a given DurableId.
    /// </summary>
    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    /// <summary>
    /// Forwards to the same lookup as well; the equipment view sees exactly the impls the choke
    /// accessor knows.
    /// </summary>
    IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    /// <summary>
    /// HasImpl is shared in the same way: all three views give the same answer for a given
    /// DurableId.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    /// <summary>
    /// Forwards to the root-part overload, so an impl made through any interface view is also
    /// registered in ImplCache and given a facade.
    /// </summary>
    IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    /// <summary>
    /// Same forwarding as the equipment view; the named-item view creates the same kind of
    /// registered impl.
    /// </summary>
    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    /// <summary>
    /// Same forwarding again; the model-item view creates the same kind of registered impl.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    #endregion

    /// <summary>
    /// Resolves a property name to where its value is stored. Every Choke property listed here
    /// lives on the root part, shown by a null partName, in one attribute with the same name as the
    /// property. For example, "BeanSize" yields partName null, attributeNames ["BeanSize"], and
    /// true. Any name not listed is handed to the base implementation.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
      // The checks run in sequence and the first match returns. The listed names are all distinct,
      // so at most one can match. The comparison uses string ==, which is ordinal and
      // case-sensitive, so "beansize" is not matched here and goes to the base.
      if ("AdjustSubcriticalCorrelation"== propertyName)
      {
        partName = null;
        // A new single-element array is created on every call, so no array is shared between
        // lookups.
        attributeNames = new []{"AdjustSubcriticalCorrelation"};            
        return true;
      }
      if ("BeanSize"== propertyName)
      {
        partName = null;
        attributeNames = new []{"BeanSize"};            
        return true;
      }
      if ("BothPhasesFlowCoefficient"== propertyName)
      {
        partName = null;
        attributeNames = new []{"BothPhasesFlowCoefficient"};            
        return true;
      }
      if ("CalculateCriticalPressureRatio"== propertyName)
      {
        partName = null;
        attributeNames = new []{"CalculateCriticalPressureRatio"};            
        return true;
      }
      // Enum-valued properties such as CriticalCorrelation map the same way as numeric ones; the
      // stored form is handled by the query code below, not here.
      if ("CriticalCorrelation"== propertyName)
      {
        partName = null;
        attributeNames = new []{"CriticalCorrelation"};            
        return true;
      }
      if ("CriticalPressureRatio"== propertyName)
      {
        partName = null;
        attributeNames = new []{"CriticalPressureRatio"};            
        return true;
      }
      if ("DischargeCoefficient"== propertyName)
      {
        partName = null;
        attributeNames = new []{"DischargeCoefficient"};            
        return true;
      }
      if ("FlowRateLimitType"== propertyName)
      {
        partName = null;
        attributeNames = new []{"FlowRateLimitType"};            
        return true;
      }
      if ("GasExpansionFactor"== propertyName)
      {
        partName = null;
        attributeNames = new []{"GasExpansionFactor"};            
        return true;
      }
      if ("GasFlowRateLimit"== propertyName)
      {
        partName = null;
        attributeNames = new []{"GasFlowRateLimit"};            
        return true;
      }
      if ("GasPhaseFlowCoefficient"== propertyName)
      {
        partName = null;
        attributeNames = new []{"GasPhaseFlowCoefficient"};            
        return true;
      }
      if ("HeatCapacityRatio"== propertyName)
      {
        partName = null;
        attributeNames = new []{"HeatCapacityRatio"};            
        return true;
      }
      // ID resolves here as well, to the same ID attribute that GetPrimaryKeyAttributes returns as
      // the key column.
      if ("ID"== propertyName)
      {
        partName = null;
        attributeNames = new []{"ID"};            
        return true;
      }
      if ("LiquidFlowRateLimit"== propertyName)
      {
        partName = null;
        attributeNames = new []{"LiquidFlowRateLimit"};            
        return true;
      }
      if ("LiquidPhaseFlowCoefficient"== propertyName)
      {
        partName = null;
        attributeNames = new []{"LiquidPhaseFlowCoefficient"};            
        return true;
      }
      if ("MassFlowRateLimit"== propertyName)
      {
        partName = null;
        attributeNames = new []{"MassFlowRateLimit"};            
        return true;
      }
      if ("OilFlowRateLimit"== propertyName)
      {
        partName = null;
        attributeNames = new []{"OilFlowRateLimit"};            
        return true;
      }
      if ("PrintDetailedCalculations"== propertyName)
      {
        partName = null;
        attributeNames = new []{"PrintDetailedCalculations"};            
        return true;
      }
      if ("SubCriticalCorrelation"== propertyName)
      {
        partName = null;
        attributeNames = new []{"SubCriticalCorrelation"};            
        return true;
      }
      if ("Tolerance"== propertyName)
      {
        partName = null;
        attributeNames = new []{"Tolerance"};            
        return true;
      }
      if ("UpstreamPipeID"== propertyName)
      {
        partName = null;
        attributeNames = new []{"UpstreamPipeID"};            
        return true;
      }
      if ("UseFlowrateForCriticalFlow"== propertyName)
      {
        partName = null;
        attributeNames = new []{"UseFlowrateForCriticalFlow"};            
        return true;
      }
      if ("UsePressureRatioForCriticalFlow"== propertyName)
      {
        partName = null;
        attributeNames = new []{"UsePressureRatioForCriticalFlow"};            
        return true;
      }
      if ("UseSonicDownstreamVelocityForCriticalFlow"== propertyName)
      {
        partName = null;
        attributeNames = new []{"UseSonicDownstreamVelocityForCriticalFlow"};            
        return true;
      }
      if ("UseSonicUpstreamVelocityForCriticalFlow"== propertyName)
      {
        partName = null;
        attributeNames = new []{"UseSonicUpstreamVelocityForCriticalFlow"};            
        return true;
      }
      if ("WaterFlowRateLimit"== propertyName)
      {
        partName = null;
        attributeNames = new []{"WaterFlowRateLimit"};            
        return true;
      }
      // Every name not matched above goes to the base accessor. The base then assigns both out
      // values and decides the return.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// Contributes nothing for Choke. It adds no conditions, parameters, joins or attributes to the
    /// lists passed in, and it returns an empty array whatever part name it is given. This matches
    /// the mapping above, where every Choke property lives on the root part.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplChoke>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
      IEntityDefinition queryEntity = metaModel.GetEntity("Choke");
      // Resolves the Root alias for the Choke entity through the supplied delegate before the part
      // name is checked.
      ISimpleTableReference tableReference_0 = getSimpleTableReference("Root", queryEntity);
      // A null or empty part name means the root part. It gets the same zero-length result as any
      // named part.
      if (string.IsNullOrEmpty(partName))
      {
        return new string [0] {};
      }
      return new string [0] {};
    }
    /// <summary>
    /// Supplies the Choke-specific processor, so criteria for chokes are turned into conditions by
    /// the nested class below.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
      return new QueryProcessor(metaModel);
    }

    #region AbstractQueryProcessor
    /// <summary>
    /// Extends the equipment query processor with conditions and orderings for Choke's own
    /// attributes. All of them read from the Choke entity under the alias Root. Criteria that this
    /// class does not test are passed on through the base MakeQueryFromCriteria after the Choke
    /// ones are done.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
    {
      public QueryProcessor(IModel metaModel):base(metaModel) {}
      /// <summary>
      /// Reports Choke as the root entity type for queries built by this processor.
      /// </summary>
      protected override string RootEntityTypeName { get { return "Choke"; } }
      /// <summary>
      /// Choke is the only concrete subtype listed, so the array has one entry. The array is static
      /// and shared by every processor of this class.
      /// </summary>
      static string[] ms_ConcreteSubtypeNames = new string[]{
        "Choke",
      };
      protected override string[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }
      /// <summary>
      /// Builds the condition for AdjustSubcriticalCorrelation, a Boolean stored in an INTEGER
      /// column. IS_NULL and IS_NOT_NULL give a predicate with no parameter. BETWEEN and
      /// NOT_BETWEEN match neither branch, so the method returns null and binds nothing. Any other
      /// operator gives a binary predicate against one new parameter. MakeQueryFromCriteria calls
      /// this only when the criterion and its Operator are both non-null.
      /// </summary>
      protected IConditional GetAdjustSubcriticalCorrelation(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        // The Root reference for the Choke entity is fetched again on each call rather than kept
        // in a field.
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.AdjustSubcriticalCorrelation.Operator == PredicateOperator.IS_NULL) ||
            (criteria.AdjustSubcriticalCorrelation.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test needs no value, so parameterBindings is left unchanged and the next
          // parameter keeps the current index.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("AdjustSubcriticalCorrelation"), targetEntity), criteria.AdjustSubcriticalCorrelation.Operator);
        }
        else if ((criteria.AdjustSubcriticalCorrelation.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.AdjustSubcriticalCorrelation.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter operand takes parameterBindings.Count as its index before the value is
          // added below, so the index equals the position the value will occupy. For example, with
          // two bindings already present the operand is numbered 2 and the value lands at index 2.
          // Adding the value first would number the operand 3 and leave it pointing past the list.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("AdjustSubcriticalCorrelation"), targetEntity), criteria.AdjustSubcriticalCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "AdjustSubcriticalCorrelation Constant"));
          // A non-null SetConstraintValues takes precedence over the singleton value. The whole
          // set is bound as one array value, so the predicate still uses a single parameter index.
          if(criteria.AdjustSubcriticalCorrelation.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.AdjustSubcriticalCorrelation.SetConstraintValues.Count];
            // The cast requires the set to be a List<Boolean>; any other collection type throws
            // InvalidCastException before anything is bound.
            var constants = (List<Boolean>)(criteria.AdjustSubcriticalCorrelation.SetConstraintValues);
            for(int i=0; i<criteria.AdjustSubcriticalCorrelation.SetConstraintValues.Count; i++)
            {
              // Each Boolean becomes an int through NamedItemSeabedImpl.ConvertToInt32Internal to
              // match the INTEGER parameter type declared above.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            // The int array is bound as the one value for the parameter index reserved above.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // With no set, the single Boolean goes through the same conversion and is bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.AdjustSubcriticalCorrelation.SingletonConstraintValue))));
          }
          return result;
        }
        // This return also covers the null left by BETWEEN and NOT_BETWEEN, and the unary
        // predicate from the null tests.
        return result;
      }
      /// <summary>
      /// Builds the condition for BeanSize, a DOUBLE column. The branches are the same as for
      /// AdjustSubcriticalCorrelation, but values are bound as doubles with no conversion step.
      /// </summary>
      protected IConditional GetBeanSize(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.BeanSize.Operator == PredicateOperator.IS_NULL) ||
            (criteria.BeanSize.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL compare the BeanSize column against nothing, so no binding is
          // added.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("BeanSize"), targetEntity), criteria.BeanSize.Operator);
        }
        else if ((criteria.BeanSize.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.BeanSize.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter index is read from parameterBindings.Count before the matching Add
          // below, which keeps the index and the list position equal.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("BeanSize"), targetEntity), criteria.BeanSize.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BeanSize Constant"));
          if(criteria.BeanSize.SetConstraintValues!=null)
          {
            // A set must be a double[] for this cast to succeed. The array is bound whole as the
            // single value of this parameter.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BeanSize.SetConstraintValues)));
          }
          else
          {
            // A lone value is bound directly as a double.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BeanSize.SingletonConstraintValue)));
          }
          return result;
        }
        // Returns null for BETWEEN and NOT_BETWEEN, with parameterBindings untouched.
        return result;
      }
      /// <summary>
      /// Builds the condition for BothPhasesFlowCoefficient, a DOUBLE column, following the same
      /// three-way operator split as the other numeric properties.
      /// </summary>
      protected IConditional GetBothPhasesFlowCoefficient(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.BothPhasesFlowCoefficient.Operator == PredicateOperator.IS_NULL) ||
            (criteria.BothPhasesFlowCoefficient.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test adds a predicate but no parameter, so the binding count stays as it was.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("BothPhasesFlowCoefficient"), targetEntity), criteria.BothPhasesFlowCoefficient.Operator);
        }
        else if ((criteria.BothPhasesFlowCoefficient.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.BothPhasesFlowCoefficient.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Declares a DOUBLE parameter at the current binding count. The value added next fills
          // exactly that slot.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("BothPhasesFlowCoefficient"), targetEntity), criteria.BothPhasesFlowCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BothPhasesFlowCoefficient Constant"));
          if(criteria.BothPhasesFlowCoefficient.SetConstraintValues!=null)
          {
            // Set values must arrive as a double[], and they are bound as one array value.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BothPhasesFlowCoefficient.SetConstraintValues)));
          }
          else
          {
            // The singleton double is bound without conversion.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BothPhasesFlowCoefficient.SingletonConstraintValue)));
          }
          return result;
        }
        // null here means BETWEEN or NOT_BETWEEN; nothing was added to parameterBindings.
        return result;
      }
      /// <summary>
      /// Builds the condition for CalculateCriticalPressureRatio, a Boolean flag stored as INTEGER.
      /// The method mirrors GetAdjustSubcriticalCorrelation, including the int conversion of every
      /// value.
      /// </summary>
      protected IConditional GetCalculateCriticalPressureRatio(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.CalculateCriticalPressureRatio.Operator == PredicateOperator.IS_NULL) ||
            (criteria.CalculateCriticalPressureRatio.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL need no value and bind nothing.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CalculateCriticalPressureRatio"), targetEntity), criteria.CalculateCriticalPressureRatio.Operator);
        }
        else if ((criteria.CalculateCriticalPressureRatio.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.CalculateCriticalPressureRatio.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The INTEGER parameter is numbered from the current binding count, and the converted
          // value added below takes that position.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CalculateCriticalPressureRatio"), targetEntity), criteria.CalculateCriticalPressureRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalculateCriticalPressureRatio Constant"));
          if(criteria.CalculateCriticalPressureRatio.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.CalculateCriticalPressureRatio.SetConstraintValues.Count];
            // The set must be a List<Boolean>; its Count sizes the int array filled in the loop.
            var constants = (List<Boolean>)(criteria.CalculateCriticalPressureRatio.SetConstraintValues);
            for(int i=0; i<criteria.CalculateCriticalPressureRatio.SetConstraintValues.Count; i++)
            {
              // Each flag is turned into an int with ConvertToInt32Internal, so the stored INTEGER
              // form is compared.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single flag is converted the same way and bound on its own.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.CalculateCriticalPressureRatio.SingletonConstraintValue))));
          }
          return result;
        }
        // null is returned for BETWEEN and NOT_BETWEEN, which add nothing.
        return result;
      }
      /// <summary>
      /// Builds the condition for CriticalCorrelation, an enum stored in an NVARCHAR column. Each
      /// value is turned into its stored text with ChokeSeabedImpl.ConvertToString before binding.
      /// The operator split is the same as for the other properties.
      /// </summary>
      protected IConditional GetCriticalCorrelation(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.CriticalCorrelation.Operator == PredicateOperator.IS_NULL) ||
            (criteria.CriticalCorrelation.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // Null tests compare the text column with no parameter.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CriticalCorrelation"), targetEntity), criteria.CriticalCorrelation.Operator);
        }
        else if ((criteria.CriticalCorrelation.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.CriticalCorrelation.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter is typed NVARCHAR because the enum is compared as text. Its index is the
          // binding count before the Add below.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CriticalCorrelation"), targetEntity), criteria.CriticalCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "CriticalCorrelation Constant"));
          if(criteria.CriticalCorrelation.SetConstraintValues!=null)
          {
            var constantsArray = new string[criteria.CriticalCorrelation.SetConstraintValues.Count];
            // The set must be a List<ChokeCriticalCorrelation>; otherwise the cast throws and
            // nothing is bound.
            var constants = (List<ChokeCriticalCorrelation>)(criteria.CriticalCorrelation.SetConstraintValues);
            for(int i=0; i<criteria.CriticalCorrelation.SetConstraintValues.Count; i++)
            {
              // Each enum value becomes its stored string, so the comparison runs on the same text
              // the column holds.
              constantsArray[i] = ChokeSeabedImpl.ConvertToString(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single enum value is converted to its string and bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ChokeSeabedImpl.ConvertToString(criteria.CriticalCorrelation.SingletonConstraintValue))));
          }
          return result;
        }
        // BETWEEN and NOT_BETWEEN fall through to here and yield null.
        return result;
      }
      /// <summary>
      /// Builds the condition for CriticalPressureRatio, a DOUBLE column. Values are bound
      /// unchanged.
      /// </summary>
      protected IConditional GetCriticalPressureRatio(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.CriticalPressureRatio.Operator == PredicateOperator.IS_NULL) ||
            (criteria.CriticalPressureRatio.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL produce a predicate without a parameter.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CriticalPressureRatio"), targetEntity), criteria.CriticalPressureRatio.Operator);
        }
        else if ((criteria.CriticalPressureRatio.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.CriticalPressureRatio.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter index equals the current binding count, and the Add that follows fills
          // it.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CriticalPressureRatio"), targetEntity), criteria.CriticalPressureRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "CriticalPressureRatio Constant"));
          if(criteria.CriticalPressureRatio.SetConstraintValues!=null)
          {
            // A set is cast to double[] and bound as one value.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CriticalPressureRatio.SetConstraintValues)));
          }
          else
          {
            // A lone double is bound directly.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CriticalPressureRatio.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for DischargeCoefficient, a DOUBLE column, with the same branches as
      /// BeanSize.
      /// </summary>
      protected IConditional GetDischargeCoefficient(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.DischargeCoefficient.Operator == PredicateOperator.IS_NULL) ||
            (criteria.DischargeCoefficient.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test leaves parameterBindings unchanged.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("DischargeCoefficient"), targetEntity), criteria.DischargeCoefficient.Operator);
        }
        else if ((criteria.DischargeCoefficient.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.DischargeCoefficient.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter slot is reserved at the current count before its value is appended.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("DischargeCoefficient"), targetEntity), criteria.DischargeCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DischargeCoefficient Constant"));
          if(criteria.DischargeCoefficient.SetConstraintValues!=null)
          {
            // The set must be a double[]. It fills the reserved slot as a single array value.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.DischargeCoefficient.SetConstraintValues)));
          }
          else
          {
            // A singleton double fills the reserved slot instead.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DischargeCoefficient.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for FlowRateLimitType, an enum of type FlowRateType stored as
      /// NVARCHAR text. It is handled like CriticalCorrelation.
      /// </summary>
      protected IConditional GetFlowRateLimitType(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.FlowRateLimitType.Operator == PredicateOperator.IS_NULL) ||
            (criteria.FlowRateLimitType.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // Null tests need no converted value and add no binding.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("FlowRateLimitType"), targetEntity), criteria.FlowRateLimitType.Operator);
        }
        else if ((criteria.FlowRateLimitType.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.FlowRateLimitType.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Declares an NVARCHAR parameter at the current binding count, because the enum is
          // compared in its string form.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("FlowRateLimitType"), targetEntity), criteria.FlowRateLimitType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "FlowRateLimitType Constant"));
          if(criteria.FlowRateLimitType.SetConstraintValues!=null)
          {
            var constantsArray = new string[criteria.FlowRateLimitType.SetConstraintValues.Count];
            // The set must be a List<FlowRateType> for this cast to succeed.
            var constants = (List<FlowRateType>)(criteria.FlowRateLimitType.SetConstraintValues);
            for(int i=0; i<criteria.FlowRateLimitType.SetConstraintValues.Count; i++)
            {
              // ChokeSeabedImpl.ConvertToString produces the stored text for each element of the
              // set.
              constantsArray[i] = ChokeSeabedImpl.ConvertToString(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single FlowRateType is converted to text and bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ChokeSeabedImpl.ConvertToString(criteria.FlowRateLimitType.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for GasExpansionFactor, a DOUBLE column, bound without conversion.
      /// </summary>
      protected IConditional GetGasExpansionFactor(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.GasExpansionFactor.Operator == PredicateOperator.IS_NULL) ||
            (criteria.GasExpansionFactor.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL add a condition but no parameter.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasExpansionFactor"), targetEntity), criteria.GasExpansionFactor.Operator);
        }
        else if ((criteria.GasExpansionFactor.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.GasExpansionFactor.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The index comes from the binding count taken before the value is added.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasExpansionFactor"), targetEntity), criteria.GasExpansionFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasExpansionFactor Constant"));
          if(criteria.GasExpansionFactor.SetConstraintValues!=null)
          {
            // A set must be a double[] and is bound whole.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasExpansionFactor.SetConstraintValues)));
          }
          else
          {
            // A lone value is bound as a double.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasExpansionFactor.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for GasFlowRateLimit, a DOUBLE column, following the numeric pattern.
      /// </summary>
      protected IConditional GetGasFlowRateLimit(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.GasFlowRateLimit.Operator == PredicateOperator.IS_NULL) ||
            (criteria.GasFlowRateLimit.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test needs no bound value.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasFlowRateLimit"), targetEntity), criteria.GasFlowRateLimit.Operator);
        }
        else if ((criteria.GasFlowRateLimit.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.GasFlowRateLimit.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Reserves the next parameter index, equal to parameterBindings.Count, for the value
          // added just below.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasFlowRateLimit"), targetEntity), criteria.GasFlowRateLimit.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasFlowRateLimit Constant"));
          if(criteria.GasFlowRateLimit.SetConstraintValues!=null)
          {
            // The double[] set is bound as the single value of that parameter.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRateLimit.SetConstraintValues)));
          }
          else
          {
            // A singleton double is bound in its place.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasFlowRateLimit.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for GasPhaseFlowCoefficient, a DOUBLE column.
      /// </summary>
      protected IConditional GetGasPhaseFlowCoefficient(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.GasPhaseFlowCoefficient.Operator == PredicateOperator.IS_NULL) ||
            (criteria.GasPhaseFlowCoefficient.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL bind nothing.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasPhaseFlowCoefficient"), targetEntity), criteria.GasPhaseFlowCoefficient.Operator);
        }
        else if ((criteria.GasPhaseFlowCoefficient.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.GasPhaseFlowCoefficient.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter number matches the list position the next Add will use.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasPhaseFlowCoefficient"), targetEntity), criteria.GasPhaseFlowCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasPhaseFlowCoefficient Constant"));
          if(criteria.GasPhaseFlowCoefficient.SetConstraintValues!=null)
          {
            // A set must be a double[]; it is bound as one array value.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasPhaseFlowCoefficient.SetConstraintValues)));
          }
          else
          {
            // Without a set, the singleton double is bound.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasPhaseFlowCoefficient.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for HeatCapacityRatio, a DOUBLE column, with values passed through
      /// unchanged.
      /// </summary>
      protected IConditional GetHeatCapacityRatio(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.HeatCapacityRatio.Operator == PredicateOperator.IS_NULL) ||
            (criteria.HeatCapacityRatio.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test produces a predicate with no parameter.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("HeatCapacityRatio"), targetEntity), criteria.HeatCapacityRatio.Operator);
        }
        else if ((criteria.HeatCapacityRatio.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.HeatCapacityRatio.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The index is taken from the binding count before the Add, so the two stay aligned.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("HeatCapacityRatio"), targetEntity), criteria.HeatCapacityRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "HeatCapacityRatio Constant"));
          if(criteria.HeatCapacityRatio.SetConstraintValues!=null)
          {
            // A double[] set fills the one parameter.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.HeatCapacityRatio.SetConstraintValues)));
          }
          else
          {
            // A lone double fills it otherwise.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.HeatCapacityRatio.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for LiquidFlowRateLimit, a DOUBLE column.
      /// </summary>
      protected IConditional GetLiquidFlowRateLimit(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.LiquidFlowRateLimit.Operator == PredicateOperator.IS_NULL) ||
            (criteria.LiquidFlowRateLimit.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL add no binding.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("LiquidFlowRateLimit"), targetEntity), criteria.LiquidFlowRateLimit.Operator);
        }
        else if ((criteria.LiquidFlowRateLimit.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.LiquidFlowRateLimit.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Reserves the parameter at the current count for the value bound next.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("LiquidFlowRateLimit"), targetEntity), criteria.LiquidFlowRateLimit.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LiquidFlowRateLimit Constant"));
          if(criteria.LiquidFlowRateLimit.SetConstraintValues!=null)
          {
            // A set must be castable to double[] and is bound whole.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRateLimit.SetConstraintValues)));
          }
          else
          {
            // The singleton double is bound directly.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRateLimit.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for LiquidPhaseFlowCoefficient, a DOUBLE column.
      /// </summary>
      protected IConditional GetLiquidPhaseFlowCoefficient(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.LiquidPhaseFlowCoefficient.Operator == PredicateOperator.IS_NULL) ||
            (criteria.LiquidPhaseFlowCoefficient.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test needs no value.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("LiquidPhaseFlowCoefficient"), targetEntity), criteria.LiquidPhaseFlowCoefficient.Operator);
        }
        else if ((criteria.LiquidPhaseFlowCoefficient.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.LiquidPhaseFlowCoefficient.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The index equals the binding count before the following Add.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("LiquidPhaseFlowCoefficient"), targetEntity), criteria.LiquidPhaseFlowCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LiquidPhaseFlowCoefficient Constant"));
          if(criteria.LiquidPhaseFlowCoefficient.SetConstraintValues!=null)
          {
            // A double[] set becomes the one bound value.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidPhaseFlowCoefficient.SetConstraintValues)));
          }
          else
          {
            // Otherwise the singleton double is bound.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidPhaseFlowCoefficient.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for MassFlowRateLimit, a DOUBLE column, with the numeric pattern.
      /// </summary>
      protected IConditional GetMassFlowRateLimit(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.MassFlowRateLimit.Operator == PredicateOperator.IS_NULL) ||
            (criteria.MassFlowRateLimit.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL leave parameterBindings as it was.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("MassFlowRateLimit"), targetEntity), criteria.MassFlowRateLimit.Operator);
        }
        else if ((criteria.MassFlowRateLimit.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.MassFlowRateLimit.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter index is taken before its value is appended, keeping the two equal.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("MassFlowRateLimit"), targetEntity), criteria.MassFlowRateLimit.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MassFlowRateLimit Constant"));
          if(criteria.MassFlowRateLimit.SetConstraintValues!=null)
          {
            // A set must be a double[]; it is bound as one array.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MassFlowRateLimit.SetConstraintValues)));
          }
          else
          {
            // A lone double is bound in its place.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassFlowRateLimit.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for OilFlowRateLimit, a DOUBLE column.
      /// </summary>
      protected IConditional GetOilFlowRateLimit(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.OilFlowRateLimit.Operator == PredicateOperator.IS_NULL) ||
            (criteria.OilFlowRateLimit.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test binds nothing.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("OilFlowRateLimit"), targetEntity), criteria.OilFlowRateLimit.Operator);
        }
        else if ((criteria.OilFlowRateLimit.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.OilFlowRateLimit.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Reserves the parameter at the current count.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("OilFlowRateLimit"), targetEntity), criteria.OilFlowRateLimit.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OilFlowRateLimit Constant"));
          if(criteria.OilFlowRateLimit.SetConstraintValues!=null)
          {
            // The double[] set fills that parameter.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OilFlowRateLimit.SetConstraintValues)));
          }
          else
          {
            // The singleton double fills it otherwise.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OilFlowRateLimit.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for PrintDetailedCalculations, a Boolean stored as INTEGER, converted
      /// like the other flags.
      /// </summary>
      protected IConditional GetPrintDetailedCalculations(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.PrintDetailedCalculations.Operator == PredicateOperator.IS_NULL) ||
            (criteria.PrintDetailedCalculations.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL need no converted value.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("PrintDetailedCalculations"), targetEntity), criteria.PrintDetailedCalculations.Operator);
        }
        else if ((criteria.PrintDetailedCalculations.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.PrintDetailedCalculations.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The INTEGER parameter takes the current binding count as its index.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("PrintDetailedCalculations"), targetEntity), criteria.PrintDetailedCalculations.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "PrintDetailedCalculations Constant"));
          if(criteria.PrintDetailedCalculations.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.PrintDetailedCalculations.SetConstraintValues.Count];
            // The set must be a List<Boolean>; its Count sizes the int array.
            var constants = (List<Boolean>)(criteria.PrintDetailedCalculations.SetConstraintValues);
            for(int i=0; i<criteria.PrintDetailedCalculations.SetConstraintValues.Count; i++)
            {
              // Each flag is converted with ConvertToInt32Internal so it matches the INTEGER
              // parameter.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single flag is converted and bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.PrintDetailedCalculations.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for SubCriticalCorrelation, an enum of type
      /// ChokeSubCriticalCorrelation compared as NVARCHAR text.
      /// </summary>
      protected IConditional GetSubCriticalCorrelation(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.SubCriticalCorrelation.Operator == PredicateOperator.IS_NULL) ||
            (criteria.SubCriticalCorrelation.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test binds no value.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("SubCriticalCorrelation"), targetEntity), criteria.SubCriticalCorrelation.Operator);
        }
        else if ((criteria.SubCriticalCorrelation.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.SubCriticalCorrelation.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The NVARCHAR parameter takes the current binding count as its index.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("SubCriticalCorrelation"), targetEntity), criteria.SubCriticalCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "SubCriticalCorrelation Constant"));
          if(criteria.SubCriticalCorrelation.SetConstraintValues!=null)
          {
            var constantsArray = new string[criteria.SubCriticalCorrelation.SetConstraintValues.Count];
            // The set must be a List<ChokeSubCriticalCorrelation>, or the cast throws.
            var constants = (List<ChokeSubCriticalCorrelation>)(criteria.SubCriticalCorrelation.SetConstraintValues);
            for(int i=0; i<criteria.SubCriticalCorrelation.SetConstraintValues.Count; i++)
            {
              // Each enum value is turned into its stored string with
              // ChokeSeabedImpl.ConvertToString.
              constantsArray[i] = ChokeSeabedImpl.ConvertToString(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single value is converted to text and bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ChokeSeabedImpl.ConvertToString(criteria.SubCriticalCorrelation.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for Tolerance, a DOUBLE column.
      /// </summary>
      protected IConditional GetTolerance(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.Tolerance.Operator == PredicateOperator.IS_NULL) ||
            (criteria.Tolerance.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL add no binding.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("Tolerance"), targetEntity), criteria.Tolerance.Operator);
        }
        else if ((criteria.Tolerance.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.Tolerance.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The index is read from the binding count before the value is appended.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("Tolerance"), targetEntity), criteria.Tolerance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Tolerance Constant"));
          if(criteria.Tolerance.SetConstraintValues!=null)
          {
            // A set must be a double[] and is bound whole.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Tolerance.SetConstraintValues)));
          }
          else
          {
            // A lone double is bound directly.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Tolerance.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for UpstreamPipeID, which is compared as a DOUBLE column like the
      /// other numeric properties.
      /// </summary>
      protected IConditional GetUpstreamPipeID(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.UpstreamPipeID.Operator == PredicateOperator.IS_NULL) ||
            (criteria.UpstreamPipeID.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test produces a predicate with no parameter.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UpstreamPipeID"), targetEntity), criteria.UpstreamPipeID.Operator);
        }
        else if ((criteria.UpstreamPipeID.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.UpstreamPipeID.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Reserves the parameter index at the current count, with type DOUBLE.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UpstreamPipeID"), targetEntity), criteria.UpstreamPipeID.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "UpstreamPipeID Constant"));
          if(criteria.UpstreamPipeID.SetConstraintValues!=null)
          {
            // A double[] set fills that parameter.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.UpstreamPipeID.SetConstraintValues)));
          }
          else
          {
            // The singleton double fills it otherwise.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpstreamPipeID.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for UseFlowrateForCriticalFlow, a Boolean flag stored as INTEGER.
      /// </summary>
      protected IConditional GetUseFlowrateForCriticalFlow(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.UseFlowrateForCriticalFlow.Operator == PredicateOperator.IS_NULL) ||
            (criteria.UseFlowrateForCriticalFlow.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL bind nothing.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseFlowrateForCriticalFlow"), targetEntity), criteria.UseFlowrateForCriticalFlow.Operator);
        }
        else if ((criteria.UseFlowrateForCriticalFlow.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.UseFlowrateForCriticalFlow.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The INTEGER parameter is numbered from the current binding count.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseFlowrateForCriticalFlow"), targetEntity), criteria.UseFlowrateForCriticalFlow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "UseFlowrateForCriticalFlow Constant"));
          if(criteria.UseFlowrateForCriticalFlow.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.UseFlowrateForCriticalFlow.SetConstraintValues.Count];
            // The set must be a List<Boolean> for this cast.
            var constants = (List<Boolean>)(criteria.UseFlowrateForCriticalFlow.SetConstraintValues);
            for(int i=0; i<criteria.UseFlowrateForCriticalFlow.SetConstraintValues.Count; i++)
            {
              // Each flag is converted to its int form before binding.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single flag is converted and bound on its own.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseFlowrateForCriticalFlow.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for UsePressureRatioForCriticalFlow, a Boolean flag stored as
      /// INTEGER.
      /// </summary>
      protected IConditional GetUsePressureRatioForCriticalFlow(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.UsePressureRatioForCriticalFlow.Operator == PredicateOperator.IS_NULL) ||
            (criteria.UsePressureRatioForCriticalFlow.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test needs no parameter.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UsePressureRatioForCriticalFlow"), targetEntity), criteria.UsePressureRatioForCriticalFlow.Operator);
        }
        else if ((criteria.UsePressureRatioForCriticalFlow.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.UsePressureRatioForCriticalFlow.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Takes parameterBindings.Count as the index of the INTEGER parameter.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UsePressureRatioForCriticalFlow"), targetEntity), criteria.UsePressureRatioForCriticalFlow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "UsePressureRatioForCriticalFlow Constant"));
          if(criteria.UsePressureRatioForCriticalFlow.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.UsePressureRatioForCriticalFlow.SetConstraintValues.Count];
            // The set must be a List<Boolean>.
            var constants = (List<Boolean>)(criteria.UsePressureRatioForCriticalFlow.SetConstraintValues);
            for(int i=0; i<criteria.UsePressureRatioForCriticalFlow.SetConstraintValues.Count; i++)
            {
              // Each flag is converted with ConvertToInt32Internal.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A singleton flag is converted and bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UsePressureRatioForCriticalFlow.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for UseSonicDownstreamVelocityForCriticalFlow, a Boolean flag stored
      /// as INTEGER.
      /// </summary>
      protected IConditional GetUseSonicDownstreamVelocityForCriticalFlow(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator == PredicateOperator.IS_NULL) ||
            (criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL add no value.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseSonicDownstreamVelocityForCriticalFlow"), targetEntity), criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator);
        }
        else if ((criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The INTEGER parameter index equals the current binding count.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseSonicDownstreamVelocityForCriticalFlow"), targetEntity), criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "UseSonicDownstreamVelocityForCriticalFlow Constant"));
          if(criteria.UseSonicDownstreamVelocityForCriticalFlow.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.UseSonicDownstreamVelocityForCriticalFlow.SetConstraintValues.Count];
            // The set must be a List<Boolean>, sized by its Count.
            var constants = (List<Boolean>)(criteria.UseSonicDownstreamVelocityForCriticalFlow.SetConstraintValues);
            for(int i=0; i<criteria.UseSonicDownstreamVelocityForCriticalFlow.SetConstraintValues.Count; i++)
            {
              // Flags become ints to match the column type.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single flag is converted and bound alone.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseSonicDownstreamVelocityForCriticalFlow.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for UseSonicUpstreamVelocityForCriticalFlow, a Boolean flag stored as
      /// INTEGER.
      /// </summary>
      protected IConditional GetUseSonicUpstreamVelocityForCriticalFlow(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator == PredicateOperator.IS_NULL) ||
            (criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // A null test leaves parameterBindings unchanged.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseSonicUpstreamVelocityForCriticalFlow"), targetEntity), criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator);
        }
        else if ((criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // Reserves the INTEGER parameter at the current count.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseSonicUpstreamVelocityForCriticalFlow"), targetEntity), criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "UseSonicUpstreamVelocityForCriticalFlow Constant"));
          if(criteria.UseSonicUpstreamVelocityForCriticalFlow.SetConstraintValues!=null)
          {
            var constantsArray = new int[criteria.UseSonicUpstreamVelocityForCriticalFlow.SetConstraintValues.Count];
            // The set must be a List<Boolean>.
            var constants = (List<Boolean>)(criteria.UseSonicUpstreamVelocityForCriticalFlow.SetConstraintValues);
            for(int i=0; i<criteria.UseSonicUpstreamVelocityForCriticalFlow.SetConstraintValues.Count; i++)
            {
              // Each flag is converted with ConvertToInt32Internal.
              constantsArray[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constants[i]);
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constantsArray)));
          }
          else
          {
            // A single flag is converted and bound.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseSonicUpstreamVelocityForCriticalFlow.SingletonConstraintValue))));
          }
          return result;
        }
        return result;
      }
      /// <summary>
      /// Builds the condition for WaterFlowRateLimit, a DOUBLE column.
      /// </summary>
      protected IConditional GetWaterFlowRateLimit(ChokeAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = null;
        var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
        if ((criteria.WaterFlowRateLimit.Operator == PredicateOperator.IS_NULL) ||
            (criteria.WaterFlowRateLimit.Operator == PredicateOperator.IS_NOT_NULL))
        {
          // IS_NULL and IS_NOT_NULL need no value.
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("WaterFlowRateLimit"), targetEntity), criteria.WaterFlowRateLimit.Operator);
        }
        else if ((criteria.WaterFlowRateLimit.Operator != PredicateOperator.BETWEEN) &&
                 (criteria.WaterFlowRateLimit.Operator != PredicateOperator.NOT_BETWEEN))
        {
          // The parameter index is the binding count taken before the Add.
          result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("WaterFlowRateLimit"), targetEntity), criteria.WaterFlowRateLimit.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WaterFlowRateLimit Constant"));
          if(criteria.WaterFlowRateLimit.SetConstraintValues!=null)
          {
            // A double[] set is bound whole as one value.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WaterFlowRateLimit.SetConstraintValues)));
          }
          else
          {
            // A lone double is bound directly.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterFlowRateLimit.SingletonConstraintValue)));
          }
          return result;
        }
        return result;
      }
      
      /// <summary>
      /// Identifies Choke rows by the single ID attribute read through the Root alias, so the
      /// returned array holds exactly one operand.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        var rootEntity = Model.GetEntity("Choke");
        return new IOperand[]{
          StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("ID"), GetSimpleTableReference("Root", rootEntity))
        };
      }
      
      /// <summary>
      /// Walks the Choke criteria in a fixed order. For each criterion present, it adds a condition
      /// when the criterion has an Operator and always passes on its ordering request. It then
      /// hands over to the equipment processor. Each Get method binds its parameter at
      /// parameterBindings.Count, so this visiting order, not the order of the Get methods above,
      /// sets the parameter indices. For example, with BeanSize = 5.0 and Tolerance &lt; 0.1 and an
      /// empty list, BeanSize takes index 0, Tolerance takes index 1, and base criteria follow from
      /// 2.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
        // The cast throws InvalidCastException when the criteria object is not a
        // ChokeAccessor.QueryCriteria.
        var criteria = (ChokeAccessor.QueryCriteria)xcriteria;
        // The initial true is overwritten by the base call below, so the value returned is the
        // base processor's.
        var retVal = true;
        // A null criterion takes no part in the query: it adds no condition, no parameter and no
        // ordering.
        if (criteria.AdjustSubcriticalCorrelation != null)
        {
          // A criterion can exist only to request ordering. With a null Operator, no condition and
          // no binding are added, but the ordering block below still runs.
          if (criteria.AdjustSubcriticalCorrelation.Operator != null)
          {
            // AddIfNonNull receives the Get method's result, including the null returned for
            // BETWEEN and NOT_BETWEEN.
            AddIfNonNull(conditions, GetAdjustSubcriticalCorrelation(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          // Ordering is passed on whether or not an Operator was set. AddOrderingIfNotNone gets
          // the AdjustSubcriticalCorrelation column together with the criterion's Ordering and
          // OrderRank.
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("AdjustSubcriticalCorrelation"), targetEntity), criteria.AdjustSubcriticalCorrelation.Ordering, criteria.AdjustSubcriticalCorrelation.OrderRank);
          }
        }
        // BeanSize comes second in this walk, so its parameter follows
        // AdjustSubcriticalCorrelation's when both are filtered.
        if (criteria.BeanSize != null)
        {
          if (criteria.BeanSize.Operator != null)
          {
            AddIfNonNull(conditions, GetBeanSize(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          // The BeanSize column is offered for sorting with its own Ordering and OrderRank, as for
          // the other numeric properties.
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("BeanSize"), targetEntity), criteria.BeanSize.Ordering, criteria.BeanSize.OrderRank);
          }
        }
        if (criteria.BothPhasesFlowCoefficient != null)
        {
          if (criteria.BothPhasesFlowCoefficient.Operator != null)
          {
            AddIfNonNull(conditions, GetBothPhasesFlowCoefficient(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("BothPhasesFlowCoefficient"), targetEntity), criteria.BothPhasesFlowCoefficient.Ordering, criteria.BothPhasesFlowCoefficient.OrderRank);
          }
        }
        // CalculateCriticalPressureRatio follows BothPhasesFlowCoefficient; its converted int
        // value takes the next free index.
        if (criteria.CalculateCriticalPressureRatio != null)
        {
          if (criteria.CalculateCriticalPressureRatio.Operator != null)
          {
            AddIfNonNull(conditions, GetCalculateCriticalPressureRatio(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CalculateCriticalPressureRatio"), targetEntity), criteria.CalculateCriticalPressureRatio.Ordering, criteria.CalculateCriticalPressureRatio.OrderRank);
          }
        }
        // GasExpansionFactor is visited here, after CalculateCriticalPressureRatio and before
        // CriticalCorrelation, so its parameter index comes earlier than its place among the Get
        // methods suggests.
        if (criteria.GasExpansionFactor != null)
        {
          if (criteria.GasExpansionFactor.Operator != null)
          {
            AddIfNonNull(conditions, GetGasExpansionFactor(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasExpansionFactor"), targetEntity), criteria.GasExpansionFactor.Ordering, criteria.GasExpansionFactor.OrderRank);
          }
        }
        // CriticalCorrelation can be filtered but not sorted.
        if (criteria.CriticalCorrelation != null)
        {
          if (criteria.CriticalCorrelation.Operator != null)
          {
            AddIfNonNull(conditions, GetCriticalCorrelation(criteria, parameterBindings)); 
          }
          // Any Ordering other than None throws NotSupportedException. This happens after the
          // CriticalCorrelation condition and parameter have already been added to the caller's
          // lists, so those lists are left partly filled.
          if (criteria.CriticalCorrelation.Ordering != Ordering.None)
          {
            throw new NotSupportedException();
          }
        }
        // CriticalPressureRatio supports both filtering and ordering, unlike the enum criterion
        // just before it.
        if (criteria.CriticalPressureRatio != null)
        {
          if (criteria.CriticalPressureRatio.Operator != null)
          {
            AddIfNonNull(conditions, GetCriticalPressureRatio(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("CriticalPressureRatio"), targetEntity), criteria.CriticalPressureRatio.Ordering, criteria.CriticalPressureRatio.OrderRank);
          }
        }
        if (criteria.DischargeCoefficient != null)
        {
          if (criteria.DischargeCoefficient.Operator != null)
          {
            AddIfNonNull(conditions, GetDischargeCoefficient(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("DischargeCoefficient"), targetEntity), criteria.DischargeCoefficient.Ordering, criteria.DischargeCoefficient.OrderRank);
          }
        }
        // GasPhaseFlowCoefficient follows DischargeCoefficient here, after the GasExpansionFactor
        // handled earlier.
        if (criteria.GasPhaseFlowCoefficient != null)
        {
          if (criteria.GasPhaseFlowCoefficient.Operator != null)
          {
            AddIfNonNull(conditions, GetGasPhaseFlowCoefficient(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasPhaseFlowCoefficient"), targetEntity), criteria.GasPhaseFlowCoefficient.Ordering, criteria.GasPhaseFlowCoefficient.OrderRank);
          }
        }
        if (criteria.HeatCapacityRatio != null)
        {
          if (criteria.HeatCapacityRatio.Operator != null)
          {
            AddIfNonNull(conditions, GetHeatCapacityRatio(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("HeatCapacityRatio"), targetEntity), criteria.HeatCapacityRatio.Ordering, criteria.HeatCapacityRatio.OrderRank);
          }
        }
        // The four UseXxxForCriticalFlow flags are visited as a group here, between
        // HeatCapacityRatio and LiquidPhaseFlowCoefficient. Their int parameters take consecutive
        // indices when all four are filtered.
        if (criteria.UseFlowrateForCriticalFlow != null)
        {
          if (criteria.UseFlowrateForCriticalFlow.Operator != null)
          {
            AddIfNonNull(conditions, GetUseFlowrateForCriticalFlow(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseFlowrateForCriticalFlow"), targetEntity), criteria.UseFlowrateForCriticalFlow.Ordering, criteria.UseFlowrateForCriticalFlow.OrderRank);
          }
        }
        if (criteria.UsePressureRatioForCriticalFlow != null)
        {
          if (criteria.UsePressureRatioForCriticalFlow.Operator != null)
          {
            AddIfNonNull(conditions, GetUsePressureRatioForCriticalFlow(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UsePressureRatioForCriticalFlow"), targetEntity), criteria.UsePressureRatioForCriticalFlow.Ordering, criteria.UsePressureRatioForCriticalFlow.OrderRank);
          }
        }
        if (criteria.UseSonicDownstreamVelocityForCriticalFlow != null)
        {
          if (criteria.UseSonicDownstreamVelocityForCriticalFlow.Operator != null)
          {
            AddIfNonNull(conditions, GetUseSonicDownstreamVelocityForCriticalFlow(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseSonicDownstreamVelocityForCriticalFlow"), targetEntity), criteria.UseSonicDownstreamVelocityForCriticalFlow.Ordering, criteria.UseSonicDownstreamVelocityForCriticalFlow.OrderRank);
          }
        }
        if (criteria.UseSonicUpstreamVelocityForCriticalFlow != null)
        {
          if (criteria.UseSonicUpstreamVelocityForCriticalFlow.Operator != null)
          {
            AddIfNonNull(conditions, GetUseSonicUpstreamVelocityForCriticalFlow(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UseSonicUpstreamVelocityForCriticalFlow"), targetEntity), criteria.UseSonicUpstreamVelocityForCriticalFlow.Ordering, criteria.UseSonicUpstreamVelocityForCriticalFlow.OrderRank);
          }
        }
        // LiquidPhaseFlowCoefficient comes after the four flags, so its parameter index follows
        // theirs.
        if (criteria.LiquidPhaseFlowCoefficient != null)
        {
          if (criteria.LiquidPhaseFlowCoefficient.Operator != null)
          {
            AddIfNonNull(conditions, GetLiquidPhaseFlowCoefficient(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("LiquidPhaseFlowCoefficient"), targetEntity), criteria.LiquidPhaseFlowCoefficient.Ordering, criteria.LiquidPhaseFlowCoefficient.OrderRank);
          }
        }
        // SubCriticalCorrelation is another enum criterion that allows filtering only.
        if (criteria.SubCriticalCorrelation != null)
        {
          if (criteria.SubCriticalCorrelation.Operator != null)
          {
            AddIfNonNull(conditions, GetSubCriticalCorrelation(criteria, parameterBindings)); 
          }
          // Requesting any ordering on it throws NotSupportedException, after its condition and
          // binding were added.
          if (criteria.SubCriticalCorrelation.Ordering != Ordering.None)
          {
            throw new NotSupportedException();
          }
        }
        // Tolerance and UpstreamPipeID come next and bind doubles in that order.
        if (criteria.Tolerance != null)
        {
          if (criteria.Tolerance.Operator != null)
          {
            AddIfNonNull(conditions, GetTolerance(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("Tolerance"), targetEntity), criteria.Tolerance.Ordering, criteria.Tolerance.OrderRank);
          }
        }
        if (criteria.UpstreamPipeID != null)
        {
          if (criteria.UpstreamPipeID.Operator != null)
          {
            AddIfNonNull(conditions, GetUpstreamPipeID(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("UpstreamPipeID"), targetEntity), criteria.UpstreamPipeID.Ordering, criteria.UpstreamPipeID.OrderRank);
          }
        }
        // PrintDetailedCalculations is visited after UpstreamPipeID, ahead of the flow-rate
        // limits.
        if (criteria.PrintDetailedCalculations != null)
        {
          if (criteria.PrintDetailedCalculations.Operator != null)
          {
            AddIfNonNull(conditions, GetPrintDetailedCalculations(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("PrintDetailedCalculations"), targetEntity), criteria.PrintDetailedCalculations.Ordering, criteria.PrintDetailedCalculations.OrderRank);
          }
        }
        // The flow-rate limits are visited in the order gas, liquid, mass, water, oil, which sets
        // their parameter indices.
        if (criteria.GasFlowRateLimit != null)
        {
          if (criteria.GasFlowRateLimit.Operator != null)
          {
            AddIfNonNull(conditions, GetGasFlowRateLimit(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("GasFlowRateLimit"), targetEntity), criteria.GasFlowRateLimit.Ordering, criteria.GasFlowRateLimit.OrderRank);
          }
        }
        if (criteria.LiquidFlowRateLimit != null)
        {
          if (criteria.LiquidFlowRateLimit.Operator != null)
          {
            AddIfNonNull(conditions, GetLiquidFlowRateLimit(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("LiquidFlowRateLimit"), targetEntity), criteria.LiquidFlowRateLimit.Ordering, criteria.LiquidFlowRateLimit.OrderRank);
          }
        }
        if (criteria.MassFlowRateLimit != null)
        {
          if (criteria.MassFlowRateLimit.Operator != null)
          {
            AddIfNonNull(conditions, GetMassFlowRateLimit(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("MassFlowRateLimit"), targetEntity), criteria.MassFlowRateLimit.Ordering, criteria.MassFlowRateLimit.OrderRank);
          }
        }
        if (criteria.WaterFlowRateLimit != null)
        {
          if (criteria.WaterFlowRateLimit.Operator != null)
          {
            AddIfNonNull(conditions, GetWaterFlowRateLimit(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("WaterFlowRateLimit"), targetEntity), criteria.WaterFlowRateLimit.Ordering, criteria.WaterFlowRateLimit.OrderRank);
          }
        }
        if (criteria.OilFlowRateLimit != null)
        {
          if (criteria.OilFlowRateLimit.Operator != null)
          {
            AddIfNonNull(conditions, GetOilFlowRateLimit(criteria, parameterBindings)); 
          }
          
          {
            var targetEntity = GetSimpleTableReference("Root", Model.GetEntity("Choke"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(targetEntity.QueryEntity.GetAttribute("OilFlowRateLimit"), targetEntity), criteria.OilFlowRateLimit.Ordering, criteria.OilFlowRateLimit.OrderRank);
          }
        }
        // FlowRateLimitType is the last Choke criterion. Its condition is added first, and then
        // any ordering request throws NotSupportedException.
        if (criteria.FlowRateLimitType != null)
        {
          if (criteria.FlowRateLimitType.Operator != null)
          {
            AddIfNonNull(conditions, GetFlowRateLimitType(criteria, parameterBindings)); 
          }
          if (criteria.FlowRateLimitType.Ordering != Ordering.None)
          {
            throw new NotSupportedException();
          }
        }
        // Base criteria are processed after all the Choke ones, so their parameters take the
        // indices that follow the Choke parameters.
        retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
      
        // After the base call, the entry under Root in TableReferences is replaced with a new
        // simple reference to the Choke entity, so Root ends up bound to Choke whatever the base
        // stored there.
        TableReferences["Root"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Choke"), "Root");
        var queryEntity = Model.GetEntity("Choke");
        // Reads the Root reference back through GetSimpleTableReference after the replacement.
        var tableReference_0 = GetSimpleTableReference("Root", queryEntity);
        return retVal;
      }
    }
    #endregion
  }
}
