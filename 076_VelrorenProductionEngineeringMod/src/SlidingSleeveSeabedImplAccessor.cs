//----------------------------------------------------------------------------
// This is a generated file. 
// Do not modify or your changes may be lost when regenerated.

using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;
 
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

using Query = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Common = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SlidingSleeveSeabedImplAccessor</b> is
    /// the implementation accessor for IImplSlidingSleeve mapped
    /// to the Seabed data store.
    /// </summary>
   [ExcludeFromCodeCoverage]
   public class SlidingSleeveSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplSlidingSleeve>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Maps sliding-sleeve implementation objects onto the Seabed store's
        /// ExploreConstants.TCLNUM entity, and creates, finds, deletes and queries them for the
        /// host. Instances come only from Create, and the constructor hooks the removal event so
        /// that a delete is cancelled when the matching facade refuses it. Lookups made through the
        /// equipment, named-item and model-item accessor interfaces forward to the same
        /// sliding-sleeve methods. The nested QueryProcessor builds queries: it adds an IsOpen
        /// filter and ordering, then hands the remaining criteria to the equipment processor. The
        /// static field holds one data-model type shared by every instance.
        /// </summary>
        static StringDataModelType slidingSleeveDataModelType = new StringDataModelType(ExploreConstants.TCLNUM);

        /// <summary>
        /// The constructor is private, so Create is the only way to obtain an accessor. The data
        /// source, host and association service are passed straight to the base ImplAccessor.
        /// </summary>
        private SlidingSleeveSeabedImplAccessor(DataObjectManagement.OdtDataSource dataSource,
                                                 IDomainObjectHost host,
                                                 Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // Subscribing here ties every accessor instance to the facade veto in
            // OnImplRemovingFromDataCache from the moment it exists, so no removal can happen
            // before the check is in place.
            ImplRemoving += new EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplSlidingSleeve>>(OnImplRemovingFromDataCache);
        }


        /// <summary>
        /// Returns the shared static type, so every accessor instance reports the same
        /// ExploreConstants.TCLNUM data-model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return slidingSleeveDataModelType; }
        }

        /// <summary>
        /// Gives internal callers a way to trigger the base OnImplRemoving for one impl. The bool
        /// it returns is whatever that base method returns, which includes the effect of any
        /// handler that cancels the removal.
        /// </summary>
        internal bool OnImplRemovingDelegate(IImplSlidingSleeve impl)
        {
            return OnImplRemoving(impl);
        }


        /// <summary>
        /// Factory that other code in the assembly uses in place of the private constructor. It
        /// adds nothing beyond passing its three arguments through.
        /// </summary>
        internal static SlidingSleeveSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource odtDataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost requestor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> abstractDOGObjectAssociationService)
        {
            return new SlidingSleeveSeabedImplAccessor(odtDataSource, requestor, abstractDOGObjectAssociationService);
        }

        /// <summary>
        /// This and the next two explicit implementations let code that holds only the model-item,
        /// named-item or equipment accessor interface reach the same cached sliding-sleeve impl.
        /// The call compiles because IImplSlidingSleeve converts to each of those return types.
        /// </summary>
        IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId nativeId)
        {
            return GetImpl(nativeId);
        }
        IImplNamedItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId nativeId)
        {
            return GetImpl(nativeId);
        }
        IImplEquipment Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId nativeId)
        {
            return GetImpl(nativeId);
        }

        /// <summary>
        /// Translates a facade property name into the store attribute that holds it. Every name
        /// handled here returns a null part, meaning the attribute sits on the root object, plus a
        /// one-element attribute list; unknown names fall through to the base equipment mapping.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName,
                                                                 out string partName,
                                                                 out IList<string> attributeNames)
        {
            if ("EquipmentType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "EquipmentType" };
                return true;
            }
            if ("CompletionStation" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CompletionStation" };
                return true;
            }
            if ("XML" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "XML" };
                return true;
            }
            if ("Sequence" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Sequence" };
                return true;
            }
            // This is the only name that differs from its attribute. For example, the property
            // path "AnalysisState.AnalysisState" resolves to the single attribute "AnalysisState".
            if ("AnalysisState.AnalysisState" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "AnalysisState" };
                return true;
            }
            if ("ManufacturerModel" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ManufacturerModel" };
                return true;
            }
            if ("SlidingSleeveType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "SlidingSleeveType" };
                return true;
            }
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Description" };
                return true;
            }
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Name" };
                return true;
            }
            if ("IsOpen" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IsOpen" };
                return true;
            }
            if ("Id" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Id" };
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }


        /// <summary>
        /// Adds no extra conditions, joins or parameters for any part. The empty array it returns
        /// means no further attributes are reported for the requested part.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, Query.IModel metaModel,
                                                               Query.IStructuredQueryFactory queryFactory,
                                                                   GetSimpleTableReference getSimpleTableReference,
                                                                   IDictionary<string, Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences,
                                                                   IList<Query.IValueOperand> parameterBindings,
                                                                   IList<Query.IConditional> conditions,
                                                                   IList<Query.IJoinedTableReference> joins,
                                                                   IList<string> otherAttributes)
        {
            Query.IEntityDefinition e = metaModel.GetEntity(ExploreConstants.TCLNUM);
            Infrastructure.Toolkit.Query.ISimpleTableReference t1 = getSimpleTableReference(ToolbookNames.BaseObjectTableName, e);

            return new string[] { };
        }

        /// <summary>
        /// Like the GetImpl forwards above, these three let existence checks through any of the
        /// three base accessor interfaces answer from the one sliding-sleeve HasImpl.
        /// </summary>
        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId nativeId)
        {
            return HasImpl(nativeId);
        }
        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId nativeId)
        {
            return HasImpl(nativeId);
        }
        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId nativeId)
        {
            return HasImpl(nativeId);
        }


        /// <summary>
        /// Handler for ImplRemoving. It looks up the facade for the impl being removed and asks
        /// that facade's accessor whether deletion may proceed.
        /// </summary>
        private void OnImplRemovingFromDataCache(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplSlidingSleeve> args)
        {
            SlidingSleeve slidingSleeve = Host.Admin.ToFacade<SlidingSleeve>(args.Impl);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SlidingSleeve, IImplSlidingSleeve> accessor = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SlidingSleeve, IImplSlidingSleeve>)Host.Admin.GetFacadeAccessor(args.Impl);
            // The removal is cancelled only when a facade exists and its accessor's
            // OnFacadeDeleting returns false. When no facade is found, the removal is allowed to
            // continue.
            if ((slidingSleeve != null) && (!accessor.OnFacadeDeleting(slidingSleeve)))
            {
                args.SetCancelled();
            }
        }



        /// <summary>
        /// Builds the Seabed-backed impl from a store data object, so rootPart must actually be a
        /// DataObjectManagement.DataObject or the cast throws. The new impl is registered in
        /// ImplCache before its facade is created.
        /// </summary>
        protected override IImplSlidingSleeve MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
        {
            IImplSlidingSleeve impl = new Velroren.Production.Engineering.Model.StandardDomain.SlidingSleeveSeabedImpl(this.Cache, this, DataSource, (DataObjectManagement.DataObject)rootPart);
            this.ImplCache.Register(impl);
            // Cause the SlidingSleeve instance has been created with Facade HashStore connection.
            this.Host.Admin.ToFacade<SlidingSleeve>(impl);
            return impl;
        }

        /// <summary>
        /// These explicit MakeNewImpl forwards, here and below, run the same registering overload,
        /// so creation through any base interface also caches the impl and creates its facade.
        /// </summary>
        IImplEquipment Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx dictionaryObject)
        {
            return MakeNewImpl(dictionaryObject);
        }

        IImplNamedItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx dictionaryObject)
        {
            return MakeNewImpl(dictionaryObject);
        }

        /// <summary>
        /// Unlike the data-object overload, this one neither registers the impl in ImplCache nor
        /// creates a facade; it only builds the impl from the init value pairs.
        /// </summary>
        protected override IImplSlidingSleeve MakeNewImpl(object[] initValuePairs)
        {
            return new Velroren.Production.Engineering.Model.StandardDomain.SlidingSleeveSeabedImpl(this.Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx dictionaryObject)
        {
            return MakeNewImpl(dictionaryObject);
        }


        /// <summary>
        /// Each call returns a new sliding-sleeve QueryProcessor bound to the given meta-model, so
        /// the TCLNUM-specific filters below apply to queries from this accessor.
        /// </summary>
        protected override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(Query.IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #region Accessor Interface

        /// <summary>
        /// Runs three steps with short-circuit logic: an impl that is not good returns false at
        /// once, and if the impl's own Delete fails, the base removal never runs. True therefore
        /// means all three steps succeeded.
        /// </summary>
        public override bool DeleteImpl(IImplSlidingSleeve impl)
        {
            return impl.IsGood && ((SlidingSleeveSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }




        #endregion

        /// <summary>
        /// This type is responsible for creating queries to
        /// retrieve Sliding Sleeves from the data store based upon
        /// query criteria 
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Names ExploreConstants.TCLNUM as the root entity, so base query logic targets
            /// sliding sleeves rather than generic equipment.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return ExploreConstants.TCLNUM; }
            }

            public QueryProcessor(Query.IModel metaModel) : base (metaModel)
            {
            }

            /// <summary>Creates PredicateExpression that represents the criterion
            /// IsOpen used in conjunction with the given QueryCriteria</summary>
            protected Query.IConditional GetIsOpen(SlidingSleeveAccessor.QueryCriteria criteria, IList<Query.IValueOperand> parameterBindings)
            {
                Query.IConditional conditional = null;

                // The IsOpen attribute is read from the base-object table reference of the TCLNUM
                // entity, the same table that MakeQueryFromCriteria uses for ordering.
                Query.IEntityDefinition entity = Model.GetEntity(ExploreConstants.TCLNUM); //SlidingSleeve=Seabed:<TCLNUM>
                Infrastructure.Toolkit.Query.ISimpleTableReference rootEntityTableRef = GetSimpleTableReference(ToolbookNames.BaseObjectTableName, entity);
                

                // IS_NULL and IS_NOT_NULL take no value, so a unary predicate is returned and
                // nothing is added to parameterBindings.
                if (criteria.IsOpen.Operator == Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.IsOpen.Operator == Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(rootEntityTableRef.QueryEntity.GetAttribute(SlendTypeAttrs.ISOPEN), rootEntityTableRef),
                        criteria.IsOpen.Operator);
                    return conditional;
                }

                // For BETWEEN and NOT_BETWEEN neither branch runs, so the method returns null and
                // the caller's AddIfNonNull leaves the condition out.
                if (criteria.IsOpen.Operator != Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.IsOpen.Operator != Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is taken as parameterBindings.Count before a value is
                    // added, so the index equals the slot of the value appended just below. For
                    // example, with two existing bindings the operand uses index 2 and its value
                    // lands at position 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                      StarfishQueryFactory.CreateAttributeOperand(rootEntityTableRef.QueryEntity.GetAttribute(SlendTypeAttrs.ISOPEN), rootEntityTableRef),
                      criteria.IsOpen.Operator,
                     StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, SlidingSleeveDomainClassNames.IsOpen));

                    // Set-valued criteria are converted element by element to integers and bound
                    // as a single array value. This requires SetConstraintValues to be a List of
                    // bool at runtime, because of the cast that follows.
                    if (criteria.IsOpen.SetConstraintValues != null)
                    {
                        int[] convertedValues = new int[criteria.IsOpen.SetConstraintValues.Count];
                        var valueList = (List<bool>)criteria.IsOpen.SetConstraintValues;
                        for (int i = 0; i < criteria.IsOpen.SetConstraintValues.Count; i++)
                        {
                            convertedValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(valueList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        // A single criterion value is bound as one integer, converted the same way
                        // as the elements of a set.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsOpen.SingletonConstraintValue)))));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Only one concrete subtype is listed, so subtype filtering covers
            /// ExploreConstants.TCLNUM alone.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames =
            {
                ExploreConstants.TCLNUM
            };

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }


            /// <summary>
            /// The primary key is the one ID attribute of the TCLNUM entity, read through its
            /// base-object table reference.
            /// </summary>
            public override Query.IOperand[] GetPrimaryKeyAttributes() 
            {
                Infrastructure.Toolkit.Query.ISimpleTableReference rootEntityTableRef;
                Query.IEntityDefinition rootEntity = Model.GetEntity(ExploreConstants.TCLNUM); //SlidingSleeve=Seabed:<TCLNUM>
                rootEntityTableRef = GetSimpleTableReference(ToolbookNames.BaseObjectTableName, rootEntity);

                return new Query.IOperand[] { StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(SlendTypeAttrs.ID), rootEntityTableRef) };
            }

            /// <summary>
            /// The IsOpen filter box is handled first, then the base equipment processor adds the
            /// shared criteria. The result is whatever the base call returns, because success
            /// starts as true.
            /// </summary>
            public override bool MakeQueryFromCriteria(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria,
                                                        IList<Query.IConditional> conditions,
                                                        IList<Query.IValueOperand> parameterBindings)
            {
                Query.IStructuredQueryFactory structuredQueryFactory = new Query.Impl.StructuredQueryFactory();
                var criteria = (SlidingSleeveAccessor.QueryCriteria)xcriteria;
                bool success = true;

                // FilterBoxes
                if (criteria.IsOpen != null)
                {
                   // A condition is added only when an operator is set. Ordering is requested
                   // below even without one, and AddOrderingIfNotNone decides whether it applies.
                   if (criteria.IsOpen.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsOpen(criteria, parameterBindings));
                    }
                    var isOpenTableRef = GetSimpleTableReference(ToolbookNames.BaseObjectTableName, Model.GetEntity(ExploreConstants.TCLNUM)); 
                   AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(isOpenTableRef.QueryEntity.GetAttribute(SlendTypeAttrs.ISOPEN), isOpenTableRef),
                        criteria.IsOpen.Ordering, criteria.IsOpen.OrderRank);
                }

                // Non-FilterBoxes
                success = success && base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);

                // This runs after base.MakeQueryFromCriteria, so whatever that call stored under
                // BaseObjectTableName is replaced with a fresh reference to the TCLNUM entity.
                TableReferences[ToolbookNames.BaseObjectTableName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(ExploreConstants.TCLNUM), ToolbookNames.BaseObjectTableName); //SlidingSleeve=Seabed:<TCLNUM>

                Query.IEntityDefinition rootEntity = Model.GetEntity(ExploreConstants.TCLNUM);
                Infrastructure.Toolkit.Query.ISimpleTableReference rootEntityTableRef = GetSimpleTableReference(ToolbookNames.BaseObjectTableName, rootEntity);

                return success;
            }
        }
    }
}
