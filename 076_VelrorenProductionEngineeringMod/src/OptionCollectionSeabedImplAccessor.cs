/*
 * Maps option-collection objects onto the single "UdpEntity" entity of a structured data source
 * and turns query criteria for them into conditions, parameter bindings and orderings. The outer
 * accessor builds impl objects from initial property/value pairs or from an existing
 * dictionary-backed row, and deletes an impl only when several checks pass in order. Its
 * ImplRemoving handler, attached in the constructor, lets the facade accessor veto a removal. The
 * nested QueryProcessor handles the criteria: each field builds its own conditional on the one
 * table alias "T0". Each bound value is appended to parameterBindings right after the parameter
 * operand that uses its index, so the order in which fields are processed fixes the parameter
 * positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Accessor for IImplOptionCollection objects; the query processor below uses the same entity
    /// name as DataModelType.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>OptionCollectionSeabedImplAccessor</b> is the implementation accessor" +
      " for IImplOptionCollection mapped to the Seabed data store.")]
    public class OptionCollectionSeabedImplAccessor :
        ImplAccessor<IImplOptionCollection>
    {
        /// <summary>
        /// Shared by all instances; DataModelType returns this one object rather than a new one per
        /// call.
        /// </summary>
        static private StringDataModelType
      ms_DataModelType = new StringDataModelType(@"UdpEntity");

        /// <summary>
        /// Private, so instances come only from Create; the OdtDataSource is cast to
        /// IStructuredDataSource, and that cast throws InvalidCastException at run time if the
        /// object does not implement the interface.
        /// </summary>
        private OptionCollectionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
          IDomainObjectAssociationService<AbstractDOGObject> associationService)
          : base((IStructuredDataSource)dataSource, host, associationService)
        {
            // Register an event handler that lets the facade accessor
            // cancel the removal of an impl that is about to
            // be deleted 
            this.ImplRemoving +=
              OnImplRemovingHandler;
        }

        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Lets internal callers raise the protected base OnImplRemoving for an impl and get its
        /// result. OnImplRemovingHandler is subscribed in the constructor, so it takes part in
        /// every such raise.
        /// </summary>
        internal bool RaiseImplRemoving(
          IImplOptionCollection sender)
        {
            return base.OnImplRemoving(sender);
        }

        /// <summary>
        /// Single entry point for construction; it passes its arguments straight to the private
        /// constructor.
        /// </summary>
        static internal OptionCollectionSeabedImplAccessor
          Create(OdtDataSource dataSource,
          IDomainObjectHost host,
          IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new OptionCollectionSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Maps a facade property to its storage location. Each of the five audit and key
        /// properties lives on the root part (partName null) in one attribute of the same name. The
        /// == comparison is ordinal and case-sensitive. Example: "InsertDate" yields (null,
        /// ["InsertDate"], true), while "insertDate" or "Options" falls through to the false
        /// result.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(
          string propertyName, out string partName, out IList<string> attributeNames)
        {
            // OptionCollection optionCollection 0 n
            if(@"Id"==propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {"Id"};
                return true;
            }
            if(@"InsertUser"==propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {"InsertUser"};
                return true;
            }
            if(@"InsertDate"==propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {"InsertDate"};
                return true;
            }
            if(@"UpdateUser"==propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {"UpdateUser"};
                return true;
            }
            if(@"UpdateDate"==propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {"UpdateDate"};
                return true;
            }
            // An unmatched name gets string.Empty and an empty list rather than null. This keeps
            // it apart from the null part name used for root attributes and ensures both out
            // values are always assigned.
            partName = string.Empty;
            attributeNames = new List<string>();
            return false;
        }

        /// <summary>
        /// Resolves the entity and the "T0" alias through the supplied callback but returns an
        /// empty array. It adds nothing to parameterBindings, conditions, joins or otherAttributes
        /// for any part name.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
          string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
          IDictionary<string, ISimpleTableReference> tableReferences,
          IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
          IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity
              = metaModel.GetEntity(@"UdpEntity");
            ISimpleTableReference
              tableAlias0 = getSimpleTableReference("T0", entity);
            string.IsNullOrEmpty(partName);
    return new string[]
    {
    };
  }

    /// <summary>
    /// Asks the facade accessor whether the facade may be deleted and cancels the removal if it
    /// refuses. The accessor cast runs before the facade null check, so whenever this handler fires
    /// the host must return an accessor of exactly this generic type, or an InvalidCastException is
    /// thrown.
    /// </summary>
    private void OnImplRemovingHandler(
          object sender, ImplDeletingEventArgs<IImplOptionCollection> arg)
        {
            OptionCollection facade = this.Host.Admin.ToFacade<OptionCollection>(arg.Impl);
            Accessor<OptionCollection, IImplOptionCollection> localAccessor = (Accessor<OptionCollection, IImplOptionCollection>)this.Host.Admin.GetFacadeAccessor(arg.Impl);
            // With no facade for the impl there is nothing to ask, and the removal goes ahead
            // uncancelled.
            if (facade != null)
            {
                if (!localAccessor.OnFacadeDeleting(facade))
                {
                    arg.SetCancelled();
                }
            }
        }

    /// <param name="initValuePairs">Array of property="name",value objects.</param>
    /// <returns>An instance of IImplOptionCollection</returns>
    protected override IImplOptionCollection MakeNewImpl(object[] initValuePairs)
    {
      // Unlike the overload below, this overload neither registers the new impl in ImplCache nor
      // asks the host for its facade.
      return new OptionCollectionSeabedImpl(Cache, this, DataSource, initValuePairs);
    }

    /// <param name="rootPart">The DataObject wrapper around the underlying entity type.</param>
    /// <returns>An instance of IImplOptionCollection</returns>
    protected override IImplOptionCollection MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      // Wraps an existing row. The impl is registered in ImplCache first, and only then passed to
      // ToFacade. The value ToFacade returns is not kept; the caller gets the impl.
      var result = new OptionCollectionSeabedImpl(Cache, this, DataSource,
        (IDictionaryObject)rootPart);
      this.ImplCache.Register(result);
      this.Host.Admin.ToFacade<OptionCollection>(result);
      return result;
    }

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // A fresh processor is built per call and bound to the given meta model.
            return new OptionCollectionSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>
        /// Short-circuit order matters: an impl that is not IsGood returns false without any delete
        /// attempt, and if the impl's own Delete fails the base DeleteImpl is never reached. A
        /// non-OptionCollectionSeabedImpl argument that is IsGood makes the cast throw.
        /// </summary>
        public override bool DeleteImpl(IImplOptionCollection impl)
        {
            return impl.IsGood &&
              ((OptionCollectionSeabedImpl)impl).Delete() &&
              base.DeleteImpl(impl);
        }

    /// <summary>
    /// This class processes seabed queries of form "FROM OptionCollection".<br/>
    /// It knows how to turn query criteria into query conditions
    /// which will retrieve the appropriate objects.<br/>
    /// </summary>
    [ExcludeFromCodeCoverage]
        internal class QueryProcessor :
        AbstractQueryProcessor
    {
    public QueryProcessor(IModel metaModel) : base(metaModel) { }

        /// <summary>
        /// Root entity every criterion resolves against; it is the same name the outer accessor
        /// maps to.
        /// </summary>
        protected override string RootEntityTypeName
        {
            get { return @"UdpEntity"; }
        }

        /// <summary>
        /// Only one concrete subtype exists, namely the root entity itself.
        /// </summary>
        protected override string[] GetConcreteSubtypeNames()
        {
            return ms_ConcreteSubtypeNames;
        }

    /// <summary>
    /// Builds the Id condition in one of three ways. IS_NULL and IS_NOT_NULL give a unary predicate
    /// and bind nothing. BETWEEN and NOT_BETWEEN give null, so the caller adds no condition. Any
    /// other operator gives a binary predicate whose parameter index is the current binding count,
    /// with exactly one value then appended at that index. Example: with two bindings already
    /// present, the operand refers to index 2 and the Id value becomes bindings[2].
    /// </summary>
    protected IConditional GetId(
      OptionCollectionAccessor.QueryCriteria criteria,
      IList<IValueOperand> parameterBindings)
    {
      IConditional conditional = null;
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference referenceToEntity0 =
        this.GetSimpleTableReference("T0", entity0);
      if (PredicateOperator.IS_NULL == criteria.Id.Operator
        || PredicateOperator.IS_NOT_NULL == criteria.Id.Operator)
      {
        conditional = StarfishQueryFactory.CreatePredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("Id"), referenceToEntity0),
          criteria.Id.Operator);
      }
      else if (PredicateOperator.BETWEEN != criteria.Id.Operator
        && PredicateOperator.NOT_BETWEEN != criteria.Id.Operator)
      {
        conditional = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("Id"), referenceToEntity0),
          criteria.Id.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
            QueryDataTypes.INTEGER, default(string)));
        // A set constraint such as an IN list is bound as one int[] value. The cast requires the
        // stored collection to really be an int[].
        if (criteria.Id.SetConstraintValues != null)
        {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
                (int[])criteria.Id.SetConstraintValues)));
        }
        else
        {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
                criteria.Id.SingletonConstraintValue)));
        }
      }
      return conditional;
    }

    /// <summary>
    /// Same three-way scheme as GetId, typed as DATE. Set constraints must be a DateTime[] for the
    /// cast to succeed.
    /// </summary>
    protected IConditional GetInsertDate(
      OptionCollectionAccessor.QueryCriteria criteria,
      IList<IValueOperand> parameterBindings)
    {
      IConditional conditional = null;
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference referenceToEntity0 =
        this.GetSimpleTableReference("T0", entity0);
      if (PredicateOperator.IS_NULL == criteria.InsertDate.Operator
        || PredicateOperator.IS_NOT_NULL == criteria.InsertDate.Operator)
      {
        conditional = StarfishQueryFactory.CreatePredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("InsertDate"), referenceToEntity0),
          criteria.InsertDate.Operator);
      }
      else if (PredicateOperator.BETWEEN != criteria.InsertDate.Operator
        && PredicateOperator.NOT_BETWEEN != criteria.InsertDate.Operator)
      {
        conditional = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("InsertDate"), referenceToEntity0),
          criteria.InsertDate.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
            QueryDataTypes.DATE, default(string)));
        if (criteria.InsertDate.SetConstraintValues != null)
        {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
                (DateTime[])criteria.InsertDate.SetConstraintValues)));
        }
        else
        {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
                criteria.InsertDate.SingletonConstraintValue)));
        }
      }
      return conditional;
    }

    /// <summary>
    /// Same three-way scheme as GetId for an NVARCHAR column, with an extra case-insensitive mode.
    /// That mode wraps the column in UPPER and upper-cases every bound value with ToUpper, which
    /// uses the current culture. Example: criterion "smith" binds "SMITH", which matches a stored
    /// "Smith" once the column is upper-cased.
    /// </summary>
    protected IConditional GetInsertUser(
      OptionCollectionAccessor.QueryCriteria criteria,
      IList<IValueOperand> parameterBindings)
    {
      IConditional conditional = null;
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference referenceToEntity0 =
        this.GetSimpleTableReference("T0", entity0);
      if (PredicateOperator.IS_NULL == criteria.InsertUser.Operator
        || PredicateOperator.IS_NOT_NULL == criteria.InsertUser.Operator)
      {
        conditional = StarfishQueryFactory.CreatePredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("InsertUser"), referenceToEntity0),
          criteria.InsertUser.Operator);
      }
      else if (PredicateOperator.BETWEEN != criteria.InsertUser.Operator
        && PredicateOperator.NOT_BETWEEN != criteria.InsertUser.Operator)
      {
        // A case-insensitive comparison needs both sides upper-cased. Upper-casing only the column
        // or only the value would make mixed-case matches fail.
        if (criteria.InsertUser.IsCaseInsensitive)
        {
          conditional = StarfishQueryFactory.CreateBinaryPredicate(
            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
              StarfishQueryFactory.CreateAttributeOperand(
                referenceToEntity0.QueryEntity.GetAttribute("InsertUser"), referenceToEntity0)),
            criteria.InsertUser.Operator,
            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
              QueryDataTypes.NVARCHAR, default(string)));
          if (criteria.InsertUser.SetConstraintValues != null)
          {
            // The values are copied into a new array before upper-casing, so the caller's criteria
            // collection keeps its original casing. Each element must be non-null or ToUpper
            // throws.
            string[] upperSetConstraint = new string[criteria.InsertUser.SetConstraintValues.Count];
            criteria.InsertUser.SetConstraintValues.CopyTo(upperSetConstraint, 0);
            for (int j = 0; j < upperSetConstraint.Length; j++)
            {
              upperSetConstraint[j] = upperSetConstraint[j].ToUpper();
            }
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(upperSetConstraint)));
          }
          else
          {
            // A null singleton value throws NullReferenceException here, whereas the
            // case-sensitive branch below would bind it as given.
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  criteria.InsertUser.SingletonConstraintValue.ToUpper())));
          }
        }
        else
        {
          conditional = StarfishQueryFactory.CreateBinaryPredicate(
            StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("InsertUser"), referenceToEntity0),
            criteria.InsertUser.Operator,
            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
              QueryDataTypes.NVARCHAR, default(string)));
          if (criteria.InsertUser.SetConstraintValues != null)
          {
            // Case-sensitive set constraints are bound without copying; the stored collection must
            // be a string[] for the cast to succeed.
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  (string[])criteria.InsertUser.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  criteria.InsertUser.SingletonConstraintValue)));
          }
        }
      }
      return conditional;
    }

    protected IConditional GetOptions(
      OptionCollectionAccessor.QueryCriteria criteria,
      IList<IValueOperand> parameterBindings)
    {
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference referenceToEntity0 =
        this.GetSimpleTableReference("T0", entity0);
      IModel myModel = this.Model;
      return null;
    }

    /// <summary>
    /// Mirrors GetInsertDate for the UpdateDate column, with DATE typing and DateTime[] for set
    /// constraints.
    /// </summary>
    protected IConditional GetUpdateDate(
      OptionCollectionAccessor.QueryCriteria criteria,
      IList<IValueOperand> parameterBindings)
    {
      IConditional conditional = null;
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference referenceToEntity0 =
        this.GetSimpleTableReference("T0", entity0);
      if (PredicateOperator.IS_NULL == criteria.UpdateDate.Operator
        || PredicateOperator.IS_NOT_NULL == criteria.UpdateDate.Operator)
      {
        conditional = StarfishQueryFactory.CreatePredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("UpdateDate"), referenceToEntity0),
          criteria.UpdateDate.Operator);
      }
      else if (PredicateOperator.BETWEEN != criteria.UpdateDate.Operator
        && PredicateOperator.NOT_BETWEEN != criteria.UpdateDate.Operator)
      {
        conditional = StarfishQueryFactory.CreateBinaryPredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("UpdateDate"), referenceToEntity0),
          criteria.UpdateDate.Operator,
          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
            QueryDataTypes.DATE, default(string)));
        if (criteria.UpdateDate.SetConstraintValues != null)
        {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
                (DateTime[])criteria.UpdateDate.SetConstraintValues)));
        }
        else
        {
          parameterBindings.Add(
            StarfishQueryFactory.CreateValueOperand(
              StarfishQueryFactory.CreateDataValue(
                criteria.UpdateDate.SingletonConstraintValue)));
        }
      }
      return conditional;
    }

    /// <summary>
    /// Mirrors GetInsertUser for the UpdateUser column, including the UPPER wrapping and the
    /// culture-sensitive upper-casing of copied set values.
    /// </summary>
    protected IConditional GetUpdateUser(
      OptionCollectionAccessor.QueryCriteria criteria,
      IList<IValueOperand> parameterBindings)
    {
      IConditional conditional = null;
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference referenceToEntity0 =
        this.GetSimpleTableReference("T0", entity0);
      if (PredicateOperator.IS_NULL == criteria.UpdateUser.Operator
        || PredicateOperator.IS_NOT_NULL == criteria.UpdateUser.Operator)
      {
        conditional = StarfishQueryFactory.CreatePredicate(
          StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("UpdateUser"), referenceToEntity0),
          criteria.UpdateUser.Operator);
      }
      else if (PredicateOperator.BETWEEN != criteria.UpdateUser.Operator
        && PredicateOperator.NOT_BETWEEN != criteria.UpdateUser.Operator)
      {
        if (criteria.UpdateUser.IsCaseInsensitive)
        {
          conditional = StarfishQueryFactory.CreateBinaryPredicate(
            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
              StarfishQueryFactory.CreateAttributeOperand(
                referenceToEntity0.QueryEntity.GetAttribute("UpdateUser"), referenceToEntity0)),
            criteria.UpdateUser.Operator,
            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
              QueryDataTypes.NVARCHAR, default(string)));
          // Copying first leaves the criteria's own set values untouched; null elements would make
          // ToUpper throw.
          if (criteria.UpdateUser.SetConstraintValues != null)
          {
            string[] upperSetConstraint = new string[criteria.UpdateUser.SetConstraintValues.Count];
            criteria.UpdateUser.SetConstraintValues.CopyTo(upperSetConstraint, 0);
            for (int j = 0; j < upperSetConstraint.Length; j++)
            {
              upperSetConstraint[j] = upperSetConstraint[j].ToUpper();
            }
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(upperSetConstraint)));
          }
          else
          {
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
          }
        }
        else
        {
          conditional = StarfishQueryFactory.CreateBinaryPredicate(
            StarfishQueryFactory.CreateAttributeOperand(referenceToEntity0.QueryEntity.GetAttribute("UpdateUser"), referenceToEntity0),
            criteria.UpdateUser.Operator,
            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
              QueryDataTypes.NVARCHAR, default(string)));
          if (criteria.UpdateUser.SetConstraintValues != null)
          {
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  (string[])criteria.UpdateUser.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(
              StarfishQueryFactory.CreateValueOperand(
                StarfishQueryFactory.CreateDataValue(
                  criteria.UpdateUser.SingletonConstraintValue)));
          }
        }
      }
      return conditional;
    }

    /// <summary>
    /// The key is the single Id attribute on alias "T0", obtained through the base
    /// GetSimpleTableReference.
    /// </summary>
    public override IOperand[] GetPrimaryKeyAttributes()
    {
      IEntityDefinition entity0
        = this.Model.GetEntity(@"UdpEntity");
      return new IOperand[]
      {
        StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("Id"), base.GetSimpleTableReference("T0", entity0))
      };
    }

    /// <summary>
    /// Walks the criteria fields in a fixed order: Id, InsertUser, InsertDate, UpdateUser,
    /// UpdateDate, Options. That order decides the parameter indices. Example: Id = 5 together with
    /// UpdateDate &gt; d gives bindings [5, d] at indices 0 and 1. The success flag is never
    /// changed, so the method returns true whenever it completes.
    /// </summary>
    public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
      IList<IValueOperand> parameterBindings)
    {
      IStructuredQueryFactory metaQueryFactory =
        new StructuredQueryFactory();
      // The cast throws InvalidCastException if another accessor's criteria type is passed in.
      var criteria = (OptionCollectionAccessor.QueryCriteria)xcriteria;
      bool success = true;
      // OptionCollection optionCollection 0 n
      if (null != criteria.Id)
      {
        // A null operator skips the condition, but the ordering below is still applied. A field
        // can therefore sort results without filtering them.
        if (null != criteria.Id.Operator)
        {
          this.AddIfNonNull(conditions, GetId(criteria, parameterBindings));
        }
        ISimpleTableReference __alias0;
        IEntityDefinition __aliasEntity0
          = this.Model.GetEntity(@"UdpEntity");
        __alias0 = this.GetSimpleTableReference("T0", __aliasEntity0);
        // The field's Ordering and OrderRank are passed on together; the rank is expected to place
        // this column among the other ordered fields.
        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(__alias0.QueryEntity.GetAttribute("Id"), __alias0),
          criteria.Id.Ordering, criteria.Id.OrderRank);
      }
      // Every field from here on resolves to the same "T0" alias, so all conditions and orderings
      // refer to one table without joins.
      if (null != criteria.InsertUser)
      {
        if (null != criteria.InsertUser.Operator)
        {
          this.AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
        }
        ISimpleTableReference __alias1;
        IEntityDefinition __aliasEntity0
          = this.Model.GetEntity(@"UdpEntity");
        __alias1 = this.GetSimpleTableReference("T0", __aliasEntity0);
        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(__alias1.QueryEntity.GetAttribute("InsertUser"), __alias1),
          criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
      }
      if (null != criteria.InsertDate)
      {
        if (null != criteria.InsertDate.Operator)
        {
          this.AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
        }
        ISimpleTableReference __alias2;
        IEntityDefinition __aliasEntity0
          = this.Model.GetEntity(@"UdpEntity");
        __alias2 = this.GetSimpleTableReference("T0", __aliasEntity0);
        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(__alias2.QueryEntity.GetAttribute("InsertDate"), __alias2),
          criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
      }
      if (null != criteria.UpdateUser)
      {
        if (null != criteria.UpdateUser.Operator)
        {
          this.AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
        }
        ISimpleTableReference __alias3;
        IEntityDefinition __aliasEntity0
          = this.Model.GetEntity(@"UdpEntity");
        __alias3 = this.GetSimpleTableReference("T0", __aliasEntity0);
        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(__alias3.QueryEntity.GetAttribute("UpdateUser"), __alias3),
          criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
      }
      if (null != criteria.UpdateDate)
      {
        if (null != criteria.UpdateDate.Operator)
        {
          this.AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
        }
        ISimpleTableReference __alias4;
        IEntityDefinition __aliasEntity0
          = this.Model.GetEntity(@"UdpEntity");
        __alias4 = this.GetSimpleTableReference("T0", __aliasEntity0);
        this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(__alias4.QueryEntity.GetAttribute("UpdateDate"), __alias4),
          criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
      }
      if (null != criteria.Options)
      {
        if (null != criteria.Options.Operator)
        {
          this.AddIfNonNull(conditions, GetOptions(criteria, parameterBindings));
        }
        if (Ordering.None != criteria.Options.Ordering)
        {
          throw new NotImplementedException();
        }
      }
      // Runs after all fields have been processed and replaces any existing "T0" entry in
      // TableReferences with a freshly created reference to the root entity under that alias.
      this.TableReferences["T0"] = StarfishQueryFactory.CreateSimpleTableReference(
        this.Model.GetEntity(@"UdpEntity"), "T0");
      IEntityDefinition _aliasEntity0
        = this.Model.GetEntity(@"UdpEntity");
      ISimpleTableReference _alias0 = this.GetSimpleTableReference("T0", _aliasEntity0);
      return success;
    }

        /// <summary>
        /// Static and shared by all processors; GetConcreteSubtypeNames returns this same array
        /// instance.
        /// </summary>
        static private string[] ms_ConcreteSubtypeNames = new string[] { @"UdpEntity" };
    }
  }
}
