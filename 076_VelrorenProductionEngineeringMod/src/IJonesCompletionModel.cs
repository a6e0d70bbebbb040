/*
 * Stores two coefficient pairs, A and B for gas and A and B for liquid, together with an
 * IsGasModel flag. Both pairs stay settable whatever the flag holds.
 */
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IJonesCompletionModel
    {
        double GasCoefficientA
        {
            get;
            set;
        }

        double GasCoefficientB
        {
            get;
            set;
        }

        bool IsGasModel
        {
            get;
            set;
        }

        double LiquidCoefficientA
        {
            get;
            set;
        }

        double LiquidCoefficientB
        {
            get;
            set;
        }
    }
}
