using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Refreshes the open model's production data from its operational data address, with the
    /// signed-in user's token and data partition; without a signed-in user nothing is fetched.
    /// </summary>
    internal class UpdateProductionDataService : IUpdateProductionDataService
    {
        public void Update(string operationalDataUrl, string modelType)
        {
            var authManager = ServiceDirectory.GetService<IAuthManager>();
            if (authManager == null || !authManager.IsAuthorized)
            {
                NuLogger.Error("Production data update: not signed in to the cloud.");
                return;
            }

            var tokenInfo = authManager.GetTokenInfo();
            // The manager logs what it updated and what failed; the study name and app key fall
            // back to its defaults.
            ProductionDataManager.Update(modelType, null, operationalDataUrl, tokenInfo?.DataPartitionId, tokenInfo?.Token, null);
        }
    }
}
