/*
 * Stores a gas-lift injection's fields as named columns in one root dictionary part and links it
 * to a VPC gas lift valve by ID. Reads look up the root part without creating it, while writes
 * create it first. The valve link is loaded lazily through a static select query that is rebuilt
 * only when the model changes. The loaded valve is held in a per-instance cache reference, which
 * is cleared on uncache, on assignment, or when a subscribed deletion reports a removed part.
 * Versioning copies raw columns into a new object, and cloning re-targets four relations according
 * to per-column cloning rules.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class GasLiftInjectionSeabedImpl : EquipmentSeabedImpl, IImplGasLiftInjection
    {
        #region Properties
        [UnitMeasurement("Small_Area")]
        public double BellowArea
        {
            // Reading passes DontCreate, so a read never adds a root part; writing passes Create,
            // so the first assignment creates the part. Every scalar property below follows this
            // same read/write split.
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"BellowArea"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"BellowArea", value, false); }
        }

        public double DischargeCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"DischargeCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"DischargeCoefficient", value, false); }
        }


        [UnitMeasurement("Pressure")]
        public double DischargeToFullyOpen
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"DischargeToFullyOpen"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"DischargeToFullyOpen", value, false); }
        }

        public GasLiftType GasLiftType
        {
            // The enum is stored as text: the setter writes the enum name via ConvertToString and
            // passes 64 where the free-text properties pass 255, and the getter parses the stored
            // text back with EnumHelper.FromString.
            get { return ConvertToGasLiftType(GetString(GetRootPart(EntityCreateOption.DontCreate), @"GasLiftType")); }
            set { PutString(GetRootPart(EntityCreateOption.Create), @"GasLiftType", ConvertToString(value), false, 64); }
        }

        [UnitMeasurement("Gas_Flowrate")]
        public double GasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"GasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"GasRate", value, false); }
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        public double GLR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"GLR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"GLR", value, false); }
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        public double GLRIncrease
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"GLRIncrease"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"GLRIncrease", value, false); }
        }

        /// <summary>
        /// Reports IImplGasLiftInjection as the interface this implementation stands behind.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IImplGasLiftInjection); }
        }

        public string Manufacturer
        {
            get { return GetString(GetRootPart(EntityCreateOption.DontCreate), @"Manufacturer"); }
            set { PutString(GetRootPart(EntityCreateOption.Create), @"Manufacturer", value, false, 255); }
        }

        [UnitMeasurement("Small_Area")]
        public double PortArea
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"PortArea"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"PortArea", value, false); }
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        public double PortSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"PortSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"PortSize", value, false); }
        }

        [UnitMeasurement("Pressure")]
        public double Ptro
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"Ptro"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"Ptro", value, false); }
        }

        public override IDataModelType RootModelType
        {
            // Returns a new StringDataModelType on every call, named "GasLiftInjectionImpl" rather
            // than after this class.
            get { return new StringDataModelType(@"GasLiftInjectionImpl"); }
        }

        public string Series
        {
            get { return GetString(GetRootPart(EntityCreateOption.DontCreate), @"Series"); }
            set { PutString(GetRootPart(EntityCreateOption.Create), @"Series", value, false, 255); }
        }

        [UnitMeasurement("Pressure")]
        public double SpringPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"SpringPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"SpringPressure", value, false); }
        }

        public double TuningFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"TuningFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"TuningFactor", value, false); }
        }

        [UnitMeasurement("Inside_Diameter")]
        public double ValveChoke
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"ValveChoke"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"ValveChoke", value, false); }
        }

        [UnitMeasurement("Inside_Diameter")]
        public double ValveDiameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"ValveDiameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"ValveDiameter", value, false); }
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        public double ValveSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.DontCreate), @"ValveSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Create), @"ValveSize", value, false); }
        }

        public string ValveType
        {
            get { return GetString(GetRootPart(EntityCreateOption.DontCreate), @"ValveType"); }
            set { PutString(GetRootPart(EntityCreateOption.Create), @"ValveType", value, false, 255); }
        }

        #endregion

        #region Relationships
        [CachedAttribute()]
        public IImplVpcGasLiftValve VpcGasLiftValve
        {
            get
            {
                // The cache is given a loader delegate; the loader reads the VpcGasLiftValveId
                // column from the root part and, when it holds a value, fetches the valve entity
                // whose ID matches it.
                return vpcGasLiftValveCache.Get(delegate
                {
                    IImplVpcGasLiftValve vpcGasLiftValve = null;
                    // Starting at DBNull.Value means a missing root part is treated like an empty
                    // column, and the loader then returns null without querying.
                    object objectId = DBNull.Value;
                    IDictionaryObjectEx part = GetRootPart(EntityCreateOption.DontCreate);
                    if (part != null)
                    {
                        objectId = part.Get(@"VpcGasLiftValveId");
                    }

                    if (objectId != DBNull.Value)
                    {
                        ISelectQuery query = null;
                        query = GetVpcGasLiftValveSelectQuery(OdtDataSource.StarfishMetaModel,
                                                              StarfishQueryFactory);
                        if (vpcGasLiftValve == null)
                        {
                            // The stored ID is bound as an INTEGER value to the "ObjectID"
                            // parameter of the shared select query, which filters on E.ID.
                            vpcGasLiftValve = QueryEntity<IImplVpcGasLiftValve>((ISimpleTableReference)query.TableReference, query,
                                                                      StarfishQueryFactory.CreateValueOperand(
                                                                              StarfishQueryFactory.
                                                                                      CreateDataValue(objectId,
                                                                                                      QueryDataTypes.
                                                                                                              INTEGER,
                                                                                                      @"ObjectID")));
                        }
                    }

                    // Registers OnVpcGasLiftValveDeleted with this object as target, so deleting
                    // the loaded valve routes back to this instance's relation cache.
                    SubscribeToObjectDeleted(vpcGasLiftValve, this, new ObjectDeletedDispatchedHandler(OnVpcGasLiftValveDeleted));
                    return vpcGasLiftValve;
                });
            }

            set
            {
                // A null assignment always runs the body; a non-null one runs only when it differs
                // from the current valve. Reading VpcGasLiftValve for that comparison may itself
                // run the loader.
                if (value == null || value != VpcGasLiftValve)
                {
                    IImplVpcGasLiftValve dbOld = VpcGasLiftValve;
                    SubscribeToObjectDeleted(value, this, new ObjectDeletedDispatchedHandler(OnVpcGasLiftValveDeleted));
                    // The old cached valve is dropped before the column changes; Update afterwards
                    // stores the new value in the cache.
                    vpcGasLiftValveCache.Uncache();
                    // The related valve's root-part ID is stored only when the value is good and
                    // already has a root part. In every other case, null included, the column is
                    // written as null. A non-null value must be a VpcGasLiftValveSeabedImpl, or
                    // the casts here throw.
                    if (value != null && value.IsGood && ((VpcGasLiftValveSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Create), @"VpcGasLiftValveId",
                                  ((VpcGasLiftValveSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt(@"ID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Create), @"VpcGasLiftValveId", null);
                    }
                    vpcGasLiftValveCache.Update(value);
                }
            }
        }
        #endregion
/// <summary>
/// Per-instance cache for the valve relation; the getter fills it, and the setter, OnUncache and
/// UncacheRelations clear it.
/// </summary>
private CacheReference<IImplVpcGasLiftValve> vpcGasLiftValveCache = new CacheReference<IImplVpcGasLiftValve>();
#region Helpers

public static GasLiftType ConvertToGasLiftType(string originalValue)
{
// Parses the stored text into a GasLiftType through EnumHelper.
return EnumHelper.FromString<GasLiftType>(originalValue);
}
public static string ConvertToString(GasLiftType originalValue)
{
// Produces the enum member's name, e.g. a value of some member X becomes "X", which the
// GasLiftType getter parses back.
return originalValue.ToString();
}
/// <summary>
/// These two static fields are shared by all instances and cache one query together with the model
/// it was built against.
/// </summary>
private static IModel vpcGasLiftValveQueryModel;
private static ISelectQuery vpcGasLiftValveQuery;
private static ISelectQuery GetVpcGasLiftValveSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
{
// The cached query is reused only for the same model reference. Only the last model is kept, so
// alternating between two models rebuilds the query on each switch.
if (vpcGasLiftValveQuery != null && model == vpcGasLiftValveQueryModel)
{
return vpcGasLiftValveQuery;
}
// Builds SELECT E.ID FROM VPC_GAS_LIFT_VALVE E WHERE E.ID = parameter 0, where the parameter is an
// INTEGER named "ObjectID" and is filled by the relation getter.
IEntityDefinition entity = model.GetEntity(@"VPC_GAS_LIFT_VALVE");
ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"E");
IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
new IOperand[]{
queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), tableReference)});

vpcGasLiftValveQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference,
queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ID"), tableReference),
PredicateOperator.EQUAL_TO,
queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ObjectID", 0)), null);
// The model is recorded after the query is built, so the pair always matches on the next call.
vpcGasLiftValveQueryModel = model;
return vpcGasLiftValveQuery;
}
/// <summary>
/// Static handler: it casts the event target back to this class and passes the deleted object on as
/// the sender, which OnRelatedObjectDeleted expects to be a dictionary part.
/// </summary>
private static void OnVpcGasLiftValveDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
{
((GasLiftInjectionSeabedImpl)e.TargetObject).OnRelatedObjectDeleted(e.DeletedObject, null);
}
#endregion

#region Constructors and Destructors

/// <summary>
/// Builds the object from name/value initialisation pairs; all setup happens in the base
/// constructor.
/// </summary>
internal GasLiftInjectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
{
}
/// <summary>
/// Wraps an existing root dictionary part rather than building from initialisation pairs.
/// </summary>
internal GasLiftInjectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
{
}

#endregion
#region Methods
internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
{
// The accessor's removing hook can veto deletion; when it does, false is returned and the base
// checks are never reached.
if (!((GasLiftInjectionSeabedImplAccessor)GetImplAccessor<IImplGasLiftInjection>(DataSource)).ExposedOnImplRemoving(this))
{
return false;
}
return base.CanDelete(objectsToDelete);
}
internal override bool Delete()
{
// A fresh collection is passed through CanDelete and then into base.Delete, so whatever CanDelete
// gathered into it is what gets deleted.
DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
if (!CanDelete(objectsToDelete))
{
return false;
}
return base.Delete(objectsToDelete);
}
#endregion
#region Interface Realizations

/// <summary>
/// Typed equality is routed to the Equals overload that resolves from this class, so both forms of
/// comparison agree.
/// </summary>
bool IEquatable<IImplGasLiftInjection>.Equals(IImplGasLiftInjection other)
{
return Equals(other);
}
#endregion

/// <summary>
/// Built once and stored in a static field, then shared by all instances. The single entry under
/// string.Empty covers the root part and maps each attribute name to a one-element list of names,
/// e.g. "Name" to "ItemName" and "VpcGasLiftValve" to "VpcGasLiftValveId".
/// </summary>
protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
{
if (partToAttributePropertyPairsMap==null)
{
partToAttributePropertyPairsMap=new Dictionary<string, IDictionary<string, IList<string>>>();
// Capacity 29 equals the number of pairs added below.
Dictionary<string, IList<string>> attributePropertyPairs=new Dictionary<string, IList<string>>(29);
attributePropertyPairs.Add(@"GasLiftType",new string[]{@"GasLiftType"});
attributePropertyPairs.Add(@"GasRate",new string[]{@"GasRate"});
attributePropertyPairs.Add(@"GLR",new string[]{@"GLR"});
attributePropertyPairs.Add(@"GLRIncrease",new string[]{@"GLRIncrease"});
attributePropertyPairs.Add(@"ValveDiameter",new string[]{@"ValveDiameter"});
attributePropertyPairs.Add(@"Manufacturer",new string[]{@"Manufacturer"});
attributePropertyPairs.Add(@"Series",new string[]{@"Series"});
attributePropertyPairs.Add(@"ValveType",new string[]{@"ValveType"});
attributePropertyPairs.Add(@"ValveSize",new string[]{@"ValveSize"});
attributePropertyPairs.Add(@"PortSize",new string[]{@"PortSize"});
attributePropertyPairs.Add(@"PortArea",new string[]{@"PortArea"});
attributePropertyPairs.Add(@"BellowArea",new string[]{@"BellowArea"});
attributePropertyPairs.Add(@"DischargeCoefficient",new string[]{@"DischargeCoefficient"});
attributePropertyPairs.Add(@"DischargeToFullyOpen",new string[]{@"DischargeToFullyOpen"});
attributePropertyPairs.Add(@"Ptro",new string[]{@"Ptro"});
attributePropertyPairs.Add(@"ValveChoke",new string[]{@"ValveChoke"});
attributePropertyPairs.Add(@"SpringPressure",new string[]{@"SpringPressure"});
attributePropertyPairs.Add(@"TuningFactor",new string[]{@"TuningFactor"});
attributePropertyPairs.Add(@"Network_X",new string[]{@"Network_X"});
attributePropertyPairs.Add(@"SoftDeletion",new string[]{@"SoftDeletion"});
attributePropertyPairs.Add(@"ID",new string[]{@"ID"});
attributePropertyPairs.Add(@"Name",new string[]{@"ItemName"});
attributePropertyPairs.Add(@"WsSequenceNumber",new string[]{@"WellStringSequence"});
attributePropertyPairs.Add(@"Comment",new string[]{@"CommentText"});
attributePropertyPairs.Add(@"Label",new string[]{@"LabelText"});
attributePropertyPairs.Add(@"VpcGasLiftValve",new string[]{@"VpcGasLiftValveId"});
attributePropertyPairs.Add(@"WellString",new string[]{@"WellStringID"});
attributePropertyPairs.Add(@"Location",new string[]{@"EquipmentLocationId"});
attributePropertyPairs.Add(@"Network",new string[]{@"NetworkId"});
partToAttributePropertyPairsMap.Add(string.Empty,attributePropertyPairs);
}
return partToAttributePropertyPairsMap;
}
/// <summary>
/// Always returns false, so no named part is accepted; this object keeps only its root part.
/// </summary>
protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
{

return false;
}
private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

#region Callbacks
/// <summary>
/// Base state is cleared first, then the valve relation cache, so the next read of VpcGasLiftValve
/// reloads from the column.
/// </summary>
protected override void OnUncache()
{
base.OnUncache();
UncacheRelations(false);
}

#endregion
/// <summary>
/// Clears only the valve relation cache; the removed flag does not change what happens.
/// </summary>
internal void UncacheRelations (bool removed)
{
vpcGasLiftValveCache.Uncache();
}
private void OnRelatedObjectDeleted(object sender, EventArgs e)
{
IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
// The cache is dropped only when the deleted part carries the Removed state flag; other deletion
// notices leave the cached valve in place.
if ((part.State & DictionaryCacheState.Removed) == DictionaryCacheState.Removed)
{
UncacheRelations(true);
}
}
/// <summary>
/// Re-targets relations on the version object. Each relation that is non-null here is handled by
/// the cloning rule that implVersion returns for its column name. DontChase assigns the visitor's
/// Execute result, ChaseAndResolve assigns later from the Resolve callback, DontCopyRelation clears
/// the link, and any other rule leaves the copy untouched.
/// </summary>
public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
{
GasLiftInjectionSeabedImpl implVersionGasLiftInjection=(GasLiftInjectionSeabedImpl)implVersion;
// A null implVersion returns null; a non-null implVersion of another type makes the cast above
// throw instead.
if(implVersionGasLiftInjection==null)
{
return null;
}

ChasingTechnique chasingTechnique;

if(VpcGasLiftValve != null)
{
// The rule is looked up on the version object, keyed by the relation's ID column name rather than
// the property name.
chasingTechnique=implVersion.GetCloningRule(@"VpcGasLiftValveId",cloningContext);
if(chasingTechnique==ChasingTechnique.DontChase)
{
VpcGasLiftValveSeabedImpl relationVpcGasLiftValve=(VpcGasLiftValveSeabedImpl)VpcGasLiftValve;
implVersionGasLiftInjection.VpcGasLiftValve=(IImplVpcGasLiftValve)visitor.Execute(relationVpcGasLiftValve,destinationDataSource);
}
if(chasingTechnique==ChasingTechnique.ChaseAndResolve)
{
VpcGasLiftValveSeabedImpl relationVpcGasLiftValve=(VpcGasLiftValveSeabedImpl)VpcGasLiftValve;
// The assignment runs inside the callback, so the copy receives the valve only when the visitor
// resolves it.
visitor.Resolve(relationVpcGasLiftValve, destinationDataSource, delegate(IVersionableImpl obj)
{
implVersionGasLiftInjection.VpcGasLiftValve=(VpcGasLiftValveSeabedImpl)obj;
});
}
if(chasingTechnique==ChasingTechnique.DontCopyRelation)
{
implVersionGasLiftInjection.VpcGasLiftValve=null;
}
}
// WellString, Location and Network follow the same three-rule pattern as the valve, keyed on
// WellStringID, EquipmentLocationId and NetworkId.
if(WellString != null)
{
chasingTechnique=implVersion.GetCloningRule(@"WellStringID",cloningContext);
if(chasingTechnique==ChasingTechnique.DontChase)
{
WellStringSeabedImpl relationWellString=(WellStringSeabedImpl)WellString;
implVersionGasLiftInjection.WellString=(IImplWellString)visitor.Execute(relationWellString,destinationDataSource);
}
if(chasingTechnique==ChasingTechnique.ChaseAndResolve)
{
WellStringSeabedImpl relationWellString=(WellStringSeabedImpl)WellString;
visitor.Resolve(relationWellString, destinationDataSource, delegate(IVersionableImpl obj)
{
implVersionGasLiftInjection.WellString=(WellStringSeabedImpl)obj;
});
}
if(chasingTechnique==ChasingTechnique.DontCopyRelation)
{
implVersionGasLiftInjection.WellString=null;
}
}
if(Location != null)
{
chasingTechnique=implVersion.GetCloningRule(@"EquipmentLocationId",cloningContext);
if(chasingTechnique==ChasingTechnique.DontChase)
{
EquipmentLocationSeabedImpl relationLocation=(EquipmentLocationSeabedImpl)Location;
implVersionGasLiftInjection.Location=(IImplEquipmentLocation)visitor.Execute(relationLocation,destinationDataSource);
}
if(chasingTechnique==ChasingTechnique.ChaseAndResolve)
{
EquipmentLocationSeabedImpl relationLocation=(EquipmentLocationSeabedImpl)Location;
visitor.Resolve(relationLocation, destinationDataSource, delegate(IVersionableImpl obj)
{
implVersionGasLiftInjection.Location=(EquipmentLocationSeabedImpl)obj;
});
}
if(chasingTechnique==ChasingTechnique.DontCopyRelation)
{
implVersionGasLiftInjection.Location=null;
}
}
if(Network != null)
{
chasingTechnique=implVersion.GetCloningRule(@"NetworkId",cloningContext);
if(chasingTechnique==ChasingTechnique.DontChase)
{
NetworkSeabedImpl relationNetwork=(NetworkSeabedImpl)Network;
implVersionGasLiftInjection.Network=(IImplNetwork)visitor.Execute(relationNetwork,destinationDataSource);
}
if(chasingTechnique==ChasingTechnique.ChaseAndResolve)
{
NetworkSeabedImpl relationNetwork=(NetworkSeabedImpl)Network;
visitor.Resolve(relationNetwork, destinationDataSource, delegate(IVersionableImpl obj)
{
implVersionGasLiftInjection.Network=(NetworkSeabedImpl)obj;
});
}
if(chasingTechnique==ChasingTechnique.DontCopyRelation)
{
implVersionGasLiftInjection.Network=null;
}
}
return implVersionGasLiftInjection;
}
/// <summary>
/// Creates an empty object in the destination data source through the facade accessor, converts it
/// to its implementation, then copies stored values into it.
/// </summary>
public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
{
GasLiftInjectionSeabedImpl result = null;
IDomainObject domainObjectResult = ((GasLiftInjectionAccessor)base.Accessor.Host.Admin.GetFacadeAccessor((IDomainObjectImpl)this)).Create(destinationDataSource, new object[] { }, true);
result = (GasLiftInjectionSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplGasLiftInjection>(domainObjectResult);

// With no root part on the source, the new object is returned with neither a version string nor
// any copied fields.
if (GetRootPart(EntityCreateOption.DontCreate) != null)
{
IDictionaryObjectEx newRootPart = ((GasLiftInjectionSeabedImpl)result).GetRootPart(EntityCreateOption.Create);
// Values are copied raw with Get/Set, bypassing the property conversions and length limits. No
// relation ID columns are among them; relations are carried over in ExecuteOnDomainObjectFields.
newRootPart.Set(@"Version", versionInfo);

newRootPart.Set(@"BellowArea", GetRootPart(EntityCreateOption.DontCreate).Get(@"BellowArea"));
newRootPart.Set(@"DischargeCoefficient", GetRootPart(EntityCreateOption.DontCreate).Get(@"DischargeCoefficient"));
newRootPart.Set(@"DischargeToFullyOpen", GetRootPart(EntityCreateOption.DontCreate).Get(@"DischargeToFullyOpen"));
newRootPart.Set(@"GasLiftType", GetRootPart(EntityCreateOption.DontCreate).Get(@"GasLiftType"));
newRootPart.Set(@"GasRate", GetRootPart(EntityCreateOption.DontCreate).Get(@"GasRate"));
newRootPart.Set(@"GLR", GetRootPart(EntityCreateOption.DontCreate).Get(@"GLR"));
newRootPart.Set(@"GLRIncrease", GetRootPart(EntityCreateOption.DontCreate).Get(@"GLRIncrease"));
newRootPart.Set(@"Manufacturer", GetRootPart(EntityCreateOption.DontCreate).Get(@"Manufacturer"));
newRootPart.Set(@"PortArea", GetRootPart(EntityCreateOption.DontCreate).Get(@"PortArea"));
newRootPart.Set(@"PortSize", GetRootPart(EntityCreateOption.DontCreate).Get(@"PortSize"));
newRootPart.Set(@"Ptro", GetRootPart(EntityCreateOption.DontCreate).Get(@"Ptro"));
newRootPart.Set(@"Series", GetRootPart(EntityCreateOption.DontCreate).Get(@"Series"));
newRootPart.Set(@"SpringPressure", GetRootPart(EntityCreateOption.DontCreate).Get(@"SpringPressure"));
newRootPart.Set(@"TuningFactor", GetRootPart(EntityCreateOption.DontCreate).Get(@"TuningFactor"));
newRootPart.Set(@"ValveChoke", GetRootPart(EntityCreateOption.DontCreate).Get(@"ValveChoke"));
newRootPart.Set(@"ValveDiameter", GetRootPart(EntityCreateOption.DontCreate).Get(@"ValveDiameter"));
newRootPart.Set(@"ValveSize", GetRootPart(EntityCreateOption.DontCreate).Get(@"ValveSize"));
newRootPart.Set(@"ValveType", GetRootPart(EntityCreateOption.DontCreate).Get(@"ValveType"));

// Copies the columns from the shared equipment base as well, including the network coordinates,
// sequence number, name and description.
newRootPart.Set(@"SoftDeletion", GetRootPart(EntityCreateOption.DontCreate).Get(@"SoftDeletion"));
newRootPart.Set(@"Network_X", GetRootPart(EntityCreateOption.DontCreate).Get(@"Network_X"));
newRootPart.Set(@"Network_Y", GetRootPart(EntityCreateOption.DontCreate).Get(@"Network_Y"));
newRootPart.Set(@"Network_Z", GetRootPart(EntityCreateOption.DontCreate).Get(@"Network_Z"));
newRootPart.Set(@"WsSequenceNumber", GetRootPart(EntityCreateOption.DontCreate).Get(@"WsSequenceNumber"));
newRootPart.Set(@"Name", GetRootPart(EntityCreateOption.DontCreate).Get(@"Name"));
newRootPart.Set(@"Description", GetRootPart(EntityCreateOption.DontCreate).Get(@"Description"));
}



return result;
}
}
}
