#region Using directives

//auto Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

//auto Using

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  #region Accessor

  /// <summary>
  /// FluidFlashOperationSeabedImplAccessor is the implementation accessor for IImplFluidFlashOperation mapped to 
  /// the Seabed data store.
  /// </summary>
  [Description("<b>FluidFlashOperationSeabedImplAccessor</b> is the implementation accessor for IImplFluidFlashOperation mapped to the Seabed data store.")]
  [ExcludeFromCodeCoverage]
  public class FluidFlashOperationSeabedImplAccessor : ImplAccessor<IImplFluidFlashOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    #region Constructors

    /// <summary>
    /// Private so that instances come only from Create. The three dependencies go unchanged to the
    /// ImplAccessor base, and the removal handler is then attached to the base ImplRemoving event.
    /// Because this is the only constructor, every accessor instance runs the facade veto check in
    /// HandleImplRemoving.
    /// </summary>
    private FluidFlashOperationSeabedImplAccessor(
      OdtDataSource dataSource,
      IDomainObjectHost host,
      IDomainObjectAssociationService<AbstractDOGObject> associationService)
      : base(dataSource, host, associationService)
    {
      // Subscribing here ties HandleImplRemoving to the base ImplRemoving event from construction
      // on. Any removal the base raises for an IImplFluidFlashOperation can then be cancelled
      // through e.SetCancelled before the base goes ahead.
      base.ImplRemoving += HandleImplRemoving;
    }

    /// <summary>
    /// Exposes the protected base OnImplRemoving to other types in this assembly and passes back
    /// its bool unchanged. What true or false means is decided by the base, which is also what
    /// raises the ImplRemoving event handled below.
    /// </summary>
    internal bool InvokeOnImplRemoving(IImplFluidFlashOperation impl)
    {
      return base.OnImplRemoving(impl);
    }

    /// <summary>
    /// Internal factory and the only way to build this accessor, since the constructor is private.
    /// It adds no checks of its own, so null arguments reach the base constructor as given.
    /// </summary>
    internal static FluidFlashOperationSeabedImplAccessor Create(
      OdtDataSource dataSource,
      IDomainObjectHost host,
      IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
      return new FluidFlashOperationSeabedImplAccessor(dataSource, host, associationService);
    }

    #endregion Constructors

    #region IAbstractEntityImplAccessor<IImplModelItem> Members

    /// <summary>
    /// Explicit interface member that lets this accessor serve callers that deal only in
    /// IImplModelItem. It forwards to the typed GetImpl, whose IImplFluidFlashOperation result
    /// converts implicitly to IImplModelItem.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    /// <summary>
    /// Forwards to the typed HasImpl, so the answer is the same whichever interface the caller
    /// holds.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    /// <summary>
    /// Forwards to the rootPart overload of MakeNewImpl below. That overload also registers the
    /// impl in ImplCache and requests its facade, so creation through this interface has the same
    /// effects as a direct call.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    #endregion

    #region IAbstractEntityImplAccessor<IImplOperation> Members

    /// <summary>
    /// Same forwarding as the IImplModelItem members, here for callers that work with the
    /// IImplOperation abstraction.
    /// </summary>
    IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
    {
      return GetImpl(id);
    }

    /// <summary>
    /// Forwards to the typed HasImpl, so both interface views report the same presence for a given
    /// DurableId.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id)
    {
      return HasImpl(id);
    }

    /// <summary>
    /// Forwards to the rootPart overload of MakeNewImpl, so registration and facade lookup happen
    /// here as well.
    /// </summary>
    IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return MakeNewImpl(rootPart);
    }

    #endregion

    #region Association ends, attributes, key structure

    /// <summary>
    /// Cache for the data-model type of this concrete impl. class.
    /// </summary>
    private static StringDataModelType m_DataModelType = new StringDataModelType("FluidFlashOperation");

    /// <summary>
    /// Returns the one static StringDataModelType, so all instances of this accessor report the
    /// same "FluidFlashOperation" type without building a new object on each read.
    /// </summary>
    protected override StringDataModelType DataModelType
    {
      get
      {
        return m_DataModelType;
      }
    }

    #region Primary key attributes

    /// <summary>
    /// If part name is null, then the value is based on attribute id.
    /// </summary>
    /// <remarks>A part name may correspondent to null if no property maps to it.</remarks>
    protected override bool GetPartAndAttributeForProperty(
      string propertyName,
      out string partName,
      out IList<string> attributeNames)
    {
      // Every match in this method sets partName to null, gives a single attribute name and
      // returns true. A null part name means, per the summary, that the value is found by
      // attribute id rather than in a named part. For example, "Operation_Id" gives (null,
      // ["Operation_Id"], true). The property names are compared with string ==, which is ordinal
      // and case-sensitive, so "operation_id" would not match here and would fall through to the
      // base.
      if ("Operation_Id" == propertyName)
      {
        partName = default(string);
        attributeNames = new string[] {"Operation_Id"};
        return true;
      }

      // From here to FlashType each scalar property maps to an attribute of the same name. For
      // example, "IsHydrate" gives (null, ["IsHydrate"], true).
      if ("FluidFlashOperationId" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"FluidFlashOperationId"};
        return true;
      }
      if ("IsFixedFlash" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"IsFixedFlash"};
        return true;
      }
      if ("IsHydrate" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"IsHydrate"};
        return true;
      }
      if ("IsTable" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"IsTable"};
        return true;
      }
      if ("MassEnthalpy" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"MassEnthalpy"};
        return true;
      }
      if ("MassEntropy" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"MassEntropy"};
        return true;
      }
      if ("MolarEnthalpy" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"MolarEnthalpy"};
        return true;
      }
      if ("MolarEntropy" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"MolarEntropy"};
        return true;
      }
      if ("MultiPhaseResultsMethod" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"MultiPhaseResultsMethod"};
        return true;
      }
      if ("NormalizeStandardFlowDensity" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"NormalizeStandardFlowDensity"};
        return true;
      }
      // Pressure and PressureUnit are mapped as two separate attributes, so matching the
      // "Pressure" property never touches the unit attribute.
      if ("Pressure" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"Pressure"};
        return true;
      }
      if ("PressureUnit" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"PressureUnit"};
        return true;
      }
      if ("Temperature" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"Temperature"};
        return true;
      }
      // FlashType is stored under its own name. The query code below treats it as text:
      // GetFlashType binds it as NVARCHAR after converting the FlashType values to strings.
      if ("FlashType" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"FlashType"};
        return true;
      }
      // The association properties start here. Their attribute name can differ from the property
      // name: "Condenser" maps to the "Condenser_Id" attribute, not "Condenser".
      if ("Condenser" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"Condenser_Id"};
        return true;
      }
      // "Convergence" maps to the attribute "object_id", which does not follow the Name_Id pattern
      // used by Condenser, FluidSet and InitialGuess.
      if ("Convergence" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"object_id"};
        return true;
      }
      // "FluidSet" resolves to the foreign-key style attribute "FluidSet_Id".
      if ("FluidSet" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"FluidSet_Id"};
        return true;
      }
      // "InitialGuess" resolves to "InitialGuess_Id".
      if ("InitialGuess" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"InitialGuess_Id"};
        return true;
      }
      // Injection, Jumper, MassBalance and WaxDeposition are looked up by their own names, with no
      // _Id suffix.
      if ("Injection" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"Injection"};
        return true;
      }
      if ("Jumper" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"Jumper"};
        return true;
      }
      if ("MassBalance" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"MassBalance"};
        return true;
      }
      if ("WaxDeposition" == propertyName)
      { 
        partName = default(string);
        attributeNames = new string[] {"WaxDeposition"};
        return true;
      }

      // Reached only when no name above matched, for example a property declared at the operation
      // level. The base then sets both out values and decides the return value.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    #endregion

    /// <summary>
    /// This type stores no data in separate parts, so no part conditions are produced.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(
      string partName,
      IModel metaModel,
      IStructuredQueryFactory queryFactory,
      ImplAccessor<IImplFluidFlashOperation>.GetSimpleTableReference getSimpleTableReference,
      IDictionary<string, ISimpleTableReference> tableReferences,
      IList<IValueOperand> parameterBindings,
      IList<IConditional> conditions,
      IList<IJoinedTableReference> joins,
      IList<string> otherAttributes)
    {
      // Looks up the FluidFlashOperation entity and requests the impl-class table reference
      // through the supplied delegate. The delegate's return value is discarded, so the call is
      // made only for its effect.
      var metaclassName = metaModel.GetEntity("FluidFlashOperation");
      getSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, metaclassName);
      // An empty array means this type adds no part conditions for any partName. The passed lists
      // for bindings, conditions, joins and other attributes are left untouched here.
      return new string[0];
    }

    #endregion

    #region Notification handlers

    /// <summary>
    /// Registered with the ImplRemoving event in the constructor; cancels the removal when the facade vetoes it.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplFluidFlashOperation> e)
    {
      // Looks up the facade for the impl being removed.
      var facade = Host.Admin.ToFacade<FluidFlashOperation>(e.Impl);
      // The cast goes through object, so the compiler does not check it. If the returned accessor
      // is not an Accessor<FluidFlashOperation, IImplFluidFlashOperation>, an InvalidCastException
      // is thrown at runtime. This cast runs before the null test on facade below.
      var facadeAccessor = (Accessor<FluidFlashOperation, IImplFluidFlashOperation>) (object) Host.Admin.GetFacadeAccessor(e.Impl);
      // Removal is cancelled only when a facade exists and its accessor's OnFacadeDeleting returns
      // false. With no facade, the event is left alone and the base removal goes ahead.
      if (null != facade && !facadeAccessor.OnFacadeDeleting(facade))
      {
        e.SetCancelled();
      }
    }

    #endregion

    #region Impl creation and deletion

    /// <summary>
    /// Overrides for specific impl created.
    /// </summary>
    /// <param name="initValuePairs"></param>
    /// <returns></returns>
    protected override IImplFluidFlashOperation MakeNewImpl(object[] initValuePairs)
    {
      // Builds a FluidFlashOperationSeabedImpl from initValuePairs, giving it this accessor's
      // Cache and DataSource. Unlike the rootPart overload, this one neither registers the impl in
      // ImplCache nor requests a facade.
      var newImpl = new FluidFlashOperationSeabedImpl(
        cache: Cache,
        implAccessor: this,
        dataSource: DataSource,
        initValuePairs: initValuePairs);

      return newImpl;
    }

    /// <summary>
    /// Overrides for specific impl created.
    /// </summary>
    /// <param name="rootPart"></param>
    /// <returns></returns>
    protected override IImplFluidFlashOperation MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      // rootPart is cast to DataObject. An IDictionaryObjectEx of any other concrete type causes
      // an InvalidCastException before any impl exists.
      IImplFluidFlashOperation impl = new FluidFlashOperationSeabedImpl(
        cache: Cache,
        implAccessor: this,
        dataSource: DataSource,
        rootPart: (DataObject) rootPart);

      // Track this new object
      ImplCache.Register(impl);

      // Runs after ImplCache.Register, so the impl is already tracked when its facade is
      // requested. The returned facade is discarded; the call is made only for its effect.
      Host.Admin.ToFacade<FluidFlashOperation>(impl);

      return impl;
    }

    /// <summary>
    /// Overrides for specific impl deleted.
    /// </summary>
    /// <param name="impl"></param>
    /// <returns></returns>
    public override bool DeleteImpl(IImplFluidFlashOperation impl)
    {
      // The && chain stops at the first false. If impl.IsGood is false, nothing is deleted and
      // false is returned. If the concrete Delete returns false, base.DeleteImpl is skipped. The
      // result is true only when all three steps succeed. The cast requires impl to be a
      // FluidFlashOperationSeabedImpl.
      return (
        // Delete executed.
        impl.IsGood
        && ((FluidFlashOperationSeabedImpl) impl).Delete()

        // Now proceed with the base-class(es).
        && base.DeleteImpl(impl)
        );
    }

    #endregion

    #region Query Support

    /// <summary>
    /// Overrides for specific query-processor created.
    /// </summary>
    /// <param name="metaModel"></param>
    /// <returns></returns>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
      // Each call returns a new QueryProcessor bound to the given metaModel, so no query state is
      // shared between processors built here.
      return new QueryProcessor(metaModel);
    }

    #region Specific-subtype query support

    /// <summary>
    /// Query processor that turns fluid flash operation criteria into query conditions.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
    {
      ///<summary>
      ///Constructor
      ///</summary>
      public QueryProcessor(IModel metaModel)
        : base(metaModel)
      {
      }

      /// <summary>
      /// Names the root entity this processor queries; the getters and key operands below use the
      /// same entity name.
      /// </summary>
      protected override string RootEntityTypeName { get { return "FluidFlashOperation"; } }

      /// <summary>
      /// Only one concrete subtype is reported, so queries built here cover FluidFlashOperation
      /// rows alone. The static array is returned directly, so callers must not change its
      /// contents.
      /// </summary>
      protected override string[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }

      private static string[] ms_ConcreteSubtypeNames = new string[] {"FluidFlashOperation"};

      #region Helpers to make attribute predicates

      protected IConditional GetFlashType(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Starts as null. On the unary path it is replaced and returned at once; otherwise it
        // holds the binary predicate built below.
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        // IS_NULL and IS_NOT_NULL give a one-operand predicate on the FlashType attribute and add
        // nothing to parameterBindings, so the binding count stays the same.
        if (criteria.FlashType.Operator == PredicateOperator.IS_NULL || criteria.FlashType.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FlashType"), tableReference), criteria.FlashType.Operator);
          return result;
        }

        if (criteria.FlashType.Operator == PredicateOperator.BETWEEN || criteria.FlashType.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        // The parameter operand takes its index from parameterBindings.Count before anything is
        // added here. The value appended below therefore lands at exactly that index. For example,
        // with 2 bindings already present, the operand uses index 2 and the new value becomes
        // parameterBindings[2]. NVARCHAR matches the string form that ConvertToString produces for
        // the enum.
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FlashType"), tableReference),
          criteria.FlashType.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ""));
        

        // For set constraints, each FlashType is converted to its string form in list order, and
        // the whole array is bound as one value. Two values give a String[2] and one added
        // binding. The cast needs SetConstraintValues to be a List<FlashType>.
        if(null != criteria.FlashType.SetConstraintValues) {
          var convertedValues = new String[criteria.FlashType.SetConstraintValues.Count];
          var list = (List<FlashType>) criteria.FlashType.SetConstraintValues;
          for(var idx = 0; idx < criteria.FlashType.SetConstraintValues.Count; ++ idx) {
            convertedValues[idx] = FluidFlashOperationSeabedImpl.ConvertToString(list[idx]);
          }

          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(convertedValues)));
        }
        else {
          // With no set, the single constraint value is converted to a string and bound, again
          // adding exactly one binding.
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  FluidFlashOperationSeabedImpl.ConvertToString(criteria.FlashType.SingletonConstraintValue))));
        }
        // At this point exactly one binding was added for the parameter operand, which keeps the
        // indices of later predicates in step.
        return result;
      }

      /// <summary>
      /// Same steps as GetFlashType, but the attribute is MassEnthalpy and the parameter is typed
      /// DOUBLE. Numbers are bound as they are, with no string conversion.
      /// </summary>
      protected IConditional GetMassEnthalpy(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        if (criteria.MassEnthalpy.Operator == PredicateOperator.IS_NULL || criteria.MassEnthalpy.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MassEnthalpy"), tableReference), criteria.MassEnthalpy.Operator);
          return result;
        }

        if (criteria.MassEnthalpy.Operator == PredicateOperator.BETWEEN || criteria.MassEnthalpy.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MassEnthalpy"), tableReference),
          criteria.MassEnthalpy.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
        

        // A set constraint is cast to Double[] and bound as one value. Any other collection type
        // for SetConstraintValues throws InvalidCastException at this cast.
        if(null != criteria.MassEnthalpy.SetConstraintValues) {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue((Double[]) criteria.MassEnthalpy.SetConstraintValues)));
        }
        else {
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(criteria.MassEnthalpy.SingletonConstraintValue)));
        }
        return result;
      }

      /// <summary>
      /// MassEntropy version of the numeric getter: a unary predicate for the null tests, otherwise
      /// a binary predicate with one DOUBLE parameter taken at the current binding index.
      /// </summary>
      protected IConditional GetMassEntropy(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        if (criteria.MassEntropy.Operator == PredicateOperator.IS_NULL || criteria.MassEntropy.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MassEntropy"), tableReference), criteria.MassEntropy.Operator);
          return result;
        }

        if (criteria.MassEntropy.Operator == PredicateOperator.BETWEEN || criteria.MassEntropy.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MassEntropy"), tableReference),
          criteria.MassEntropy.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
        

        if(null != criteria.MassEntropy.SetConstraintValues) {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue((Double[]) criteria.MassEntropy.SetConstraintValues)));
        }
        else {
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(criteria.MassEntropy.SingletonConstraintValue)));
        }
        return result;
      }

      /// <summary>
      /// MolarEnthalpy version of the same numeric pattern; each non-unary call adds exactly one
      /// binding.
      /// </summary>
      protected IConditional GetMolarEnthalpy(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        if (criteria.MolarEnthalpy.Operator == PredicateOperator.IS_NULL || criteria.MolarEnthalpy.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MolarEnthalpy"), tableReference), criteria.MolarEnthalpy.Operator);
          return result;
        }

        if (criteria.MolarEnthalpy.Operator == PredicateOperator.BETWEEN || criteria.MolarEnthalpy.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MolarEnthalpy"), tableReference),
          criteria.MolarEnthalpy.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
        

        if(null != criteria.MolarEnthalpy.SetConstraintValues) {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue((Double[]) criteria.MolarEnthalpy.SetConstraintValues)));
        }
        else {
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(criteria.MolarEnthalpy.SingletonConstraintValue)));
        }
        return result;
      }

      /// <summary>
      /// MolarEntropy version; a set constraint becomes one Double[] binding, a singleton becomes
      /// one double binding.
      /// </summary>
      protected IConditional GetMolarEntropy(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        if (criteria.MolarEntropy.Operator == PredicateOperator.IS_NULL || criteria.MolarEntropy.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MolarEntropy"), tableReference), criteria.MolarEntropy.Operator);
          return result;
        }

        if (criteria.MolarEntropy.Operator == PredicateOperator.BETWEEN || criteria.MolarEntropy.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MolarEntropy"), tableReference),
          criteria.MolarEntropy.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
        

        if(null != criteria.MolarEntropy.SetConstraintValues) {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue((Double[]) criteria.MolarEntropy.SetConstraintValues)));
        }
        else {
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(criteria.MolarEntropy.SingletonConstraintValue)));
        }
        return result;
      }

      /// <summary>
      /// Pressure version. The operand index is read before the Add, so for example a first call on
      /// empty bindings refers to index 0.
      /// </summary>
      protected IConditional GetPressure(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Pressure"), tableReference), criteria.Pressure.Operator);
          return result;
        }

        if (criteria.Pressure.Operator == PredicateOperator.BETWEEN || criteria.Pressure.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Pressure"), tableReference),
          criteria.Pressure.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
        

        if(null != criteria.Pressure.SetConstraintValues) {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue((Double[]) criteria.Pressure.SetConstraintValues)));
        }
        else {
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
        }
        return result;
      }

      /// <summary>
      /// Temperature version, identical in shape to the other numeric getters, which keeps the
      /// binding indices consistent across them.
      /// </summary>
      protected IConditional GetTemperature(FluidFlashOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional result = default(IConditional);
        ISimpleTableReference tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
        
        
        if (criteria.Temperature.Operator == PredicateOperator.IS_NULL || criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
        { 
          result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Temperature"), tableReference), criteria.Temperature.Operator);
          return result;
        }

        if (criteria.Temperature.Operator == PredicateOperator.BETWEEN || criteria.Temperature.Operator == PredicateOperator.NOT_BETWEEN)
        {
          return result;
        }
        
        result = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Temperature"), tableReference),
          criteria.Temperature.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
        

        if(null != criteria.Temperature.SetConstraintValues) {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue((Double[]) criteria.Temperature.SetConstraintValues)));
        }
        else {
          parameterBindings
            .Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
        }
        return result;
      }
      #endregion

      #region Specific impl. intrinsics

      /// <summary>
      /// Gets the primary key attribute operands of the implementation table.
      /// </summary>
      /// <returns></returns>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        // The key is the single Operation_Id attribute on the impl-class table, the same attribute
        // that GetPartAndAttributeForProperty gives for "Operation_Id".
        var metaclassName = Model.GetEntity("FluidFlashOperation");
        return new IOperand[1]
        {
          StarfishQueryFactory.CreateAttributeOperand(metaclassName.GetAttribute("Operation_Id"), GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, metaclassName)),
        };
      }
      #endregion

      #region Specific impl. queries
      /// <summary>
      /// Adds filter conditions and orderings for this type's own criteria, then lets the base add
      /// operation-level ones. Parameter indices are handed out by position in parameterBindings,
      /// so the fixed order below (Pressure, Temperature, MassEnthalpy, MassEntropy, MolarEnthalpy,
      /// MolarEntropy, FlashType, then base) decides which binding each placeholder refers to.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        var structuredQueryFactory = new StructuredQueryFactory();
        // The criteria must be FluidFlashOperationAccessor.QueryCriteria; any other
        // AbstractQueryCriteria throws InvalidCastException here.
        var criteria = (FluidFlashOperationAccessor.QueryCriteria) xcriteria;

        var bSucceeded = true;


        // A Pressure criterion with a null Operator still reaches the ordering step, so a
        // criterion can sort results without filtering them. Only when Operator is set does a
        // condition get built and its parameter bound.
        if (null != criteria.Pressure)
        {
          if (null != criteria.Pressure.Operator)
          {
            // Worked order: if both Pressure and Temperature carry singleton values and the
            // bindings start empty, Pressure takes index 0 and Temperature index 1.
            AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
          }

          var tableReferenceEx = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEx.QueryEntity.GetAttribute("Pressure"), tableReferenceEx), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
        }
        // Temperature follows Pressure and takes the next free binding index.
        if (null != criteria.Temperature)
        {
          if (null != criteria.Temperature.Operator)
          {
            AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
          }

          var tableReferenceEx = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEx.QueryEntity.GetAttribute("Temperature"), tableReferenceEx), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
        }
        // The enthalpy and entropy blocks follow the same filter-then-order steps. Each adds at
        // most one condition and one binding.
        if (null != criteria.MassEnthalpy)
        {
          if (null != criteria.MassEnthalpy.Operator)
          {
            AddIfNonNull(conditions, GetMassEnthalpy(criteria, parameterBindings));
          }

          var tableReferenceEx = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEx.QueryEntity.GetAttribute("MassEnthalpy"), tableReferenceEx), criteria.MassEnthalpy.Ordering, criteria.MassEnthalpy.OrderRank);
        }
        if (null != criteria.MassEntropy)
        {
          if (null != criteria.MassEntropy.Operator)
          {
            AddIfNonNull(conditions, GetMassEntropy(criteria, parameterBindings));
          }

          var tableReferenceEx = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEx.QueryEntity.GetAttribute("MassEntropy"), tableReferenceEx), criteria.MassEntropy.Ordering, criteria.MassEntropy.OrderRank);
        }
        if (null != criteria.MolarEnthalpy)
        {
          if (null != criteria.MolarEnthalpy.Operator)
          {
            AddIfNonNull(conditions, GetMolarEnthalpy(criteria, parameterBindings));
          }

          var tableReferenceEx = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEx.QueryEntity.GetAttribute("MolarEnthalpy"), tableReferenceEx), criteria.MolarEnthalpy.Ordering, criteria.MolarEnthalpy.OrderRank);
        }
        if (null != criteria.MolarEntropy)
        {
          if (null != criteria.MolarEntropy.Operator)
          {
            AddIfNonNull(conditions, GetMolarEntropy(criteria, parameterBindings));
          }

          var tableReferenceEx = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, Model.GetEntity("FluidFlashOperation"));
          AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReferenceEx.QueryEntity.GetAttribute("MolarEntropy"), tableReferenceEx), criteria.MolarEntropy.Ordering, criteria.MolarEntropy.OrderRank);
        }
      
        // FlashType is handled after all numeric criteria, so its binding comes after theirs.
        if (null != criteria.FlashType)
        {
          if (null != criteria.FlashType.Operator)
          {
            AddIfNonNull(conditions, GetFlashType(criteria, parameterBindings));
          }
          if (Ordering.None != criteria.FlashType.Ordering)
          {
            throw new System.NotImplementedException();
          }
        }

        // The base adds its conditions and bindings after those above. Its result becomes the
        // return value, replacing the initial true.
        bSucceeded = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
        // Stores a new simple table reference for the impl-class table under IMPLCLASS_TABLE_NAME.
        // This replaces whatever reference was kept under that key while the conditions above were
        // built.
        TableReferences[IAccessor.IMPLCLASS_TABLE_NAME] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("FluidFlashOperation"), IAccessor.IMPLCLASS_TABLE_NAME);

        var metaclassName = Model.GetEntity("FluidFlashOperation");
        var tableReference = GetSimpleTableReference(IAccessor.IMPLCLASS_TABLE_NAME, metaclassName);

        return bSucceeded;
      }
      #endregion
    }

    #endregion

    #endregion
  }

  #endregion
}
