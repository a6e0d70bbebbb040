/*
 * Holds one parsed units reply and answers queries on it. The constructor copies units,
 * measurements and systems into dictionaries keyed by their Id, and copies lookup table entries
 * into a list. The getters then hand back these stored collections, and the two id lookups wrap a
 * hit or a miss in a StrictOption. Every input sequence is walked exactly once, inside the
 * constructor. After that nothing changes the stored state.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.System;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Units
{
    /// <summary>
    /// Units response model
    /// </summary>
    public class UnitResponse : IUnitResponse
    {
        /// <summary>
        /// catalog of units
        /// </summary>
        private Dictionary<string, IUnitInfo> _idUnitsMappings;

        /// <summary>
        /// catalog of measurements
        /// </summary>
        private Dictionary<string, IMeasurementInfo> _idMeasurementsMappings;

        /// <summary>
        /// catalog of systems
        /// </summary>
        private Dictionary<string, ISystemInfo> _idSystemsMappings;

        /// <summary>
        /// lookup
        /// </summary>
        private List<ILookupTableEntry> _idLookupTableEntries;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="units">Units</param>
        /// <param name="measurements">Measurements</param>
        /// <param name="systems">Systems</param>
        /// <param name="lookupTableEntries">LookupTable</param>
        public UnitResponse(
                IEnumerable<IUnitInfo> units
                , IEnumerable<IMeasurementInfo> measurements
                , IEnumerable<ISystemInfo> systems
                , IEnumerable<ILookupTableEntry> lookupTableEntries)
        {
            // Each of the four sequences must be non-null. An empty sequence is fine and leaves
            // the matching collection empty.
            Preconditions.ArgumentNotNull(units, nameof(units));
            Preconditions.ArgumentNotNull(measurements, nameof(measurements));
            Preconditions.ArgumentNotNull(systems, nameof(systems));
            Preconditions.ArgumentNotNull(lookupTableEntries, nameof(lookupTableEntries));

            // Units are keyed by Id, so GetUnitById can find one without a scan.
            _idUnitsMappings = new Dictionary<string, IUnitInfo>();
            foreach (var unit in units)
            {
                // TryAdd keeps the first unit for a given Id and silently drops later duplicates.
                // A unit whose Id is null makes Dictionary throw ArgumentNullException.
                _idUnitsMappings.TryAdd(unit.Id, unit);
            }

            _idMeasurementsMappings = new Dictionary<string, IMeasurementInfo>();
            foreach (var measurement in measurements)
            {
                // Unlike units, Add throws ArgumentException on a duplicate measurement Id, so one
                // repeated id fails the whole construction.
                _idMeasurementsMappings.Add(measurement.Id, measurement);
            }

            _idSystemsMappings = new Dictionary<string, ISystemInfo>();
            foreach (var system in systems)
            {
                // Systems follow the same rule as measurements: a duplicate Id throws instead of
                // being skipped.
                _idSystemsMappings.Add(system.Id, system);
            }

            // Entries are copied rather than kept as the caller's sequence. A lazily evaluated
            // input is therefore run once here and not again on every GetLookupTableEntries call.
            _idLookupTableEntries = new List<ILookupTableEntry>();
            foreach (var lookupEntry in lookupTableEntries)
            {
                _idLookupTableEntries.Add(lookupEntry);
            }
        }

        /// <summary>
        /// Gets all the units
        /// </summary>
        public IEnumerable<IUnitInfo> GetUnits()
        {
            // This returns the dictionary's live Values view rather than a copy. It holds one unit
            // per distinct Id.
            return _idUnitsMappings.Values;
        }

        /// <summary>
        /// Gets all measurements
        /// </summary>
        public IEnumerable<IMeasurementInfo> GetMeasurements()
        {
            return _idMeasurementsMappings.Values;
        }

        /// <summary>
        /// Gets all systems
        /// </summary>
        public IEnumerable<ISystemInfo> GetSystems()
        {
            return _idSystemsMappings.Values;
        }

        /// <summary>
        /// gets all the lookup table entries
        /// </summary>
        public IEnumerable<ILookupTableEntry> GetLookupTableEntries()
        {
            // The list is returned in input order, and duplicates are kept because entries have no
            // key.
            return _idLookupTableEntries;
        }

        /// <summary>
        /// Gets the unit by id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public IStrictOption<IUnitInfo> GetUnitById(string id)
        {
            // On a miss, TryGetValue leaves Info null, which is turned into None. A null id throws
            // ArgumentNullException instead.
            _ = _idUnitsMappings.TryGetValue(id, out var Info);
            return (Info != null) ? StrictOption.Some<IUnitInfo>(Info) : StrictOption.None<IUnitInfo>();
        }

        /// <summary>
        /// Gets the measurement identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public IStrictOption<IMeasurementInfo> GetMeasurementById(string id)
        {
            _ = _idMeasurementsMappings.TryGetValue(id, out var Info);
            // Works the same as GetUnitById: a missing id gives None, and a null id throws.
            return (Info != null) ? StrictOption.Some<IMeasurementInfo>(Info) : StrictOption.None<IMeasurementInfo>();
        }

    }
}
