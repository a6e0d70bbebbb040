/*
 * Holds one immutable row of flow control valve data: an integer position with its opening area
 * and separate liquid and gas flow coefficients. The constructor sets all four values and
 * read-only getters expose them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class FlowControlValveCoefficientData
    {
        readonly int _position;
        readonly double _openingArea;
        readonly double _liquidFlowCoefficient;
        readonly double _gasFlowCoefficient;

        /// <summary>
        /// Values are stored exactly as given, with no range or sign checks, so any validation
        /// falls to whoever builds the row.
        /// </summary>
        public FlowControlValveCoefficientData(int position, double openingArea, double liquidFlowCoefficient, double gasFlowCoefficient)
        {
            _position = position;
            _openingArea = openingArea;
            _liquidFlowCoefficient = liquidFlowCoefficient;
            _gasFlowCoefficient = gasFlowCoefficient;
        }

        public int Position
        {
            get
            {
                return _position;
            }
        }

        public double OpeningArea
        {
            get
            {
                return _openingArea;
            }
        }

        public double LiquidFlowCoefficient
        {
            get
            {
                return _liquidFlowCoefficient;
            }
        }

        public double GasFlowCoefficient
        {
            get
            {
                return _gasFlowCoefficient;
            }
        }
    }
}
