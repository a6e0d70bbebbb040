/*
 * Represents a seawater geothermal survey whose columns live in one root part, with its link to a
 * master model stored as an id in the PSF_MASTER column. The Model property turns that id into an
 * IImplModel when first read. It does this with a select query that is built once, kept in static
 * fields and shared by all instances until a different meta-model is passed. The resolved model is
 * cached per instance, and the cache is dropped when that model is deleted or this object is
 * uncached. Setting Model rewrites the column and makes both the old and the new model reload
 * their survey lists. Versioning copies root-part columns into a fresh object, and the model link
 * is chased according to a cloning rule.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// This class represents a geothermal feasibility study performed at the seabed
  /// </summary>
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class SeawaterGeothermalSurveySeabedImpl : GeothermalSurveySeabedImpl, IImplSeawaterGeothermalSurvey
  {
    #region Private/Protected/Internal

    /// <summary>
    /// Meta-model the shared query was built against; GetStarfishQueryModel compares it by
    /// reference to decide whether s_getByModelIdQuery must be rebuilt.
    /// </summary>
    private static IModel s_starfishQueryModel;
    /// <summary>
    /// Built on the first call to GetPartToAttributePropertyPairsMap and then reused by every
    /// instance.
    /// </summary>
    private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;
    private static ISelectQuery s_getByModelIdQuery;
    /// <summary>
    /// Per-instance cache of the resolved master model; the Model getter fills it, and the setter,
    /// OnUncache and the deletion handler clear it.
    /// </summary>
    private readonly CacheReference<IImplModel> _sMasterReference = new CacheReference<IImplModel>();

    internal SeawaterGeothermalSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
      INuDataSource dataSource, IDictionaryObject rootPart)
        : base(cacheApiInstance, accessor, dataSource, rootPart)
    {
    }

    internal SeawaterGeothermalSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
      INuDataSource dataSource, object[] initValuePairs)
        : base(cacheApiInstance, accessor, dataSource, initValuePairs)
    {
    }

    protected override object[] InitNameValuePairs
    {
      get
      {
        // Appends the GF_SEABED/GF_SEAWATERGEOSURVEY pair to the base class's pairs, so objects of
        // this class start with that extra pair.
        return CombineInitNameValuePairs((object[])base.InitNameValuePairs,
            new object[] { "GF_SEABED", "GF_SEAWATERGEOSURVEY" });
      }
    }

    public override Type InterfaceType
    {
      get { return typeof(IImplSeawaterGeothermalSurvey); }
    }

    [Cached]
    public IImplModel Model
    {
      get
      {
        // Get runs this lambda only when the reference holds no cached value.
        return _sMasterReference.Get(() =>
        {
          IImplModel model = null;
          object sMasterId = DBNull.Value;
          // Uses GET rather than CREATE, so reading Model never creates a root part; with no root
          // part the id stays DBNull and the result is null.
          var rootPart = GetRootPart(EntityCreateOption.GET);
          if (null != rootPart)
          {
            sMasterId = rootPart.Get("PSF_MASTER");
          }

          // Only a stored id triggers a query; for example PSF_MASTER = 42 binds 42 to @GF_MASTER
          // and fetches the row whose OBJ_ID is 42.
          if (sMasterId != DBNull.Value)
          {
            ISelectQuery query = null;
            query = GetStarfishQueryModel(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
            if (null == model)
              model = QueryEntity<IImplModel>((ISimpleTableReference)query.TableReference, query, AbstractDOGObject.StarfishQueryFactory.
                CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(sMasterId,
                    QueryDataTypes.INTEGER, "@GF_MASTER")));
          }

          // Registers this object to be told when the fetched model is deleted, so the cached
          // reference can be dropped.
          SubscribeToObjectDeleted(model, this, OnModelDeletedDispatched);
          return model;
        });
      }
      set
      {
        // Reading Model here may run the query if nothing is cached. Assigning null always takes
        // this path, even when Model is already null, so the column is rewritten.
        if (value == null || Model != value)
        {
          // Captured before the uncache and the column write; reading Model afterwards would
          // resolve the new master, and the old model would miss its list refresh.
          var oldMaster = Model;
          SubscribeToObjectDeleted(value ,this, OnModelDeletedDispatched);
          _sMasterReference.Uncache();
          // Stores the new model's OBJ_ID only if the model is good and has a root part; otherwise
          // PSF_MASTER is cleared. value must be a ModelSeabedImpl, or the casts throw. CREATE
          // ensures this object has a root part to write to.
          if (value != null && value.IsGood && ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.GET) != null)
            PutColumn(((AbstractDOGObject)this).GetRootPart(EntityCreateOption.CREATE),
                "PSF_MASTER", ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.GET).GetInt("OBJ_ID"));
          else
            PutColumn(((AbstractDOGObject)this).GetRootPart(EntityCreateOption.CREATE),
                "PSF_MASTER", null);
          // The old and the new model each drop their cached survey lists and raise a change on
          // PSO_FieldSurveyIDList, so both lists reflect the move.
          if (oldMaster != null)
          {
            ((ModelSeabedImpl)oldMaster).UncacheSeawaterGeothermalSurveys(false);
            ((AbstractDOGObject)oldMaster).RaiseCollectionChanged("PSO_FieldSurveyIDList");
          }
          if (value != null)
          {
            ((ModelSeabedImpl)value).UncacheSeawaterGeothermalSurveys(false);
            ((AbstractDOGObject)value).RaiseCollectionChanged("PSO_FieldSurveyIDList");
          }
          // Fills the cache directly, so the next read does not query for the value just set.
          _sMasterReference.Update(value);
        }
      }
    }

    public override IDataModelType RootModelType
    {
      get
      {
        return new StringDataModelType("GF_SEAWATERGEOSURVEY");
      }
    }

    private static ISelectQuery GetStarfishQueryModel(IModel mdlStarfish, IStructuredQueryFactory starfishQueryFactory)
    {
      // Rebuilds only on first use or when a different meta-model instance is passed; otherwise
      // every caller gets the same query object.
      if (s_getByModelIdQuery == null || mdlStarfish != s_starfishQueryModel)
      {
        IEntityDefinition qdef = mdlStarfish.GetEntity("GF_SEAGEOSURVEY");
        ISimpleTableReference rdef = starfishQueryFactory.CreateSimpleTableReference(qdef, "PSC_PRODUCTIVITY");
        // Selects fourteen columns of GF_SEAGEOSURVEY through the PSC_PRODUCTIVITY table
        // reference, with OBJ_ID last.
        IAttributeExpression tOperand = starfishQueryFactory.CreateAttributeExpression(false, false,
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_CASDEPTH"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_TARDEPTH"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_NUMFACIES"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_OPERADPT"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_INJECTED"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_CEMENTB"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_TUBING"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_FLOWRET"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_OVERCOST"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_DRLCOST"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_FEATIWY"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_SALINITY"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("GF_LOSSLIMIT"), rdef),
            starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("OBJ_ID"), rdef)
            );

        // The filter compares OBJ_ID with parameter 0, named @GF_MASTER, whose value the Model
        // getter supplies on each call.
        s_getByModelIdQuery = starfishQueryFactory.CreateSelectQuery(tOperand, rdef,
            starfishQueryFactory.CreateBinaryPredicate(
                starfishQueryFactory.CreateAttributeOperand(qdef.GetAttribute("OBJ_ID"), rdef),
                PredicateOperator.EQUAL_TO,
                starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "@GF_MASTER", 0)),
            null);
        s_starfishQueryModel = mdlStarfish;
      }
      return s_getByModelIdQuery;
    }

    /// <summary>
    /// Forwards the deletion notice to the subscribed instance given in TargetObject, passing the
    /// deleted object as sender.
    /// </summary>
    private static void OnModelDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
    {
      ((SeawaterGeothermalSurveySeabedImpl)e.TargetObject).Model_ObjectDeleted(e.DeletedObject, null);
    }

    #endregion Private/Protected/Internal

    #region Public

    #region Internal Overrides

    internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deleteCollectionTracker)
    {
      //The code in this method validates that the object can be deleted before attempting 
      //to do a deletion.
      if (!((SeawaterGeothermalSurveySeabedImplAccessor)GetImplAccessor<IImplSeawaterGeothermalSurvey>(this.DataSource)).CanDelete(this))
        return false;
      // Reached only when the accessor allows deletion; the tracker is passed on to the base
      // check.
      return base.CanDelete(deleteCollectionTracker);
    }

    internal override bool Delete()
    {
      //The code in this method first validates that the object can be deleted.
      var deleteCollectionTracker = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
      // The tracker created here goes to both CanDelete and base.Delete, so the check and the
      // deletion share one collection; a failed check returns false and deletes nothing.
      if (!this.CanDelete(deleteCollectionTracker))
        return false;
      return base.Delete(deleteCollectionTracker);
    }

    #endregion Internal Overrides

    #endregion Public

    #region IEquatable<> Members

    bool IEquatable<IImplSeawaterGeothermalSurvey>.Equals(IImplSeawaterGeothermalSurvey other)
    {
      // Routes the typed comparison to Equals(object), so both forms give the same answer.
      return this.Equals((object)other);
    }

    #endregion IEquatable<> Members

    #region Protected

    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      // Built lazily on first call and kept in a static field; later calls return the same map.
      if (null == s_partToAttributePropertyPairsMap)
      {
        var map = new Dictionary<string, IDictionary<string, IList<string>>>();
        var dictMap = new Dictionary<string, IList<string>>(14);
        dictMap.Add("GF_SIMULATIONS", new[] { "GF_SIMULATIONS" });
        dictMap.Add("GF_GEOTHERMALTEMP", new[] { "GF_GEOTHERMALTEMP" });
        dictMap.Add("GF_SEAWATERTEMPERATURE", new[] { "GF_SEAWATERTEMPERATURE" });
        dictMap.Add("GF_PUMPSEL", new[] { "GF_PUMPSEL" });
        dictMap.Add("GF_SURVEYNAME", new[] { "GF_SURVEYNAME" });
        dictMap.Add("GF_DESCRIPTION", new[] { "GF_DESCRIPTION" });
        dictMap.Add("GF_CREATEUSR", new[] { "GF_CREATEUSR" });
        dictMap.Add("GF_UPDTDATE", new[] { "GF_UPDTDATE" });
        dictMap.Add("OBJ_ID", new[] { "OBJ_ID" });
        // Two entries map to a different name, GF_MODELID to PSF_MODELID and PSF_MASTER to
        // PSF_GEOTHERMAL_SEABED; the other twelve map to themselves.
        dictMap.Add("GF_MODELID", new[] { "PSF_MODELID" });
        dictMap.Add("PSF_OWNER", new[] { "PSF_OWNER" });
        dictMap.Add("PSF_DATEOFCREATION", new[] { "PSF_DATEOFCREATION" });
        dictMap.Add("PSF_PERMISSION", new[] { "PSF_PERMISSION" });
        dictMap.Add("PSF_MASTER", new[] { "PSF_GEOTHERMAL_SEABED" });
        // All fourteen entries sit under a single empty-string part key.
        map.Add(string.Empty, dictMap);
        s_partToAttributePropertyPairsMap = map;
      }
      return s_partToAttributePropertyPairsMap;
    }

    #endregion Protected

    #region Event Handlers
    private void Model_ObjectDeleted(object sender, EventArgs e)
    {
      var rootPart = (IDictionaryObjectEx)sender;
      // Flag test: the cache is cleared only when the DELETED bit is set, whatever other state
      // bits are also set.
      if ((rootPart.State & RecordState.DELETED) == RecordState.DELETED)
      {
        _uncacheMasterReference(true);
      }
    }
    #endregion Event Handlers
    #region Private
    protected override void OnUncache()
    {
      base.OnUncache();

      // Clears the cached model after the base uncache, so the next Model read looks up PSF_MASTER
      // again.
      _uncacheMasterReference(false);
    }
    protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
    {
      // Returning false means this class accepts no named part.
      return false;
    }
    internal void _uncacheMasterReference(bool bDontFetchMaster)
    {
      // Drops only the cached model; the PSF_MASTER column is left as it is.
      _sMasterReference.Uncache();
    }
    #endregion Private


    /// <summary>
    /// Execute on object.
    ///   This function is used by domain object visitor pattern to clone objects
    /// </summary>
    /// <param name="visitor"></param>
    /// <param name="implVersion"></param>
    /// <param name="cloningContext"></param>
    /// <param name="destinationDataSource"></param>
    /// <returns>The clone object</returns>
    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
    {
      SeawaterGeothermalSurveySeabedImpl implVersionSeawaterGeothermalSurvey = (SeawaterGeothermalSurveySeabedImpl)implVersion;
      // A null implVersion yields null; an implVersion of another type makes the cast throw.
      if (implVersionSeawaterGeothermalSurvey == null)
        return null;
      // Reading Model may run the query; with no master there is nothing to chase, and the
      // version's Model is left untouched.
      if (this.Model != null)
      {
        // The rule key is PSF_GEOTHERMAL_SEABED, the name the part map gives for PSF_MASTER.
        var chasingTech = implVersion.GetCloningRule.Invoke("PSF_GEOTHERMAL_SEABED", cloningContext);
        if (chasingTech == ChasingTechnique.CopyCompletely)
        {
          var obj = (ModelSeabedImpl)this.Model;
          // CopyCompletely clones the model into the destination and links the clone through the
          // Model setter.
          implVersionSeawaterGeothermalSurvey.Model = (IImplModel)visitor.Execute(obj,destinationDataSource);
        }
        if (chasingTech == ChasingTechnique.Chase2)
        {
          var obj = (ModelSeabedImpl)this.Model;
          // Chase2 lets the visitor find the matching model and assigns it in the callback through
          // the Model setter.
          visitor.Resolve(obj, destinationDataSource, resolvedModel =>
          {
            implVersionSeawaterGeothermalSurvey.Model = (ModelSeabedImpl)resolvedModel;
          });
        }
        // MakeNull cuts the link; any other technique leaves the version's Model as it is.
        if (chasingTech == ChasingTechnique.MakeNull)
        {
          implVersionSeawaterGeothermalSurvey.Model = null;
        }
      }
      return implVersionSeawaterGeothermalSurvey;
    }

    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
    {
      SeawaterGeothermalSurveySeabedImpl SeawaterGeothermalSurveyInst = null;
      //First Create a new SeawaterGeothermalSurvey Object with its List and rest of the fields as empty
      var objSeawaterGeothermalSurvey = ((SeawaterGeothermalSurveyAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(
        destinationDataSource, new object[0], true);
      // The new object comes from the facade accessor with no init pairs and is then unwrapped to
      // its impl, so its root part can be written directly.
      SeawaterGeothermalSurveyInst = (SeawaterGeothermalSurveySeabedImpl)Accessor.Host.Admin.ToImpl<IImplSeawaterGeothermalSurvey>(objSeawaterGeothermalSurvey);
      //This Part will copy the values of SeawaterGeothermalSurvey Object only SeawaterGeothermalSurvey is the part of DataSource
      if (this.GetRootPart(EntityCreateOption.GET) != null)
      {
        // CREATE ensures the new object has a root part to receive the values; if this object has
        // no root part, the new one keeps only what Create set.
        IDictionaryObjectEx temprootpart = SeawaterGeothermalSurveyInst.GetRootPart(EntityCreateOption.CREATE);
        temprootpart.Set("GF_UPDTDATE", versionInfo);
        temprootpart.Set("GF_PUMPSEL", this.GetRootPart(EntityCreateOption.GET).Get("GF_PUMPSEL"));
        temprootpart.Set("GF_CREATEUSR", this.GetRootPart(EntityCreateOption.GET).Get("GF_CREATEUSR"));
        temprootpart.Set("GF_GEOTHERMALTEMP", this.GetRootPart(EntityCreateOption.GET).Get("GF_GEOTHERMALTEMP"));
        temprootpart.Set("GF_SIMULATIONS", this.GetRootPart(EntityCreateOption.GET).Get("GF_SIMULATIONS"));
        temprootpart.Set("GF_UPDTDATE", this.GetRootPart(EntityCreateOption.GET).Get("GF_UPDTDATE"));
        temprootpart.Set("GF_SEAWATERTEMPERATURE", this.GetRootPart(EntityCreateOption.GET).Get("GF_SEAWATERTEMPERATURE"));
        temprootpart.Set("GF_DESCRIPTION", this.GetRootPart(EntityCreateOption.GET).Get("GF_DESCRIPTION"));
        temprootpart.Set("GF_SURVEYNAME", this.GetRootPart(EntityCreateOption.GET).Get("GF_SURVEYNAME"));
        // PSF_STATUS, GF_FIELDNAME and GF_DRILLTIME are copied although the part map does not list
        // them; PSF_MASTER is not among the copied columns, and in this class only the Model
        // setter writes it.
        temprootpart.Set("PSF_STATUS", this.GetRootPart(EntityCreateOption.GET).Get("PSF_STATUS"));
        temprootpart.Set("GF_FIELDNAME", this.GetRootPart(EntityCreateOption.GET).Get("GF_FIELDNAME"));
        temprootpart.Set("PSF_OWNER", this.GetRootPart(EntityCreateOption.GET).Get("PSF_OWNER"));
        temprootpart.Set("GF_MODELID", this.GetRootPart(EntityCreateOption.GET).Get("GF_MODELID"));
        temprootpart.Set("GF_DRILLTIME", this.GetRootPart(EntityCreateOption.GET).Get("GF_DRILLTIME"));
      }
      // Returned whether or not any columns were copied.
      return SeawaterGeothermalSurveyInst;
    }
  }
}
