/*
 * Exports gas-lift injection through a valve in one of two layouts, chosen by a model-wide switch:
 * VPC properties or standard valve properties. Both branches read the same GasLiftInjection source
 * but draw on different sets of its properties. Any field a branch does not touch stays null in
 * the JSON.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonGasliftValveItem : JsonArtificialLiftItem
    {
        public JsonGasliftValveItem()
        {
            
        }
        public JsonGasliftValveItem(IOdtDictionary odtDictionary)
            : base(odtDictionary)
        {
            // A null dictionary or a non-GasLiftInjection object returns here with GasliftOption
            // still null, because that property has no initializer.
            var gasLiftInjection = odtDictionary as GasLiftInjection;

            if (gasLiftInjection == null)
                return;

            // The choice comes from JsonExportManager.CurrentModel rather than from the item, so
            // the current model must be set before items are built. Every valve built under the
            // same model gets the same layout.
            if (JsonExportManager.CurrentModel.UseVPCForGasLift)
            {
                // The VPC layout never sets ValveSize, St, DischargeCoefficient or
                // DischargeToFullyOpen, so those four stay null.
                GasliftOption = "VPC";
                Manufacturer = gasLiftInjection.VpcManufacturer;
                ValveType = gasLiftInjection.VpcValveType;
                Series = gasLiftInjection.VpcSeries;
                PortSize = JsonValueAndMeasurement.Create(gasLiftInjection.VpcPortSize);
                Ptro = JsonValueAndMeasurement.Create(gasLiftInjection.VpcPtro);
                BellowArea = JsonValueAndMeasurement.Create(gasLiftInjection.VpcBellowArea);
            }
            else
            {
                GasliftOption = "Valve";
                Manufacturer = gasLiftInjection.Manufacturer;
                ValveType = gasLiftInjection.ValveType;
                Series = gasLiftInjection.Series;
                ValveSize = JsonValueAndMeasurement.Create(gasLiftInjection.ValveSize);
                PortSize = JsonValueAndMeasurement.Create(gasLiftInjection.PortSize);
                Ptro = JsonValueAndMeasurement.Create(gasLiftInjection.Ptro);
                // St is filled from SpringPressure, so the JSON name does not match the source
                // property.
                St = JsonValueAndMeasurement.Create(gasLiftInjection.SpringPressure);
                DischargeCoefficient = JsonValueAndMeasurement.Create(gasLiftInjection.DischargeCoefficient);
                DischargeToFullyOpen = JsonValueAndMeasurement.Create(gasLiftInjection.DischargeToFullyOpen);
                BellowArea = JsonValueAndMeasurement.Create(gasLiftInjection.BellowArea);
            }
        }

        [JsonProperty(PropertyName = "gasLiftOption")]
        public object GasliftOption { get; set; }
        [JsonProperty(PropertyName = "manufacturer")]
        public object Manufacturer { get; set; }
        [JsonProperty(PropertyName = "series")]
        public object Series { get; set; }
        [JsonProperty(PropertyName = "valveType")]
        public object ValveType { get; set; }
        [JsonProperty(PropertyName = "portSize")]
        public JsonValueAndMeasurement PortSize { get; set; }
        /// <summary>
        /// This JSON name is all lower case, unlike the camelCase names around it, so consumers
        /// must match it exactly.
        /// </summary>
        [JsonProperty(PropertyName = "valvesize")]
        public JsonValueAndMeasurement ValveSize { get; set; }
        [JsonProperty(PropertyName = "ptro")]
        public JsonValueAndMeasurement Ptro { get; set; }
        [JsonProperty(PropertyName = "st")]
        public JsonValueAndMeasurement St { get; set; }
        [JsonProperty(PropertyName = "dischargeCoefficient")]
        public JsonValueAndMeasurement DischargeCoefficient { get; set; }
        [JsonProperty(PropertyName = "dischargeToFullyOpen")]
        public JsonValueAndMeasurement DischargeToFullyOpen { get; set; }
        [JsonProperty(PropertyName = "bellowArea")]
        public JsonValueAndMeasurement BellowArea { get; set; }
    }
}
