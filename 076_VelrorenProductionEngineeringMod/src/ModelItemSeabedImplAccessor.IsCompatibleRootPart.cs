/*
 * Decides whether a dictionary object may be accepted as a child item of a root element list for
 * the Seabed-mapped IImplModelItem accessor, by turning the object's Type into text and looking
 * for that text in a fixed allow-list of type names. IsCompatibleRootPart overrides a member of
 * ImplAccessor<IImplModelItem> and reads nothing from the accessor's own state: its answer depends
 * only on the text produced by obj.Type. The allow-list is written as one if statement per
 * accepted name, and the method returns false when none of them matches.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    /// <summary>
    /// The implementation accessor class for interface IImplModelItem.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description(@"<b>ModelItemSeabedImplAccessor</b> is the implementation accessor for IImplModelItem mapped to the Seabed data store.")]
    public partial class ModelItemSeabedImplAccessor : ImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Determines if the passed object has the correct type for child items that are part of
        /// a root element list
        /// </summary>
        /// <param name="obj">The object<see cref="IDictionaryObjectEx"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            // Each check converts obj.Type to a string and compares it with the literal using C#
            // string equality, which is ordinal, case-sensitive and whole-string, with no
            // trimming. The first literal that matches returns true at once. A null obj throws
            // NullReferenceException here, before any result is produced. For example, a Type
            // whose text is "Pipe" is accepted by this first comparison.
            if ((obj.Type).ToString() == "Pipe") return true;
            if ((obj.Type).ToString() == "Compressor") return true;
            if ((obj.Type).ToString() == "Pump") return true;
            if ((obj.Type).ToString() == "Valve") return true;
            if ((obj.Type).ToString() == "Branch") return true;
            if ((obj.Type).ToString() == "TJunction") return true;
            if ((obj.Type).ToString() == "EquipmentGroup") return true;
            if ((obj.Type).ToString() == "Manifold") return true;
            if ((obj.Type).ToString() == "Connection") return true;
            // Every branch returns the same value, true, so the order of the checks never changes
            // the answer. It only changes how many comparisons run before the method returns. For
            // example, "BlackOilFluid" is decided at the tenth comparison, counting from the
            // "Pipe" check as the first.
            if ((obj.Type).ToString() == "BlackOilFluid") return true;
            if ((obj.Type).ToString() == "VolatileOilFluid") return true;
            if ((obj.Type).ToString() == "WetGasFluid") return true;
            if ((obj.Type).ToString() == "GasCondensateFluid") return true;
            if ((obj.Type).ToString() == "DryGasFluid") return true;
            if ((obj.Type).ToString() == "GasLiftGas") return true;
            if ((obj.Type).ToString() == "SlickLiquid") return true;
            // Because the match is case-sensitive, only the exact upper-case text "OIL" is
            // accepted here. The list holds no "Oil" entry, so a Type whose text is "Oil" falls
            // through every check and returns false. The upper-case entries "WATER" and "GAS"
            // further down follow the same rule.
            if ((obj.Type).ToString() == "OIL") return true;
            if ((obj.Type).ToString() == "CrudeOil") return true;
            if ((obj.Type).ToString() == "BlackOil") return true;
            if ((obj.Type).ToString() == "DeadOil") return true;
            if ((obj.Type).ToString() == "BioOil") return true;
            if ((obj.Type).ToString() == "IntermediateOil") return true;
            if ((obj.Type).ToString() == "LightOil") return true;
            if ((obj.Type).ToString() == "HeavyOil") return true;
            if ((obj.Type).ToString() == "HiTempOil") return true;
            if ((obj.Type).ToString() == "SingleDensityOil") return true;
            if ((obj.Type).ToString() == "MultipleDensityOil") return true;
            if ((obj.Type).ToString() == "CompositionalOil") return true;
            if ((obj.Type).ToString() == "CO2Oil") return true;
            // obj.Type.ToString() is evaluated again in every condition rather than once. The
            // result is therefore correct only if that text is the same on every call during one
            // invocation.
            if ((obj.Type).ToString() == "WaterCut") return true;
            if ((obj.Type).ToString() == "BSandW") return true;
            if ((obj.Type).ToString() == "BioWater") return true;
            if ((obj.Type).ToString() == "SeaWater") return true;
            if ((obj.Type).ToString() == "FormationWater") return true;
            if ((obj.Type).ToString() == "MixedFormationWater") return true;
            if ((obj.Type).ToString() == "HiTempWater") return true;
            if ((obj.Type).ToString() == "WATER") return true;
            if ((obj.Type).ToString() == "SingleDensityWater") return true;
            if ((obj.Type).ToString() == "MultipleDensityWater") return true;
            if ((obj.Type).ToString() == "PureWater") return true;
            if ((obj.Type).ToString() == "WaterVapor") return true;
            if ((obj.Type).ToString() == "NaturalGas") return true;
            if ((obj.Type).ToString() == "DryNaturalGas") return true;
            if ((obj.Type).ToString() == "WetRawGas") return true;
            if ((obj.Type).ToString() == "WetResidueGas") return true;
            if ((obj.Type).ToString() == "GasWithH2S") return true;
            if ((obj.Type).ToString() == "GAS") return true;
            if ((obj.Type).ToString() == "CO2SinglePhase") return true;
            if ((obj.Type).ToString() == "AirMixture") return true;
            if ((obj.Type).ToString() == "Air") return true;
            if ((obj.Type).ToString() == "PureCO2") return true;
            if ((obj.Type).ToString() == "CO2IndustrialGrade1") return true;
            if ((obj.Type).ToString() == "CaptureCO2") return true;
            if ((obj.Type).ToString() == "EORCO2") return true;
            if ((obj.Type).ToString() == "PureNatrualGas") return true;
            if ((obj.Type).ToString() == "CO2Light") return true;
            if ((obj.Type).ToString() == "CO2Medium") return true;
            if ((obj.Type).ToString() == "CO2Heavy") return true;
            if ((obj.Type).ToString() == "Hydrogen") return true;
            if ((obj.Type).ToString() == "PureCH4") return true;
            if ((obj.Type).ToString() == "CH4Light") return true;
            if ((obj.Type).ToString() == "CH4Medium") return true;
            if ((obj.Type).ToString() == "CH4Heavy") return true;
            if ((obj.Type).ToString() == "HydrateSpecific") return true;
            if ((obj.Type).ToString() == "AmmonSpecific") return true;
            if ((obj.Type).ToString() == "PaVLESpecific") return true;
            if ((obj.Type).ToString() == "CO2Specific") return true;
            if ((obj.Type).ToString() == "MixedAmineSpecific") return true;
            // Whole-string equality means "Custom" accepts only that exact text. A longer name
            // that starts with it, such as "CustomFluid", does not match this line and returns
            // false unless it has its own entry.
            if ((obj.Type).ToString() == "Custom") return true;
            if ((obj.Type).ToString() == "BlockedInflow") return true;
            if ((obj.Type).ToString() == "LinearGasInflow") return true;
            if ((obj.Type).ToString() == "LinearLiquidInflow") return true;
            if ((obj.Type).ToString() == "VogelInflow") return true;
            if ((obj.Type).ToString() == "ComplexKInflow") return true;
            if ((obj.Type).ToString() == "PIInflow") return true;
            if ((obj.Type).ToString() == "UserDefinedInflow") return true;
            if ((obj.Type).ToString() == "FetkovichInflow") return true;
            if ((obj.Type).ToString() == "ForchheimerInflow") return true;
            if ((obj.Type).ToString() == "ProductivityIndex") return true;
            if ((obj.Type).ToString() == "InflowPerformance") return true;
            if ((obj.Type).ToString() == "JointTestTimeGroup") return true;
            // "PipeTable" is not caught by the earlier "Pipe" check, because equality never
            // matches on a prefix. It is accepted only here, at the 82nd comparison. "PipeItem"
            // and "PipeLink" below each need their own entries for the same reason.
            if ((obj.Type).ToString() == "PipeTable") return true;
            if ((obj.Type).ToString() == "EmulsionViscosity") return true;
            if ((obj.Type).ToString() == "PipeItem") return true;
            if ((obj.Type).ToString() == "Environments") return true;
            if ((obj.Type).ToString() == "Link") return true;
            if ((obj.Type).ToString() == "TransferLine") return true;
            if ((obj.Type).ToString() == "Heater") return true;
            if ((obj.Type).ToString() == "MultipleJunction") return true;
            if ((obj.Type).ToString() == "FlowLine") return true;
            if ((obj.Type).ToString() == "CompressorGroup") return true;
            if ((obj.Type).ToString() == "PumpGroup") return true;
            if ((obj.Type).ToString() == "StorageTank") return true;
            if ((obj.Type).ToString() == "ReceivingPipe") return true;
            if ((obj.Type).ToString() == "InjectionPipe") return true;
            if ((obj.Type).ToString() == "Well") return true;
            if ((obj.Type).ToString() == "GasLift") return true;
            // Literals are matched exactly as they are spelled here. A type whose ToString text is
            // spelled differently, even by one letter or by case, is not accepted by this entry.
            if ((obj.Type).ToString() == "SMSeperator") return true;
            if ((obj.Type).ToString() == "CalculatedHighLow") return true;
            if ((obj.Type).ToString() == "Constant") return true;
            if ((obj.Type).ToString() == "Rate") return true;
            if ((obj.Type).ToString() == "Table") return true;
            if ((obj.Type).ToString() == "DeepForTable") return true;
            if ((obj.Type).ToString() == "Pressure") return true;
            if ((obj.Type).ToString() == "PressureControl") return true;
            if ((obj.Type).ToString() == "TableControl") return true;
            if ((obj.Type).ToString() == "DownStreamEquipment") return true;
            if ((obj.Type).ToString() == "PipeLink") return true;
            if ((obj.Type).ToString() == "PumpLink") return true;
            if ((obj.Type).ToString() == "ValveLink") return true;
            if ((obj.Type).ToString() == "ESPCentrifugal") return true;
            if ((obj.Type).ToString() == "ESPTandem") return true;
            if ((obj.Type).ToString() == "TurboExpander") return true;
            if ((obj.Type).ToString() == "EnergyConsumer") return true;
            if ((obj.Type).ToString() == "EnergyProducer") return true;
            // Adding the same literal a second time would not change any result, because the first
            // matching check already returns true. Removing an entry makes that type text fall
            // through to false, unless another identical literal remains.
            if ((obj.Type).ToString() == "GPSB") return true;
            if ((obj.Type).ToString() == "ChokeBeanSize") return true;
            if ((obj.Type).ToString() == "ChokeBeanSizeID") return true;
            if ((obj.Type).ToString() == "ChokeBeanSizeSI") return true;
            if ((obj.Type).ToString() == "API14BChoke") return true;
            if ((obj.Type).ToString() == "WallMaterialID") return true;
            if ((obj.Type).ToString() == "WallMaterialSI") return true;
            // The numbered entries are compared as literal text like every other entry. The
            // numbered run covers suffixes 123 through 176 only. For example,
            // "UnresolvedRootPart122", "UnresolvedRootPart177" and "UnresolvedRootPart12" all fail
            // every check and return false.
            if ((obj.Type).ToString() == "UnresolvedRootPart123") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart124") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart125") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart126") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart127") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart128") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart129") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart130") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart131") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart132") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart133") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart134") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart135") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart136") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart137") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart138") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart139") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart140") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart141") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart142") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart143") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart144") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart145") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart146") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart147") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart148") return true;
            // Every number between 123 and 176 has exactly one entry, so any suffix in that range
            // is accepted. The numeric part is compared as text, not parsed, so a leading zero as
            // in "UnresolvedRootPart0150" does not match any entry.
            if ((obj.Type).ToString() == "UnresolvedRootPart149") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart150") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart151") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart152") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart153") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart154") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart155") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart156") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart157") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart158") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart159") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart160") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart161") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart162") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart163") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart164") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart165") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart166") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart167") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart168") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart169") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart170") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart171") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart172") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart173") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart174") return true;
            if ((obj.Type).ToString() == "UnresolvedRootPart175") return true;
            // This is the last accepted literal. To make a further type text compatible, add its
            // check above the final return, because anything placed after return false cannot be
            // reached. The allow-list holds 176 literals, counting from the "Pipe" check through
            // this one.
            if ((obj.Type).ToString() == "UnresolvedRootPart176") return true;
            // Any type text that matches none of the 176 literals ends here, after all 176
            // comparisons have run, so callers receive false for every unlisted or differently
            // cased type name.
            return false;
        }
    }
}
