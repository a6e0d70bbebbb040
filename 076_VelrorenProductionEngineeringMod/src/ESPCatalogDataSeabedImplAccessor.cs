/*
 * Maps ESP catalog pump data onto records of the "BaseCatalogPumpSeabedDataObject" entity held in
 * an OdtDataSource, and creates, finds, checks and deletes the implementation objects that facades
 * wrap. Instances come only from the static Create, and each one wires a removal handler that lets
 * the facade accessor veto a removal. The find-all and find-by-id queries are built once and kept
 * in static fields, tagged with the meta-model they were built from. Every query this class runs
 * binds the entity type name as a parameter against the Type attribute, so only rows of that type
 * come back. The nested QueryProcessor turns criteria into conditions, parameter bindings and
 * orderings, and appends its own type filter after the base processor has run.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;

   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

   /// <summary>
   /// <b>ESPCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplESPCatalogData mapped to the Seabed
   /// data store.
   /// </summary>
   [ExcludeFromCodeCoverage]
   [Description("<b>ESPCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplESPCatalogData mapped to the Seabed data store.")]
   public class ESPCatalogDataSeabedImplAccessor : ImplAccessor<IImplESPCatalogData>, IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Construction and Initialization

      /// <summary>
      /// The constructor is private, so Create is the only way to get an instance.
      /// </summary>
      private ESPCatalogDataSeabedImplAccessor(OdtDataSource dataSource, Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) 
         : base(dataSource, host, associationService)
      {
         // This subscription is what routes each removal raised by the base accessor through
         // HandleImplRemoving; without it the facade accessor would never get to cancel a removal.
         ImplRemoving += HandleImplRemoving;
      }

      #endregion

      #region Overrides

      /// <summary>
      /// The returned value is the same static instance on every call, and FindAllImpl and
      /// IsCompatibleRootPart pass it to Cache.FindObject as the data model type.
      /// </summary>
      protected override StringDataModelType DataModelType
      {
         get { return ms_DataModelType; }
      }

      /// <summary>
      /// Exposes the protected OnImplRemoving to other code in the assembly and returns its result
      /// unchanged; raising the event this way also runs HandleImplRemoving.
      /// </summary>
      internal bool InvokeImplRemoving(IImplESPCatalogData impl)
      {
         return base.OnImplRemoving(impl);
      }

      #endregion

      #region Factory Methods

      /// <summary>
      /// Passes its arguments straight to the private constructor, so every instance gets the
      /// removal handler subscribed.
      /// </summary>
      internal static ESPCatalogDataSeabedImplAccessor Create(OdtDataSource dataSource, Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
      {
         return new ESPCatalogDataSeabedImplAccessor(dataSource, host, associationService);
      }

      #endregion

      #region Overrides

      /// <summary>
      /// Provides a list of the available implementation objects (in the case of OdtDataSource, these will be
      /// DictionaryObjectDataObjects).
      /// </summary>
      protected override IList<IDictionaryObjectEx> FindAllImpl()
      {
      // Gets the cached query that selects Id where Type equals parameter 0, building it on first
      // use or when the meta-model has changed.
      ISelectQuery one = GetFindAllQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

         // The binding array holds exactly one value, the entity type name, and it fills parameter
         // 0 of the query. ZERO_OR_MORE lets the lookup match any number of rows, including none.
         return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, one, new IValueOperand[] {StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BaseCatalogPumpSeabedDataObject"))}, Cardinality.ZERO_OR_MORE);
      }

      #endregion

      #region Implementation

      /// <summary>
      /// Explicit interface member that forwards to the typed GetImpl; the IImplESPCatalogData it
      /// returns is handed back as the more general interface type.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
      {
         return GetImpl(id);
      }

      /// <summary>
      /// Same forwarding as the IImplModelItem version, for callers that see this accessor as a
      /// base catalog pump accessor.
      /// </summary>
      IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.GetImpl(DurableId id)
      {
         return GetImpl(id);
      }

      
      #region Part Mapping Support

      /// <summary>
      /// Maps a facade property name to the store attribute that holds it. Each match returns true,
      /// a null part name and a single attribute. The comparisons are exact and case-sensitive, and
      /// any name not listed falls through to the base mapping.
      /// </summary>
      protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
      {
         if ("BaseStages" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "BaseStages" };
            return true;
         }
         else if ("UseCoefficients" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "UseCoefficients" };
            return true;
         }
         else if ("ConstantEfficiency" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "ConstantEfficiency" };
            return true;
         }
         else if ("ESPImpellerKey" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "ESPImpellerKey" };
            return true;
         }
         else if ("Coefficients" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "Coefficients" };
            return true;
         }
         else if ("MaxStagesInCatalog" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "MaxStagesInCatalog" };
            return true;
         }
         else if ("PerformanceCurve" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "PerformanceCurve" };
            return true;
         }
         else if ("Id" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "Id" };
            return true;
         }
         else if ("Series" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "Series" };
            return true;
         }
         else if ("ESPMaxFlowrate" == propertyName)
         {
            // One of three names that differ from their store attribute, along with the two
            // Q-optimum properties below. For example, "ESPMaxFlowrate" reads and writes the
            // "MaximumFlowRate" attribute.
            partName = null;
            attributeNames = new string[] { "MaximumFlowRate" };
            return true;
         }
         else if ("MaximumESPQOptimum_m3_sec" == propertyName)
         {
            // "MaximumESPQOptimum_m3_sec" maps to "MaximumQOptimum_m3_sec", dropping the "ESP"
            // part. The minimum version below follows the same pattern.
            partName = null;
            attributeNames = new string[] { "MaximumQOptimum_m3_sec" };
            return true;
         }
         else if ("MinimumESPQOptimum_m3_sec" == propertyName)
         {
            partName = null;
            attributeNames = new string[] { "MinimumQOptimum_m3_sec" };
            return true;
         }

         // Names not matched here, which includes any case variant of the names above, are
         // resolved by the base accessor.
         return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
      }

      /// <summary>
      /// Returns an empty array and adds nothing to the parameter bindings, conditions, joins or
      /// attribute lists passed in, so no part of this entity contributes extra query terms.
      /// </summary>
      protected override string[] GetPartConditionsAndParameters(
         string partName,
         IModel metaModel,
         IStructuredQueryFactory queryFactory,
         GetSimpleTableReference getSimpleTableReference,
         IDictionary<string, ISimpleTableReference> tableReferences,
         IList<IValueOperand> parameterBindings,
         IList<IConditional> conditions,
         IList<IJoinedTableReference> joins,
         IList<string> otherAttributes)
      {
         IEntityDefinition rootEntity = metaModel.GetEntity("BaseCatalogPumpSeabedDataObject");
         ISimpleTableReference rootTableReference = getSimpleTableReference("root", rootEntity);

         return new string[0];
      }

      #endregion

      /// <summary>
      /// Forwards to the inherited HasImpl, so both interface views answer from the same check.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.HasImpl(DurableId id)
      {
         return HasImpl(id);
      }

      /// <summary>
      /// Same forwarding as above, for the IImplModelItem view.
      /// </summary>
      bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
      {
         return HasImpl(id);
      }

      /// <summary>
      /// Cancels a pending removal only when a facade exists for the impl and its accessor's
      /// OnFacadeDeleting returns false. With no facade the removal goes ahead. The accessor is
      /// fetched and cast either way, and the direct cast throws InvalidCastException if the host
      /// returns a different accessor type.
      /// </summary>
      private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplESPCatalogData> e)
      {
      ESPCatalogData facade = Host.Admin.ToFacade<ESPCatalogData>(e.Impl);
      Accessor<ESPCatalogData, IImplESPCatalogData> accessor = (Accessor<ESPCatalogData, IImplESPCatalogData>)Host.Admin.GetFacadeAccessor(e.Impl);

         if ((facade != null) && (!accessor.OnFacadeDeleting(facade)))
         {
            e.SetCancelled();
         }
      }

      /// <summary>
      /// Builds a new impl from initialization value pairs. Unlike the root-part overload, it
      /// neither registers the impl in ImplCache nor asks the host for a facade here.
      /// </summary>
      protected override IImplESPCatalogData MakeNewImpl(object[] initValuePairs)
      {
         return new ESPCatalogDataSeabedImpl(Cache, this, DataSource, initValuePairs);
      }

      /// <summary>
      /// Forwards to the protected root-part overload, so callers through this interface also get
      /// cache registration and the facade call.
      /// </summary>
      IImplBaseCatalogPumpData IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Same forwarding as above, for the IImplModelItem interface.
      /// </summary>
      IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         return MakeNewImpl(rootPart);
      }

      /// <summary>
      /// Wraps an existing store record, so rootPart must be an IDictionaryObject or the cast
      /// throws.
      /// </summary>
      protected override IImplESPCatalogData MakeNewImpl(IDictionaryObjectEx rootPart)
      {
         IImplESPCatalogData impl = new ESPCatalogDataSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);

         // The impl is registered in ImplCache before ToFacade runs. The facade that call returns
         // is not kept.
         ImplCache.Register(impl);
         Host.Admin.ToFacade<ESPCatalogData>(impl);

         return impl;
      }

      /// <summary>
      /// Each call builds a fresh processor bound to the given meta-model, so no criteria state is
      /// carried from one query to the next.
      /// </summary>
      protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
      {
         return new QueryProcessor(metaModel);
      }

      #endregion

      #region Query Caching

      /// <summary>
      /// These fields are static, so they are shared by all accessors, and one model field covers
      /// both queries. For example, if the find-all query is built for model A and the find-by-id
      /// query is then built for model B, the field holds B, so the next find-all call sees a
      /// mismatch and rebuilds.
      /// </summary>
      private static IModel ms_QueryModel;
      private static ISelectQuery ms_FindAllQuery;
      private static ISelectQuery ms_FindByIdQuery;

      private static ISelectQuery GetFindAllQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
      {
         // The cached query is reused only if the meta-model is the same reference as the one
         // recorded at build time.
         if (ms_FindAllQuery != null && metaModel == ms_QueryModel)
         {
            return ms_FindAllQuery;
         }

         IEntityDefinition rootEntity = metaModel.GetEntity("BaseCatalogPumpSeabedDataObject");
         ISimpleTableReference rootTableReference = queryFactory.CreateSimpleTableReference(rootEntity, "rootTable");
         // The select list holds only the Id attribute, so a match yields the record key.
         IAttributeExpression selectList = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Id"), rootTableReference) });

         // Filters on Type equal to VARCHAR parameter 0; callers must bind the type name at index
         // 0.
         ms_FindAllQuery = queryFactory.CreateSelectQuery(
            selectList,
            rootTableReference,
            queryFactory.CreateBinaryPredicate(
               queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Type"), rootTableReference),
               PredicateOperator.EQUAL_TO,
               queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "stringQueryDataTypeString", 0)),
            null);
         // The model is recorded after the query is assigned, which keeps the check at the top
         // consistent for the next call.
         ms_QueryModel = metaModel;

         return ms_FindAllQuery;
      }

      /// <summary>
      /// Builds the lookup used by IsCompatibleRootPart, with Type at VARCHAR parameter 0 AND Id at
      /// INTEGER parameter 1. Bindings must be supplied in that order.
      /// </summary>
      private static ISelectQuery GetFindByIdQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
      {
         if (ms_FindByIdQuery != null && metaModel == ms_QueryModel)
         {
            return ms_FindByIdQuery;
         }

         IEntityDefinition rootEntity = metaModel.GetEntity("BaseCatalogPumpSeabedDataObject");
         ISimpleTableReference rootTableReference = queryFactory.CreateSimpleTableReference(rootEntity, "rootTable");
         IAttributeExpression selectList = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Id"), rootTableReference) });

         ms_FindByIdQuery = queryFactory.CreateSelectQuery(
            selectList,
            rootTableReference,
            queryFactory.CreateBinaryConditional(
               queryFactory.CreateBinaryPredicate(
                  queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Type"), rootTableReference),
                  PredicateOperator.EQUAL_TO,
                  queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "stringQueryDataTypeString", 0)),
               LogicalOperator.AND,
               queryFactory.CreateBinaryPredicate(
                  queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Id"), rootTableReference),
                  PredicateOperator.EQUAL_TO,
                  queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "stringQueryDataTypeInteger", 0))),
            null);
         ms_QueryModel = metaModel;

         return ms_FindByIdQuery;
      }

      #endregion
      
      #region Inner Classes


      /// <summary>
      ///  <b>QueryProcessor</b> is responsible for query criteria handling.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal class QueryProcessor : BaseCatalogPumpDataSeabedImplAccessor.QueryProcessor
      {
         /// <summary>
         /// Passes the meta-model to the base processor, which provides Model,
         /// GetSimpleTableReference and the query factory used below.
         /// </summary>
         public QueryProcessor(IModel metaModel)
             : base(metaModel)
         {}

         /// <summary>
         /// Fixes the processor's root entity to the same entity name the accessor's own queries
         /// use.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get { return "BaseCatalogPumpSeabedDataObject"; }
         }

         #region AbstractQueryProcessor Overrides

         /// <summary>
         /// Generates a select clause for a single criterion.
         /// </summary>
         protected IConditional GetBaseStages(ESPCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            // Builds the condition for the BaseStages criterion. IS_NULL and IS_NOT_NULL give a
            // predicate with no binding. Any other operator except BETWEEN and NOT_BETWEEN gives a
            // binary predicate plus one binding. BETWEEN and NOT_BETWEEN return null, which
            // AddIfNonNull drops.
            IConditional conditional = null;

            ISimpleTableReference rootTableReference = GetSimpleTableReference("root", Model.GetEntity("BaseCatalogPumpSeabedDataObject"));


            if ((criteria.BaseStages.Operator == PredicateOperator.IS_NULL) ||
                (criteria.BaseStages.Operator == PredicateOperator.IS_NOT_NULL))
            {
               conditional = StarfishQueryFactory.CreatePredicate(
                  StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("BaseStages"), rootTableReference), criteria.BaseStages.Operator);
               return conditional;
            }

            if ((criteria.BaseStages.Operator != PredicateOperator.BETWEEN) &&
                (criteria.BaseStages.Operator != PredicateOperator.NOT_BETWEEN))
            {
               // The parameter index is the current binding count, taken before the Add below. For
               // example, with two bindings already present the predicate uses index 2, and the
               // value is appended at position 2.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(
                  StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("BaseStages"), rootTableReference),
                  criteria.BaseStages.Operator,
                  StarfishQueryFactory.CreateParameterOperand(
                     parameterBindings.Count,
                     QueryDataTypes.INTEGER,
                     "stringQueryDataTypeInteger"));

               // A set of values must be an int array, or the cast throws. The whole array is
               // bound as one operand.
               if (criteria.BaseStages.SetConstraintValues != null)
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.BaseStages.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseStages.SingletonConstraintValue)));
               }

               return conditional;
            }

            return conditional;
         }

         /// <summary>
         /// Always returns null, so a Coefficients criterion with an operator adds no condition to
         /// the query.
         /// </summary>
         protected IConditional GetCoefficients(ESPCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition rootEntity = Model.GetEntity("BaseCatalogPumpSeabedDataObject");
            ISimpleTableReference rootTableReference = GetSimpleTableReference("root", rootEntity);

            return null;
         }

         /// <summary>
         /// Returns the static one-element array, so queries cover only the
         /// "BaseCatalogPumpSeabedDataObject" type.
         /// </summary>
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }

         /// <summary>
         /// Always returns null, so a PerformanceCurve criterion with an operator adds no condition
         /// either.
         /// </summary>
         protected IConditional GetPerformanceCurve(ESPCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IEntityDefinition rootEntity = Model.GetEntity("BaseCatalogPumpSeabedDataObject");
            ISimpleTableReference rootTableReference = GetSimpleTableReference("root", rootEntity);

            return null;
         }

         /// <summary>
         /// Follows the same operator branches as GetBaseStages, but the attribute is compared as
         /// an INTEGER parameter, so each boolean value goes through ConvertToInt32Internal before
         /// it is bound.
         /// </summary>
         protected IConditional GetUseCoefficients(ESPCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional conditional = null;

            ISimpleTableReference rootTableReference = GetSimpleTableReference("root", Model.GetEntity("BaseCatalogPumpSeabedDataObject"));


            if ((criteria.UseCoefficients.Operator == PredicateOperator.IS_NULL) ||
                (criteria.UseCoefficients.Operator == PredicateOperator.IS_NOT_NULL))
            {
               conditional = StarfishQueryFactory.CreatePredicate(
                  StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("UseCoefficients"), rootTableReference), criteria.UseCoefficients.Operator);
               return conditional;
            }

            if ((criteria.UseCoefficients.Operator != PredicateOperator.BETWEEN) &&
                (criteria.UseCoefficients.Operator != PredicateOperator.NOT_BETWEEN))
            {
               conditional = StarfishQueryFactory.CreateBinaryPredicate(
                  StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("UseCoefficients"), rootTableReference),
                  criteria.UseCoefficients.Operator,
                  StarfishQueryFactory.CreateParameterOperand(
                     parameterBindings.Count,
                     QueryDataTypes.INTEGER,
                     "stringQueryDataTypeInteger"));

               if (criteria.UseCoefficients.SetConstraintValues != null)
               {
                  // A set of values must be a List<bool>, or the cast on the next line throws.
                  // Each entry is converted into the same position in an int array, which is then
                  // bound as one operand.
                  int[] values = new int[criteria.UseCoefficients.SetConstraintValues.Count];
                  List<bool> realValues = (List<bool>)criteria.UseCoefficients.SetConstraintValues;
                  for (int i = 0; i < criteria.UseCoefficients.SetConstraintValues.Count; i++)
                  {
                     values[i] = BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(realValues[i]);
                  }

                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
               }
               else
               {
                  // A single boolean value is converted the same way and bound as one integer
                  // operand.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(criteria.UseCoefficients.SingletonConstraintValue))));
               }

               return conditional;
            }

            return conditional;
         }

         /// <summary>
         /// Uses the Id attribute on the "root" reference as the only key column.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            IEntityDefinition rootEntity = Model.GetEntity("BaseCatalogPumpSeabedDataObject");
            ISimpleTableReference rootTableReference = GetSimpleTableReference("root", rootEntity);

            return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Id"), rootTableReference) };
         }

         /// <summary>
         /// Handles four criteria in a fixed order: BaseStages, UseCoefficients, PerformanceCurve,
         /// then Coefficients. The base processor runs next, and the type filter is appended last.
         /// Because each parameter index is taken from the binding count at the moment it is
         /// created, this order also fixes the index of every binding. For example, BaseStages
         /// EQUAL_TO 5 on empty bindings binds 5 at index 0.
         /// </summary>
         public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
         {
            ESPCatalogDataAccessor.QueryCriteria criteria = (ESPCatalogDataAccessor.QueryCriteria)xcriteria;

            bool ret = true;

            if (criteria.BaseStages != null)
            {
               {
                  if (criteria.BaseStages.Operator != null)
                  {
                     AddIfNonNull(conditions, GetBaseStages(criteria, parameterBindings));
                  }


                  {
                     ISimpleTableReference rootTableReference = GetSimpleTableReference("root", Model.GetEntity("BaseCatalogPumpSeabedDataObject"));
                     // The ordering is added whenever BaseStages is present, even if its Operator
                     // is null, so a criterion can sort without filtering.
                     AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("BaseStages"), rootTableReference),
                        criteria.BaseStages.Ordering, criteria.BaseStages.OrderRank);
                  }
               }
            }

            if (criteria.UseCoefficients != null)
            {
               {
                  if (criteria.UseCoefficients.Operator != null)
                  {
                     AddIfNonNull(conditions, GetUseCoefficients(criteria, parameterBindings));
                  }


                  {
                     ISimpleTableReference rootTableReference = GetSimpleTableReference("root", Model.GetEntity("BaseCatalogPumpSeabedDataObject"));
                     // As with BaseStages, UseCoefficients ordering is requested even when no
                     // operator is set.
                     AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("UseCoefficients"), rootTableReference),
                        criteria.UseCoefficients.Ordering, criteria.UseCoefficients.OrderRank);
                  }
               }
            }

            if (criteria.PerformanceCurve != null)
            {
               {
                  if (criteria.PerformanceCurve.Operator != null)
                  {
                     AddIfNonNull(conditions, GetPerformanceCurve(criteria, parameterBindings));
                  }


                  {
                     // Sorting by PerformanceCurve is rejected: any ordering other than NONE
                     // throws NotSupportedException before the base processor runs.
                     if (criteria.PerformanceCurve.Ordering != Ordering.NONE)
                     {
                        throw new NotSupportedException();
                     }
                  }
               }
            }

            if (criteria.Coefficients != null)
            {
               {
                  if (criteria.Coefficients.Operator != null)
                  {
                     AddIfNonNull(conditions, GetCoefficients(criteria, parameterBindings));
                  }


                  {
                     // Sorting by Coefficients is rejected in the same way.
                     if (criteria.Coefficients.Ordering != Ordering.NONE)
                     {
                        throw new NotSupportedException();
                     }
                  }
               }
            }


            // The method's result is whatever the base processor returns; the true assigned above
            // is always replaced here.
            ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

            // Replaces the "root" alias with a fresh reference to the entity after the base
            // processor has run, and the type filter below is built on the reference fetched after
            // that replacement.
            TableReferences["root"] = StarfishQueryFactory.CreateSimpleTableReference(
               Model.GetEntity("BaseCatalogPumpSeabedDataObject"), "root");

            IEntityDefinition rootEntity = Model.GetEntity("BaseCatalogPumpSeabedDataObject");
            ISimpleTableReference rootTableReference2 = GetSimpleTableReference("root", rootEntity);

            // The type filter takes the next free parameter index and binds the entity name right
            // after, keeping that index and the binding's position aligned however many bindings
            // came before.
            conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(
                     StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Type"), rootTableReference2),
                     PredicateOperator.EQUAL_TO,
                     StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.VARCHAR,
                        "stringQueryDataTypeString", 0)));
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
               StarfishQueryFactory.CreateDataValue("BaseCatalogPumpSeabedDataObject")));

            return ret;
         }
         #endregion

         #region Implementation

         /// <summary>
         /// The only concrete subtype the processor reports, the same entity as the accessor's data
         /// model type.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] { "BaseCatalogPumpSeabedDataObject" };

         #endregion
      }

      #endregion

      #region Constants

      /// <summary>
      /// Keyed by the same entity name used in every query, so cache lookups and store rows agree
      /// on the type.
      /// </summary>
      private static StringDataModelType ms_DataModelType = new StringDataModelType("BaseCatalogPumpSeabedDataObject");

      #endregion
      #region KnownEntityRelationships

      /// <summary>
      /// Short-circuits in order: an impl that is not IsGood returns false without touching the
      /// store, and the base deletion runs only if the impl's own Delete succeeds. The cast throws
      /// for any impl that is not ESPCatalogDataSeabedImpl.
      /// </summary>
      public override bool DeleteImpl(IImplESPCatalogData impl)
      {
         return impl.IsGood && ((ESPCatalogDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
      }

      /// <summary>
      /// Accepts a record only if the base check passes and the find-by-id lookup returns the
      /// record itself. The type name is bound at index 0 and the record's own integer Id at index
      /// 1, with ZERO_OR_ONE allowing at most one match. A row of another type with the same Id is
      /// not found, so it yields false.
      /// </summary>
      public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
      {
         if (base.IsCompatibleRootPart(obj))
         {
         ISelectQuery one = GetFindByIdQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, one, new IValueOperand[] {StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("BaseCatalogPumpSeabedDataObject")),StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt("Id"),QueryDataTypes.INTEGER,"stringQueryDataTypeInteger"))}, Cardinality.ZERO_OR_ONE).Contains(obj);
         }

         return false;
      }

      /// <summary>
      /// Handles one relationship here: performance curves are loaded through their inverse link to
      /// the catalog data. The key selector reads each curve's ESPCatalogData to find its owner,
      /// and the callback passes what was loaded to the owner's UpdatePerformanceCurveCache,
      /// casting the owner to the Seabed impl. Every other relationship name goes to the base
      /// accessor.
      /// </summary>
      public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplESPCatalogData> objects, string relationshipName, string[] propertyNames)
      {
         switch (relationshipName)
         {
            #region PrimeRelationship case StringRelationships.stringRelationshipCurvesIsCurveDataFor

            case StringRelationships.stringRelationshipCurvesIsCurveDataFor:
               return PrimeSimpleInverseRelationship<IImplCurveData>(
                  objects, StringEntities.stringEntityPerformanceCurve, StringRelationshipSides.stringRelationshipSideRoleFromESPCatalogData, propertyNames,
                  x=>x.ESPCatalogData,
                  (x, y)=>((ESPCatalogDataSeabedImpl)x).UpdatePerformanceCurveCache(y));

            #endregion

         }

         return base.PrimeRelationship(objects, relationshipName, propertyNames);
      }
      #endregion
   }


}
