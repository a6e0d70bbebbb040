/*
 * Two-level lookup of property descriptions, keyed first by an outer name and then by property
 * name.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration;

public class WellCalibrationResultsDataMap : Dictionary<string, Dictionary<string, WellCalibrationPropertyDescription>>
{
    /// <summary>
    /// Inserts an empty inner map on first request, so later calls share it.
    /// </summary>
    public Dictionary<string, WellCalibrationPropertyDescription> GetOrCreate(string key)
    {
        if (!TryGetValue(key, out var map))
        {
            map = new Dictionary<string, WellCalibrationPropertyDescription>();
            this[key] = map;
        }

        return map;
    }
}
