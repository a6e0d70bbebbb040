/*
 * Stores one valve's coefficient values (gas and liquid flow coefficients, opening area and
 * position) as named columns on a root dictionary part, and links the valve to a catalog record
 * through a foreign key column. The scalar getters read the root part without creating it, and the
 * setters create it on first write. The catalog link is resolved lazily: the stored key becomes
 * the single parameter of a select query that is built once per model and shared statically. The
 * result stays in a per-instance cache until the setter, OnUncache or a deletion notice for the
 * linked record clears it. For versioning, MakeNewVersion copies raw columns into a fresh object,
 * and ExecuteOnDomainObjectFields re-links the catalog record according to a cloning rule.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.Collections.Generic;
	
	/// <summary>
	///    The ValveCoefficientSeabed Implementation.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ValveCoefficientSeabedImpl : ModelItemSeabedImpl, IImplValveCoefficient {
		/// <summary>
		/// Reading uses DoNotCreate so that a plain read never adds a root part. Writing uses
		/// CreateIfMissing, so the first assignment creates one.
		/// </summary>
		public double GasFlowCoefficient {
			get {
				return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "GasFlowCoefficient");
			}
			set {
				PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), "GasFlowCoefficient", value, false);
			}
		}

		/// <summary>
		/// The same interface keys GetImplAccessor and ToImpl elsewhere in this class, so it must
		/// stay IImplValveCoefficient.
		/// </summary>
		public override Type InterfaceType {
			get {
				return typeof(IImplValveCoefficient);
			}
		}

		/// <summary>
		/// Same read/create split as GasFlowCoefficient, stored under its own column name.
		/// </summary>
		public double LiquidFlowCoefficient {
			get {
				return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "LiquidFlowCoefficient");
			}
			set {
				PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), "LiquidFlowCoefficient", value, false);
			}
		}

		/// This property value is of type double and need Unit Conversion
		[UnitMeasurementAttribute("Small_Area")]
		public double OpeningArea {
			get {
				return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "OpeningArea");
			}
			set {
				PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), "OpeningArea", value, false);
			}
		}

		/// <summary>
		/// Stored as an integer column, with the same read/create split as the double properties.
		/// </summary>
		public int Position {
			get {
				return GetInt(GetRootPart(EntityCreateOption.DoNotCreate), "Position");
			}
			set {
				PutInt(GetRootPart(EntityCreateOption.CreateIfMissing), "Position", value, false);
			}
		}

		/// <summary>
		/// A new type object is built on every call, from a fixed model identifier string.
		/// </summary>
		public override IDataModelType RootModelType {
			get {
				return new StringDataModelType("SourceModels-0.matadorvolvemodel");
			}
		}

		[Cached]
		public IImplValveCatalogData ValveCatalogData {
			get {
				return _valveCatalogData
					.Get(() => {
						IImplValveCatalogData value = null;
						// Starting from DBNull means a missing root part is handled like an empty
						// key: no query runs and the result stays null.
						object FK_ValveCoefficients_ValveCatalog = DBNull.Value;
						IDictionaryObjectEx RootPart = GetRootPart(EntityCreateOption.DoNotCreate);
						if (RootPart != null) {
							FK_ValveCoefficients_ValveCatalog = RootPart.Get("FK_ValveCoefficients_ValveCatalog");
						}
						// With a key present, the shared query runs with that key as its only
						// integer parameter. For example, a key of 42 selects the catalog row
						// whose SurrogateKeyColumn is 42.
						if (FK_ValveCoefficients_ValveCatalog != DBNull.Value) {
							ISelectQuery selectQuery = null;
							selectQuery = ValveCoefficientSeabedImpl.InitializeSelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
							if (value == null) {
								value = QueryEntity<IImplValveCatalogData>(
									(ISimpleTableReference) selectQuery.TableReference,
									selectQuery,
									new IValueOperand[] {
										StarfishQueryFactory.CreateValueOperand(
											StarfishQueryFactory.CreateDataValue(
												FK_ValveCoefficients_ValveCatalog,
												QueryDataTypes.INTEGER,
												"SurrogateKeyColumn"))});
							}
						}
						// Subscribing to the resolved record's deletion lets
						// objectDeletedValueCatalogData clear this cache when that record is
						// deleted.
						SubscribeToObjectDeleted(value, this, objectDeletedValueCatalogData);
						return value;
					});
			}
			set {
				// Assigning the same non-null object does nothing. Null always proceeds, so
				// clearing the link rewrites the column.
				if (value == null || value != ValveCatalogData) {
					// The old parent is read before the cache is cleared, so that both the old and
					// the new parent can be notified below.
					IImplValveCatalogData oldValveCatalogData = ValveCatalogData;
					SubscribeToObjectDeleted(value, this, objectDeletedValueCatalogData);
					_valveCatalogData.Uncache();
					// The key is written only when the new record is live (IsGood) and already has
					// a root part holding SurrogateKeyColumn. In every other case the foreign key
					// column is written as null.
					if (value != null
						&& (value as IDomainObjectImpl).IsGood
						&& ((ValveCatalogDataSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate) != null) {
						PutColumn(
							GetRootPart(EntityCreateOption.CreateIfMissing),
							"FK_ValveCoefficients_ValveCatalog",
							((ValveCatalogDataSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("SurrogateKeyColumn"));
					} else {
						PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), "FK_ValveCoefficients_ValveCatalog", default(object));
					}
					// Both parents drop their cached relatives and raise a change on
					// ValveTableData, so each child list reflects the moved coefficient.
					if ((ValveCatalogDataSeabedImpl)oldValveCatalogData != null) {
						((ValveCatalogDataSeabedImpl) oldValveCatalogData).UncacheImmidiateRelatives(false);
						((ValveCatalogDataSeabedImpl) oldValveCatalogData).RaiseCollectionChanged("ValveTableData");
					}
					if ((ValveCatalogDataSeabedImpl) value != null) {
						((ValveCatalogDataSeabedImpl) value).UncacheImmidiateRelatives(false);
						((ValveCatalogDataSeabedImpl) value).RaiseCollectionChanged("ValveTableData");
					}
					// Puts the assigned object straight into the cache, so the next read does not
					// have to query.
					_valveCatalogData.Update(value);
				}
			}
		}

		/// <summary>
		/// Builds a new object from name/value pairs, entirely through the base constructor.
		/// </summary>
		internal ValveCoefficientSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
				base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Wraps an existing root part, entirely through the base constructor.
		/// </summary>
		internal ValveCoefficientSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
				base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		#region Fields

		/// <summary>
		/// The model the static query was built for. It is compared by reference to decide whether
		/// the query can be reused.
		/// </summary>
		private static IModel valveCatalogData_lastModel;
		/// <summary>
		/// Built on the first call to GetPartToAttributePropertyPairsMap and shared by every
		/// instance afterwards.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		private static ISelectQuery valveCatalogData_selectQuery;
		/// <summary>
		/// Per-instance cache of the resolved catalog record.
		/// </summary>
		private CacheReference<IImplValveCatalogData> _valveCatalogData = new CacheReference<IImplValveCatalogData>();
		#endregion
		
		
		
		#region Static Members

		/// <summary>
		/// Being static, the handler captures no instance. The affected coefficient is recovered
		/// from e.TargetObject.
		/// </summary>
		private static void objectDeletedValueCatalogData(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((ValveCoefficientSeabedImpl)e.TargetObject).OnValveRepresentationChanged(e.DeletedObject, null);
		}
		
		/// <summary>
		/// The query is reused while the same model is passed. A different model rebuilds it and
		/// replaces both static fields.
		/// </summary>
		private static ISelectQuery InitializeSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (valveCatalogData_selectQuery != null && model == valveCatalogData_lastModel)
			{
				return valveCatalogData_selectQuery;
			}

			// The catalog entity is looked up by a fixed identifier, and that same definition
			// supplies every attribute below.
			IEntityDefinition entityDefinition = model.GetEntity("C81815790D7A25AF643158ECFC46E257");
			ISimpleTableReference t1_ValveCatalog = queryFactory.CreateSimpleTableReference(entityDefinition, "t1");

			// The projection is the catalog's SurrogateKeyColumn alone.
			IAttributeExpression SurrogateKeyColumn_0 = 
	                queryFactory.CreateAttributeExpression(
	                    false, 
	                    false, 
	                    queryFactory.CreateAttributeOperand(
	                        entityDefinition.GetAttribute("SurrogateKeyColumn"), 
	                        t1_ValveCatalog)
	                    );
			// The condition is SurrogateKeyColumn equal to parameter 0, an integer named after the
			// foreign key column. Its value comes from the operand array supplied in the
			// ValveCatalogData getter.
			valveCatalogData_selectQuery = 
	            queryFactory.CreateSelectQuery(
	                SurrogateKeyColumn_0,
	                t1_ValveCatalog as ITableReference,
	                queryFactory.CreateBinaryPredicate(
	                    queryFactory.CreateAttributeOperand(
	                        entityDefinition.GetAttribute("SurrogateKeyColumn"),
	                        t1_ValveCatalog),
	                    PredicateOperator.EQUAL_TO, 
	                    queryFactory.CreateParameterOperand(
	                        0, 
	                        QueryDataTypes.INTEGER, 
	                        "FK_ValveCoefficients_ValveCatalog", 
	                        0)) as IConditional,
	                null); 
			valveCatalogData_lastModel = model;
			return valveCatalogData_selectQuery;
		}		
		#endregion
		
		
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> affectedObjects)
        {            
            // The accessor can veto removal before any of the base checks run.
            if (!((ValveCoefficientSeabedImplAccessor)GetImplAccessor<IImplValveCoefficient>(DataSource)).BaseOnImplRemoving(this)) {
                return false;
            }

            return base.CanDelete(affectedObjects);
        }

        internal override bool Delete()
        {
            // The same collection is passed to CanDelete and then to base.Delete, so whatever the
            // check gathers is what gets deleted.
            var affectedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(affectedObjects))
            {
                return false;
            }

            return base.Delete(affectedObjects);
        }

		bool IEquatable<IImplValveCoefficient>.Equals(IImplValveCoefficient other)
        {
            // Defers to the object-level Equals override, so interface equality and object
            // equality agree.
            return Equals((object)other);
        }		
	#region Cached custom code
/// <summary>
/// Maps the root part, under the String.Empty key, to ten attributes, each paired with a property
/// of the same name. The map includes the audit columns (CreatedAt, createdBy, CreatedFrom,
/// Description), which this class exposes no property for.
/// </summary>
protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
	if (partToAttributePropertyPairsMap == null)
	{
		partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
		Dictionary<string, IList<string>> _String = new System.Collections.Generic.Dictionary<string, IList<string>>(10);
		_String.Add("Position",new string[]{"Position"});
		_String.Add("OpeningArea",new string[]{"OpeningArea"});
		_String.Add("LiquidFlowCoefficient",new string[]{"LiquidFlowCoefficient"});
		_String.Add("GasFlowCoefficient",new string[]{"GasFlowCoefficient"});
		_String.Add("SurrogateKeyColumn",new string[]{"SurrogateKeyColumn"});
		_String.Add("CreatedAt",new string[]{"CreatedAt"});
		_String.Add("createdBy",new string[]{"createdBy"});
		_String.Add("CreatedFrom",new string[]{"CreatedFrom"});
		_String.Add("Description",new string[]{"Description"});
		_String.Add("FK_ValveCoefficients_ValveCatalog",new string[]{"FK_ValveCoefficients_ValveCatalog"});
		partToAttributePropertyPairsMap.Add(String.Empty, _String);
	}
	return partToAttributePropertyPairsMap;
}

    protected override void OnUncache() {
        // The base class uncaches first, and then the catalog link is cleared.
        base.OnUncache();
        PerformSelfUncaching(false);
    }

    protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {
        // Returning false for every name means no named part other than the root can be attached.
        return false;
    }

		internal void PerformSelfUncaching(bool nonpersistent) {
			// Clearing the reference makes the next ValveCatalogData read run the query again.
			this._valveCatalogData.Uncache();
		}

		private void OnValveRepresentationChanged(object sender, EventArgs e)
        {
            IDictionaryObjectEx d = (IDictionaryObjectEx)sender;
            // This is a flag test, so a State of Deleted combined with other flags still clears
            // the cache.
            if ((d.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                this.PerformSelfUncaching(true);
            }
        }		
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
			// A null target returns null with nothing copied. A target of a different type makes
			// this cast throw.
			ValveCoefficientSeabedImpl implVersionValveCoefficient = (ValveCoefficientSeabedImpl) implVersion;
			if (implVersionValveCoefficient == null)
            {
                return null;
            }
				// Only an existing link is carried over. Share maps the parent into the
				// destination through visitor.Execute, ShareWithResolution assigns it later
				// through the callback, DropParent clears it, and any other rule leaves the
				// target's link as it was.
				if (this.ValveCatalogData != null) {
					ChasingTechnique cloningRule = implVersion.GetCloningRule("FK_ValveCoefficients_ValveCatalog", cloningContext);
					if (cloningRule == ChasingTechnique.Share) {
						ValveCatalogDataSeabedImpl PersistentParent = (ValveCatalogDataSeabedImpl) this.ValveCatalogData;
						implVersionValveCoefficient.ValveCatalogData = (IImplValveCatalogData) visitor.Execute(PersistentParent, destinationDataSource);
					}
					if (cloningRule == ChasingTechnique.ShareWithResolution) {
						ValveCatalogDataSeabedImpl PersistentParent = (ValveCatalogDataSeabedImpl) this.ValveCatalogData;
						visitor.Resolve(PersistentParent, destinationDataSource, obj => implVersionValveCoefficient.ValveCatalogData = (ValveCatalogDataSeabedImpl) obj);
					}
					if (cloningRule == ChasingTechnique.DropParent) {
						implVersionValveCoefficient.ValveCatalogData = null;
					}
				}
			return implVersionValveCoefficient;
		}
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
			ValveCoefficientSeabedImpl newImpl = null;
			// The new object is created in the destination source through the facade accessor and
			// then converted back to its implementation.
			IDomainObject newDomainObject = ((ValveCoefficientAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] {}, true);
			newImpl = (ValveCoefficientSeabedImpl) Accessor.Host.Admin.ToImpl<IImplValveCoefficient>(newDomainObject);
			// With no source root part, the new object is returned with no columns copied.
			if (GetRootPart(EntityCreateOption.DoNotCreate) != null) {
				IDictionaryObjectEx newImplRootPart = newImpl.GetRootPart(EntityCreateOption.CreateIfMissing);
				// Columns are copied as raw values through Set, not through the typed properties.
				// The foreign key column is not copied here; ExecuteOnDomainObjectFields is where
				// this class sets the catalog link on another version.
				newImplRootPart.Set("versionInfo", versionInfo);
				newImplRootPart.Set("GasFlowCoefficient", GetRootPart(EntityCreateOption.DoNotCreate).Get("GasFlowCoefficient"));
				newImplRootPart.Set("LiquidFlowCoefficient", GetRootPart(EntityCreateOption.DoNotCreate).Get("LiquidFlowCoefficient"));
				newImplRootPart.Set("OpeningArea", GetRootPart(EntityCreateOption.DoNotCreate).Get("OpeningArea"));
				newImplRootPart.Set("Position", GetRootPart(EntityCreateOption.DoNotCreate).Get("Position"));
				newImplRootPart.Set("SurrogateKeyColumn", GetRootPart(EntityCreateOption.DoNotCreate).Get("SurrogateKeyColumn"));
				newImplRootPart.Set("CreatedFrom", GetRootPart(EntityCreateOption.DoNotCreate).Get("CreatedFrom"));
				newImplRootPart.Set("createdBy", GetRootPart(EntityCreateOption.DoNotCreate).Get("createdBy"));
				newImplRootPart.Set("CreatedAt", GetRootPart(EntityCreateOption.DoNotCreate).Get("CreatedAt"));
				newImplRootPart.Set("Description", GetRootPart(EntityCreateOption.DoNotCreate).Get("Description"));
			}
			return newImpl;
		}		
	#endregion Cached custom code
}}
