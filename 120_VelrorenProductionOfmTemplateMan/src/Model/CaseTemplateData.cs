/*
 * Pairs a case name with a forecast template view model and raises PropertyChanged when either one
 * is replaced, so bound views can refresh. Both setters return early when the new value equals the
 * current one, so only real changes are announced.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.TemplateManager.Model 
{
    public class CaseTemplateData: INotifyPropertyChanged
    {
        public CaseTemplateData(string caseName, ForecastTemplateViewModel template)
        {
            // The constructor writes the backing fields directly rather than the properties, so
            // building an instance raises no PropertyChanged.
            caseNameBackingField = caseName;
            templateBackingField = template;
        }

        private string caseNameBackingField;
        public string CaseName
        {
            get { return caseNameBackingField; }
            set
            {
                if (caseNameBackingField == value)
                {
                    return;
                }

                caseNameBackingField = value;
                OnPropertyChanged();
            }
        }

        private ForecastTemplateViewModel templateBackingField;
        public ForecastTemplateViewModel Template
        {
            get { return templateBackingField; }
            set
            {
                if (templateBackingField == value)
                {
                    return;
                }

                templateBackingField = value;
                OnPropertyChanged();
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the ?. skips the call. CallerMemberName fills in the calling
            // property's name, for example "CaseName" when called from that setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
