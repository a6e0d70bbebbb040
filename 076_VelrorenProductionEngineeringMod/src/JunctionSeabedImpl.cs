#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
#endregion
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// 	The data object class that represents the JunctionSeabed in Seabed.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class JunctionSeabedImpl : EquipmentSeabedImpl, IImplJunction, IEquatable<IImplJunction>
	{
		#region private fields
		/// <summary>
		///		The cache of the 'SimpleSource' property.
		/// </summary>
		private CacheReference<IImplSource> simpleSourceCache = new CacheReference<IImplSource>();

		/// <summary>
		///		The map of the parts to their attribute/property pairs.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		#endregion
		#region internal constructors
		/// <summary>
		///		Creates a new instance with the specified attribute values.
		/// </summary>
        /// <param name="cacheApiInstance">The cache api instance to use for the object.</param>
        /// <param name="accessor">The access point of the object.</param>
		/// <param name="dataSource">The data source of the object.</param>
		/// <param name="initValuePairs">An array of strings and values: attribute name, attribute value, attribute name, attribute value, ...</param>
		internal JunctionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

        /// <summary>
        ///		Creates a new data object from the specified datacache row.
        /// </summary>
        /// <param name="cacheApiInstance">The cache api instance to use for the object.</param>
        /// <param name="accessor">The access point of the object.</param>
        /// <param name="dataSource">The data source from which the row was retrieved.</param>
        /// <param name="rootPart">The data of the data cache row.</param>
        internal JunctionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
		#endregion
		#region public properties
		/// <summary>
		///		The type of the interface of this object.
		/// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
		public override Type InterfaceType
		{
			get { return typeof(IImplJunction); }
		}
		
		/// <summary>
		///		The root model type of this object.
		/// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
        public override IDataModelType RootModelType
		{
			get { return new StringDataModelType(""); }
		}

		/// <summary>
		///		The source related to this junction.
		/// </summary>
		[Cached]
		public IImplSource SimpleSource
		{
			get { return simpleSourceCache.Get(LoadSimpleSource); }
			set
			{
				if (value == null || (object)value != (object)SimpleSource)
				{
					IImplSource previousSimpleSource = SimpleSource;
					SubscribeToObjectDeleted(value, this, OnObjectDeletedDispatched);
					simpleSourceCache.Uncache();
					if (value != null && value.IsGood && ((SourceSeabedImpl)value).GetRootPart(EntityCreateOption.AllowRead) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.AllowCreate), "SIMPLE_SOURCE_ID", ((SourceSeabedImpl)value).GetRootPart(EntityCreateOption.AllowRead).GetInt("ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.AllowCreate), "SIMPLE_SOURCE_ID", null);
					}
					simpleSourceCache.Update(value);
				}
			}
		}

		/// <summary>
		///		Indicates whether the junction is treated as a source.
		/// </summary>
		public bool TreatAsSource
		{
			get
			{
				int storedValue = GetInt(GetRootPart(EntityCreateOption.AllowRead), "TREAT_AS_SOURCE");
				bool result = false;
				if (storedValue != 0)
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
				PutInt(GetRootPart(EntityCreateOption.AllowCreate), "TREAT_AS_SOURCE", storedValue, false);
			}
		}
        #endregion
        #region private methods
        /// <summary>
        ///		Loads the 'SimpleSource' property from storage, if necessary.
        /// </summary>
        /// <returns>
        /// 	The data object or NULL if no object is related.
        /// </returns>
        private IImplSource LoadSimpleSource()
		{
			IImplSource result = null;
			object objRefId = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.AllowRead);
            if (rootPart != null)
            {
                objRefId = rootPart.Get("SIMPLE_SOURCE_ID");
            }
			
			if (objRefId != DBNull.Value)
			{
				ISelectQuery query = null;
                query = NewSelectQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
				{
					result = QueryEntity<IImplSource>((ISimpleTableReference)query.TableReference
						, query
						, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(objRefId, QueryDataTypes.INTEGER, "SourceSeabed"))
						);
				}
			}

            SubscribeToObjectDeleted(result, this, OnObjectDeletedDispatched);
			return result;
		}

		/// <summary>
		///		Dispatches the deletion of a related object to the affected junction.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments holding the target and the deleted object.</param>
		private static void OnObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((JunctionSeabedImpl)e.TargetObject).OnObjectDeleted(e.DeletedObject, null);
		}

		/// <summary>
		///		Drops the cached relations when a related object has been deleted.
		/// </summary>
		/// <param name="sender">The data of the deleted object.</param>
		/// <param name="e">The event arguments.</param>
		private void OnObjectDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)sender;
			if ((deletedPart.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
			{
				UncacheWithDependants(true);
			}
		}

		/// <summary>
		///		Marks the object including 1:n held caches 
		///		so that they will be regenerated when required.
		/// </summary>
		/// <remarks>
		///		Do not call this method directly, instead use <code>Uncache()</code>!
		/// </remarks>
		protected override void OnUncache()
		{
			base.OnUncache();
            this.UncacheWithDependants(false);
		}
		#region query management

		/// <summary>
		///		The select query cache of the class.
		/// </summary>
		private static ISelectQuery selectQuery;

        /// <summary>
        ///		The model in which the components of the cached query belong.
        /// </summary>
        private static IModel selectQueryModel;

        /// <summary>
        /// 	Returns the selection query of the class which is used to load new object instances.
        /// </summary>
        /// <param name="model">The model in which the components of the query belong.</param>
        /// <param name="factory">The factory to be used for query creation.</param>
        /// <returns>
        /// 	The query that is used to load new instances of the class.
        /// </returns>
        private static ISelectQuery NewSelectQuery(IModel model, IStructuredQueryFactory factory)
		{
            if (selectQuery != null && model == selectQueryModel)
            {
                return selectQuery;
            }
            IEntityDefinition entityDef = model.GetEntity("SeabedEquipment");
            ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entityDef, "SelectQuery_JunctionSeabed");
            IAttributeExpression expr = factory.CreateAttributeExpression(false, false,
                factory.CreateAttributeOperand(entityDef.GetAttribute("NAME"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("DESC_TEXT"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("SERIAL_NO"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("LOCATION_SEABED_ID"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("NETWORK_SEABED_ID"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("DEVELOPMENT_ID"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("CREATION_DATE"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("WELL_STRING_SEABED_ID"), tableRef),
                factory.CreateAttributeOperand(entityDef.GetAttribute("ID"), tableRef)
                );
			selectQuery = factory.CreateSelectQuery(expr, tableRef,
				factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entityDef.GetAttribute("ID"), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)), null);
            selectQueryModel = model;
            return selectQuery;
        }

        /// <summary>
        ///		Sets the part with the given name; the object has no additional parts.
        /// </summary>
        /// <param name="partName">The name of the part.</param>
        /// <param name="part">The data of the part.</param>
        /// <returns>
        /// 	Always false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		/// <summary>
		///		Returns the map of the parts to their attribute/property pairs.
		/// </summary>
		/// <returns>
		/// 	The map keyed by part name, then by attribute name.
		/// </returns>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> rootPartMap = new Dictionary<string, IList<string>>(12);
				rootPartMap.Add("TREAT_AS_SOURCE", new string[] { "TREAT_AS_SOURCE" });
				rootPartMap.Add("DESC_TEXT", new string[] { "DESC_TEXT" });
				rootPartMap.Add("NAME", new string[] { "NAME" });
				rootPartMap.Add("ID", new string[] { "ID" });
				rootPartMap.Add("ENG_COMMENTS", new string[] { "EngComments" });
				rootPartMap.Add("REV_NO", new string[] { "RevNo" });
				rootPartMap.Add("DEVELOPMENT_ID", new string[] { "Development" });
				rootPartMap.Add("SOURCE_SEABED_ID", new string[] { "Source" });
				rootPartMap.Add("SIMPLE_SOURCE_ID", new string[] { "SimpleSource" });
				rootPartMap.Add("WELL_STRING_SEABED_ID", new string[] { "WellString" });
				rootPartMap.Add("LOCATION_SEABED_ID", new string[] { "Location" });
				rootPartMap.Add("NETWORK_SEABED_ID", new string[] { "Network" });
				partToAttributePropertyPairsMap.Add(string.Empty, rootPartMap);
			}
			return partToAttributePropertyPairsMap;
		}
		#endregion
		#endregion
		#region public methods

		/// <summary>
		///		Returns true if this data object can be deleted.
		/// </summary>
		/// <param name="imports">The private imports of this object.</param>
		/// <returns>
		/// 	True if this data object can be deleted, false otherwise.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> imports)
		{
			JunctionSeabedImplAccessor accessor = (JunctionSeabedImplAccessor)GetImplAccessor<IImplJunction>(DataSource);
			if (!accessor.RemovingOnImplRemoving(this)) {
				return false;
			}
			
			INuTransaction transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			if (SimpleSource != null) {
				if (((SourceSeabedImpl)(object)SimpleSource).CanDelete(imports)) {
					transaction.Lock(Accessor.Host.Admin.ToFacade(SimpleSource));
					imports.Add((AbstractDOGObject)SimpleSource);
				} else {
					return false;
				}
			}
			return base.CanDelete(imports);
		}

		/// <summary>
		///		Deletes this data object together with its private imports.
		/// </summary>
		/// <returns>
		/// 	True if the object was deleted, false otherwise.
		/// </returns>
		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> imports = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(imports)) {
				return false;
			}
			return base.Delete(imports);
		}
        #endregion
        #region IImplJunction Members
        /// <summary>
        ///		Determines whether the given junction equals this object.
        /// </summary>
        /// <param name="other">The junction to compare with.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        bool IEquatable<IImplJunction>.Equals(IImplJunction other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        ///		Executes the visitor to process all fields of this object.
        /// </summary>
        /// <param name="visitor">The visitor to be executed for each field of the object.</param>
        /// <param name="implVersion">The impl object to be fileld during the execution.</param>
        /// <param name="cloningContext">The context used to determine the cloning rules of the relations.</param>
        /// <param name="destinationDataSource">The data source of the object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            JunctionSeabedImpl implVersionJunction = (JunctionSeabedImpl)implVersion;
            if (implVersionJunction == null)
            {
                return null;
            }

            ChasingTechnique cloningRule;

            if (SimpleSource != null)
            {
                cloningRule = implVersion.GetCloningRule("SimpleSource", cloningContext);
                if (cloningRule == ChasingTechnique.AlwaysReplicate)
                {
                    SourceSeabedImpl simpleSource = (SourceSeabedImpl)SimpleSource;
                    implVersionJunction.SimpleSource = (IImplSource)visitor.Execute(simpleSource, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.RemapImportedOrReplicate)
                {
                    SourceSeabedImpl simpleSource = (SourceSeabedImpl)SimpleSource;
                    visitor.Resolve(simpleSource, destinationDataSource, delegate(IVersionableImpl obj)
                    {
                        implVersionJunction.SimpleSource = (SourceSeabedImpl)obj;
                    });
                }
                if (cloningRule == ChasingTechnique.RemapImported)
                {
                    implVersionJunction.SimpleSource = null;
                }
            }
            if (this.WellString != null)
            {
                cloningRule = implVersion.GetCloningRule("WellString", cloningContext);
                if (cloningRule == ChasingTechnique.AlwaysReplicate)
                {
                    WellStringSeabedImpl wellString = (WellStringSeabedImpl)this.WellString;
                    implVersionJunction.WellString = (IImplWellString)visitor.Execute(wellString, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.RemapImportedOrReplicate)
                {
                    WellStringSeabedImpl wellString = (WellStringSeabedImpl)this.WellString;
                    visitor.Resolve(wellString, destinationDataSource, delegate(IVersionableImpl obj)
                    {
                        implVersionJunction.WellString = (WellStringSeabedImpl)obj;
                    });
                }
                if (cloningRule == ChasingTechnique.RemapImported)
                {
                    implVersionJunction.WellString = null;
                }
            }
            if (Location != null)
            {
                cloningRule = implVersion.GetCloningRule("Location", cloningContext);
                if (cloningRule == ChasingTechnique.AlwaysReplicate)
                {
                    EquipmentLocationSeabedImpl location = (EquipmentLocationSeabedImpl)Location;
                    implVersionJunction.Location = (IImplEquipmentLocation)visitor.Execute(location, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.RemapImportedOrReplicate)
                {
                    EquipmentLocationSeabedImpl location = (EquipmentLocationSeabedImpl)Location;
                    visitor.Resolve(location, destinationDataSource, delegate(IVersionableImpl obj)
                    {
                        implVersionJunction.Location = (EquipmentLocationSeabedImpl)obj;
                    });
                }
                if (cloningRule == ChasingTechnique.RemapImported)
                {
                    implVersionJunction.Location = null;
                }
            }
            if (this.Network != null)
            {
                cloningRule = implVersion.GetCloningRule("Network", cloningContext);
                if (cloningRule == ChasingTechnique.AlwaysReplicate)
                {
                    NetworkSeabedImpl network = (NetworkSeabedImpl)this.Network;
                    implVersionJunction.Network = (IImplNetwork)visitor.Execute(network, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.RemapImportedOrReplicate)
                {
                    NetworkSeabedImpl network = (NetworkSeabedImpl)this.Network;
                    visitor.Resolve(network, destinationDataSource, delegate(IVersionableImpl obj)
                    {
                        implVersionJunction.Network = (NetworkSeabedImpl)obj;
                    });
                }
                if (cloningRule == ChasingTechnique.RemapImported)
                {
                    implVersionJunction.Network = null;
                }
            }
        return implVersionJunction;
        }

        /// <summary>
        ///     Special method used in Atlas while versioning.
        /// </summary>
        /// <remarks>This version method creates an instance of the type of the implementing class.</remarks>
        /// <returns>New instance of the class implementing this method.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Automatically Suppressed by Microsoft-CodeAnalysis-Tools (VIZTECH-1430)")]
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            JunctionSeabedImpl implVersionJunction = null;

            IDomainObject versionJunction = ((JunctionAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);

            implVersionJunction = (JunctionSeabedImpl)Accessor.Host.Admin.ToImpl<IImplJunction>(versionJunction);

            if (GetRootPart(EntityCreateOption.AllowRead) != null) {
                
                IDictionaryObjectEx implVersionJunction_rootPart = implVersionJunction.GetRootPart(EntityCreateOption.AllowCreate);

                implVersionJunction_rootPart.Set("VERSION_INFO", versionInfo);
                implVersionJunction_rootPart.Set("TREAT_AS_SOURCE", GetRootPart(EntityCreateOption.AllowRead).Get("TREAT_AS_SOURCE"));
                implVersionJunction_rootPart.Set("NAME", GetRootPart(EntityCreateOption.AllowRead).Get("NAME"));
                implVersionJunction_rootPart.Set("DESC_TEXT", GetRootPart(EntityCreateOption.AllowRead).Get("DESC_TEXT"));
                implVersionJunction_rootPart.Set("CREATION_DATE", GetRootPart(EntityCreateOption.AllowRead).Get("CREATION_DATE"));
                implVersionJunction_rootPart.Set("SERIAL_NO", GetRootPart(EntityCreateOption.AllowRead).Get("SERIAL_NO"));
                implVersionJunction_rootPart.Set("REV_NO", GetRootPart(EntityCreateOption.AllowRead).Get("REV_NO"));
                implVersionJunction_rootPart.Set("ENG_COMMENTS", GetRootPart(EntityCreateOption.AllowRead).Get("ENG_COMMENTS"));
                implVersionJunction_rootPart.Set("MODIFICATION_DATE", GetRootPart(EntityCreateOption.AllowRead).Get("MODIFICATION_DATE"));
            }
            return implVersionJunction;
        }
        #endregion
		#region private methods
		/// <summary>
		///		Drops the cached relations of this object.
		/// </summary>
		/// <param name="includeDependants">Whether dependent objects are affected as well.</param>
		internal void UncacheWithDependants(bool includeDependants)
		{
			simpleSourceCache.Uncache();
		}
		#endregion
    }
}
