/*
 * Implements a fluid record whose scalar settings (viscosity method, two coefficient pairs, a
 * watercut cut-off and an equation flag) are stored as columns of one root dictionary part. It
 * also holds a lazily loaded link to an emulsion collection, stored through the
 * IdEmulsionCollection foreign-key column. Reads fetch the root part with ETransient and writes
 * with EBestEffort, converting each property to and from a stored string, double or int. The
 * emulsion link is cached per instance and loaded through a static select query. That cache is
 * cleared on uncache or when the linked collection reports its deletion, and the collection is
 * pulled into this fluid's deletion check. Cloning walks the reference properties under
 * per-property cloning rules, while versioning copies root-part columns into a newly created
 * object.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Common = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Data = Velroren.Production.Engineering.Model.Infrastructure.Data;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Transaction = Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class MFLFluidSeabedImpl : FileBasedFluidSeabedImpl, IImplMFLFluid, IImplFileBasedFluid, IImplFluid, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplFluid>, IEquatable<IImplFileBasedFluid>, IEquatable<IImplMFLFluid>
    {
        /// <summary>
        /// Model that emulsionDataQuery was built against. It is compared by reference, so the
        /// query is rebuilt whenever a different model object is passed in; being static, it is
        /// shared by every instance.
        /// </summary>
        private static Toolkit.Query.IModel cachedQueryModel;

        /// <summary>
        /// Per-instance cache for the linked emulsion collection. The getter fills it through
        /// LoadEmulsionData; the setter, OnUncache and the deletion handler clear or replace it.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplEmulsionCollection> emulsionDataReference = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplEmulsionCollection>();

        /// <summary>
        /// Column-to-property map returned by GetPartToAttributePropertyPairsMap. It is built on
        /// first use and then shared by all instances.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Select query that fetches one EmulsionCollection row by Id. GetEmulsionDataQuery builds
        /// it and reuses it while the model stays the same.
        /// </summary>
        private static ISelectQuery emulsionDataQuery;

        /// <summary>
        /// Turns the stored LiquidViscosityCalc text into the enum through EnumHelper; how unknown
        /// or null text is handled is decided by that helper.
        /// </summary>
        public static EmulsionViscosityMethod ConvertToEmulsionViscosityMethod(string originalValue)
        {
            return EnumHelper.FromString<EmulsionViscosityMethod>(originalValue);
        }

        /// <summary>
        /// Enum.ToString gives the member name, or the number for a value that matches no defined
        /// member; that text is what LiquidViscosityCalc stores.
        /// </summary>
        public static string ConvertToString(EmulsionViscosityMethod originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// Wraps an existing root dictionary part; every value this class reads and writes lives in
        /// the part handed to the base class.
        /// </summary>
        internal MFLFluidSeabedImpl(Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Data.INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// The initValuePairs are consumed by the base class; this class adds no initialisation of
        /// its own.
        /// </summary>
        internal MFLFluidSeabedImpl(Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Data.INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Identifies this implementation by IImplMFLFluid, the same interface used to look up its
        /// accessor in CanDelete and to convert the new facade in MakeNewVersion.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplMFLFluid);
            }
        }

        /// <summary>
        /// The getter returns the cached collection and runs LoadEmulsionData only when the cache
        /// is empty.
        /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public IImplEmulsionCollection EmulsionData
        {
            get
            {
                return emulsionDataReference.Get(LoadEmulsionData);
            }
            set
            {
                // A null assignment always passes this check, even when the link is already null,
                // so the column is rewritten to null. Assigning the same non-null instance again
                // does nothing.
                if (value == null || (object)value != (object)this.EmulsionData)
                {
                    IImplEmulsionCollection previousEmulsionData = this.EmulsionData;
                    // Registers this instance for deletion notices from the new collection before
                    // the cache is swapped, so OnObjectDeletedDispatched can clear the cache if
                    // that collection is deleted later.
                    SubscribeToObjectDeleted(value, this, OnObjectDeletedDispatched);
                    // The old cached value is dropped before the column write, so if PutColumn
                    // throws, the next read reloads from the column instead of returning the old
                    // link.
                    emulsionDataReference.Uncache();
                    // The foreign key is written only when the new collection is good and already
                    // has a root part; that part's Id becomes IdEmulsionCollection. A collection
                    // without a root part is stored as a null key, yet it is still cached below.
                    if (value != null && value.IsGood && ((EmulsionCollectionSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient) != null)
                    {
                        this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "IdEmulsionCollection", ((EmulsionCollectionSeabedImpl)value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).GetInt("Id"));
                    }
                    else
                    {
                        // A null value, a collection that is not good, or one with no root part
                        // all clear the foreign-key column.
                        this.PutColumn(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "IdEmulsionCollection", null);
                    }
                    // Caches the assigned value directly, so the next get returns it without
                    // running LoadEmulsionData.
                    emulsionDataReference.Update(value);
                }
            }
        }

        /// <summary>
        /// Stored as text in the LiquidViscosityCalc column and converted through the two static
        /// helpers on every access.
        /// </summary>
        public EmulsionViscosityMethod LiquidViscosityCalc
        {
            get
            {
                // Reads use ETransient, which LoadEmulsionData and MakeNewVersion show can yield
                // no root part; writes below use EBestEffort.
                return ConvertToEmulsionViscosityMethod(this.GetString(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "LiquidViscosityCalc"));
            }
            set
            {
                this.PutString(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "LiquidViscosityCalc", ConvertToString(value), false, 64);
            }
        }

        /// <summary>
        /// Double column of the same name, read and written directly with no unit or value
        /// conversion.
        /// </summary>
        public double Richardsonkoiw
        {
            get
            {
                return this.GetDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "Richardsonkoiw");
            }
            set
            {
                this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "Richardsonkoiw", value, false);
            }
        }

        /// <summary>
        /// Double column of the same name, handled exactly like Richardsonkoiw.
        /// </summary>
        public double Richardsonkwio
        {
            get
            {
                return this.GetDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "Richardsonkwio");
            }
            set
            {
                this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "Richardsonkwio", value, false);
            }
        }

        /// <summary>
        /// Returns a new StringDataModelType naming the MFLFluidSeabed model type on each call.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType("MFLFluidSeabed");
            }
        }

        /// <summary>
        /// Stored as an int column. Any non-zero value reads as true, so a stored 2 reads true;
        /// writing true always stores 1, and writing false stores 0.
        /// </summary>
        public bool UseBraunerUllmanEquation
        {
            get
            {
                int getInt = this.GetInt(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "UseBraunerUllmanEquation");
                bool result = false;
                if (getInt != 0)
                {
                    result = true;
                }
                return result;
            }
            set
            {
                int storedValue = 0;
                if (value)
                {
                    storedValue = 1;
                }
                this.PutInt(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "UseBraunerUllmanEquation", storedValue, false);
            }
        }

        /// <summary>
        /// Watercut cut-off in the Water_Cut unit declared by the attribute, stored as given in the
        /// UserWatercutCutOff column.
        /// </summary>
        [UnitMeasurement("Water_Cut")]
        public double UserWatercutCutOff
        {
            get
            {
                return this.GetDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "UserWatercutCutOff");
            }
            set
            {
                this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "UserWatercutCutOff", value, false);
            }
        }

        /// <summary>
        /// Backed by the UserFitCoefficient1 column, so property name and column name differ;
        /// MakeNewVersion and the attribute map refer to the column name.
        /// </summary>
        public double VandUserk1
        {
            get
            {
                return this.GetDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "UserFitCoefficient1");
            }
            set
            {
                this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "UserFitCoefficient1", value, false);
            }
        }

        /// <summary>
        /// Backed by the UserFitCoefficient2 column, the partner of VandUserk1.
        /// </summary>
        public double VandUserk2
        {
            get
            {
                return this.GetDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient), "UserFitCoefficient2");
            }
            set
            {
                this.PutDouble(this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort), "UserFitCoefficient2", value, false);
            }
        }

        /// <summary>
        /// Returns the cached query when it exists and was built for this same model; otherwise it
        /// builds a new one and records the model. Both statics are replaced together, so switching
        /// back to an earlier model rebuilds the query again.
        /// </summary>
        private static ISelectQuery GetEmulsionDataQuery(Toolkit.Query.IModel model, IStructuredQueryFactory queryFactory)
        {
            if (emulsionDataQuery != null && model == cachedQueryModel)
            {
                return emulsionDataQuery;
            }
            // The query selects only the Id attribute of EmulsionCollection and filters on Id
            // equal to integer parameter 0 named IdEmulsionCollection; LoadEmulsionData supplies
            // the stored key as that value.
            IEntityDefinition entity = model.GetEntity("EmulsionCollection");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "EmulsionCollection");
            IAttributeExpression idExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference));
            emulsionDataQuery = queryFactory.CreateSelectQuery(idExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "IdEmulsionCollection", 0)), null);
            // Recorded only after the new query is assigned, so the query and its model stay
            // matched for the next call.
            cachedQueryModel = model;
            return emulsionDataQuery;
        }

        /// <summary>
        /// Decides whether this fluid may be deleted and gathers the objects that must go with it
        /// into objectsToDelete. Handlers of the removing event are asked first; a veto returns
        /// false before anything is locked or added.
        /// </summary>
        internal override bool CanDelete(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> objectsToDelete)
        {
            if (!((MFLFluidSeabedImplAccessor)GetImplAccessor<IImplMFLFluid>(this.DataSource)).RaiseImplRemoving(this))
            {
                return false;
            }
            // Current transaction of the default context, used to lock the emulsion collection
            // once it joins the deletion set.
            Transaction.INuTransaction current = Data.NuDataManager.TransactionManager.GetCurrent(Toolkit.DataObjectManagement.OdtTransactionManager.DefaultCurrentContext);
            if (this.EmulsionData != null)
            {
                // The emulsion collection is checked against the same list, so anything it needs
                // deleted lands in one shared set; if it refuses, this fluid refuses too.
                if (((EmulsionCollectionSeabedImpl)this.EmulsionData).CanDelete(objectsToDelete))
                {
                    // The collection is locked and added only after its own check succeeds.
                    current.Lock(base.Accessor.Host.Admin.ToFacade(this.EmulsionData));
                    objectsToDelete.Add((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject)this.EmulsionData);
                }
                else
                {
                    return false;
                }
            }
            // The base rules run last, on the list that already contains the emulsion collection.
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Starts from an empty collection so CanDelete can fill it with this fluid's dependants;
        /// nothing is deleted if any check refuses.
        /// </summary>
        internal override bool Delete()
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> domainObjectCollection = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
            if (!CanDelete(domainObjectCollection))
            {
                return false;
            }
            // Hands the collection gathered by CanDelete to the base deletion.
            return base.Delete(domainObjectCollection);
        }

        /// <summary>
        /// Clears the cached link only when the sender's state has the OSDeleted flag; the state is
        /// tested as a bit mask, so other flags may be set alongside it.
        /// </summary>
        private void OnEmulsionDataDeleted(object sender, EventArgs e)
        {
            // The sender must be an IDictionaryObjectEx; any other type throws
            // InvalidCastException at this cast.
            Toolkit.DataObjectManagement.IDictionaryObjectEx dictionaryObjectEx = (Toolkit.DataObjectManagement.IDictionaryObjectEx)sender;
            if ((dictionaryObjectEx.State & Toolkit.DataObjectManagement.ObjectState.OSDeleted) == Toolkit.DataObjectManagement.ObjectState.OSDeleted)
            {
                UncacheReferences(isDeleted: true);
            }
        }

        /// <summary>
        /// Static handler used by both subscription points. The target object is the fluid passed
        /// as subscriber, and the deleted object is forwarded as the sender of
        /// OnEmulsionDataDeleted.
        /// </summary>
        private static void OnObjectDeletedDispatched(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs args)
        {
            ((MFLFluidSeabedImpl)args.TargetObject).OnEmulsionDataDeleted(args.DeletedObject, null);
        }

        /// <summary>
        /// Typed equality forwards to object Equals, so it follows the same rules as the inherited
        /// implementation.
        /// </summary>
        bool IEquatable<IImplMFLFluid>.Equals(IImplMFLFluid other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Resolves the link from the IdEmulsionCollection column. With no root part, or a DBNull
        /// key, the result is null and no query runs; otherwise the key is looked up through the
        /// shared Id query.
        /// </summary>
        private IImplEmulsionCollection LoadEmulsionData()
        {
            IImplEmulsionCollection result = null;
            object obj = DBNull.Value;
            Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient);
            if (rootPart != null)
            {
                obj = rootPart.Get("IdEmulsionCollection");
            }
            if (obj != DBNull.Value)
            {
                // The query is built against the data source's meta model, so a data source with a
                // different model causes the static query to be rebuilt.
                ISelectQuery data = GetEmulsionDataQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
                if (result == null)
                {
                    // The stored key becomes an integer value operand bound to the query's
                    // IdEmulsionCollection parameter.
                    result = QueryEntity<IImplEmulsionCollection>((ISimpleTableReference)data.TableReference, data, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "IdEmulsionCollection")));
                }
            }
            // The deletion subscription is made for whatever was loaded, null included, so a later
            // deletion of a loaded collection clears this cache.
            SubscribeToObjectDeleted(result, this, OnObjectDeletedDispatched);
            return result;
        }

        /// <summary>
        /// Maps each root-part column to the property names it backs, filed under the empty-string
        /// key that stands for the root part; the map is built on the first call only.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 29 matches the 29 entries. Most columns map to a property of the same
                // name, while the Id-prefixed foreign-key columns map to their reference property,
                // for example IdEmulsionCollection to EmulsionData.
                Dictionary<string, IList<string>> value = new Dictionary<string, IList<string>>(29)
                {
                    { "LiquidViscosityCalc", new string[1] { "LiquidViscosityCalc" } },
                    { "UseBraunerUllmanEquation", new string[1] { "UseBraunerUllmanEquation" } },
                    { "UserWatercutCutOff", new string[1] { "UserWatercutCutOff" } },
                    { "UserFitCoefficient1", new string[1] { "UserFitCoefficient1" } },
                    { "UserFitCoefficient2", new string[1] { "UserFitCoefficient2" } },
                    { "Richardsonkoiw", new string[1] { "Richardsonkoiw" } },
                    { "Richardsonkwio", new string[1] { "Richardsonkwio" } },
                    { "Id", new string[1] { "Id" } },
                    { "ParentVersionId", new string[1] { "ParentVersionId" } },
                    { "VersionName", new string[1] { "VersionName" } },
                    { "VersionInfo", new string[1] { "VersionInfo" } },
                    { "DatasetNumber", new string[1] { "DatasetNumber" } },
                    { "TotalRuns", new string[1] { "TotalRuns" } },
                    { "DescriptionNotes", new string[1] { "DescriptionNotes" } },
                    { "CreateDate", new string[1] { "CreateDate" } },
                    { "CreateTime", new string[1] { "CreateTime" } },
                    { "CreateUserName", new string[1] { "CreateUserName" } },
                    { "Name", new string[1] { "Name" } },
                    { "ConcurrencyNumber", new string[1] { "ConcurrencyNumber" } },
                    { "Options", new string[1] { "Options" } },
                    { "IdEmulsionCollection", new string[1] { "EmulsionData" } },
                    { "IdFluidLink", new string[1] { "FluidLink" } },
                    { "IdInjector", new string[1] { "Injector" } },
                    { "IdModel", new string[1] { "Model" } },
                    { "IdSource", new string[1] { "Source" } },
                    { "IdZone", new string[1] { "Zone" } },
                    { "IdTemplateFluid", new string[1] { "FluidLink" } },
                    { "IdUserEquipment", new string[1] { "UserEquipment" } },
                    { "IdWellHead", new string[1] { "WellHead" } }
                };
                // The empty string is the name of the root part, the only part this class reports
                // in the map.
                partToAttributePropertyPairsMap.Add(string.Empty, value);
            }
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Base uncaching runs first, then the emulsion link is dropped, so the next read reloads
        /// it from the column.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheReferences(isDeleted: false);
        }

        /// <summary>
        /// Returns false for every name, so no named part is accepted here; this type keeps all its
        /// state in the root part.
        /// </summary>
        protected override bool SetPartByName(string partName, Toolkit.DataObjectManagement.IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Drops the cached emulsion link; called on uncache and when the linked collection is
        /// deleted.
        /// </summary>
        internal void UncacheReferences(bool isDeleted)
        {
            emulsionDataReference.Uncache();
        }

        /// <summary>
        /// Copies references onto implVersion by the rule implVersion.GetCloningRule gives for each
        /// property name. For each reference set on this object, Create clones it into
        /// destinationDataSource through the visitor, Resolve assigns it in a callback the visitor
        /// invokes, and Null clears it. Any other rule leaves the target untouched, as does a
        /// reference that is null here.
        /// </summary>
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Data.INuDataSource destinationDataSource)
        {
            // A null implVersion returns null, while an implVersion of another type throws
            // InvalidCastException at this cast.
            MFLFluidSeabedImpl implVersionMFLFluid = (MFLFluidSeabedImpl)implVersion;
            if (implVersionMFLFluid == null)
            {
                return null;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique chasingTechnique;
            if (this.EmulsionData != null)
            {
                // The rule is taken from implVersion, not from this object, with the property name
                // as key.
                chasingTechnique = implVersion.GetCloningRule("EmulsionData", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    EmulsionCollectionSeabedImpl cloneObjectTarget127 = (EmulsionCollectionSeabedImpl)this.EmulsionData;
                    implVersionMFLFluid.EmulsionData = (IImplEmulsionCollection)visitor.Execute(cloneObjectTarget127, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    EmulsionCollectionSeabedImpl cloneObjectTarget128 = (EmulsionCollectionSeabedImpl)this.EmulsionData;
                    // The assignment happens inside the callback, when the visitor calls it with
                    // the resolved object.
                    visitor.Resolve(cloneObjectTarget128, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.EmulsionData = (EmulsionCollectionSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.EmulsionData = null;
                }
            }
            // Same Create, Resolve and Null handling as EmulsionData, applied to FluidLink.
            if (this.FluidLink != null)
            {
                chasingTechnique = implVersion.GetCloningRule("FluidLink", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    FluidLinkSeabedImpl cloneObjectTarget129 = (FluidLinkSeabedImpl)this.FluidLink;
                    implVersionMFLFluid.FluidLink = (IImplFluidLink)visitor.Execute(cloneObjectTarget129, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    FluidLinkSeabedImpl cloneObjectTarget130 = (FluidLinkSeabedImpl)this.FluidLink;
                    visitor.Resolve(cloneObjectTarget130, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.FluidLink = (FluidLinkSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.FluidLink = null;
                }
            }
            // Injector and each reference after it repeat the same pattern; every cast names the
            // concrete seabed type the visitor works on.
            if (this.Injector != null)
            {
                chasingTechnique = implVersion.GetCloningRule("Injector", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    InjectorSeabedImpl cloneObjectTarget131 = (InjectorSeabedImpl)this.Injector;
                    implVersionMFLFluid.Injector = (IImplInjector)visitor.Execute(cloneObjectTarget131, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    InjectorSeabedImpl cloneObjectTarget132 = (InjectorSeabedImpl)this.Injector;
                    visitor.Resolve(cloneObjectTarget132, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.Injector = (InjectorSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.Injector = null;
                }
            }
            // Model is cloned, resolved or cleared by its own rule, independent of the references
            // before it.
            if (this.Model != null)
            {
                chasingTechnique = implVersion.GetCloningRule("Model", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    ModelSeabedImpl cloneObjectTarget133 = (ModelSeabedImpl)this.Model;
                    implVersionMFLFluid.Model = (IImplModel)visitor.Execute(cloneObjectTarget133, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    ModelSeabedImpl cloneObjectTarget134 = (ModelSeabedImpl)this.Model;
                    visitor.Resolve(cloneObjectTarget134, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.Model = (ModelSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.Model = null;
                }
            }
            // Source follows the same three-way rule.
            if (this.Source != null)
            {
                chasingTechnique = implVersion.GetCloningRule("Source", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    SourceSeabedImpl cloneObjectTarget135 = (SourceSeabedImpl)this.Source;
                    implVersionMFLFluid.Source = (IImplSource)visitor.Execute(cloneObjectTarget135, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    SourceSeabedImpl cloneObjectTarget136 = (SourceSeabedImpl)this.Source;
                    visitor.Resolve(cloneObjectTarget136, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.Source = (SourceSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.Source = null;
                }
            }
            // Zone follows the same three-way rule.
            if (this.Zone != null)
            {
                chasingTechnique = implVersion.GetCloningRule("Zone", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    ZoneSeabedImpl cloneObjectTarget137 = (ZoneSeabedImpl)this.Zone;
                    implVersionMFLFluid.Zone = (IImplZone)visitor.Execute(cloneObjectTarget137, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    ZoneSeabedImpl cloneObjectTarget138 = (ZoneSeabedImpl)this.Zone;
                    visitor.Resolve(cloneObjectTarget138, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.Zone = (ZoneSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.Zone = null;
                }
            }
            // UserEquipment follows the same three-way rule.
            if (this.UserEquipment != null)
            {
                chasingTechnique = implVersion.GetCloningRule("UserEquipment", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    UserEquipmentSeabedImpl cloneObjectTarget139 = (UserEquipmentSeabedImpl)this.UserEquipment;
                    implVersionMFLFluid.UserEquipment = (IImplUserEquipment)visitor.Execute(cloneObjectTarget139, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    UserEquipmentSeabedImpl cloneObjectTarget140 = (UserEquipmentSeabedImpl)this.UserEquipment;
                    visitor.Resolve(cloneObjectTarget140, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.UserEquipment = (UserEquipmentSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.UserEquipment = null;
                }
            }
            // WellHead follows the same three-way rule.
            if (this.WellHead != null)
            {
                chasingTechnique = implVersion.GetCloningRule("WellHead", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    WellHeadSeabedImpl cloneObjectTarget141 = (WellHeadSeabedImpl)this.WellHead;
                    implVersionMFLFluid.WellHead = (IImplWellHead)visitor.Execute(cloneObjectTarget141, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    WellHeadSeabedImpl cloneObjectTarget142 = (WellHeadSeabedImpl)this.WellHead;
                    visitor.Resolve(cloneObjectTarget142, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.WellHead = (WellHeadSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.WellHead = null;
                }
            }
            // TemplateFluid is cast to FluidSeabedImpl, the base fluid type, since any fluid may
            // serve as template.
            if (this.TemplateFluid != null)
            {
                chasingTechnique = implVersion.GetCloningRule("TemplateFluid", cloningContext);
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Create)
                {
                    FluidSeabedImpl cloneObjectTarget143 = (FluidSeabedImpl)this.TemplateFluid;
                    implVersionMFLFluid.TemplateFluid = (IImplFluid)visitor.Execute(cloneObjectTarget143, destinationDataSource);
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve)
                {
                    FluidSeabedImpl cloneObjectTarget144 = (FluidSeabedImpl)this.TemplateFluid;
                    visitor.Resolve(cloneObjectTarget144, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj)
                    {
                        implVersionMFLFluid.TemplateFluid = (FluidSeabedImpl)obj;
                    });
                }
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Null)
                {
                    implVersionMFLFluid.TemplateFluid = null;
                }
            }
            // Returns the target even when some references still wait on Resolve callbacks.
            return implVersionMFLFluid;
        }

        /// <summary>
        /// Creates a new object in destinationDataSource through the facade accessor, converts it
        /// to this implementation type, and copies this object's root-part columns into it,
        /// replacing VersionInfo with the given text.
        /// </summary>
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, Data.INuDataSource destinationDataSource)
        {
            MFLFluidSeabedImpl mFLFluidSeabedImpl = null;
            // Created with an empty init array, so the column values set below come from this
            // object.
            IDomainObject obj = ((MFLFluidAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            mFLFluidSeabedImpl = (MFLFluidSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplMFLFluid>(obj);
            // When this object has no root part, the new version is returned with only what Create
            // gave it.
            if (this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient) != null)
            {
                // Values are copied raw with Get and Set, so no property conversion runs; Id and
                // the Id-prefixed reference columns are not among the copied columns.
                Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = mFLFluidSeabedImpl.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.EBestEffort);
                ((IDictionaryObject)rootPart).Set("VersionInfo", versionInfo);
                ((IDictionaryObject)rootPart).Set("LiquidViscosityCalc", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("LiquidViscosityCalc"));
                ((IDictionaryObject)rootPart).Set("Richardsonkoiw", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("Richardsonkoiw"));
                ((IDictionaryObject)rootPart).Set("Richardsonkwio", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("Richardsonkwio"));
                ((IDictionaryObject)rootPart).Set("UseBraunerUllmanEquation", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("UseBraunerUllmanEquation"));
                ((IDictionaryObject)rootPart).Set("UserWatercutCutOff", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("UserWatercutCutOff"));
                ((IDictionaryObject)rootPart).Set("UserFitCoefficient1", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("UserFitCoefficient1"));
                ((IDictionaryObject)rootPart).Set("UserFitCoefficient2", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("UserFitCoefficient2"));
                ((IDictionaryObject)rootPart).Set("Name", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("Name"));
                ((IDictionaryObject)rootPart).Set("CreateDate", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("CreateDate"));
                ((IDictionaryObject)rootPart).Set("CreateTime", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("CreateTime"));
                ((IDictionaryObject)rootPart).Set("CreateUserName", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("CreateUserName"));
                ((IDictionaryObject)rootPart).Set("ParentVersionId", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("ParentVersionId"));
                ((IDictionaryObject)rootPart).Set("VersionName", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("VersionName"));
                ((IDictionaryObject)rootPart).Set("DatasetNumber", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("DatasetNumber"));
                ((IDictionaryObject)rootPart).Set("TotalRuns", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("TotalRuns"));
                ((IDictionaryObject)rootPart).Set("DescriptionNotes", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("DescriptionNotes"));
                ((IDictionaryObject)rootPart).Set("Options", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("Options"));
                ((IDictionaryObject)rootPart).Set("ConcurrencyNumber", this.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.ETransient).Get("ConcurrencyNumber"));
            }
            // Returns the implementation, not the facade created above.
            return mFLFluidSeabedImpl;
        }
    }
}
