/*
 * Holds the outcome of a well head import as an optional link to a well head. The caller passes
 * the option in whole, and it can be set again afterwards.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
	internal class WellHeadImportResponse : IWellHeadImportResponse
    {
        public IStrictOption<IWebApiLink> WellHeadLink { get; set; }

	    public WellHeadImportResponse(IStrictOption<IWebApiLink> link)
	    {
	        WellHeadLink = link;
	    }
	}
}
