using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>How a view docked in the shell floats.</summary>
    public enum FloatingStatus
    {
        None,
        Floating
    }

    /// <summary>
    /// The view model's part in the model's validation: after each validation run of the
    /// validation service, a view model that shows the validation system's errors keeps the issues
    /// that concern it, reports their messages as its properties' errors and refreshes those
    /// properties.
    /// </summary>
    public abstract partial class ViewModel
    {
        private List<ValidationIssue> _validationIssues = new List<ValidationIssue>();

        protected ViewModel()
        {
            var validationService = ServiceDirectory.GetService<IValidationService>();
            if (validationService != null)
                RegisterSubscription(new ValidationCompletedSubscription(validationService, (sender, e) => OnValidationCompleted(sender, e), true));
        }

        /// <summary>How the view of this view model floats in the shell.</summary>
        public virtual FloatingStatus FloatingStatus => FloatingStatus.None;

        /// <summary>Whether the view keeps the keyboard focus when it is activated again.</summary>
        public virtual bool ShouldRetainFocusOnActivate => false;

        /// <summary>Whether the validation system's issues are shown as this view model's property errors.</summary>
        protected virtual bool SupportsValidationSystemErrors => false;

        /// <summary>The properties that the validation system's issues are shown on.</summary>
        protected virtual IEnumerable<string> ViewModelProperties => Enumerable.Empty<string>();

        /// <summary>The issues of a validation run that concern this view model.</summary>
        protected virtual IEnumerable<ValidationIssue> GetRelevantIssues(ValidateArgs e) => Enumerable.Empty<ValidationIssue>();

        /// <summary>The issues of the last validation run that concern this view model.</summary>
        protected IReadOnlyList<ValidationIssue> ValidationIssues => _validationIssues;

        /// <summary>Runs after each validation run of the validation service.</summary>
        protected virtual void OnValidationCompleted(object sender, ValidateArgs e)
        {
            if (!SupportsValidationSystemErrors || e?.Issues == null)
                return;
            _validationIssues = GetRelevantIssues(e).ToList();
            foreach (var property in ViewModelProperties.ToList())
                OnPropertyChanged(property);
        }

        /// <summary>The joined messages of the last run's issues on a property, or null when it has none.</summary>
        protected string GetValidationSystemError(string propertyName)
        {
            var messages = _validationIssues.Where(issue => issue.Property == propertyName).Select(issue => issue.Message).ToList();
            return messages.Count == 0 ? null : string.Join(System.Environment.NewLine, messages);
        }
    }
}
