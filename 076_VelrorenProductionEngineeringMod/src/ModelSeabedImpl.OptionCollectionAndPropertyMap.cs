/*
 * Finds the option collection tied to a seabed model item and supplies the attribute-to-property
 * map used when querying it. GetOptionCollection reads the scenario value from the existing root
 * part under the key __nu__scenario. It uses that value as an integer operand in a Starfish
 * metamodel query, then subscribes to the deletion of whatever collection comes back.
 * GetPartToAttributePropertyPairsMap builds its nested dictionary on the first call, keeps it in
 * the queryPropertyMap field, and returns the same instance on later calls. Its 59 entries include
 * the __nu__scenario key that GetOptionCollection reads.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Class for model item of type "Seabed"
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1651:DoNotPrefixCallsWithBaseUnlessLocalImplementationExists", Justification = "Generated code.")]
    [ExcludeFromCodeCoverage]
    public partial class ModelSeabedImpl : ModelItemSeabedImpl
    {	
		/// <summary>
		/// Returns the option collection for this seabed, or null when the root part is missing or
		/// holds no scenario value.
		/// </summary>
		private IImplOptionCollection GetOptionCollection()
		{ 
			// Stays null unless the query below runs, so null is the result for every path that
			// skips the query.
			IImplOptionCollection optionCollection_Seabed_0 = null;
			// DBNull.Value marks "no scenario found", so a missing root part and an absent value
			// lead to the same outcome.
			object pureNuidQuery_Seabed_0 = DBNull.Value;
			// DontCreate reads the root part only if it already exists, so a lookup never creates
			// a root part as a side effect.
			IDictionaryObjectEx sqmObject_Seabed_0 = GetRootPart(EntityCreateOption.DontCreate);
			if (sqmObject_Seabed_0 != null) 	 		
				pureNuidQuery_Seabed_0 = sqmObject_Seabed_0.Get(__nu__scenario);  
			// The query runs only when a scenario value was actually read, because DBNull.Value is
			// compared by reference as the no-value marker.
			if (pureNuidQuery_Seabed_0 != DBNull.Value)
			{
				ISelectQuery starfishQuery_Seabed_0 = null;
				// The query is built against the Starfish metamodel with the shared
				// StarfishQueryFactory, and the same factory builds the filter operand below.
				starfishQuery_Seabed_0 = CreateOptionCollectionQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				// The filter operand wraps the scenario value as an INTEGER data value named
				// queryNuid, so the stored scenario is matched against the collection's nuid.
				if (optionCollection_Seabed_0 == null)
					optionCollection_Seabed_0 = QueryEntity<IImplOptionCollection>(
						(ISimpleTableReference)starfishQuery_Seabed_0.TableReference,
						starfishQuery_Seabed_0,AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(pureNuidQuery_Seabed_0,QueryDataTypes.INTEGER,DbUIStrings.queryNuid)));
			}			
			
			
			// The subscription is made on every call, with the result whether or not it is null,
			// and it routes a deletion of that collection to DispatchOptionCollectionDeleted on
			// this instance.
			SubscribeToObjectDeleted(optionCollection_Seabed_0,this,DispatchOptionCollectionDeleted);
			
			return optionCollection_Seabed_0;
		}	

        /// <summary>
        /// <inheritdoc cref="DataObject.GetPartToAttributePropertyPairsMap"/>
        /// </summary>
        /// <returns>The nested attribute name to squash path string array dictionaries.</returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map is built only once, and every later call returns the instance stored in
            // queryPropertyMap.
            if (queryPropertyMap == null)
            {
                // Outer map: the key names a part, and the value is that part's
                // attribute-to-property map.
                queryPropertyMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 59 matches the 59 Add calls below, so the dictionary does not resize
                // while it is filled.
                var map = new Dictionary<string, IList<string>>(59);

										// Each entry maps an attribute name to a one-element array
										// holding its property path; Dictionary.Add throws
										// ArgumentException if two keys resolve to the same
										// string.
										map.Add(DbUIStrings.sqmAppErrCode, new[] { DbUIStrings.sqmAppErrCode });
										map.Add(DbUIStrings.sqmOperTypeCode, new[] { DbUIStrings.sqmOperTypeCode });
										map.Add(DbUIStrings.sqmUserDesignName, new[] { DbUIStrings.sqmUserDesignName });
										map.Add(DbUIStrings.sqmNumberOfLegs, new[] { DbUIStrings.sqmNumberOfLegs });
										map.Add(DbUIStrings.sqmNumDecksSimple, new[] { DbUIStrings.sqmNumDecksSimple });
										map.Add(DbUIStrings.sqmHullInstallTypeCode, new[] { DbUIStrings.sqmHullInstallTypeCode });
										map.Add(DbUIStrings.sqmPlatformType, new[] { DbUIStrings.sqmPlatformType });
										map.Add(DbUIStrings.sqmAirGapRequirements, new[] { DbUIStrings.sqmAirGapRequirements });
										map.Add(DbUIStrings.sqmWaveForceMethodId, new[] { DbUIStrings.sqmWaveForceMethodId });
										map.Add(DbUIStrings.sqmSeabedName, new[] { DbUIStrings.sqmSeabedName });
										map.Add(DbUIStrings.sqmSeabedId, new[] { DbUIStrings.sqmSeabedId });
										map.Add(DbUIStrings.sqmSeabedCode, new[] { DbUIStrings.sqmSeabedCode });
										map.Add(DbUIStrings.sqmDescription, new[] { DbUIStrings.sqmDescription });
										map.Add(DbUIStrings.sqmModelName, new[] { DbUIStrings.sqmModelName });
										map.Add(DbUIStrings.sqmRSA, new[] { DbUIStrings.sqmRSA });
										map.Add(DbUIStrings.sqmRSC, new[] { DbUIStrings.sqmRSC });
										map.Add(DbUIStrings.sqmAppErrTxt, new[] { DbUIStrings.sqmAppErrTxt });
										map.Add(DbUIStrings.sqmDampingRatio, new[] { DbUIStrings.sqmDampingRatio });
										map.Add(DbUIStrings.sqmDisable, new[] { DbUIStrings.sqmDisable });
										map.Add(DbUIStrings.sqmRetainAttrFlag, new[] { DbUIStrings.sqmRetainAttrFlag });
										map.Add(DbUIStrings.isCustomAirGapRequirements, new[] { DbUIStrings.isCustomAirGapRequirements });
										map.Add(DbUIStrings.sqmDataSetKey, new[] { DbUIStrings.sqmDataSetKey });
										map.Add(DbUIStrings.sqmModificationFlag, new[] { DbUIStrings.sqmModificationFlag });
										map.Add(DbUIStrings.sqmHullTypeCode, new[] { DbUIStrings.sqmHullTypeCode });
										map.Add(DbUIStrings.sqmNuid, new[] { DbUIStrings.sqmNuid });
										map.Add(DbUIStrings.sqmParentSeabed, new[] { DbUIStrings.sqmParentSeabed });
										map.Add(DbUIStrings.sqmLoadType, new[] { DbUIStrings.sqmLoadType });
										map.Add(DbUIStrings.sqmPlatformFamily, new[] { DbUIStrings.sqmPlatformFamily });
										map.Add(DbUIStrings.sqmRANS, new[] { DbUIStrings.sqmRANS });
										map.Add(DbUIStrings.sqmRAPS, new[] { DbUIStrings.sqmRAPS });
										// Here the key and the value differ: sqmRBNS maps to
										// sqmRBPS.
										map.Add(DbUIStrings.sqmRBNS, new[] { DbUIStrings.sqmRBPS });
										map.Add(DbUIStrings.sqmApplicable, new[] { DbUIStrings.sqmApplicable });
										map.Add(DbUIStrings.__sqmSourceId, new[] { DbUIStrings.__sqmSourceId });
										map.Add(DbUIStrings.sqmSourceType, new[] { DbUIStrings.sqmSourceType });
										map.Add(DbUIStrings.sqmStandardId, new[] { DbUIStrings.sqmStandardId });
										map.Add(DbUIStrings.starfishQueryString_pick1295_1, new[] { DbUIStrings.starfishQueryString_pick1295_1 });
										map.Add(DbUIStrings.sqmWaveTheory, new[] { DbUIStrings.sqmWaveTheory });
										map.Add(DbUIStrings.starfishQueryString_pick1295, new[] { DbUIStrings.starfishQueryString_pick1295 });
										map.Add(DbUIStrings.starfishQueryString_isUserDefined, new[] { DbUIStrings.starfishQueryString_isUserDefined });
										map.Add(DbUIStrings.sqmCurrentProfile, new[] { DbUIStrings.sqmCurrentProfile });
										map.Add(DbUIStrings.sqm90thPercentile, new[] { DbUIStrings.sqm90thPercentile });
										map.Add(DbUIStrings.sqmMAWPH, new[] { DbUIStrings.sqmMAWPH });
										// From this entry through the end of the map, each key
										// maps to a property with a different name, for example
										// sqmMAWPc to sqmMCWH.
										map.Add(DbUIStrings.sqmMAWPc, new[] { DbUIStrings.sqmMCWH });
										map.Add(DbUIStrings.sqmMCWc, new[] { DbUIStrings.sqmEquipementType });
										map.Add(DbUIStrings.sqmDescriptivePhaseName, new[] { DbUIStrings.sqmWaterLevel });
										map.Add(DbUIStrings.sqmStartOrder, new[] { DbUIStrings.sqmCodeFreqFlag });
										map.Add(DbUIStrings.sqmOptionCollection, new[] { DbUIStrings.sqmIcing });
										map.Add(DbUIStrings.sqmProductionGroup, new[] { DbUIStrings.sqmCCPFinalDisplacementUsed });
										map.Add(DbUIStrings.sqmWaveLength, new[] { DbUIStrings.sqmDressName });
										// This key is the same __nu__scenario that
										// GetOptionCollection reads from the root part, and it
										// maps to DbUIStrings.scenario.
										map.Add(__nu__scenario, new[] { DbUIStrings.scenario });
										map.Add(DbUIStrings.sqmNamingMonikerId, new[] { DbUIStrings.sqmNumCourts });
										map.Add(DbUIStrings.sqmEqDropElevations, new[] { DbUIStrings.sqmTowingWeightOption });
										map.Add(DbUIStrings.sqmStandard, new[] { DbUIStrings.sqmTransPort });
										map.Add(DbUIStrings.sqmTransPortSelection, new[] { DbUIStrings.sqmEnvironment });
										map.Add(DbUIStrings.sqmWindageCalculationMethodId, new[] { DbUIStrings.sqmThickness });
										map.Add(DbUIStrings.sqmCreationDate, new[] { DbUIStrings.sqmBasementType });
										map.Add(DbUIStrings.sqmWindForceMethodId, new[] { DbUIStrings.sqmLength });
										map.Add(DbUIStrings.sqmWaveHeight, new[] { DbUIStrings.sqmCapacityType });
										map.Add(DbUIStrings.sqmBasementDescription, new[] { DbUIStrings.sqmAcceptable });
										// All 59 attribute pairs sit under the single key
										// String.Empty, so the outer map holds exactly one entry.
										queryPropertyMap.Add(String.Empty, map);
				}
            // Callers get the cached dictionaries themselves, so any change a caller makes to them
            // is visible to every later call.
            return queryPropertyMap;
        }
    } // End of ModelSeabedImpl class definition
}// End of namespace
