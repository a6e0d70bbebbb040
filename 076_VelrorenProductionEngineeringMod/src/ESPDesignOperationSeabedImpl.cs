/*
 * Stores the settings of an ESP design operation as typed properties over one root dictionary
 * part. Each scalar property reads or writes a single keyed attribute through GetDouble/PutDouble,
 * GetInt/PutInt or GetString/PutString. PumpCatalogData, the one object reference this class
 * declares, is persisted as the catalog entry's integer key in a column and loaded lazily through
 * a static, cached select query. A CacheReference holds the loaded object, and deletion
 * notifications and uncaching clear it. CanDelete and Delete pull that catalog entry into deletion
 * inside the current transaction, while MakeNewVersion copies raw attribute values into a new
 * object and ExecuteOnDomainObjectFields carries references across according to per-attribute
 * cloning rules.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Derives from SingleBranchOperationSeabedImpl, so references used further down such as
	/// Producer, BranchTerminator, CalcVariable, Model, Study, Options and the BoundaryConditions,
	/// RateConstraints and SensitivityList collections come from the base chain rather than from
	/// this class.
	/// </summary>
	[ExcludeFromCodeCoverage()]
	public class ESPDesignOperationSeabedImpl : Velroren.Production.Engineering.Model.StandardDomain.SingleBranchOperationSeabedImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, System.IEquatable<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>, System.IEquatable<Velroren.Production.Engineering.Model.StandardDomain.IImplOperation>, System.IEquatable<Velroren.Production.Engineering.Model.StandardDomain.IImplSingleBranchOperation>, System.IEquatable<Velroren.Production.Engineering.Model.StandardDomain.IImplESPDesignOperation>, IImplESPDesignOperation
	{
        /// <summary> 
        /// Converts enum to its string representation  
        /// </summary>
        /// <returns>string representation of enum</returns>
        public static string ConvertToString(ViscosityCorrectionFactors originalValue)
        {
            // Uses the enum member's name, so ViscosityCorrectionType persists names rather than
            // numeric values; renaming a ViscosityCorrectionFactors member changes the string that
            // gets written from then on.
            return originalValue.ToString();
        }

        /// <summary> 
        /// Converts string representation of the enum to the enum object  
        /// </summary>
        /// <returns>enum object</returns>
        public static ViscosityCorrectionFactors ConvertToViscosityCorrectionFactors(string originalValue)
        {
            // Counterpart of ConvertToString, delegated wholly to EnumHelper.FromString; what
            // happens with a string that names no member, or with an empty stored value, is
            // decided by that helper.
            return EnumHelper.FromString<ViscosityCorrectionFactors>(originalValue);
        }

		/// <summary>
		/// Constructor that takes a flat array of initial values and passes it unchanged to the
		/// base; it is internal, so instances can only be built from inside this assembly.
		/// </summary>
		internal ESPDesignOperationSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : 
				base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Constructor that wraps an existing root dictionary object instead of initial values;
		/// like the other one, it only forwards to the base and adds no state of its own.
		/// </summary>
		internal ESPDesignOperationSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : 
				base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		
		/// <summary>
		/// Every scalar property in this class follows one pattern: the getter asks GetRootPart
		/// with FetchIfAbsent and reads one attribute key, and the setter asks with TryNewIfAbsent,
		/// casts to IDictionaryObjectEx and writes the same key with false as the fourth argument.
		/// The getter key and the setter key must stay identical, and the key also appears in
		/// GetPartToAttributePropertyPairsMap and in MakeNewVersion's copy list.
		/// </summary>
		[UnitMeasurementAttribute("Frequency")]
		public double DesignFrequency
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɒɳɱɰɯʂɮɯɦɲʀʃʐɱʃɰɤɱʏɳʃɮʆ");
			}
			set
			{
				// The setter requests the root part with TryNewIfAbsent, unlike the getter's
				// FetchIfAbsent, so a write is the step that may bring the root part into being.
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɒɳɱɰɯʂɮɯɦɲʀʃʐɱʃɰɤɱʏɳʃɮʆ", value, false);
			}
		}
		
		/// <summary>
		/// Shares the Liquid_Flowrate unit with PumpMaxFlowRate and PumpMinFlowRate, but each of
		/// the three is stored under its own key.
		/// </summary>
		[UnitMeasurementAttribute("Liquid_Flowrate")]
		public double DesignProductionRate
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɝɵɡɵɝʀʳɣɪɲɲɣɤʏɵɛɝʞƈʪʋǄɜʩɳɢƀ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɝɵɡɵɝʀʳɣɪɲɲɣɤʏɵɛɝʞƈʪʋǄɜʩɳɢƀ", value, false);
			}
		}
		
		/// <summary>
		/// Carries no unit attribute, unlike most doubles here. HeadFactor and PowerFactor are
		/// unitless in the same way.
		/// </summary>
		public double FlowrateFactor
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʞǂɒȾņɏɝяƉɶɥɢжʴʉǈʣɧɩʓʥ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʞǂɒȾņɏɝяƉɶɥɢжʴʉǈʣɧɩʓʥ", value, false);
			}
		}
		
		/// <summary>
		/// Marked with the Percent unit. The setter stores whatever double it gets, with no range
		/// check in this class.
		/// </summary>
		[UnitMeasurementAttribute("Percent")]
		public double GasSeparatorEfficiency
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʢƄȝɵȡɑļƋɶнɭƈɲɗȓɔʶɤʥ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʢƄȝɵȡɑļƋɶнɭƈɲɗȓɔʶɤʥ", value, false);
			}
		}
		
		/// <summary>
		/// Booleans are persisted as integers. The getter treats any nonzero stored value as true,
		/// and the setter writes exactly 1 or 0. For example, a stored 2 reads as true and is
		/// rewritten as 1 the next time true is assigned. ReplacePumps, UseStageByStageCalc and
		/// UseViscosityCorrection use the same encoding.
		/// </summary>
		public bool HasGasSeparator
		{
			get
			{
			  int num = GetInt(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ȬȞȕȠȥȴɤȩʀȫȽɰȯɩʶʃɛ");
			  bool booleanValue = false;
			  // Only zero maps to false; negative values count as true as well.
			  if (num != 0) booleanValue = true;
			  return booleanValue;
			}
			set
			{
			  int integerValue = 0;
			  // Normalises true to 1, so values that differ in storage become equal after a round
			  // trip through this setter.
			  if (value) integerValue = 1;
			  this.PutInt(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ȬȞȕȠȥȴɤȩʀȫȽɰȯɩʶʃɛ", integerValue, false);
			}
		}
		
		/// <summary>
		/// Unitless double with the same fetch-on-read, create-on-write pattern as the other
		/// scalars.
		/// </summary>
		public double HeadFactor
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɚɡɷɡǀʝ͸");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɚɡɷɡǀʝ͸", value, false);
			}
		}
		
		/// <summary>
		/// Reports IImplESPDesignOperation, the same interface used as the type argument in
		/// CanDelete's GetImplAccessor call and in MakeNewVersion's ToImpl call.
		/// </summary>
		public override System.Type InterfaceType
		{
			get
			{
				return typeof(Velroren.Production.Engineering.Model.StandardDomain.IImplESPDesignOperation);
			}
		}
		
		/// <summary>
		/// Tagged with the Pressure unit; stored and returned as a raw double.
		/// </summary>
		[UnitMeasurementAttribute("Pressure")]
		public double OutletPressure
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɓɩɣɚɖőɣжԑбɧɬʂʓʄ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɓɩɣɚɖőɣжԑбɧɬʂʓʄ", value, false);
			}
		}
		
		/// <summary>
		/// Unitless, like FlowrateFactor and HeadFactor.
		/// </summary>
		public double PowerFactor
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ȩɩɝȲȷɢ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ȩɩɝȲȷɢ", value, false);
			}
		}
		
		/// <summary>
		/// One of three Frequency-tagged doubles, with DesignFrequency and PumpOperatingFrequency.
		/// Each has a separate key, so setting one never changes the others.
		/// </summary>
		[UnitMeasurementAttribute("Frequency")]
		public double PumpBaseFrequency
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ȠȥȢȧȩșȵɤʀɛȩɲȫȥȯȴȫ̰ȶʈ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ȠȥȢȧȩșȵɤʀɛȩɲȫȥȯȴȫ̰ȶʈ", value, false);
			}
		}
		
		/// <summary>
		/// Reference to the pump catalog entry. The getter returns the content of
		/// pumpCatalogDataCache and hands it LoadPumpCatalogData as the loader. The database column
		/// holds the catalog entry's integer key, not the object itself.
		/// </summary>
		[CachedAttribute()]
		public Velroren.Production.Engineering.Model.StandardDomain.IImplESPCatalogData PumpCatalogData
		{
			get
			{
				return this.pumpCatalogDataCache.Get(
					this.LoadPumpCatalogData
				);
			}
			set
			{
				// The body runs when the new value is null or is a different instance from the
				// current one, so assigning the same instance again does nothing. The comparison
				// reads PumpCatalogData, and that read may itself go through LoadPumpCatalogData.
				if (value == null || (object)value != (object)( this.PumpCatalogData ))
				{
					// Captured before the cache is dropped; reading it here can also trigger a
					// load.
					IImplESPCatalogData OldPumpCatalogDataValue = this.PumpCatalogData;
					// Subscribes to deletion of the new value before the column is written. A
					// later deletion of that catalog entry then reaches
					// OnPumpCatalogDataDeletedDispatched and clears this object's cache.
					base.SubscribeToObjectDeleted(value, this, OnPumpCatalogDataDeletedDispatched);
					// Drops the cached object before the column changes, so the old entry is no
					// longer held while the new key is written.
					this.pumpCatalogDataCache.Uncache();
					// The key is written only for a non-null catalog entry that reports IsGood and
					// has a root part. In every other case the column is set to null.
					if (value != null && value.IsGood && (object)(((ESPCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.FetchIfAbsent)) != null)
					{
						// Reads the integer key attribute from the catalog entry's root part.
						// GetPumpCatalogDataQuery filters on this same attribute, so a later load
						// with the stored value finds this entry again.
						this.PutColumn(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ȷɫɩɛȳʇɭʂɖɳӼ", ((ESPCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.FetchIfAbsent).GetInt(@"ȦȢȍȼɱȕɮƜęȃȫȩȢ"));
					}
					else
					{
						this.PutColumn(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ȷɫɩɛȳʇɭʂɖɳӼ", null);
					}
					// Stores the assigned value itself in the cache, so the next read returns this
					// instance without a query. If the column was cleared because the value was
					// not good, the cache still holds that value until the next uncache.
					this.pumpCatalogDataCache.Update(value);
				}
			}
		}
		
		/// <summary>
		/// Tagged with the Measured_Depth unit; a plain double with no check against other depths.
		/// </summary>
		[UnitMeasurementAttribute("Measured_Depth")]
		public double PumpDepth
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɝɵȭɰɩʂɴʁʁʟϓ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɝɵȭɰɩʂɴʁʁʟϓ", value, false);
			}
		}
		
		/// <summary>
		/// Tagged with the Inside_Diameter unit.
		/// </summary>
		[UnitMeasurementAttribute("Inside_Diameter")]
		public double PumpDiameter
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʐɤͼʀʳɣɪɲ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʐɤͼʀʳɣɪɲ", value, false);
			}
		}
		
		/// <summary>
		/// The string properties pass 255 as the last PutString argument. Only
		/// ViscosityCorrectionType passes a different value, 64.
		/// </summary>
		public string PumpManufacturer
		{
			get
			{
				return this.GetString(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɧɵɳɢɥɲʏʎʄɰʀɯɲƋ");
			}
			set
			{
				this.PutString(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɧɵɳɢɥɲʏʎʄɰʀɯɲƋ", value, false, 255);
			}
		}
		
		/// <summary>
		/// Nothing in this class keeps PumpMinFlowRate at or below PumpMaxFlowRate; each is written
		/// independently.
		/// </summary>
		[UnitMeasurementAttribute("Liquid_Flowrate")]
		public double PumpMaxFlowRate
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʢƄɝȿȷȱɢʆɢʂɞʃƈƍ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʢƄɝȿȷȱɢʆɢʂɞʃƈƍ", value, false);
			}
		}
		
		/// <summary>
		/// Independent of PumpMaxFlowRate, as noted there; the keys differ and no cross-check is
		/// made.
		/// </summary>
		[UnitMeasurementAttribute("Liquid_Flowrate")]
		public double PumpMinFlowRate
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʭƍɝȿȷȱɢʎʛɥͯę");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʭƍɝȿȷȱɢʎʛɥͯę", value, false);
			}
		}
		
		/// <summary>
		/// String attribute written with the same 255 argument as PumpManufacturer.
		/// </summary>
		public string PumpModel
		{
			get
			{
				return this.GetString(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʋʄʀɗɚɡ");
			}
			set
			{
				this.PutString(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʋʄʀɗɚɡ", value, false, 255);
			}
		}
		
		/// <summary>
		/// Stored as a plain int and tagged Dimensionless. The setter passes zero or negative
		/// values through unchanged.
		/// </summary>
		[UnitMeasurementAttribute("Dimensionless")]
		public int PumpNumberStages
		{
			get
			{
				return this.GetInt(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɚɨɭɨɧʂʍƉɯɢɮʀʃɛʯʏɤɤƍ");
			}
			set
			{
				this.PutInt(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɚɨɭɨɧʂʍƉɯɢɮʀʃɛʯʏɤɤƍ", value, false);
			}
		}
		
		/// <summary>
		/// Operating frequency, kept separate from PumpBaseFrequency and DesignFrequency.
		/// </summary>
		[UnitMeasurementAttribute("Frequency")]
		public double PumpOperatingFrequency
		{
			get
			{
				return this.GetDouble(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɥɱɩɧʯʣяʏʏɬполнˋ");
			}
			set
			{
				this.PutDouble(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɥɱɩɧʯʣяʏʏɬполнˋ", value, false);
			}
		}
		
		/// <summary>
		/// Another 255-argument string attribute.
		/// </summary>
		public string PumpReference
		{
			get
			{
				return this.GetString(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɯɨȾɯɗɪɢɞȡɴɞɫɨɮʂ");
			}
			set
			{
				this.PutString(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɯɨȾɯɗɪɢɞȡɴɞɫɨɮʂ", value, false, 255);
			}
		}
		
		/// <summary>
		/// Same string pattern as PumpModel and PumpReference.
		/// </summary>
		public string PumpSeries
		{
			get
			{
				return this.GetString(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʱʔʌʑʲʄʓʈʄʒȲȓȑȕȲȷȬё");
			}
			set
			{
				this.PutString(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʱʔʌʑʲʄʓʈʄʒȲȓȑȕȲȷȬё", value, false, 255);
			}
		}
		
		/// <summary>
		/// Boolean flag using the nonzero-is-true, write-1-or-0 encoding described at
		/// HasGasSeparator.
		/// </summary>
		public bool ReplacePumps
		{
			get
			{
			  int num = GetInt(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʰʤʥʧȫȵɰʊɥɶɰɶɳɤʀ");
			  bool booleanValue = false;
			  if (num != 0) booleanValue = true;
			  return booleanValue;
			}
			set
			{
			  int integerValue = 0;
			  if (value) integerValue = 1;
			  this.PutInt(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʰʤʥʧȫȵɰʊɥɶɰɶɳɤʀ", integerValue, false);
			}
		}
		
		/// <summary>
		/// Builds a new StringDataModelType on every read, so two reads do not return the same
		/// instance.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
		{
			get
			{
				return new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(@"ǲǮǩǿƩƭǠƲƩƭˑ");
			}
		}
		
		/// <summary>
		/// Same integer-backed boolean encoding as HasGasSeparator.
		/// </summary>
		public bool UseStageByStageCalc
		{
			get
			{
			  int num = GetInt(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ɌɐɊɂ");
			  bool booleanValue = false;
			  if (num != 0) booleanValue = true;
			  return booleanValue;
			}
			set
			{
			  int integerValue = 0;
			  if (value) integerValue = 1;
			  this.PutInt(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ɌɐɊɂ", integerValue, false);
			}
		}
		
		/// <summary>
		/// Stored separately from ViscosityCorrectionType, so setting this flag does not change the
		/// selected correction type, and setting the type does not change the flag.
		/// </summary>
		public bool UseViscosityCorrection
		{
			get
			{
			  int num = GetInt(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ȳȏȕȡȡɔȡȢȄȚȿɧ");
			  bool booleanValue = false;
			  if (num != 0) booleanValue = true;
			  return booleanValue;
			}
			set
			{
			  int integerValue = 0;
			  if (value) integerValue = 1;
			  this.PutInt(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ȳȏȕȡȡɔȡȢȄȚȿɧ", integerValue, false);
			}
		}
		
		/// <summary>
		/// Persisted as the enum name through ConvertToString and parsed back with
		/// ConvertToViscosityCorrectionFactors on every read. The 64 passed to PutString is smaller
		/// than the 255 used by the other string properties.
		/// </summary>
		public Velroren.Production.Engineering.Model.StandardDomain.ViscosityCorrectionFactors ViscosityCorrectionType
		{
			get
			{
				return ConvertToViscosityCorrectionFactors(this.GetString(GetRootPart(EntityCreateOption.FetchIfAbsent), @"ʴɨȳɗƒɸȹʳȿɵɶˈ"));
			}
			set
			{
				this.PutString(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(this.GetRootPart(EntityCreateOption.TryNewIfAbsent))), @"ʴɨȳɗƒɸȹʳȿɵɶˈ", ConvertToString(value), false, 64);
			}
		}

		

        /// <summary>
        /// Static target registered through SubscribeToObjectDeleted. It recovers the owning
        /// instance from e.TargetObject, which is the this passed at subscription, and forwards the
        /// deleted object with null event args. The handler is private, so only this class can
        /// subscribe with it, and the cast matches what it registers.
        /// </summary>
        private static void OnPumpCatalogDataDeletedDispatched(
                      object sender,
                      ObjectDeletedDispatchedEventArgs e
        )
        {
            ((ESPDesignOperationSeabedImpl)(e.TargetObject)).OnPumpCatalogDataDeleted(e.DeletedObject,
                null);
        }

        #region static members for GetPumpCatalogDataQuery

		/// <summary>
		/// Model that cachedPumpCatalogDataQuery was built against, compared by reference on each
		/// request.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel cachedQueryModel;
		/// <summary>
		/// Shared by every instance of this class and rebuilt whenever a different model is passed
		/// in.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery cachedPumpCatalogDataQuery;
		/// <summary>
		/// Builds a select query over the catalog entity that returns the key attribute of the row
		/// whose key equals integer parameter 0. For example, the first call with model A builds
		/// and caches the query, and a second call with A returns the same object. A call with
		/// model B rebuilds it and records B, so a later call with A builds once more.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetPumpCatalogDataQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (cachedPumpCatalogDataQuery != null && model == cachedQueryModel)
			{
				return cachedPumpCatalogDataQuery;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(@"ȑϵϡϩϥ̮ʙɡφΞԙǦ");
			// The table reference built here travels inside the query; LoadPumpCatalogData reads
			// it back from query.TableReference and casts it to ISimpleTableReference.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"ȡЙɮԸˣ̞Ⱥза");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ȦȢȍȼɱȕɮƜęȃȫȩȢ"), tableReference));
			// The parameter is INTEGER at position 0. LoadPumpCatalogData supplies its value as an
			// INTEGER data value under the same name string, so the two must change together.
			cachedPumpCatalogDataQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"ȦȢȍȼɱȕɮƜęȃȫȩȢ"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @"ȦȢȍČȫȽ碶ͨዚɛঞȰȧ", 0)));
			// The model is recorded after the query is stored. If building the query throws,
			// neither field changes, and the previous query and model remain a matching pair.
			cachedQueryModel = model;
			return cachedPumpCatalogDataQuery;
		}

		#endregion

		/// <summary>
		/// Per-instance holder for the loaded catalog entry. The getter's loader and the setter's
		/// Update fill it; the setter, OnUncache and deletion notifications clear it.
		/// </summary>
		private CacheReference<Velroren.Production.Engineering.Model.StandardDomain.IImplESPCatalogData> pumpCatalogDataCache = new CacheReference<Velroren.Production.Engineering.Model.StandardDomain.IImplESPCatalogData>();
		
		/// <summary>
		/// Decides whether this operation may be deleted and gathers the objects that must go with
		/// it into dependentObjects. The order matters: the accessor's removing event can veto
		/// first, then the catalog entry is checked, locked and added, and the base checks run
		/// last. A false from any step returns false, but entries already added stay in the
		/// collection.
		/// </summary>
		internal override bool CanDelete(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> dependentObjects
			)
		{
			if (!((ESPDesignOperationSeabedImplAccessor)(base.GetImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplESPDesignOperation>(base.DataSource))).RaiseImplRemoving(this))
			{
				return false;
			}
			// Fetched from the default current context before any check; it is used only when a
			// catalog entry has to be locked.
			INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			if (this.PumpCatalogData != null)
			{
				// Recursive check: the catalog entry gets the same dependentObjects, so anything
				// it needs to take with it lands in the same collection.
				if (((ESPCatalogDataSeabedImpl)(this.PumpCatalogData)).CanDelete(dependentObjects))
				{
					// Locks the facade form of the catalog entry, obtained through
					// Accessor.Host.Admin.ToFacade, rather than the implementation object.
					transaction.Lock(new object[]
					{
						Accessor.Host.Admin.ToFacade(this.PumpCatalogData)
					});
					dependentObjects.Add((ESPCatalogDataSeabedImpl)(this.PumpCatalogData));
				}
				else
				{
					// A catalog entry that cannot be deleted blocks deletion of this operation as
					// well.
					return false;
				}
			}
			// Runs only after this class's own steps have passed, so the base checks see the
			// catalog entry already in dependentObjects.
			return base.CanDelete(dependentObjects);
		}
		
		/// <summary>
		/// Starts each call from an empty dependent collection. base.Delete then receives the
		/// collection that CanDelete filled, with the catalog entry among the dependents when one
		/// exists.
		/// </summary>
		internal override bool Delete()
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> dependentObjects = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
			if (!CanDelete(dependentObjects))
			{
				return false;
			}
			return base.Delete(dependentObjects);
		}
		bool System.IEquatable<Velroren.Production.Engineering.Model.StandardDomain.IImplESPDesignOperation>.Equals(Velroren.Production.Engineering.Model.StandardDomain.IImplESPDesignOperation other)
		{
			// Forwards to the object-based Equals, so equality against IImplESPDesignOperation
			// follows whatever the base type defines.
			return this.Equals((object)other);
		}
		
		/// <summary>
		/// Built on first request and then shared by every instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		
		/// <summary>
		/// Returns a map from part name to a map from attribute key to property-name lists. Only
		/// the empty-string part name has an entry, and it holds 42 attribute entries. Most entries
		/// map a key to a one-element list holding that same key; the two-character keys and a few
		/// others map to a different, longer name. Dictionary.Add throws on a duplicate key, so
		/// each attribute key may appear only once.
		/// </summary>
		protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				// The capacity of 44 is slightly above the 42 entries added below.
				Dictionary<string, IList<string>> attributePropertyPairs = new Dictionary<string, IList<string>>(44);
				
				attributePropertyPairs.Add(@"ɚɡɷɡǀʝ͸", new string[] {@"ɚɡɷɡǀʝ͸"});
				attributePropertyPairs.Add(@"ɝɵɡɵɝʀʳɣɪɲɲɣɤʏɵɛɝʞƈʪʋǄɜʩɳɢƀ", new string[] {@"ɝɵɡɵɝʀʳɣɪɲɲɣɤʏɵɛɝʞƈʪʋǄɜʩɳɢƀ"});
				attributePropertyPairs.Add(@"ɝɵȭɰɩʂɴʁʁʟϓ", new string[] {@"ɝɵȭɰɩʂɴʁʁʟϓ"});
				attributePropertyPairs.Add(@"ɒɳɱɰɯʂɮɯɦɲʀʃʐɱʃɰɤɱʏɳʃɮʆ", new string[] {@"ɒɳɱɰɯʂɮɯɦɲʀʃʐɱʃɰɤɱʏɳʃɮʆ"});
				attributePropertyPairs.Add(@"ȬȞȕȠȥȴɤȩʀȫȽɰȯɩʶʃɛ", new string[] {@"ȬȞȕȠȥȴɤȩʀȫȽɰȯɩʶʃɛ"});
				attributePropertyPairs.Add(@"ʢƄȝɵȡɑļƋɶнɭƈɲɗȓɔʶɤʥ", new string[] {@"ʢƄȝɵȡɑļƋɶнɭƈɲɗȓɔʶɤʥ"});
				attributePropertyPairs.Add(@"ɌɐɊɂ", new string[] {@"ɌɐɊɂ"});
				attributePropertyPairs.Add(@"ʞǂɒȾņɏɝяƉɶɥɢжʴʉǈʣɧɩʓʥ", new string[] {@"ʞǂɒȾņɏɝяƉɶɥɢжʴʉǈʣɧɩʓʥ"});
				attributePropertyPairs.Add(@"ɓɩɣɚɖőɣжԑбɧɬʂʓʄ", new string[] {@"ɓɩɣɚɖőɣжԑбɧɬʂʓʄ"});
				attributePropertyPairs.Add(@"ȩɩɝȲȷɢ", new string[] {@"ȩɩɝȲȷɢ"});
				attributePropertyPairs.Add(@"ȳȏȕȡȡɔȡȢȄȚȿɧ", new string[] {@"ȳȏȕȡȡɔȡȢȄȚȿɧ"});
				attributePropertyPairs.Add(@"ʋʄʀɗɚɡ", new string[] {@"ʋʄʀɗɚɡ"});
				attributePropertyPairs.Add(@"ɯɨȾɯɗɪɢɞȡɴɞɫɨɮʂ", new string[] {@"ɯɨȾɯɗɪɢɞȡɴɞɫɨɮʂ"});
				attributePropertyPairs.Add(@"ʱʔʌʑʲʄʓʈʄʒȲȓȑȕȲȷȬё", new string[] {@"ʱʔʌʑʲʄʓʈʄʒȲȓȑȕȲȷȬё"});
				attributePropertyPairs.Add(@"ʰʤʥʧȫȵɰʊɥɶɰɶɳɤʀ", new string[] {@"ʰʤʥʧȫȵɰʊɥɶɰɶɳɤʀ"});
				attributePropertyPairs.Add(@"ʐɤͼʀʳɣɪɲ", new string[] {@"ʐɤͼʀʳɣɪɲ"});
				attributePropertyPairs.Add(@"ɧɵɳɢɥɲʏʎʄɰʀɯɲƋ", new string[] {@"ɧɵɳɢɥɲʏʎʄɰʀɯɲƋ"});
				attributePropertyPairs.Add(@"ʢƄɝȿȷȱɢʆɢʂɞʃƈƍ", new string[] {@"ʢƄɝȿȷȱɢʆɢʂɞʃƈƍ"});
				attributePropertyPairs.Add(@"ʭƍɝȿȷȱɢʎʛɥͯę", new string[] {@"ʭƍɝȿȷȱɢʎʛɥͯę"});
				attributePropertyPairs.Add(@"ȠȥȢȧȩșȵɤʀɛȩɲȫȥȯȴȫ̰ȶʈ", new string[] {@"ȠȥȢȧȩșȵɤʀɛȩɲȫȥȯȴȫ̰ȶʈ"});
				// The catalog reference column is listed here like any scalar attribute, even
				// though PumpCatalogData reaches it through PutColumn rather than a typed put.
				attributePropertyPairs.Add(@"ȷɫɩɛȳʇɭʂɖɳӼ", new string[] {@"ȷɫɩɛȳʇɭʂɖɳӼ"});
				attributePropertyPairs.Add(@"ɚɨɭɨɧʂʍƉɯɢɮʀʃɛʯʏɤɤƍ", new string[] {@"ɚɨɭɨɧʂʍƉɯɢɮʀʃɛʯʏɤɤƍ"});
				attributePropertyPairs.Add(@"ɥɱɩɧʯʣяʏʏɬполнˋ", new string[] {@"ɥɱɩɧʯʣяʏʏɬполнˋ"});
				attributePropertyPairs.Add(@"ʴɨȳɗƒɸȹʳȿɵɶˈ", new string[] {@"ʴɨȳɗƒɸȹʳȿɵɶˈ"});
				attributePropertyPairs.Add(@"ȦȢȍȼɱȕɮƜęȃȫȩȢ", new string[] {@"ȦȢȍȼɱȕɮƜęȃȫȩȢ"});
				// From here on the entries cover attributes this class has no property for;
				// several map a short key to a longer name.
				attributePropertyPairs.Add(@"ɒɒ", new string[] {@"ϨϰϪϳϵɒɒ"});
				attributePropertyPairs.Add(@"ʟʘ", new string[] {@"ʟʘʞʐʇʀɌʟʘ"});
				attributePropertyPairs.Add(@"ʺʙ", new string[] {@"ɛɤɰɠɝʺʙ"});
				attributePropertyPairs.Add(@"ʠʝ", new string[] {@"ɖɤɡʠʝ"});
				attributePropertyPairs.Add(@"τύέήΡτύέήϧѢ", new string[] {@"φώόϡϮτύέήΡτύέήϧѢ"});
				attributePropertyPairs.Add(@"ȭȞȲȠɒȲȱɡȱȰɧɩȲȱȸȭ", new string[] {@"ȭȞȲȠɒȲȱɡȱȰɧɩȲȱȸȭ"});
				attributePropertyPairs.Add(@"ɜȧȲȱˍ", new string[] {@"ɜȧȲȱˍ"});
				attributePropertyPairs.Add(@"ȶȱɛɥɡɆ", new string[] {@"ȶȱɛɥɡɆ"});
				attributePropertyPairs.Add(@"ȠȮɡȼ", new string[] {@"ȠȮɡȼ"});
				attributePropertyPairs.Add(@"ȶȴ", new string[] {@"ȶȴˑȢȞ"});
				attributePropertyPairs.Add(@"ȶɣ", new string[] {@"ȶɣʜʎș"});
				attributePropertyPairs.Add(@"şɢ", new string[] {@"şɢȰȥȩ"});
				attributePropertyPairs.Add(@"Ȭɤ", new string[] {@"Ȭɤ˂˄ˏ"});
				attributePropertyPairs.Add(@"ʞɯ", new string[] {@"ʞɯͫͩ"});
				attributePropertyPairs.Add(@"ʳʭ", new string[] {@"ʨʫʬʹ˕ʳʭ"});
				attributePropertyPairs.Add(@"ɔɗ", new string[] {@"ɔɗȃȋȅ"});
				attributePropertyPairs.Add(@"ɜɏ", new string[] {@"ɜɏƎƌ"});
				// The whole attribute set is filed under the empty-string part name; no other part
				// gets an entry, which fits SetPartByName handling no named part.
				partToAttributePropertyPairsMap.Add("", attributePropertyPairs);
			}
			return partToAttributePropertyPairsMap;
		}
		
		/// <summary>
		/// Loader for the PumpCatalogData cache. It reads the stored key from the root part, and a
		/// DBNull value means there is no reference and gives null. A missing root part also leaves
		/// the value at DBNull. Otherwise it runs the cached select query with the stored value as
		/// its INTEGER parameter and returns the matching entry. In every case the result is
		/// registered for deletion notification before returning.
		/// </summary>
		private IImplESPCatalogData LoadPumpCatalogData()
		{
		  IImplESPCatalogData pumpCatalogData = null;
		  // DBNull.Value is the starting point, so an absent root part takes the same no-reference
		  // path as an empty column.
		  object columnValue = System.DBNull.Value;
		  Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.FetchIfAbsent);
		  
		  if (rootPart != null)
		  {
		  	columnValue = rootPart.Get(@"ȷɫɩɛȳʇɭʂɖɳӼ");
		  }
		  if (columnValue != System.DBNull.Value)
		  {
			ISelectQuery query = null;
			// Always passes the same meta model, so after the first load the static query is
			// reused instead of rebuilt.
			query = GetPumpCatalogDataQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
			
		    if ( pumpCatalogData == null )
		    {
		      // The stored column value goes into the query as-is, wrapped as an INTEGER data
		      // value whose name matches the parameter declared in GetPumpCatalogDataQuery.
		      pumpCatalogData = this.QueryEntity<IImplESPCatalogData>(
				(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)(query.TableReference),
				query,
		        new [] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand (
                  Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                    columnValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER,   @"ȦȢȍČȫȽ碶ͨዚɛঞȰȧ" )) });
		    }
		  }
		  
		  // Reached on every load, including when the result is null, so each freshly loaded entry
		  // gets the same deletion hookup as one assigned through the setter.
		  SubscribeToObjectDeleted(pumpCatalogData, this, OnPumpCatalogDataDeletedDispatched);
		  return pumpCatalogData;
		}
		
		/// <summary>
		/// Base uncaching runs first, then the catalog reference cache is dropped. The next read of
		/// PumpCatalogData reloads from the column.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			this.UncachePumpCatalogData(false);
		}
		
		/// <summary>
		/// deletedObject must be an IDictionaryObjectEx; any other type makes the cast throw. The
		/// cache is cleared only when the part's state carries the Deleted flag, so a notification
		/// for a part in any other state leaves the cached entry in place.
		/// </summary>
		private void OnPumpCatalogDataDeleted(object deletedObject, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedPart = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject);
			
			// Masks the state, so other bits set together with Deleted still count as deleted.
			if ( ((deletedPart.State & PartState.Deleted) == PartState.Deleted) )
			{
				this.UncachePumpCatalogData(true);
			}
			
		}
		
		/// <summary>
		/// Returns false for every partName and never looks at part.
		/// </summary>
		protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
		{
			
			
			return false;
		}
		
		/// <summary>
		/// Both callers, OnUncache with false and OnPumpCatalogDataDeleted with true, end in the
		/// same Uncache call.
		/// </summary>
		internal void UncachePumpCatalogData(bool isDeleted)
		{
			
			pumpCatalogDataCache.Uncache();
				
		}
		
	
		/// <summary>
		/// Copies reference fields from this object onto implVersion, its counterpart for
		/// destinationDataSource, using cloning rules looked up on implVersion with cloningContext.
		/// For each non-null single reference, Follow visits the referenced object and assigns the
		/// result, Resolve assigns inside a callback given to visitor.Resolve, and Nullify clears
		/// the target. Any other technique leaves the target as it is. Returns the target, or null
		/// when implVersion is null.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
		{
			// A null implVersion makes the method return null. A non-null object of another type
			// makes the explicit cast throw before the as operator is reached.
			ESPDesignOperationSeabedImpl targetVersion = (ESPDesignOperationSeabedImpl)(implVersion) as ESPDesignOperationSeabedImpl;
			if (targetVersion == null)
			{
				return null;
			}
			
			// Reused for every reference below; each block assigns it before reading it.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique technique;		
			// Skipped when the source reference is null. A null source therefore leaves the
			// target's reference as it was instead of nulling it.
			if (this.PumpCatalogData != null)
			{
				// The rule key is the same attribute name as the catalog key column that the
				// PumpCatalogData setter writes.
				technique = implVersion.GetCloningRule(@"ȷɫɩɛȳʇɭʂɖɳӼ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					ESPCatalogDataSeabedImpl source = (ESPCatalogDataSeabedImpl)this.PumpCatalogData;
					// Assigning through the target's PumpCatalogData setter writes the visited
					// object's key into the target's column and subscribes the target to that
					// object's deletion.
					targetVersion.PumpCatalogData = (Velroren.Production.Engineering.Model.StandardDomain.IImplESPCatalogData)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					ESPCatalogDataSeabedImpl source = (ESPCatalogDataSeabedImpl)this.PumpCatalogData;
					// The assignment happens inside the callback, so it occurs only if and when
					// visitor.Resolve invokes it; the delegate captures targetVersion for that
					// purpose.
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.PumpCatalogData = (Velroren.Production.Engineering.Model.StandardDomain.ESPCatalogDataSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.PumpCatalogData = null;
				}
			}
					
			
			// The same three-way handling repeats for Producer, BranchTerminator, CalcVariable,
			// the three sensitivity references, Model, Context, Study and Options. Each uses its
			// own rule key and casts to its own Seabed implementation type.
			if (this.Producer != null)
			{
				technique = implVersion.GetCloningRule(@"ʙɗɳɗɤʸʶʔʊɜɴʄɲʁɨ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					EquipmentSeabedImpl source = (EquipmentSeabedImpl)this.Producer;
					targetVersion.Producer = (Velroren.Production.Engineering.Model.StandardDomain.IImplEquipment)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					EquipmentSeabedImpl source = (EquipmentSeabedImpl)this.Producer;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.Producer = (Velroren.Production.Engineering.Model.StandardDomain.EquipmentSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.Producer = null;
				}
			}
					
			
			// BranchTerminator holds the same EquipmentSeabedImpl type as Producer but has its own
			// rule key, so the two can be cloned differently.
			if (this.BranchTerminator != null)
			{
				technique = implVersion.GetCloningRule(@"şɥɐɡɕʚɱɣɪɽɐɫˋ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					EquipmentSeabedImpl source = (EquipmentSeabedImpl)this.BranchTerminator;
					targetVersion.BranchTerminator = (Velroren.Production.Engineering.Model.StandardDomain.IImplEquipment)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					EquipmentSeabedImpl source = (EquipmentSeabedImpl)this.BranchTerminator;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.BranchTerminator = (Velroren.Production.Engineering.Model.StandardDomain.EquipmentSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.BranchTerminator = null;
				}
			}
					
			
			// Handled like the other single references, with CalculationVariableSeabedImpl as the
			// implementation type.
			if (this.CalcVariable != null)
			{
				technique = implVersion.GetCloningRule(@"ȡȿɔȨɞ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					CalculationVariableSeabedImpl source = (CalculationVariableSeabedImpl)this.CalcVariable;
					targetVersion.CalcVariable = (Velroren.Production.Engineering.Model.StandardDomain.IImplCalculationVariable)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					CalculationVariableSeabedImpl source = (CalculationVariableSeabedImpl)this.CalcVariable;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.CalcVariable = (Velroren.Production.Engineering.Model.StandardDomain.CalculationVariableSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.CalcVariable = null;
				}
			}
					
			
			// InflowFluidSensitivity, InflowSystemSensitivity and GasliftSensitivity all hold
			// SpecialSensObjectSeabedImpl instances but each has a separate rule key.
			if (this.InflowFluidSensitivity != null)
			{
				technique = implVersion.GetCloningRule(@"ʴɸɗɿɖʸʡʭʊɝʖʨɖ˅", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					SpecialSensObjectSeabedImpl source = (SpecialSensObjectSeabedImpl)this.InflowFluidSensitivity;
					targetVersion.InflowFluidSensitivity = (Velroren.Production.Engineering.Model.StandardDomain.IImplSpecialSensObject)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					SpecialSensObjectSeabedImpl source = (SpecialSensObjectSeabedImpl)this.InflowFluidSensitivity;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.InflowFluidSensitivity = (Velroren.Production.Engineering.Model.StandardDomain.SpecialSensObjectSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.InflowFluidSensitivity = null;
				}
			}
					
			
			if (this.InflowSystemSensitivity != null)
			{
				technique = implVersion.GetCloningRule(@"șʮȳ̫ȷʲʵɞʢɐɢɳɥʏˈ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					SpecialSensObjectSeabedImpl source = (SpecialSensObjectSeabedImpl)this.InflowSystemSensitivity;
					targetVersion.InflowSystemSensitivity = (Velroren.Production.Engineering.Model.StandardDomain.IImplSpecialSensObject)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					SpecialSensObjectSeabedImpl source = (SpecialSensObjectSeabedImpl)this.InflowSystemSensitivity;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.InflowSystemSensitivity = (Velroren.Production.Engineering.Model.StandardDomain.SpecialSensObjectSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.InflowSystemSensitivity = null;
				}
			}
					
			
			if (this.GasliftSensitivity != null)
			{
				technique = implVersion.GetCloningRule(@"ɜɆɗɂɋȻȪȱɦȦȷɵ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					SpecialSensObjectSeabedImpl source = (SpecialSensObjectSeabedImpl)this.GasliftSensitivity;
					targetVersion.GasliftSensitivity = (Velroren.Production.Engineering.Model.StandardDomain.IImplSpecialSensObject)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					SpecialSensObjectSeabedImpl source = (SpecialSensObjectSeabedImpl)this.GasliftSensitivity;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.GasliftSensitivity = (Velroren.Production.Engineering.Model.StandardDomain.SpecialSensObjectSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.GasliftSensitivity = null;
				}
			}
					
			
			// The Model rule key also appears as an entry in GetPartToAttributePropertyPairsMap,
			// as does the Study key.
			if (this.Model != null)
			{
				technique = implVersion.GetCloningRule(@"ȠȮɡȼ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					ModelSeabedImpl source = (ModelSeabedImpl)this.Model;
					targetVersion.Model = (Velroren.Production.Engineering.Model.StandardDomain.IImplModel)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					ModelSeabedImpl source = (ModelSeabedImpl)this.Model;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.Model = (Velroren.Production.Engineering.Model.StandardDomain.ModelSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.Model = null;
				}
			}
					
			
			// Handled like Model, with ModelItemSeabedImpl as the cast type in both the Follow and
			// Resolve branches.
			if (this.Context != null)
			{
				technique = implVersion.GetCloningRule(@"ʧʴȶȭʥ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					ModelItemSeabedImpl source = (ModelItemSeabedImpl)this.Context;
					targetVersion.Context = (Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					ModelItemSeabedImpl source = (ModelItemSeabedImpl)this.Context;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.Context = (Velroren.Production.Engineering.Model.StandardDomain.ModelItemSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.Context = null;
				}
			}
					
			
			if (this.Study != null)
			{
				technique = implVersion.GetCloningRule(@"Ȭɤ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					StudySeabedImpl source = (StudySeabedImpl)this.Study;
					targetVersion.Study = (Velroren.Production.Engineering.Model.StandardDomain.IImplStudy)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					StudySeabedImpl source = (StudySeabedImpl)this.Study;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.Study = (Velroren.Production.Engineering.Model.StandardDomain.StudySeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.Study = null;
				}
			}
					
			
			// The last single reference; after this block only the collections remain.
			if (this.Options != null)
			{
				technique = implVersion.GetCloningRule(@"ɜȧ", cloningContext);
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
				{
					OptionCollectionSeabedImpl source = (OptionCollectionSeabedImpl)this.Options;
					targetVersion.Options = (Velroren.Production.Engineering.Model.StandardDomain.IImplOptionCollection)(visitor.Execute(source, destinationDataSource));
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Resolve )
				{
					OptionCollectionSeabedImpl source = (OptionCollectionSeabedImpl)this.Options;
					visitor.Resolve(source, destinationDataSource, delegate ( Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl obj )
						{
							targetVersion.Options = (Velroren.Production.Engineering.Model.StandardDomain.OptionCollectionSeabedImpl)(obj);
						});
				}
				if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Nullify )
				{
					targetVersion.Options = null;
				}
			}
					
			
			// The collections get only Follow handling: each member is handed to visitor.Execute
			// in ascending Id order, so the visiting order does not depend on how the collection
			// itself is ordered. Resolve and Nullify rules have no effect on collections here.
			if (this.BoundaryConditions != null)
			{ 
			  technique = implVersion.GetCloningRule(@"ɕɛɣɁʧɪɴʹʋʞʝɭ", cloningContext);
			  if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
			  {
			  	// OrderBy collects and sorts the whole sequence when enumeration starts, so the
			  	// loop walks that sorted set.
			  	IEnumerator<Velroren.Production.Engineering.Model.StandardDomain.IImplBoundaryPair> canumerator = (
			  			this.BoundaryConditions).OrderBy(x => x.Id).GetEnumerator();
		  		while (canumerator.MoveNext())
		  		{
		  			BoundaryPairSeabedImpl source = (BoundaryPairSeabedImpl)canumerator.Current ;
					visitor.Execute(source, destinationDataSource);

                }
				
			  }				
			}
			
			
			// Same Follow-only, Id-ordered visit as BoundaryConditions, for the rate constraint
			// items.
			if (this.RateConstraints != null)
			{ 
			  technique = implVersion.GetCloningRule(@"ʛɗɴɌʸʣɚɡɿɤ˒ʰɿ", cloningContext);
			  if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
			  {
			  	IEnumerator<Velroren.Production.Engineering.Model.StandardDomain.IImplRateConstraintItem> canumerator = (
			  			this.RateConstraints).OrderBy(x => x.Id).GetEnumerator();
		  		while (canumerator.MoveNext())
		  		{
		  			RateConstraintItemSeabedImpl source = (RateConstraintItemSeabedImpl)canumerator.Current ;
					visitor.Execute(source, destinationDataSource);

                }
				
			  }				
			}
			
			
			// Same pattern again for the sensitivity variables.
			if (this.SensitivityList != null)
			{ 
			  technique = implVersion.GetCloningRule(@"ʠɎɚȼȷɫɊȹɥȱˆʤɓɏ", cloningContext);
			  if (technique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Follow )
			  {
			  	IEnumerator<Velroren.Production.Engineering.Model.StandardDomain.IImplSensitivityVariable> canumerator = (
			  			this.SensitivityList).OrderBy(x => x.Id).GetEnumerator();
		  		while (canumerator.MoveNext())
		  		{
		  			SensitivityVariableSeabedImpl source = (SensitivityVariableSeabedImpl)canumerator.Current ;
					visitor.Execute(source, destinationDataSource);

                }
				
			  }				
			}
				
			// Returned even when some Resolve callbacks have not run yet; their assignments happen
			// whenever the visitor invokes them.
			return targetVersion;
		}
		
		/// <summary>
		/// Creates a new ESP design operation in destinationDataSource and copies this object's
		/// stored attribute values into its root part, tagging it with versionInfo. References are
		/// not copied here, and the catalog key column in particular is absent from the list. If
		/// this object has no root part, the new object is returned as created, with neither the
		/// version info nor any copied value.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, 
				string versionInfo,
				Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
		{
		
			ESPDesignOperationSeabedImpl newVersion = null;
			// Creates the object through the facade accessor with an empty initial-value array,
			// then turns the facade back into its implementation with ToImpl.
			Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject newFacade = ((ESPDesignOperationAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newVersion = (ESPDesignOperationSeabedImpl)Accessor.Host.Admin.ToImpl<IImplESPDesignOperation>(newFacade);
			
			
			if ((object)(this.GetRootPart(EntityCreateOption.FetchIfAbsent)) != null)
			{
				// Requested with TryNewIfAbsent, as the property setters do, so the copy writes
				// into the new object's root part.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.TryNewIfAbsent);
				// The version info goes into its own attribute before any data value is copied.
				newRootPart.Set(@"ɭɯɧ", versionInfo);
				
				// Raw Get/Set copies bypass the typed property setters, so values move as stored,
				// with no bool-to-int or enum-name conversion and no string length argument. 36
				// keys are copied this way, and each target key must match its source key exactly.
				newRootPart.Set(@"ɒɳɱɰɯʂɮɯɦɲʀʃʐɱʃɰɤɱʏɳʃɮʆ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɒɳɱɰɯʂɮɯɦɲʀʃʐɱʃɰɤɱʏɳʃɮʆ")); 
				
				newRootPart.Set(@"ɝɵɡɵɝʀʳɣɪɲɲɣɤʏɵɛɝʞƈʪʋǄɜʩɳɢƀ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɝɵɡɵɝʀʳɣɪɲɲɣɤʏɵɛɝʞƈʪʋǄɜʩɳɢƀ")); 
				
				newRootPart.Set(@"ʞǂɒȾņɏɝяƉɶɥɢжʴʉǈʣɧɩʓʥ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʞǂɒȾņɏɝяƉɶɥɢжʴʉǈʣɧɩʓʥ")); 
				
				newRootPart.Set(@"ʢƄȝɵȡɑļƋɶнɭƈɲɗȓɔʶɤʥ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʢƄȝɵȡɑļƋɶнɭƈɲɗȓɔʶɤʥ")); 
				
				newRootPart.Set(@"ȬȞȕȠȥȴɤȩʀȫȽɰȯɩʶʃɛ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ȬȞȕȠȥȴɤȩʀȫȽɰȯɩʶʃɛ")); 
				
				newRootPart.Set(@"ɚɡɷɡǀʝ͸", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɚɡɷɡǀʝ͸")); 
				
				newRootPart.Set(@"ɓɩɣɚɖőɣжԑбɧɬʂʓʄ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɓɩɣɚɖőɣжԑбɧɬʂʓʄ")); 
				
				newRootPart.Set(@"ȩɩɝȲȷɢ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ȩɩɝȲȷɢ")); 
				
				newRootPart.Set(@"ȠȥȢȧȩșȵɤʀɛȩɲȫȥȯȴȫ̰ȶʈ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ȠȥȢȧȩșȵɤʀɛȩɲȫȥȯȴȫ̰ȶʈ")); 
				
				newRootPart.Set(@"ɝɵȭɰɩʂɴʁʁʟϓ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɝɵȭɰɩʂɴʁʁʟϓ")); 
				
				newRootPart.Set(@"ʐɤͼʀʳɣɪɲ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʐɤͼʀʳɣɪɲ")); 
				
				newRootPart.Set(@"ɧɵɳɢɥɲʏʎʄɰʀɯɲƋ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɧɵɳɢɥɲʏʎʄɰʀɯɲƋ")); 
				
				newRootPart.Set(@"ʢƄɝȿȷȱɢʆɢʂɞʃƈƍ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʢƄɝȿȷȱɢʆɢʂɞʃƈƍ")); 
				
				newRootPart.Set(@"ʭƍɝȿȷȱɢʎʛɥͯę", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʭƍɝȿȷȱɢʎʛɥͯę")); 
				
				newRootPart.Set(@"ʋʄʀɗɚɡ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʋʄʀɗɚɡ")); 
				
				newRootPart.Set(@"ɚɨɭɨɧʂʍƉɯɢɮʀʃɛʯʏɤɤƍ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɚɨɭɨɧʂʍƉɯɢɮʀʃɛʯʏɤɤƍ")); 
				
				newRootPart.Set(@"ɥɱɩɧʯʣяʏʏɬполнˋ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɥɱɩɧʯʣяʏʏɬполнˋ")); 
				
				newRootPart.Set(@"ɯɨȾɯɗɪɢɞȡɴɞɫɨɮʂ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɯɨȾɯɗɪɢɞȡɴɞɫɨɮʂ")); 
				
				newRootPart.Set(@"ʱʔʌʑʲʄʓʈʄʒȲȓȑȕȲȷȬё", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʱʔʌʑʲʄʓʈʄʒȲȓȑȕȲȷȬё")); 
				
				newRootPart.Set(@"ʰʤʥʧȫȵɰʊɥɶɰɶɳɤʀ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʰʤʥʧȫȵɰʊɥɶɰɶɳɤʀ")); 
				
				newRootPart.Set(@"ɌɐɊɂ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ɌɐɊɂ")); 
				
				newRootPart.Set(@"ȳȏȕȡȡɔȡȢȄȚȿɧ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ȳȏȕȡȡɔȡȢȄȚȿɧ")); 
				
				newRootPart.Set(@"ʴɨȳɗƒɸȹʳȿɵɶˈ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ʴɨȳɗƒɸȹʳȿɵɶˈ")); 
				
				// The keys from here on belong to no property declared in this class, but they are
				// copied in the same raw way.
				newRootPart.Set(@"ьϪϗ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ьϪϗ")); 
				
				newRootPart.Set(@"ǚǍ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ǚǍ")); 
				
				newRootPart.Set(@"ƍƎ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ƍƎ")); 
				
				newRootPart.Set(@"ƱƜ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ƱƜ")); 
				
				newRootPart.Set(@"ѴΗΉΣ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ѴΗΉΣ")); 
				
				newRootPart.Set(@"Ж΅ ѪΖ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"Ж΅ ѪΖ")); 
				
				newRootPart.Set(@"ЛΏϯ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ЛΏϯ")); 
				
				newRootPart.Set(@"илЫ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"илЫ")); 
				
				newRootPart.Set(@"ŪźŽ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ŪźŽ")); 
				
				newRootPart.Set(@"отюОпщ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"отюОпщ")); 
				
				newRootPart.Set(@"ЩЯϴ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ЩЯϴ")); 
				
				newRootPart.Set(@"ΟΉΩϫ", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"ΟΉΩϫ")); 
				
				newRootPart.Set(@"чϚЛа", this.GetRootPart(EntityCreateOption.FetchIfAbsent).Get(@"чϚЛа")); 

			}
				
			// Returned whether or not any values were copied; its references are filled by
			// ExecuteOnDomainObjectFields, not here.
			return newVersion;
		}

	}
}
