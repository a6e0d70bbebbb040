// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that its callers use.
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// A chart data item whose values are named at run time (series bind to Property[name]).
    /// </summary>
    public class PropertyBag
    {
        public Dictionary<string, object> Property { get; } = new Dictionary<string, object>();
    }
}
