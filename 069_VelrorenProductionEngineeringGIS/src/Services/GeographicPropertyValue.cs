/*
 * Holds bool, int, double or int-based enum values in Intrinsic, and anything else in Object.
 */
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public class GeographicPropertyValue
    {
        public IntrinsicPropertyValue Intrinsic;
        public object Object;
    }
}
