using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;

namespace DataAPI
{
    /// <summary>
    /// The master list of the Deviations view: one row per wellbore, showing whether it has a
    /// survey; selecting a row shows the survey entries.
    /// </summary>
    internal class DeviationCollection : IEnumerable<WellboreDeviation>
    {
        private readonly List<WellboreDeviation> _deviations;

        public DeviationCollection(IEnumerable<Wellbore> wellbores)
        {
            _deviations = wellbores.Select(w => new WellboreDeviation(w)).ToList();
        }

        public IEnumerator<WellboreDeviation> GetEnumerator()
        {
            return _deviations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
