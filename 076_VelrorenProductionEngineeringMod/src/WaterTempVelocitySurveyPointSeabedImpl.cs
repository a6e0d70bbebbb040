/*
 * Wraps one stored record as a domain object: three double fields (Current_Velocity, Elevation,
 * Temperature) are read and written as columns of a single root dictionary part, and a link to a
 * parent WaterTempVelocitySurvey is kept as the integer SurveyId column. The parent object is
 * loaded lazily by running a static, model-keyed select query on SurveyId, held in a per-instance
 * CacheReference, and dropped again on uncache or when the parent is deleted. Assigning the parent
 * writes SurveyId, notifies both the old and new parent, and then refreshes the cache. The
 * remaining members gate deletion through the type's impl accessor, give column-to-property names,
 * carry the parent link into clones by cloning rule, and build a new version by copying root-part
 * columns.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  [ExcludeFromCodeCoverage]
  public class WaterTempVelocitySurveyPointSeabedImpl : ModelItemSeabedImpl, IImplWaterTempVelocitySurveyPoint, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplWaterTempVelocitySurveyPoint>
  {
    #region members

    /// <summary>
    /// Built once on first request and then shared by every instance because it is static; the
    /// outer key is a part name and each inner entry maps a stored column name to the property
    /// names that expose it.
    /// </summary>
    private static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> partToAttributePropertyPairsMap;
    /// <summary>
    /// Model the cached query was built against; compared by reference in
    /// GetWaterTempVelocitySurveyQuery to decide whether the cached query can be reused.
    /// </summary>
    private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel queryModel;
    /// <summary>
    /// Single cached select for the parent survey; it is replaced whenever a different model is
    /// passed in.
    /// </summary>
    private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery waterTempVelocitySurveyQuery;
    /// <summary>
    /// Per-instance holder for the parent survey; filled through GetCachedWaterTempVelocitySurvey
    /// on read and emptied by Uncache, so it must be cleared whenever SurveyId changes or the
    /// parent goes away.
    /// </summary>
    private readonly global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey> waterTempVelocitySurveyReference = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey>();

    #endregion members

    #region constructors

    /// <summary>
    /// Builds the object around an existing root part.
    /// </summary>
    internal WaterTempVelocitySurveyPointSeabedImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
    {
    }

    /// <summary>
    /// Builds the object from initial values instead of an existing part; both constructors only
    /// forward to the base class.
    /// </summary>
    internal WaterTempVelocitySurveyPointSeabedImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
    {
    }

    #endregion constructors

    #region IModelItem properties

    /// <summary>
    /// CurrentVelocity property
    /// </summary>
    [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Flow_Velocity")]
    public double CurrentVelocity
    {
      get
      {
        // The getter fetches the root part with CreateOrUpgrade while the setter uses
        // CreateOnDemand; Elevation and Temperature follow the same pattern with their own column
        // names.
        return this.GetDouble(GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade), "Current_Velocity");
      }
      set
      {
        this.PutDouble(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOnDemand), "Current_Velocity", value, false);
      }
    }

    /// <summary>
    /// Elevation property
    /// </summary>
    [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Elevation")]
    public double Elevation
    {
      get
      {
        return this.GetDouble(GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade), "Elevation");
      }
      set
      {
        this.PutDouble(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOnDemand), "Elevation", value, false);
      }
    }

    /// <summary>
    /// InterfaceType property
    /// </summary>
    public override global::System.Type InterfaceType
    {
      get
      {
        return typeof(IImplWaterTempVelocitySurveyPoint);
      }
    }

    /// <summary>
    /// RootModelType property
    /// </summary>
    public override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
    {
      get
      {
        // A new StringDataModelType is returned on every call, so callers get equal content but
        // not the same instance.
        return new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("WaterTemperatureVelocitySurveyPoint");
      }
    }

    /// <summary>
    /// Temperature property
    /// </summary>
    [global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
    public double Temperature
    {
      get
      {
        return this.GetDouble(GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade), "Temperature");
      }
      set
      {
        this.PutDouble(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOnDemand), "Temperature", value, false);
      }
    }

    #endregion IModelItem properties

    #region IModelItem methods

    /// <summary>
    /// WaterTempVelocitySurvey property
    /// </summary>
    [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
    public global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey WaterTempVelocitySurvey
    {
      get
      {
        // The reference is handed GetCachedWaterTempVelocitySurvey to produce the value, which
        // queries by SurveyId and also subscribes to the parent's deletion.
        return this.waterTempVelocitySurveyReference.Get(GetCachedWaterTempVelocitySurvey);
      }
      set
      {
        // Assigning the instance already linked does nothing, but assigning null always runs the
        // full update. Reading the current value here can itself trigger the lazy query.
        if (value == null || !object.ReferenceEquals(value, this.WaterTempVelocitySurvey))
        {
          // Captured before the cache is cleared so the previous parent can still be notified
          // below.
          global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey oldValue = this.WaterTempVelocitySurvey;
          SubscribeToObjectDeleted(value, this, DispatchWaterTempVelocitySurveyDeleted);
          this.waterTempVelocitySurveyReference.Uncache();
          // The new parent must be a WaterTempVelocitySurveySeabedImpl or the cast throws. Its ID
          // is written only when it is non-null, reports IsGood and has a root part; in every
          // other case SurveyId is set to null, so the link is effectively cleared.
          if (value != null && value.IsGood && ((global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade) != null)
            this.PutColumn(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOnDemand), "SurveyId", ((global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).GetInt("ID"));
          else
            this.PutColumn(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOnDemand), "SurveyId", null);
          // The old parent uncaches its survey data and raises a collection-changed notification,
          // so its view of its points drops this one.
          if (oldValue != null)
          {
            (( global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) oldValue).OnSurveyDataUncache(false);
            ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)( global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) oldValue).RaiseCollectionChanged("mb3auoiwf9diihhyoi");
          }
          // The new parent gets the same notification with the same key, so it picks this point
          // up.
          if (value != null)
          {
            (( global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) value).OnSurveyDataUncache(false);
            ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)( global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) value).RaiseCollectionChanged("mb3auoiwf9diihhyoi");
          }
          // Done last, after SurveyId is written, so the next read returns the assigned object
          // without running the query.
          this.waterTempVelocitySurveyReference.Update(value);
        }
      }
    }

    /// <summary>
    /// Static so it can be registered as a delegate without capturing an instance; it casts the
    /// event's target back to this class and forwards the deleted object as the sender, with null
    /// event args.
    /// </summary>
    private static void DispatchWaterTempVelocitySurveyDeleted(object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
    {
      ((global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPointSeabedImpl) e.TargetObject).OnWaterTempVelocitySurveyDeleted(e.DeletedObject, null);
    }

    #endregion IModelItem methods

    #region DictionaryBackendObject methods

    /// <summary>
    /// CanDelete method
    /// </summary>
    internal override bool CanDelete(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> visitedObjects)
    {
      // The type's own accessor is asked first; a false answer stops the check before the base
      // class walks any further.
      if (!((global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPointSeabedImplAccessor) GetImplAccessor<global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurveyPoint>( this.DataSource)).CanDelete(this))
        return false;
      return base.CanDelete(visitedObjects);
    }

    /// <summary>
    /// Delete method
    /// </summary>
    internal override bool Delete()
    {
      // A fresh collection is filled by CanDelete with the objects it visits, and the same
      // collection is then passed to the base Delete.
      var dependentItems = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
      if (!CanDelete(dependentItems))
        return false;
      return base.Delete(dependentItems);
    }

    #endregion DictionaryBackendObject methods

    #region IEquatable methods

    /// <summary>
    /// IEquatable/Equals method for IImplWaterTempVelocitySurveyPoint
    /// </summary>
    bool global::System.IEquatable<global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurveyPoint>.Equals(global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurveyPoint wog)
    {
      // Routes the typed comparison through Equals(object), so both forms give the same result.
      return Equals((object) wog);
    }

    #endregion IEquatable methods

    #region ObjectImpl methods

    /// <summary>
    /// GetPartToAttributePropertyPairsMap method
    /// </summary>
    protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      if (partToAttributePropertyPairsMap == null)
      {
        partToAttributePropertyPairsMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
        // Capacity 9 matches the nine columns added below; three of them expose different property
        // names: message_annotation as Annotation, Last_Date_Time_Modified as LastModifiedDate and
        // Username as UserName.
        var attributePropertyPairs = new global::System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(9);
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("Elevation", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"Elevation"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("Temperature", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"Temperature"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("Current_Velocity", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"Current_Velocity"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("ID", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"ID"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("ExternalRevision", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"ExternalRevision"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("message_annotation", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"Annotation"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("Last_Date_Time_Modified", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"LastModifiedDate"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("Username", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"UserName"}));
        ((System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>) attributePropertyPairs).Add("SurveyId", ((global::System.Collections.Generic.IList<string>) new global::System.String[] {"SurveyId"}));
        // Registered under the empty part name, which stands for the root part; no other part
        // names are added.
        partToAttributePropertyPairsMap.Add(global::System.String.Empty, attributePropertyPairs);
      }
      return partToAttributePropertyPairsMap;
    }

    /// <summary>
    /// GetCachedWaterTempVelocitySurvey method
    /// </summary>
    private global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey GetCachedWaterTempVelocitySurvey()
    {
      // Stays null, and is returned as null, when there is no root part or SurveyId holds DBNull.
      global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey newValue = null;
      // Starting from DBNull makes a missing root part behave the same as an unset SurveyId.
      object waterTempVelocitySurveyValue = global::System.DBNull.Value;
      var rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade);
      if (rootPart != null)
      {
        waterTempVelocitySurveyValue = ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) rootPart).Get("SurveyId");
      }
      if (waterTempVelocitySurveyValue != global::System.DBNull.Value)
      {
        global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
          // Either the cached query or one freshly built for StarfishMetaModel.
          query = GetWaterTempVelocitySurveyQuery(OdtDataSource.StarfishMetaModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
        if (newValue == null)
        {
          // The SurveyId value is wrapped as an INTEGER data value and bound to the query's single
          // parameter; for example SurveyId 42 selects the WaterTempVelocitySurvey whose ID equals
          // 42.
          newValue = QueryEntity<global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference) ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery) query).TableReference, query, new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(waterTempVelocitySurveyValue, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "WaterTempVelocitySurvey"))});
        }
      }
      // Subscribing on every load ensures that deleting the loaded parent reaches
      // DispatchWaterTempVelocitySurveyDeleted, which clears the cached link.
      SubscribeToObjectDeleted(newValue, this, DispatchWaterTempVelocitySurveyDeleted);
      return newValue;
    }


    /// <summary>
    /// OnUncache method
    /// </summary>
    protected override void OnUncache()
    {
      // The base state is uncached first, and then the parent reference is emptied so the next
      // read runs the query again.
      base.OnUncache();
      UncacheWaterTempVelocitySurvey(false);
    }

    private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetWaterTempVelocitySurveyQuery(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory factory)
    {
      // Only one model and query pair is kept: switching from model A to B rebuilds the query, and
      // switching back to A rebuilds it again.
      if (waterTempVelocitySurveyQuery != null && model == queryModel) return waterTempVelocitySurveyQuery;
      var waterTempVelocitySurveyEntity = model.GetEntity("WaterTempVelocitySurvey");
      var waterTempVelocitySurveyPointEntity = factory.CreateSimpleTableReference(waterTempVelocitySurveyEntity, "WaterTempVelocitySurveyPoint");
      // The entity WaterTempVelocitySurvey is aliased as WaterTempVelocitySurveyPoint, and its ID
      // attribute is used both for the projection and for the filter.
      var waterTempVelocitySurveyAttrExpr = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(waterTempVelocitySurveyEntity.GetAttribute("ID"), waterTempVelocitySurveyPointEntity), factory.CreateAttributeOperand(waterTempVelocitySurveyEntity.GetAttribute("ID"), waterTempVelocitySurveyPointEntity));
      // The filter compares ID with INTEGER parameter 0, which GetCachedWaterTempVelocitySurvey
      // fills with SurveyId.
      waterTempVelocitySurveyQuery = factory.CreateSelectQuery(waterTempVelocitySurveyAttrExpr, waterTempVelocitySurveyPointEntity, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(waterTempVelocitySurveyEntity.GetAttribute("ID"), waterTempVelocitySurveyPointEntity), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "WaterTempVelocitySurvey", 0)), null);
      // Recorded only after the query is built, so a failure while building leaves the previous
      // pair in place.
      queryModel = model;
      return waterTempVelocitySurveyQuery;
    }


    /// <summary>
    /// SetPartByName method
    /// </summary>
    protected override bool SetPartByName(string partName, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
    {
      // Returns false for every part name, since this object keeps all of its data in the root
      // part.
      return false;
    }

    #endregion ObjectImpl methods


    /// <summary>
    /// The isDeleted flag does not change anything here; both callers just empty the reference so
    /// the parent is reloaded from SurveyId on the next read.
    /// </summary>
    internal void UncacheWaterTempVelocitySurvey(bool isDeleted)
    {
      this.waterTempVelocitySurveyReference.Uncache();
    }

    private void OnWaterTempVelocitySurveyDeleted(object sender, global::System.EventArgs e)
    {
      global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) sender;
      // Bitmask test: the link is dropped only when the deleted object's state has the Uncached
      // flag set, and it is kept otherwise.
      if ((deletedObject.State & global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Uncached) == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.ObjectState.Uncached)
      {
        UncacheWaterTempVelocitySurvey( true);
      }
    }


    public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
    {
      // A direct cast, so a null implVersion gives null, which is returned at once, while an
      // object of another type throws.
      var implVersionWaterTempVelocitySurveyPoint = (global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPointSeabedImpl) implVersion;
      if (implVersionWaterTempVelocitySurveyPoint == null) return null;
      // Without a linked parent there is nothing to carry over, and the target's link is left as
      // it is.
      if (this.WaterTempVelocitySurvey != null)
      {
        // The rule is looked up on the target version for the SurveyId column together with the
        // cloning context.
        var chasingTechnique = implVersion.GetCloningRule.Invoke("SurveyId", cloningContext);
        // CLONE has the visitor process the parent into the destination data source and links the
        // result at once.
        if (chasingTechnique == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.CLONE)
        {
          var waterTempVelocitySurvey = (global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) this.WaterTempVelocitySurvey;
          implVersionWaterTempVelocitySurveyPoint.WaterTempVelocitySurvey = ( global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurvey) visitor.Execute(waterTempVelocitySurvey, destinationDataSource);
        }
        // COPY assigns the link only when the visitor calls back with the resolved object, which
        // may happen later.
        if (chasingTechnique == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.COPY)
        {
          var waterTempVelocitySurvey = (global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) this.WaterTempVelocitySurvey;
          visitor.Resolve(waterTempVelocitySurvey, destinationDataSource, (obj) => implVersionWaterTempVelocitySurveyPoint.WaterTempVelocitySurvey = (global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveySeabedImpl) obj);
        }
        // POINTER leaves the target with no parent link; any other technique leaves the target's
        // link untouched.
        if (chasingTechnique == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.POINTER)
        {
          implVersionWaterTempVelocitySurveyPoint.WaterTempVelocitySurvey = null;
        }
      }
      return implVersionWaterTempVelocitySurveyPoint;
    }

    public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
    {
      global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPointSeabedImpl newVersionImpl = null;
      // The new object is created through the facade accessor in the destination data source with
      // no initial values and is then converted to its impl.
      var newObject = ((global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPointAccessor) Accessor.Host.Admin.GetFacadeAccessor( this)).Create(destinationDataSource, new object[0], true);
      newVersionImpl = (global::Velroren.Production.Engineering.Model.StandardDomain.WaterTempVelocitySurveyPointSeabedImpl) Accessor.Host.Admin.ToImpl<global::Velroren.Production.Engineering.Model.StandardDomain.IImplWaterTempVelocitySurveyPoint>((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject) newObject);

      // When this object has no root part, the new version is returned with none of its columns
      // copied.
      var srcPart0 = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade);
      if (srcPart0 != null)
      {
        // Version_Info is set from the argument, and eight columns are copied from this root part;
        // ID and SurveyId are not copied here, so the parent link is carried only by
        // ExecuteOnDomainObjectFields.
        var destPart0 = newVersionImpl.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOnDemand);
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Version_Info", (object) versionInfo);
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Current_Velocity", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("Current_Velocity"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Elevation", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("Elevation"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Temperature", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("Temperature"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Username", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("Username"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Last_Date_Time_Modified", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("Last_Date_Time_Modified"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("message_annotation", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("message_annotation"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("ExternalRevision", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("ExternalRevision"));
        ((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject) destPart0).Set("Created_Date_Time", (object) GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpgrade).Get("Created_Date_Time"));
      }
      // Returned even when nothing was copied.
      return newVersionImpl;
    }
  }
}
