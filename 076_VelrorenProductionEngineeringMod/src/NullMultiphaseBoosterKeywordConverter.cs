/*
 * Keyword converter that ignores its provider and its ambient temperature and velocity, and
 * returns empty strings for both the keywords and the main code.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class NullMultiphaseBoosterKeywordConverter : IMultiphaseBoosterKeywordConverter
    {
        public string ToKeywords(ISubcodeProvider provider, double ambientTemp, double ambientVelocity)
        {
            return string.Empty;
        }

        public string MainCode
        {
            get { return string.Empty; }
        }
    }
}
