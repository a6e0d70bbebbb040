/*
 * Holds a result profile and an auxiliary report object so that callers can test whether other
 * instances match them by their identifying fields rather than by reference. The title is always
 * an empty string.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class AuxilaryViewModel : ViewModel
    {
        protected readonly ResultProfile resultProfile;
        protected readonly IAuxiliaryReportObject reportObject;

        public AuxilaryViewModel(ResultProfile resultProfile, IAuxiliaryReportObject reportObject)
        {
            this.reportObject = reportObject;
            this.resultProfile = resultProfile;
        }

        public override string Title => string.Empty;

        public bool HasResultProfile(ResultProfile other)
        {
            // A null on either side means no match; otherwise Id, Key and Name must all be equal.
            return other != null && resultProfile != null && 
                   resultProfile.Id == other.Id &&
                   resultProfile.Key == other.Key &&
                   resultProfile.Name == other.Name;
        }

        public bool HasAuxilaryObject(IAuxiliaryReportObject other)
        {
            // Only Key and Name are compared here; there is no Id check and no null check.
            return reportObject.Key == other.Key &&
                   reportObject.Name == other.Name;
        }
    }
}
