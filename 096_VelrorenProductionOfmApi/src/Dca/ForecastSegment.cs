using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Api.Dca
{
    /// <summary>
    /// One segment of a saved forecast: its method, its place in the schedule, its parameters
    /// looked up by name, and its reserve.
    /// </summary>
    public class ForecastSegment
    {
        public ForecastSegment(ForecastMethod method, int index, IList<ForecastParameter> parameters, double reserve)
        {
            Method = method;
            Index = index;
            Parameters = parameters ?? new List<ForecastParameter>();
            Reserve = reserve;
        }

        public ForecastMethod Method { get; }

        public int Index { get; }

        public IList<ForecastParameter> Parameters { get; }

        public double Reserve { get; }

        /// <summary>
        /// The parameter of that name, null when the segment has none.
        /// </summary>
        public ForecastParameter GetParameter(string name)
        {
            return Parameters.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// Sets the value and unit of the parameter of that name, adding the parameter when the
        /// segment has none.
        /// </summary>
        public void SetParameter(string name, double value, string unit)
        {
            var parameter = GetParameter(name);
            if (parameter == null)
            {
                Parameters.Add(new ForecastParameter(name, name, value, unit));
                return;
            }

            parameter.Value = value;
            parameter.Unit = unit;
        }
    }
}
