/*
 * Holds one temperature and viscosity pair on a root dictionary part, plus a link to a black-oil
 * fluid that is stored as an integer key in the "BlackOilFluid" column. The fluid object is loaded
 * on demand by a parameterised select query. That query is built once per meta model and kept in
 * static fields, and the loaded object is kept in a per-instance cache reference that is cleared
 * on uncache or when the fluid is deleted. Assigning a fluid writes its BlackOilFluidId into the
 * column and makes both the old and the new fluid drop their cached viscosity data and raise a
 * collection change. Deletion must first pass the accessor's check and then the base check.
 * Cloning follows the fluid according to its cloning rule, while versioning copies root-part
 * values into a newly created object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class ViscosityPointSeabedImpl : ModelItemSeabedImpl, IImplViscosityPoint
    {
        /// <summary>
        /// Records the meta model that the cached query in m_scBlackOilFluid was built for;
        /// PrepareSelectQueryBlackOilFluid builds the query again whenever a different model is
        /// passed.
        /// </summary>
        private static IModel s_prevStarfishMetaModel;
        /// <summary>
        /// Static, so it is built once on first use and then shared by every instance of this
        /// class.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;
        private static ISelectQuery m_scBlackOilFluid;
        /// <summary>
        /// Per-instance holder for the loaded fluid, so repeated reads of BlackOilFluid do not run
        /// the query each time.
        /// </summary>
        private CacheReference<IImplBlackOilFluid> m_cacheBlackOilFluid = new CacheReference<IImplBlackOilFluid>();
        /// <summary>
        /// Wraps an existing root part, so field reads and writes go straight to that part's
        /// columns.
        /// </summary>
        internal ViscosityPointSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            IDictionaryObject rootPart
        )
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        { }
        /// <summary>
        /// Builds the object from an array of initial name/value pairs instead of an existing root
        /// part.
        /// </summary>
        internal ViscosityPointSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            object[] initValuePairs
        )
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        { }
        #region Associations

        /// <summary>
        /// Returns early when the same non-null fluid is assigned again. Otherwise it captures the
        /// old fluid before uncaching and subscribes to the new one's deletion. It writes the new
        /// fluid's BlackOilFluidId, or null if the value is null, not IsGood or has no root part.
        /// It then notifies the old fluid and then the new one, and finally stores the value so the
        /// next read skips the query. For example, switching from fluid A to fluid B calls
        /// uncacheViscosityData(false) and RaiseCollectionChanged on A first, then on B.
        /// </summary>
        [Cached]
        public IImplBlackOilFluid BlackOilFluid { get { return m_cacheBlackOilFluid.Get(GetValueBlackOilFluidOnDemand); } set { if (value != null && value == BlackOilFluid) return; var oldBlackOilFluid = BlackOilFluid; SubscribeToObjectDeleted((IDomainObjectImpl)value, this, ObjectDeleted); m_cacheBlackOilFluid.Uncache(); if (value != null && ((IDomainObjectImpl)value).IsGood && ((BlackOilFluidSeabedImpl)value).GetRootPart() != null) PutColumn(GetRootPart(), "BlackOilFluid", (int)((BlackOilFluidSeabedImpl)value).GetRootPart().GetInt("BlackOilFluidId")); else PutColumn(GetRootPart(), "BlackOilFluid", null); if (oldBlackOilFluid != null) { ((BlackOilFluidSeabedImpl)oldBlackOilFluid).uncacheViscosityData(false); ((BlackOilFluidSeabedImpl)oldBlackOilFluid).RaiseCollectionChanged("Collection"); } if (value != null) { ((BlackOilFluidSeabedImpl)value).uncacheViscosityData(false); ((BlackOilFluidSeabedImpl)value).RaiseCollectionChanged("Collection"); } m_cacheBlackOilFluid.Update(value); } }

        #endregion
        public override Type InterfaceType { get { return typeof(IImplViscosityPoint); } }
        /// <summary>
        /// Each call returns a new StringDataModelType that names the model item root part.
        /// </summary>
        public override IDataModelType RootModelType { get { return new StringDataModelType(ModelItemPartNames.ModelItemRootPartName); } }
        #region Fields

        /// <summary>
        /// Read and written as a double in the root part's "Temperature" column; the attribute tags
        /// the unit category used for this value.
        /// </summary>
        [UnitMeasurement("Temperature")]
        public double Temperature { get { return GetDouble(GetRootPart(), "Temperature"); } set { PutDouble(GetRootPart(), "Temperature", value, false); } }

        /// <summary>
        /// Stored in the root part's "Viscosity" column and tagged with the oil viscosity unit
        /// category.
        /// </summary>
        [UnitMeasurement("Oil_Viscosity")]
        public double Viscosity { get { return GetDouble(GetRootPart(), "Viscosity"); } set { PutDouble(GetRootPart(), "Viscosity", value, false); } }

        #endregion
        /// <summary>
        /// Static so one delegate can serve every instance; it casts the event's target back to
        /// this class and passes on the deleted object.
        /// </summary>
        private static void ObjectDeleted(object sender, Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((ViscosityPointSeabedImpl)eventArgs.TargetObject).OnObjectDeleted(eventArgs.DeletedObject, null);
        }
        private void OnObjectDeleted(object a, EventArgs args)
        {
            IDictionaryObjectEx root = (IDictionaryObjectEx)a;
            // Only a state that includes the IsDeleted flag clears the cached fluid; any other
            // state change leaves the cache as it is.
            if ((root.State & DictionaryObjectState.IsDeleted) == DictionaryObjectState.IsDeleted)
            {
                UncacheAssociations(true);
            }
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> allObjectsToDelete)
        {
            // The accessor can veto removal; the base check runs only if DoImplRemoving returns
            // true.
            if (!((ViscosityPointSeabedImplAccessor)(GetImplAccessor<IImplViscosityPoint>(DataSource))).DoImplRemoving(this))
                return false;
            return base.CanDelete(allObjectsToDelete);
        }

        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> allObjectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            // Short-circuit evaluation means base.Delete never runs when CanDelete returns false;
            // the new collection starts empty and is passed to both calls.
            return CanDelete(allObjectsToDelete) && base.Delete(allObjectsToDelete);
        }

        bool System.IEquatable<IImplViscosityPoint>.Equals(IImplViscosityPoint other)
        {
            // Delegates to object Equals so that typed and untyped comparisons give the same
            // result.
            return Equals((object)other);
        }

        #region Association Properties Initializers


        /// <summary>
        /// Returns null when there is no root part or the "BlackOilFluid" column holds DBNull.
        /// Otherwise it runs the shared query with the stored key as an integer value operand and
        /// returns the matching fluid.
        /// </summary>
        private IImplBlackOilFluid GetValueBlackOilFluidOnDemand()
        {
            IImplBlackOilFluid thisObject = null;
            object associateKey = DBNull.Value;
            IDictionaryObjectEx root = GetRootPart();
            if (root != null)
                associateKey = root.Get("BlackOilFluid");

            if (associateKey != DBNull.Value)
            {
                ISelectQuery select = null;
                // The query is reused across calls as long as the data source's meta model stays
                // the same.
                select = PrepareSelectQueryBlackOilFluid(OdtDataSource.StarfishMetaModel, Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
                if (thisObject == null)
                {
                    thisObject = QueryEntity<IImplBlackOilFluid>(
                        (ISimpleTableReference)select.TableReference, select,
                        Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(associateKey, QueryDataTypes.INTEGER, "BlackOilFluid"))
                    );
                }
            }
            // Subscribes to deletion of whatever was found, so a deleted fluid clears this
            // object's cache through OnObjectDeleted.
            SubscribeToObjectDeleted((IDomainObjectImpl)thisObject, this, ObjectDeleted);

            return thisObject;
        }
        #endregion

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                IDictionary<string, IList<string>> pairsForRootPart = new Dictionary<string, IList<string>>(8);
                pairsForRootPart.Add("Temperature", new string[] {"Temperature"});
                pairsForRootPart.Add("Viscosity", new string[] {"Viscosity"});
                pairsForRootPart.Add("ViscosityPointId", new string[] {"ViscosityPointId"});
                // The only entry where the property name differs from the attribute: the
                // BlackOilFluid property maps to the BlackOilFluidId attribute.
                pairsForRootPart.Add("BlackOilFluid", new string[] {"BlackOilFluidId"});
                pairsForRootPart.Add("ModelName", new string[] {"ModelName"});
                pairsForRootPart.Add("CommitVersion", new string[] {"CommitVersion"});
                pairsForRootPart.Add("SourceModelRID", new string[] {"SourceModelRID"});
                pairsForRootPart.Add("SourceRID", new string[] {"SourceRID"});
                // All pairs belong to the root part and are filed under string.Empty as its key.
                s_partToAttributePropertyPairsMap.Add(string.Empty, pairsForRootPart);
            }
            return s_partToAttributePropertyPairsMap;
        }
        protected override void OnUncache()
        {
            base.OnUncache();
            // Runs after the base uncache, so the next BlackOilFluid read loads the fluid again
            // from the current column value.
            UncacheAssociations(false);
        }

        private static ISelectQuery PrepareSelectQueryBlackOilFluid(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The cached query is returned only if one exists and the same model is passed. For
            // example, a first call with model M builds and stores the query, a second call with M
            // returns it, and a call with another model builds a new one and remembers that model.
            if (m_scBlackOilFluid != null && model == s_prevStarfishMetaModel) return m_scBlackOilFluid;
            IEntityDefinition entityDefinition = model.GetEntity("BlackOilFluid");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "BLACKOILFLUID");
            // Selects twelve BlackOilFluid attributes from the "BLACKOILFLUID" table reference,
            // with BlackOilFluidId last.
            IAttributeExpression selectAttributes = queryFactory.CreateAttributeExpression(false, false,
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ModelName"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("CommitVersion"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SourceModelRID"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SourceRID"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("PvtModelRID"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("PVToolKitModelRID"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FluidType"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("APIGravity"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SaturationPressure_BlackOilFluid"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SolutionGORatio"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("WaterCutCorrelation"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("BlackOilFluidId"), tableReference)
            );
            // Filters on BlackOilFluidId equal to integer parameter 0; the key read in
            // GetValueBlackOilFluidOnDemand supplies the value for that parameter.
            m_scBlackOilFluid = queryFactory.CreateSelectQuery(
                selectAttributes,
                tableReference,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("BlackOilFluidId"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "BlackOilFluid", 0))
            );
            s_prevStarfishMetaModel = model;
            return m_scBlackOilFluid;
        }

        #region Uncaching
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returning false reports that no part was set; this class keeps only its root part.
            return false;
        }
        internal void UncacheAssociations(bool force)
        {
            // Clears only the cached fluid reference; the key in the column stays, so the next
            // read loads the fluid again.
            m_cacheBlackOilFluid.Uncache();
        }
        #endregion
        #region Cloning

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor,
            IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            ViscosityPointSeabedImpl implVersionViscosityPoint = (ViscosityPointSeabedImpl)implVersion;

            // A null implVersion casts to null and gives a null result without visiting any
            // fields.
            if (implVersionViscosityPoint == null)
                return null;

            // Nothing is done when there is no fluid. DeepClone assigns the visitor's copy through
            // the setter, and Resolve defers the assignment to the visitor's callback.
            // ReplaceByNull clears the link, and any other technique leaves the target's fluid as
            // it is.
            if (BlackOilFluid != null)
            {
                var chasingTechnique = implVersion.GetCloningRule("BlackOilFluid", cloningContext);
                if (chasingTechnique == ChasingTechnique.DeepClone)
                {
                    BlackOilFluidSeabedImpl objBlackOilFluid = (BlackOilFluidSeabedImpl)BlackOilFluid;
                    implVersionViscosityPoint.BlackOilFluid = (IImplBlackOilFluid)visitor.Execute(objBlackOilFluid, destinationDataSource);
                }
                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    BlackOilFluidSeabedImpl objBlackOilFluid = (BlackOilFluidSeabedImpl)BlackOilFluid;
                    visitor.Resolve(objBlackOilFluid, destinationDataSource, obj => implVersionViscosityPoint.BlackOilFluid = (BlackOilFluidSeabedImpl)obj);
                }
                if (chasingTechnique == ChasingTechnique.ReplaceByNull)
                {
                    implVersionViscosityPoint.BlackOilFluid = null;
                }
            }
            return implVersionViscosityPoint;
        }

        public override IVersionableImpl MakeNewVersion( DomainObjectImplVisitorBase visitor, string versionInfo,
                                                                    INuDataSource destinationDataSource)
        {
            ViscosityPointSeabedImpl objNewObject = null;

            // Creates an empty object of the same kind in the destination data source through the
            // facade accessor, then converts it to this implementation type so its root part can
            // be filled.
            IDomainObject NewObject = ((ViscosityPointAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0] { }, true);
            objNewObject = (ViscosityPointSeabedImpl)Accessor.Host.Admin.ToImpl<IImplViscosityPoint>(NewObject);

            // Values are copied only when this object has a root part. CommitVersion is set from
            // versionInfo rather than copied, and BlackOilFluid copies the raw key, so the new
            // version refers to the same fluid key.
            if (GetRootPart() != null)
            {
                var newRoot = objNewObject.GetRootPart();
                newRoot.Set("CommitVersion", versionInfo);
                newRoot.Set("Temperature", GetRootPart().Get("Temperature"));
                newRoot.Set("Viscosity", GetRootPart().Get("Viscosity"));
                newRoot.Set("ViscosityPointId", GetRootPart().Get("ViscosityPointId"));
                newRoot.Set("BlackOilFluid", GetRootPart().Get("BlackOilFluid"));
                newRoot.Set("MaterialBalanceFitCriterion", GetRootPart().Get("MaterialBalanceFitCriterion"));
                newRoot.Set("ModelName", GetRootPart().Get("ModelName"));
                newRoot.Set("SourceModelRID", GetRootPart().Get("SourceModelRID"));
            }

            return objNewObject;
        }

        #endregion Cloning
    }
}
