/*
 * Maps a GIS layer property entity onto the Seabed data store and builds queries against it.
 * Property names resolve to stored attribute names, and impl objects are made either from init
 * value pairs or from an existing root dictionary part. Deletion goes through a removal event,
 * wired in the constructor, that lets the facade accessor veto it. Deletion then needs the impl to
 * be good and its own Delete to succeed. The nested QueryProcessor turns URL, Username and
 * Password criteria into conditions, parameter bindings and orderings, then passes the remaining
 * criteria to the ModelItem base processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using Velroren.Production.Engineering.CommonInterfaces;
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
  /// GISArcGISLayerPropertySeabedImplAccessor is the implementation accessor for IImplGISArcGISLayerProperty mapped to the Seabed data store.
  /// </summary>
  [ExcludeFromCodeCoverage]
  [System.ComponentModel.Description("<b>GISArcGISLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplGISArcGISLayerProperty mapped to the Seabed data store.")]
  public class GISArcGISLayerPropertySeabedImplAccessor : ImplAccessor<IImplGISArcGISLayerProperty>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    #region Static Fields
    /// <summary>
    /// Built once from the entity name and shared by every instance; DataModelType returns this
    /// same object on each call.
    /// </summary>
    private static StringDataModelType s_DataModelTypeEntity = new StringDataModelType(GISArcGISLayerPropertyConstants.EntityName);
    #endregion
    #region Constructors and Finalizers
    /// <summary>
    /// Private, so instances come only from Create; every instance therefore gets the removal
    /// handler subscribed below before any caller can use it.
    /// </summary>
    private GISArcGISLayerPropertySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      : base(dataSource, host, associationService)
    {
      // Without this subscription, removing an impl would go ahead without asking the facade
      // accessor whether its facade may be deleted.
      this.ImplRemoving += new System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplGISArcGISLayerProperty>>(this.GISArcGISLayerPropertyImplRemoving);
      
    }
    #endregion
    #region Properties and Indexers
    protected override StringDataModelType DataModelType
    {
      get { return s_DataModelTypeEntity; }
    }
    
    #endregion
    #region Methods
    /// <summary>
    /// Makes the protected base check reachable from other types in the assembly and returns the
    /// base result unchanged.
    /// </summary>
    internal bool OnImplRemoving(IImplGISArcGISLayerProperty impl)
    {
      return base.OnImplRemoving(impl);
    }

    internal static GISArcGISLayerPropertySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
      return new GISArcGISLayerPropertySeabedImplAccessor(dataSource, host, associationService);
    }

    /// <summary>
    /// Lets code that works over abstract entities fetch this entity's impl by durable id; the
    /// typed impl from GetImpl is returned as IImplModelItem.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId key)
    {
      return this.GetImpl(key);
    }

    /// <summary>
    /// Each branch compares propertyName with a known property name using ordinal, case-sensitive
    /// string equality. On a match it sets partName to null, meaning the attribute sits on the root
    /// part, gives a one-element attribute list and returns true. Example: the URL property name
    /// yields partName null, attributeNames containing only URL.AttributeName, and true.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
      if (GISArcGISLayerPropertyConstants.Key.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { GISArcGISLayerPropertyConstants.Key.AttributeName };
        return true;
      }

      // Name and LayerMapType come from other constants classes but are resolved here, before the
      // base mapping is consulted.
      if (NamedIntemConstants.Name.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { NamedIntemConstants.Name.AttributeName };
        return true;
      }


      if (GISArcGISLayerPropertyConstants.Password.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { GISArcGISLayerPropertyConstants.Password.AttributeName };
        return true;
      }


      if (GISArcGISLayerPropertyConstants.Host.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { GISArcGISLayerPropertyConstants.Host.AttributeName };
        return true;
      }

      if (LayerPropertyConstants.LayerMapType.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[]{ LayerPropertyConstants.LayerMapType.AttributeName };
        return true;
      }

      if (GISArcGISLayerPropertyConstants.URL.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { GISArcGISLayerPropertyConstants.URL.AttributeName };
        return true;
      }

      if (GISArcGISLayerPropertyConstants.Username.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { GISArcGISLayerPropertyConstants.Username.AttributeName };
        return true;
      }

      if (GISArcGISLayerPropertyConstants.IsNG911.PropertyName == propertyName)
      {
        partName = null;
        attributeNames = new string[] { GISArcGISLayerPropertyConstants.IsNG911.AttributeName };
        return true;
      }

      // Any name not matched above, including one that differs only in letter case, is left to the
      // base class, which sets both out values and the result.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// Looks up the entity definition and its table reference but adds nothing to conditions,
    /// joins, parameter bindings or other attributes. It returns an empty array, so this entity
    /// reports no part condition names.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplGISArcGISLayerProperty>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
      IEntityDefinition entity0 = metaModel.GetEntity(GISArcGISLayerPropertyConstants.EntityName);
      // The table reference key is the upper-cased entity name, the same key the nested
      // QueryProcessor uses.
      ISimpleTableReference tableRef0 = getSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), entity0);
      
      return Array.Empty<string>();
    }
    
    /// <summary>
    /// Forwards to the typed HasImpl so abstract-entity callers get the same answer for a durable
    /// id.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
    {
      return this.HasImpl(key);
    }

    /// <summary>
    /// Turns the impl into its facade and gets that facade's accessor through Host.Admin. The event
    /// is cancelled only when a facade exists and the accessor's OnFacadeDeleting returns false. A
    /// null facade lets removal proceed. The cast needs GetFacadeAccessor to return an accessor of
    /// exactly this generic type, or it throws InvalidCastException.
    /// </summary>
    private void GISArcGISLayerPropertyImplRemoving(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplGISArcGISLayerProperty> e)
    {
      GISArcGISLayerProperty facade = this.Host.Admin.ToFacade<GISArcGISLayerProperty>(e.Impl);
      Accessor<GISArcGISLayerProperty, IImplGISArcGISLayerProperty> accessor = (Accessor<GISArcGISLayerProperty, IImplGISArcGISLayerProperty>)this.Host.Admin.GetFacadeAccessor(e.Impl);


      if (facade != null && !accessor.OnFacadeDeleting(facade))
      {
        e.SetCancelled();
      }
    }

    /// <summary>
    /// Builds an impl from init value pairs; unlike the root-part overload, it neither registers
    /// the impl in ImplCache nor creates its facade.
    /// </summary>
    protected override IImplGISArcGISLayerProperty MakeNewImpl(object[] initValuePairs)
    {
      return new GISArcGISLayerPropertySeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
    }

    /// <summary>
    /// rootPart must be a DataObject for the cast chain to succeed. The new impl is registered in
    /// ImplCache first and then given a facade, so both exist when the impl is returned; the facade
    /// returned by ToFacade is not kept here.
    /// </summary>
    protected override IImplGISArcGISLayerProperty MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      IImplGISArcGISLayerProperty newImpl = new GISArcGISLayerPropertySeabedImpl(this.Cache, this, this.DataSource, (IDictionaryObject)(DataObject)rootPart);
      
      this.ImplCache.Register(newImpl);
      this.Host.Admin.ToFacade<GISArcGISLayerProperty>(newImpl);
      return newImpl;
    }

    /// <summary>
    /// Exposes the root-part overload to abstract-entity callers, including its registration and
    /// facade creation.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      return this.MakeNewImpl(rootPart);
    }

    /// <summary>
    /// Gives the base accessor the nested processor, so queries on this entity use the URL,
    /// Username and Password handling below.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
      return new QueryProcessor(metaModel);
    }

    /// <summary>
    /// The &amp;&amp; chain stops at the first false. An impl that is not good returns false
    /// without calling Delete, and a failed Delete skips the base removal. The cast requires an
    /// impl of the Seabed type produced by MakeNewImpl.
    /// </summary>
    public override bool DeleteImpl(IImplGISArcGISLayerProperty impl)
    {
      return ((IDomainObjectImpl)impl).IsGood && ((GISArcGISLayerPropertySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }
    #endregion

    #region Nested Types
    /// <summary>
    /// Extends the ModelItem processor, which handles criteria shared with model items; this class
    /// adds the URL, Username and Password criteria.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Generated code.")]
    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
    {
      /// <summary>
      /// The entity is listed as its only concrete subtype; GetConcreteSubtypeNames returns this
      /// same array instance on every call.
      /// </summary>
      private static string[] ms_ConcreteSubtypeNames = new string[] { GISArcGISLayerPropertyConstants.EntityName };
      public QueryProcessor(IModel metaModel)
        : base(metaModel)
      {
      }

      /// <summary>
      /// Names the root entity the base processor builds its queries from.
      /// </summary>
      protected override string RootEntityTypeName
      {
        get { return GISArcGISLayerPropertyConstants.EntityName; }
      }
      protected override String[] GetConcreteSubtypeNames()
      {
        return ms_ConcreteSubtypeNames;
      }
      /// <summary>
      /// Has three outcomes. IS_NULL and IS_NOT_NULL give a unary predicate with no parameter
      /// binding. BETWEEN and NOT_BETWEEN give null and add no binding. Any other operator gives a
      /// binary predicate plus exactly one appended binding. That predicate's parameter index is
      /// parameterBindings.Count taken just before the append, so the index points at the value
      /// added.
      /// </summary>
      protected IConditional GetPassword(GISArcGISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional condition = null;
        ISimpleTableReference tableRef0 = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName));       
        if (criteria.Password.Operator == PredicateOperator.IS_NULL || criteria.Password.Operator == PredicateOperator.IS_NOT_NULL)
        {
          condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Password.AttributeName), tableRef0), criteria.Password.Operator);
          return condition;
        }
        else if (criteria.Password.Operator != PredicateOperator.BETWEEN && criteria.Password.Operator != PredicateOperator.NOT_BETWEEN)
        {
          if (criteria.Password.IsCaseInsensitive)
          {
            // For case-insensitive matching the column is wrapped in UPPER and the values are
            // upper-cased too, so both sides compare in upper case. Example: a stored value and a
            // criterion differing only in case both become the same upper-case string.
            condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Password.AttributeName), tableRef0)), criteria.Password.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryParameterName.Unknown));
            if (criteria.Password.SetConstraintValues != null)
            {
              // The set values are copied into a new array before upper-casing, so the loop
              // changes the copy and not the criteria's collection.
              String[] values = new string[criteria.Password.SetConstraintValues.Count];
              criteria.Password.SetConstraintValues.CopyTo(values, 0);
              // String.ToUpper with no argument uses the current culture; a null entry in the set
              // throws NullReferenceException here.
              for (int i = 0; i < values.Length; i++)
                values[i] = values[i].ToUpper();
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
            }
            else
            {
              // Used when no set is given; a null singleton value throws NullReferenceException on
              // ToUpper.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Password.SingletonConstraintValue.ToUpper())));
            }
          }
          else
          {
            // The case-sensitive path compares the raw column and uses the same parameter index
            // scheme as the case-insensitive one.
            condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Password.AttributeName), tableRef0), criteria.Password.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryParameterName.Unknown));
            if (criteria.Password.SetConstraintValues != null)
            {
              // The direct cast needs SetConstraintValues to be a string array at run time. The
              // case-insensitive path copies through CopyTo and accepts any collection.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Password.SetConstraintValues)));
            }
            else
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Password.SingletonConstraintValue)));
            }
          }
          return condition;
        }
        // Reached only for BETWEEN and NOT_BETWEEN; the null result is skipped by the caller's
        // AddIfNonNull.
        return condition;
      }
      /// <summary>
      /// Follows the same three outcomes and parameter index rule as GetPassword, applied to the
      /// URL attribute.
      /// </summary>
      protected IConditional GetURL(GISArcGISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional condition = null;
        ISimpleTableReference tableRef0 = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName));       
        if (criteria.URL.Operator == PredicateOperator.IS_NULL || criteria.URL.Operator == PredicateOperator.IS_NOT_NULL)
        {
          condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.URL.AttributeName), tableRef0), criteria.URL.Operator);
          return condition;
        }
        else if (criteria.URL.Operator != PredicateOperator.BETWEEN && criteria.URL.Operator != PredicateOperator.NOT_BETWEEN)
        {
          if (criteria.URL.IsCaseInsensitive)
          {
            // Upper-cases the URL column and, below, the values, so the URL comparison ignores
            // case.
            condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.URL.AttributeName), tableRef0)), criteria.URL.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryParameterName.Unknown));
            
            if (criteria.URL.SetConstraintValues != null)
            {
              String[] values = new string[criteria.URL.SetConstraintValues.Count];
              criteria.URL.SetConstraintValues.CopyTo(values, 0);
              for (int i = 0; i < values.Length; i++)
                values[i] = values[i].ToUpper();
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
            }
            else
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.URL.SingletonConstraintValue.ToUpper())));
            }
          }
          else
          {
            condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.URL.AttributeName), tableRef0), criteria.URL.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryParameterName.Unknown));
            if (criteria.URL.SetConstraintValues != null)
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.URL.SetConstraintValues)));
            }
            else
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.URL.SingletonConstraintValue)));
            }
          }
          return condition;
        }
        return condition;
      }
      /// <summary>
      /// Follows the same three outcomes and parameter index rule as GetPassword, applied to the
      /// Username attribute.
      /// </summary>
      protected IConditional GetUsername(GISArcGISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional condition = null;
        ISimpleTableReference tableRef0 = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName));       
        if (criteria.Username.Operator == PredicateOperator.IS_NULL || criteria.Username.Operator == PredicateOperator.IS_NOT_NULL)
        {
          condition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Username.AttributeName), tableRef0), criteria.Username.Operator);
          return condition;
        }
        else if (criteria.Username.Operator != PredicateOperator.BETWEEN && criteria.Username.Operator != PredicateOperator.NOT_BETWEEN)
        {
          if (criteria.Username.IsCaseInsensitive)
          {
            // Upper-cases the Username column and, below, the values, so the Username comparison
            // ignores case.
            condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Username.AttributeName), tableRef0)), criteria.Username.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryParameterName.Unknown));
            
            if (criteria.Username.SetConstraintValues != null)
            {
              String[] values = new string[criteria.Username.SetConstraintValues.Count];
              criteria.Username.SetConstraintValues.CopyTo(values, 0);
              for (int i = 0; i < values.Length; i++)
                values[i] = values[i].ToUpper();
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
            }
            else
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Username.SingletonConstraintValue.ToUpper())));
            }
          }
          else
          {
            condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Username.AttributeName), tableRef0), criteria.Username.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, QueryParameterName.Unknown));
            if (criteria.Username.SetConstraintValues != null)
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Username.SetConstraintValues)));
            }
            else
            {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Username.SingletonConstraintValue)));
            }
          }
          return condition;
        }
        return condition;
      }
      /// <summary>
      /// The primary key is one operand, the Key attribute on the upper-cased entity table
      /// reference, matching the Key mapping in GetPartAndAttributeForProperty.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
        IEntityDefinition pkTable = this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName);
        return new[] { 
               AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(pkTable.GetAttribute(GISArcGISLayerPropertyConstants.Key.AttributeName), this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), pkTable))
                         };
      }
      /// <summary>
      /// xcriteria must be this entity's QueryCriteria, or the cast throws InvalidCastException.
      /// URL, Username and Password are handled in that order. Each condition takes its parameter
      /// index from the current binding count, so bindings are appended in that order. The base
      /// processor then adds its own conditions, and its result is returned.
      /// </summary>
      public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory theQueryFactory = new StructuredQueryFactory();
        GISArcGISLayerPropertyAccessor.QueryCriteria criteria = (GISArcGISLayerPropertyAccessor.QueryCriteria)xcriteria;
        bool isSuccessful = true;

        #region Processing for URL.
        if (criteria.URL != null)
        {
          // With no operator, no condition is added, but the ordering below still applies, so a
          // criterion can sort results without filtering them.
          if (criteria.URL.Operator != null)
          {
            this.AddIfNonNull(conditions, GetURL(criteria, parameterBindings));
          }
          ISimpleTableReference tableRefO = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName));
          // Adds an ordering on the URL column using the criterion's Ordering and OrderRank;
          // nothing is added when Ordering is none.
          this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRefO.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.URL.AttributeName), tableRefO), criteria.URL.Ordering, criteria.URL.OrderRank);
        }
        #endregion
        #region Processing for Username.
        if (criteria.Username != null)
        {
          if (criteria.Username.Operator != null)
          {
            this.AddIfNonNull(conditions, GetUsername(criteria, parameterBindings));
          }
          ISimpleTableReference tableRefO = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName));
          this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRefO.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Username.AttributeName), tableRefO), criteria.Username.Ordering, criteria.Username.OrderRank);
        }
        #endregion
        #region Processing for Password.
        // Password is handled last among this entity's criteria, so its binding, if any, follows
        // the URL and Username bindings.
        if (criteria.Password != null)
        {
          if (criteria.Password.Operator != null)
          {
            this.AddIfNonNull(conditions, GetPassword(criteria, parameterBindings));
          }
          ISimpleTableReference tableRefO = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName));
          this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRefO.QueryEntity.GetAttribute(GISArcGISLayerPropertyConstants.Password.AttributeName), tableRefO), criteria.Password.Ordering, criteria.Password.OrderRank);
        }
        #endregion

        // Runs after the three local criteria, so any bindings the base adds are appended after
        // the ones added here.
        isSuccessful = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

        // Sets the table reference stored under the upper-cased entity name to a newly created
        // simple reference after the base processing, so later lookups by that key return it.
        this.TableReferences[GISArcGISLayerPropertyConstants.EntityName.ToUpper()] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName), GISArcGISLayerPropertyConstants.EntityName.ToUpper());
        var entity0 = this.Model.GetEntity(GISArcGISLayerPropertyConstants.EntityName);
        ISimpleTableReference tableRef0 = this.GetSimpleTableReference(GISArcGISLayerPropertyConstants.EntityName.ToUpper(), entity0);
        return isSuccessful;
      }
    }
    #endregion
  }
}
