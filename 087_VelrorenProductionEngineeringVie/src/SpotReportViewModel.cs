/*
 * Presents a SpotReport for editing and adds a downhole location editor when the report's location
 * is downhole. Errors come from two sources. One is messages cached from the validation service's
 * completed event, for issues owned by this report. The other is a local check that the custom
 * keywords and custom report name are not empty. After each validation run, notifications for the
 * names in _spotReportProperties are raised at background dispatcher priority so bound fields
 * re-query their errors.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views
{
    public class SpotReportViewModel : DomainObjectPropertyBagViewModel<SpotReport>
    {
        protected readonly Dictionary<string, string> _propertyErrors = new Dictionary<string, string>();
        /// <summary>
        /// Lists the three property names re-raised after each validation run.
        /// </summary>
        private static readonly HashSet<string> _spotReportProperties = new HashSet<string>();
        static SpotReportViewModel()
        {
            _spotReportProperties.Add(nameof(SpotReport.CustomKeywords));
            _spotReportProperties.Add(nameof(SpotReport.CustomReportName));
            _spotReportProperties.Add(nameof(SpotReport.Name));
        }

        public SpotReportViewModel(SpotReport model)
        : base(model)
        {
            if (model.Location is DownholeLocation downholeLocation)
            {
                LocationViewModel = RegisterContent(new DownholeEquipmentLocationViewModel(downholeLocation, model));
            }

            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        public override ImageSource Image => ImageKey.SpotReport.ToImageSource();

        /// <summary>
        /// A cached validation message wins. Otherwise only CustomKeywords and CustomReportName are
        /// checked locally. For example, an empty CustomReportName with no cached message returns
        /// the must-be-specified text.
        /// </summary>
        private string ValidationPropertyError(string propertyName)
        {
            if (_propertyErrors.ContainsKey(propertyName))
            {
                return _propertyErrors[propertyName];
            }

            if (!IsCustomKeywordOrCustomName(propertyName))
            {
                return string.Empty;
            }

            if (propertyName.Equals(nameof(SpotReport.CustomKeywords)) && string.IsNullOrEmpty(DataSource.CustomKeywords))
            {
                return CoreResourceStrings.Validation_MustBeSpecified;
            }

            if (propertyName.Equals(nameof(SpotReport.CustomReportName)) && string.IsNullOrEmpty(DataSource.CustomReportName))
            {
                return CoreResourceStrings.Validation_MustBeSpecified;
            }

            return string.Empty;
        }

        /// <summary>
        /// base.GetPropertyError is not consulted, so only the cached and local checks apply.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            return ValidationPropertyError(propertyName);
        }

        private bool IsCustomKeywordOrCustomName(string name)
        {
            return name.Equals(nameof(SpotReport.CustomKeywords)) || name.Equals(nameof(SpotReport.CustomReportName));
        }

        /// <summary>
        /// Clears the cache and Errors even when Issues is null. It keeps only issues owned by
        /// DataSource, with the last message per property winning, then defers notification to
        /// background priority.
        /// </summary>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            _propertyErrors.Clear();
            Errors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            var issuesForThis = e.Issues.Where(x => x.PropertyOwner == DataSource);

            foreach (var item in issuesForThis)
            {
                var key = item.Property;
                _propertyErrors[key] = item.Message;
            }

            this.BeginInvoke(TriggerValidationErrors, System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Only the three listed names are raised, so a cached error on any other property appears
        /// only when that property is raised elsewhere.
        /// </summary>
        protected void TriggerValidationErrors()
        {
            foreach (string name in _spotReportProperties)
            {
                OnPropertyChanged(name);
            }
        }
    }
}
