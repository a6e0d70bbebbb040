/*
 * Enumerates the sequence given at construction directly, without copying it, so later changes to
 * that sequence show through.
 */
using System.Collections;

namespace DataAPI
{
    class WellboreCollection : IEnumerable
    {
        readonly IEnumerable _wellbores;

        public WellboreCollection(IEnumerable wellbores)
        {
            _wellbores = wellbores;
        }

        public IEnumerator GetEnumerator()
        {
            return _wellbores.GetEnumerator();
        }
    }
}
