// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A saved type well: its identifier, the entities and category it was built from, and its
    /// forecast segments.
    /// </summary>
    public class TypeWellResult
    {
        public TypeWellIdentifier Identifier { get; set; }

        public string Category { get; set; }

        public IEnumerable<string> Entities { get; set; }

        public string Frequency { get; set; }

        public string LastUpdatedBy { get; set; }

        public DateTime TimeStamp { get; set; }

        public List<TypeWellResultSegment> Segments { get; set; }

        /// <summary>
        /// The variable the wells' rates were normalized by, or empty.
        /// </summary>
        public string NormalizationVariable { get; set; }

        /// <summary>How the type well's curve was fitted (for example "Arps").</summary>
        public string RegressionMethod { get; set; }

        public string Comments1 { get; set; }

        public string Comments2 { get; set; }

        public string Comments3 { get; set; }

        public string Comments4 { get; set; }

        public string Comments5 { get; set; }

        public string Comments6 { get; set; }

        public string Comments7 { get; set; }

        public string Comments8 { get; set; }

        /// <summary>
        /// Months from the first segment's start to the last segment's end.
        /// </summary>
        public double Duration { get; set; }

        public double? Eur { get; set; }

        public string Eur_unit { get; set; }

        /// <summary>
        /// (elapsed month, rate) over all segments.
        /// </summary>
        public IEnumerable<Tuple<double, double>> Values { get; set; }

        /// <summary>
        /// (elapsed month, cumulative volume) over all segments.
        /// </summary>
        public IEnumerable<Tuple<double, double>> CumulativeValues { get; set; }
    }

    /// <summary>
    /// One segment of a type well: its place, its decline method and its parameters.
    /// </summary>
    public class TypeWellResultSegment : IDisposable
    {
        public int Index { get; set; }

        public ForecastMethod RegressionName { get; set; }

        public List<ForecastParameter> Parameters { get; set; }
    
        /// <summary>
        /// The parameter of that name (ti, te, qi, Di, b, Reserve, ...), or null.
        /// </summary>
        public ForecastParameter GetParameter(string name)
        {
            return Parameters?.FirstOrDefault(p => p.Name == name);
        }

        public void Dispose()
        {
            Parameters?.Clear();
        }
    }
}
