/*
 * Exposes one PQ_DATA record as a domain object: its gas, liquid and mass flow rates and its
 * pressure are doubles kept in a root dictionary part, and it links to one PQ curve by the
 * PQCURVE_ID column. Getters read the part with READ_FROM_ODT, while setters ask for
 * CREATE_IF_MISSING, so the first write can create the part. The curve is found by a parameterized
 * query on its ID and kept in a CacheReference. That cache is cleared on uncache, on assignment
 * and when the linked curve is reported deleted. The curve query and the column-to-property map
 * are static, built on first use and shared by all instances. Versioning copies columns into a new
 * object or applies a cloning rule to the curve link.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class PQDataSeabedImpl : ModelItemSeabedImpl, IImplPQData
    {
        /// <summary>
        /// Both constructors pass everything to the base class: one takes initial name/value pairs,
        /// the other wraps a dictionary part that already exists.
        /// </summary>
        internal PQDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) { }
        internal PQDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) { }

        /// <summary>
        /// The unit category in the attribute tags the value; the getter returns whatever is stored
        /// in GAS_FLOWRATE without converting it.
        /// </summary>
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double GasFlowRate
        {
            get
            {
                IDictionaryObject base_part0 = this.GetRootPart(EntityCreateOption.READ_FROM_ODT);
                return this.GetDouble(base_part0, "GAS_FLOWRATE");
            }
            set
            {
                IDictionaryObjectEx base_part0 = this.GetRootPart(EntityCreateOption.CREATE_IF_MISSING);
                this.PutDouble(base_part0, "GAS_FLOWRATE", value, false);
            }
        }

        /// <summary>
        /// Reports IImplPQData as the interface this implementation serves.
        /// </summary>
        public override System.Type InterfaceType
        {
            get { return typeof (IImplPQData); }
        }

        [UnitMeasurementAttribute("Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get
            {
                IDictionaryObject base_part0 = this.GetRootPart(EntityCreateOption.READ_FROM_ODT);
                return this.GetDouble(base_part0, "LIQUID_FLOWRATE");
            }
            set
            {
                IDictionaryObjectEx base_part0 = this.GetRootPart(EntityCreateOption.CREATE_IF_MISSING);
                this.PutDouble(base_part0, "LIQUID_FLOWRATE", value, false);
            }
        }

        [UnitMeasurementAttribute("Mass_Flowrate")]
        public double MassFlowRate
        {
            get
            {
                IDictionaryObject base_part0 = this.GetRootPart(EntityCreateOption.READ_FROM_ODT);
                return this.GetDouble(base_part0, "MASS_FLOWRATE");
            }
            set
            {
                IDictionaryObjectEx base_part0 = this.GetRootPart(EntityCreateOption.CREATE_IF_MISSING);
                this.PutDouble(base_part0, "MASS_FLOWRATE", value, false);
            }
        }

        /// <summary>
        /// Holds the resolved curve, so the query runs only after an uncache; the setter, OnUncache
        /// and the curve-deleted handler all reset it.
        /// </summary>
        private CacheReference<IImplPQCurve> PQCurveCache = new CacheReference<IImplPQCurve>();

        [Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
        public IImplPQCurve PQCurve
        {
            // On a cache miss the lambda reads PQCURVE_ID and treats a missing root part like
            // DBNull. Only a non-DBNull id runs the query, with the id bound as the INTEGER
            // parameter ?_t0. Otherwise the result stays null.
            get { return PQCurveCache.Get(() =>
            {
                IImplPQCurve pqCurve = null;
                Object pqCurveId = DBNull.Value;
                IDictionaryObjectEx base_part0 = this.GetRootPart(EntityCreateOption.READ_FROM_ODT);
                if (base_part0 != null)
                {
                    pqCurveId = base_part0.Get("PQCURVE_ID");
                }
                // DBNull here means no curve is linked, for example when the column was cleared by
                // setting PQCurve to null.
                if(!object.ReferenceEquals(pqCurveId, DBNull.Value))
                {
                    ISelectQuery query = null;
                    query = createPQCurveCache_Query(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    if (pqCurve == null)
                    {
                        pqCurve = QueryEntity<IImplPQCurve>((ISimpleTableReference)query.TableReference, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(pqCurveId, QueryDataTypes.INTEGER, "?_t0")) });
                    }
                }
                // Registers OnPQCurveObjectDeleted for the resolved curve, so deleting that curve
                // empties this cache and the next read queries again.
                SubscribeToObjectDeleted(pqCurve, (INuIdentifiable)this, OnPQCurveObjectDeleted);
                return pqCurve;
            });
            }
            set
            {
                // Re-assigning the same non-null curve does nothing, but assigning null always
                // runs the whole block, even when no curve is linked.
                if ((value == null) || (object.ReferenceEquals(value, this.PQCurve)==false))
                {
                    // The old curve is read before the cache is cleared and the column rewritten;
                    // read later, the getter would resolve the new id instead, and the old curve's
                    // collections would not be refreshed.
                    IImplPQCurve _pqCurveCache_oldObject = PQCurve;
                    SubscribeToObjectDeleted(value, (INuIdentifiable) this, OnPQCurveObjectDeleted);
                    PQCurveCache.Uncache();
                    // The id is written only for a curve that is IsGood and has a stored root
                    // part; a null or not-good curve clears PQCURVE_ID. The cast assumes that any
                    // non-null value is a PQCurveSeabedImpl.
                    if ((value != null) && (value.IsGood) && (((PQCurveSeabedImpl)value).GetRootPart(EntityCreateOption.READ_FROM_ODT)!=null))
                    {
                        PutColumn(this.GetRootPart(EntityCreateOption.CREATE_IF_MISSING), "PQCURVE_ID", ((PQCurveSeabedImpl)value).GetRootPart(EntityCreateOption.READ_FROM_ODT).GetInt("ID"));
                    } else
                    {
                        PutColumn(this.GetRootPart(EntityCreateOption.CREATE_IF_MISSING), "PQCURVE_ID", null);
                    }
                    // inverse manager stuff
                    if (_pqCurveCache_oldObject != null)
                    { 
                        // invert manager object cache
                        ((PQCurveSeabedImpl)_pqCurveCache_oldObject).UncacheCollections(false);
                        ((PQCurveSeabedImpl)_pqCurveCache_oldObject).RaiseCollectionChanged("PQPoints"); 
                    }
                    // The old and the new curve both drop their cached collections and raise a
                    // change for PQPoints, so both sides show the changed link.
                    if(value != null)
                    { 
                        // invert manager object cache
                        ((PQCurveSeabedImpl)value).UncacheCollections(false);                                                
                        ((PQCurveSeabedImpl)value).RaiseCollectionChanged("PQPoints"); 
                    }
                    // Caches the assigned object itself, so the next read skips the query.
                    PQCurveCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Stored in PRESSURE, with the same read and write rule as the flow rates.
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        public double Pressure
        {
            get
            {
                IDictionaryObject base_part0 = this.GetRootPart(EntityCreateOption.READ_FROM_ODT);
                return this.GetDouble(base_part0, "PRESSURE");
            }
            set
            {
                IDictionaryObjectEx base_part0 = this.GetRootPart(EntityCreateOption.CREATE_IF_MISSING);
                this.PutDouble(base_part0, "PRESSURE", value, false);
            }
        }

        /// <summary>
        /// Each call returns a new StringDataModelType naming the PQ_DATA table.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get { return new StringDataModelType ("PQ_DATA"); }
        }

        
        /// <summary>
        /// These static fields are shared by every instance. s_queryModel records which model
        /// s_pqCurveQuery was built against.
        /// </summary>
        private static IModel s_queryModel;
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributeMap;        
        private static ISelectQuery s_pqCurveQuery;
        

        /// <summary>
        /// One static handler serves all instances; it sends the event to the PQDataSeabedImpl that
        /// subscribed, found in TargetObject.
        /// </summary>
        private static void OnPQCurveObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((PQDataSeabedImpl)args.TargetObject).OnPQCurveDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Builds SELECT ID FROM PQ_CURVE WHERE ID = parameter 0 (INTEGER, ?_t0). The getter
        /// supplies the value for that parameter.
        /// </summary>
        private static ISelectQuery createPQCurveCache_Query(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Interface operands make == a reference comparison here. The same model instance
            // reuses the cached query; any other model rebuilds it and replaces the cached one.
            if (s_pqCurveQuery != null && model == s_queryModel) { return s_pqCurveQuery; }
            var entity = model.GetEntity("PQ_CURVE");
            var tableReference = queryFactory.CreateSimpleTableReference(entity, "[工PQCurve工]");
            var expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference) });
            s_pqCurveQuery = queryFactory.CreateSelectQuery(expression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "?_t0", 0)), null);
            s_queryModel = model;
            return s_pqCurveQuery;
        }

        /// <summary>
        /// The accessor can veto the delete before the base class checks the dependents.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependents) 
        {
            if (!((PQDataSeabedImplAccessor)GetImplAccessor<IImplPQData>(this.DataSource)).CanDelete(this))
            {
                return false; 
            }
            return base.CanDelete(dependents);
        }

        internal override bool Delete()
        {
            // The same dependents collection goes to CanDelete and then to base.Delete, so the
            // delete works on what the check gathered.
            DomainObjectCollection<AbstractDOGObject> dependents = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(dependents))
            {
                return false; 
            }
            return base.Delete(dependents);
        }

        /// <summary>
        /// Typed equality is delegated to the object override, so both forms give the same answer.
        /// </summary>
        bool IEquatable<IImplPQData>.Equals(IImplPQData other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        /// The outer key is the part name, and the empty string stands for the root part. The inner
        /// map links each column to the property names it feeds. It is built once per process.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributeMap == null)
            {
                s_partToAttributeMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> attributeMap = new Dictionary<string, IList<string>>(10);
                attributeMap.Add("GAS_FLOWRATE", new string[]{"GAS_FLOWRATE"});
                attributeMap.Add("LIQUID_FLOWRATE", new string[]{"LIQUID_FLOWRATE"});
                attributeMap.Add("MASS_FLOWRATE", new string[]{"MASS_FLOWRATE"});
                attributeMap.Add("PRESSURE", new string[]{"PRESSURE"});
                attributeMap.Add("ID", new string[]{"ID"});
                attributeMap.Add("USER_ID", new string[]{"泞ϟϒϑϙϏϘ泟"});
                attributeMap.Add("NAME", new string[]{"NAME"});
                attributeMap.Add("SORT_KEY", new string[]{"VERSION_PARENT_ID"});
                attributeMap.Add("VERSION_ID", new string[]{"VERSION_TYPE_NAME"});
                attributeMap.Add("PQCURVE_ID", new string[]{"PQCurve"});
                s_partToAttributeMap.Add(string.Empty, attributeMap);
            }
            return s_partToAttributeMap;
        }

        /// <summary>
        /// Runs the base uncache first, then clears the curve cache, so the next PQCurve read
        /// queries from PQCURVE_ID.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncachePQCurve(false);
        }
        
        /// <summary>
        /// deletedObject must be an IDictionaryObjectEx, or the cast throws.
        /// </summary>
        private void OnPQCurveDeleted(Object deletedObject, System.EventArgs args)
        {
            var deletedPart = (IDictionaryObjectEx)deletedObject;
            // Clears the cache only when the Deleted flag is set on the part's state; other
            // notifications are ignored.
            if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncachePQCurve(true);
            }
        }

        /// <summary>
        /// This type has no named sub-parts, so every name returns false and nothing is stored.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            switch (partName)
            {
                default:
                    return false;
            }
        }

        /// <summary>
        /// Clears the curve cache; the next PQCurve read resolves it again.
        /// </summary>
        internal void UncachePQCurve(bool deleted)
        {
            PQCurveCache.Uncache();
        }

        /// <summary>
        /// Applies the cloning rule for PQCurve to implVersion and returns implVersion, or null
        /// when it is null. With no curve, the version is returned unchanged.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields
          (
                                    DomainObjectImplVisitorBase visitor,
                                    IVersionableImpl implVersion,
                                    Object cloningContext,
                                    INuDataSource destinationDataSource
          )
        {
            PQDataSeabedImpl _localVersion = (PQDataSeabedImpl)implVersion;
            if (_localVersion == null)
            {
				return null;
            }
            if (this.PQCurve != null)
            {
                // COPY assigns the copy made by the visitor in the destination source. RESOLVE
                // assigns the curve in a callback when the visitor resolves it. VOID clears the
                // link. Any other rule leaves the version's curve as it is.
                var _levelRule = implVersion.GetCloningRule("PQCurve", cloningContext);
                if (_levelRule == ChasingTechnique.COPY_LEVEL_BACKING)
                {
                    var _value = (PQCurveSeabedImpl)this.PQCurve; _localVersion.PQCurve = (IImplPQCurve)visitor.Execute(_value, destinationDataSource);
                }
                if (_levelRule == ChasingTechnique.RESOLVE_LEVEL_BACKING)
                {
                    var _value = (PQCurveSeabedImpl)this.PQCurve; visitor.Resolve(_value, destinationDataSource, new Action<IVersionableImpl>( (IVersionableImpl obj)=> {_localVersion.PQCurve = (PQCurveSeabedImpl)obj;}));
                }
                if(_levelRule==ChasingTechnique.VOID_LEVEL_BACKING)
                {
                    _localVersion.PQCurve = null;
                }
            }
            return _localVersion;
        }

        /// <summary>
        /// Creates an empty object in destinationDataSource through the facade accessor and copies
        /// columns into it only when this object has a root part; if it has none, the new object
        /// stays empty.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            PQDataSeabedImpl _newVersion = null;
            var _newVersion2 = ((PQDataAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            _newVersion = (PQDataSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplPQData>(_newVersion2);
            if (GetRootPart(EntityCreateOption.READ_FROM_ODT) != null)
            {
                IDictionaryObjectEx _localVersionEditablePart = _newVersion.GetRootPart(EntityCreateOption.CREATE_IF_MISSING);
                // The version label goes in VERSION_TYPE_NAME; VERSION_PARENT_ID below is copied
                // from this object's own value.
                _localVersionEditablePart.Set("VERSION_TYPE_NAME", versionInfo);
				_localVersionEditablePart.Set("GAS_FLOWRATE", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("GAS_FLOWRATE"));
				_localVersionEditablePart.Set("LIQUID_FLOWRATE", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("LIQUID_FLOWRATE"));
				_localVersionEditablePart.Set("MASS_FLOWRATE", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("MASS_FLOWRATE"));
				_localVersionEditablePart.Set("PRESSURE", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("PRESSURE"));
				_localVersionEditablePart.Set("VERSION_PARENT_ID", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("VERSION_PARENT_ID"));
				// The raw id is copied, so the new version links the same curve without running
				// the PQCurve setter or its collection refresh.
				_localVersionEditablePart.Set("PQCURVE_ID", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("PQCURVE_ID"));
				_localVersionEditablePart.Set("NAME", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("NAME"));
				_localVersionEditablePart.Set("USER_ID", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get("USER_ID"));
				_localVersionEditablePart.Set("", GetRootPart(EntityCreateOption.READ_FROM_ODT).Get(""));
            }
            return _newVersion;
        }
    }
}
