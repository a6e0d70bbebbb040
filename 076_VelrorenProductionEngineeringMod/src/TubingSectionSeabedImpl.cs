/*
 * Implements a stored tubing section data object whose values live as named columns in a root
 * dictionary part. Getters read the part as it is, while setters request it with
 * EntityCreateOption.CreateOnFail so that writing can create it. The WellString reference and the
 * PositionedTubingSections collection are loaded lazily through cache wrappers, which run
 * parameterized select queries keyed on an integer id. Each loader subscribes to deletion events
 * so that a deleted referenced object empties the matching cache. The built queries and the
 * column-to-property map are held in static fields, built on first use and reused by all
 * instances. Deletion runs CanDelete to collect and lock dependent sections before the base Delete
 * runs, and versioning copies raw columns into a freshly created instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{				
	/// <summary>
	/// 	<para>TubingSectionSeabedImpl</para>
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class TubingSectionSeabedImpl: PipeBaseSeabedImpl, IImplTubingSection
	{
		#region column and property names

		/// <summary>
		/// Column names in the root part. Each one is a key of the map built by
		/// GetPartToAttributePropertyPairsMap, and MakeNewVersion copies most of them by the same
		/// names.
		/// </summary>
		private const string FlowPresentInsideColumn = "TubingSectionFlowPresentInside";
		private const string TopMeasuredDepthColumn = "TubingSectionTopMeasuredDepth";
		private const string SectionTypeColumn = "PipeBaseType";
		private const string GradeColumn = "PipeBaseGrade";
		private const string DensityColumn = "PipeBaseDensity";
		/// <summary>
		/// BoreholeDiameter reads and writes this column, even though the column's name differs
		/// from the property's name.
		/// </summary>
		private const string BoreholeDiameterColumn = "PipeBaseOutsideDiameter";
		private const string CementTopColumn = "PipeBaseCementTopMeasuredDepth";
		private const string CementDensityColumn = "PipeBaseCementDensity";
		private const string AnnulusMaterialTypeColumn = "PipeBaseAnnulusMaterialType";
		private const string AnnulusMaterialDensityColumn = "PipeBaseAnnulusMaterialDensity";
		private const string ThermalConductivityColumn = "PipeBaseThermalConductivity";
		private const string CementThermalConductivityColumn = "PipeBaseCementThermalConductivity";
		private const string FluidThermalConductivityColumn = "PipeBaseFluidThermalConductivity";
		private const string InsideDiameterColumn = "PipeBaseInsideDiameter";
		private const string RoughnessColumn = "PipeBaseRoughness";
		private const string WeightColumn = "PipeBaseWeight";
		private const string ParkPipeDiameterColumn = "PipeBaseParkPipeDiameter";
		private const string ParkInsideDiameterColumn = "PipeBaseParkInsideDiameter";
		private const string InducedMigrationVelocityColumn = "PipeBaseInducedMigrationVelocity";
		private const string InducedMigrationVelocityReversedColumn = "PipeBaseInducedMigrationVelocityReversed";
		private const string WaterHoldupColumn = "PipeBaseWaterHoldup";
		private const string WaterHoldupReversedColumn = "PipeBaseWaterHoldupReversed";
		private const string MaxFlowVelocityColumn = "PipeBaseMaxFlowVelocity";
		private const string TopMeasuredDepthUserColumn = "PipeBaseTopMeasuredDepthUser";
		private const string BottomMeasuredDepthUserColumn = "PipeBaseBottomMeasuredDepthUser";
		/// <summary>
		/// PipeBaseId is the integer key used on both sides. LoadPositionedTubingSections reads it
		/// from this part as the filter value, BuildWellStringQuery filters the WellString entity
		/// on it, and both queries select it.
		/// </summary>
		private const string IdColumn = "PipeBaseId";
		private const string LengthUserColumn = "PipeBaseLengthUser";
		private const string PipeBaseWellStringIdColumn = "PipeBaseWellStringId";
		private const string PipeOffsetIdColumn = "PipeBasePipeOffsetId";
		private const string TubingSectionIdColumn = "TubingSectionId";
		/// <summary>
		/// Foreign key to the owning well string. LoadWellString reads it, and the WellString
		/// setter writes the parent's PipeBaseId into it, or null when the parent is cleared.
		/// </summary>
		private const string WellStringIdColumn = "TubingSectionWellStringId";
		private const string HeatTransferIdColumn = "PipeBaseHeatTransfer";
		private const string VersionInfoColumn = "PipeBaseVersionInfo";
		private const string NameColumn = "PipeBaseName";
		private const string DescriptionColumn = "PipeBaseDescription";
		private const string LengthColumn = "PipeBaseLength";
		private const string ModelTypeColumn = "PipeBaseModelType";

		/// <summary>
		/// Property names used as map targets where the target property is not named like its
		/// column, for example the PipeBaseLengthUser column feeds LengthUser.
		/// </summary>
		private const string LengthUserPropertyName = "LengthUser";
		private const string PipeBaseWellStringIdPropertyName = "WellStringId";
		private const string PipeOffsetPropertyName = "PipeOffset";
		private const string TubingSectionIdPropertyName = "Id";
		private const string WellStringPropertyName = "WellString";
		private const string HeatTransferPropertyName = "HeatTransfer";
		/// <summary>
		/// Key passed to GetCloningRule when visiting the positioned sections collection.
		/// </summary>
		private const string PositionedTubingSectionsPropertyName = "PositionedTubingSections";
		/// <summary>
		/// Collection name raised on the old and the new well string when the WellString setter
		/// moves this section between parents.
		/// </summary>
		private const string TubingSectionsCollectionName = "TubingSections";

		/// <summary>
		/// Written to PipeBaseModelType for new instances and also used as the RootModelType name.
		/// </summary>
		private const string RootModelTypeName = "TubingSection";
		/// <summary>
		/// Name of the single integer parameter in both queries. The loaders supply a value operand
		/// with the same name at run time.
		/// </summary>
		private const string IdParameterName = "Id";

		private const string WellStringEntityName = "WellString";
		private const string WellStringTableAlias = "ws";
		private const string WellStringModelTypeAttribute = "WellStringModelType";
		private const string WellStringNameAttribute = "WellStringName";

		private const string PositionedTubingSectionEntityName = "PositionedTubingSection";
		private const string PositionedTubingSectionTableAlias = "pts";
		private const string PositionedTubingSectionModelTypeAttribute = "PositionedTubingSectionModelType";
		private const string PositionedTubingSectionTubingSectionIdAttribute = "PositionedTubingSectionTubingSectionId";

		#endregion

		/// <summary>
		/// Model the static queries were last built against. Both query builders share this one
		/// field, and each sets it after building its own query.
		/// </summary>
		private static IModel _cachedModel;
		/// <summary>
		/// Built on the first call to GetPartToAttributePropertyPairsMap and then kept for every
		/// instance, since it is static.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> _part2AttrPropPairsMap;
		/// <summary>
		/// Prepared queries cached across all instances; each is rebuilt only when the model passed
		/// in differs from _cachedModel.
		/// </summary>
		private static ISelectQuery _wellStringQuery;
		private static ISelectQuery _positionedTubingSectionsQuery;

		/// <summary>
		/// Converts a string value to a <see cref="AnnulusMaterialType"/> value.
		/// </summary>
		/// <param name="originalValue">Value to convert</param>
		public static AnnulusMaterialType ConvertToAnnulusMaterialType(string
 originalValue)
		{
			return  EnumHelper.FromString<AnnulusMaterialType>(originalValue);
		}

		/// <summary>
		/// Converts a string value to a <see cref="SectionType"/> value.
		/// </summary>
		/// <param name="originalValue">Value to convert</param>
		public static SectionType ConvertToSectionType(string
 originalValue)
		{
			return EnumHelper.FromString<SectionType>(originalValue);
		}

		/// <summary>
		/// Converts a <see cref="SectionType"/> to string.
		/// </summary>
		/// <param name="originalValue">Value to convert</param>
		public static string ConvertToString(SectionType originalValue)
		{
			// Enum.ToString yields the member name (or the number for an unnamed value), and that
			// text is what the SectionType setter stores and the getter converts back.
			return originalValue.ToString();
		}

		/// <summary>
		/// Converts a <see cref="AnnulusMaterialType"/> to string.
		/// </summary>
		/// <param name="originalValue">Value to convert</param>
		public static string ConvertToString(AnnulusMaterialType originalValue)
		{
			return originalValue.ToString();
		}

		/// <summary>
		/// Child collection cache. Get is given LoadPositionedTubingSections as the loader, and
		/// UncachePositionedTubingSections and OnUncache empty it so the next read queries again.
		/// </summary>
		private CollectionCache<IImplPositionedTubingSection> _positionedTubingSections = new CollectionCache<IImplPositionedTubingSection>();
		/// <summary>
		/// Parent reference cache, loaded by LoadWellString and replaced directly by the WellString
		/// setter through Update.
		/// </summary>
		private CacheReference<IImplWellString> _well = new CacheReference<IImplWellString>();

		#region constructors

		/// <summary>
		/// Creates an instance bound to an existing root part.
		/// </summary>
		internal TubingSectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		/// <summary>
		/// Creates an instance initialized with name/value pairs.
		/// </summary>
		internal TubingSectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		#endregion

		/// <summary>
		/// Name/value pairs used to initialize a new instance.
		/// </summary>
		protected override object[] InitNameValuePairs
		{
			get
			{
				// Appends the pair PipeBaseModelType = "TubingSection" to the base pairs, so each
				// new instance is stamped with this root model type.
				return CombineInitNameValuePairs(base.InitNameValuePairs, new object[] { ModelTypeColumn, RootModelTypeName });
			}
		}

		#region Property accessors

		/// <summary>
		/// Returns the value of the property AnnulusMaterialDensity
		/// </summary>
		[UnitMeasurement("Drilling_Density")]
		public double AnnulusMaterialDensity
		{
			get 
			{ 
				// Getters ask for the root part without a create option. The setters below pass
				// CreateOnFail, so a write can create the part when none exists yet.
				var part = GetRootPart();
				return GetDouble(part, AnnulusMaterialDensityColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, AnnulusMaterialDensityColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property AnnulusMaterialType
		/// </summary>
		public AnnulusMaterialType
 AnnulusMaterialType
		{
			get 
			{ 
				var part = GetRootPart();
				return  ConvertToAnnulusMaterialType(GetString(part, AnnulusMaterialTypeColumn)); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutString(part, AnnulusMaterialTypeColumn,ConvertToString(value),false,64); 
			}
		}

		/// <summary>
		/// Returns the value of the property BoreholeDiameter
		/// </summary>
		[UnitMeasurement("Inside_Diameter")]
		public double BoreholeDiameter
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, BoreholeDiameterColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, BoreholeDiameterColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property CementDensity
		/// </summary>
		[UnitMeasurement("Drilling_Density")]
		public double CementDensity
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, CementDensityColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, CementDensityColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property CementThermalConductivity
		/// </summary>
		[UnitMeasurement("Thermal_Conductivity")]
		public double CementThermalConductivity
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, CementThermalConductivityColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, CementThermalConductivityColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property CementTop
		/// </summary>
		[UnitMeasurement("Measured_Depth")]
		public double CementTop
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, CementTopColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, CementTopColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property Density
		/// </summary>
		[UnitMeasurement("Density")]
		public double Density
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, DensityColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, DensityColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property FluidThermalConductivity
		/// </summary>
		[UnitMeasurement("Thermal_Conductivity")]
		public double FluidThermalConductivity
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, FluidThermalConductivityColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, FluidThermalConductivityColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property Grade
		/// </summary>
		public string Grade
		{
			get 
			{ 
				var part = GetRootPart();
				return  GetString(part, GradeColumn); 
			}

			set
			{				
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutString(part, GradeColumn,value,false,255); 
			}
		}

		/// <summary>
		/// Interface type implemented by this data object.
		/// </summary>
		public override Type InterfaceType => typeof(IImplTubingSection);

		/// <summary>
		/// Returns the value of the property IsFlowPresentInside
		/// </summary>
		public bool IsFlowPresentInside
		{
			get 
			{ 
				var part = GetRootPart();
				// The flag is stored as an integer, and any nonzero value reads as true, so a
				// stored 2 also yields true.
				var val = GetInt(part, FlowPresentInsideColumn); 
				var retVal = false;

				if (val != 0)
				{
					retVal = true;
				}
				return retVal;
			}

			set
			{				
				// The setter writes only 1 for true and 0 for false.
				var val = 0;

				if (value)
					val = 1;

				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutInt(part, FlowPresentInsideColumn,val);
			}
		}

		/// <summary>
		/// Returns collection from reference PositionedTubingSections
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplPositionedTubingSection> PositionedTubingSections
		{
			get
			{
				// The value can be null, because the loader returns null when it finds no id.
				// ExecuteOnDomainObjectFields therefore null-checks it.
				return _positionedTubingSections.Get(LoadPositionedTubingSections);
			}
		}

		/// <summary>
		/// Indicates the root part of this data object.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				// Builds a new StringDataModelType on each access, using the same name that
				// InitNameValuePairs writes.
				return new StringDataModelType(RootModelTypeName);
			}
		}

		/// <summary>
		/// Returns the value of the property SectionType
		/// </summary>
		public SectionType
 SectionType
		{
			get 
			{ 
				var part = GetRootPart();
				return  ConvertToSectionType(GetString(part, SectionTypeColumn)); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutString(part, SectionTypeColumn,ConvertToString(value),false,64); 
			}
		}

		/// <summary>
		/// Returns the value of the property ThermalConductivity
		/// </summary>
		[UnitMeasurement("Thermal_Conductivity")]
		public double ThermalConductivity
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, ThermalConductivityColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, ThermalConductivityColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property TopMeasuredDepth
		/// </summary>
		[UnitMeasurement("Measured_Depth")]
		public double TopMeasuredDepth
		{
			get 
			{ 
				var part = GetRootPart();
				return GetDouble(part, TopMeasuredDepthColumn); 
			}

			set 
			{ 
				var part = GetRootPart(EntityCreateOption.CreateOnFail);
				PutDouble(part, TopMeasuredDepthColumn,value); 
			}
		}

		/// <summary>
		/// Returns the value of the property WellString
		/// </summary>
		[Cached]
		public IImplWellString WellString
		{
			get
			{
				// Cache hit returns the held reference; otherwise LoadWellString runs the well
				// string query.
				return _well.Get(LoadWellString);
			}
			set
			{				
				// Runs when the new value is null or is a different object. Assigning null always
				// takes this path, even when no parent is set. Reading WellString here can trigger
				// a load.
				if (value == null || !ReferenceEquals(value, WellString))
				{
					// The old parent must be captured before _well.Uncache, because a later read
					// of WellString would reload from the column about to be overwritten.
					var oldWell = WellString;
					// Registers OnWellStringDeleted so that deleting the new parent empties this
					// section's cache.
					SubscribeToObjectDeleted(value, this, OnWellStringDeleted);
					_well.Uncache();
					// Copies the new parent's integer PipeBaseId into TubingSectionWellStringId.
					// When the parent is null, not IsGood or without a root part, the column is
					// set to null instead. The casts require the value to be a
					// WellStringSeabedImpl.
					if (value != null && value.IsGood && ((WellStringSeabedImpl)value).GetRootPart() != null)
						PutColumn(GetRootPart(EntityCreateOption.CreateOnFail), WellStringIdColumn,((WellStringSeabedImpl)value).GetRootPart().GetInt(IdColumn));
					else
						PutColumn(GetRootPart(EntityCreateOption.CreateOnFail), WellStringIdColumn, null);
					((WellStringSeabedImpl)oldWell)?.UncacheSections(false);
					((WellStringSeabedImpl)oldWell)?.RaiseCollectionChanged(TubingSectionsCollectionName);
					((WellStringSeabedImpl)value)?.UncacheSections(false);
					((WellStringSeabedImpl)value)?.RaiseCollectionChanged(TubingSectionsCollectionName);

					// Caching the value after the column is written lets the next read return it
					// without running a query.
					_well.Update(value);
				}
			}
		}

		#endregion

		#region queries

		private static ISelectQuery BuildWellStringQuery(IModel model, IStructuredQueryFactory factory)
		{
			// Returns the prepared query only if it exists and was built for this same model
			// instance.
			if (_wellStringQuery != null && model == _cachedModel)
				return _wellStringQuery;

			var entity = model.GetEntity(WellStringEntityName);
			var table = factory.CreateSimpleTableReference(entity, WellStringTableAlias);
			var attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
			{
				factory.CreateAttributeOperand(entity.GetAttribute(WellStringModelTypeAttribute), table),
				factory.CreateAttributeOperand(entity.GetAttribute(WellStringNameAttribute), table),
				factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table)
			});
			// Selects model type, name and PipeBaseId from WellString, aliased ws, where
			// PipeBaseId equals integer parameter 0 named Id, with no ordering.
			_wellStringQuery = factory.CreateSelectQuery(attributes, table,
				(IConditional)factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table),
					PredicateOperator.EQUAL_TO,
					factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, IdParameterName, 0)),
				(IOrderSpecification[])null);
			// Records the model so later calls for the same model reuse the query.
			_cachedModel = model;
			return _wellStringQuery;
		}

		private static ISelectQuery BuildPositionedTubingSectionsQuery(IModel model, IStructuredQueryFactory factory)
		{
			if (_positionedTubingSectionsQuery != null && model == _cachedModel)
				return _positionedTubingSectionsQuery;

			var entity = model.GetEntity(PositionedTubingSectionEntityName);
			var table = factory.CreateSimpleTableReference(entity, PositionedTubingSectionTableAlias);
			var attributes = factory.CreateAttributeExpression(false, false, new IOperand[]
			{
				factory.CreateAttributeOperand(entity.GetAttribute(PositionedTubingSectionModelTypeAttribute), table),
				factory.CreateAttributeOperand(entity.GetAttribute(PositionedTubingSectionTubingSectionIdAttribute), table),
				factory.CreateAttributeOperand(entity.GetAttribute(IdColumn), table)
			});
			// Selects model type, the tubing section id and PipeBaseId from
			// PositionedTubingSection, aliased pts, where the tubing section id equals parameter
			// 0, with no ordering.
			_positionedTubingSectionsQuery = factory.CreateSelectQuery(attributes, table,
				(IConditional)factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(PositionedTubingSectionTubingSectionIdAttribute), table),
					PredicateOperator.EQUAL_TO,
					factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, IdParameterName, 0)),
				(IOrderSpecification[])null);
			_cachedModel = model;
			return _positionedTubingSectionsQuery;
		}

		#endregion

		/// <summary>
		/// Handles the event ObjectDeleted of WellString.
		/// </summary>
		private static void OnWellStringDeleted(object sender, ObjectDeletedDispatchedEventArgs eventArg)
		{
			((TubingSectionSeabedImpl) eventArg.TargetObject).WellWasDeleted(eventArg.DeletedObject, null);
		}

		/// <summary>
		/// Handles the event ObjectDeleted of PositionedTubingSection.
		/// </summary>
		private static void OnPositionedTubingSectionDeleted(object sender, ObjectDeletedDispatchedEventArgs eventArg)
		{
			((TubingSectionSeabedImpl) eventArg.TargetObject).PositionedTubingSectionWasDeleted(eventArg.DeletedObject, null);
		}

		/// <summary>
		/// Checks whether the current instance and its children can be deleted and collects the objects to delete.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// The accessor's FireImplRemoving runs first. If it returns false, the method returns
			// false before any child is checked or collected.
			if (!((TubingSectionSeabedImplAccessor)GetImplAccessor<IImplTubingSection>(DataSource)).FireImplRemoving(this))
				return false;

			// The current transaction is used below to lock each child that will be deleted.
			var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// TrueForAll requires every child's own CanDelete to agree, and those calls add the
			// child's dependents. Only then is each child locked and added, otherwise the method
			// returns false.
			if (_positionedTubingSections.TrueForAll(LoadPositionedTubingSections, _ => ((PositionedTubingSectionSeabedImpl)_).CanDelete(objectsToDelete)))
				_positionedTubingSections.ForEach(LoadPositionedTubingSections, obj => { txn.Lock(Accessor.Host.Admin.ToFacade(obj)); objectsToDelete.Add((AbstractDOGObject)obj); });
			else
				return false;

			// The children are gathered before the base check adds whatever the base type needs.
			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// Deletes the current instance and everything that depends on it.
		/// </summary>
		internal override bool Delete()
		{
			// A fresh collection is filled by CanDelete and then passed to the base Delete. A
			// refusal returns false before anything is deleted.
			var deletedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(deletedObjects))
			{
				return false;
			}
			return base.Delete(deletedObjects);
		}

		bool IEquatable<IImplTubingSection>.Equals(IImplTubingSection obj)
		{
			// Routes the typed interface comparison to the object-level Equals override.
			return Equals((object)obj);
		}

		#region non mapped property setter	

		/// <summary>
		/// Maps the source columns of each part onto the target properties.
		/// </summary>		
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (_part2AttrPropPairsMap == null)
			{
				_part2AttrPropPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				// Capacity 32 matches the 32 entries added below.
				var part = new Dictionary<string,IList<string>>(32);
				// The first 26 entries map a column to a property of the same name.
				part.Add(FlowPresentInsideColumn,new string[]{FlowPresentInsideColumn});
				part.Add(TopMeasuredDepthColumn,new string[]{TopMeasuredDepthColumn});
				part.Add(SectionTypeColumn,new string[]{SectionTypeColumn});
				part.Add(GradeColumn,new string[]{GradeColumn});
				part.Add(DensityColumn,new string[]{DensityColumn});
				part.Add(BoreholeDiameterColumn,new string[]{BoreholeDiameterColumn});
				part.Add(CementTopColumn,new string[]{CementTopColumn});
				part.Add(CementDensityColumn,new string[]{CementDensityColumn});
				part.Add(AnnulusMaterialTypeColumn,new string[]{AnnulusMaterialTypeColumn});
				part.Add(AnnulusMaterialDensityColumn,new string[]{AnnulusMaterialDensityColumn});
				part.Add(ThermalConductivityColumn,new string[]{ThermalConductivityColumn});
				part.Add(CementThermalConductivityColumn,new string[]{CementThermalConductivityColumn});
				part.Add(FluidThermalConductivityColumn,new string[]{FluidThermalConductivityColumn});
				part.Add(InsideDiameterColumn,new string[]{InsideDiameterColumn});
				part.Add(RoughnessColumn,new string[]{RoughnessColumn});
				part.Add(WeightColumn,new string[]{WeightColumn});
				part.Add(ParkPipeDiameterColumn,new string[]{ParkPipeDiameterColumn});
				part.Add(ParkInsideDiameterColumn,new string[]{ParkInsideDiameterColumn});
				part.Add(InducedMigrationVelocityColumn,new string[]{InducedMigrationVelocityColumn});
				part.Add(InducedMigrationVelocityReversedColumn,new string[]{InducedMigrationVelocityReversedColumn});
				part.Add(WaterHoldupColumn,new string[]{WaterHoldupColumn});
				part.Add(WaterHoldupReversedColumn,new string[]{WaterHoldupReversedColumn});
				part.Add(MaxFlowVelocityColumn,new string[]{MaxFlowVelocityColumn});
				part.Add(TopMeasuredDepthUserColumn,new string[]{TopMeasuredDepthUserColumn});
				part.Add(BottomMeasuredDepthUserColumn,new string[]{BottomMeasuredDepthUserColumn});
				part.Add(IdColumn,new string[]{IdColumn});
				// From here on, columns feed properties whose names differ: LengthUser,
				// WellStringId, PipeOffset, Id, WellString and HeatTransfer.
				part.Add(LengthUserColumn,new string[]{LengthUserPropertyName});
				part.Add(PipeBaseWellStringIdColumn,new string[]{PipeBaseWellStringIdPropertyName});
				part.Add(PipeOffsetIdColumn,new string[]{PipeOffsetPropertyName});
				part.Add(TubingSectionIdColumn,new string[]{TubingSectionIdPropertyName});
				part.Add(WellStringIdColumn,new string[]{WellStringPropertyName});
				part.Add(HeatTransferIdColumn,new string[]{HeatTransferPropertyName});
				// All 32 entries sit under the single key string.Empty.
				_part2AttrPropPairsMap.Add(string.Empty, part);
			}

			return _part2AttrPropPairsMap;
		}
		#endregion //non mapped property setter

		#region private methods

		private DomainObjectCollection<IImplPositionedTubingSection> LoadPositionedTubingSections()
		{
			DomainObjectCollection<IImplPositionedTubingSection> retVal;
			// The collection is keyed on this section's own PipeBaseId. Without a root part, id
			// stays DBNull and the result is null.
			var part = GetRootPart();
			object id = DBNull.Value;
			if (part != null)
				id = part.GetInt(IdColumn);
			if (id == DBNull.Value)
			{
				retVal = null;
			}
			else
			{
				// The query is built or reused for the current meta model, then run with the id
				// bound to the Id parameter.
				var q = BuildPositionedTubingSectionsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// Passes the fromPart flag as true only when the root part is not new.
				var fromPart = part.IsNew == false;
				retVal = QueryEntities<IImplPositionedTubingSection>((ISimpleTableReference)q.TableReference, q, fromPart,StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((int)id, QueryDataTypes.INTEGER,
						IdParameterName)));

				retVal.CacheState = CollectionCacheState.NotCached;
			}
			// Subscription runs even when retVal is null, so the handler is attached to whatever
			// the loader returned.
			SubscribeToObjectDeleted(retVal, this, OnPositionedTubingSectionDeleted);
			return retVal;
		}

		private IImplWellString LoadWellString()
		{
			IImplWellString retVal = null;
			object fkvalue = DBNull.Value;
			var part = GetRootPart();
			// The foreign key is read with Get as an object, so an unset key stays DBNull and
			// skips the query.
			if (part != null)
				fkvalue = part.Get(WellStringIdColumn);
			if (fkvalue != DBNull.Value)
			{						
				ISelectQuery q = null;
				q = BuildWellStringQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// retVal is still null at this point, so the query always runs when a key is
				// present.
				if (retVal == null)
					retVal = QueryEntity<IImplWellString>((ISimpleTableReference)q.TableReference,q,StarfishQueryFactory.CreateValueOperand(
					StarfishQueryFactory.CreateDataValue(fkvalue, QueryDataTypes.INTEGER,
					IdParameterName)));	
			}			
			// Hooks OnWellStringDeleted on the loaded parent, or on null when no key was set.
			SubscribeToObjectDeleted(retVal, this, OnWellStringDeleted);

			return retVal;
		}

		/// <summary>
		/// Handles the deletion of a PositionedTubingSection of the PositionedTubingSections collection.
		/// </summary>
		private void PositionedTubingSectionWasDeleted(object sender, EventArgs eventArgs)
		{
			var part = (IDictionaryObjectEx) sender;
			// Bit test on the sender's state, so a state carrying Deleted together with other
			// flags still matches. Any other state leaves the cache as it is.
			if ((part.State & ModelState.Deleted) == ModelState.Deleted)
				UncachePositionedTubingSections(true);
		}

		/// <summary>
		/// Handles the deletion of the WellString object.
		/// </summary>
		private void WellWasDeleted(object sender, EventArgs eventArgs)
		{
			var part = (IDictionaryObjectEx)sender;
			// Same bit test as for positioned sections. Only a Deleted state drops the cached
			// parent, and the next read of WellString runs the query again.
			if ((part.State & ModelState.Deleted) == ModelState.Deleted)
				Uncache_well(true);	
		}

		#endregion // private methods.

		/// <summary>Clears the cached references of the current instance.</summary>
		protected override void OnUncache()
		{
			// The base caches are cleared first, then both references, so the next access to
			// WellString or PositionedTubingSections reloads.
			base.OnUncache();
			Uncache_well(false);
			UncachePositionedTubingSections(false);
		}

		/// <summary>
		/// Sets a referenced object by the name of its cache.
		/// </summary>
		/// <param name="partName">name of the cached object that is being set.</param>
		/// <param name="part">the object to set.</param>
		/// <returns>return true if the cached object is set, return false otherwise. </returns>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{			
			// Always returns false, so no cached object is set by name for this type.
			return false; 
		}

		#region Uncaching
		/// <summary>
		/// Uncaches the PositionedTubingSections collection.
		/// </summary>
		internal void UncachePositionedTubingSections(bool uncacheNav)
		{
			// Clearing the cache makes the next PositionedTubingSections read run
			// LoadPositionedTubingSections again.
			_positionedTubingSections.Uncache(); 
		}

		/// <summary>
		/// Uncaches the referenced WellString.
		/// </summary>
		internal void Uncache_well(bool uncacheNav)
		{
			// Clearing the reference makes the next WellString read run LoadWellString against the
			// current foreign key column.
			_well.Uncache(); 
		}

		#endregion //UNCACHING

		#region VISITOR PATTERN

		/// <summary>
		/// Implementation of visitable class launching member specific resolution and replacement of referenced objects.
		/// </summary>
		/// <param name="visitor">the visitor used to execute referenced objects resolution and replacement.</param>
		/// <param name="implVersion">current implementation representing the version.</param>
		/// <param name="cloningContext">the context defining the replacements operations.</param>
		/// <param name="destinationDataSource">the data source into which data object are being cloned.</param>
		/// <returns>The modified version of the implVersion parameter object with all its members replaced by the cloning rules described by the cloningContext parameter.</returns>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// The cast throws for a non-null object of another type. A null implVersion returns
			// null before any rule is read.
			TubingSectionSeabedImpl implVersionTubingSection = (TubingSectionSeabedImpl)implVersion;

			if(implVersionTubingSection == null) return null;

			ChasingTechnique chasingHelper;
			// WellString rules: Replace assigns the visitor's clone, Resolve assigns through a
			// callback once the visitor resolves it, and Keep clears the reference on the copy.
			// Any other rule leaves the copy's value untouched.
			if (WellString != null)
			{
				chasingHelper = implVersion.GetCloningRule(WellStringPropertyName,cloningContext);

				if (chasingHelper == ChasingTechnique.Replace)
				{
					WellStringSeabedImpl tmp =((WellStringSeabedImpl)WellString);
					implVersionTubingSection.WellString = (IImplWellString) visitor.Execute(tmp,destinationDataSource);
				}

				if (chasingHelper == ChasingTechnique.Resolve)
				{
					WellStringSeabedImpl tmp =((WellStringSeabedImpl)WellString);
					visitor.Resolve(tmp, destinationDataSource, 
						obj => implVersionTubingSection.WellString = (WellStringSeabedImpl)obj);
				}

				if (chasingHelper == ChasingTechnique.Keep)
				{
					implVersionTubingSection.WellString = null;
				}
			}

			// Only the Replace rule is acted on for the child collection. Each child is passed to
			// visitor.Execute with the destination data source.
			if (PositionedTubingSections != null)
			{
				chasingHelper = implVersion.GetCloningRule(PositionedTubingSectionsPropertyName,cloningContext);

				if (chasingHelper == ChasingTechnique.Replace)
				{
					// Ordering by Id gives a fixed visit order, so children with ids 7, 3 and 5
					// are visited as 3, 5, 7.
					foreach (PositionedTubingSectionSeabedImpl tmp in PositionedTubingSections.OrderBy(x=> x.Id))
					{
						var implVersionTubingSectionPositionedTubingSection = visitor.Execute(tmp,destinationDataSource);
					}
				}
			}

			// HeatTransfer follows the same three rules as WellString, casting to
			// PipeHeatTransferSeabedImpl for the visitor.
			if (HeatTransfer != null)
			{
				chasingHelper = implVersion.GetCloningRule(HeatTransferPropertyName,cloningContext);

				if (chasingHelper == ChasingTechnique.Replace)
				{
					PipeHeatTransferSeabedImpl tmp =((PipeHeatTransferSeabedImpl)HeatTransfer);
					implVersionTubingSection.HeatTransfer = (IImplPipeHeatTransfer) visitor.Execute(tmp,destinationDataSource);
				}

				if (chasingHelper == ChasingTechnique.Resolve)
				{
					PipeHeatTransferSeabedImpl tmp =((PipeHeatTransferSeabedImpl)HeatTransfer);
					visitor.Resolve(tmp, destinationDataSource, 
						obj => implVersionTubingSection.HeatTransfer = (PipeHeatTransferSeabedImpl)obj);
				}

				if (chasingHelper == ChasingTechnique.Keep)
				{
					implVersionTubingSection.HeatTransfer = null;
				}
			}

			return implVersionTubingSection;
		}		

		/// <summary>
		/// Specific implementation of DO.MakeNewVersion method
		/// </summary>
		/// <param name="visitor">the visitor used to execute data object cloning operations.</param>
		/// <param name="versionInfo">new version information.</param>
		/// <param name="destinationDataSource">The data source that will contain this cloned data object.</param>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			var retVal = (TubingSectionSeabedImpl)null;			
			// A new tubing section is created through the facade accessor in the destination data
			// source, with no init pairs. Its implementation object is then fetched to write
			// columns into.
			IDomainObject newObj = ((TubingSectionAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			retVal = (TubingSectionSeabedImpl)Accessor.Host.Admin.ToImpl<IImplTubingSection>(newObj);
			// Without a source root part nothing is copied, and the new instance is returned with
			// only what its creation set.
			if (GetRootPart() != null)
			{
				var part = retVal.GetRootPart(EntityCreateOption.CreateOnFail);

				// Version info is written first, and then raw column values are copied with Get
				// and Set, which skips the typed setters. The id, tubing section id, well string
				// key, pipe offset, heat transfer and model type columns are not copied here.
				part.Set(VersionInfoColumn, versionInfo);
				part.Set(AnnulusMaterialDensityColumn, GetRootPart().Get(AnnulusMaterialDensityColumn));
				part.Set(AnnulusMaterialTypeColumn, GetRootPart().Get(AnnulusMaterialTypeColumn));
				part.Set(BoreholeDiameterColumn, GetRootPart().Get(BoreholeDiameterColumn));
				part.Set(CementDensityColumn, GetRootPart().Get(CementDensityColumn));
				part.Set(CementThermalConductivityColumn, GetRootPart().Get(CementThermalConductivityColumn));
				part.Set(CementTopColumn, GetRootPart().Get(CementTopColumn));
				part.Set(DensityColumn, GetRootPart().Get(DensityColumn));
				part.Set(FluidThermalConductivityColumn, GetRootPart().Get(FluidThermalConductivityColumn));
				part.Set(GradeColumn, GetRootPart().Get(GradeColumn));
				part.Set(FlowPresentInsideColumn, GetRootPart().Get(FlowPresentInsideColumn));
				part.Set(SectionTypeColumn, GetRootPart().Get(SectionTypeColumn));
				part.Set(ThermalConductivityColumn, GetRootPart().Get(ThermalConductivityColumn));
				part.Set(TopMeasuredDepthColumn, GetRootPart().Get(TopMeasuredDepthColumn));
				part.Set(InsideDiameterColumn, GetRootPart().Get(InsideDiameterColumn));
				part.Set(InducedMigrationVelocityReversedColumn, GetRootPart().Get(InducedMigrationVelocityReversedColumn));
				part.Set(InducedMigrationVelocityColumn, GetRootPart().Get(InducedMigrationVelocityColumn));
				part.Set(RoughnessColumn, GetRootPart().Get(RoughnessColumn));
				part.Set(WaterHoldupColumn, GetRootPart().Get(WaterHoldupColumn));
				part.Set(WeightColumn, GetRootPart().Get(WeightColumn));
				part.Set(WaterHoldupReversedColumn, GetRootPart().Get(WaterHoldupReversedColumn));
				part.Set(MaxFlowVelocityColumn, GetRootPart().Get(MaxFlowVelocityColumn));
				part.Set(ParkPipeDiameterColumn, GetRootPart().Get(ParkPipeDiameterColumn));
				part.Set(ParkInsideDiameterColumn, GetRootPart().Get(ParkInsideDiameterColumn));
				part.Set(BottomMeasuredDepthUserColumn, GetRootPart().Get(BottomMeasuredDepthUserColumn));
				part.Set(TopMeasuredDepthUserColumn, GetRootPart().Get(TopMeasuredDepthUserColumn));
				part.Set(NameColumn, GetRootPart().Get(NameColumn));
				part.Set(DescriptionColumn, GetRootPart().Get(DescriptionColumn));
				part.Set(PipeBaseWellStringIdColumn, GetRootPart().Get(PipeBaseWellStringIdColumn));
				part.Set(LengthUserColumn, GetRootPart().Get(LengthUserColumn));
				part.Set(LengthColumn, GetRootPart().Get(LengthColumn));
			}

			return retVal;
		}

		/// <summary>
		/// Updates the cached PositionedTubingSections collection.
		/// </summary>
		/// <param name="collection">the current collection cache value</param>
		public virtual void UpdatePositionedTubingSectionsCache(IEnumerable<IImplPositionedTubingSection> collection)
		{
			// Replaces the cached children with the given collection and attaches
			// OnPositionedTubingSectionDeleted, so a deleted child still empties the cache.
			UpdateCollectionCache(_positionedTubingSections, collection, OnPositionedTubingSectionDeleted);
		}

		#endregion
	}
}
