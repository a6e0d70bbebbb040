/*
 * Well status button command that passes its well head to the base with the Conventional status
 * type.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class ConventionalWellButtonCommand : WellStatusButtonCommand
    {
        public ConventionalWellButtonCommand(WellHead wellHead):base(wellHead, SupportedStatusType.Conventional)
        {
        }
    }
}
