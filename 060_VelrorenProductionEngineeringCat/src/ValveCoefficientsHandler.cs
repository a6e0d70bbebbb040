using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// A catalog flow control valve's coefficients as the model's valve data takes them
    /// (SetCoefficientsAndResetPosition), in position order. Written for its callers, the web
    /// API's catalog manager (088) and the desktop's flow control valve view (087).
    /// </summary>
    public class ValveCoefficientsHandler
    {
        public ValveCoefficientsHandler(FCValve valve)
        {
            Coefficients = valve.GetCoefficients()
                .Select(c => new FlowControlValveCoefficientData(c.Position, c.OpeningArea, c.LiquidFlowCoefficient, c.GasFlowCoefficient))
                .ToList();
        }

        public IEnumerable<FlowControlValveCoefficientData> Coefficients { get; }
    }
}
