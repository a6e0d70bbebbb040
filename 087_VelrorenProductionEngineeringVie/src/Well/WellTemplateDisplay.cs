/*
 * Pairs a template well head with the name shown for it. Both are set by the constructor and can
 * later be replaced through plain properties with no checks.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class WellTemplateDisplay
    {
        private WellHead _templateWell;
        private string _displayName;

        public WellHead TemplateWell
        {
            get => _templateWell;
            set => _templateWell = value;
        }

        public string DisplayName
        {
            get => _displayName;
            set => _displayName = value;
        }

        public WellTemplateDisplay(WellHead templateWell, string displayName)
        {
            _templateWell = templateWell;
            _displayName = displayName;
        }
    }
}
