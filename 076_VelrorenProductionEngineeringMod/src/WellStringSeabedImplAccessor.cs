/*
 * Maps WellString implementation objects to the t_WellString table and builds structured queries
 * over them. Instances come only from Create, which calls the private constructor; the constructor
 * hooks ImplRemoving so the WellString facade accessor can veto a removal. New impls come from the
 * MakeNewImpl overloads, which wrap either a data object or init-value pairs in a
 * WellStringSeabedImpl. The explicit IAbstractEntityImplAccessor members for IImplNamedItem and
 * IImplModelItem forward GetImpl, HasImpl and MakeNewImpl to this class's own methods. The nested
 * QueryProcessor turns WellStringAccessor.QueryCriteria into conditions plus parameter bindings,
 * and each builder appends its values in the order it numbered its placeholders.
 */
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

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Implementation Accessors
    /// <summary>
    /// <b>WellStringSeabedImplAccessor</b> is the implementation accessor for IImplWellString mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>WellStringSeabedImplAccessor</b> is the implementation accessor for IImplWellString mapped to the Seabed data store.")]
    public partial class WellStringSeabedImplAccessor : ImplAccessor<IImplWellString>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {

        #region Constructors

        /// <summary>
        /// The constructor is private, so Create is the only way to build an instance, and every
        /// instance gets the ImplRemoving handler. In the handler, the removed impl is turned into
        /// its WellString facade and the facade accessor gets to decide whether the removal goes
        /// ahead.
        /// </summary>
        private WellStringSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Register the deletion handler
            ImplRemoving += (x, e) =>
            {
                // A null facade skips the veto step below, so the removal is not cancelled by this
                // handler.
                var facade = Host.Admin.ToFacade<WellString>(e.Impl);
                // The direct cast runs before the facade null check. A non-null accessor of any
                // other type makes the cast throw InvalidCastException, even when the facade turns
                // out to be null.
                var accessor = (Accessor<WellString, IImplWellString>)Host.Admin.GetFacadeAccessor(e.Impl);
                if (facade != null)
                {
                    // OnFacadeDeleting returning false is the only path that cancels. A true
                    // result leaves the event arguments untouched.
                    if (!accessor.OnFacadeDeleting(facade))
                    {
                        // This only marks the event arguments as cancelled. Stopping the removal
                        // is left to the code that raised ImplRemoving and checks the arguments.
                        e.SetCancelled();
                    }
                }
            };
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// Returns the single static StringDataModelType built for "WellString", so every instance
        /// reports the same object.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_StringDataModeltype; } }

        /// <summary>
        /// Lets callers in the same assembly reach the protected OnImplRemoving. The base. call
        /// goes straight to the base implementation and bypasses any override of OnImplRemoving
        /// further down the hierarchy.
        /// </summary>
        internal bool OnImplRemovingExplicit(IImplWellString impl)
        {
            // Simply call the base
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory entry point that passes its arguments unchanged to the private constructor, so
        /// the deletion handler is always wired up.
        /// </summary>
        internal static WellStringSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new WellStringSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit interface member that forwards to the class's own GetImpl. The IImplWellString
        /// result is returned as IImplModelItem, which compiles only because IImplWellString
        /// converts implicitly to that interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Same forwarding as the model-item version, but typed for the IImplNamedItem view of the
        /// accessor.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        #endregion
        
        #region Protected Overrides

        /// <summary>
        /// Maps a property name to the stored attribute names by comparing it against a fixed list
        /// of constants in order; the first match wins and returns true with one attribute name.
        /// For every match here, partName comes back null. Names with no match fall through to the
        /// base implementation, which then sets both out values. For example, passing objectId
        /// yields attributeNames = { objectId } and true.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // partName is reset before each test so it is definitely assigned on every return
            // path, as an out parameter must be.
            partName = null;
            if (propertyName == Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q)
            {
                attributeNames = new string[] { Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q };
                return true;
            }
            
            partName = null;
            if (propertyName == Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q)
            {
                attributeNames = new string[] { Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q };
                return true;
            }
            
            partName = null;
            if (propertyName == Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q)
            {
                attributeNames = new string[] { Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q };
                return true;
            }
            
            partName = null;
            if (propertyName == Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q)
            {
                attributeNames = new string[] { Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q };
                return true;
            }
            
            partName = null;
            // Properties named by a HydrateSeabed TAG constant resolve to the matching ATTR
            // constant rather than to themselves. The earlier Attribute_ constants map one-to-one
            // onto their own names.
            if (propertyName == HydrateSeabed_TAG_ID_TkM8eIj4RFGyGFCnwazwHA)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkM8eIj4RFGyGFCnwazwHA };
                return true;
            }
            
            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TklUgYj4RFGyGFCnwazwHA)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TklUgYj4RFGyGFCnwazwHA };
                return true;
            }
            
            partName = null;
            // objectId is also the primary key column used by GetPrimaryKeyAttributes, and the
            // query builders read it from related root parts.
            if (propertyName == objectId)
            {
                attributeNames = new string[] { objectId };
                return true;
            }
            
            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TkFiEQvm7fGB8UBJuxfuUg)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkFiEQvm7fGB8UBJuxfuUg };
                return true;
            }
            
            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TkXuHgvn9PFB8UBJuxfuUg)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkXuHgvn9PFB8UBJuxfuUg };
                return true;
            }
            
            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TkjCQgvn9PFB8UBJuxfuUg)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkjCQgvn9PFB8UBJuxfuUg };
                return true;
            }
            
            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TkSQYpCUPNFB8UBJuxfuUg)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkSQYpCUPNFB8UBJuxfuUg };
                return true;
            }

            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TkEKQYj4RFGyGFCnwazwHA)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkEKQYj4RFGyGFCnwazwHA };
                return true;
            }

            partName = null;
            if (propertyName == HydrateSeabed_TAG_ID_TkALsYj4RFGyGFCnwazwHA)
            {
                attributeNames = new string[] { HydrateSeabed_ATTR_ID_TkALsYj4RFGyGFCnwazwHA };
                return true;
            }

            // OK now call our superclass and see what it gets us.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Returns an empty array for every part name. It adds nothing itself to parameterBindings,
        /// conditions, joins or otherAttributes, so no part of WellString adds extra conditions or
        /// joins at this level.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            var wellStringEnt = metaModel.GetEntity("WellString");
            var wellStringTableReference = getSimpleTableReference("t_WellString", wellStringEnt);

            return new string[0];
        }

        #endregion

        #region IAbstractEntityImplAccessor Implementation
        /// <summary>
        /// Forwards the named-item view's existence check to the class's own HasImpl, so both
        /// interface views give the same answer for a given DurableId.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Same forwarding as the named-item version, for the model-item view.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        #endregion
        
        #region IImplAccessor<IImplWellString>
        /// <summary>
        /// Deletion is a short-circuit chain. If impl.IsGood is false, it returns false without
        /// calling Delete. If WellStringSeabedImpl.Delete returns false, base.DeleteImpl never
        /// runs. The cast throws InvalidCastException when the impl is not a WellStringSeabedImpl,
        /// though this is reached only after IsGood is true.
        /// </summary>
        public override bool DeleteImpl(IImplWellString impl)
        {
            return impl.IsGood && ((WellStringSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Bulk-loads one of three inverse relationships for a batch of well strings. For each, the
        /// children are found through the shared WellStringInverseAttributeName on the child
        /// entity. The x =&gt; x.WellString selector tells which parent a child belongs to, and the
        /// callback pushes the grouped children into the matching cache on each
        /// WellStringSeabedImpl. Relationship names other than these three go to the base
        /// implementation.
        /// </summary>
        public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplWellString> objects, string relationshipName, string[] propertyNames)
        {
            if (relationshipName == WellstringDownholeEquipmentRelName)
            {
                // The type argument picks the child impl type: equipment here, tubing sections and
                // measurement points in the next two branches. Each branch casts the parent to
                // WellStringSeabedImpl, so parents of another type would throw inside the
                // callback.
                return PrimeSimpleInverseRelationship<IImplEquipment>(objects, DownholeEquipmentInverseEntityName, WellStringInverseAttributeName, propertyNames,
                    x => x.WellString,
                    (x, y) => ((WellStringSeabedImpl)x).UpdateDownholeEquipmentCache(y));
            }
            if (relationshipName == WellstringSectionsRelName)
            {
                return PrimeSimpleInverseRelationship<IImplTubingSection>(objects, SectionsInverseEntityName, WellStringInverseAttributeName, propertyNames,
                    x => x.WellString,
                    (x, y) => ((WellStringSeabedImpl)x).UpdateSectionsCache(y));
            }
            if (relationshipName == WellstringMeasurementsRelName)
            {
                return PrimeSimpleInverseRelationship<IImplMeasurementPoint>(objects, MeasurementsInverseEntityName, WellStringInverseAttributeName, propertyNames,
                    x => x.WellString,
                    (x, y) => ((WellStringSeabedImpl)x).UpdateMeasurementsCache(y));
            }
            // Any relationship not matched above, including names defined by base types, is primed
            // by the base accessor.
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// The <see cref="StringDataModelType" /> that represents WellString for the Seabed data source.
        /// </summary>
        private static StringDataModelType ms_StringDataModeltype = new StringDataModelType("WellString");
        #endregion

        #region Public Methods

        /// <summary>
        /// Explicit interface member. Overload resolution sends the IDictionaryObjectEx argument to
        /// the protected data-object overload rather than the object[] one, so the impl is
        /// registered and its facade created.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx propertyCache)
        {
            return MakeNewImpl(propertyCache);
        }

        /// <summary>
        /// Builds an impl from init-value pairs. Unlike the data-object overload, this one neither
        /// registers the impl in ImplCache nor asks the host for a facade itself.
        /// </summary>
        protected override IImplWellString MakeNewImpl(object[] initValuePairs)
        {
            return new WellStringSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Forwards the model-item view to the same data-object overload as the named-item view, so
        /// both views create and register impls the same way.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Wraps an existing root part in a new impl, then makes both the impl cache and the host
        /// aware of it before returning.
        /// </summary>
        protected override IImplWellString MakeNewImpl(IDictionaryObjectEx rootPart)
        {
           // The cast to DataObject throws InvalidCastException when rootPart is any other
           // IDictionaryObjectEx implementation.
           var wellString = new WellStringSeabedImpl(this.Cache, this, DataSource, (DataObject)rootPart);

            // Registration happens before the facade request below, so the impl is already in
            // ImplCache when the host builds its facade.
            ImplCache.Register(wellString);

            // Make sure the host cache (which acts like a WeakCache) has this impl reference.
            this.Host.Admin.ToFacade<WellString>(wellString);

            // The same impl that was registered and handed to the host is returned, so all three
            // refer to one object.
            return wellString;
        }

        /// <summary>
        /// Supplies the nested QueryProcessor, so WellString criteria are translated by the
        /// builders below rather than by the base processor alone.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
        #endregion
        
        #region Internal Classes
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor   
        {
            /// <summary>
            /// Passes the meta model to the NamedItem query processor, which exposes it as Model to
            /// the builders here.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            /// <summary>
            /// Holds the single concrete subtype name "WellString"; GetConcreteSubtypeNames returns
            /// this same array instance on every call.
            /// </summary>
            static string[] ms_ConcreteSubtypeNames = new [] {"WellString"};

            /// <summary>
            /// The root entity name matches the "WellString" entity that every builder here looks
            /// up in Model.
            /// </summary>
            protected override string RootEntityTypeName
            { get { return "WellString"; } }
            /// <summary>
            /// Builds the condition on the FromBorehole attribute. IS_NULL and IS_NOT_NULL take no
            /// parameter. The four comparison operators create an INTEGER placeholder numbered
            /// parameterBindings.Count and then append exactly one value, so the placeholder and
            /// its value share an index. Each value is the objectId integer read from the borehole
            /// impl's root part. Any other operator, a null one included, returns null, and
            /// MakeQueryFromCriteria then returns false.
            /// </summary>
            protected IConditional GetBorehole(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var queryEntity = Model.GetEntity("WellString");
                var tableAlias = GetSimpleTableReference("t_WellString", queryEntity);
                var metaModel = this.Model;
                // The static object.Equals accepts a null Operator without throwing. A null
                // operator fails every test here and reaches the final return null.
                if (Equals(criteria.Borehole.Operator, PredicateOperator.IS_NULL))
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg), tableAlias), PredicateOperator.IS_NULL);
                }
                if (Equals(criteria.Borehole.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg), tableAlias), PredicateOperator.IS_NOT_NULL);
                }
                if (Equals(criteria.Borehole.Operator, PredicateOperator.EQUAL_TO))
                {
                    // Example: with two bindings already present, the placeholder gets index 2,
                    // and the borehole id added on the next line becomes the third binding, also
                    // at index 2.
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Boreholes_TAG_ID_TkWskYprNLOTFHjcyecCGQ, 0));
                    // ToImpl turns the facade into a BoreholeSeabedImpl, and GetRootPart with
                    // EntityCreateOption.Synchronous gives the root part whose objectId integer is
                    // bound.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(
                    EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                if (Equals(criteria.Borehole.Operator, PredicateOperator.NOT_EQUAL_TO))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Boreholes_TAG_ID_TkWskYprNLOTFHjcyecCGQ, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(
                    EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                if (Equals(criteria.Borehole.Operator, PredicateOperator.IN))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Boreholes_TAG_ID_TkWskYprNLOTFHjcyecCGQ, 0));
                    // With a set of values, each borehole is turned into its objectId in list
                    // order and all are bound as one int array under the single placeholder.
                    // Without a set, the singleton value is bound instead.
                    if (criteria.Borehole.SetConstraintValues != null)
                    {
                        // The array is sized to the set's Count, so an empty set binds an empty
                        // int array.
                        int[] arr = new int[criteria.Borehole.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Borehole.SetConstraintValues.Count; i++)
                            arr[i] = ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                // NOT_IN builds its placeholder and bindings the same way as IN, and only the
                // operator differs.
                if (Equals(criteria.Borehole.Operator, PredicateOperator.NOT_IN))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(Attribute_FromBorehole_ID_Q2_Aafu8Km7fOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Boreholes_TAG_ID_TkWskYprNLOTFHjcyecCGQ, 0));
                    if (criteria.Borehole.SetConstraintValues != null)
                    {
                        int[] arr = new int[criteria.Borehole.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Borehole.SetConstraintValues.Count; i++)
                            arr[i] = ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BoreholeSeabedImpl>(criteria.Borehole.SingletonConstraintValue).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                // Reached for BETWEEN, NOT_BETWEEN, any other operator or a null operator. The
                // caller treats this null as an invalid query.
                return null;
            }
            /// <summary>
            /// Builds the condition on the CheckValveSetting choice attribute, whose values are
            /// bound as NVARCHAR strings made by WellStringSeabedImpl.ConvertToString. The
            /// criteria's own operator goes straight into the predicate. BETWEEN and NOT_BETWEEN
            /// return null, and because the caller uses AddIfNonNull, the criterion is dropped
            /// without ending the query.
            /// </summary>
            protected IConditional GetCheckValveSetting(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
              IConditional vConditional = null;
              ISimpleTableReference tableAlias = GetSimpleTableReference("t_WellString", Model.GetEntity("WellString"));

              // The null-test operators create a predicate with no placeholder, so
              // parameterBindings is left unchanged.
              if (Equals(criteria.CheckValveSetting.Operator, PredicateOperator.IS_NULL) || Equals(criteria.CheckValveSetting.Operator, PredicateOperator.IS_NOT_NULL))
              {
                vConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q), tableAlias), criteria.CheckValveSetting.Operator);
                return vConditional;
              }
              
              if (Equals(criteria.CheckValveSetting.Operator, PredicateOperator.BETWEEN) || Equals(criteria.CheckValveSetting.Operator, PredicateOperator.NOT_BETWEEN))
              {
                return null;
              }

              // The placeholder takes index parameterBindings.Count, and the single Add below
              // fills that index with either a string array or one string.
              vConditional = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_CheckValveSetting_ID_QTowkA9CXRiFocwi9KiP1Q), tableAlias),
                criteria.CheckValveSetting.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, CheckValveSetting_Choice_TAG_ID_QTowkA9CXRiFocwi9KiP1Q));


              if (criteria.CheckValveSetting.SetConstraintValues != null)
              {
                string[] arr = new string[criteria.CheckValveSetting.SetConstraintValues.Count];
                // The set is cast to List<CheckValveOptions>, so any other collection type throws
                // InvalidCastException. Each option is turned into its stored string in list
                // order.
                List<CheckValveOptions> vList = (List<CheckValveOptions>)criteria.CheckValveSetting.SetConstraintValues;
                for (int i = 0; i < criteria.CheckValveSetting.SetConstraintValues.Count; i++)
                  arr[i] = WellStringSeabedImpl.ConvertToString(vList[i]);
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
              }
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellStringSeabedImpl.ConvertToString(criteria.CheckValveSetting.SingletonConstraintValue))));

              return vConditional;
            }
            /// <summary>
            /// Gives the one-element array holding "WellString" as the only concrete subtype.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            protected IConditional GetDownholeEquipment(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var queryEntity = Model.GetEntity("WellString");
                var tableAlias = GetSimpleTableReference("t_WellString", queryEntity);
                var metaModel = this.Model;
                return null;
            }
            /// <summary>
            /// Same pattern as GetCheckValveSetting, applied to the FlowDirectionType attribute,
            /// with FlowDirectionType values turned into NVARCHAR strings.
            /// </summary>
            protected IConditional GetFlowDirectionType(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
              IConditional vConditional = null;
              ISimpleTableReference tableAlias = GetSimpleTableReference("t_WellString", Model.GetEntity("WellString"));

              if (Equals(criteria.FlowDirectionType.Operator, PredicateOperator.IS_NULL) || Equals(criteria.FlowDirectionType.Operator, PredicateOperator.IS_NOT_NULL))
              {
                vConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q), tableAlias), criteria.FlowDirectionType.Operator);
                return vConditional;
              }

              if (Equals(criteria.FlowDirectionType.Operator, PredicateOperator.BETWEEN) || Equals(criteria.FlowDirectionType.Operator, PredicateOperator.NOT_BETWEEN))
              {
                return null;
              }

              vConditional = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_FlowDirectionType_ID_QToqUgA9CXRiFocwi9KiP1Q), tableAlias),
                criteria.FlowDirectionType.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, FlowDirectionType_Choice_TAG_ID_QToqUgA9CXRiFocwi9KiP1Q));


              if (criteria.FlowDirectionType.SetConstraintValues != null)
              {
                string[] arr = new string[criteria.FlowDirectionType.SetConstraintValues.Count];
                // The set must be a List<FlowDirectionType>, and any other collection type makes
                // this cast throw.
                List<FlowDirectionType> vList = (List<FlowDirectionType>)criteria.FlowDirectionType.SetConstraintValues;
                for (int i = 0; i < criteria.FlowDirectionType.SetConstraintValues.Count; i++)
                  arr[i] = WellStringSeabedImpl.ConvertToString(vList[i]);
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
              }
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellStringSeabedImpl.ConvertToString(criteria.FlowDirectionType.SingletonConstraintValue))));

              return vConditional;
            }
            protected IConditional GetMeasurements(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var queryEntity = Model.GetEntity("WellString");
                var tableAlias = GetSimpleTableReference("t_WellString", queryEntity);
                var metaModel = this.Model;
                return null;
            }
            /// <summary>
            /// Builds the NVARCHAR condition for OutletEquipmentId against the Attribute_Id column.
            /// Null tests take no parameter, BETWEEN and NOT_BETWEEN return null, and every other
            /// operator binds one value at index parameterBindings.Count. When the criterion is
            /// case-insensitive, both sides are upper-cased: for example, a value "ab" is bound as
            /// "AB" and compared with UPPER of the column.
            /// </summary>
            protected IConditional GetOutletEquipmentId(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
              IConditional vConditional = null;
              var queryEntity = Model.GetEntity("WellString");
              ISimpleTableReference tableAlias = this.GetSimpleTableReference("t_WellString", queryEntity);
              if (Equals(criteria.OutletEquipmentId.Operator, PredicateOperator.IS_NULL) || Equals(criteria.OutletEquipmentId.Operator, PredicateOperator.IS_NOT_NULL))
              {
                vConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q), tableAlias), criteria.OutletEquipmentId.Operator);
                return vConditional;
              }
              if (!Equals(criteria.OutletEquipmentId.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.OutletEquipmentId.Operator, PredicateOperator.NOT_BETWEEN))
              {
                // The case-insensitive branch wraps the column in the UPPER scalar function, and
                // the bound values below are upper-cased to match.
                if (criteria.OutletEquipmentId.IsCaseInsensitive)
                {
                  vConditional = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q), tableAlias)),
                    criteria.OutletEquipmentId.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, NamedItem_Name_TAG_ID_Q3QKQwA9CXRiFocwi9KiP1Q));


                  if (criteria.OutletEquipmentId.SetConstraintValues != null)
                  {
                    string[] arr = new string[criteria.OutletEquipmentId.SetConstraintValues.Count];
                    // The values are copied into a fresh array, so the upper-casing loop leaves
                    // the criteria's collection as it was. A null element would throw in the
                    // ToUpper loop.
                    criteria.OutletEquipmentId.SetConstraintValues.CopyTo(arr, 0);
                    for (int i = 0; i < arr.Length; i++)
                      arr[i] = arr[i].ToUpper();

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                  }
                  else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletEquipmentId.SingletonConstraintValue.ToUpper())));
                }
                else
                {
                  vConditional = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q), tableAlias),
                    criteria.OutletEquipmentId.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, NamedItem_Name_TAG_ID_Q3QKQwA9CXRiFocwi9KiP1Q));

                  // The case-sensitive branch binds the set as it is, which needs the collection
                  // to actually be a string[]; any other collection type throws
                  // InvalidCastException here.
                  if (criteria.OutletEquipmentId.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.OutletEquipmentId.SetConstraintValues)));
                  else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletEquipmentId.SingletonConstraintValue)));
                }

                return vConditional;
              }

              // Only BETWEEN and NOT_BETWEEN reach this point, and the caller's AddIfNonNull then
              // drops the criterion.
              return null;
            }
            protected IConditional GetSections(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var queryEntity = Model.GetEntity("WellString");
                var tableAlias = GetSimpleTableReference("t_WellString", queryEntity);
                var metaModel = this.Model;
                return null;
            }
            /// <summary>
            /// Same structure as GetBorehole, applied to the EquipmentInterface_Outlets attribute.
            /// The bound values are objectId integers read from SourceSeabedImpl root parts, and
            /// unsupported or null operators return null so that MakeQueryFromCriteria returns
            /// false.
            /// </summary>
            protected IConditional GetStreamOutlet(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var queryEntity = Model.GetEntity("WellString");
                var tableAlias = GetSimpleTableReference("t_WellString", queryEntity);
                var metaModel = this.Model;
                if (Equals(criteria.StreamOutlet.Operator, PredicateOperator.IS_NULL))
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg), tableAlias), PredicateOperator.IS_NULL);
                }
                if (Equals(criteria.StreamOutlet.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg), tableAlias), PredicateOperator.IS_NOT_NULL);
                }
                if (Equals(criteria.StreamOutlet.Operator, PredicateOperator.EQUAL_TO))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Source_TAG_ID_Qb1SISNvPNOB8UBJuxfuUg, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>(criteria.StreamOutlet.SingletonConstraintValue).GetRootPart(
                    EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                if (Equals(criteria.StreamOutlet.Operator, PredicateOperator.NOT_EQUAL_TO))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Source_TAG_ID_Qb1SISNvPNOB8UBJuxfuUg, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>(criteria.StreamOutlet.SingletonConstraintValue).GetRootPart(
                    EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                if (Equals(criteria.StreamOutlet.Operator, PredicateOperator.IN))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Source_TAG_ID_Qb1SISNvPNOB8UBJuxfuUg, 0));
                    // As for boreholes, a set becomes an int array of objectIds in list order
                    // bound under one placeholder, and a missing set binds the singleton.
                    if (criteria.StreamOutlet.SetConstraintValues != null)
                    {
                        int[] arr = new int[criteria.StreamOutlet.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.StreamOutlet.SetConstraintValues.Count; i++)
                            arr[i] = ToImpl<SourceSeabedImpl>(criteria.StreamOutlet.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>(criteria.StreamOutlet.SingletonConstraintValue).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                if (Equals(criteria.StreamOutlet.Operator, PredicateOperator.NOT_IN))
                {
                    var test = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(EquipmentInterface_Outlets_ID_Qteh_c58KWmOB8UBJuxfuUg), tableAlias),
                        PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Source_TAG_ID_Qb1SISNvPNOB8UBJuxfuUg, 0));
                    if (criteria.StreamOutlet.SetConstraintValues != null)
                    {
                        int[] arr = new int[criteria.StreamOutlet.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.StreamOutlet.SetConstraintValues.Count; i++)
                            arr[i] = ToImpl<SourceSeabedImpl>(criteria.StreamOutlet.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SourceSeabedImpl>(criteria.StreamOutlet.SingletonConstraintValue).GetRootPart(EntityCreateOption.Synchronous).GetInt(objectId))));
                    return test;

                }
                return null;
            }
            /// <summary>
            /// Same pattern as GetCheckValveSetting, applied to the TubingSectionsType attribute,
            /// with values turned into NVARCHAR strings by WellStringSeabedImpl.ConvertToString.
            /// </summary>
            protected IConditional GetTubingSectionsType(WellStringAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
              IConditional vConditional = null;
              ISimpleTableReference tableAlias = GetSimpleTableReference("t_WellString", Model.GetEntity("WellString"));

              if (Equals(criteria.TubingSectionsType.Operator, PredicateOperator.IS_NULL) || Equals(criteria.TubingSectionsType.Operator, PredicateOperator.IS_NOT_NULL))
              {
                vConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q), tableAlias), criteria.TubingSectionsType.Operator);
                return vConditional;
              }

              if (Equals(criteria.TubingSectionsType.Operator, PredicateOperator.BETWEEN) || Equals(criteria.TubingSectionsType.Operator, PredicateOperator.NOT_BETWEEN))
              {
                return null;
              }

              vConditional = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_TubingSectionsType_ID_Q57RMOhyRHHaScN2dvCFw1Q), tableAlias),
                criteria.TubingSectionsType.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, TubingSectionsType_Choice_TAG_ID_Q57RMOhyRHHaScN2dvCFw1Q));


              if (criteria.TubingSectionsType.SetConstraintValues != null)
              {
                string[] arr = new string[criteria.TubingSectionsType.SetConstraintValues.Count];
                // The set must be a List<TubingSectionsType>, and any other collection type makes
                // this cast throw.
                List<TubingSectionsType> vList = (List<TubingSectionsType>)criteria.TubingSectionsType.SetConstraintValues;
                for (int i = 0; i < criteria.TubingSectionsType.SetConstraintValues.Count; i++)
                  arr[i] = WellStringSeabedImpl.ConvertToString(vList[i]);
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
              }
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellStringSeabedImpl.ConvertToString(criteria.TubingSectionsType.SingletonConstraintValue))));

              return vConditional;
            }

            /// <summary>
            /// The primary key is the single objectId column of the t_WellString table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var queryEntity = Model.GetEntity("WellString");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(objectId), GetSimpleTableReference("t_WellString", queryEntity)) };
            }
            /// <summary>
            /// Translates each WellString criterion in a fixed order, then lets the base processor
            /// add the inherited criteria. The order matters because every builder numbers its
            /// placeholder from the current parameterBindings.Count, so each condition and its
            /// binding stay aligned. Only OutletEquipmentId supports ordering; any other criterion
            /// with an Ordering other than NONE throws NotImplementedException. A null Borehole or
            /// StreamOutlet condition returns false at once and skips the base step, leaving
            /// whatever was already added in the lists.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();
                // The cast throws InvalidCastException when the criteria object is not a
                // WellStringAccessor.QueryCriteria.
                var criteria = (WellStringAccessor.QueryCriteria)xcriteria;

                var isValid = true;
                // A criterion object that is present but has a null Operator adds no condition,
                // but its ordering is still registered below.
                if (criteria.OutletEquipmentId != null)
                {
                  if (criteria.OutletEquipmentId.Operator != null)
                  {
                    AddIfNonNull(conditions, GetOutletEquipmentId(criteria, parameterBindings));
                  }
                  var tableAlias = GetSimpleTableReference("t_WellString", Model.GetEntity("WellString"));
                  // Ordering goes on the same Attribute_Id column that the OutletEquipmentId
                  // condition filters on, using the criterion's Ordering and OrderRank.
                  AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableAlias.QueryEntity.GetAttribute(Attribute_Id_ID_Q24jgCg9CXRiFocwi9KiP1Q), tableAlias), criteria.OutletEquipmentId.Ordering, criteria.OutletEquipmentId.OrderRank);
                }
                // A null Operator adds no condition here, and a BETWEEN operator adds nothing
                // because the builder's null is dropped by AddIfNonNull.
                if (criteria.TubingSectionsType != null) {
                    if (criteria.TubingSectionsType.Operator != null)
                    {
                      AddIfNonNull(conditions, GetTubingSectionsType(criteria, parameterBindings));
                    }
                    // Checked even when no condition was added, so asking for ordering on this
                    // criterion always throws.
                    if (criteria.TubingSectionsType.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.FlowDirectionType != null) {
                    if (criteria.FlowDirectionType.Operator != null)
                    {
                      AddIfNonNull(conditions, GetFlowDirectionType(criteria, parameterBindings));
                    }
                    if (criteria.FlowDirectionType.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.CheckValveSetting != null) {
                    if (criteria.CheckValveSetting.Operator != null)
                    {
                      AddIfNonNull(conditions, GetCheckValveSetting(criteria, parameterBindings));
                    }
                    if (criteria.CheckValveSetting.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // Unlike the criteria above, there is no Operator null check here. A null operator
                // makes GetBorehole return null, and the method returns false.
                if (criteria.Borehole != null) {
                    var tempConstraint = GetBorehole(criteria, parameterBindings);
                    // The early return leaves base.MakeQueryFromCriteria uncalled, so the base
                    // criteria never get their conditions.
                    if (tempConstraint == null)
                        return false;
                    else
                        AddIfNonNull(conditions, tempConstraint);
                    if (criteria.Borehole.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                // Handled the same way as Borehole: a null condition from GetStreamOutlet ends the
                // method with false.
                if (criteria.StreamOutlet != null) {
                    var tempConstraint = GetStreamOutlet(criteria, parameterBindings);
                    if (tempConstraint == null)
                        return false;
                    else
                        AddIfNonNull(conditions, tempConstraint);
                    if (criteria.StreamOutlet.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.DownholeEquipment != null) {
                    if (criteria.DownholeEquipment.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDownholeEquipment(criteria, parameterBindings));
                    }
                    if (criteria.DownholeEquipment.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.Measurements != null) {
                    if (criteria.Measurements.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMeasurements(criteria, parameterBindings));
                    }
                    if (criteria.Measurements.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }
                if (criteria.Sections != null) {
                    if (criteria.Sections.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSections(criteria, parameterBindings));
                    }
                    if (criteria.Sections.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }

                // The base criteria are added after this class's ones, so their placeholders are
                // numbered after the bindings above. The base result replaces the initial true and
                // is what the method returns.
                isValid = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);

                var queryEntity = Model.GetEntity("WellString");
                // Stores a new t_WellString table reference under its alias after the base step,
                // replacing any earlier entry under that key.
                TableReferences["t_WellString"] = StarfishQueryFactory.CreateSimpleTableReference(queryEntity, "t_WellString");
                var wellStringTableAlias = GetSimpleTableReference("t_WellString", queryEntity);
                return isValid;
            }

      }
    #endregion
    }
    #endregion
}
