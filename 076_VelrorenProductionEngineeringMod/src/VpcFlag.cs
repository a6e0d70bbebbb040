/*
 * Reports whether the current workspace model uses VPC for gas lift, reading the setting again on
 * every call.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class VpcFlag
    {
        public static bool IsVpcActive()
        {
            return DataHelper.GetCurrentWorkspaceModel().UseVPCForGasLift;
        }
    }
}
