/*
 * Provides the data-store implementation side of compressor domain objects, kept as rows of a
 * "Compressor" entity whose "type" column equals "Compressor". Create builds the accessor, which
 * finds, creates, checks, maps and deletes compressor impls. Explicit interface members let the
 * same accessor act for pump, equipment, named item and model item by forwarding to the compressor
 * versions. The nested QueryProcessor builds on the pump processor to turn compressor criteria
 * into predicates and parameter bindings, adding a type filter last. Two static select queries are
 * built lazily and reused while the same metamodel instance is passed. Removal first goes through
 * an event handler that lets the facade's accessor cancel it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>CompressorSeabedImplAccessor</b> is the implementation accessor for IImplCompressor mapped to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description("<b>CompressorSeabedImplAccessor</b> is the implementation accessor for IImplCompressor mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class CompressorSeabedImplAccessor : ImplAccessor< IImplCompressor >, IAbstractEntityImplAccessor< IImplPump >, IAbstractEntityImplAccessor< IImplEquipment >, IAbstractEntityImplAccessor< IImplNamedItem >, IAbstractEntityImplAccessor< IImplModelItem >
    {
        #region Fields
        /// <summary>
        /// One data model type shared by every instance; FindAllImpl and IsCompatibleRootPart pass
        /// it to the cache so the rows they find are handled as Compressor objects.
        /// </summary>
        private static readonly StringDataModelType s_dataModelType = new StringDataModelType("Compressor");
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Private, so instances come only from Create; the arguments go unchanged to the base
        /// accessor.
        /// </summary>
        private CompressorSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
          : base(dataSource, host, associationService)
        {
            // Subscribes in the constructor so every instance, from its first use, offers a
            // pending impl removal to the facade accessor, which can cancel it.
            ImplRemoving += OnImplRemoving;
        }

        #endregion Constructors


        #region Properties
        /// <summary>
        /// The base accessor reads this override; it returns the shared static value, so all
        /// instances report the same type.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return s_dataModelType; } }
        #endregion Properties

        #region Methods


        /// <summary>
        /// Calls the base class OnImplRemoving(impl), not the private event handler below, which
        /// has the same name but takes sender and event arguments.
        /// </summary>
        internal bool xOnImplRemoving(IImplCompressor impl) { return base.OnImplRemoving(impl); }


        /// <summary>
        /// The only way to build an instance; it adds no logic beyond the private constructor.
        /// </summary>
        internal static CompressorSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new CompressorSeabedImplAccessor(dataSource, host, associationService);
        }


        /// <summary>
        /// Loads every compressor row through the cache with the shared, lazily built query;
        /// ZERO_OR_MORE means an empty store gives an empty list rather than an error.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            ISelectQuery query = GetCompressorImplQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            // The single value binds to parameter index 0 in GetCompressorImplQuery, the type
            // filter, so only rows typed "Compressor" come back.
            List<IValueOperand> paramValues = new List<IValueOperand>
            {
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Compressor"))
            };
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, paramValues.ToArray(), Cardinality.ZERO_OR_MORE);
        }


        #region IAbstractEntityImplAccessor< IImplPump > Members

        /// <summary>
        /// Each explicit GetImpl forwards to the compressor GetImpl; it compiles only because
        /// IImplCompressor converts implicitly to the interface type returned.
        /// </summary>
        IImplPump IAbstractEntityImplAccessor<IImplPump>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        #endregion

        #region IAbstractEntityImplAccessor< IImplEquipment > Members

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        #endregion

        #region IAbstractEntityImplAccessor< IImplNamedItem > Members

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        #endregion

        /// <summary>
        /// Maps a facade property name to the stored attribute it reads, always with a null part
        /// name. Most names map to an attribute of the same name, but four are renamed:
        /// "EfficiencyOption" to "isAdiabatic", "Efficiency" to "adiabaticEfficiency",
        /// "MaximumDischarge" to "maximumDischargeTemperature" and "MaximumDischargeUnits" to
        /// "maximumDischargeTemperatureUnits". For example, "Efficiency" gives partName null,
        /// attributeNames ["adiabaticEfficiency"] and true. Matching is exact and case-sensitive,
        /// so "efficiency" is not found here and goes to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Calling Equals on the literal means a null propertyName compares false instead of
            // throwing, and falls through to the base class.
            if ("route".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "route" };
                return true;
            }
            else if ("honourLimits".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "honourLimits" };
                return true;
            }
            else if ("isReciprocating".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "isReciprocating" };
                return true;
            }
            else if ("assetUnits".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "assetUnits" };
                return true;
            }
            else if ("estimatedDischargeTemperature".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "estimatedDischargeTemperature" };
                return true;
            }
            else if ("estimatedDischargeTemperatureUnits".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "estimatedDischargeTemperatureUnits" };
                return true;
            }
            else if ("estimatedDischargeThreshold".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "estimatedDischargeThreshold" };
                return true;
            }
            else if ("estimatedShaftPower".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "estimatedShaftPower" };
                return true;
            }
            else if ("estimatedShaftPowerThreshold".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "estimatedShaftPowerThreshold" };
                return true;
            }
            else if ("estimatedShaftPowerUnits".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "estimatedShaftPowerUnits" };
                return true;
            }
            else if ("name".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "name" };
                return true;
            }
            else if ("databaseId".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "databaseId" };
                return true;
            }
            else if ("EfficiencyOption".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "isAdiabatic" };
                return true;
            }
            else if ("Efficiency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "adiabaticEfficiency" };
                return true;
            }
            else if ("MaximumDischarge".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "maximumDischargeTemperature" };
                return true;
            }
            else if ("MaximumDischargeUnits".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "maximumDischargeTemperatureUnits" };
                return true;
            }
            else if ("numberOfStages".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "numberOfStages" };
                return true;
            }
            else if ("numberOfUnits".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "numberOfUnits" };
                return true;
            }
            else if ("operationalEfficiency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "operationalEfficiency" };
                return true;
            }
            else if ("polytropicEfficiency".Equals(propertyName))
            {
                partName = null;
                attributeNames = new[] { "polytropicEfficiency" };
                return true;
            }

            // Names not listed above, including null, are settled by the base class, which sets
            // the out values and the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }


        /// <summary>
        /// Reports no part conditions: it returns an empty array and adds nothing to
        /// parameterBindings, conditions, joins or otherAttributes.
        /// </summary>
        protected override String[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {

            var entity = metaModel.GetEntity("Compressor");
            var PK = getSimpleTableReference("Compressor", entity);
            return new String[]
            {
}
             ;
        }
        #endregion Methods

        #region IAbstractEntityImplAccessor< IImplModelItem > Members

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Like GetImpl, each explicit HasImpl below forwards to the single compressor HasImpl, so
        /// every interface view gives the same answer for a given id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        #endregion

        #region IAbstractEntityImplAccessor< IImplPump > Members

        bool IAbstractEntityImplAccessor<IImplPump>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        #endregion

        #region IAbstractEntityImplAccessor< IImplNamedItem > Members

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        #endregion

        #region IAbstractEntityImplAccessor< IImplEquipment > Members

        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        #endregion

        // OnImplRemoving is called just before an internal OOB request to remove
        // this implementation.
        private void OnImplRemoving(object sender, ImplDeletingEventArgs< IImplCompressor > args)
        {
            Compressor facade = Host.Admin.ToFacade< Compressor >(args.Impl);
            // The explicit cast throws InvalidCastException if the accessor returned is not the
            // compressor facade accessor.
            Accessor< Compressor, IImplCompressor > accessor = (Accessor< Compressor, IImplCompressor >)Host.Admin.GetFacadeAccessor(args.Impl);
   
            // With no facade there is nothing to ask, so the removal goes ahead without a check.
            if(facade != null) {
                // if the delete is cancelled we must abort. we cannot comply with the request
                if (!accessor.OnFacadeDeleting(facade))
                    args.SetCancelled();
            }
        } 

        /// <summary>
        /// The MakeNewImpl forwarders for each interface all reach the rootPart overload below, so
        /// registration and facade creation happen the same way whichever view is used.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplPump IAbstractEntityImplAccessor<IImplPump>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

     /// <summary>
     /// Wraps an existing root part in a new impl; the cast to DataObject throws
     /// InvalidCastException for any other IDictionaryObjectEx implementation.
     /// </summary>
     protected override IImplCompressor MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCompressor impl = new CompressorSeabedImpl(this.Cache, this, DataSource, (DataObject)rootPart); 
            // Registration comes before the facade call, so the impl is already in ImplCache when
            // ToFacade runs.
            ImplCache.Register(impl);
            // The returned facade is discarded; the call runs only for what it does to the host.
            Host.Admin.ToFacade< Compressor >(impl);
            return impl;
        }
          
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
    
     /// <summary>
     /// Builds an impl from initial value pairs; unlike the rootPart overload it does not register
     /// the impl in ImplCache or call ToFacade.
     /// </summary>
     protected override IImplCompressor MakeNewImpl(Object[] initValuePairs)
        {
            return new CompressorSeabedImpl(this.Cache, this, DataSource, initValuePairs);
        }


        // QUERY PROCESSING SUPPORT

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // A new processor is made for each metamodel passed; the processor keeps no link to
            // this accessor.
            return new QueryProcessor(metaModel);
        }

        #region QueryProcessor

        /// <summary>
        /// Extends the pump processor, so criteria inherited from pumps are handled by
        /// base.MakeQueryFromCriteria while this class adds the compressor-only criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : PumpSeabedImplAccessor.QueryProcessor
        {
            // ctor
            // =====
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            #region Overrideables

            /// <summary>
            /// Compressor is the one concrete subtype this processor reports; no further derived
            /// entity types are listed.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]
            {
                "Compressor",
            };
            protected override String RootEntityTypeName { get { return "Compressor"; } }
            protected override String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Turns the HonourStonewallLimit criterion into a condition on the "honourLimits"
            /// column. IS_NULL and IS_NOT_NULL give a one-operand predicate and bind no value. Any
            /// other operator except BETWEEN and NOT_BETWEEN gives a binary predicate whose
            /// parameter index equals the current binding count, after which exactly one binding is
            /// appended at that position. BETWEEN and NOT_BETWEEN return null, so AddIfNonNull adds
            /// no condition. Example: with two bindings present and EQUAL_TO true, the operand uses
            /// index 2 and ConvertToInt32Internal(true) becomes binding 2.
            /// </summary>
            protected IConditional GetHonourStonewallLimit(CompressorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var PK = GetSimpleTableReference("Compressor", Model.GetEntity("Compressor"));
                if (criteria.HonourStonewallLimit.Operator == PredicateOperator.IS_NULL || criteria.HonourStonewallLimit.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("honourLimits"), PK),
                    criteria.HonourStonewallLimit.Operator);
                        return condition;
                    }
                    else if (criteria.HonourStonewallLimit.Operator != PredicateOperator.BETWEEN && criteria.HonourStonewallLimit.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                    // The index is read before the binding is added below, which keeps operand and
                    // value paired; adding a binding between these steps would misalign them.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("honourLimits"), PK),
                    criteria.HonourStonewallLimit.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
                    if (criteria.HonourStonewallLimit.SetConstraintValues != null)
                    {
                        var v = new int[criteria.HonourStonewallLimit.SetConstraintValues.Count];
                        // The cast throws InvalidCastException if the set values are in any
                        // collection other than List<bool>.
                        var i = (System.Collections.Generic.List<bool>) criteria.HonourStonewallLimit.SetConstraintValues;
                        for (int x = 0; x < criteria.HonourStonewallLimit.SetConstraintValues.Count; x++)
                        {
                            v[x] = NamedItemSeabedImpl.ConvertToInt32Internal(i[x]);
                        }
                        // A set of values goes in as one binding holding the whole int array, so
                        // the parameter index moves on by one whatever the set size.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HonourStonewallLimit.SingletonConstraintValue))));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Same pattern as GetHonourStonewallLimit, applied to the "isReciprocating" column:
            /// null tests bind nothing, BETWEEN and NOT_BETWEEN give null, and other operators bind
            /// one int or int array taken from bool values at index parameterBindings.Count.
            /// </summary>
            protected IConditional GetIsReciprocating(CompressorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var PK = GetSimpleTableReference("Compressor", Model.GetEntity("Compressor"));
                if (criteria.IsReciprocating.Operator == PredicateOperator.IS_NULL || criteria.IsReciprocating.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("isReciprocating"), PK),
                    criteria.IsReciprocating.Operator);
                        return condition;
                    }
                    else if (criteria.IsReciprocating.Operator != PredicateOperator.BETWEEN && criteria.IsReciprocating.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("isReciprocating"), PK),
                    criteria.IsReciprocating.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer"));
                    if (criteria.IsReciprocating.SetConstraintValues != null)
                    {
                        var v = new int[criteria.IsReciprocating.SetConstraintValues.Count];
                        var i = (System.Collections.Generic.List<bool>) criteria.IsReciprocating.SetConstraintValues;
                        for (int x = 0; x < criteria.IsReciprocating.SetConstraintValues.Count; x++)
                        {
                            v[x] = NamedItemSeabedImpl.ConvertToInt32Internal(i[x]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsReciprocating.SingletonConstraintValue))));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Same pattern for the "route" column, but values are PumpRoute items turned into
            /// strings by CompressorSeabedImpl.ConvertToString and bound as NVARCHAR with the type
            /// name "OilField".
            /// </summary>
            protected IConditional GetRoute(CompressorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var PK = GetSimpleTableReference("Compressor", Model.GetEntity("Compressor"));
                if (criteria.Route.Operator == PredicateOperator.IS_NULL || criteria.Route.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("route"), PK),
                    criteria.Route.Operator);
                        return condition;
                    }
                    else if (criteria.Route.Operator != PredicateOperator.BETWEEN && criteria.Route.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("route"), PK),
                    criteria.Route.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "OilField"));
                    if (criteria.Route.SetConstraintValues != null)
                    {
                        var v = new string[criteria.Route.SetConstraintValues.Count];
                        // The cast throws InvalidCastException unless the set values are held in a
                        // List<PumpRoute>.
                        var i = (System.Collections.Generic.List<PumpRoute>) criteria.Route.SetConstraintValues;
                        for (int x = 0; x < criteria.Route.SetConstraintValues.Count; x++)
                        {
                            v[x] = CompressorSeabedImpl.ConvertToString(i[x]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(v)));
                    }
                    else
                    {parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CompressorSeabedImpl.ConvertToString(criteria.Route.SingletonConstraintValue))));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// The key is the single "databaseId" attribute of the Compressor table reference; no
            /// other column takes part.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = this.Model.GetEntity("Compressor");
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("databaseId"), this.GetSimpleTableReference("Compressor", entity)),

                };
            }

            // MakeQueryFromCriteria
            // ======================
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var qf = new StructuredQueryFactory();

                // The cast throws InvalidCastException if criteria of another type are passed to
                // this processor.
                var criteria = (CompressorAccessor.QueryCriteria)xcriteria;
                bool appended = true;

                // Criteria are handled in a fixed order (route, honour limit, reciprocating, then
                // the base class), and that order sets the order of conditions and parameter
                // indices.
                if (criteria.Route != null)
                {
                    if (criteria.Route.Operator != null)
                        AddIfNonNull(conditions, GetRoute(criteria, parameterBindings));
                    // Route supports filtering only; any ordering other than None throws
                    // NotSupportedException, after the route condition may already have been added
                    // to conditions.
                    if (criteria.Route.Ordering != Ordering.None)
                    {
                        throw new System.NotSupportedException();
                    }
                }

                // Honour limit supports both a filter and an ordering; AddOrderingIfNotNone
                // receives the column operand, the requested ordering and its rank.
                if (criteria.HonourStonewallLimit != null)
                {
                    if (criteria.HonourStonewallLimit.Operator != null)
                        AddIfNonNull(conditions, GetHonourStonewallLimit(criteria, parameterBindings));
                    var PK = GetSimpleTableReference("Compressor", Model.GetEntity("Compressor"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("honourLimits"), PK),criteria.HonourStonewallLimit.Ordering, criteria.HonourStonewallLimit.OrderRank);
                }

                if (criteria.IsReciprocating != null)
                {
                    if (criteria.IsReciprocating.Operator != null)
                        AddIfNonNull(conditions, GetIsReciprocating(criteria, parameterBindings));
                    var PK = GetSimpleTableReference("Compressor", Model.GetEntity("Compressor"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(PK.QueryEntity.GetAttribute("isReciprocating"), PK),criteria.IsReciprocating.Ordering, criteria.IsReciprocating.OrderRank);
                }

                // The base result replaces the initial true, so the value returned is whatever the
                // pump processor reports.
                appended = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Replaces any reference stored under the "Compressor" key by the steps above with
                // a new one aliased "Compressor".
                TableReferences["Compressor"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Compressor"), "Compressor");

                // filter for the Impl class type in question (must be done last because the filter must take 
                // precedence from any other parts of this query that may join to Impl tables)
                var entity = Model.GetEntity("Compressor");
                var rootPK = GetSimpleTableReference("Compressor", entity);
                // The type filter's parameter index is the binding count at this point. Example:
                // if the criteria above added three bindings, the operand uses index 3 and
                // "Compressor" becomes binding 3.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("type"), rootPK),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "String", 0)));
                // Appended straight after the predicate so its position matches the index just
                // read.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Compressor")));

                return appended;
            }

            #endregion Overrideables
        }

        #endregion QueryProcessor

        /// <summary>
        /// Short-circuits in order: an impl that is not IsGood returns false without deleting, and
        /// if Delete() returns false the base DeleteImpl is never called. Both casts throw
        /// InvalidCastException for impls of another class.
        /// </summary>
        public override bool DeleteImpl( IImplCompressor impl )
        {
            return ((IDomainObjectImpl)impl).IsGood && ((CompressorSeabedImpl)impl).Delete() && base.DeleteImpl( impl);
         }

        /// <summary>
        /// True only if the base check passes and the store returns this very object as the
        /// Compressor row with the same databaseId; otherwise false.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                ISelectQuery query = GetIsCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // The order must match the query's parameter indices: the type string is index 0
                // and the object's databaseId, read as an int, is index 1.
                List<IValueOperand> paramValues = new List<IValueOperand>
                {
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Compressor")),

                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt("databaseId"), QueryDataTypes.INTEGER, "Integer")),
                };
                // ZERO_OR_ONE because type plus databaseId picks at most one row; Contains then
                // tests whether that row is obj, so an empty result gives false.
                IList<IDictionaryObjectEx> impls = OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, paramValues.ToArray(), Cardinality.ZERO_OR_ONE);
                return impls.Contains(obj);
            }
            return false;
        }

        /// <summary>
        /// The query and the metamodel it was built from are static, so every instance shares them;
        /// a call with another metamodel instance rebuilds the query and replaces both.
        /// </summary>
        private static ISelectQuery s_compressorImplQuery;
        private static IModel s_compressorImplQueryMetaModel;
        /// <summary>
        /// Reuses the cached query only when the metamodel is the same object (ReferenceEquals),
        /// not just an equal one.
        /// </summary>
        private static ISelectQuery GetCompressorImplQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (s_compressorImplQuery != null && Object.ReferenceEquals(metaModel, s_compressorImplQueryMetaModel))
                return s_compressorImplQuery;

            var entity = metaModel.GetEntity("Compressor");

            var PK = queryFactory.CreateSimpleTableReference(entity, "Compressor");

            // Selects durableId, assetId, specificHeatCapacity, modifiedDateTime and databaseId
            // for each matching Compressor row.
            var attrsToSelect =
                queryFactory.CreateAttributeExpression(
                    false, false,
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("durableId"), PK),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("assetId"), PK),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("specificHeatCapacity"), PK),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("modifiedDateTime"), PK),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("databaseId"), PK));

            // The only filter is "type" equal to parameter index 0, which FindAllImpl binds to
            // "Compressor".
            s_compressorImplQuery =
                queryFactory.CreateSelectQuery(
                    attrsToSelect,
                    PK,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entity.GetAttribute("type"), PK),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "String", 0)),
                    null);

            // Stored after the query is built, so a later call with this metamodel returns the
            // cached query.
            s_compressorImplQueryMetaModel = metaModel;

            return s_compressorImplQuery;
        }

        /// <summary>
        /// Separate cache for the compatibility query, following the same per-metamodel rule as the
        /// find-all query above.
        /// </summary>
        private static ISelectQuery s_isCompatibleRootPartQuery;
        private static IModel s_isCompatibleRootPartQueryMetaModel;
        private static ISelectQuery GetIsCompatibleRootPartQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (s_isCompatibleRootPartQuery != null && Object.ReferenceEquals(metaModel, s_isCompatibleRootPartQueryMetaModel))
                return s_isCompatibleRootPartQuery;

            var entity = metaModel.GetEntity("Compressor");

            var PK = queryFactory.CreateSimpleTableReference(entity, "Compressor");

            var attrsToSelect =
                queryFactory.CreateAttributeExpression(
                    false, false,
                    queryFactory.CreateAttributeOperand(entity.GetAttribute("databaseId"), PK));

            // Combines the type filter (index 0) with a databaseId match (index 1) using AND,
            // selecting only databaseId.
            s_isCompatibleRootPartQuery =
                queryFactory.CreateSelectQuery(
                    attrsToSelect,
                    PK,
                    queryFactory.CreateBinaryConditional(
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(entity.GetAttribute("type"), PK),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "String", 0)),
                            LogicalOperator.AND,
                        queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(entity.GetAttribute("databaseId"), PK),
                            PredicateOperator.EQUAL_TO,
                            queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "Integer", 0))),
                    null);

            // Records the metamodel so later calls with the same instance skip rebuilding.
            s_isCompatibleRootPartQueryMetaModel = metaModel;

            return s_isCompatibleRootPartQuery;
        }
    }
}
