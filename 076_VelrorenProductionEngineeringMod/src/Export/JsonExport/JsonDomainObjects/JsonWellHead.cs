/*
 * Exports a well head: its well type as a one-letter code, its perforations as completions, its
 * artificial-lift equipment and its deepest casing, added to the location fields from
 * JsonLocation. The constructor walks the well's equipment list twice. The first pass collects
 * perforations. The second pass looks up each item in ArtificialLiftConstructors, a static map
 * from exact equipment type to the factory that builds the matching JSON item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using JsonArtificialLiftConstructor =
    System.Func<Velroren.Production.Engineering.Model.StandardDomain.WellHead, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IOdtDictionary, Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects.JsonArtificialLiftItem>;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonWellHead : JsonLocation
    {
        /// <summary>
        /// Gas-lift injection is exported as a valve item when the well uses gas-lift valves, and
        /// otherwise as a port item.
        /// </summary>
        private static JsonArtificialLiftItem CreateGasLiftItem(WellHead wellHead, IOdtDictionary odt)
        {
            if (wellHead.UseGasliftValve)
            {
                return new JsonGasliftValveItem(odt);
            }
            return new JsonGasliftPortItem(odt);
        }

        /// <summary>
        /// Keys are matched against equipment.GetType(), so only these exact types map; a subclass
        /// of any of them is not found and is skipped.
        /// </summary>
        [JsonIgnore]
        private static Dictionary<Type, JsonArtificialLiftConstructor> ArtificialLiftConstructors = new Dictionary<Type, JsonArtificialLiftConstructor>
        {
            { typeof(ESP), ((WellHead well, IOdtDictionary odt) => new JsonEspItem(odt)) },
            { typeof(PCP), ((WellHead well, IOdtDictionary odt) => new JsonPcpItem(odt)) },
            { typeof(GasLiftInjection), CreateGasLiftItem },
            { typeof(RodPump), ((WellHead well, IOdtDictionary odt) => new JsonRodPumpItem(odt)) },
            { typeof(UserEquipment), ((WellHead well, IOdtDictionary odt) => new JsonDownholeUserEquipmentItem(odt)) }
        };

        #region Properties

        [JsonProperty(PropertyName = "wellType")]
        public string WellType { get; set; }

        [JsonProperty(PropertyName = "noOfActiveCompletions")]
        public int NumActiveCompletions { get; set; }

        [JsonProperty(PropertyName = "completions")]
        public List<JsonCompletionItem> Completions { get; set; } = new List<JsonCompletionItem>();

        [JsonProperty(PropertyName = "artificialLifts")]
        public List<JsonArtificialLiftItem> LiftItems { get; set; } = new List<JsonArtificialLiftItem>();

        [JsonProperty(PropertyName = "maxCasingDepth")]
        public JsonValueAndMeasurement MaxCasingsDepth { get; set; }

        #endregion

        #region Constructor(s)

        public JsonWellHead()
        {
        }

        public JsonWellHead(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
            if (odtDictionary == null)
            {
                return;
            }

            // Precondition: the dictionary is a WellHead, because wellHead is used directly from
            // here on.
            var wellHead = odtDictionary as WellHead;

            var wellHeadWellType = wellHead.WellType;
            // A well type other than these three leaves WellType null.
            switch (wellHeadWellType)
            {
                case Velroren.Production.Engineering.Model.StandardDomain.WellType.Production:
                    WellType = "p";
                    break;
                case Velroren.Production.Engineering.Model.StandardDomain.WellType.Injection:
                    WellType = "i";
                    break;
                case Velroren.Production.Engineering.Model.StandardDomain.WellType.Advanced:
                    WellType = "a";
                    break;
            }

            // Taken once, so both loops below work on the same snapshot. Example: three
            // perforations, two of them active, give noOfActiveCompletions 2 and three completion
            // entries, in equipment order.
            var equipments = wellHead.Equipments.ToList();
            var completions = equipments.OfType<Perforation>().ToList();
            NumActiveCompletions = completions.Count(p => p.IsActive);
            foreach (var completion in completions)
            {
                Completions.Add(new JsonCompletionItem(completion));
            }

            foreach (var equipment in equipments)
            {
                // Equipment whose type has no entry leaves value null and adds nothing; matches
                // are added in equipment-list order.
                ArtificialLiftConstructors.TryGetValue(equipment.GetType(), out var value);
                if (value != null)
                {
                    LiftItems.Add(value(wellHead, equipment));
                }
            }

            // NaN when the well has no default borehole, no casing string or no deepest casing
            // value.
            MaxCasingsDepth = JsonValueAndMeasurement.Create(wellHead.DefaultBorehole?.CasingWellString?.GetDeepestCasing() ?? double.NaN);
        }

        #endregion
    }
}
