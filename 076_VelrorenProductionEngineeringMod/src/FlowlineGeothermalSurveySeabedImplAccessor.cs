/*
 * Connects FlowlineGeothermalSurvey domain objects to rows of the FlowlineGeothermalSurvey entity
 * in a structured data source, where a row counts as this type only when its ImplType column holds
 * "FlowlineGeothermalSurvey". Rows are found through cached select queries run against the data
 * source's cache. They are then wrapped as FlowlineGeothermalSurveySeabedImpl objects, registered
 * in the impl cache and given facades through the host. The nested query processor turns criteria
 * on the Flowline reference into predicates over flowline Ids, then adds the ImplType filter after
 * the inherited criteria, numbering each placeholder by the count of bindings already in the list.
 * Removal passes through an event that lets the facade accessor veto it, and the explicit
 * interface members let this accessor answer for the GeothermalSurvey and ModelItem abstractions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>FlowlineGeothermalSurveySeabedImplAccessor</b> is the implementation accessor for IImplFlowlineGeothermalSurvey mapped to the Seabed data store.
    /// </summary>
    [Description("<b>FlowlineGeothermalSurveySeabedImplAccessor</b> is the implementation accessor for IImplFlowlineGeothermalSurvey mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class FlowlineGeothermalSurveySeabedImplAccessor : ImplAccessor<IImplFlowlineGeothermalSurvey>, IAbstractEntityImplAccessor<IImplGeothermalSurvey>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Metamodel used by the most recent build of either cached query; both queries share this
        /// one field, and a cached query is reused only while the requested metamodel equals it.
        /// </summary>
        private static IModel s_queryMetaModel;
        /// <summary>
        /// Query built by GetQueryByAll that selects Flowline and Id of each row whose ImplType
        /// equals parameter 0; null until first use.
        /// </summary>
        private static ISelectQuery s_queryByAll;
        /// <summary>
        /// Query built by GetQueryByRootConstraints that selects Id where ImplType equals parameter
        /// 0 and Id equals parameter 1; null until first use.
        /// </summary>
        private static ISelectQuery s_queryByRootConstraints;

        /// <summary>
        /// Private, so instances come only from Create; the data source reaches the base through an
        /// 'as' cast, which yields null rather than throwing when the conversion does not apply.
        /// </summary>
        private FlowlineGeothermalSurveySeabedImplAccessor (
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource as IStructuredDataSource, host, associationService)
        {
            // Before an impl is removed, its facade accessor is asked whether the facade may be
            // deleted, and a false answer cancels the removal through the event arguments.
            ImplRemoving += (object _, ImplDeletingEventArgs<IImplFlowlineGeothermalSurvey> e) =>
            {
                // When no facade is returned for the impl being removed, the removal goes ahead
                // without consulting the accessor.
                Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey facade = this.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey>(e.Impl);
                // The accessor is cast through object to the concrete facade accessor type, so a
                // host that returns another type makes this line throw InvalidCastException.
                Accessor
                    <Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey, IImplFlowlineGeothermalSurvey> facadeAccessor =
                        (Accessor
                        <Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey, IImplFlowlineGeothermalSurvey>)(object)this.Host.Admin.GetFacadeAccessor(e.Impl);

                // Short-circuit order matters here: OnFacadeDeleting runs only when a facade
                // exists.
                if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
                {
                    e.SetCancelled();
                }
            };
        }

        /// <summary>
        /// Identifies this accessor's rows to the cache; backed by the static
        /// _starfishDataModelType shared by all instances.
        /// </summary>
        protected override StringDataModelType
            DataModelType { get { return _starfishDataModelType; } }

        /// <summary>
        /// Exposes the protected base OnImplRemoving to other types in this assembly.
        /// </summary>
        internal bool OnImplRemovingInternal (IImplFlowlineGeothermalSurvey impl) { return base.OnImplRemoving(impl); }
        /// <summary>
        /// Only way to build an instance, since the constructor is private; the arguments are
        /// passed through unchanged.
        /// </summary>
        internal static FlowlineGeothermalSurveySeabedImplAccessor
            Create(
                OdtDataSource dataSource,
                IDomainObjectHost host,
                IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new FlowlineGeothermalSurveySeabedImplAccessor(
                dataSource,
                host,
                associationService);
        }

        /// <summary>
        /// Loads every row of this type: parameter 0 of the cached all-rows query, the ImplType
        /// filter, is bound to "FlowlineGeothermalSurvey". Cardinality.ZERO_OR_MORE allows the
        /// result to be empty or to hold any number of rows.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            ISelectQuery selectQuery = GetQueryByAll(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, selectQuery, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("FlowlineGeothermalSurvey")) }, Cardinality.ZERO_OR_MORE);
        }
        /// <summary>
        /// This explicit interface member and the others like it forward to the typed GetImpl,
        /// HasImpl or MakeNewImpl, so callers holding the ModelItem or GeothermalSurvey abstraction
        /// reach the same objects.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.GetImpl(DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        /// <summary>
        /// Maps a domain property name to the column that stores it. Every mapped property lives in
        /// the root part, so partName is null. Matching uses ordinal, case-sensitive string
        /// equality, so "massFlow" would fall through to the base.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("TransmissivityMethod" == propertyName) { partName = null; attributeNames = new string[] { "TransmissivityMethod" }; return true; }
            
            if ("PermeabilityThickness" == propertyName) { partName = null; attributeNames = new string[] { "PermeabilityThickness" }; return true; }
            
            if ("WaterThermalConductivityMethod" == propertyName) { partName = null; attributeNames = new string[] { "WaterThermalConductivityMethod" }; return true; }
            
            if ("CarbonatesThermalConductivityMethod" == propertyName) { partName = null; attributeNames = new string[] { "CarbonatesThermalConductivityMethod" }; return true; }
            
            if ("ShaleThermalConductivityMethod" == propertyName) { partName = null; attributeNames = new string[] { "ShaleThermalConductivityMethod" }; return true; }
            
            if ("SandstoneThermalConductivityMethod" == propertyName) { partName = null; attributeNames = new string[] { "SandstoneThermalConductivityMethod" }; return true; }
            
            if ("MinimumInletLiquidTemperature" == propertyName) { partName = null; attributeNames = new string[] { "MinimumInletLiquidTemperature" }; return true; }
            
            if ("MinimumInletLiquidRate" == propertyName) { partName = null; attributeNames = new string[] { "MinimumInletLiquidRate" }; return true; }
            
            if ("Id" == propertyName) { partName = null; attributeNames = new string[] { "Id" }; return true; }
            
            // Three reservoir properties and MassFlow are stored under column names that differ
            // from the property name; for example, a request for "MassFlow" yields the single
            // attribute "Aux_number".
            if ("ReservoirModel" == propertyName) { partName = null; attributeNames = new string[] { "Reservoir_model" }; return true; }
            
            if ("ReservoirScenario" == propertyName) { partName = null; attributeNames = new string[] { "Reservoir_scenario" }; return true; }
            
            if ("ReservoirHost" == propertyName) { partName = null; attributeNames = new string[] { "Reservoir_host" }; return true; }
            
            if ("MassFlow" == propertyName) { partName = null; attributeNames = new string[] { "Aux_number" }; return true; }
            
            if ("FlowingBottomHoleTemperature" == propertyName) { partName = null; attributeNames = new string[] { "FlowingBottomHoleTemperature" }; return true; }
            
            // Names not matched above, such as inherited properties, are resolved by the base
            // accessor.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Resolves the root table reference for the FlowlineGeothermalSurvey entity through the
        /// supplied callback. It adds no conditions, joins or bindings, and the empty array reports
        /// no further part names for this type.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplFlowlineGeothermalSurvey>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition flowlineGeothermalSurveyEntity = metaModel.GetEntity("FlowlineGeothermalSurvey");
            ISimpleTableReference flowlineGeothermalSurveyRootPartTableReference = getSimpleTableReference.Invoke("root", flowlineGeothermalSurveyEntity);
            
            return new string[0];
        }

        
        /// <summary>
        /// Forwards to the typed HasImpl; the ModelItem version below does the same.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplGeothermalSurvey>.HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        }

        
        /// <summary>
        /// Builds an impl from initial name/value pairs; unlike the root-part overload, it does not
        /// register the impl in ImplCache or ask the host for a facade here.
        /// </summary>
        protected override IImplFlowlineGeothermalSurvey MakeNewImpl(object[] initValuePairs)
        {
            return new FlowlineGeothermalSurveySeabedImpl(base.Cache, this, base.DataSource, initValuePairs);
        }
        IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Wraps an existing root part. The rootPart is cast to DataObject through object, so a
        /// dictionary object of another class throws InvalidCastException.
        /// </summary>
        protected override IImplFlowlineGeothermalSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplFlowlineGeothermalSurvey result = new FlowlineGeothermalSurveySeabedImpl(base.Cache, this, base.DataSource, (DataObject)(object)rootPart);

            // Registration comes before the facade request, so the impl is already in ImplCache
            // when ToFacade runs; the returned facade is not kept, so the call matters only for
            // its effect on the host.
            ImplCache.Register(result);
            this.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey>(result);

            return result;
        }

        /// <summary>
        /// Supplies the nested processor, which handles the Flowline criterion and the ImplType
        /// filter.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Builds the all-rows query once per metamodel. A repeat call with the same metamodel
        /// returns the stored query; otherwise the query is rebuilt and the metamodel recorded.
        /// </summary>
        private static ISelectQuery GetQueryByAll(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (s_queryByAll != null && metaModel == s_queryMetaModel)
            {
                return s_queryByAll;
            }

            IEntityDefinition flowlineGeothermalSurveyEntity = metaModel.GetEntity("FlowlineGeothermalSurvey");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(flowlineGeothermalSurveyEntity, "r");
            // Selection lists Flowline and then Id, both read from the table alias "r".
            IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), tableReference),
                queryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Id"), tableReference)
            });
            // The only filter is ImplType equal to VARCHAR parameter 0, so once the caller binds
            // the type name, rows with any other ImplType are left out.
            s_queryByAll = queryFactory.CreateSelectQuery(
                selection,
                tableReference,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("ImplType"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "root.ImplType", 0)),
                null);
            // Recording the metamodel after the build is what lets the next call take the cached
            // path.
            s_queryMetaModel = metaModel;
            return s_queryByAll;
        }

        /// <summary>
        /// Same caching scheme as GetQueryByAll, but this query targets one row: it matches
        /// ImplType against parameter 0 and Id against INTEGER parameter 1, joined with AND.
        /// </summary>
        private static ISelectQuery GetQueryByRootConstraints(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (s_queryByRootConstraints != null && metaModel == s_queryMetaModel)
            {
                return s_queryByRootConstraints;
            }

            IEntityDefinition flowlineGeothermalSurveyEntity = metaModel.GetEntity("FlowlineGeothermalSurvey");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(flowlineGeothermalSurveyEntity, "r");
            IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Id"), tableReference)
            });
            s_queryByRootConstraints = queryFactory.CreateSelectQuery(
                selection,
                tableReference,
                queryFactory.CreateBinaryConditional(
                    queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("ImplType"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "root.ImplType", 0)),
                    LogicalOperator.AND,
                    queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Id"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "Id", 0))),
                null);
            s_queryMetaModel = metaModel;
            return s_queryByRootConstraints;
        }

        
        /// <summary>
        /// Query processor for this type. It extends the GeothermalSurvey processor so that
        /// inherited criteria are handled by its base, while this class adds the Flowline criterion
        /// and the ImplType filter.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : GeothermalSurveySeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel):base(metaModel)
            {
            }
            /// <summary>
            /// The root entity name and the concrete subtype list both name only
            /// FlowlineGeothermalSurvey, so this processor reports no subtype beyond its own type.
            /// </summary>
            protected override string RootEntityTypeName { get { return "FlowlineGeothermalSurvey"; } }
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Turns the Flowline criterion into a predicate on the Flowline column of the root
            /// table, converting flowline objects to the integer Id of their root part. Each
            /// placeholder's index is parameterBindings.Count taken before the matching value is
            /// appended, so index and list position agree: with two bindings already present, the
            /// placeholder is 2 and the new value lands at position 2. Operators not handled here
            /// return null.
            /// </summary>
            protected IConditional GetFlowline(FlowlineGeothermalSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition flowlineGeothermalSurveyEntity = Model.GetEntity("FlowlineGeothermalSurvey");
                ISimpleTableReference flowlineGeothermalSurveyRootPartTableReference = GetSimpleTableReference("root", flowlineGeothermalSurveyEntity);
                IModel metaModel = this.Model;
                // IS_NULL and IS_NOT_NULL test the column alone and add no binding.
                if (criteria.Flowline.Operator == PredicateOperator.IS_NULL)
                {
                  return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.IS_NULL);
                }
                else if (criteria.Flowline.Operator == PredicateOperator.IS_NOT_NULL)
                {
                  return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.Flowline.Operator == PredicateOperator.EQUAL_TO)
                {
                  IConditional equal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "root.Flowline", 0));
                  // The bound value is the Id read from the flowline's root part, fetched with the
                  // CreateIfAbsentTransient option.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(base.ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfAbsentTransient).GetInt("Id"))));
                  return equal;
                }
                else if (criteria.Flowline.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                  IConditional notEqual = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "root.Flowline", 0));
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(base.ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfAbsentTransient).GetInt("Id"))));
                  return notEqual;
                }
                else if (criteria.Flowline.Operator == PredicateOperator.IN)
                {
                  IConditional i = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "root.Flowline", 0));
                  // A list of flowlines is bound as one int array to the single IN placeholder;
                  // for three flowlines with root Ids 4, 9 and 12 the binding is [4, 9, 12]. With
                  // no list, the single constraint value is bound instead.
                  if (criteria.Flowline.SetConstraintValues != null)
                  {
                    int[] ids = new int[criteria.Flowline.SetConstraintValues.Count];
                    for (int j = 0; j < criteria.Flowline.SetConstraintValues.Count; j++)
                    {
                      ids[j] = base.ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SetConstraintValues[j]).GetRootPart(EntityCreateOption.CreateIfAbsentTransient).GetInt("Id");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                  }
                  else
                  {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(base.ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfAbsentTransient).GetInt("Id"))));
                  }
                  return i;
                }
                else if (criteria.Flowline.Operator == PredicateOperator.NOT_IN)
                {
                  // NOT_IN follows the IN branch step for step, differing only in the operator.
                  IConditional i = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Flowline"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "root.Flowline", 0));
                  if (criteria.Flowline.SetConstraintValues != null)
                  {
                    int[] ids = new int[criteria.Flowline.SetConstraintValues.Count];
                    for (int j = 0; j < criteria.Flowline.SetConstraintValues.Count; j++)
                    {
                      ids[j] = base.ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SetConstraintValues[j]).GetRootPart(EntityCreateOption.CreateIfAbsentTransient).GetInt("Id");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                  }
                  else
                  {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(base.ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfAbsentTransient).GetInt("Id"))));
                  }
                  return i;
                }
                // Null signals an unsupported operator, which makes MakeQueryFromCriteria return
                // false.
                return null;
            }

            

            /// <summary>
            /// The key is formed by the Id column of the root table alone.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition flowlineGeothermalSurveyEntity = Model.GetEntity("FlowlineGeothermalSurvey");

                return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("Id"), GetSimpleTableReference("root", flowlineGeothermalSurveyEntity))
                    };
            }

            /// <summary>
            /// Fills conditions and parameterBindings for a criteria object, which must be a
            /// FlowlineGeothermalSurveyAccessor.QueryCriteria or the cast throws. The Flowline
            /// criterion is handled first, then the base processor adds inherited criteria, then
            /// the ImplType filter is appended. For a Flowline EQUAL_TO plus one inherited binding,
            /// the flowline Id sits at position 0, the inherited value at 1 and the type name at 2.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                FlowlineGeothermalSurveyAccessor.QueryCriteria criteria = (FlowlineGeothermalSurveyAccessor.QueryCriteria)xcriteria;

                bool partsConnected = true;

                if (criteria.Flowline != null)
                {
                    IConditional wrappingPredicate = GetFlowline(criteria, parameterBindings);
                    if (wrappingPredicate != null)
                    {
                        AddIfNonNull(conditions, wrappingPredicate);
                    }
                    else
                    {
                        // An unsupported Flowline operator ends the call with false before the
                        // base criteria or the ImplType filter are added.
                        return false;
                    }

                    // Ordering on Flowline throws NotImplementedException; by then the Flowline
                    // condition and its binding have already been added.
                    if (criteria.Flowline.Ordering != Ordering.NONE)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // The base result replaces the initial true, so the return value reflects only the
                // base processor.
                partsConnected = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // The "root" entry is replaced with a fresh reference to the
                // FlowlineGeothermalSurvey entity before the ImplType predicate is built from it.
                TableReferences["root"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("FlowlineGeothermalSurvey"), "root");
                IEntityDefinition flowlineGeothermalSurveyEntity = Model.GetEntity("FlowlineGeothermalSurvey");
                ISimpleTableReference flowlineGeothermalSurveyRootPartTableReference = GetSimpleTableReference("root", flowlineGeothermalSurveyEntity);
                // The placeholder index is read from the count before the type name is appended on
                // the next line, keeping the two in step; swapping these lines would point the
                // placeholder one past the bound value.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineGeothermalSurveyEntity.GetAttribute("ImplType"), flowlineGeothermalSurveyRootPartTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "root.ImplType", 0)));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("FlowlineGeothermalSurvey")));

                return partsConnected;
            }
            /// <summary>
            /// Single-element list returned by GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]{"FlowlineGeothermalSurvey"};
        }

        /// <summary>
        /// Data model type shared by all instances and passed to cache lookups.
        /// </summary>
        static StringDataModelType _starfishDataModelType = new StringDataModelType("FlowlineGeothermalSurvey");

        /// <summary>
        /// Each step runs only if the previous one returned true. An impl whose IsGood is false is
        /// not deleted, and the base deletion runs only after the impl's own Delete succeeds. The
        /// cast throws InvalidCastException for an impl of another class.
        /// </summary>
        public override bool DeleteImpl(IImplFlowlineGeothermalSurvey impl)
        {
            return impl.IsGood
                && ((FlowlineGeothermalSurveySeabedImpl)impl).Delete()
                && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Accepts a root part only if the base check passes and the root-constraint query, bound
        /// to this type name and the object's own Id, returns a result containing that same object.
        /// ZERO_OR_ONE expects at most one row, and a row with the same Id but another ImplType
        /// does not match, so the method returns false.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj) == true)
            {
                ISelectQuery selectQuery = GetQueryByRootConstraints(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                return OdtDataSource.Cache.FindObject(
                    DataModelType, 
                    OdtDataSource, 
                    selectQuery,
                    new IValueOperand[]
                    {
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("FlowlineGeothermalSurvey")),
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt("Id"), QueryDataTypes.INTEGER, "Id")), },
                    Cardinality.ZERO_OR_ONE)
                .Contains(obj);
            }
            // When the base rejects the object, the query is skipped entirely.
            return false;
        }
    }
}
