/*
 * Database row holding one valve position's opening area and liquid and gas flow coefficients. Its
 * editability follows from the parent valve's user-defined flag and from the position.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class FCValveCoefficient : IFCValveCoefficient
    {
        public int CoefficientId { get; set; }
        public int FCValveId { get; set; }
        public int Position { get; set; }
        public double OpeningArea { get; set; }
        public double LiquidFlowCoefficient { get; set; }
        public double GasFlowCoefficient { get; set; }

        public virtual FCValve FCValve { get; set; }

        /// <summary>
        /// This reads through the navigation property, so it depends on the parent valve being
        /// loaded.
        /// </summary>
        public bool UserDefined => FCValve.UserDefined == 1;

        /// <summary>
        /// Example: on a user-defined valve, position 0 is not editable but position 3 is. On any
        /// valve that is not user defined, no position is editable.
        /// </summary>
        public bool IsCoefficientEditable => UserDefined && Position != 0;
    }
}
