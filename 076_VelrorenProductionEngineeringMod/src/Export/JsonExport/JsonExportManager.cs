/*
 * Serializes a production model into one compact JSON string and keeps two static lookup tables:
 * one turns a domain object's runtime type into its flattened-model name, and the other turns that
 * name into the JSON item type used for it. Export stores the model in the static CurrentModel and
 * suspends the scavenger service when one is registered. It then builds the item tree with
 * JsonModelItems.Create and serializes it with StandardFloatConverter. StartWatch times a block of
 * work and reports the elapsed time. The tables, the debug flag and CurrentModel are shared across
 * all instances.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using System.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
    using Infrastructure.Basics;
    using Infrastructure.System;
    using Infrastructure.Toolkit.Common;
    using Newtonsoft.Json;
    using JsonDomainObjects;
    public partial class JsonExportManager
    {
        /// <summary>
        /// Property-name keys of the exported JSON, kept as constants so that code writing or
        /// matching a key uses one spelling.
        /// </summary>
        public const string FROMID = "fromId";
        public const string TOID = "toId";
        public const string MANUFACTURER = "manufacturer";
        public const string MODEL = "model";
        public const string GASLIFTOPTION = "gasLiftOption";
        public const string GASLIFTPORT = "injection-port";
        public const string GASLIFTVALVE = "injection-valve";
        public const string INJECTIONBASIS = "injectionBasis";
        public const string GASRATE = "gasRate";
        public const string GLR = "glr";
        public const string GLRINCREASE = "glrIncrease";
        public const string GASLIFTVPC = "vpc";
        public const string SERIES = "series";
        public const string VALVETYPE = "valveType";
        public const string VALVESIZE = "valvesize";
        public const string PORTSIZE = "portSize";
        public const string PTRO = "ptro";
        public const string St = "st";
        public const string DISCHARGECOEFFICIENT = "dischargeCoefficient";
        public const string DISCHARGETOFULLYOPEN = "dischargeToFullyOpen";
        public const string BELLOWAREA = "bellowArea";
        public const string FLOWTYPE = "flowType";
        public const string MODE = "mode";
        public const string ENVIRONMENT = "environment";
        public const string ISRISER = "isRiser";
        public const string INSIDEDIAMETER = "insideDiameter";
        public const string TOTALLENGTH = "totalLength";
        public const string GEOGRAPHICSURVEYS = "geographicSurveys";
        public const string USEGISDATA = "useGisData";
        public const string ID = "id";
        public const string TYPE = "type";
        public const string NAME = "name";
        public const string ISACTIVE = "isActive";
        public const string ISGISNODE = "isGisNode";
        public const string PHYSICALLOCATION = "physicalLocation";
        public const string ELEVATION = "elevation";
        public const string HORIZONTALDISTANCE = "horizontalDistance";
        public const string MEASUREDDISTANCE = "measuredDistance";
        public const string LAT = "lat";
        public const string LONG = "long";
        public const string VALUE = "value";
        public const string MEASUREMENT = "unitMeasurement";
        public const string UNIT = "unit";
        public const string PRODUCTION_INJECTION = "wellType";
        public const string NUM_COMPLETIONS = "noOfActiveCompletions";
        public const string COMPLETIONS = "completions";
        public const string MAXCASINGDEPTH = "maxCasingDepth";
        public const string ARTIFICIALLIFTS = "artificialLifts";
        public const string SURFACEEQUIPMENTDATA = "surfaceEquipmentData";
        public const string MD = "md";
        public const string TOPORMIDMD = "topOrMidMD";
        public const string BOTTOMMD = "bottomMD";

        /// <summary>
        /// Maps an exact runtime type to its flattened-model name, which is the simple type name
        /// produced by nameof; GetDescription reads it.
        /// </summary>
        private static readonly Dictionary<Type, string> ObjectDescriptionInFlattenedModel;
        /// <summary>
        /// Maps a flattened-model name to the JSON item type that represents it. Every value of
        /// ObjectDescriptionInFlattenedModel is a key here, so the output of GetDescription can be
        /// passed to GetTypeFromTypeName.
        /// </summary>
        private static readonly Dictionary<string, Type> TypeNameFromDomainType;
        /// <summary>
        /// Read once in the static constructor, so a later change in feature availability does not
        /// change whether StartWatch logs.
        /// </summary>
        private static bool EnabledServicesForDebug;

        static JsonExportManager()
        {
            ObjectDescriptionInFlattenedModel = new Dictionary<Type, string>
            {
                { typeof(Source), nameof(Source) },
                { typeof(Flowline), nameof(Flowline) },
                { typeof(Connection), nameof(Connection) },
                { typeof(Sink), nameof(Sink) },
                { typeof(WellHead), nameof(WellHead) },
                { typeof(Junction), nameof(Junction) },
                { typeof(Choke), nameof(Choke) },
                { typeof(CheckValve), nameof(CheckValve) },
                { typeof(TwoPhaseSeparator), nameof(TwoPhaseSeparator) },
                { typeof(ThreePhaseSeparator), nameof(ThreePhaseSeparator) },
                { typeof(GenericPump), nameof(GenericPump) },
                { typeof(MultiphaseBooster), nameof(MultiphaseBooster) },
                { typeof(HeatExchanger), nameof(HeatExchanger) },
                { typeof(Compressor), nameof(Compressor) },
                { typeof(Expander), nameof(Expander) },
                { typeof(GenericEquipment), nameof(GenericEquipment) },
                { typeof(MultiplierAdder), nameof(MultiplierAdder) },
                { typeof(Injector), nameof(Injector) },
                { typeof(SpotReport), nameof(SpotReport) },
                { typeof(EngineKeywords), nameof(EngineKeywords) },
                { typeof(UserEquipment), nameof(UserEquipment) },
                { typeof(Comment), nameof(Comment) },
                { typeof(ESP), nameof(ESP) },
                { typeof(PCP), nameof(PCP) },
                { typeof(RodPump), nameof(RodPump) },
                { typeof(GasLiftInjection), nameof(GasLiftInjection) },
                { typeof(Perforation), nameof(Perforation) },
                { typeof(Model), nameof(Model) }
            };

            // Many equipment kinds share JsonLocation. For example, a Choke is described as
            // "Choke", which maps to JsonLocation, while a Perforation maps to JsonCompletionItem.
            TypeNameFromDomainType = new Dictionary<string, Type>
            {
                { nameof(Source), typeof(JsonLocation) },
                { nameof(Flowline), typeof(JsonFlowline) },
                { nameof(Connection), typeof(JsonConnection) },
                { nameof(Sink), typeof(JsonLocation) },
                { nameof(WellHead), typeof(JsonWellHead) },
                { nameof(Junction), typeof(JsonLocation) },
                { nameof(Choke), typeof(JsonLocation) },
                { nameof(CheckValve), typeof(JsonLocation) },
                { nameof(TwoPhaseSeparator), typeof(JsonLocation) },
                { nameof(ThreePhaseSeparator), typeof(JsonLocation) },
                { nameof(GenericPump), typeof(JsonLocation) },
                { nameof(MultiphaseBooster), typeof(JsonLocation) },
                { nameof(HeatExchanger), typeof(JsonLocation) },
                { nameof(Compressor), typeof(JsonLocation) },
                { nameof(Expander), typeof(JsonLocation) },
                { nameof(GenericEquipment), typeof(JsonLocation) },
                { nameof(MultiplierAdder), typeof(JsonLocation) },
                { nameof(Injector), typeof(JsonLocation) },
                { nameof(SpotReport), typeof(JsonLocation) },
                { nameof(EngineKeywords), typeof(JsonLocation) },
                { nameof(UserEquipment), typeof(JsonDownholeUserEquipmentItem) },
                { nameof(Comment), typeof(JsonLocation) },
                { nameof(ESP), typeof(JsonEspItem) },
                { nameof(PCP), typeof(JsonPcpItem) },
                { nameof(RodPump), typeof(JsonRodPumpItem) },
                { nameof(GasLiftInjection), typeof(JsonGasliftPortItem) },
                { nameof(Perforation), typeof(JsonCompletionItem) },
                { nameof(Model), typeof(JsonModel) }
            };

            EnabledServicesForDebug = FeatureAccessManager.FeatureAvailable(FeatureAccessStrings.FrameworkDebug);
        }

        /// <summary>
        /// Static and assigned on every Export call before the null check, so it holds the most
        /// recent model passed to any instance, even when that model is null.
        /// </summary>
        public static Model CurrentModel { get; private set; }

        /// <summary>
        /// Returns an empty string both for a null model and when any exception is thrown, so the
        /// result alone cannot tell the two apart; the exception is logged.
        /// </summary>
        public string Export(Model model)
        {
            try
            {
                CurrentModel = model;
                if (CurrentModel == null)
                {
                    return string.Empty;
                }

                // When no scavenger service is registered, a no-op DisposableToken is used
                // instead, so one using block covers both cases. When the service exists, it stays
                // suspended until serialization has returned.
                var scavengerService = NuSystem.GetService<IScavengerService>();

                using (scavengerService != null ? scavengerService.Suspend() : new DisposableToken(() => { }, () => { }, false))
                {
                    // Create takes no argument and runs before the timed block starts, so the
                    // reported time covers serialization only.
                    var exportJsonModel = JsonModelItems.Create();
                    using (StartWatch(@"Create flattened structure"))
                    {
                        // Formatting.None writes the JSON without indentation or line breaks.
                        // StandardFloatConverter handles the double, float and int values in the
                        // tree.
                        var json = JsonConvert.SerializeObject(exportJsonModel, Formatting.None,
                        new JsonSerializerSettings()
                        {
                            Converters =
                                new List<JsonConverter>
                                {
                                    new StandardFloatConverter()
                                }
                        });
                        return json;
                    }
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error(StringResources.ErrorInFlatteningModel, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Starts the stopwatch at once and returns a token whose second delegate stops it and
        /// writes the report. Wrapping the work in a using block, as Export does, ties the report
        /// to the end of that block.
        /// </summary>
        public static IDisposable StartWatch(string message)
        {
            var watch = Stopwatch.StartNew();

            return new DisposableToken(() => { }, () =>
            {
                watch.Stop();

                // For 2350 ms the text is the message, a line break, "2350ms , ", two line breaks
                // and "2.35s" in the current culture. Dividing by 1000.0 keeps the fraction that
                // integer division would drop.
                var msg = string.Format("{0}\r\n{1}ms , \r\n\r\n{2}s", message, watch.ElapsedMilliseconds, watch.ElapsedMilliseconds / 1000.0);
                // Always written to the console, and logged at info level only when the framework
                // debug feature was available at type initialization.
                Console.WriteLine(msg);
                if (EnabledServicesForDebug)
                {
                    NuLogger.Info(msg);
                }
            }, true);
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of a listed type is not found. Returns
        /// null for unlisted types, and a null odt throws on GetType.
        /// </summary>
        public static string GetDescription(IOdtDictionary odt)
        {
            string description;
            ObjectDescriptionInFlattenedModel.TryGetValue(odt.GetType(), out description);
            return description;
        }

        /// <summary>
        /// Uses the indexer, so an unknown name throws KeyNotFoundException instead of returning
        /// null as GetDescription does.
        /// </summary>
        public static Type GetTypeFromTypeName(string typeName)
        {
            return TypeNameFromDomainType[typeName];
        }
    }
}
