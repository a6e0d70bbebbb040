/*
 * Maps the detailed geographic survey entity onto the Seabed data store. The accessor builds and
 * registers impl objects, resolves property names to stored attributes, and checks or performs
 * deletion. Its nested QueryProcessor turns query criteria into conditions plus positional
 * parameter bindings. Outside the class, instances come from Create because the constructor is
 * private, and each instance hooks its removal handler as it is built. The explicit interface
 * members let one accessor serve callers that ask for geographic survey, deviation survey or model
 * item impls, and all of them forward to the same GetImpl, HasImpl and MakeNewImpl.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using IAbstractEntityImplAccessor_IImplGeographicSurvey = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplGeographicSurvey>;
using IAbstractEntityImplAccessor_IImplDeviationSurvey = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplDeviationSurvey>;
using IAbstractEntityImplAccessor_IImplModelItem = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary> <b>DetailedGeographicSurveySeabedImplAccessor</b> is the implementation accessor for IImplDetailedGeographicSurvey mapped to the Seabed data store.</summary>
	[Description("<b>DetailedGeographicSurveySeabedImplAccessor</b> is the implementation accessor for IImplDetailedGeographicSurvey mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class DetailedGeographicSurveySeabedImplAccessor : ImplAccessor<IImplDetailedGeographicSurvey>
                                , IAbstractEntityImplAccessor_IImplGeographicSurvey
                                , IAbstractEntityImplAccessor_IImplDeviationSurvey
                                , IAbstractEntityImplAccessor_IImplModelItem
    {
        #region Database attributes

        /// <summary>
        /// Static, so every accessor instance shares one data model type object, built from
        /// ENTITY_TYPE_NAME when the class is first used.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(ENTITY_TYPE_NAME);

        #endregion
        #region Constructors and initializers

        /// <summary>
        /// Private, so code outside the class must go through Create to get an instance.
        /// </summary>
        private DetailedGeographicSurveySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) 
            : base(dataSource, host, associationService)
        {
            // Subscribing here means every instance routes removals through the facade veto check
            // in OnImplRemoving before the base class deletes anything.
            this.ImplRemoving += OnImplRemoving;
        }
        #endregion
		
		#region Underlying data model and related

        /// <summary>
        /// Hands the base accessor the shared static model type, so all instances describe the same
        /// stored entity.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Resolves a property name to the storage part and attribute list holding it. Matching
        /// uses string ==, which is exact and case-sensitive. Each matched name returns true with a
        /// null part name and exactly one attribute. Some names map to an attribute of the same
        /// name, and others map to a differently named attribute. Any name not listed here falls
        /// through to the base class, which may know inherited properties.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("UNREADABLE_11302" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_11302" };
                return true;
            }
            if ("UNREADABLE_18387" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_18387" };
                return true;
            }
            if ("UNREADABLE_55554" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_55554" };
                return true;
            }
            if ("UNREADABLE_51756" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_3206" };
                return true;
            }
            if ("UNREADABLE_30296" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_30296" };
                return true;
            }
            if ("UNREADABLE_54175" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_54175" };
                return true;
            }
            if ("UNREADABLE_10733" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_10733" };
                return true;
            }
            // The identity key maps to itself. For example, passing TEObjectModel.ID_KEY yields
            // partName null and attributeNames holding just ID_KEY.
            if (TEObjectModel.ID_KEY == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TEObjectModel.ID_KEY };
                return true;
            }
            if ("UNREADABLE_938" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_50336" };
                return true;
            }
            if ("UNREADABLE_25802" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_64642" };
                return true;
            }
            if ("UNREADABLE_37841" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_47889" };
                return true;
            }
            if ("UNREADABLE_62186" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_19869" };
                return true;
            }
            if ("UNREADABLE_13281" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UNREADABLE_13281" };
                return true;
            }
            // The out parameters are filled by the base call, so every return path assigns both,
            // as C# requires.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Adds no part-specific conditions, joins or parameters for this entity. The returned
        /// empty array means no extra part conditions are contributed, whatever partName is passed.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDefinition = metaModel.GetEntity(ENTITY_TYPE_NAME);
            ISimpleTableReference simpleTableReference = getSimpleTableReference(ROOT_TABLE_ID, entityDefinition);

            return new string[0];
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// Forwards to the single-argument OnImplRemoving overload and returns its bool result.
        /// This is a different method from the two-argument event handler defined below.
        /// </summary>
        internal bool HandleImplRemoving(IImplDetailedGeographicSurvey impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// The factory wraps the private constructor, so the returned accessor already has its
        /// ImplRemoving handler attached.
        /// </summary>
        internal static DetailedGeographicSurveySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            var accessor = new DetailedGeographicSurveySeabedImplAccessor(dataSource, host, associationService);

            return accessor;
        }

        /// <summary>
        /// Handle ImplRemoving event.
        /// <para>You can choose to either let the base class do the deletion or do the delete yourself. If you do the delete,
        /// then remember to call SetCancelled to cancel the default delete mechanism.</para>
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplDetailedGeographicSurvey> args)
        {
            // Converts the impl to its facade and gets that facade's accessor. The cast to
            // Accessor<DetailedGeographicSurvey, IImplDetailedGeographicSurvey> throws
            // InvalidCastException if the host returns another accessor type.
            var detailedGeographicSurvey = this.Host.Admin.ToFacade<DetailedGeographicSurvey>(args.Impl);
            var accessor = (Accessor<DetailedGeographicSurvey, IImplDetailedGeographicSurvey>)this.Host.Admin.GetFacadeAccessor(args.Impl);
            // A null facade skips the veto, so removal proceeds. Otherwise, the default delete is
            // cancelled when the facade accessor's OnFacadeDeleting returns false.
            if (detailedGeographicSurvey != null && !accessor.OnFacadeDeleting(detailedGeographicSurvey))
            {
                args.SetCancelled();
            }
        }
        #endregion

        #region Explicit interface implementations

        /// <summary>
        /// Each explicit implementation returns the concrete IImplDetailedGeographicSurvey as the
        /// requested interface type. This compiles only because that type converts implicitly to
        /// each of the three interfaces.
        /// </summary>
        IImplGeographicSurvey IAbstractEntityImplAccessor_IImplGeographicSurvey.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplDeviationSurvey IAbstractEntityImplAccessor_IImplDeviationSurvey.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplModelItem IAbstractEntityImplAccessor_IImplModelItem.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Answers existence from the same store as the class's own HasImpl, whichever interface
        /// the caller holds.
        /// </summary>
        bool IAbstractEntityImplAccessor_IImplGeographicSurvey.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor_IImplDeviationSurvey.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor_IImplModelItem.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Goes through the protected root-part overload, so interface callers also get cache
        /// registration and facade creation.
        /// </summary>
        IImplGeographicSurvey IAbstractEntityImplAccessor_IImplGeographicSurvey.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplDeviationSurvey IAbstractEntityImplAccessor_IImplDeviationSurvey.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplModelItem IAbstractEntityImplAccessor_IImplModelItem.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion

        /// <summary>
        /// Wraps an existing root data object in a Seabed impl. The cast to DataObject throws
        /// InvalidCastException if rootPart is another IDictionaryObjectEx implementation.
        /// </summary>
        protected override IImplDetailedGeographicSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplDetailedGeographicSurvey impl = new DetailedGeographicSurveySeabedImpl(Cache, (AbstractImplAccessor)this, DataSource, (DataObject)rootPart);
            // Registers the impl in ImplCache before the facade is made, so the facade conversion
            // below runs against an impl already in the cache.
            ImplCache.Register(impl);

            // Called for the side effect of creating the impl's facade. The returned facade is
            // discarded.
            this.Host.Admin.ToFacade<DetailedGeographicSurvey>(impl);

            return impl;
        }

        /// <summary>
        /// Unlike the root-part overload, this one neither registers the impl in ImplCache nor
        /// creates a facade. It only builds a new impl from the initial value pairs.
        /// </summary>
        protected override IImplDetailedGeographicSurvey MakeNewImpl(Object[] initValuePairs)
        {
            return new DetailedGeographicSurveySeabedImpl(Cache, (AbstractImplAccessor)this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model. No processor is
        /// shared between calls.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : GeographicSurveySeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Static and shared by all processors. It lists only this entity's type name as its
            /// concrete subtype.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {ENTITY_TYPE_NAME};

            /// <summary>
            /// Inherits the geographic survey processor, so criteria it handles are added through
            /// base.MakeQueryFromCriteria.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            #region Overridden Template Methods

            protected override string RootEntityTypeName
            {
                get { return ENTITY_TYPE_NAME; }
            }

            /// <summary>
            /// Returns the shared array itself, not a copy, so a caller that writes to it changes
            /// it for every processor.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition for the Flowline criterion against the Flowline attribute of
            /// the root table. Flowline values are turned into integer IDs by resolving each value
            /// to a FlowlineSeabedImpl and reading ID_KEY from its root part. CreateInCacheAndGet
            /// is passed when fetching that root part. Returns null for any operator not handled
            /// below, and MakeQueryFromCriteria treats null as a failed query.
            /// </summary>
            protected IConditional GetFlowline(DetailedGeographicSurveyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entityDefinition = Model.GetEntity(ENTITY_TYPE_NAME);
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(ROOT_TABLE_ID, entityDefinition);
                IModel model = Model;

                // The null tests compare the column with no parameter, so no binding is added.
                if (criteria.Flowline.Operator == PredicateOperator.IS_NULL)
                {
                    var conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityDefinition.GetAttribute("Flowline"), simpleTableReference),
                            PredicateOperator.IS_NULL
                        );

                    return conditional;
                }
                
                if (criteria.Flowline.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityDefinition.GetAttribute("Flowline"), simpleTableReference),
                            PredicateOperator.IS_NOT_NULL
                        );

                    return conditional;
                }
                
                // The parameter index is parameterBindings.Count taken before the Add that
                // follows, so the placeholder and its value line up. For example, with 2 bindings
                // already present, the operand gets index 2 and the Flowline ID is appended at
                // position 2.
                if (criteria.Flowline.Operator == PredicateOperator.EQUAL_TO)
                {
                    var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityDefinition.GetAttribute("Flowline"), simpleTableReference),
                            PredicateOperator.EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0)
                        );
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateInCacheAndGet).GetInt(TEObjectModel.ID_KEY))));

                    return conditional;
                }

                if (criteria.Flowline.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityDefinition.GetAttribute("Flowline"), simpleTableReference),
                            PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0)
                        );
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateInCacheAndGet).GetInt(TEObjectModel.ID_KEY))));

                    return conditional;
                }

                // With a set of values, all IDs go into one int array bound as a single parameter.
                // For example, three flowlines give a 3-element array at one index. Without a set,
                // the single constraint value is bound alone.
                if (criteria.Flowline.Operator == PredicateOperator.IN)
                {
                    var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityDefinition.GetAttribute("Flowline"), simpleTableReference),
                        PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0)
                        );
                    // An empty set yields a zero-length array, which still adds one binding.
                    if (criteria.Flowline.SetConstraintValues != null)
                    {
                        int[] ints = new int[criteria.Flowline.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Flowline.SetConstraintValues.Count; i++)
                        {
                            ints[i] = ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateInCacheAndGet).GetInt(TEObjectModel.ID_KEY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ints)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateInCacheAndGet).GetInt(TEObjectModel.ID_KEY))));
                    }
                    return conditional;
                }

                // Same binding scheme as IN, with the predicate negated.
                if (criteria.Flowline.Operator == PredicateOperator.NOT_IN)
                {
                    var conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityDefinition.GetAttribute("Flowline"), simpleTableReference),
                        PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0)
                        );
                    if (criteria.Flowline.SetConstraintValues != null)
                    {
                        int[] ints = new int[criteria.Flowline.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Flowline.SetConstraintValues.Count; i++)
                        {
                            ints[i] = ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateInCacheAndGet).GetInt(TEObjectModel.ID_KEY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ints)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<FlowlineSeabedImpl>(criteria.Flowline.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateInCacheAndGet).GetInt(TEObjectModel.ID_KEY))));
                    }
                    return conditional;
                }
                return null;
            }

            #endregion

            #region Standard Template Methods

            /// <summary>
            /// The primary key is the single ID_KEY column of the root table reference, so the
            /// returned array has one element.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDefinition = Model.GetEntity(ENTITY_TYPE_NAME);
                return
                    new IOperand[]
                    {
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(TEObjectModel.ID_KEY),
                                                                                 GetSimpleTableReference(ROOT_TABLE_ID, entityDefinition))
                    };
            }

            /// <summary>
            /// Generates a metaModel query (IConditional) for DetailedGeographicSurveyAccessor.QueryCriteria. Also adds parameterBindings.
            /// <para>NOTE: Ordering on the Flowline criterion is not supported and causes a NotImplementedException.</para>
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                // Casts xcriteria to DetailedGeographicSurveyAccessor.QueryCriteria, which throws
                // InvalidCastException for other criteria types. Returns true only if some
                // condition was added, and false at once when the Flowline operator is
                // unsupported.
                IStructuredQueryFactory QueryFactory = new StructuredQueryFactory();
                DetailedGeographicSurveyAccessor.QueryCriteria criteria = (DetailedGeographicSurveyAccessor.QueryCriteria)xcriteria;

                bool flagAddedSomeCondition = false;

                #region Add Criteria
                // A null Flowline criterion adds nothing here, and control goes straight to the
                // inherited criteria.
                if (criteria.Flowline != null)
                {
                    IConditional entityPredicate = GetFlowline(criteria, parameterBindings);

                    if (entityPredicate != null)
                    {
                        AddIfNonNull(conditions, entityPredicate);
                    }
                    else { return false; }

                    // The ordering check runs after the Flowline condition and its binding have
                    // already been added. The exception therefore leaves conditions and
                    // parameterBindings partly filled.
                    if (criteria.Flowline.Ordering != Ordering.Undefined)
                    {
                        throw new NotImplementedException();
                    }
                }
                // Flowline does not set the flag here. The result comes from the base processor's
                // criteria, combined with the flag by OR.
                flagAddedSomeCondition = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings) || flagAddedSomeCondition;
                #endregion

                // Registers the root entity under a fixed alias in the shared TableReferences map,
                // replacing any earlier entry with that key. This runs after conditions are built,
                // on every successful call.
                TableReferences["RootPart1_DetailedGeographicSurvey"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(ENTITY_TYPE_NAME), "RootPart1_DetailedGeographicSurvey");
                IEntityDefinition entityDefinition = Model.GetEntity(ENTITY_TYPE_NAME);
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(ROOT_TABLE_ID, entityDefinition);

                return flagAddedSomeCondition;
            }

            #endregion
        }

        /// <summary>
        /// Deletes in order and stops at the first false. An impl whose IsGood is false returns
        /// false without any deletion. The Seabed impl's own Delete runs next, and base.DeleteImpl
        /// runs only if that succeeds. The cast throws InvalidCastException when impl is not a
        /// DetailedGeographicSurveySeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplDetailedGeographicSurvey impl)
        {
            return impl.IsGood && ((DetailedGeographicSurveySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
