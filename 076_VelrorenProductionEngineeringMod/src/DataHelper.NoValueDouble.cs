namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class DataHelper
    {
        /// <summary>
        /// The engine's "no value" for a double (124's skin values and test data flashes).
        /// </summary>
        public const double NoValueDouble = -1e+31;
    }
}
