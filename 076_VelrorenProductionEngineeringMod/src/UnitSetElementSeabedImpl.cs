/*
 * Represents one element of a unit set, holding a measure name, a unit symbol and a link to its
 * owning unit set, all stored as columns of a root part for the PMEM_UNITSET_ELEMENTS entity.
 * Property reads use the cached root part, and writes create the part if it is missing. The owning
 * unit set is stored only as the EM_UNIT_SET_ID column. It is resolved by a shared query against
 * PMEM_UNITSETS and held in _unitSetRef until a reassignment, a deletion event or an uncache
 * clears it. Versioning support copies the row's columns into a new object and re-links the unit
 * set according to the visitor's cloning rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Domain object implementation for a unit set element; deletion, versioning and the
    /// column-to-property map are supplied through the base class overrides below.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UnitSetElementSeabedImpl : ModelItemSeabedImpl, IImplUnitSetElement, IEquatable<IImplUnitSetElement>
    {
        /// <summary>
        /// Holds the resolved owning unit set between reads; Uncache empties it and Update stores
        /// an assigned value so the next read needs no query.
        /// </summary>
        private readonly CacheReference<IImplUnitSet> _unitSetRef = new CacheReference<IImplUnitSet>();

        /// <summary>
        /// Wraps an existing root part, so the element's columns come from that dictionary object.
        /// </summary>
        internal UnitSetElementSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
            INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {}

        /// <summary>
        /// Builds the element from alternating init values handed to the base constructor.
        /// </summary>
        internal UnitSetElementSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
            INuDataSource dataSource, params object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {}

        public override Type InterfaceType
        {
            get { return typeof(IImplUnitSetElement); }
        }

        /// <summary>
        /// Reading with PartOrCache does not create a part, while writing with PartOrCreate does;
        /// the stored string is limited to 255 characters.
        /// </summary>
        public string MeasureName
        {
            get { return GetString(GetRootPart(EntityCreateOption.PartOrCache), @"EM_MEASURE_NAME"); }
            set { PutString(GetRootPart(EntityCreateOption.PartOrCreate), @"EM_MEASURE_NAME", value, false, 255); }
        }

        public override IDataModelType RootModelType
        {
            get { return new StringDataModelType(@"PMEM_UNITSET_ELEMENTS"); }
        }

        [Cached]
        public IImplUnitSet UnitSet
        {
            get
            {
                // The delegate turns the stored EM_UNIT_SET_ID key into a unit set; _unitSetRef
                // keeps the result it returns.
                IImplUnitSet result = _unitSetRef.Get(
                    delegate
                    {
                        IImplUnitSet unitSet = null;
                        // DBNull.Value marks "no key": if there is no root part or the column
                        // holds DBNull, no query runs and the result is null.
                        object keyValueGet = DBNull.Value;
                        if (GetRootPart(EntityCreateOption.PartOrCache) != null)
                        {
                            keyValueGet = GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_UNIT_SET_ID");
                        }
                        if (keyValueGet != DBNull.Value)
                        {
                            ISelectQuery selectQuery = null;
                            // The query is built once per model and reused; the key is bound as an
                            // integer value operand at execution time.
                            selectQuery =
                                CreateUnitSetByIdQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                            if (unitSet == null)
                            {
                                unitSet =
                                    QueryEntity
                                        <IImplUnitSet>(
                                            (ISimpleTableReference)selectQuery.TableReference, selectQuery,
                                            AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                                AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValueGet,
                                                                                                       QueryDataTypes
                                                                                                           .INTEGER,
                                                                                                       @"numeric")));
                            }
                        }

                        // Subscribing here means a later deletion of the unit set reaches
                        // UnitSetObjectDeleted, which empties the cache.
                        SubscribeToObjectDeleted(unitSet, this, UnitSetObjectDeleted);
                        return unitSet;
                    });
                return result;
            }

            set
            {
                // Assigning the unit set that is already linked does nothing; assigning null
                // always runs the update so the key column gets cleared.
                if ((value == null) || (value != UnitSet))
                {
                    // The previous unit set is read before the cache is emptied so it can still be
                    // notified below.
                    IImplUnitSet unitSet = UnitSet;


                    var deletedHandler = new ObjectDeletedDispatchedHandler(UnitSetObjectDeleted);
                    SubscribeToObjectDeleted(value, this, deletedHandler);
                    _unitSetRef.Uncache();
                    // The new unit set's EUS_ID is written only when it is good and has a root
                    // part; in every other case the key column is set to null, which unlinks the
                    // element.
                    if ((value != null) && value.IsGood && ((UnitSetSeabedImpl)value).GetRootPart(EntityCreateOption.PartOrCache) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.PartOrCreate), @"EM_UNIT_SET_ID",
                                  ((UnitSetSeabedImpl)value).GetRootPart(EntityCreateOption.PartOrCache).GetInt(@"EUS_ID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.PartOrCreate), @"EM_UNIT_SET_ID", null);
                    }


                    // The former owner drops its cached mappings and raises a change for its
                    // element collection, so its element list no longer includes this element.
                    if (unitSet != null)
                    {
                        ((UnitSetSeabedImpl)unitSet).Mappings_Uncache(false);
                        ((UnitSetSeabedImpl)unitSet).RaiseCollectionChanged(@"PMEM_UNITSET_ELEMENTS");
                    }

                    // The new owner is refreshed the same way, so its element list picks this
                    // element up.
                    if (value != null)
                    {
                        ((UnitSetSeabedImpl)value).Mappings_Uncache(false);
                        ((UnitSetSeabedImpl)value).RaiseCollectionChanged(@"PMEM_UNITSET_ELEMENTS");
                    }

                    _unitSetRef.Update(value);
                }
            }
        }

        /// <summary>
        /// Same read and write pattern as MeasureName, with the same 255-character limit.
        /// </summary>
        public string UnitSymbol
        {
            get { return GetString(GetRootPart(EntityCreateOption.PartOrCache), @"EM_MEASURE_UNIT_SYMBOL"); }
            set { PutString(GetRootPart(EntityCreateOption.PartOrCreate), @"EM_MEASURE_UNIT_SYMBOL", value, false, 255); }
        }

        /// <summary>
        /// Static so one delegate serves every element; the subscribed element arrives as
        /// TargetObject and the removed object is passed on as the sender.
        /// </summary>
        private static void UnitSetObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((UnitSetElementSeabedImpl)args.TargetObject).HandleObjectDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// The accessor gets the first say; base checks run only if OnImplRemoving allows the
        /// removal.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletableObjects)
        {
            if (!((UnitSetElementSeabedImplAccessor)GetImplAccessor<IImplUnitSetElement>(DataSource)).OnImplRemoving(this))
            {
                return false;
            }
            return base.CanDelete(deletableObjects);
        }

        /// <summary>
        /// A fresh collection is filled by CanDelete and then passed to the base delete, so a
        /// refused check deletes nothing.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> deletableObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(deletableObjects))
            {
                return false;
            }
            return base.Delete(deletableObjects);
        }

        #region IEquatable<> implementation code

        /// <summary>
        /// Routes the typed comparison through the object's Equals override.
        /// </summary>
        bool IEquatable<IImplUnitSetElement>.Equals(IImplUnitSetElement other)
        {
            return Equals(other);
        }

        #endregion IEquatable<> implementation code

        #region IAttributePropertyMap implementation code

        /// <summary>
        /// Static, so the map is built once and shared by all elements.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _mappingDelegates;

        /// <summary>
        /// Maps each column name to the property names that change with it; for example, a change
        /// to EM_UNIT_SET_ID is reported as UnitSetId.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (_mappingDelegates == null)
            {
                _mappingDelegates =
                    new Dictionary<string, IDictionary<string, IList<string>>>();
                IDictionary<string, IList<string>> maxNamesToPropertyNames = new Dictionary<string, IList<string>>(8);
                maxNamesToPropertyNames.Add(@"EM_MEASURE_NAME", new string[] { @"MeasureName" });
                maxNamesToPropertyNames.Add(@"EM_MEASURE_UNIT_SYMBOL", new string[] { @"UnitSymbol" });
                maxNamesToPropertyNames.Add(@"EM_LAST_MODIFIED", new string[] { @"LastModified" });
                maxNamesToPropertyNames.Add(@"EM_CREATED_BY_USER", new string[] { @"CreatedByUser" });
                maxNamesToPropertyNames.Add(@"EM_CREATED", new string[] { @"Created" });
                maxNamesToPropertyNames.Add(@"EM_MODIFIED_BY_USER", new string[] { @"ModifiedByUser" });
                maxNamesToPropertyNames.Add(@"EM_MODIFIED_ON_CLUSTER", new string[] { @"ModifiedOnCluster" });
                maxNamesToPropertyNames.Add(@"EM_UNIT_SET_ID", new string[] { @"UnitSetId" });
                // All eight columns are registered under a single part name.
                string partName = string.Empty;
                _mappingDelegates.Add(partName, maxNamesToPropertyNames);
            }
            return _mappingDelegates;
        }

        #endregion  IAttributePropertyMap implementation code

        #region IVersionableImpl implementation code

        /// <summary>
        /// Only the unit set link is processed. A null target returns null. When no unit set is
        /// linked, nothing changes. Rules other than the three handled leave the target's link as
        /// it is.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor,
                                                                     IVersionableImpl implVersion,
                                                                     object cloningContext,
                                                                     INuDataSource destinationDataSource)
        {
            UnitSetElementSeabedImpl newImpl = (UnitSetElementSeabedImpl)implVersion;
            if (newImpl == null) return null;

            #region UnitSet
            if (UnitSet != null)
            {
                ChasingTechnique chasingRule = implVersion.GetCloningRule(@"EM_UNIT_SET_ID", cloningContext);
                // The visitor produces or finds the copy of the unit set in the destination, and
                // the new version is linked to that copy.
                if (chasingRule == ChasingTechnique.GET_CLONED_VERSION)
                {
                    UnitSetSeabedImpl impl = (UnitSetSeabedImpl)UnitSet;
                    newImpl.UnitSet = (IImplUnitSet)visitor.Execute(impl, destinationDataSource);
                }
                if (chasingRule == ChasingTechnique.RESOLVE)
                {
                    UnitSetSeabedImpl impl = (UnitSetSeabedImpl)UnitSet;
                    // The link is set later, when the visitor calls back with the resolved unit
                    // set.
                    visitor.Resolve(impl, destinationDataSource, delegate(IVersionableImpl obj) { newImpl.UnitSet = (UnitSetSeabedImpl)obj; });
                }
                if (chasingRule == ChasingTechnique.IS_IN_NEW_CONTEXT)
                {
                    // In a new context the copy is left without an owning unit set.
                    newImpl.UnitSet = null;
                }
            }
            #endregion UnitSet

            return newImpl;
        }

        /// <summary>
        /// Creates a blank element in the destination through the facade accessor, stamps it with
        /// versionInfo, and copies the listed columns; if this element has no root part, the new
        /// one comes back without copied values. The unit set link is not copied here;
        /// ExecuteOnDomainObjectFields handles it.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor,
                                                        string versionInfo,
                                                        INuDataSource destinationDataSource)
        {
            UnitSetElementSeabedImpl newVersion = null;

            IDomainObject newBo = ((UnitSetElementAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (UnitSetElementSeabedImpl)Accessor.Host.Admin.ToImpl<IImplUnitSetElement>(newBo);

            if (GetRootPart(EntityCreateOption.PartOrCache) != null)
            {
                IDictionaryObjectEx columns = newVersion.GetRootPart(EntityCreateOption.PartOrCreate);
                columns.Set(@"EM_ROW_VERSION", versionInfo);

                columns.Set(@"EM_MEASURE_NAME", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_MEASURE_NAME"));
                columns.Set(@"EM_MEASURE_UNIT_SYMBOL", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_MEASURE_UNIT_SYMBOL"));
                columns.Set(@"EM_USE_ADD_OFFSET", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_USE_ADD_OFFSET"));
                columns.Set(@"EM_FORMAT", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_FORMAT"));
                columns.Set(@"EM_CREATED", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_CREATED"));
                columns.Set(@"EM_CREATED_BY_USER", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_CREATED_BY_USER"));
                columns.Set(@"EM_CREATED_ON_CLUSTER", GetRootPart(EntityCreateOption.PartOrCache).Get(@"EM_CREATED_ON_CLUSTER"));
            }

            return newVersion;
        }

        #endregion IVersionableImpl implementation code

        #region Selection query factory methods

        private static ISelectQuery _unitSetByIdQuery;
        private static IModel _unitSetByIdQueryModel;
        /// <summary>
        /// Reuses the cached query while the same model is passed; a different model rebuilds it
        /// and replaces both cached fields.
        /// </summary>
        private static ISelectQuery CreateUnitSetByIdQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if ((_unitSetByIdQuery != null) &&
                (model == _unitSetByIdQueryModel))
            {
                return _unitSetByIdQuery;
            } // if

            IEntityDefinition entDef = model.GetEntity("PMEM_UNITSETS");
            ISimpleTableReference tabRef = queryFactory.CreateSimpleTableReference(entDef, "T");

            IAttributeExpression expression = queryFactory.CreateAttributeExpression(
                    false,
                    false,
                    queryFactory.CreateAttributeOperand(entDef.GetAttribute("EUS_ID"), tabRef)
                );

            // Selects EUS_ID from PMEM_UNITSETS, aliased T, where EUS_ID equals integer parameter
            // 0.
            _unitSetByIdQuery = queryFactory.CreateSelectQuery(
                    expression, tabRef,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entDef.GetAttribute("EUS_ID"), tabRef),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "numeric", 0)
                    ),
                    null
                );
            _unitSetByIdQueryModel = model;
            return _unitSetByIdQuery;
        }
        #endregion Selection query factory methods

        #region IDomainObjectImpl implementation code

        /// <summary>
        /// No named parts are accepted, so the element has only its root part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        #endregion IDomainObjectImpl implementation code

        #region UnitSet Internals

        /// <summary>
        /// Empties the cached unit set so the next UnitSet read queries again.
        /// </summary>
        internal void SetIsUnitSetCacheValid(bool value)
        {
            _unitSetRef.Uncache();
        }

        /// <summary>
        /// Only a sender whose state carries the Deleted flag clears the cache; other notifications
        /// leave it intact.
        /// </summary>
        private void HandleObjectDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & DomainObjectImplState.Deleted) == DomainObjectImplState.Deleted)
            {
                SetIsUnitSetCacheValid(true);
            } // if
        }
        #endregion UnitSet Internals

        /// <summary>
        /// The base class uncaches first, then the unit set reference is dropped as well.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            SetIsUnitSetCacheValid(false);
        }
    }
}
