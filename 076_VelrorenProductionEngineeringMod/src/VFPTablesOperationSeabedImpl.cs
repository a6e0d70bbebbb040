/*
 * Stores one table-generation operation in a dictionary-like root part. Scalar settings are read
 * from and written to named columns directly, while ten sensitivity-variable conditions are kept
 * as integer ids and resolved on demand through one select query cached in static fields. Each
 * condition getter fills its own CacheReference through LoadCondition, and each setter goes
 * through StoreCondition, which subscribes a deletion handler, writes the id or null and refreshes
 * the cache. Deletion handlers, the Uncache methods and OnUncache only clear those caches, so the
 * next read queries again. Deleting runs CanDelete first, which queues every present condition
 * before the base class decides, and versioning copies a fixed column list and clones references
 * by cloning rule.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	// Reference to "Velroren.Production.Engineering.Model.Infrastructure.dll"
	using Velroren.Production.Engineering.Model.Infrastructure;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using System.Diagnostics.CodeAnalysis;
	using IQueryModel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel;


	#region impl class

	/// <summary>The impl class which represents the Seabed version part for entity VFPTablesOperation.</summary>
	///
	/// <remarks>
	/// This is intended for the internal use of domain object framework. You should not use it directly.
	/// </remarks>
	///
	/// <seealso cref="IImplVFPTablesOperation"/>
	/// <seealso cref="VFPTablesOperation"/>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required for code gen.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Required for code gen.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Required for code gen.")]
	[ExcludeFromCodeCoverage]
	public class VFPTablesOperationSeabedImpl : SingleBranchOperationSeabedImpl
		, IImplVFPTablesOperation
		, IEquatable< IImplVFPTablesOperation>
	{
		#region column and property names

		/// <summary>
		/// Keys for the root part's dictionary and for the framework's metadata. RootModelTypeName
		/// feeds RootModelType, VersionInfoColumn is written only by MakeNewVersion, and IdColumn
		/// is the key column of a sensitivity variable that LoadCondition queries and
		/// StoreCondition reads.
		/// </summary>
		private const string RootModelTypeName = "[unreadable: root model type]";
		private const string VersionInfoColumn = "[unreadable: version info column]";
		private const string IdColumn = "[unreadable: id column]";

		/// <summary>
		/// Columns behind the scalar properties below. Each one is read with DoNotCreate and
		/// written with CreateIfNotExists, so a write creates the root part if it does not exist
		/// yet.
		/// </summary>
		private const string RateTypeColumn = "[unreadable: rate type column]";
		private const string GLRatioTypeColumn = "[unreadable: GL ratio type column]";
		private const string GWRatioTypeColumn = "[unreadable: GW ratio type column]";
		private const string TableTypeColumn = "[unreadable: table type column]";
		private const string TableNumberColumn = "[unreadable: table number column]";
		private const string GenerateInjectionTableColumn = "[unreadable: generate injection table column]";
		private const string IncludeTemperatureColumn = "[unreadable: include temperature column]";
		private const string UseElevationColumn = "[unreadable: use elevation column]";
		private const string WellHeadDepthColumn = "[unreadable: well head depth column]";

		/// <summary>
		/// Columns that hold the integer id of each condition's sensitivity variable, or null when
		/// no condition is set. LoadCondition turns a stored id back into an object.
		/// </summary>
		private const string LiquidRateConditionColumn = "[unreadable: liquid rate condition column]";
		private const string GasRateConditionColumn = "[unreadable: gas rate condition column]";
		private const string PressureConditionColumn = "[unreadable: pressure condition column]";
		private const string GLRConditionColumn = "[unreadable: GLR condition column]";
		private const string GORConditionColumn = "[unreadable: GOR condition column]";
		private const string OGRConditionColumn = "[unreadable: OGR condition column]";
		private const string LGRConditionColumn = "[unreadable: LGR condition column]";
		private const string GWRConditionColumn = "[unreadable: GWR condition column]";
		private const string WGRConditionColumn = "[unreadable: WGR condition column]";
		private const string WaterCutConditionColumn = "[unreadable: water cut condition column]";

		/// <summary>
		/// No property in this class reads these columns. They appear only in VersionedColumns and
		/// in the part map, so a new version copies them unchanged.
		/// </summary>
		private const string InheritedColumn1 = "[unreadable: inherited column 1]";
		private const string InheritedColumn2 = "[unreadable: inherited column 2]";
		private const string InheritedColumn3 = "[unreadable: inherited column 3]";
		private const string InheritedColumn4 = "[unreadable: inherited column 4]";
		private const string InheritedColumn5 = "[unreadable: inherited column 5]";
		private const string InheritedColumn6 = "[unreadable: inherited column 6]";
		private const string InheritedColumn7 = "[unreadable: inherited column 7]";
		private const string InheritedColumn8 = "[unreadable: inherited column 8]";
		private const string InheritedColumn9 = "[unreadable: inherited column 9]";
		private const string InheritedColumn10 = "[unreadable: inherited column 10]";
		private const string InheritedColumn11 = "[unreadable: inherited column 11]";

		/// <summary>
		/// Reference columns paired in the part map with the property names that follow. Only
		/// reference columns 1 and 2 are copied by MakeNewVersion.
		/// </summary>
		private const string InheritedReferenceColumn1 = "[unreadable: inherited reference column 1]";
		private const string InheritedReferenceColumn2 = "[unreadable: inherited reference column 2]";
		private const string InheritedReferenceColumn3 = "[unreadable: inherited reference column 3]";
		private const string InheritedReferenceColumn4 = "[unreadable: inherited reference column 4]";
		private const string InheritedReferenceProperty1 = "[unreadable: inherited reference property 1]";
		private const string InheritedReferenceProperty2 = "[unreadable: inherited reference property 2]";
		private const string InheritedReferenceProperty3 = "[unreadable: inherited reference property 3]";
		private const string InheritedReferenceProperty4 = "[unreadable: inherited reference property 4]";

		private const string CalcVariableColumn = "[unreadable: calc variable column]";
		private const string InflowFluidSensitivityColumn = "[unreadable: inflow fluid sensitivity column]";
		private const string InflowSystemSensitivityColumn = "[unreadable: inflow system sensitivity column]";
		private const string GasliftSensitivityColumn = "[unreadable: gaslift sensitivity column]";
		private const string ModelColumn = "[unreadable: model column]";
		private const string StudyColumn = "[unreadable: study column]";
		private const string OptionsColumn = "[unreadable: options column]";

		/// <summary>
		/// Property names passed to GetCloningRule during versioning and used as values in the part
		/// map. A rename here must match the name the cloning rules use, or the lookup returns a
		/// different technique.
		/// </summary>
		private const string LiquidRateConditionProperty = "[unreadable: liquid rate condition property]";
		private const string GasRateConditionProperty = "[unreadable: gas rate condition property]";
		private const string PressureConditionProperty = "[unreadable: pressure condition property]";
		private const string GLRConditionProperty = "[unreadable: GLR condition property]";
		private const string GORConditionProperty = "[unreadable: GOR condition property]";
		private const string OGRConditionProperty = "[unreadable: OGR condition property]";
		private const string LGRConditionProperty = "[unreadable: LGR condition property]";
		private const string GWRConditionProperty = "[unreadable: GWR condition property]";
		private const string WGRConditionProperty = "[unreadable: WGR condition property]";
		private const string WaterCutConditionProperty = "[unreadable: water cut condition property]";
		private const string ProducerProperty = "[unreadable: producer property]";
		private const string BranchTerminatorProperty = "[unreadable: branch terminator property]";
		private const string CalcVariableProperty = "[unreadable: calc variable property]";
		private const string InflowFluidSensitivityProperty = "[unreadable: inflow fluid sensitivity property]";
		private const string InflowSystemSensitivityProperty = "[unreadable: inflow system sensitivity property]";
		private const string GasliftSensitivityProperty = "[unreadable: gaslift sensitivity property]";
		private const string ModelProperty = "[unreadable: model property]";
		private const string ContextProperty = "[unreadable: context property]";
		private const string StudyProperty = "[unreadable: study property]";
		private const string OptionsProperty = "[unreadable: options property]";
		private const string BoundaryConditionsProperty = "[unreadable: boundary conditions property]";
		private const string RateConstraintsProperty = "[unreadable: rate constraints property]";
		private const string SensitivityListProperty = "[unreadable: sensitivity list property]";

		/// <summary>
		/// Names used to build the sensitivity-variable select query: the entity, its table alias,
		/// three selected attributes and the name of the id parameter.
		/// </summary>
		private const string SensitivityVariableEntity = "[unreadable: sensitivity variable entity]";
		private const string SensitivityVariableTableAlias = "[unreadable: sensitivity variable table alias]";
		private const string SensitivityVariableSelectColumn1 = "[unreadable: sensitivity variable select column 1]";
		private const string SensitivityVariableSelectColumn2 = "[unreadable: sensitivity variable select column 2]";
		private const string SensitivityVariableSelectColumn3 = "[unreadable: sensitivity variable select column 3]";
		private const string IdParameterName = "[unreadable: id parameter name]";

		/// <summary>
		/// Bit that IsDeletedState tests in a dictionary object's State. For example, a state of 12
		/// has this bit set because 12 &amp; 8 == 8, while a state of 4 gives 0 and counts as not
		/// deleted.
		/// </summary>
		private const int DeletedStateFlag = 8;

		/// <summary>
		/// The 22 columns that MakeNewVersion copies one by one into the new version's root part.
		/// The condition id columns and reference columns 3 and 4 are not in this list; references
		/// reach the new version only through ExecuteOnDomainObjectFields.
		/// </summary>
		private static readonly string[] VersionedColumns = new string[]
		{
			GenerateInjectionTableColumn,
			GLRatioTypeColumn,
			GWRatioTypeColumn,
			IncludeTemperatureColumn,
			RateTypeColumn,
			TableNumberColumn,
			TableTypeColumn,
			UseElevationColumn,
			WellHeadDepthColumn,
			InheritedColumn1,
			InheritedColumn4,
			InheritedColumn6,
			InheritedColumn8,
			InheritedColumn7,
			InheritedColumn3,
			InheritedColumn2,
			InheritedColumn5,
			InheritedColumn9,
			InheritedColumn10,
			InheritedReferenceColumn2,
			InheritedReferenceColumn1,
			InheritedColumn11
		};

		#endregion

		#region qualified associations cache
		/// <summary>
		/// One cache per condition reference. The getter fills a cache on first read;
		/// StoreCondition, the matching Uncache method, the deletion handler and OnUncache each
		/// clear or replace it.
		/// </summary>
		private CacheReference<IImplSensitivityVariable> gasRateConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> glrConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> gorConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> gwrConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> lgrConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> liquidRateConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> ogrConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> pressureConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> waterCutConditionCache = new CacheReference<IImplSensitivityVariable>();
		private CacheReference<IImplSensitivityVariable> wgrConditionCache = new CacheReference<IImplSensitivityVariable>();
		#endregion

		#region static caches
		/// <summary>
		/// Shared by all instances: the query is built once per query model, and
		/// sensitivityVariableQueryModel records which model it was built for.
		/// </summary>
		private static IQueryModel sensitivityVariableQueryModel;
		/// <summary>
		/// Built lazily on the first call to GetPartToAttributePropertyPairsMap and then returned
		/// to every instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		private static ISelectQuery sensitivityVariableQuery;
		#endregion

		#region constructors
		/// <summary>
		/// Wraps an existing root part; all state handling is left to the base class.
		/// </summary>
		internal VFPTablesOperationSeabedImpl( OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart )
			: base( cacheApiInstance, accessor, dataSource, rootPart )
		{
		}

		/// <summary>
		/// Builds the object from initial value pairs that are passed unchanged to the base class.
		/// </summary>
		internal VFPTablesOperationSeabedImpl( OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs )
			: base( cacheApiInstance, accessor, dataSource, initValuePairs )
		{
		}
		#endregion

		#region converters

		/// <summary>The method converts the destination impl object <see cref="FlowRateType"/> to its original data type string value.</summary>
		///
		/// <param name="originalValue">The destination impl value that needs to be converted.</param>
		///
		/// <returns>The original impl value of type <c>string</c>.</returns>
		///
		/// <seealso cref="FlowRateType"/>
		public static string ConvertToString( FlowRateType originalValue )
		{
			// Enum.ToString produces the member name, for example a member named Liquid is stored
			// as "Liquid". A numeric value with no named member becomes its digits instead.
			return originalValue.ToString();
		}

		/// <summary>The method converts the destination impl object <see cref="GasOilRatioType"/> to its original data type string value.</summary>
		///
		/// <param name="originalValue">The destination impl value that needs to be converted.</param>
		///
		/// <returns>The original impl value of type <c>string</c>.</returns>
		///
		/// <seealso cref="GasOilRatioType"/>
		public static string ConvertToString( GasOilRatioType originalValue )
		{
			return originalValue.ToString();
		}

		/// <summary>The method converts the destination impl object <see cref="GasWaterRatioType"/> to its original data type string value.</summary>
		///
		/// <param name="originalValue">The destination impl value that needs to be converted.</param>
		///
		/// <returns>The original impl value of type <c>string</c>.</returns>
		///
		/// <seealso cref="GasWaterRatioType"/>
		public static string ConvertToString( GasWaterRatioType originalValue )
		{
			return originalValue.ToString();
		}

		/// <summary>The method converts the destination impl object <see cref="ReservoirTableType"/> to its original data type string value.</summary>
		///
		/// <param name="originalValue">The destination impl value that needs to be converted.</param>
		///
		/// <returns>The original impl value of type <c>string</c>.</returns>
		///
		/// <seealso cref="ReservoirTableType"/>
		public static string ConvertToString( ReservoirTableType originalValue )
		{
			return originalValue.ToString();
		}
		
		/// <summary>The method converts the original data type string value to its destination impl type <see cref="FlowRateType"/> object.</summary>
		///
		/// <param name="originalValue">The original impl value that needs to be converted.</param>
		///
		/// <returns>The destination impl value of type <see cref="FlowRateType"/>.</returns>
		///
		/// <seealso cref="FlowRateType"/>
		public static FlowRateType ConvertToFlowRateType( string originalValue )
		{
			// Reverse of ConvertToString: the property getters feed it the text read from the
			// column.
			return EnumHelper.FromString<FlowRateType>( originalValue );
		}

		/// <summary>The method converts the original data type string value to its destination impl type <see cref="GasOilRatioType"/> object.</summary>
		///
		/// <param name="originalValue">The original impl value that needs to be converted.</param>
		///
		/// <returns>The destination impl value of type <see cref="GasOilRatioType"/>.</returns>
		///
		/// <seealso cref="GasOilRatioType"/>
		public static GasOilRatioType ConvertToGasOilRatioType( string originalValue )
		{
			return EnumHelper.FromString<GasOilRatioType>( originalValue );
		}

		/// <summary>The method converts the original data type string value to its destination impl type <see cref="GasWaterRatioType"/> object.</summary>
		///
		/// <param name="originalValue">The original impl value that needs to be converted.</param>
		///
		/// <returns>The destination impl value of type <see cref="GasWaterRatioType"/>.</returns>
		///
		/// <seealso cref="GasWaterRatioType"/>
		public static GasWaterRatioType ConvertToGasWaterRatioType( string originalValue )
		{
			return EnumHelper.FromString<GasWaterRatioType>( originalValue );
		}

		/// <summary>The method converts the original data type string value to its destination impl type <see cref="ReservoirTableType"/> object.</summary>
		///
		/// <param name="originalValue">The original impl value that needs to be converted.</param>
		///
		/// <returns>The destination impl value of type <see cref="ReservoirTableType"/>.</returns>
		///
		/// <seealso cref="ReservoirTableType"/>
		public static ReservoirTableType ConvertToReservoirTableType( string originalValue )
		{
			return EnumHelper.FromString<ReservoirTableType>( originalValue );
		}

		#endregion

		#region properties

		/// <summary>
		/// Reads the id stored in GasRateConditionColumn and resolves it once per cache lifetime.
		/// The setter stores the id of the new variable, or null. A null assignment always runs
		/// StoreCondition, while re-assigning the same instance is skipped, because != on an
		/// interface type compares references.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable GasRateCondition
		{
			get
			{
				return gasRateConditionCache.Get( () => LoadCondition( GasRateConditionColumn, OnGasRateConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != GasRateCondition )
				{
					IImplSensitivityVariable currentValue = GasRateCondition;
					StoreCondition( gasRateConditionCache, GasRateConditionColumn, value, OnGasRateConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Stored as an integer column: the setter writes 1 or 0, and the getter treats any
		/// non-zero value as true, so a stored 2 also reads as true.
		/// </summary>
		public bool GenerateInjectionTable
		{
			get
			{
				return this.GetInt( GetRootPart( EntityCreateOption.DoNotCreate ), GenerateInjectionTableColumn ) != 0;
			}
			set
			{
				this.PutInt( GetRootPart( EntityCreateOption.CreateIfNotExists ), GenerateInjectionTableColumn, value ? 1 : 0, false );
			}
		}

		/// <summary>
		/// Stored as the enum's member-name text and parsed back on each read through
		/// ConvertToGasOilRatioType.
		/// </summary>
		public GasOilRatioType GLRatioType
		{
			get
			{
				return ConvertToGasOilRatioType( this.GetString( GetRootPart( EntityCreateOption.DoNotCreate ), GLRatioTypeColumn ) );
			}
			set
			{
				this.PutString( GetRootPart( EntityCreateOption.CreateIfNotExists ), GLRatioTypeColumn, ConvertToString( value ), false, 64 );
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by GLRConditionColumn and
		/// glrConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable GLRCondition
		{
			get
			{
				return glrConditionCache.Get( () => LoadCondition( GLRConditionColumn, OnGLRConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != GLRCondition )
				{
					IImplSensitivityVariable currentValue = GLRCondition;
					StoreCondition( glrConditionCache, GLRConditionColumn, value, OnGLRConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by GORConditionColumn and
		/// gorConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable GORCondition
		{
			get
			{
				return gorConditionCache.Get( () => LoadCondition( GORConditionColumn, OnGORConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != GORCondition )
				{
					IImplSensitivityVariable currentValue = GORCondition;
					StoreCondition( gorConditionCache, GORConditionColumn, value, OnGORConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Text column holding the GasWaterRatioType member name; it is converted on every get and
		/// set.
		/// </summary>
		public GasWaterRatioType GWRatioType
		{
			get
			{
				return ConvertToGasWaterRatioType( this.GetString( GetRootPart( EntityCreateOption.DoNotCreate ), GWRatioTypeColumn ) );
			}
			set
			{
				this.PutString( GetRootPart( EntityCreateOption.CreateIfNotExists ), GWRatioTypeColumn, ConvertToString( value ), false, 64 );
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by GWRConditionColumn and
		/// gwrConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable GWRCondition
		{
			get
			{
				return gwrConditionCache.Get( () => LoadCondition( GWRConditionColumn, OnGWRConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != GWRCondition )
				{
					IImplSensitivityVariable currentValue = GWRCondition;
					StoreCondition( gwrConditionCache, GWRConditionColumn, value, OnGWRConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Integer flag column: 1 or 0 is written, and any non-zero value reads as true.
		/// </summary>
		public bool IncludeTemperature
		{
			get
			{
				return this.GetInt( GetRootPart( EntityCreateOption.DoNotCreate ), IncludeTemperatureColumn ) != 0;
			}
			set
			{
				this.PutInt( GetRootPart( EntityCreateOption.CreateIfNotExists ), IncludeTemperatureColumn, value ? 1 : 0, false );
			}
		}

		/// <summary>
		/// Identifies the impl interface this object serves, which is the same type used to look up
		/// its accessor in CanDelete and MakeNewVersion.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof( IImplVFPTablesOperation );
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by LGRConditionColumn and
		/// lgrConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable LGRCondition
		{
			get
			{
				return lgrConditionCache.Get( () => LoadCondition( LGRConditionColumn, OnLGRConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != LGRCondition )
				{
					IImplSensitivityVariable currentValue = LGRCondition;
					StoreCondition( lgrConditionCache, LGRConditionColumn, value, OnLGRConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition. CanDelete and OnUncache visit this
		/// condition first.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable LiquidRateCondition
		{
			get
			{
				return liquidRateConditionCache.Get( () => LoadCondition( LiquidRateConditionColumn, OnLiquidRateConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != LiquidRateCondition )
				{
					IImplSensitivityVariable currentValue = LiquidRateCondition;
					StoreCondition( liquidRateConditionCache, LiquidRateConditionColumn, value, OnLiquidRateConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by OGRConditionColumn and
		/// ogrConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable OGRCondition
		{
			get
			{
				return ogrConditionCache.Get( () => LoadCondition( OGRConditionColumn, OnOGRConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != OGRCondition )
				{
					IImplSensitivityVariable currentValue = OGRCondition;
					StoreCondition( ogrConditionCache, OGRConditionColumn, value, OnOGRConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by PressureConditionColumn and
		/// pressureConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable PressureCondition
		{
			get
			{
				return pressureConditionCache.Get( () => LoadCondition( PressureConditionColumn, OnPressureConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != PressureCondition )
				{
					IImplSensitivityVariable currentValue = PressureCondition;
					StoreCondition( pressureConditionCache, PressureConditionColumn, value, OnPressureConditionDeleted );
				}
			}
		}

		/// <summary>
		/// FlowRateType stored as text in RateTypeColumn. The enum is parsed again on every read.
		/// </summary>
		public FlowRateType RateType
		{
			get
			{
				return ConvertToFlowRateType( this.GetString( GetRootPart( EntityCreateOption.DoNotCreate ), RateTypeColumn ) );
			}
			set
			{
				this.PutString( GetRootPart( EntityCreateOption.CreateIfNotExists ), RateTypeColumn, ConvertToString( value ), false, 64 );
			}
		}

		/// <summary>
		/// A new StringDataModelType is built on each call from the constant type name, so callers
		/// should compare it by value rather than by reference.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType( RootModelTypeName );
			}
		}

		/// <summary>
		/// Plain integer column; no range check is applied on either read or write.
		/// </summary>
		public int TableNumber
		{
			get
			{
				return this.GetInt( GetRootPart( EntityCreateOption.DoNotCreate ), TableNumberColumn );
			}
			set
			{
				this.PutInt( GetRootPart( EntityCreateOption.CreateIfNotExists ), TableNumberColumn, value, false );
			}
		}

		/// <summary>
		/// ReservoirTableType stored as its member-name text in TableTypeColumn.
		/// </summary>
		public ReservoirTableType TableType
		{
			get
			{
				return ConvertToReservoirTableType( this.GetString( GetRootPart( EntityCreateOption.DoNotCreate ), TableTypeColumn ) );
			}
			set
			{
				this.PutString( GetRootPart( EntityCreateOption.CreateIfNotExists ), TableTypeColumn, ConvertToString( value ), false, 64 );
			}
		}

		/// <summary>
		/// Integer flag column with the same 1/0 encoding as GenerateInjectionTable.
		/// </summary>
		public bool UseElevation
		{
			get
			{
				return this.GetInt( GetRootPart( EntityCreateOption.DoNotCreate ), UseElevationColumn ) != 0;
			}
			set
			{
				this.PutInt( GetRootPart( EntityCreateOption.CreateIfNotExists ), UseElevationColumn, value ? 1 : 0, false );
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition. This is the last condition visited by
		/// CanDelete and OnUncache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable WaterCutCondition
		{
			get
			{
				return waterCutConditionCache.Get( () => LoadCondition( WaterCutConditionColumn, OnWaterCutConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != WaterCutCondition )
				{
					IImplSensitivityVariable currentValue = WaterCutCondition;
					StoreCondition( waterCutConditionCache, WaterCutConditionColumn, value, OnWaterCutConditionDeleted );
				}
			}
		}

		/// <summary>
		/// Stored as given in a double column; the attribute only tags the value with a
		/// measured-depth unit.
		/// </summary>
		[UnitMeasurement( "Measured_Depth" )]
		public double WellHeadDepth
		{
			get
			{
				return this.GetDouble( GetRootPart( EntityCreateOption.DoNotCreate ), WellHeadDepthColumn );
			}
			set
			{
				this.PutDouble( GetRootPart( EntityCreateOption.CreateIfNotExists ), WellHeadDepthColumn, value, false );
			}
		}

		/// <summary>
		/// Same load and store pattern as GasRateCondition, backed by WGRConditionColumn and
		/// wgrConditionCache.
		/// </summary>
		[Cached]
		public IImplSensitivityVariable WGRCondition
		{
			get
			{
				return wgrConditionCache.Get( () => LoadCondition( WGRConditionColumn, OnWGRConditionDeleted ) );
			}
			set
			{
				if ( value == null || value != WGRCondition )
				{
					IImplSensitivityVariable currentValue = WGRCondition;
					StoreCondition( wgrConditionCache, WGRConditionColumn, value, OnWGRConditionDeleted );
				}
			}
		}

		#endregion

		#region association loading and storing

		/// <summary>
		/// Resolves one condition column to its sensitivity variable. The key stays DBNull.Value
		/// when the root part does not exist or when the column holds no id, and in that case no
		/// query runs and the result is null. Otherwise the shared query is run with the key bound
		/// as its single integer parameter, for example id 42 selects the variable whose id equals
		/// 42.
		/// </summary>
		private IImplSensitivityVariable LoadCondition( string column, ObjectDeletedDispatchedHandler deletedHandler )
		{
			IImplSensitivityVariable condition = null;
			object key = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart( EntityCreateOption.DoNotCreate );
			if ( rootPart != null )
			{
				key = rootPart.Get( column );
			}
			if ( key != DBNull.Value )
			{
				ISelectQuery query = GetSensitivityVariableQuery( OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory );
				condition = this.QueryEntity<IImplSensitivityVariable>(
					(ISimpleTableReference)query.TableReference,
					query,
					new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand( AbstractDOGObject.StarfishQueryFactory.CreateDataValue( key, QueryDataTypes.INTEGER, IdParameterName ) ) } );
			}
			// Registers the handler on every load, including one that returns null, so a later
			// deletion of the loaded variable clears this property's cache.
			SubscribeToObjectDeleted( (IDomainObjectImpl)condition, this, deletedHandler );
			return condition;
		}

		/// <summary>
		/// Order matters. The handler is subscribed first, then the cache is cleared so nothing
		/// reads a stale object while the column changes, then the id or null is written, and
		/// finally the cache is set to value. A non-null value must be a
		/// SensitivityVariableSeabedImpl, or the cast throws InvalidCastException.
		/// </summary>
		private void StoreCondition( CacheReference<IImplSensitivityVariable> cache, string column, IImplSensitivityVariable value, ObjectDeletedDispatchedHandler deletedHandler )
		{
			SubscribeToObjectDeleted( (IDomainObjectImpl)value, this, deletedHandler );
			cache.Uncache();
			// The id is written only for a live variable that already has a root part. If either
			// check fails, null is written, but cache.Update still stores value, so the getter
			// returns it until the cache is cleared.
			if ( value != null && ( (IDomainObjectImpl)value ).IsGood && ( (SensitivityVariableSeabedImpl)value ).GetRootPart( EntityCreateOption.DoNotCreate ) != null )
			{
				this.PutColumn( GetRootPart( EntityCreateOption.CreateIfNotExists ), column, ( (SensitivityVariableSeabedImpl)value ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( IdColumn ) );
			}
			else
			{
				this.PutColumn( GetRootPart( EntityCreateOption.CreateIfNotExists ), column, null );
			}
			cache.Update( value );
		}

		/// <summary>
		/// Returns the cached query while the same model instance is passed in. A different model
		/// rebuilds the query and replaces both static fields. The query selects three attributes
		/// plus the id and filters on id equals parameter 0, which LoadCondition supplies.
		/// </summary>
		private static ISelectQuery GetSensitivityVariableQuery( IQueryModel model, IStructuredQueryFactory queryFactory )
		{
			if ( sensitivityVariableQuery != null && model == sensitivityVariableQueryModel )
			{
				return sensitivityVariableQuery;
			}
			IEntityDefinition entity = model.GetEntity( SensitivityVariableEntity );
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference( entity, SensitivityVariableTableAlias );
			IAttributeExpression selection = queryFactory.CreateAttributeExpression( false, false, new IOperand[]
			{
				queryFactory.CreateAttributeOperand( entity.GetAttribute( SensitivityVariableSelectColumn1 ), table ),
				queryFactory.CreateAttributeOperand( entity.GetAttribute( SensitivityVariableSelectColumn2 ), table ),
				queryFactory.CreateAttributeOperand( entity.GetAttribute( SensitivityVariableSelectColumn3 ), table ),
				queryFactory.CreateAttributeOperand( entity.GetAttribute( IdColumn ), table )
			} );
			sensitivityVariableQuery = queryFactory.CreateSelectQuery(
				selection,
				table,
				queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand( entity.GetAttribute( IdColumn ), table ),
					PredicateOperator.EQUAL_TO,
					queryFactory.CreateParameterOperand( 0, QueryDataTypes.INTEGER, IdParameterName, 0 ) ),
				(IOrderSpecification[])null );
			// Recorded after the query is assigned, so the reuse check above matches only the
			// model that this query was built from.
			sensitivityVariableQueryModel = model;
			return sensitivityVariableQuery;
		}

		#endregion

		#region deletion handlers

		/// <summary>
		/// Casts the event's deleted object to IDictionaryObjectEx, so any other object type
		/// throws. It returns true only when the DeletedStateFlag bit is set in its state.
		/// </summary>
		private static bool IsDeletedState( object deletedObject )
		{
			IDictionaryObjectEx dictionaryObject = (IDictionaryObjectEx)deletedObject;
			return ( (int)dictionaryObject.State & DeletedStateFlag ) == DeletedStateFlag;
		}

		/// <summary>
		/// Static handler shared by all instances: e.TargetObject is the operation that passed
		/// itself to SubscribeToObjectDeleted. Only the cache is cleared, and the id column keeps
		/// its value, so the next read runs the query again.
		/// </summary>
		private static void OnGasRateConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheGasRateCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the GLR condition cache.
		/// </summary>
		private static void OnGLRConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheGLRCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the GOR condition cache.
		/// </summary>
		private static void OnGORConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheGORCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the GWR condition cache.
		/// </summary>
		private static void OnGWRConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheGWRCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the LGR condition cache.
		/// </summary>
		private static void OnLGRConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheLGRCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the liquid rate condition cache.
		/// </summary>
		private static void OnLiquidRateConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheLiquidRateCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the OGR condition cache.
		/// </summary>
		private static void OnOGRConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheOGRCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the pressure condition cache.
		/// </summary>
		private static void OnPressureConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncachePressureCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the water cut condition cache.
		/// </summary>
		private static void OnWaterCutConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheWaterCutCondition( true );
			}
		}

		/// <summary>
		/// Same as OnGasRateConditionDeleted, for the WGR condition cache.
		/// </summary>
		private static void OnWGRConditionDeleted( object sender, ObjectDeletedDispatchedEventArgs e )
		{
			VFPTablesOperationSeabedImpl target = (VFPTablesOperationSeabedImpl)e.TargetObject;
			if ( IsDeletedState( e.DeletedObject ) )
			{
				target.UncacheWGRCondition( true );
			}
		}

		#endregion

		#region uncaching

		/// <summary>
		/// Drops the cached object so that the next GasRateCondition read calls LoadCondition
		/// again.
		/// </summary>
		internal void UncacheGasRateCondition( bool deleted )
		{
			gasRateConditionCache.Uncache();
		}

		internal void UncacheGLRCondition( bool deleted )
		{
			glrConditionCache.Uncache();
		}

		internal void UncacheGORCondition( bool deleted )
		{
			gorConditionCache.Uncache();
		}

		internal void UncacheGWRCondition( bool deleted )
		{
			gwrConditionCache.Uncache();
		}

		internal void UncacheLGRCondition( bool deleted )
		{
			lgrConditionCache.Uncache();
		}

		internal void UncacheLiquidRateCondition( bool deleted )
		{
			liquidRateConditionCache.Uncache();
		}

		internal void UncacheOGRCondition( bool deleted )
		{
			ogrConditionCache.Uncache();
		}

		internal void UncachePressureCondition( bool deleted )
		{
			pressureConditionCache.Uncache();
		}

		internal void UncacheWaterCutCondition( bool deleted )
		{
			waterCutConditionCache.Uncache();
		}

		internal void UncacheWGRCondition( bool deleted )
		{
			wgrConditionCache.Uncache();
		}

		/// <summary>
		/// Runs the base class's uncaching first and then clears all ten condition caches. No
		/// stored column is touched, so each condition reloads from its id on the next access.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheLiquidRateCondition( false );
			UncacheGasRateCondition( false );
			UncachePressureCondition( false );
			UncacheGLRCondition( false );
			UncacheGORCondition( false );
			UncacheOGRCondition( false );
			UncacheLGRCondition( false );
			UncacheGWRCondition( false );
			UncacheWGRCondition( false );
			UncacheWaterCutCondition( false );
		}

		#endregion

		#region deletion

		/// <summary>
		/// Gives the accessor's removing event the first chance to veto, then queues each condition
		/// in a fixed order. The first refusal returns false at once. Conditions queued before that
		/// point stay in objectsToDelete and keep their transaction locks, and base.CanDelete runs
		/// only when every condition passed.
		/// </summary>
		internal override bool CanDelete( DomainObjectCollection<AbstractDOGObject> objectsToDelete )
		{
			if ( !( (VFPTablesOperationSeabedImplAccessor)GetImplAccessor<IImplVFPTablesOperation>( DataSource ) ).RaiseImplRemoving( this ) )
			{
				return false;
			}
			// Fetched once so that every condition lock below joins the same current transaction.
			INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent( OdtTransactionManager.DefaultCurrentContext );
			if ( !AddConditionForDeletion( LiquidRateCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( GasRateCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( PressureCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( GLRCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( GORCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( OGRCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( LGRCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( GWRCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( WGRCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			if ( !AddConditionForDeletion( WaterCutCondition, transaction, objectsToDelete ) )
			{
				return false;
			}
			return base.CanDelete( objectsToDelete );
		}

		/// <summary>
		/// An absent condition counts as success. A present one must pass its own CanDelete check,
		/// which may add its dependents to the same collection, before its facade is locked and the
		/// condition itself is added.
		/// </summary>
		private bool AddConditionForDeletion( IImplSensitivityVariable condition, INuTransaction transaction, DomainObjectCollection<AbstractDOGObject> objectsToDelete )
		{
			if ( condition == null )
			{
				return true;
			}
			SensitivityVariableSeabedImpl conditionImpl = (SensitivityVariableSeabedImpl)condition;
			if ( !conditionImpl.CanDelete( objectsToDelete ) )
			{
				return false;
			}
			transaction.Lock( new object[] { Accessor.Host.Admin.ToFacade( (IDomainObjectImpl)condition ) } );
			objectsToDelete.Add( conditionImpl );
			return true;
		}

		/// <summary>
		/// Starts from an empty collection that CanDelete fills with this object's conditions.
		/// Nothing is deleted unless the whole check chain agrees, and then the base class deletes
		/// the collected set.
		/// </summary>
		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if ( !CanDelete( objectsToDelete ) )
			{
				return false;
			}
			return base.Delete( objectsToDelete );
		}

		#endregion

		#region equality

		/// <summary>
		/// Delegates to Equals(object) so that typed and untyped comparisons give the same result.
		/// </summary>
		bool IEquatable<IImplVFPTablesOperation>.Equals( IImplVFPTablesOperation other )
		{
			return Equals( (object)other );
		}

		#endregion

		#region parts

		/// <summary>
		/// Accepts no named part, so the root part is the only one this class keeps.
		/// </summary>
		protected override bool SetPartByName( string partName, IDictionaryObjectEx part )
		{
			return false;
		}

		/// <summary>
		/// Maps each of the 39 root-part columns to its property names, which is why the capacity
		/// is 39. Plain columns map to themselves, and reference columns map to their property
		/// name. The map holds one part entry, under the string.Empty key, and is built once and
		/// then shared.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if ( partToAttributePropertyPairsMap == null )
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> rootPartMap = new Dictionary<string, IList<string>>( 39 );
				rootPartMap.Add( RateTypeColumn, new string[] { RateTypeColumn } );
				rootPartMap.Add( GLRatioTypeColumn, new string[] { GLRatioTypeColumn } );
				rootPartMap.Add( GWRatioTypeColumn, new string[] { GWRatioTypeColumn } );
				rootPartMap.Add( TableTypeColumn, new string[] { TableTypeColumn } );
				rootPartMap.Add( TableNumberColumn, new string[] { TableNumberColumn } );
				rootPartMap.Add( GenerateInjectionTableColumn, new string[] { GenerateInjectionTableColumn } );
				rootPartMap.Add( IncludeTemperatureColumn, new string[] { IncludeTemperatureColumn } );
				rootPartMap.Add( UseElevationColumn, new string[] { UseElevationColumn } );
				rootPartMap.Add( WellHeadDepthColumn, new string[] { WellHeadDepthColumn } );
				rootPartMap.Add( InheritedColumn1, new string[] { InheritedColumn1 } );
				rootPartMap.Add( InheritedColumn2, new string[] { InheritedColumn2 } );
				rootPartMap.Add( InheritedColumn3, new string[] { InheritedColumn3 } );
				rootPartMap.Add( InheritedColumn4, new string[] { InheritedColumn4 } );
				rootPartMap.Add( InheritedColumn5, new string[] { InheritedColumn5 } );
				rootPartMap.Add( InheritedColumn6, new string[] { InheritedColumn6 } );
				rootPartMap.Add( InheritedColumn7, new string[] { InheritedColumn7 } );
				rootPartMap.Add( InheritedColumn8, new string[] { InheritedColumn8 } );
				rootPartMap.Add( IdColumn, new string[] { IdColumn } );
				rootPartMap.Add( InheritedReferenceColumn1, new string[] { InheritedReferenceProperty1 } );
				rootPartMap.Add( InheritedReferenceColumn2, new string[] { InheritedReferenceProperty2 } );
				rootPartMap.Add( InheritedReferenceColumn3, new string[] { InheritedReferenceProperty3 } );
				rootPartMap.Add( InheritedReferenceColumn4, new string[] { InheritedReferenceProperty4 } );
				rootPartMap.Add( LiquidRateConditionColumn, new string[] { LiquidRateConditionProperty } );
				rootPartMap.Add( GasRateConditionColumn, new string[] { GasRateConditionProperty } );
				rootPartMap.Add( PressureConditionColumn, new string[] { PressureConditionProperty } );
				rootPartMap.Add( GLRConditionColumn, new string[] { GLRConditionProperty } );
				rootPartMap.Add( GORConditionColumn, new string[] { GORConditionProperty } );
				rootPartMap.Add( OGRConditionColumn, new string[] { OGRConditionProperty } );
				rootPartMap.Add( LGRConditionColumn, new string[] { LGRConditionProperty } );
				rootPartMap.Add( GWRConditionColumn, new string[] { GWRConditionProperty } );
				rootPartMap.Add( WGRConditionColumn, new string[] { WGRConditionProperty } );
				rootPartMap.Add( WaterCutConditionColumn, new string[] { WaterCutConditionProperty } );
				rootPartMap.Add( CalcVariableColumn, new string[] { CalcVariableProperty } );
				rootPartMap.Add( InflowFluidSensitivityColumn, new string[] { InflowFluidSensitivityProperty } );
				rootPartMap.Add( InflowSystemSensitivityColumn, new string[] { InflowSystemSensitivityProperty } );
				rootPartMap.Add( GasliftSensitivityColumn, new string[] { GasliftSensitivityProperty } );
				rootPartMap.Add( ModelColumn, new string[] { ModelProperty } );
				rootPartMap.Add( StudyColumn, new string[] { StudyProperty } );
				rootPartMap.Add( OptionsColumn, new string[] { OptionsProperty } );
				partToAttributePropertyPairsMap.Add( string.Empty, rootPartMap );
			}
			return partToAttributePropertyPairsMap;
		}

		#endregion

		#region versioning

		/// <summary>
		/// Returns null when no target version is given; a target of another type makes the cast
		/// throw. Each single reference is handed to CloneReference with its own cloning rule. The
		/// three collections are visited only when their rule is Chase, in ascending Id order, so
		/// repeated runs visit items in the same sequence.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields( DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource )
		{
			VFPTablesOperationSeabedImpl implVersionVFPTablesOperation = (VFPTablesOperationSeabedImpl)implVersion;
			if ( implVersionVFPTablesOperation == null )
			{
				return null;
			}
			CloneReference<IImplSensitivityVariable>( LiquidRateCondition, LiquidRateConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.LiquidRateCondition = obj );
			CloneReference<IImplSensitivityVariable>( GasRateCondition, GasRateConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.GasRateCondition = obj );
			CloneReference<IImplSensitivityVariable>( PressureCondition, PressureConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.PressureCondition = obj );
			CloneReference<IImplSensitivityVariable>( GLRCondition, GLRConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.GLRCondition = obj );
			CloneReference<IImplSensitivityVariable>( GORCondition, GORConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.GORCondition = obj );
			CloneReference<IImplSensitivityVariable>( OGRCondition, OGRConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.OGRCondition = obj );
			CloneReference<IImplSensitivityVariable>( LGRCondition, LGRConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.LGRCondition = obj );
			CloneReference<IImplSensitivityVariable>( GWRCondition, GWRConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.GWRCondition = obj );
			CloneReference<IImplSensitivityVariable>( WGRCondition, WGRConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.WGRCondition = obj );
			CloneReference<IImplSensitivityVariable>( WaterCutCondition, WaterCutConditionProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.WaterCutCondition = obj );
			CloneReference<IImplEquipment>( Producer, ProducerProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.Producer = obj );
			CloneReference<IImplEquipment>( BranchTerminator, BranchTerminatorProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.BranchTerminator = obj );
			CloneReference<IImplCalculationVariable>( CalcVariable, CalcVariableProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.CalcVariable = obj );
			CloneReference<IImplSpecialSensObject>( InflowFluidSensitivity, InflowFluidSensitivityProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.InflowFluidSensitivity = obj );
			CloneReference<IImplSpecialSensObject>( InflowSystemSensitivity, InflowSystemSensitivityProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.InflowSystemSensitivity = obj );
			CloneReference<IImplSpecialSensObject>( GasliftSensitivity, GasliftSensitivityProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.GasliftSensitivity = obj );
			CloneReference<IImplModel>( this.Model, ModelProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.Model = obj );
			CloneReference<IImplModelItem>( Context, ContextProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.Context = obj );
			CloneReference<IImplStudy>( this.Study, StudyProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.Study = obj );
			CloneReference<IImplOptionCollection>( Options, OptionsProperty, visitor, implVersion, cloningContext, destinationDataSource, obj => implVersionVFPTablesOperation.Options = obj );
			if ( BoundaryConditions != null )
			{
				if ( implVersion.GetCloningRule( BoundaryConditionsProperty, cloningContext ) == ChasingTechnique.Chase )
				{
					foreach ( IImplBoundaryPair boundaryPair in BoundaryConditions.OrderBy( x => x.Id ) )
					{
						visitor.Execute( (BoundaryPairSeabedImpl)boundaryPair, destinationDataSource );
					}
				}
			}
			if ( RateConstraints != null )
			{
				if ( implVersion.GetCloningRule( RateConstraintsProperty, cloningContext ) == ChasingTechnique.Chase )
				{
					foreach ( IImplRateConstraintItem rateConstraint in RateConstraints.OrderBy( x => x.Id ) )
					{
						visitor.Execute( (RateConstraintItemSeabedImpl)rateConstraint, destinationDataSource );
					}
				}
			}
			if ( SensitivityList != null )
			{
				if ( implVersion.GetCloningRule( SensitivityListProperty, cloningContext ) == ChasingTechnique.Chase )
				{
					foreach ( IImplSensitivityVariable sensitivity in SensitivityList.OrderBy( x => x.Id ) )
					{
						visitor.Execute( (SensitivityVariableSeabedImpl)sensitivity, destinationDataSource );
					}
				}
			}
			return implVersionVFPTablesOperation;
		}

		/// <summary>
		/// A null source reference leaves the target's property untouched, even under Nullify.
		/// Chase copies the referenced object through the visitor and assigns the copy, Resolve
		/// lets the visitor supply the match through the callback, and Nullify clears the target.
		/// Any other technique does nothing.
		/// </summary>
		private static void CloneReference<TImpl>( TImpl current, string propertyName, DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource, Action<TImpl> assign )
			where TImpl : class
		{
			if ( current == null )
			{
				return;
			}
			ChasingTechnique technique = implVersion.GetCloningRule( propertyName, cloningContext );
			if ( technique == ChasingTechnique.Chase )
			{
				assign( (TImpl)visitor.Execute( (IVersionableImpl)current, destinationDataSource ) );
			}
			if ( technique == ChasingTechnique.Resolve )
			{
				visitor.Resolve( (IVersionableImpl)current, destinationDataSource, obj => assign( (TImpl)obj ) );
			}
			if ( technique == ChasingTechnique.Nullify )
			{
				assign( null );
			}
		}

		/// <summary>
		/// Creates a fresh object through the facade accessor in the destination source and
		/// converts it back to this impl type. When this object has a root part, the new one gets
		/// the version info plus every column in VersionedColumns, copied value by value. Without a
		/// root part the new version is returned with no columns written.
		/// </summary>
		public override IVersionableImpl MakeNewVersion( DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource )
		{
			VFPTablesOperationSeabedImpl newVersion = null;
			IDomainObject newFacade = ( (VFPTablesOperationAccessor)Accessor.Host.Admin.GetFacadeAccessor( this ) ).Create( destinationDataSource, new object[0], true );
			newVersion = (VFPTablesOperationSeabedImpl)Accessor.Host.Admin.ToImpl<IImplVFPTablesOperation>( newFacade );
			IDictionaryObjectEx sourcePart = GetRootPart( EntityCreateOption.DoNotCreate );
			if ( sourcePart != null )
			{
				IDictionaryObjectEx targetPart = newVersion.GetRootPart( EntityCreateOption.CreateIfNotExists );
				targetPart.Set( VersionInfoColumn, versionInfo );
				foreach ( string column in VersionedColumns )
				{
					targetPart.Set( column, sourcePart.Get( column ) );
				}
			}
			return newVersion;
		}

		#endregion
	}
	#endregion
}
