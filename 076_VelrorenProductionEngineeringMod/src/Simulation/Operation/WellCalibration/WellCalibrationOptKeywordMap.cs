/*
 * Maps each calibration parameter key to its opt keyword through the inherited string dictionary,
 * while a private dictionary keeps the WellCalibrationParameterFactor under the same key. Add
 * fills both, and GetParameterNameAndMeasurement later turns a key into a name, measurement and
 * DurableId from that factor.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
  public class WellCalibrationOptKeywordMap : Dictionary<string, string>
  {
    private readonly Dictionary<string, WellCalibrationParameterFactor> map = new Dictionary<string, WellCalibrationParameterFactor>();

    public void Add(WellCalibrationParameterFactor parameterFactor, string optKey)
    {
      // The factor map is written first, so a duplicate key throws before the keyword entry is
      // added.
      this.map.Add(parameterFactor.ParameterKey, parameterFactor);
      this.Add(parameterFactor.ParameterKey, optKey);
    }

    /// <returns>ParameterName, Measurement, DurableId</returns>
    public (string, string, DurableId) GetParameterNameAndMeasurement(string parameterKey)
    {
      // Both an unknown key and a factor with no property key fall back to the raw key, an empty
      // measurement and DurableId.Empty.
      if (!this.map.TryGetValue(parameterKey, out var factor))
      {
        return (parameterKey, "", DurableId.Empty);
      }
      var key = factor.GetWellCalibrationPropertyKey();
      if (key != null)
      {
        return (key.Name, key.Measurement, key.DurableId);
      }
      return (parameterKey, "", DurableId.Empty);
    }
  }
}
