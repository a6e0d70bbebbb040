/*
 * Maps a pipe domain object onto one root part whose named columns are read and written through
 * the base class helpers. The Network reference is stored as the NW_ID value of the target network
 * in this pipe's NETWORK_ID column, and it is loaded lazily through a select query that all
 * instances share and a per-instance cache. That cache is refilled by the setter, cleared on
 * uncache or when the referenced network reports a qualifying deletion, and reloaded on the next
 * read. The versioning methods create a copy: MakeNewVersion copies plain columns, and
 * ExecuteOnDomainObjectFields decides per reference whether to clone, resolve or drop Network and
 * HeatTransfer.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    [ExcludeFromCodeCoverage]
    public class PipeSeabedImpl : PipeBaseSeabedImpl, IImplPipe {
        /// <summary>
        /// Model for which cachedNetworkQuery was built; GetNetworkQuery compares against it to
        /// decide whether the cached query can be reused.
        /// </summary>
        private static IModel cachedQueryModel;
        /// <summary>
        /// Built once on first call to GetPartToAttributePropertyPairsMap and then shared by every
        /// instance.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        private static ISelectQuery cachedNetworkQuery;
        /// <summary>
        /// Holds the loaded Network for this instance; cleared by the setter, OnUncache and
        /// UncacheNetwork, and refilled through LoadNetwork on the next read.
        /// </summary>
        private CacheReference<IImplNetwork> networkCache = new CacheReference<IImplNetwork>();

        internal PipeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) { }
        internal PipeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) { }

        #region class members of Pipe
        /// <summary>
        /// Appends the pair MODEL_ID = "PIPE" to whatever pairs the base class supplies.
        /// </summary>
        protected override object[] InitNameValuePairs => CombineInitNameValuePairs(base.InitNameValuePairs, "MODEL_ID", "PIPE");
        #endregion

        public bool EnterOD {
            get {
                // Any nonzero stored value reads as true, so a stored 2 reads true and writing
                // true back stores 1.
                var value = GetInt(GetRootPart(EntityCreateOption.DontCreate), "ENTERRODFT");
                bool returnValue = false;
                if (value != 0) returnValue = true;
                return returnValue;
            }
            set {
                // Always writes 1 or 0, creating the root part if it does not exist yet.
                var storedValue = 0; if (value) storedValue = 1;
                PutInt(GetRootPart(EntityCreateOption.Create), "ENTERRODFT", storedValue, false);
            }
        }

        public override Type InterfaceType => typeof(IImplPipe);

        #region class members of Network
        [Cached] public IImplNetwork Network {
            get { return networkCache.Get(LoadNetwork); }
            set {
                // Passes when value is null (even if already null) or differs from the current
                // Network; assigning the same non-null network does nothing. Reading Network here
                // may trigger a load.
                if (value == null || value != Network) {
                    // Captured before the column is rewritten, so the previous network can still
                    // be notified afterwards.
                    IImplNetwork oldvalReferencedobject = Network;
                    SubscribeToObjectDeleted(value, this, OnNetworkDeleted);
                    // The cache is cleared before the column changes and filled with value at the
                    // end, so on return the cached reference and NETWORK_ID agree without a
                    // reload.
                    networkCache.Uncache();
                    // The network's own NW_ID becomes this pipe's NETWORK_ID; a null, not-good or
                    // part-less network stores null instead.
                    if (value != null && value.IsGood && ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
                        PutColumn(GetRootPart(EntityCreateOption.Create), "NETWORK_ID", ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt("NW_ID"));
                    else PutColumn(GetRootPart(EntityCreateOption.Create), "NETWORK_ID", null);
                    // Both the old and the new network get OnPipeObjectsDeleted(false) and a
                    // collection-changed notice, so each side refreshes its pipe list.
                    if ((NetworkSeabedImpl)oldvalReferencedobject != null) { ((NetworkSeabedImpl)oldvalReferencedobject).OnPipeObjectsDeleted(false); ((NetworkSeabedImpl)oldvalReferencedobject).RaiseCollectionChanged("idatd"); }
                    if ((NetworkSeabedImpl)value != null) { ((NetworkSeabedImpl)value).OnPipeObjectsDeleted(false); ((NetworkSeabedImpl)value).RaiseCollectionChanged("idatd"); }
                    networkCache.Update(value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns a new StringDataModelType instance on every call.
        /// </summary>
        public override IDataModelType RootModelType => new StringDataModelType("PIPE");
        /// <summary>
        /// Static dispatcher: routes the deletion event to the pipe that subscribed, carried as the
        /// event's target object.
        /// </summary>
        static void OnNetworkDeleted(object sender, ObjectDeletedDispatchedEventArgs e) => ((PipeSeabedImpl)e.TargetObject).HandleNetworkDeleted(e.DeletedObject, null);

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletedObjects) {
            // The accessor's veto is checked first; base rules run only when the accessor allows
            // deletion.
            if (!((PipeSeabedImplAccessor)GetImplAccessor<IImplPipe>(DataSource)).CanDelete(this)) return false;
            return base.CanDelete(deletedObjects);
        }

        internal override bool Delete() {
            // A fresh collection is passed to CanDelete and then the same instance to base.Delete,
            // so whatever CanDelete gathers is what gets deleted.
            var collection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(collection)) return false;
            return base.Delete(collection);
        }

        bool IEquatable<IImplPipe>.Equals(IImplPipe other) => Equals(other);

        /// <summary>
        /// Returns null when the root part is missing or NETWORK_ID is DBNull; otherwise queries
        /// the network whose NW_ID equals the stored value.
        /// </summary>
        IImplNetwork LoadNetwork() {
            IImplNetwork loadValue = null;
            object readValue = DBNull.Value;
            var rootPart = GetRootPart(EntityCreateOption.DontCreate); if (rootPart != null) readValue = rootPart.Get("NETWORK_ID");
            if (readValue != DBNull.Value) {
                var query = default(ISelectQuery);
                query = GetNetworkQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // The value is bound as an INTEGER operand under the same name as parameter 0 in
                // GetNetworkQuery.
                if (loadValue == null) loadValue = QueryEntity<IImplNetwork>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(readValue, QueryDataTypes.INTEGER, "IMPL_PIPE_T_NETWORK_VALUE_QUERY")));
            }
            // Subscribes for deletion of the loaded network so HandleNetworkDeleted can clear this
            // cache.
            SubscribeToObjectDeleted(loadValue, this, OnNetworkDeleted);
            return loadValue;
        }

        #region partToAttributePropertiesPairsMap
        /// <summary>
        /// Lazily builds one part keyed by the empty string, mapping each attribute to its property
        /// names. Most map to themselves; NETWORK_ID maps to IMPL_PIPE_T_NETWORK_0, the key
        /// ExecuteOnDomainObjectFields uses for cloning rules. Exactly 20 entries match the initial
        /// capacity, and a repeated key would make Add throw.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
            if (partToAttributePropertyPairsMap == null) {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                var attributeMap = new Dictionary<string, IList<string>>(20);
                attributeMap.Add("ENTERRODFT", new[] { "ENTERRODFT" });
                attributeMap.Add("Диаметр", new[] { "Диаметр" });
                attributeMap.Add("Статус Валидации", new[] { "Статус Валидации" });
                attributeMap.Add("Номинальная длина", new[] { "Номинальная длина" });
                attributeMap.Add("Длина", new[] { "Длина" });
                attributeMap.Add("Переданный расход газа", new[] { "Переданный расход газа" });
                attributeMap.Add("Переданный расход жидкости", new[] { "Переданный расход жидкости" });
                attributeMap.Add("Ecurrent", new[] { "Ecurrent" });
                attributeMap.Add("Изменяемые переменные", new[] { "Изменяемые переменные" });
                attributeMap.Add("Шероховатость труб", new[] { "Шероховатость труб" });
                attributeMap.Add("Толщина стенки", new[] { "Толщина стенки" });
                attributeMap.Add("МОДАЛЬНЫЙ ИНТЕРВАЛ", new[] { "МОДАЛЬНЫЙ ИНТЕРВАЛ" });
                attributeMap.Add("Адрес", new[] { "Адрес" });
                attributeMap.Add("NW_ID", new[] { "NW_ID" });
                attributeMap.Add("Состояние транспортного проекта, как применяемый", new[] { "РЕГИОН" });
                attributeMap.Add("STORED_INFO", new[] { "ReconciliationInfo" });
                attributeMap.Add("Первая сердечина", new[] { "LengthCalculationPurpose" });
                attributeMap.Add("TraceZones", new[] { "CrossSectionType" });
                attributeMap.Add("NETWORK_ID", new[] { "IMPL_PIPE_T_NETWORK_0" });
                attributeMap.Add("HeatTransferDescriptionType", new[] { "IMPL_PIPE_T_HEAT_TRANSFER_0" });
                partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
            }
            return partToAttributePropertyPairsMap;
        }
        #endregion

        /// <summary>
        /// Reuses the static query while the model is unchanged; a different model rebuilds it and
        /// replaces the cached model.
        /// </summary>
        static ISelectQuery GetNetworkQuery(IModel model, IStructuredQueryFactory queryFactory) {
            if (cachedNetworkQuery != null && model == cachedQueryModel) return cachedNetworkQuery;
            var entity = model.GetEntity("Pipe");
            var tableReference = queryFactory.CreateSimpleTableReference(entity, "t");
            // Selects MODEL_ID and NW_ID from the "Pipe" entity aliased t, filtered by NW_ID equal
            // to integer parameter 0.
            var attributes = queryFactory.CreateAttributeExpression(false, false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("MODEL_ID"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("NW_ID"), tableReference));
            cachedNetworkQuery = queryFactory.CreateSelectQuery(attributes, tableReference,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("NW_ID"), tableReference),
                    PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "IMPL_PIPE_T_NETWORK_VALUE_QUERY", 0)), null);
            cachedQueryModel = model; return cachedNetworkQuery;
        }
        void HandleNetworkDeleted(object deletedObject, EventArgs args) {
            var varCreator = (IDictionaryObjectEx)deletedObject;
            // Clears the cache only when every bit of DELETED_PART_HIGH is set in the deleted
            // object's state; other deletion states keep the cached reference.
            if ((varCreator.State & TraceState.DELETED_PART_HIGH) == TraceState.DELETED_PART_HIGH) UncacheNetwork(true);
        }
        /// <summary>
        /// Base uncache runs first, then the network cache is dropped.
        /// </summary>
        protected override void OnUncache() { base.OnUncache(); UncacheNetwork(false); }
        /// <summary>
        /// Rejects every named part; this class has only the root part (the empty-string key in the
        /// map).
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;
        internal void UncacheNetwork(bool deleted) => networkCache.Uncache();

        /// <summary>
        /// Handles the references of the copy made for implVersion; a null implVersion returns
        /// null, and an implVersion of another type fails the cast. Each reference is handled only
        /// when the source has one.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
            var implVersionPipe = (PipeSeabedImpl)implVersion;
            if (implVersionPipe == null) return null;
            var technique = default(ChasingTechnique);
            if (Network != null) {
                // Rule keyed by the property name from the attribute map. Clone makes the visitor
                // copy the network; resolve sets it later through the callback; disconnect clears
                // it; any other technique leaves the copy's reference as it is.
                technique = implVersion.GetCloningRule("IMPL_PIPE_T_NETWORK_0", cloningContext);
                if (technique == ChasingTechnique.CloneReferencedDoWhenExecutingGraphTraversal) { var network = (NetworkSeabedImpl)Network; implVersionPipe.Network = (IImplNetwork)visitor.Execute(network, destinationDataSource); }
                if (technique == ChasingTechnique.ResolveReference) { var network = (NetworkSeabedImpl)Network; visitor.Resolve(network, destinationDataSource, obj => implVersionPipe.Network = (NetworkSeabedImpl)obj); }
                if (technique == ChasingTechnique.DisconnectReference) implVersionPipe.Network = null;
            }
            if (HeatTransfer != null) {
                technique = implVersion.GetCloningRule("IMPL_PIPE_T_HEAT_TRANSFER_0", cloningContext);
                if (technique == ChasingTechnique.CloneReferencedDoWhenExecutingGraphTraversal) { var heatTransfer = (PipeHeatTransferSeabedImpl)HeatTransfer; implVersionPipe.HeatTransfer = (IImplPipeHeatTransfer)visitor.Execute(heatTransfer, destinationDataSource); }
                if (technique == ChasingTechnique.ResolveReference) { var heatTransfer = (PipeHeatTransferSeabedImpl)HeatTransfer; visitor.Resolve(heatTransfer, destinationDataSource, obj => implVersionPipe.HeatTransfer = (PipeHeatTransferSeabedImpl)obj); }
                if (technique == ChasingTechnique.DisconnectReference) implVersionPipe.HeatTransfer = null;
            }
            return implVersionPipe;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
            PipeSeabedImpl newVersion = null;
            // Creates an empty pipe in the destination source through the facade accessor and
            // converts it back to this implementation type.
            var newObject = ((PipeAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (PipeSeabedImpl)Accessor.Host.Admin.ToImpl<IImplPipe>(newObject);
            // Columns are copied only when the source has a root part; otherwise the new version
            // keeps its defaults and no version info.
            if (GetRootPart(EntityCreateOption.DontCreate) != null) {
                var newRootPart = newVersion.GetRootPart(EntityCreateOption.Create);
                // The reference columns are not copied in this method; ExecuteOnDomainObjectFields
                // is the method here that sets Network and HeatTransfer on the copy.
                newRootPart.Set("ONT_VERSION_INFO", versionInfo);
                newRootPart.Set("ENTERRODFT", GetRootPart(EntityCreateOption.DontCreate).Get("ENTERRODFT"));
                newRootPart.Set("Диаметр", GetRootPart(EntityCreateOption.DontCreate).Get("Диаметр"));
                newRootPart.Set("Ecurrent", GetRootPart(EntityCreateOption.DontCreate).Get("Ecurrent"));
                newRootPart.Set("Переданный расход жидкости", GetRootPart(EntityCreateOption.DontCreate).Get("Переданный расход жидкости"));
                newRootPart.Set("Статус Валидации", GetRootPart(EntityCreateOption.DontCreate).Get("Статус Валидации"));
                newRootPart.Set("Изменяемые переменные", GetRootPart(EntityCreateOption.DontCreate).Get("Изменяемые переменные"));
                newRootPart.Set("Номинальная длина", GetRootPart(EntityCreateOption.DontCreate).Get("Номинальная длина"));
                newRootPart.Set("Шероховатость труб", GetRootPart(EntityCreateOption.DontCreate).Get("Шероховатость труб"));
                newRootPart.Set("Толщина стенки", GetRootPart(EntityCreateOption.DontCreate).Get("Толщина стенки"));
                newRootPart.Set("Длина", GetRootPart(EntityCreateOption.DontCreate).Get("Длина"));
                newRootPart.Set("Переданный расход газа", GetRootPart(EntityCreateOption.DontCreate).Get("Переданный расход газа"));
                newRootPart.Set("Адрес", GetRootPart(EntityCreateOption.DontCreate).Get("Адрес"));
                newRootPart.Set("МОДАЛЬНЫЙ ИНТЕРВАЛ", GetRootPart(EntityCreateOption.DontCreate).Get("МОДАЛЬНЫЙ ИНТЕРВАЛ"));
                newRootPart.Set("Эффективность теплоизоляции", GetRootPart(EntityCreateOption.DontCreate).Get("Эффективность теплоизоляции"));
                newRootPart.Set("Название", GetRootPart(EntityCreateOption.DontCreate).Get("Название"));
                newRootPart.Set("STORED_INFO", GetRootPart(EntityCreateOption.DontCreate).Get("STORED_INFO"));
                newRootPart.Set("Состояние транспортного проекта, как применяемый", GetRootPart(EntityCreateOption.DontCreate).Get("Состояние транспортного проекта, как применяемый"));
                newRootPart.Set("STEELQ", GetRootPart(EntityCreateOption.DontCreate).Get("STEELQ"));
            }
            return newVersion;
        }
    }
}
