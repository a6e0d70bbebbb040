/*
 * Implements a well trajectory domain object whose scalar fields live in a dictionary root part of
 * model type "PRG:Station". Getters read that part without creating it, and setters create it
 * first. Booleans are stored as integers and enums as strings. The Measurements collection is
 * loaded lazily through a cached static query keyed by the part's "wellTrajectory1_id", and the
 * cache is cleared when the object is uncached or a related measurement is deleted. Delete must go
 * through CanDelete, which gathers this object and all its measurements into one collection before
 * the base deletion runs. MakeNewVersion copies root attributes into a new object, and
 * ExecuteOnDomainObjectFields visits the measurements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [ExcludeFromCodeCoverage]
  public partial class WellTrajectorySeabedImpl : ModelItemSeabedImpl, IImplWellTrajectory
  {
    /// <summary>
    /// Cache for the measurement collection. It is filled by LoadMeasurements on the first Get and
    /// emptied by UncacheMeasurementsCollection, so the next read queries again.
    /// </summary>
    private CollectionCache<IImplTrajectoryMeasurement> m_private_Measurements = new CollectionCache<IImplTrajectoryMeasurement>();

    /// <summary>
    /// Only exactly 1 gives true, so 2 or -1 give false. The property getters below instead treat
    /// any nonzero value as true.
    /// </summary>
    public new static bool ConvertToBoolean(int originalValue)
    {
      if (originalValue == 1)
        return true;
      return false;
    }
    public static DeviationSurveyType ConvertToDeviationSurveyType(string originalValue)
    {
      return EnumHelper.FromString<DeviationSurveyType>(originalValue);
    }
    /// <summary>
    /// Inverse mapping: true becomes 1 and false becomes 0, the same values the boolean property
    /// setters write.
    /// </summary>
    public new static int ConvertToInt32(bool originalValue)
    {
      if (originalValue)
        return 1;
      return 0;
    }
    public static ReferenceDepthOption ConvertToReferenceDepthOption(string originalValue)
    {
      return EnumHelper.FromString<ReferenceDepthOption>(originalValue);
    }
    public static string ConvertToString(ReferenceDepthOption originalValue)
    {
      return originalValue.ToString();
    }
    public static string ConvertToString(TrajectoryDependantParameter originalValue)
    {
      return originalValue.ToString();
    }
    public static string ConvertToString(DeviationSurveyType originalValue)
    {
      return originalValue.ToString();
    }
    public static TrajectoryDependantParameter ConvertToTrajectoryDependantParameter(string originalValue)
    {
      return EnumHelper.FromString<TrajectoryDependantParameter>(originalValue);
    }
    /// <summary>
    /// Builds the object from initial values passed straight to the base class.
    /// </summary>
    internal  WellTrajectorySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs){}
    /// <summary>
    /// Wraps an existing root part instead of initial values.
    /// </summary>
    internal  WellTrajectorySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart){}
    public bool CalculateUsingTangentialMethod
    {
       get
      { 
            // DoNotCreate keeps a plain read from creating an empty root part.
            int number = GetInt(GetRootPart(EntityCreateOption.DoNotCreate), "PRG:Station.CalculateUsingTangentialMethod");
  bool result = false;
         // Any nonzero stored value reads as true, so a stored 2 gives true.
         if (number != 0){
	result = true;
}

         return result; 
      } 
       set
      { 
            int number = 0;
 if (value){
	number = 1;
}
;
         // The setter creates the root part if needed and stores 1 or 0.
         PutInt(GetRootPart(EntityCreateOption.Create), "PRG:Station.CalculateUsingTangentialMethod", number, false); 
      } 
    }
    public ReferenceDepthOption DeviationRelativeDepth
    {
       get { return ConvertToReferenceDepthOption(GetString(GetRootPart(EntityCreateOption.DoNotCreate), "PRG:Station.DeviationRelativeDepth")); } 
       // The enum is written by its name through ConvertToString and parsed back by name in the
       // getter.
       set { PutString(GetRootPart(EntityCreateOption.Create), "PRG:Station.DeviationRelativeDepth", ConvertToString(value), false, 64); } 
    }
    public override Type InterfaceType 
    { 
      get { return typeof(IImplWellTrajectory); }
    }
    public bool Is2D
    {
       get
      { 
            int number = GetInt(GetRootPart(EntityCreateOption.DoNotCreate), "PRG:Station.Is2D");
  bool result = false;
         if (number != 0){
	result = true;
}

         return result; 
      } 
       set
      { 
            int number = 0;
 if (value){
	number = 1;
}
;
         PutInt(GetRootPart(EntityCreateOption.Create), "PRG:Station.Is2D", number, false); 
      } 
    }
    [CachedAttribute]
    public IDomainObjectCollection<IImplTrajectoryMeasurement> Measurements 
    { 
      // The first read runs LoadMeasurements; later reads return the cached collection until it is
      // uncached.
      get { return m_private_Measurements.Get(LoadMeasurements); } 
    }
    public override IDataModelType RootModelType 
    { 
      // A new model type instance is returned on every call.
      get { return new StringDataModelType("PRG:Station"); }
    }
    public DeviationSurveyType SurveyType
    {
       get { return ConvertToDeviationSurveyType(GetString(GetRootPart(EntityCreateOption.DoNotCreate), "PRG:Station.DeviationSurveyType")); } 
       set { PutString(GetRootPart(EntityCreateOption.Create), "PRG:Station.DeviationSurveyType", ConvertToString(value), false, 64); } 
    }
    public TrajectoryDependantParameter TrajectoryDependantParameter
    {
       get { return ConvertToTrajectoryDependantParameter(GetString(GetRootPart(EntityCreateOption.DoNotCreate), "PRG:Station.TrajectoryDependantParameter")); } 
       set { PutString(GetRootPart(EntityCreateOption.Create), "PRG:Station.TrajectoryDependantParameter", ConvertToString(value), false, 64); } 
    }
    /// <summary>
    /// Shared static handler; the deleted object is passed as the sender so UncacheMeasurements can
    /// inspect its State.
    /// </summary>
    private static void OnRelatedTrajectoryMeasurementDeleted(object sender, ObjectDeletedDispatchedEventArgs ea)
    {
      ((WellTrajectorySeabedImpl) ea.TargetObject).UncacheMeasurements(ea.DeletedObject, null);
    }
    internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
    {
      // Local copy captured by both lambdas below; they add to the same collection the caller
      // passed in.
      var objectsToDelete1 = objectsToDelete;
      // The accessor may veto removal before any measurement is examined.
      if (!((WellTrajectorySeabedImplAccessor) GetImplAccessor<IImplWellTrajectory>(DataSource)).OnImplRemoving_FirstCase(this))
        return false;
      // The current transaction is fetched once so every measurement can be locked in it.
      INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
      // Every measurement must agree to be deleted. One refusal returns false before anything is
      // locked or added. Each measurement's CanDelete receives the same collection, so it can add
      // its own dependents.
      if (m_private_Measurements.TrueForAll(LoadMeasurements, impl => 
      {
        return((TrajectoryMeasurementSeabedImpl) impl).CanDelete(objectsToDelete1);
      })) {
          m_private_Measurements.ForEach(LoadMeasurements, obj => 
	{
	  // Locks the measurement's facade in the transaction, then queues the measurement for
	  // deletion with this trajectory.
	  txn.Lock(new object[]{Accessor.Host.Admin.ToFacade((IDomainObjectImpl) obj)});
	  objectsToDelete1.Add((AbstractDOGObject) obj);
	});
      } else {
        return false;
      }
      
      // The base check receives the collection that now also holds the measurements.
      return base.CanDelete(objectsToDelete1);
    }
    internal override bool Delete()
    {
      // Starts empty; CanDelete fills it with everything that will be deleted together.
      DomainObjectCollection<AbstractDOGObject> uploadCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
      if (!CanDelete(uploadCollection)) {
        return false;
      }
      return base.Delete(uploadCollection);
    }
    bool IEquatable<IImplWellTrajectory>.Equals(IImplWellTrajectory other)
    {
      // Typed equality defers to the object-level Equals.
      return Equals((object)other);
    }
    private DomainObjectCollection<IImplTrajectoryMeasurement> LoadMeasurements()
    {
      DomainObjectCollection<IImplTrajectoryMeasurement> newCollection;
      IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
      // DBNull marks "no id"; it stays so when there is no root part, and then the collection is
      // null.
      object trajectoryId = DBNull.Value;
      if (rootPart != null) 
      {
        trajectoryId = rootPart.GetInt("wellTrajectory1_id");
      }
      
      if (DBNull.Value == trajectoryId) 
      {
        newCollection = null;
      }
      else
      {
        // The query is built once per model and reused for all trajectories; only the bound id
        // changes.
        ISelectQuery measurementsQuery = CreateMeasurementsQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
        // Whether the root part has been stored yet is passed to QueryEntities with the query.
        bool isPersisted = !rootPart.IsNew;
        // The id is cast to int and supplied as the single value for the query's integer parameter
        // 0.
        newCollection = QueryEntities<IImplTrajectoryMeasurement>((ISimpleTableReference)((IQuery)measurementsQuery).TableReference, measurementsQuery, isPersisted, new IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)trajectoryId, QueryDataTypes.INTEGER, "PRG:Station.wellTrajectory1_id"))});
        // The fresh collection is flagged as still initializing.
        newCollection.CacheState = CollectionCacheState.Initializing;
      }
      
      // Registers OnRelatedTrajectoryMeasurementDeleted so deleting a measurement clears this
      // cache.
      this.SubscribeToObjectDeleted(newCollection, this, OnRelatedTrajectoryMeasurementDeleted);
      return newCollection;
    }
    /// <summary>
    /// Model that sm_private_MeasurementsQuery was built for; the query is reused only for this
    /// same model.
    /// </summary>
    private static IModel sm_private_MeasurementsModel;
    /// <summary>
    /// Built lazily on first use and shared by all instances.
    /// </summary>
    private static IDictionary<string, IDictionary<string, IList<string>>> sm_private_PropertyMap_Complete;
    /// <summary>
    /// Static query cached for the model held in sm_private_MeasurementsModel.
    /// </summary>
    private static ISelectQuery sm_private_MeasurementsQuery;
    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      // Built on the first call only. Later calls return the same dictionary.
      if (sm_private_PropertyMap_Complete == null) {
        sm_private_PropertyMap_Complete = new Dictionary<string, IDictionary<string, IList<string>>>();
        Dictionary<string, IList<string>> attributeMap = new Dictionary<string, IList<string>>(10);
        attributeMap.Add("PRG:Station.Is2D", new string[]{"PRG:Station.Is2D"});
        attributeMap.Add("PRG:Station.DeviationRelativeDepth", new string[]{"PRG:Station.DeviationRelativeDepth"});
        attributeMap.Add("PRG:Station.TrajectoryDependantParameter", new string[]{"PRG:Station.TrajectoryDependantParameter"});
        attributeMap.Add("PRG:Station.DeviationSurveyType", new string[]{"PRG:Station.DeviationSurveyType"});
        attributeMap.Add("PRG:Station.CalculateUsingTangentialMethod", new string[]{"PRG:Station.CalculateUsingTangentialMethod"});
        attributeMap.Add("wellTrajectory1_id", new string[]{"wellTrajectory1_id"});
        // Relations map to their foreign key columns, for example "Datum" to "Datum_id"; scalar
        // fields map to themselves.
        attributeMap.Add("Datum", new string[]{"Datum_id"});
        attributeMap.Add("WellSlot", new string[]{"WellSlot_id"});
        attributeMap.Add("PredictionSegment", new string[]{"PredictionSegment_id"});
        attributeMap.Add("TrajectoryDependantParameter", new string[]{"TrajectoryDependantParameter"});
        // The map has a single entry under the empty part name, holding all ten attribute
        // mappings.
        sm_private_PropertyMap_Complete.Add(string.Empty, attributeMap);
      }
      
      return sm_private_PropertyMap_Complete;
    }
    protected override void OnUncache()
    {
      base.OnUncache();
      // Clearing the measurement cache with the object makes the next read reload it.
      UncacheMeasurementsCollection(false);
    }
    private static ISelectQuery CreateMeasurementsQuery(IModel localModel, IStructuredQueryFactory queryFactory)
    {
      // The interface-typed operands compare by reference, so a different model instance rebuilds
      // the query.
      if (sm_private_MeasurementsQuery != null && localModel == sm_private_MeasurementsModel) {
        return sm_private_MeasurementsQuery;
      }
    
      IEntityDefinition entityDefinition = localModel.GetEntity("PRG:TrajectoryMeasurement");
      // A table reference with a fixed alias over the measurement entity; all attribute operands
      // below use it.
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "pkT_3emO3u8D");
      // Selects "measuredDepth" and "wellTrajectory1_id" from each measurement row.
      IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("measuredDepth"), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("wellTrajectory1_id"), tableReference)});
      // The predicate compares the "measuredDepth" attribute for equality with integer parameter
      // 0. LoadMeasurements fills that parameter with the trajectory id.
      sm_private_MeasurementsQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("measuredDepth"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PRG:Station.wellTrajectory1_id", 0)), null);
      sm_private_MeasurementsModel = localModel;
      return sm_private_MeasurementsQuery;
    }
    protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
    {
      // Returns false for every part name.
      return false;
    }
    public new static bool ConvertToBooleanInternal(int originalValue)
    {
      if (originalValue.GetType() == typeof(int)) {
        // Convert.ToBoolean maps any nonzero value to true; for example, 2 gives true, unlike
        // ConvertToBoolean.
        return global::System.Convert.ToBoolean(originalValue);
      }
      return ConvertToBoolean(originalValue);
    }
    public new static int ConvertToInt32Internal(bool originalValue)
    {
      if (originalValue.GetType() == typeof(bool)) {
        // Convert.ToInt32 maps true to 1 and false to 0.
        return global::System.Convert.ToInt32(originalValue);
      }
      return ConvertToInt32(originalValue);
    }
    private void UncacheMeasurements(object sender, EventArgs e)
    {
      IDictionaryObjectEx related = (IDictionaryObjectEx) sender;
      // The cache is cleared only when bit value 8 is set in the deleted object's State. For
      // example, state 9 (8|1) clears it, but state 4 does not.
      if (((int) related.State & 8) == 8) {
        UncacheMeasurementsCollection(true);
      }
    }
    internal void UncacheMeasurementsCollection(bool skipCacheLookup = false)
    {
      // Clears the cached collection so the next Measurements read runs LoadMeasurements again.
      m_private_Measurements.Uncache();
    }
    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
    {
      // The target version must be a WellTrajectorySeabedImpl; a null target returns null without
      // visiting anything.
      WellTrajectorySeabedImpl istManagedTo = (WellTrajectorySeabedImpl) implVersion;
      if (istManagedTo == null) {
        return null;
      }
      
      // Reading Measurements here may trigger the lazy load.
      if (Measurements != null) {
        // Measurements are visited only when the cloning rule for this key is LATEST.
        ChasingTechnique versionMeasurementsRule = implVersion.GetCloningRule("WellTrajectorySeabedImpl.versionMeasurements", cloningContext);
        if (versionMeasurementsRule == ChasingTechnique.LATEST) {
        
          // Ordering by Id makes the visit order the same on every run.
          var enumerator = Measurements.OrderBy(x => x.Id).GetEnumerator();
          while (enumerator.MoveNext()) 
          {
            var istManagedMeasurements = (TrajectoryMeasurementSeabedImpl) enumerator.Current;
		  
            // The visitor's returned version is not used here.
            IVersionableImpl unused = visitor.Execute(istManagedMeasurements, destinationDataSource);
          }
        }
      
      }
      
      return istManagedTo;
    }
    
    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
    {
      WellTrajectorySeabedImpl istManagedTo = null;
      // Creates an empty new trajectory in the destination data source through the facade
      // accessor, then converts it to its implementation.
      IDomainObject newDomainObject = ((WellTrajectoryAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0] {}, true);
      istManagedTo = (WellTrajectorySeabedImpl) Accessor.Host.Admin.ToImpl<IImplWellTrajectory>(newDomainObject);
      // Attributes are copied only when this object already has a root part; the new part is
      // created on demand.
      if (GetRootPart(EntityCreateOption.DoNotCreate) != null) {
        IDictionaryObjectEx newRootPart = istManagedTo.GetRootPart(EntityCreateOption.Create);
	  // The identifier is set to versionInfo rather than copied from the source.
	  newRootPart.Set("identifier", versionInfo);
	  newRootPart.Set("PRG:Station.CalculateUsingTangentialMethod", GetRootPart(EntityCreateOption.DoNotCreate).Get("PRG:Station.CalculateUsingTangentialMethod"));
	  newRootPart.Set("PRG:Station.DeviationRelativeDepth", GetRootPart(EntityCreateOption.DoNotCreate).Get("PRG:Station.DeviationRelativeDepth"));
	  newRootPart.Set("PRG:Station.Is2D", GetRootPart(EntityCreateOption.DoNotCreate).Get("PRG:Station.Is2D"));
	  newRootPart.Set("PRG:Station.DeviationSurveyType", GetRootPart(EntityCreateOption.DoNotCreate).Get("PRG:Station.DeviationSurveyType"));
	  newRootPart.Set("PRG:Station.TrajectoryDependantParameter", GetRootPart(EntityCreateOption.DoNotCreate).Get("PRG:Station.TrajectoryDependantParameter"));
	  // Both the foreign key ids and the relation entries for Datum and WellSlot are copied.
	  newRootPart.Set("Datum_id", GetRootPart(EntityCreateOption.DoNotCreate).Get("Datum_id"));
	  newRootPart.Set("WellSlot_id", GetRootPart(EntityCreateOption.DoNotCreate).Get("WellSlot_id"));
	  newRootPart.Set("WellSlot", GetRootPart(EntityCreateOption.DoNotCreate).Get("WellSlot"));
	  newRootPart.Set("Datum", GetRootPart(EntityCreateOption.DoNotCreate).Get("Datum"));
	  // The stored "hashcode" value is carried over as is.
	  newRootPart.Set("hashcode", GetRootPart(EntityCreateOption.DoNotCreate).Get("hashcode"));
      }
      
      return istManagedTo;
    }
    
    public virtual void UpdateMeasurementsCache(IEnumerable<IImplTrajectoryMeasurement> collection)
    {
      // Passes the cache, the supplied collection and the same deletion handler that
      // LoadMeasurements registers to UpdateCollectionCache.
      UpdateCollectionCache(m_private_Measurements, collection, OnRelatedTrajectoryMeasurementDeleted);
    }
  }
}
