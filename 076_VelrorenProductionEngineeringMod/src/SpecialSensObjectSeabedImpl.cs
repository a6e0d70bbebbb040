/*
 * Provides the stored-object implementation of a special sensitivity object. Scalar values live as
 * attributes of one root dictionary part and are read and written by name. Enum values are kept
 * there as strings, and numbers as doubles. The single associated Fluid is held in a cache
 * reference: GetFluid fills it from the store, the setter and deletion events clear it, and the
 * setter also rewrites the association. Versioning copies root-part attributes into a new object,
 * and ExecuteOnDomainObjectFields separately applies the cloning rule for Fluid.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Collections.Generic;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class SpecialSensObjectSeabedImpl : NamedItemSeabedImpl, IImplSpecialSensObject
    {
        /// <summary>
        /// Turns a stored string back into the enum by way of EnumHelper; it is the read-side
        /// partner of ConvertToString.
        /// </summary>
        public static SpecialSensObjectType ConvertToSpecialSensObjectType(string originalValue)
        {
            return EnumHelper.FromString<SpecialSensObjectType>(originalValue);
        }

        /// <summary>
        /// Enum.ToString gives the constant's name, or its numeric text when the value matches no
        /// named constant. SensitivityType stores this string.
        /// </summary>
        public static string ConvertToString(SpecialSensObjectType originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(VariableType originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// Read-side partner of ConvertToString(VariableType), used by the SystemVarType getter.
        /// </summary>
        public static VariableType ConvertToVariableType(string originalValue)
        {
            return EnumHelper.FromString<VariableType>(originalValue);
        }

        /// <summary>
        /// Builds a new object from alternating init values; all setup is done by the base class.
        /// </summary>
        internal SpecialSensObjectSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
                                             INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Wraps an existing root part, so its stored attributes become this object's property
        /// values.
        /// </summary>
        internal SpecialSensObjectSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Reads go through fluidCr, so the store is only searched when the cache is empty.
        /// GetFluid runs on the first read after construction or after an uncache.
        /// </summary>
        [Cached]
        public IImplFluid Fluid
        {
            get { return fluidCr.Get(() => GetFluid()); }

            set
            {
                // A null assignment always runs the body, even when Fluid is already null, so the
                // association is always explicitly removed. A non-null value equal to the current
                // Fluid is skipped.
                if ((value == null) || (value != Fluid))
                {
                    var oldValue = Fluid;
                    // Subscribes before the store is changed, so the deletion of the new fluid
                    // will clear this object's cache.
                    SubscribeToObjectDeleted(value, this, HandleDeletion);
                fluidCr.Uncache();
                // The association is written only for a non-null value whose IsGood is true;
                // anything else removes the parent link. The cast requires the value to be a
                // FluidSeabedImpl, otherwise it throws InvalidCastException.
                if ((value != null) && ((IDomainObjectImpl)value).IsGood)
                    SetAssocParent(GetRootPart(EntityCreateOption.Create),
                            ((FluidSeabedImpl)(object)value).GetRootPart(EntityCreateOption.Create), DefaultRelationShipName);
                else
                    RemoveAssocParent(GetRootPart(EntityCreateOption.Create), default(DataObject), DefaultRelationShipName);

                    // Refills the cache with the assigned value, so the next read returns it
                    // without calling GetFluid.
                    fluidCr.Update(value);
                }
            }
        }

        /// <summary>
        /// Like every double property below, the value is stored as a double attribute of the root
        /// part under its storage name. Getters pass EntityCreateOption.Get, and setters pass
        /// Create. For example, setting 150.0 writes 150.0 under GASFLOWRATE, and the next read
        /// returns it through GetDouble.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        public double GasFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.GASFLOWRATE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.GASFLOWRATE, value, false); }
        }

        [UnitMeasurement("Gas_Gravity")]
        public double GasSpecificGravity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.GASSPECIFICGRAVITY); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.GASSPECIFICGRAVITY, value, false); }
        }

        [UnitMeasurement("Pressure")]
        public double InletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.INLETPRESSURE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.INLETPRESSURE, value, false); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplSpecialSensObject); }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.LIQUIDFLOWRATE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.LIQUIDFLOWRATE, value, false); }
        }

        [UnitMeasurement("Mass_Flowrate")]
        public double MassFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.MASSFLOWRATE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.MASSFLOWRATE, value, false); }
        }

        /// <summary>
        /// Carries the same Gas_Flowrate tag as GasFlowRate, MinimumInjectionRate and
        /// TargetInjectionRate.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        public double MaximumInjectionRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.MAXIMUMINJECTIONRATE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.MAXIMUMINJECTIONRATE, value, false); }
        }

        [UnitMeasurement("Gas_Flowrate")]
        public double MinimumInjectionRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.MINIMUMINJECTIONRATE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.MINIMUMINJECTIONRATE, value, false); }
        }

        [UnitMeasurement("Differential_Pressure")]
        public double MinValveInjectionDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.MINVALVEINJECTIONDP); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.MINVALVEINJECTIONDP, value, false); }
        }

        [UnitMeasurement("Pressure")]
        public double OutletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.OUTLETPRESSURE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.OUTLETPRESSURE, value, false); }
        }

        /// <summary>
        /// A new StringDataModelType is built on every call, naming SPECIALSENSOBJECT as the root
        /// model.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get { return new StringDataModelType(StorageNames.SPECIALSENSOBJECT); }
        }

        /// <summary>
        /// The enum is stored as the string from ConvertToString and parsed back through
        /// EnumHelper. For example, setting SensitivityType stores the constant's name, and the
        /// getter turns that name back into the enum.
        /// </summary>
        public SpecialSensObjectType SensitivityType
        {
            get
            {
                return ConvertToSpecialSensObjectType(GetString(GetRootPart(EntityCreateOption.Get),
                                                                StorageNames.SENSITIVITYTYPEASNUMBER));
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.Create), StorageNames.SENSITIVITYTYPEASNUMBER,
                          ConvertToString(value), false, 64);
            }
        }

        [UnitMeasurement("Pressure")]
        public double SurfaceGasPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.SURFACEGASPRESSURE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.SURFACEGASPRESSURE, value, false); }
        }

        [UnitMeasurement("Temperature")]
        public double SurfaceGasTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.SURFACEGASTEMPERATURE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.SURFACEGASTEMPERATURE, value, false); }
        }

        /// <summary>
        /// Uses the same string round trip as SensitivityType, under VARIABLETYPEASNUMBER.
        /// </summary>
        public VariableType SystemVarType
        {
            get { return ConvertToVariableType(GetString(GetRootPart(EntityCreateOption.Get), StorageNames.VARIABLETYPEASNUMBER)); }

            set { PutString(GetRootPart(EntityCreateOption.Create), StorageNames.VARIABLETYPEASNUMBER, ConvertToString(value), false, 64); }
        }

        [UnitMeasurement("Gas_Flowrate")]
        public double TargetInjectionRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Get), StorageNames.TARGETINJECTIONRATE); }

            set { PutDouble(GetRootPart(EntityCreateOption.Create), StorageNames.TARGETINJECTIONRATE, value, false); }
        }

        #region NuFramework IDictionaryCacheObjectImplSupport

        /// <summary>
        /// Static, so the map built by GetPartToAttributePropertyPairsMap is shared by every
        /// instance of this class.
        /// </summary>
        static IDictionary<string, IDictionary<string, IList<string>>> cachedAttributePropertyNamesPerStorageClass;

        /// <summary>
        /// Builds the map on its first call and returns the same instance on every later call. The
        /// outer key is the part name, and only the empty string for the default part is present.
        /// Each inner entry maps a stored attribute name to its property names.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (cachedAttributePropertyNamesPerStorageClass == null)
            {
                cachedAttributePropertyNamesPerStorageClass = new Dictionary<string, IDictionary<string, IList<string>>>();

                // The capacity of 21 matches the 21 entries added below.
                var defaultAttributePropsMap = new Dictionary<string, IList<string>>(21);

                // Dictionary.Add throws ArgumentException if two StorageNames constants share a
                // value, so the keys must stay distinct.
                defaultAttributePropsMap.Add(StorageNames.SENSITIVITYTYPEASNUMBER, new[] { StorageNames.SENSITIVITYTYPEASNUMBER });
                defaultAttributePropsMap.Add(StorageNames.VARIABLETYPEASNUMBER, new[] { StorageNames.VARIABLETYPEASNUMBER });
                defaultAttributePropsMap.Add(StorageNames.INLETPRESSURE, new[] { StorageNames.INLETPRESSURE });
                defaultAttributePropsMap.Add(StorageNames.OUTLETPRESSURE, new[] { StorageNames.OUTLETPRESSURE });
                defaultAttributePropsMap.Add(StorageNames.GASFLOWRATE, new[] { StorageNames.GASFLOWRATE });
                defaultAttributePropsMap.Add(StorageNames.LIQUIDFLOWRATE, new[] { StorageNames.LIQUIDFLOWRATE });
                defaultAttributePropsMap.Add(StorageNames.MASSFLOWRATE, new[] { StorageNames.MASSFLOWRATE });
                defaultAttributePropsMap.Add(StorageNames.SURFACEGASTEMPERATURE, new[] { StorageNames.SURFACEGASTEMPERATURE });
                defaultAttributePropsMap.Add(StorageNames.SURFACEGASPRESSURE, new[] { StorageNames.SURFACEGASPRESSURE });
                defaultAttributePropsMap.Add(StorageNames.TARGETINJECTIONRATE, new[] { StorageNames.TARGETINJECTIONRATE });
                defaultAttributePropsMap.Add(StorageNames.MINVALVEINJECTIONDP, new[] { StorageNames.MINVALVEINJECTIONDP });
                defaultAttributePropsMap.Add(StorageNames.GASSPECIFICGRAVITY, new[] { StorageNames.GASSPECIFICGRAVITY });
                defaultAttributePropsMap.Add(StorageNames.MINIMUMINJECTIONRATE, new[] { StorageNames.MINIMUMINJECTIONRATE });
                defaultAttributePropsMap.Add(StorageNames.MAXIMUMINJECTIONRATE, new[] { StorageNames.MAXIMUMINJECTIONRATE });
                defaultAttributePropsMap.Add(StorageNames.ISCHOKED, new[] { StorageNames.ISCHOKED });
                defaultAttributePropsMap.Add(StorageNames.ISGASCYCLELIFT, new[] { StorageNames.ISGASCYCLELIFT });
                defaultAttributePropsMap.Add(StorageNames.ISSENSITIVITYENABLED, new[] { StorageNames.ISSENSITIVITYENABLED });
                // Unlike the entries above, which map an attribute to itself, the four sensitivity
                // entries map to NAME, DESCRIPTION, VALUES and UNITS.
                defaultAttributePropsMap.Add(StorageNames.SENSITIVITYNAME, new[] { StorageNames.NAME });
                defaultAttributePropsMap.Add(StorageNames.SENSITIVITYDESCRIPTION, new[] { StorageNames.DESCRIPTION });
                defaultAttributePropsMap.Add(StorageNames.SENSITIVITYVALUES, new[] { StorageNames.VALUES });
                defaultAttributePropsMap.Add(StorageNames.SENSITIVITYUNITS, new[] { StorageNames.UNITS });

                // The map is only published after it is fully filled.
                cachedAttributePropertyNamesPerStorageClass.Add(string.Empty, defaultAttributePropsMap);
            }

            return cachedAttributePropertyNamesPerStorageClass;
        }

        /// <summary>
        /// After the base uncache, also drops the cached Fluid, so the next read goes back to the
        /// store.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheProperties(false);
        }

        /// <summary>
        /// Returning false rejects every named part, so this object has only its root part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        #endregion

        #region Derived

        /// <summary>
        /// The accessor's veto is checked first, so base checks run only when the accessor allows
        /// the delete.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsOnWhichToCheck)
        {
            if (!GetImplAccessor<IImplSpecialSensObject>(DataSource).CanDelete(this))
                return false;

            return base.CanDelete(objectsOnWhichToCheck);
        }

        internal override bool Delete()
        {
            // The same collection goes to CanDelete and base.Delete, so whatever the check gathers
            // is available to the delete.
            var objectsOnWhichToCheck = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsOnWhichToCheck))
                return false;

            return base.Delete((IDomainObjectCollection<AbstractDOGObject>)objectsOnWhichToCheck);
        }

        /// <summary>
        /// Clears only the fluid reference, and the recursive argument has no effect here. It is
        /// called from OnUncache and from the fluid deletion handler.
        /// </summary>
        internal void UncacheProperties(bool recursive)
        {
            fluidCr.Uncache();
        }

        #endregion

        #region IEquatable<IImplSpecialSensObject> Members

        /// <summary>
        /// Defers to the object Equals override, so typed and untyped equality always agree.
        /// </summary>
        bool IEquatable<IImplSpecialSensObject>.Equals(IImplSpecialSensObject other)
        {
            return Equals((object)other);
        }

        #endregion
        #region Fluid

        /// <summary>
        /// Holds the resolved Fluid between reads. The Fluid setter, UncacheProperties and GetFluid
        /// are the only code that changes it.
        /// </summary>
        private CacheReference<IImplFluid> fluidCr = new CacheReference<IImplFluid>();

        /// <summary>
        /// Static handler: the instance is recovered from e.TargetObject, and the deleted object is
        /// passed on as the sender.
        /// </summary>
        private static void HandleDeletion(object obj, ObjectDeletedDispatchedEventArgs e)
        {
            ((SpecialSensObjectSeabedImpl)e.TargetObject).HandleFluidDeletion(e.DeletedObject, null);
        }

        private void HandleFluidDeletion(object sender, EventArgs e)
        {
            // The sender must be an IDictionaryObjectEx, otherwise the cast throws.
            var dictionaryObject = (IDictionaryObjectEx)sender;
            // Only a set Deleted flag clears the cache; other state changes leave the cached Fluid
            // in place.
            if ((dictionaryObject.State & DataObjectState.Deleted) == DataObjectState.Deleted)
                UncacheProperties(true);
        }

        /// <summary>
        /// Reads the parent links named DefaultRelationShipName from the root part. No collection
        /// or an empty one yields null, and exactly one yields that fluid. More than one is a
        /// cardinality error against an expected count of 1.
        /// </summary>
        private IImplFluid GetFluid()
        {
            var fluidCollection = GetAssocParents<IImplFluid>(GetRootPart(EntityCreateOption.Get), DefaultRelationShipName);
            IImplFluid fluid = null;
            if (fluidCollection != null)
            {
                if (fluidCollection.Count == 1)
                    fluid = fluidCollection[0];
                else if (fluidCollection.Count > 1)
                    ThrowDataStoreCardinalityError(DefaultRelationShipName, 1, fluidCollection);
            }
            // Runs for whichever fluid was found, so a store-loaded Fluid is watched for deletion
            // just like an assigned one.
            SubscribeToObjectDeleted(fluid, this, HandleDeletion);
            return fluid;
        }
        #endregion

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // The cast yields null when implVersion is null, and the check below guards that case.
            var implVersionSpecialSensObject = (SpecialSensObjectSeabedImpl)implVersion;

            if (null != implVersionSpecialSensObject) // A VISITOR CAN RETURN NULL
            {
                #region 1-n shared
                if (Fluid != null)
                {
                    // The rule is read from implVersion, not from this object, and it decides how
                    // the Fluid link reaches the copy.
                    var ct = implVersion.GetCloningRule(Constants.RelationshipName_Fluid, cloningContext);
                    // Copy: the visitor clones this Fluid into the destination, and the clone is
                    // assigned to the copy.
                    if (ct == ChasingTechnique.Copy)
                    {
                        var oSeabed = (FluidSeabedImpl)Fluid;
                        implVersionSpecialSensObject.Fluid = (IImplFluid)visitor.Execute(oSeabed, destinationDataSource);
                    }
                    // Resolve: the link is set later through the callback, once the visitor has
                    // matched the Fluid in the destination.
                    if (ct == ChasingTechnique.Resolve)
                    {
                        var oSeabed = (FluidSeabedImpl)Fluid;
                        visitor.Resolve(oSeabed, destinationDataSource, obj => implVersionSpecialSensObject.Fluid = (FluidSeabedImpl)obj);
                    }
                    // Ignore clears the copy's Fluid. Any other rule leaves the copy's Fluid as it
                    // was.
                    if (ct == ChasingTechnique.Ignore)
                        implVersionSpecialSensObject.Fluid = null;
                }
                #endregion
            }
            // Returns the copy, or null when the visitor produced none.
            return implVersionSpecialSensObject;
        }

        /// <summary>
        /// Creates an empty object of the same type in destinationDataSource and converts it to its
        /// implementation. It then copies raw root-part values with Get and Set, bypassing the
        /// typed property setters. The Fluid association is not copied here;
        /// ExecuteOnDomainObjectFields applies its cloning rule.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            SpecialSensObjectSeabedImpl newImpl = null;

            // Creates through the facade accessor with no init values and true as its final
            // argument.
            IDomainObject domainObjectVersion = ((SpecialSensObjectAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newImpl = (SpecialSensObjectSeabedImpl)Accessor.Host.Admin.ToImpl<IImplSpecialSensObject>(domainObjectVersion);

            // A source without a root part yields a new object with no attributes set, not even
            // Version.
            if (GetRootPart(EntityCreateOption.Get) != null)
            {
                var newImplRootPart = newImpl.GetRootPart(EntityCreateOption.Create);

                // versionInfo is stored under Version before the 21 attribute copies that follow.
                newImplRootPart.Set(StorageNames.Version, versionInfo);
                newImplRootPart.Set(StorageNames.GASFLOWRATE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.GASFLOWRATE));
                newImplRootPart.Set(StorageNames.GASSPECIFICGRAVITY, GetRootPart(EntityCreateOption.Get).Get(StorageNames.GASSPECIFICGRAVITY));
                newImplRootPart.Set(StorageNames.INLETPRESSURE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.INLETPRESSURE));
                newImplRootPart.Set(StorageNames.LIQUIDFLOWRATE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.LIQUIDFLOWRATE));
                newImplRootPart.Set(StorageNames.MASSFLOWRATE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.MASSFLOWRATE));
                newImplRootPart.Set(StorageNames.MAXIMUMINJECTIONRATE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.MAXIMUMINJECTIONRATE));
                newImplRootPart.Set(StorageNames.MINIMUMINJECTIONRATE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.MINIMUMINJECTIONRATE));
                newImplRootPart.Set(StorageNames.MINVALVEINJECTIONDP, GetRootPart(EntityCreateOption.Get).Get(StorageNames.MINVALVEINJECTIONDP));
                newImplRootPart.Set(StorageNames.OUTLETPRESSURE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.OUTLETPRESSURE));
                newImplRootPart.Set(StorageNames.SENSITIVITYTYPEASNUMBER, GetRootPart(EntityCreateOption.Get).Get(StorageNames.SENSITIVITYTYPEASNUMBER));
                newImplRootPart.Set(StorageNames.SURFACEGASPRESSURE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.SURFACEGASPRESSURE));
                newImplRootPart.Set(StorageNames.SURFACEGASTEMPERATURE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.SURFACEGASTEMPERATURE));
                newImplRootPart.Set(StorageNames.VARIABLETYPEASNUMBER, GetRootPart(EntityCreateOption.Get).Get(StorageNames.VARIABLETYPEASNUMBER));
                newImplRootPart.Set(StorageNames.TARGETINJECTIONRATE, GetRootPart(EntityCreateOption.Get).Get(StorageNames.TARGETINJECTIONRATE));
                newImplRootPart.Set(StorageNames.ISGASCYCLELIFT, GetRootPart(EntityCreateOption.Get).Get(StorageNames.ISGASCYCLELIFT));
                newImplRootPart.Set(StorageNames.ISCHOKED, GetRootPart(EntityCreateOption.Get).Get(StorageNames.ISCHOKED));
                newImplRootPart.Set(StorageNames.NAME, GetRootPart(EntityCreateOption.Get).Get(StorageNames.NAME));
                newImplRootPart.Set(StorageNames.DESCRIPTION, GetRootPart(EntityCreateOption.Get).Get(StorageNames.DESCRIPTION));
                newImplRootPart.Set(StorageNames.SENSITIVITYDESCRIPTION, GetRootPart(EntityCreateOption.Get).Get(StorageNames.SENSITIVITYDESCRIPTION));
                newImplRootPart.Set(StorageNames.SENSITIVITYNAME, GetRootPart(EntityCreateOption.Get).Get(StorageNames.SENSITIVITYNAME));
                newImplRootPart.Set(StorageNames.ISSENSITIVITYMULTIPLIER, GetRootPart(EntityCreateOption.Get).Get(StorageNames.ISSENSITIVITYMULTIPLIER));
            }

            // Returned even when nothing was copied, so callers always get a new object.
            return newImpl;
        }
    }
}
