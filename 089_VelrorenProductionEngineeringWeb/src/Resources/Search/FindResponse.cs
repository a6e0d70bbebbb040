/*
 * Exposes a set of find results as an enumerable of entries. It holds the sequence it was given
 * without copying, so both enumerators walk that same sequence each time.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Search
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

    internal class FindResponse : IFindResponse
    {
        private readonly IEnumerable<IFindResponseEntry> _entries;

        public FindResponse(IEnumerable<IFindResponseEntry> entries)
        {
            _entries = entries;
        }

        public IEnumerator<IFindResponseEntry> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _entries.GetEnumerator();
        }
    }
}
