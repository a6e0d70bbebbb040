using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using JetBrains.Annotations;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Resources.Variables;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Units
{
    /// <summary>
    /// Model for measurement responses from the server
    /// </summary>
    public class MeasurementInfo : IMeasurementInfo
    {
        /// <summary>
        /// The identifier (typically a URI).
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// A description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The possible units.
        /// </summary>
        public IEnumerable<IUnitInfo> Units { get; private set; }

        /// <summary>
        /// The base measurement.
        /// </summary>
        public IMeasurementInfo BaseMeasurement { get; private set; }

        /// <summary>
        /// Reads the fields straight from the JSON map; none of them is validated.
        /// </summary>
        internal MeasurementInfo(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));

            Id = json.Get<string>("@id");
            Name = json.Get<string>("Name");
            Description = json.Get<string>("Description");
            // Units and BaseMeasurement rely on the JSON facade being able to convert to these
            // interface types.
            Units = json.Get<IEnumerable<IUnitInfo>>("Units");
            BaseMeasurement = json.Get<IMeasurementInfo>("BaseMeasurement");
        }
    }

    /// <summary>
    /// Model for system responses from the server
    /// </summary>
    public class SystemInfo : ISystemInfo
    {
        /// <summary>
        /// The identifier (typically a URI).
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The units associated with the system
        /// </summary>
        public IEnumerable<IUnitInfo> Units { get; private set; }

        /// <summary>
        /// When getUnit is false, Units stays null; lookup table entries are built this way.
        /// </summary>
        internal SystemInfo(IJsonMapFacade json, bool getUnit = true)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));

            Id = json.Get<string>("@id");
            Name = json.Get<string>("Name");
            if (getUnit)
            {
                var unitsJson = json.Get("Units");
                // The units are lazy and rebuilt from the JSON on each enumeration, and they use
                // the id-only UnitInfo constructor.
                Units = unitsJson.Enumerate().Select(x => new UnitInfo(x));
            }
        }
    }

    /// <summary>
    /// Model for unit responses from the server
    /// </summary>
    public class UnitInfo : IUnitInfo
    {
        /// <summary>
        /// The id.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The display symbol.
        /// </summary>
        public string DisplaySymbol { get; private set; }

        /// <summary>
        /// The symbol.
        /// </summary>
        public string Symbol { get; private set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// A description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The offset.
        /// </summary>
        public double Offset { get; private set; }

        /// <summary>
        /// The scale.
        /// </summary>
        public double Scale { get; private set; }

        /// <summary>
        /// The measurement model.
        /// </summary>
        public IMeasurementInfo MeasurementInfo { get; private set; }

        internal UnitInfo(IJsonMapFacade json, IReadOnlyDictionary<string, IMeasurementInfo> idToMeasurementInfoMap)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));
            Preconditions.ArgumentNotNull(idToMeasurementInfoMap, nameof(idToMeasurementInfoMap));

            Id = json.Get<string>("@id");
            DisplaySymbol = json.Get<string>("DisplaySymbol");
            Symbol = json.Get<string>("Symbol");
            Name = json.Get<string>("Name");
            Description = json.Get<string>("Description");
            Offset = json.Get<double>("Offset");
            Scale = json.Get<double>("Scale");

            // A missing or non-JsonMapImpl "Measurement" leaves MeasurementInfo null.
            if (json.Get("Measurement") is JsonMapImpl jsonMeasurementEntry)
            {
                string jsonMeasurementId = jsonMeasurementEntry.Get<string>("@id");
                // An unknown measurement id also leaves MeasurementInfo null instead of throwing.
                _ = idToMeasurementInfoMap.TryGetValue(jsonMeasurementId, out var measurementInfo);
                MeasurementInfo = measurementInfo;

            }
        }

        /// <summary>
        /// Id-only form: every other property keeps its default (null or 0).
        /// </summary>
        internal UnitInfo(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, nameof(json));

            Id = json.Get<string>("@id");
        }
    }

    /// <summary>
    /// Fetches the unit catalogue: measurements, units, unit systems and the lookup table.
    /// </summary>
    internal class UnitResource : ResourceBase<IUnitResponse>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnitResource(INetworkFacade networkFacade)
            : base(networkFacade)
        {
        }

        /// <summary>
        /// Gets the the resource identifier used by WebAPI for 'UnitResource'
        /// </summary>
        /// <value>
        /// The resource identifier.
        /// </value>
        protected override Uri ResourcePersistentIdentifier => Server.ServerProtocol.UnitPersistentId;

        /// <summary>
        /// Gets the operation identifier used by WebAPI for 'UnitResource'
        /// </summary>
        /// <value>
        /// The operation identifier.
        /// </value>
        protected override Uri OperationPersistentIdentifier => Server.ServerProtocol.UnitsOperationPersistentId;

        /// <summary>
        /// constructs the parsed response
        /// </summary>
        /// <param name="responseContent">content of response</param>
        /// <param name="status">status info</param>
        /// <param name="metadata">ignored</param>
        /// <returns></returns>
        protected override IStrictOption<IUnitResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            Preconditions.ArgumentNotNull(responseContent, nameof(responseContent));
            Preconditions.ArgumentNotNull(metadata, nameof(metadata));

            //
            // Units are dependent on Measurements so we have to construct the measurements first so that
            // the units can be constructed with a valid link to the measurements
            var measurements = responseContent.Get("Measurements");
            // The map is built eagerly, before the units, so every unit can resolve its
            // measurement; a duplicate measurement id throws here.
            var measurementsMap = GetMeasurementInfoMap(measurements.Enumerate().Select(e => new MeasurementInfo(e)));

            var units = responseContent.Get("Units");
            // The unit, system and lookup sequences stay lazy until UnitResponse enumerates them.
            var unitsWithMeasurements = units.Enumerate().Select(e => new UnitInfo(e, measurementsMap));

            var systems = responseContent.Get("Systems");
            var unitsOfSystem = systems.Enumerate().Select(u => new SystemInfo(u));

            var lookupTable = responseContent.Get("LookupTable");
            var lookupTableEntries = lookupTable.Enumerate().Select(l => new LookupTableEntry(l));

            // The measurements handed to the response are a second, separate set of instances, not
            // the ones in measurementsMap, so a unit's MeasurementInfo is not reference-equal to
            // the matching entry from GetMeasurements.
            var unitResponse = new UnitResponse(unitsWithMeasurements, measurements.Enumerate().Select(e => new MeasurementInfo(e)), unitsOfSystem, lookupTableEntries);
            return StrictOption.Some(unitResponse);
        }
        
        /// <summary>
        /// build a map from the measurement id to measurement info
        /// </summary>
        private Dictionary<string, IMeasurementInfo> GetMeasurementInfoMap([NotNull] IEnumerable<IMeasurementInfo> measuremntInfos)
        {
            // ToDictionary throws ArgumentException on a duplicate id.
            return measuremntInfos.ToDictionary(measurementInfo => measurementInfo.Id);
        }
    }
}
