/*
 * Holds one find result as a link, which is set in the constructor and not changed afterwards.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Search
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

    internal class FindResponseEntry : IFindResponseEntry
    {
        public FindResponseEntry(IWebApiLink link)
        {
            Link = link;
        }

        public IWebApiLink Link { get; private set; }
    }
}
