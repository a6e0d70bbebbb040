/*
 * Backs a black-oil fluid domain object with one root data row of entity BLACK_OIL_FLUID_SEABED.
 * Scalar properties read and write named columns on that row, enum properties are stored as their
 * member names and booleans as 0 or 1. Three single references (calibration, thermal data,
 * emulsion table) and one viscosity-point collection are loaded lazily through cache holders. The
 * loaders use static query templates kept per meta model, and each loaded object is subscribed for
 * deletion so its cache can be dropped. Deletion first gathers and locks dependent thermal,
 * emulsion and viscosity objects before the base delete runs. Versioning and cloning copy columns
 * and reference fields into another instance according to per-field cloning rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Concrete IImplBlackOilFluid implementation built on FluidSeabedImpl. FluidLink, Injector,
	/// Model, Source, Zone, UserEquipment, WellHead and TemplateFluid are used below but are not
	/// declared in this class.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class BlackOilFluidSeabedImpl
        :
        	FluidSeabedImpl
        , 
        	IImplBlackOilFluid
        
	{
		/// <summary>
		/// Enum round trip: getters pass the stored column text through these FromString
		/// converters, and setters write ConvertToString, which is the enum member name from
		/// ToString. Stored values are therefore tied to member names, so renaming an enum member
		/// changes what is written while earlier rows still hold the old name.
		/// </summary>
		public static DeadOilViscosityCorrelation ConvertToDeadOilViscosityCorrelation(string originalValue)
		{
			return EnumHelper.FromString<DeadOilViscosityCorrelation>(originalValue);
		}

		public static EmulsionViscosityMethod ConvertToEmulsionViscosityMethod(string originalValue)
		{
			return EnumHelper.FromString<EmulsionViscosityMethod>(originalValue);
		}

		public static GasOilRatioType ConvertToGasOilRatioType(string originalValue)
		{
			return EnumHelper.FromString<GasOilRatioType>(originalValue);
		}

		public static GasWaterRatioType ConvertToGasWaterRatioType(string originalValue)
		{
			return EnumHelper.FromString<GasWaterRatioType>(originalValue);
		}

		public static LiveOilViscosityCorrelation ConvertToLiveOilViscosityCorrelation(string originalValue)
		{
			return EnumHelper.FromString<LiveOilViscosityCorrelation>(originalValue);
		}

		/// <summary>
		/// Enum ToString yields the member name, or the number for a value with no named member, so
		/// the text written is the same text handed back to FromString on read.
		/// </summary>
		public static string ConvertToString(GasOilRatioType originalValue)
		{
			return originalValue.ToString();
		}

		public static string ConvertToString(GasWaterRatioType originalValue)
		{
			return originalValue.ToString();
		}

		public static string ConvertToString(DeadOilViscosityCorrelation originalValue)
		{
			return originalValue.ToString();
		}

		public static string ConvertToString(LiveOilViscosityCorrelation originalValue)
		{
			return originalValue.ToString();
		}

		public static string ConvertToString(EmulsionViscosityMethod originalValue)
		{
			return originalValue.ToString();
		}

		public static string ConvertToString(UndersaturatedOilViscosityCorrelation originalValue)
		{
			return originalValue.ToString();
		}

		/// <summary>
		/// Same name-based parsing as the other converters; UndersaturatedOilViscosityCorr reads
		/// through it.
		/// </summary>
		public static UndersaturatedOilViscosityCorrelation ConvertToUndersaturatedOilViscosityCorrelation(string originalValue)
		{
			return EnumHelper.FromString<UndersaturatedOilViscosityCorrelation>(originalValue);
		}

		/// <summary>
		/// The explicit IEquatable implementation routes to object Equals, so interface equality
		/// follows whatever override the class hierarchy provides and adds no comparison of its
		/// own.
		/// </summary>
		bool IEquatable<IImplBlackOilFluid>.Equals(IImplBlackOilFluid other)
		{
			return Equals((object)other);
		}

		#region Fields

		/// <summary>
		/// Meta model that the cached query templates were last built against. All five templates
		/// share it, so building any one of them against a different model moves it for all of
		/// them.
		/// </summary>
		private static IModel _queryModel;

		/// <summary>
		/// Column-to-property map built lazily by GetPartToAttributePropertyPairsMap; it is static,
		/// so one map serves every instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> _partColumnsToProperties;

		/// <summary>
		/// Query templates built per meta model by the Get...Query methods and reused with fresh
		/// parameter values on each lookup.
		/// </summary>
		private static ISelectQuery _calibrationQuery;

		/// <summary>
		/// Template for the second calibration entity, used only when the first calibration lookup
		/// returns null.
		/// </summary>
		private static ISelectQuery _calibrationIsQuery;

		private static ISelectQuery _thermalDataQuery;

		private static ISelectQuery _emulsionDataQuery;

		private static ISelectQuery _viscosityDataQuery;

		/// <summary>
		/// Per-instance holders for the referenced objects, filled through the loader passed to
		/// Get, cleared by Uncache and set directly by Update in the setters.
		/// </summary>
		private CacheReference<IImplBlackOilCalibration> _calibrationData = new CacheReference<IImplBlackOilCalibration>();

		private CacheReference<IImplEmulsionCollection> _emulsionData = new CacheReference<IImplEmulsionCollection>();

		private CacheReference<IImplBlackOilThermalData> _thermalData = new CacheReference<IImplBlackOilThermalData>();

		/// <summary>
		/// Holds the viscosity points whose BLACK_OIL_FLUID column points at this fluid's ID;
		/// filled through LoadViscosityData or replaced by UpdateViscosityDataCache.
		/// </summary>
		private CollectionCache<IImplViscosityPoint> _viscosityData = new CollectionCache<IImplViscosityPoint>();
		#endregion

		#region Public Methods

		/// <summary>
		/// Builds the object around an existing root part; all state setup is left to the base
		/// constructor.
		/// </summary>
		internal BlackOilFluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		} // Ctor

		/// <summary>
		/// Builds the object from an array of initial values that is passed to the base constructor
		/// unchanged.
		/// </summary>
		internal BlackOilFluidSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		} // Ctor

		#endregion

		#region Public Properties

		public override Type InterfaceType
		{
			get { return typeof(IImplBlackOilFluid); }
		}

		/// <summary>
		/// Names the root entity whose columns the properties below read and write; a new
		/// StringDataModelType is created on each access.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType(@"BLACK_OIL_FLUID_SEABED");
			}
		}

		/// <summary>
		/// Pattern for every double property in this class: the getter calls GetRootPart() with no
		/// create option, while the setter asks for EntityCreateOption.CreateNew. Only a write
		/// therefore requests creation of the root row.
		/// </summary>
		[UnitMeasurement("API_Oil_Gravity")]
		public double API
		{
			get
			{
				return GetDouble(GetRootPart(), @"API_OIL_GRAVITY");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"API_OIL_GRAVITY", value, false);
			}
		} // API

		/// <summary>
		/// Lazily resolved calibration object. The loader reads the BLACK_OIL_CALIBRATION key and
		/// looks it up first in BLACK_OIL_CALIBRATION_SEABED, then in
		/// BLACK_OIL_CALIBRATION_SEABED_IS if the first lookup returned null.
		/// </summary>
		[Cached]
		public IImplBlackOilCalibration CalibrationData
		{
			get
			{
				return _calibrationData.Get(() => {
					IImplBlackOilCalibration calibrationData = null;
					// Starts as DBNull, so a missing root part is handled the same way as an empty
					// foreign key column.
					object calibId = DBNull.Value;
					var calibRootPart = GetRootPart();
					if (calibRootPart != null)
					    calibId = calibRootPart.Get(@"BLACK_OIL_CALIBRATION");
					// DBNull.Value.Equals tests for a database null, not a C# null. On a database
					// null both queries are skipped, calibrationData stays null and is still
					// handed to SubscribeToObjectDeleted below.
					if (!DBNull.Value.Equals(calibId))
					{
						// Value operands are positional: operand 0 supplies the ID and operand 1
						// the INTF_TYPE_NAME filter, matching parameter indices 0 and 1 in the
						// template from GetCalibrationQuery.
						var tq = GetCalibrationQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (calibrationData == null)
						    calibrationData = QueryEntity<IImplBlackOilCalibration>((ISimpleTableReference)((IQuery)tq).TableReference, tq, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(calibId, QueryDataTypes.INTEGER, @"ID")), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"BLACK_OIL_CALIBRATION_SEABED", QueryDataTypes.VARCHAR, @"INTF_TYPE_NAME")) });

						// Fallback lookup with the type name switched to the _IS entity name.
						// Example: key 42 absent from the first entity but present in the second
						// resolves from the second, and a key absent from both yields null.
						tq = GetCalibrationIsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (calibrationData == null)
						    calibrationData = QueryEntity<IImplBlackOilCalibration>((ISimpleTableReference)((IQuery)tq).TableReference, tq, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(calibId, QueryDataTypes.INTEGER, @"ID")), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"BLACK_OIL_CALIBRATION_SEABED_IS", QueryDataTypes.VARCHAR, @"INTF_TYPE_NAME")) });
					}
					// Registers this instance for deletion of the loaded object so
					// OnCalibrationDeletedDispatched can drop the cache; this runs whether or not
					// a calibration was found.
					SubscribeToObjectDeleted(calibrationData, this, OnCalibrationDeletedDispatched);

					return calibrationData;
				});
			}
			set
			{
				var oldCached = CalibrationData;
				// Reading CalibrationData here forces the lazy load before comparing. Assigning
				// the instance already cached does nothing, while null passes the test and
				// rewrites the column to null.
				if (value == null || !ReferenceEquals(value, CalibrationData))
				{
					// The new value is subscribed for deletion before the old cache entry is
					// cleared and the column rewritten.
					SubscribeToObjectDeleted(value, this, OnCalibrationDeletedDispatched);
					_calibrationData.Uncache();
					// The stored key is the ID of the value's own root part. A value that is not
					// IsGood or has no root part is recorded as a null key, yet the cache below
					// still receives it. The value must be a BlackOilCalibrationSeabedImpl, since
					// the result of the as-cast is dereferenced directly.
					if (value != null && value.IsGood && (value as BlackOilCalibrationSeabedImpl).GetRootPart() != null)
					    PutColumn(GetRootPart(EntityCreateOption.CreateNew), @"BLACK_OIL_CALIBRATION", (value as BlackOilCalibrationSeabedImpl).GetRootPart().GetInt(@"ID")); else
					    PutColumn(GetRootPart(EntityCreateOption.CreateNew), @"BLACK_OIL_CALIBRATION", null);
					// The cache now holds the assigned object itself, so the next read can return
					// it directly.
					_calibrationData.Update(value);
				}
			}
		} // CalibrationData

		[UnitMeasurement("Mole_Fraction")]
		public double CO2Fraction
		{
			get
			{
				return GetDouble(GetRootPart(), @"CO2_FRACTION");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"CO2_FRACTION", value, false);
			}
		} // CO2Fraction

		[UnitMeasurement("Mole_Fraction")]
		public double COFraction
		{
			get
			{
				return GetDouble(GetRootPart(), @"CO_FRACTION");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"CO_FRACTION", value, false);
			}
		} // COFraction

		[UnitMeasurement("Density")]
		public double DeadOilDensity
		{
			get
			{
				return GetDouble(GetRootPart(), @"DEAD_OIL_DENSITY");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"DEAD_OIL_DENSITY", value, false);
			}
		} // DeadOilDensity

		[UnitMeasurement("Oil_Temperature")]
		public double DeadOilTemperature1
		{
			get
			{
				return GetDouble(GetRootPart(), @"DEAD_OIL_TEMPERATURE1");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"DEAD_OIL_TEMPERATURE1", value, false);
			}
		} // DeadOilTemperature1

		[UnitMeasurement("Oil_Temperature")]
		public double DeadOilTemperature2
		{
			get
			{
				return GetDouble(GetRootPart(), @"DEAD_OIL_TEMPERATURE2");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"DEAD_OIL_TEMPERATURE2", value, false);
			}
		} // DeadOilTemperature2

		[UnitMeasurement("Oil_Viscosity")]
		public double DeadOilViscosity1
		{
			get
			{
				return GetDouble(GetRootPart(), @"DEAD_OIL_VISCOSITY1");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"DEAD_OIL_VISCOSITY1", value, false);
			}
		} // DeadOilViscosity1

		[UnitMeasurement("Oil_Viscosity")]
		public double DeadOilViscosity2
		{
			get
			{
				return GetDouble(GetRootPart(), @"DEAD_OIL_VISCOSITY2");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"DEAD_OIL_VISCOSITY2", value, false);
			}
		} // DeadOilViscosity2

		/// <summary>
		/// Stored as the DeadOilViscosityCorrelation member name in a string column; the setter
		/// also passes false and 64 to PutString.
		/// </summary>
		public DeadOilViscosityCorrelation DeadOilViscosityCorr
		{
			get
			{
				return ConvertToDeadOilViscosityCorrelation(GetString(GetRootPart(), @"DEAD_OIL_VISCOSITY_CORR"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateNew), @"DEAD_OIL_VISCOSITY_CORR", ConvertToString(value), false, 64);
			}
		} // DeadOilViscosityCorr

		/// <summary>
		/// Same lazy pattern as CalibrationData, but a single lookup of the EMULSION_TABLE key in
		/// EMULSION_COLLECTION_SEABED with no type-name filter.
		/// </summary>
		[Cached]
		public IImplEmulsionCollection EmulsionData
		{
			get
			{
				return _emulsionData.Get(() => {
					IImplEmulsionCollection emulsionData = null;
					object emulsionId = DBNull.Value;
					var emulsionRootPart = GetRootPart();
					if (emulsionRootPart != null)
					    emulsionId = emulsionRootPart.Get(@"EMULSION_TABLE");
					if (!DBNull.Value.Equals(emulsionId))
					{
						var tq = GetEmulsionDataQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (emulsionData == null)
						    emulsionData = QueryEntity<IImplEmulsionCollection>((ISimpleTableReference)((IQuery)tq).TableReference, tq, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(emulsionId, QueryDataTypes.INTEGER, @"ID")) });
					}
					// Subscribed even when no emulsion table was found, as for the calibration
					// reference.
					SubscribeToObjectDeleted(emulsionData, this, OnEmulsionTableDeletedDispatched);

					return emulsionData;
				});
			}
			set
			{
				var oldCached = EmulsionData;
				if (value == null || !ReferenceEquals(value, EmulsionData))
				{
					SubscribeToObjectDeleted(value, this, OnEmulsionTableDeletedDispatched);
					_emulsionData.Uncache();
					// Precondition as for CalibrationData: the value must be an
					// EmulsionCollectionSeabedImpl, because the result of the as-cast is
					// dereferenced.
					if (value != null && value.IsGood && (value as EmulsionCollectionSeabedImpl).GetRootPart() != null)
					    PutColumn(GetRootPart(EntityCreateOption.CreateNew), @"EMULSION_TABLE", (value as EmulsionCollectionSeabedImpl).GetRootPart().GetInt(@"ID")); else
					    PutColumn(GetRootPart(EntityCreateOption.CreateNew), @"EMULSION_TABLE", null);
					// The assigned object replaces the cleared cache entry, so a following read
					// returns it.
					_emulsionData.Update(value);
				}
			}
		} // EmulsionData

		[UnitMeasurement("Gas_Gravity")]
		public double GasSpecificGravity
		{
			get
			{
				return GetDouble(GetRootPart(), @"GAS_SPECIFIC_GRAVITY");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"GAS_SPECIFIC_GRAVITY", value, false);
			}
		} // GasSpecificGravity

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GLR
		{
			get
			{
				return GetDouble(GetRootPart(), @"GLR");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"GLR", value, false);
			}
		} // GLR

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GOR
		{
			get
			{
				return GetDouble(GetRootPart(), @"GOR");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"GOR", value, false);
			}
		} // GOR

		[UnitMeasurement("Gas_To_Liquid_Ratio")]
		public double GWR
		{
			get
			{
				return GetDouble(GetRootPart(), @"GWR");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"GWR", value, false);
			}
		} // GWR

		[UnitMeasurement("Mole_Fraction")]
		public double H2Fraction
		{
			get
			{
				return GetDouble(GetRootPart(), @"H2_FRACTION");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"H2_FRACTION", value, false);
			}
		} // H2Fraction

		[UnitMeasurement("Mole_Fraction")]
		public double H2SFraction
		{
			get
			{
				return GetDouble(GetRootPart(), @"H2S_FRACTION");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"H2S_FRACTION", value, false);
			}
		} // H2SFraction

		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double LGR
		{
			get
			{
				return GetDouble(GetRootPart(), @"LGR");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"LGR", value, false);
			}
		} // LGR

		/// <summary>
		/// The property name differs from its column LIQUID_VISCOSITY_CALC; the stored text is an
		/// EmulsionViscosityMethod member name.
		/// </summary>
		public EmulsionViscosityMethod LiquidViscosityCalc
		{
			get
			{
				return ConvertToEmulsionViscosityMethod(GetString(GetRootPart(), @"LIQUID_VISCOSITY_CALC"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateNew), @"LIQUID_VISCOSITY_CALC", ConvertToString(value), false, 64);
			}
		} // LiquidViscosityCalc

		/// <summary>
		/// Stored as a LiveOilViscosityCorrelation member name in LIVE_OIL_VISCOSITY_CORR.
		/// </summary>
		public LiveOilViscosityCorrelation LiveOilViscosityCorr
		{
			get
			{
				return ConvertToLiveOilViscosityCorrelation(GetString(GetRootPart(), @"LIVE_OIL_VISCOSITY_CORR"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateNew), @"LIVE_OIL_VISCOSITY_CORR", ConvertToString(value), false, 64);
			}
		} // LiveOilViscosityCorr

		[UnitMeasurement("Mole_Fraction")]
		public double N2Fraction
		{
			get
			{
				return GetDouble(GetRootPart(), @"N2_FRACTION");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"N2_FRACTION", value, false);
			}
		} // N2Fraction

		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double OGR
		{
			get
			{
				return GetDouble(GetRootPart(), @"OGR");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"OGR", value, false);
			}
		} // OGR

		public double Richardsonkoiw
		{
			get
			{
				return GetDouble(GetRootPart(), @"RICHARDSONKOIW");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"RICHARDSONKOIW", value, false);
			}
		} // Richardsonkoiw

		public double Richardsonkwio
		{
			get
			{
				return GetDouble(GetRootPart(), @"RICHARDSONKWIO");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"RICHARDSONKWIO", value, false);
			}
		} // Richardsonkwio

		/// <summary>
		/// Lazy reference keyed by the THERMAL_DATA column and looked up by ID in
		/// BLACK_OIL_THERMAL_DATA_SEABED. The setter follows the CalibrationData rules, with
		/// BlackOilThermalDataSeabedImpl as the required concrete type.
		/// </summary>
		[Cached]
		public IImplBlackOilThermalData ThermalData
		{
			get
			{
				return _thermalData.Get(() => {
					IImplBlackOilThermalData thermalData = null;
					object thermalId = DBNull.Value;
					var thermalRootPart = GetRootPart();
					if (thermalRootPart != null)
					    thermalId = thermalRootPart.Get(@"THERMAL_DATA");
					if (!DBNull.Value.Equals(thermalId))
					{
						var tq = GetThermalDataQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (thermalData == null)
						    thermalData = QueryEntity<IImplBlackOilThermalData>((ISimpleTableReference)((IQuery)tq).TableReference, tq, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(thermalId, QueryDataTypes.INTEGER, @"ID")) });
					}
					// Subscribes to deletion of the thermal object, or of null when the key was a
					// database null.
					SubscribeToObjectDeleted(thermalData, this, OnThermalDataDeletedDispatched);

					return thermalData;
				});
			}
			set
			{
				var oldCached = ThermalData;
				if (value == null || !ReferenceEquals(value, ThermalData))
				{
					SubscribeToObjectDeleted(value, this, OnThermalDataDeletedDispatched);
					_thermalData.Uncache();
					// Writes the ID of the thermal object's root part, or null when the value is
					// null, not IsGood, or lacks a root part.
					if (value != null && value.IsGood && (value as BlackOilThermalDataSeabedImpl).GetRootPart() != null)
					    PutColumn(GetRootPart(EntityCreateOption.CreateNew), @"THERMAL_DATA", (value as BlackOilThermalDataSeabedImpl).GetRootPart().GetInt(@"ID")); else
					    PutColumn(GetRootPart(EntityCreateOption.CreateNew), @"THERMAL_DATA", null);
					_thermalData.Update(value);
				}
			}
		} // ThermalData

		/// <summary>
		/// Stored as an UndersaturatedOilViscosityCorrelation member name.
		/// </summary>
		public UndersaturatedOilViscosityCorrelation UndersaturatedOilViscosityCorr
		{
			get
			{
				return ConvertToUndersaturatedOilViscosityCorrelation(GetString(GetRootPart(), @"UNDERSATURATED_OIL_VISCOSITY_CORR"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateNew), @"UNDERSATURATED_OIL_VISCOSITY_CORR", ConvertToString(value), false, 64);
			}
		} // UndersaturatedOilViscosityCorr

		public double UndersaturatedOilViscosityParA
		{
			get
			{
				return GetDouble(GetRootPart(), @"UNDERSATURATED_OIL_VISCOSITY_PAR_A");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"UNDERSATURATED_OIL_VISCOSITY_PAR_A", value, false);
			}
		} // UndersaturatedOilViscosityParA

		public double UndersaturatedOilViscosityParB
		{
			get
			{
				return GetDouble(GetRootPart(), @"UNDERSATURATED_OIL_VISCOSITY_PAR_B");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"UNDERSATURATED_OIL_VISCOSITY_PAR_B", value, false);
			}
		} // UndersaturatedOilViscosityParB

		/// <summary>
		/// Stored as an integer flag: any non-zero value reads as true (for example 2 gives true),
		/// and the setter writes only 1 or 0.
		/// </summary>
		public bool UseBraunerUllmanEquation
		{
			get
			{
				int propValue = GetInt(GetRootPart(), @"USE_BRAUNER_ULLMAN_EQN");
				bool convertedValue = false;
				if (propValue != 0)
				{
					convertedValue = true;
				}
				return convertedValue;
			}
			set
			{
				int valueToBeSaved = 0;
				if (value)
				{
					valueToBeSaved = 1;
				}
				PutInt(GetRootPart(EntityCreateOption.CreateNew), @"USE_BRAUNER_ULLMAN_EQN", valueToBeSaved, false);
			}
		} // UseBraunerUllmanEquation

		/// <summary>
		/// Same integer flag encoding as UseBraunerUllmanEquation, in column USE_DEAD_OIL_DENSITY.
		/// </summary>
		public bool UseDeadOilDensity
		{
			get
			{
				int propValue = GetInt(GetRootPart(), @"USE_DEAD_OIL_DENSITY");
				bool convertedValue = false;
				if (propValue != 0)
				{
					convertedValue = true;
				}
				return convertedValue;
			}
			set
			{
				int valueToBeSaved = 0;
				if (value)
				{
					valueToBeSaved = 1;
				}
				PutInt(GetRootPart(EntityCreateOption.CreateNew), @"USE_DEAD_OIL_DENSITY", valueToBeSaved, false);
			}
		} // UseDeadOilDensity

		/// <summary>
		/// Stored as a GasOilRatioType member name in USE_GAS_RATIO.
		/// </summary>
		public GasOilRatioType UseGasRatio
		{
			get
			{
				return ConvertToGasOilRatioType(GetString(GetRootPart(), @"USE_GAS_RATIO"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateNew), @"USE_GAS_RATIO", ConvertToString(value), false, 64);
			}
		} // UseGasRatio

		[UnitMeasurement("Water_Cut")]
		public double UserWatercutCutOff
		{
			get
			{
				return GetDouble(GetRootPart(), @"USER_WATERCUT_CUTOFF");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"USER_WATERCUT_CUTOFF", value, false);
			}
		} // UserWatercutCutOff

		/// <summary>
		/// Stored as a GasWaterRatioType member name in USE_WATER_RATIO.
		/// </summary>
		public GasWaterRatioType UseWaterRatio
		{
			get
			{
				return ConvertToGasWaterRatioType(GetString(GetRootPart(), @"USE_WATER_RATIO"));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CreateNew), @"USE_WATER_RATIO", ConvertToString(value), false, 64);
			}
		} // UseWaterRatio

		public double VandUserk1
		{
			get
			{
				return GetDouble(GetRootPart(), @"V_AND_USERK1");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"V_AND_USERK1", value, false);
			}
		} // VandUserk1

		public double VandUserk2
		{
			get
			{
				return GetDouble(GetRootPart(), @"V_AND_USERK2");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"V_AND_USERK2", value, false);
			}
		} // VandUserk2

		/// <summary>
		/// Read-only collection. The getter hands LoadViscosityData to the cache, and
		/// UpdateViscosityDataCache replaces the cached contents. When there is no root part the
		/// loader returns null, so callers must test for null as well as for an empty collection.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplViscosityPoint> ViscosityData
		{
			get
			{
				return _viscosityData.Get(LoadViscosityData);
			}
		}

		[UnitMeasurement("Water_Cut")]
		public double WaterCut
		{
			get
			{
				return GetDouble(GetRootPart(), @"WATER_CUT");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"WATER_CUT", value, false);
			}
		} // WaterCut

		[UnitMeasurement("Water_Gravity")]
		public double WaterSpecificGravity
		{
			get
			{
				return GetDouble(GetRootPart(), @"WATER_SPECIFIC_GRAVITY");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"WATER_SPECIFIC_GRAVITY", value, false);
			}
		} // WaterSpecificGravity

		[UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double WGR
		{
			get
			{
				return GetDouble(GetRootPart(), @"WGR");
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CreateNew), @"WGR", value, false);
			}
		} // WGR
		#endregion

		#region Methods
		#region Cache event handlers
		/// <summary>
		/// Static dispatchers for the deletion subscriptions above. Each casts e.TargetObject back
		/// to this class and forwards to its instance handler, passing the deleted object as
		/// sender.
		/// </summary>
		private static void OnCalibrationDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BlackOilFluidSeabedImpl)e.TargetObject)._onCalibration_ObjectDeleted(e.DeletedObject, null);
		}

		private static void OnEmulsionTableDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BlackOilFluidSeabedImpl)e.TargetObject)._onEmulsionTable_ObjectDeleted(e.DeletedObject, null);
		}

		private static void OnThermalDataDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BlackOilFluidSeabedImpl)e.TargetObject)._onThermalData_ObjectDeleted(e.DeletedObject, null);
		}

		private static void OnViscosityDataDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((BlackOilFluidSeabedImpl)e.TargetObject)._onViscosityData_ObjectDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// The cache is dropped only when the sender's State has the Deleted flag set. The mask
		/// test ignores other bits, so Deleted combined with other flags still matches, while a
		/// notification without that flag leaves the cache in place.
		/// </summary>
		private void _onCalibration_ObjectDeleted(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & EntityInstanceState.Deleted) == EntityInstanceState.Deleted)
			{
				uncacheCalibrationData(true);
			}
		} // _onCalibration_ObjectDeleted
		/// <summary>
		/// Same Deleted-flag test as the calibration handler, clearing the emulsion cache.
		/// </summary>
		private void _onEmulsionTable_ObjectDeleted(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & EntityInstanceState.Deleted) == EntityInstanceState.Deleted)
			{
				uncacheEmulsionData(true);
			}
		} // _onEmulsionTable_ObjectDeleted
		/// <summary>
		/// Same Deleted-flag test, clearing the thermal data cache.
		/// </summary>
		private void _onThermalData_ObjectDeleted(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & EntityInstanceState.Deleted) == EntityInstanceState.Deleted)
			{
				uncacheThermalData(true);
			}
		} // _onThermalData_ObjectDeleted
		/// <summary>
		/// Same Deleted-flag test; clears the whole viscosity collection cache, so the next read of
		/// ViscosityData reloads it.
		/// </summary>
		private void _onViscosityData_ObjectDeleted(object sender, EventArgs e)
		{
			var item = (IDictionaryObjectEx)sender;
			if ((item.State & EntityInstanceState.Deleted) == EntityInstanceState.Deleted)
			{
				uncacheViscosityData(true);
			}
		} // _onViscosityData_ObjectDeleted

		/// <summary>
		/// Clears the calibration holder so the next read of CalibrationData runs the loader again.
		/// </summary>
		internal void uncacheCalibrationData(bool fromDeletion)
		{
			_calibrationData.Uncache();
		}

		/// <summary>
		/// Clears the emulsion holder so EmulsionData is looked up again on next read.
		/// </summary>
		internal void uncacheEmulsionData(bool fromDeletion)
		{
			_emulsionData.Uncache();
		}

		/// <summary>
		/// Clears the thermal holder so ThermalData is looked up again on next read.
		/// </summary>
		internal void uncacheThermalData(bool fromDeletion)
		{
			_thermalData.Uncache();
		}

		/// <summary>
		/// Clears the viscosity collection so ViscosityData reloads on next read.
		/// </summary>
		internal void uncacheViscosityData(bool fromDeletion)
		{
			_viscosityData.Uncache();
		}

		/// <summary>
		/// Clears inherited caches first, then each of the four holders of this class
		/// independently.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			uncacheCalibrationData(false);
			uncacheThermalData(false);
			uncacheEmulsionData(false);
			uncacheViscosityData(false);
		}
		#endregion

		/// <summary>
		/// Loads the viscosity points whose BLACK_OIL_FLUID column equals this fluid's ID. With no
		/// root part the ID stays DBNull and the result is null. Otherwise the query result is
		/// marked Finished, and QueryEntities receives !myIdPart.IsNew, so a root part that is
		/// still new passes false.
		/// </summary>
		private DomainObjectCollection<IImplViscosityPoint> LoadViscosityData()
		{
			DomainObjectCollection<IImplViscosityPoint> result;
			var myIdPart = GetRootPart();
			object collectionId = DBNull.Value;
			if (myIdPart != null)
			    collectionId = myIdPart.GetInt(@"ID");
			// This reference comparison with DBNull.Value catches the case where no root part was
			// available to read the ID from.
			if (DBNull.Value == collectionId)
			{
				result = null;
			}
			else
			{
				var tq = GetViscosityDataQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// Parameter 0 carries this fluid's ID and fills the BLACK_OIL_FLUID predicate in
				// the viscosity template; the (int) unbox needs the value read from ID to be a
				// boxed int.
				result = QueryEntities<IImplViscosityPoint>((ISimpleTableReference)((IQuery)tq).TableReference, tq, !myIdPart.IsNew, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)collectionId, QueryDataTypes.INTEGER, @"ID")) });

				// The loaded collection is flagged as Finished in its cache state before being
				// returned.
				result.CacheState = CollectionCacheState.Finished;
			}

			// The subscription call also runs for a null result, as in the single-reference
			// loaders.
			SubscribeToObjectDeleted<IImplViscosityPoint>(result, this, OnViscosityDataDeletedDispatched);
			return result;
		} // LoadViscosityData

		/// <summary>
		/// Returns false for every part name, so this hook attaches no named sub-part to the
		/// object.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		} // SetPartByName

		/// <summary>
		/// Builds the delete cascade into objectsToDelete. The accessor's BaseOnImplRemoving check
		/// runs first. Then the thermal data, the emulsion table and each viscosity point must
		/// accept deletion, and each accepted one is locked in the current transaction and added to
		/// the list before base.CanDelete decides. The first refusal returns false at once, and
		/// objects accepted before it stay locked and listed.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			if (!((BlackOilFluidSeabedImplAccessor)GetImplAccessor<IImplBlackOilFluid>(DataSource)).BaseOnImplRemoving(this))
			{
				return false;
			}
			// The transaction of the default context is fetched once and used for every lock taken
			// below.
			INuTransaction currentTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			if (ThermalData != null)
			{
				// ThermalData must be a BlackOilThermalDataSeabedImpl, because the result of the
				// as-cast is dereferenced. The lock is taken on its facade, not on the impl.
				if ((ThermalData as BlackOilThermalDataSeabedImpl).CanDelete(objectsToDelete))
				{
					currentTransaction.Lock(Accessor.Host.Admin.ToFacade(ThermalData));
					objectsToDelete.Add((AbstractDOGObject)ThermalData);
				}
				else
				{
					return false;
				}
			}
			if (EmulsionData != null)
			{
				// Same check for the emulsion table, which must be an
				// EmulsionCollectionSeabedImpl.
				if ((EmulsionData as EmulsionCollectionSeabedImpl).CanDelete(objectsToDelete))
				{
					currentTransaction.Lock(Accessor.Host.Admin.ToFacade(EmulsionData));
					objectsToDelete.Add((AbstractDOGObject)EmulsionData);
				}
				else
				{
					return false;
				}
			}
			// All-or-nothing for the collection: TrueForAll checks the points first, and ForEach
			// locks and adds them only if every point accepted. Example: with three points where
			// the second refuses, false is returned before any point is locked. LoadViscosityData
			// is passed as the loader to both calls.
			if (_viscosityData.TrueForAll(LoadViscosityData, impl => (impl as ViscosityPointSeabedImpl).CanDelete(objectsToDelete)))
			{
				_viscosityData.ForEach(LoadViscosityData, obj => {
					currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
					objectsToDelete.Add((AbstractDOGObject)obj);
				});
			}
			else
			{
				return false;
			}
			// Calibration data is not added to the cascade in this method; the base class
			// contributes whatever it gathers.
			return base.CanDelete(objectsToDelete);
		} // CanDelete

		/// <summary>
		/// Starts a fresh list, lets CanDelete fill it with this object's dependents, and hands the
		/// list to base.Delete. When CanDelete refuses, base.Delete is not called.
		/// </summary>
		internal override bool Delete()
		{
			var impl = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(impl))
			{
				return false;
			}
			return base.Delete(impl);
		} // Delete

		/// <summary>
		/// Builds, once, a map from column name to the property names that the column backs,
		/// registered under the single key given by the local constant. Most columns map to a
		/// property spelled like the column. Key columns such as CALIBRATION_ID map to CamelCase
		/// names, the three foreign keys map to CalibrationData, ThermalData and EmulsionData, and
		/// both FLUID and FLUID_ID map to FluidLink.
		/// </summary>
		protected override IDictionary<string, IDictionary<string,IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			const string _nuObjectDataType = "";
			 if (_partColumnsToProperties == null)
			 {
				_partColumnsToProperties = new Dictionary<string, IDictionary<string,IList<string>>>();
				// The capacity of 57 equals the number of entries added below; keep it in step
				// when columns are added.
				var _columnMap = new Dictionary<string, IList<string>>(57);
				_columnMap.Add(@"API_OIL_GRAVITY", new[] {@"API_OIL_GRAVITY"} );
				_columnMap.Add(@"CO2_FRACTION", new[] {@"CO2_FRACTION"} );
				_columnMap.Add(@"CO_FRACTION", new[] {@"CO_FRACTION"} );
				_columnMap.Add(@"GAS_SPECIFIC_GRAVITY", new[] {@"GAS_SPECIFIC_GRAVITY"} );
				_columnMap.Add(@"GLR", new[] {@"GLR"} );
				_columnMap.Add(@"GOR", new[] {@"GOR"} );
				_columnMap.Add(@"USE_GAS_RATIO", new[] {@"USE_GAS_RATIO"} );
				_columnMap.Add(@"USE_WATER_RATIO", new[] {@"USE_WATER_RATIO"} );
				_columnMap.Add(@"GWR", new[] {@"GWR"} );
				_columnMap.Add(@"H2_FRACTION", new[] {@"H2_FRACTION"} );
				_columnMap.Add(@"H2S_FRACTION", new[] {@"H2S_FRACTION"} );
				_columnMap.Add(@"LGR", new[] {@"LGR"} );
				_columnMap.Add(@"USER_WATERCUT_CUTOFF", new[] {@"USER_WATERCUT_CUTOFF"} );
				_columnMap.Add(@"WATER_CUT", new[] {@"WATER_CUT"} );
				_columnMap.Add(@"WATER_SPECIFIC_GRAVITY", new[] {@"WATER_SPECIFIC_GRAVITY"} );
				_columnMap.Add(@"WGR", new[] {@"WGR"} );
				_columnMap.Add(@"N2_FRACTION", new[] {@"N2_FRACTION"} );
				_columnMap.Add(@"OGR", new[] {@"OGR"} );
				_columnMap.Add(@"DEAD_OIL_DENSITY", new[] {@"DEAD_OIL_DENSITY"} );
				_columnMap.Add(@"USE_DEAD_OIL_DENSITY", new[] {@"USE_DEAD_OIL_DENSITY"} );
				_columnMap.Add(@"DEAD_OIL_VISCOSITY_CORR", new[] {@"DEAD_OIL_VISCOSITY_CORR"} );
				_columnMap.Add(@"DEAD_OIL_TEMPERATURE1", new[] {@"DEAD_OIL_TEMPERATURE1"} );
				_columnMap.Add(@"DEAD_OIL_TEMPERATURE2", new[] {@"DEAD_OIL_TEMPERATURE2"} );
				_columnMap.Add(@"DEAD_OIL_VISCOSITY1", new[] {@"DEAD_OIL_VISCOSITY1"} );
				_columnMap.Add(@"DEAD_OIL_VISCOSITY2", new[] {@"DEAD_OIL_VISCOSITY2"} );
				_columnMap.Add(@"LIQUID_VISCOSITY_CALC", new[] {@"LIQUID_VISCOSITY_CALC"} );
				_columnMap.Add(@"LIVE_OIL_VISCOSITY_CORR", new[] {@"LIVE_OIL_VISCOSITY_CORR"} );
				_columnMap.Add(@"USE_BRAUNER_ULLMAN_EQN", new[] {@"USE_BRAUNER_ULLMAN_EQN"} );
				_columnMap.Add(@"UNDERSATURATED_OIL_VISCOSITY_CORR", new[] {@"UNDERSATURATED_OIL_VISCOSITY_CORR"} );
				_columnMap.Add(@"UNDERSATURATED_OIL_VISCOSITY_PAR_A", new[] {@"UNDERSATURATED_OIL_VISCOSITY_PAR_A"} );
				_columnMap.Add(@"UNDERSATURATED_OIL_VISCOSITY_PAR_B", new[] {@"UNDERSATURATED_OIL_VISCOSITY_PAR_B"} );
				_columnMap.Add(@"RICHARDSONKOIW", new[] {@"RICHARDSONKOIW"} );
				_columnMap.Add(@"RICHARDSONKWIO", new[] {@"RICHARDSONKWIO"} );
				_columnMap.Add(@"V_AND_USERK1", new[] {@"V_AND_USERK1"} );
				_columnMap.Add(@"V_AND_USERK2", new[] {@"V_AND_USERK2"} );
				_columnMap.Add(@"CAMPAIGN_ID", new[] {@"CAMPAIGN_ID"} );
				_columnMap.Add(@"MODEL_ID", new[] {@"MODEL_ID"} );
				_columnMap.Add(@"SOURCE_ID", new[] {@"SOURCE_ID"} );
				_columnMap.Add(@"ZONE_ID", new[] {@"ZONE_ID"} );
				_columnMap.Add(@"USER_EQUIPMENT_ID", new[] {@"USER_EQUIPMENT_ID"} );
				_columnMap.Add(@"WELL_HEAD_ID", new[] {@"WELL_HEAD_ID"} );
				_columnMap.Add(@"ID", new[] {@"ID"} );
				_columnMap.Add(@"CALIBRATION_ID", new[] {@"CalibrationId"} );
				_columnMap.Add(@"INTF_TYPE_NAME", new[] {@"IntfTypeName"} );
				_columnMap.Add(@"EMULSION_ID", new[] {@"EmulsionId"} );
				_columnMap.Add(@"THERMAL_DATA_ID", new[] {@"ThermalDataId"} );
				_columnMap.Add(@"BLACK_OIL_CALIBRATION", new[] {@"CalibrationData"} );
				_columnMap.Add(@"THERMAL_DATA", new[] {@"ThermalData"} );
				_columnMap.Add(@"EMULSION_TABLE", new[] {@"EmulsionData"} );
				_columnMap.Add(@"FLUID", new[] {@"FluidLink"} );
				_columnMap.Add(@"FLUID_ID", new[] {@"FluidLink"} );
				_columnMap.Add(@"INJECTOR", new[] {@"Injector"} );
				_columnMap.Add(@"MODEL", new[] {@"Model"} );
				_columnMap.Add(@"SOURCE", new[] {@"Source"} );
				_columnMap.Add(@"ZONE", new[] {@"Zone"} );
				_columnMap.Add(@"USER_EQUIPMENT", new[] {@"UserEquipment"} );
				_columnMap.Add(@"WELL_HEAD", new[] {@"WellHead"} );
				_partColumnsToProperties.Add(_nuObjectDataType, _columnMap);
			}
			return _partColumnsToProperties;
		}
		/// <summary>
		/// Copies reference fields from this object onto implVersion according to rules from
		/// implVersion.GetCloningRule. For a field that is non-null here, DeepCopy stores the
		/// visitor's clone made in the destination data source, Reference assigns the counterpart
		/// the visitor resolves, and Null clears the field. Any other rule leaves the target as it
		/// was, and fields that are null on this object are skipped entirely.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// Hard cast: a null implVersion returns null, but an instance of another type throws
			// InvalidCastException before the null check is reached.
			var implVersionBlackOilFluid = (BlackOilFluidSeabedImpl)implVersion;
			if (implVersionBlackOilFluid == null)
			{
				return null;
			}
			ChasingTechnique value;
			if (this.CalibrationData != null)
			{
				// Rules are looked up by property name for most fields, but by column-style names
				// for the viscosity collection and the template fluid.
				value = implVersion.GetCloningRule(@"CalibrationData", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.CalibrationData as BlackOilCalibrationSeabedImpl;
					implVersionBlackOilFluid.CalibrationData = (IImplBlackOilCalibration)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.CalibrationData as BlackOilCalibrationSeabedImpl;
					// The assignment is made inside the callback, when the visitor invokes it with
					// the resolved object, through the captured implVersionBlackOilFluid.
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.CalibrationData = (BlackOilCalibrationSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.CalibrationData = null;
				}
			}
			if (this.ThermalData != null)
			{
				value = implVersion.GetCloningRule(@"ThermalData", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.ThermalData as BlackOilThermalDataSeabedImpl;
					implVersionBlackOilFluid.ThermalData = (IImplBlackOilThermalData)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.ThermalData as BlackOilThermalDataSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.ThermalData = (BlackOilThermalDataSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.ThermalData = null;
				}
			}
			if (this.EmulsionData != null)
			{
				value = implVersion.GetCloningRule(@"EmulsionData", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.EmulsionData as EmulsionCollectionSeabedImpl;
					implVersionBlackOilFluid.EmulsionData = (IImplEmulsionCollection)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.EmulsionData as EmulsionCollectionSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.EmulsionData = (EmulsionCollectionSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.EmulsionData = null;
				}
			}
			// For viscosity points only the DeepCopy rule has a branch. Points are cloned in
			// ascending Id order so the clones are produced in a stable sequence.
			if (this.ViscosityData != null)
			{
				value = implVersion.GetCloningRule(@"FLUID_VISCOSITIES", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					foreach (ViscosityPointSeabedImpl item in this.ViscosityData.OrderBy(x => x.Id))
					{
						var entityClone = visitor.Execute(item, destinationDataSource);
					}
				}
			}
			// The remaining fields are not declared in this class and follow the same three-rule
			// pattern, each with its own concrete Seabed type.
			if (this.FluidLink != null)
			{
				value = implVersion.GetCloningRule(@"FluidLink", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.FluidLink as FluidLinkSeabedImpl;
					implVersionBlackOilFluid.FluidLink = (IImplFluidLink)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.FluidLink as FluidLinkSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.FluidLink = (FluidLinkSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.FluidLink = null;
				}
			}
			if (this.Injector != null)
			{
				value = implVersion.GetCloningRule(@"Injector", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.Injector as InjectorSeabedImpl;
					implVersionBlackOilFluid.Injector = (IImplInjector)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.Injector as InjectorSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.Injector = (InjectorSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.Injector = null;
				}
			}
			if (this.Model != null)
			{
				value = implVersion.GetCloningRule(@"Model", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.Model as ModelSeabedImpl;
					implVersionBlackOilFluid.Model = (IImplModel)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.Model as ModelSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.Model = (ModelSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.Model = null;
				}
			}
			if (this.Source != null)
			{
				value = implVersion.GetCloningRule(@"Source", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.Source as SourceSeabedImpl;
					implVersionBlackOilFluid.Source = (IImplSource)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.Source as SourceSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.Source = (SourceSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.Source = null;
				}
			}
			if (this.Zone != null)
			{
				value = implVersion.GetCloningRule(@"Zone", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.Zone as ZoneSeabedImpl;
					implVersionBlackOilFluid.Zone = (IImplZone)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.Zone as ZoneSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.Zone = (ZoneSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.Zone = null;
				}
			}
			if (this.UserEquipment != null)
			{
				value = implVersion.GetCloningRule(@"UserEquipment", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.UserEquipment as UserEquipmentSeabedImpl;
					implVersionBlackOilFluid.UserEquipment = (IImplUserEquipment)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.UserEquipment as UserEquipmentSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.UserEquipment = (UserEquipmentSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.UserEquipment = null;
				}
			}
			if (this.WellHead != null)
			{
				value = implVersion.GetCloningRule(@"WellHead", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.WellHead as WellHeadSeabedImpl;
					implVersionBlackOilFluid.WellHead = (IImplWellHead)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.WellHead as WellHeadSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.WellHead = (WellHeadSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.WellHead = null;
				}
			}
			// Template fluid uses the rule name TEMPLATE_FLUID and the general FluidSeabedImpl
			// type for casts.
			if (this.TemplateFluid != null)
			{
				value = implVersion.GetCloningRule(@"TEMPLATE_FLUID", cloningContext);
				if (value == ChasingTechnique.DeepCopy)
				{
					var typedVersion = this.TemplateFluid as FluidSeabedImpl;
					implVersionBlackOilFluid.TemplateFluid = (IImplFluid)visitor.Execute(typedVersion, destinationDataSource);
				}
				if (value == ChasingTechnique.Reference)
				{
					var typedVersion = this.TemplateFluid as FluidSeabedImpl;
					visitor.Resolve(typedVersion, destinationDataSource, delegate(IVersionableImpl obj)
					{
						implVersionBlackOilFluid.TemplateFluid = (FluidSeabedImpl)obj;
					}
					);
				}
				if (value == ChasingTechnique.Null)
				{
					implVersionBlackOilFluid.TemplateFluid = null;
				}
			}
			return implVersionBlackOilFluid;
		}

		/// <summary>
		/// Creates a new fluid through the facade accessor in the destination data source and
		/// converts it to its impl. If this object has a root row, the method creates the new root
		/// row, stamps VERSION_INFO and copies column values one by one. Without a root row here,
		/// the new version is returned with no columns copied.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			BlackOilFluidSeabedImpl result = null;
			var newVersion = ((BlackOilFluidAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] {}, true);
			result = (BlackOilFluidSeabedImpl)Accessor.Host.Admin.ToImpl<IImplBlackOilFluid>(newVersion);

			var thisRootPart = GetRootPart();
			if (thisRootPart != null)
			{
				var newRootPart = result.GetRootPart(EntityCreateOption.CreateNew);
				newRootPart.Set(@"VERSION_INFO", versionInfo);

				//! Transfer any applicable columns not already modified (as part of the entity Uid)

				//! self attributes
				newRootPart.Set(@"API_OIL_GRAVITY", thisRootPart.Get(@"API_OIL_GRAVITY"));
				// The foreign keys BLACK_OIL_CALIBRATION, THERMAL_DATA and EMULSION_TABLE, and ID
				// itself, are not in this list, so this method does not carry them over.
				newRootPart.Set(@"CO2_FRACTION", thisRootPart.Get(@"CO2_FRACTION"));
				newRootPart.Set(@"CO_FRACTION", thisRootPart.Get(@"CO_FRACTION"));
				newRootPart.Set(@"DEAD_OIL_DENSITY", thisRootPart.Get(@"DEAD_OIL_DENSITY"));
				newRootPart.Set(@"DEAD_OIL_TEMPERATURE1", thisRootPart.Get(@"DEAD_OIL_TEMPERATURE1"));
				newRootPart.Set(@"DEAD_OIL_TEMPERATURE2", thisRootPart.Get(@"DEAD_OIL_TEMPERATURE2"));
				newRootPart.Set(@"DEAD_OIL_VISCOSITY1", thisRootPart.Get(@"DEAD_OIL_VISCOSITY1"));
				newRootPart.Set(@"DEAD_OIL_VISCOSITY2", thisRootPart.Get(@"DEAD_OIL_VISCOSITY2"));
				newRootPart.Set(@"DEAD_OIL_VISCOSITY_CORR", thisRootPart.Get(@"DEAD_OIL_VISCOSITY_CORR"));
				newRootPart.Set(@"GAS_SPECIFIC_GRAVITY", thisRootPart.Get(@"GAS_SPECIFIC_GRAVITY"));
				newRootPart.Set(@"GLR", thisRootPart.Get(@"GLR"));
				newRootPart.Set(@"GOR", thisRootPart.Get(@"GOR"));
				newRootPart.Set(@"GWR", thisRootPart.Get(@"GWR"));
				newRootPart.Set(@"H2_FRACTION", thisRootPart.Get(@"H2_FRACTION"));
				newRootPart.Set(@"H2S_FRACTION", thisRootPart.Get(@"H2S_FRACTION"));
				newRootPart.Set(@"LGR", thisRootPart.Get(@"LGR"));
				newRootPart.Set(@"LIQUID_VISCOSITY_CALC", thisRootPart.Get(@"LIQUID_VISCOSITY_CALC"));
				newRootPart.Set(@"LIVE_OIL_VISCOSITY_CORR", thisRootPart.Get(@"LIVE_OIL_VISCOSITY_CORR"));
				newRootPart.Set(@"N2_FRACTION", thisRootPart.Get(@"N2_FRACTION"));
				newRootPart.Set(@"OGR", thisRootPart.Get(@"OGR"));
				newRootPart.Set(@"RICHARDSONKOIW", thisRootPart.Get(@"RICHARDSONKOIW"));
				newRootPart.Set(@"RICHARDSONKWIO", thisRootPart.Get(@"RICHARDSONKWIO"));
				newRootPart.Set(@"UNDERSATURATED_OIL_VISCOSITY_CORR", thisRootPart.Get(@"UNDERSATURATED_OIL_VISCOSITY_CORR"));
				newRootPart.Set(@"UNDERSATURATED_OIL_VISCOSITY_PAR_A", thisRootPart.Get(@"UNDERSATURATED_OIL_VISCOSITY_PAR_A"));
				newRootPart.Set(@"UNDERSATURATED_OIL_VISCOSITY_PAR_B", thisRootPart.Get(@"UNDERSATURATED_OIL_VISCOSITY_PAR_B"));
				newRootPart.Set(@"USE_BRAUNER_ULLMAN_EQN", thisRootPart.Get(@"USE_BRAUNER_ULLMAN_EQN"));
				newRootPart.Set(@"USE_DEAD_OIL_DENSITY", thisRootPart.Get(@"USE_DEAD_OIL_DENSITY"));
				newRootPart.Set(@"USE_GAS_RATIO", thisRootPart.Get(@"USE_GAS_RATIO"));
				newRootPart.Set(@"USER_WATERCUT_CUTOFF", thisRootPart.Get(@"USER_WATERCUT_CUTOFF"));
				newRootPart.Set(@"USE_WATER_RATIO", thisRootPart.Get(@"USE_WATER_RATIO"));
				newRootPart.Set(@"V_AND_USERK1", thisRootPart.Get(@"V_AND_USERK1"));
				newRootPart.Set(@"V_AND_USERK2", thisRootPart.Get(@"V_AND_USERK2"));
				newRootPart.Set(@"WATER_CUT", thisRootPart.Get(@"WATER_CUT"));
				newRootPart.Set(@"WATER_SPECIFIC_GRAVITY", thisRootPart.Get(@"WATER_SPECIFIC_GRAVITY"));
				newRootPart.Set(@"WGR", thisRootPart.Get(@"WGR"));
				// Link ids and position columns follow; X_POS, Y_POS and LAST_UPDATED are copied
				// even though they are absent from the column-to-property map.
				newRootPart.Set(@"CAMPAIGN_ID", thisRootPart.Get(@"CAMPAIGN_ID"));
				newRootPart.Set(@"ZONE_ID", thisRootPart.Get(@"ZONE_ID"));
				newRootPart.Set(@"SOURCE_ID", thisRootPart.Get(@"SOURCE_ID"));
				newRootPart.Set(@"MODEL_ID", thisRootPart.Get(@"MODEL_ID"));
				newRootPart.Set(@"WELL_HEAD_ID", thisRootPart.Get(@"WELL_HEAD_ID"));
				newRootPart.Set(@"USER_EQUIPMENT_ID", thisRootPart.Get(@"USER_EQUIPMENT_ID"));
				newRootPart.Set(@"X_POS", thisRootPart.Get(@"X_POS"));
				newRootPart.Set(@"Y_POS", thisRootPart.Get(@"Y_POS"));
				newRootPart.Set(@"INTF_TYPE_NAME", thisRootPart.Get(@"INTF_TYPE_NAME"));
				newRootPart.Set(@"CALIBRATION_ID", thisRootPart.Get(@"CALIBRATION_ID"));
				newRootPart.Set(@"LAST_UPDATED", thisRootPart.Get(@"LAST_UPDATED"));

			}

			return result;
		} // MakeNewVersion
    	/// <summary>
    	/// Replaces the cached viscosity points with the given collection through the base helper,
    	/// which also receives the deletion dispatcher for the new items.
    	/// </summary>
    	public virtual void UpdateViscosityDataCache(IEnumerable<IImplViscosityPoint> collection)
		{
			UpdateCollectionCache<IImplViscosityPoint>(_viscosityData, collection, OnViscosityDataDeletedDispatched);
		}
		#endregion

		#region Query templates
		/// <summary>
		/// Returns the cached template when one exists and was built against the same model.
		/// Otherwise it builds SELECT ID from BLACK_OIL_CALIBRATION_SEABED (alias CALIB) WHERE ID
		/// equals parameter 0 AND INTF_TYPE_NAME equals parameter 1, and stores it.
		/// </summary>
		private static ISelectQuery GetCalibrationQuery(IModel model, IStructuredQueryFactory factory)
		{
			// The model test uses the shared _queryModel. Example: building this for model A and
			// then the thermal query for model B sets _queryModel to B, so the next call here with
			// A rebuilds, although a template for A was cached.
			if (_calibrationQuery != null && model == _queryModel)
			{
				return _calibrationQuery;
			}
			IEntityDefinition entity = model.GetEntity(@"BLACK_OIL_CALIBRATION_SEABED");
			ISimpleTableReference table = factory.CreateSimpleTableReference(entity, @"CALIB");
			IAttributeExpression selection = factory.CreateAttributeExpression(false, false, new IOperand[] { factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table) });
			_calibrationQuery = factory.CreateSelectQuery(selection, table,
				factory.CreateBinaryConditional(
					factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)),
					LogicalOperator.AND,
					factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"INTF_TYPE_NAME"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"INTF_TYPE_NAME", 0))),
				(IOrderSpecification[])null);
			// Recorded after the build so the check above matches on the next call with the same
			// model.
			_queryModel = model;
			return _calibrationQuery;
		}

		/// <summary>
		/// Same shape as GetCalibrationQuery against the _IS entity with alias CALIB_IS;
		/// CalibrationData passes the matching _IS type name as parameter 1.
		/// </summary>
		private static ISelectQuery GetCalibrationIsQuery(IModel model, IStructuredQueryFactory factory)
		{
			if (_calibrationIsQuery != null && model == _queryModel)
			{
				return _calibrationIsQuery;
			}
			IEntityDefinition entity = model.GetEntity(@"BLACK_OIL_CALIBRATION_SEABED_IS");
			ISimpleTableReference table = factory.CreateSimpleTableReference(entity, @"CALIB_IS");
			IAttributeExpression selection = factory.CreateAttributeExpression(false, false, new IOperand[] { factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table) });
			_calibrationIsQuery = factory.CreateSelectQuery(selection, table,
				factory.CreateBinaryConditional(
					factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)),
					LogicalOperator.AND,
					factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"INTF_TYPE_NAME"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"INTF_TYPE_NAME", 0))),
				(IOrderSpecification[])null);
			_queryModel = model;
			return _calibrationIsQuery;
		}

		/// <summary>
		/// Single-predicate template: SELECT ID from BLACK_OIL_THERMAL_DATA_SEABED WHERE ID equals
		/// parameter 0, filled by the ThermalData loader with the THERMAL_DATA key.
		/// </summary>
		private static ISelectQuery GetThermalDataQuery(IModel model, IStructuredQueryFactory factory)
		{
			if (_thermalDataQuery != null && model == _queryModel)
			{
				return _thermalDataQuery;
			}
			IEntityDefinition entity = model.GetEntity(@"BLACK_OIL_THERMAL_DATA_SEABED");
			ISimpleTableReference table = factory.CreateSimpleTableReference(entity, @"THERMAL");
			IAttributeExpression selection = factory.CreateAttributeExpression(false, false, new IOperand[] { factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table) });
			_thermalDataQuery = factory.CreateSelectQuery(selection, table,
				factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)),
				(IOrderSpecification[])null);
			_queryModel = model;
			return _thermalDataQuery;
		}

		/// <summary>
		/// Single-predicate template on EMULSION_COLLECTION_SEABED, filled by the EmulsionData
		/// loader with the EMULSION_TABLE key.
		/// </summary>
		private static ISelectQuery GetEmulsionDataQuery(IModel model, IStructuredQueryFactory factory)
		{
			if (_emulsionDataQuery != null && model == _queryModel)
			{
				return _emulsionDataQuery;
			}
			IEntityDefinition entity = model.GetEntity(@"EMULSION_COLLECTION_SEABED");
			ISimpleTableReference table = factory.CreateSimpleTableReference(entity, @"EMULSION");
			IAttributeExpression selection = factory.CreateAttributeExpression(false, false, new IOperand[] { factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table) });
			_emulsionDataQuery = factory.CreateSelectQuery(selection, table,
				factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)),
				(IOrderSpecification[])null);
			_queryModel = model;
			return _emulsionDataQuery;
		}

		/// <summary>
		/// Selects BLACK_OIL_FLUID and ID from VISCOSITY_POINT_SEABED where BLACK_OIL_FLUID equals
		/// parameter 0. The parameter is named ID because LoadViscosityData fills it with this
		/// fluid's own ID.
		/// </summary>
		private static ISelectQuery GetViscosityDataQuery(IModel model, IStructuredQueryFactory factory)
		{
			if (_viscosityDataQuery != null && model == _queryModel)
			{
				return _viscosityDataQuery;
			}
			IEntityDefinition entity = model.GetEntity(@"VISCOSITY_POINT_SEABED");
			ISimpleTableReference table = factory.CreateSimpleTableReference(entity, @"VISCOSITY");
			IAttributeExpression selection = factory.CreateAttributeExpression(false, false, new IOperand[] { factory.CreateAttributeOperand(entity.GetAttribute(@"BLACK_OIL_FLUID"), table), factory.CreateAttributeOperand(entity.GetAttribute(@"ID"), table) });
			_viscosityDataQuery = factory.CreateSelectQuery(selection, table,
				factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(@"BLACK_OIL_FLUID"), table), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"ID", 0)),
				(IOrderSpecification[])null);
			_queryModel = model;
			return _viscosityDataQuery;
		}
		#endregion
	} // class
} // namespace
