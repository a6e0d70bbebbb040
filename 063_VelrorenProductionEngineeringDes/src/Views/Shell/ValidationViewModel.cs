namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// The model's validation issues list: the issues of the validation service's last run, and the
    /// way to the one the user picks through the navigator registered for its item's type.
    /// </summary>
    public class ValidationViewModel : ViewModel
    {
        private IReadOnlyList<ValidationIssue> issues = new List<ValidationIssue>();

        public ValidationViewModel()
        {
            this.NavigateToSelectedIssueCommand = new RelayCommand(NavigateToIssue, parameter => parameter is ValidationIssue);
        }

        /// <inheritdoc/>
        public override string Title => CoreStrings.Issues;

        /// <summary>
        /// Gets the issues of the last validation run.
        /// </summary>
        public IReadOnlyList<ValidationIssue> Issues
        {
            get => this.issues;
            private set
            {
                this.issues = value;
                this.OnPropertyChanged(nameof(this.Issues));
            }
        }

        /// <summary>
        /// Gets the command that shows the view of the issue given as its parameter.
        /// </summary>
        public ICommand NavigateToSelectedIssueCommand { get; }

        /// <inheritdoc/>
        protected override void OnValidationCompleted(object sender, ValidateArgs e)
        {
            base.OnValidationCompleted(sender, e);
            if (e?.Issues != null)
            {
                this.Issues = e.Issues.ToList();
            }
        }

        private static void NavigateToIssue(object parameter)
        {
            var issue = parameter as ValidationIssue;
            if (issue?.RootItem != null)
            {
                ServiceDirectory.GetService<IValidationIssueNavigator>(issue.RootItem)?.Navigate(issue);
            }
        }
    }
}
