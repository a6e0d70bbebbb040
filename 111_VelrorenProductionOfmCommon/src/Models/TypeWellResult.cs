// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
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

        public List<string> Entities { get; set; }

        public string Frequency { get; set; }

        public string LastUpdatedBy { get; set; }

        public DateTime TimeStamp { get; set; }

        public List<TypeWellResultSegment> Segments { get; set; }
    }

    /// <summary>
    /// One segment of a type well: its place, its decline method and its parameters.
    /// </summary>
    public class TypeWellResultSegment
    {
        public int Index { get; set; }

        public ForecastMethod RegressionName { get; set; }

        public List<ForecastParameter> Parameters { get; set; }
    }
}
