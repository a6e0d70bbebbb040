using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    /// <summary>The design results of a gas-lift design run, read once through its results provider.</summary>
    public class GLDesignResultsViewModel : DomainObjectViewModel<TaskExecution>
    {
        private readonly string title;
        private GLDesignResults results;

        public GLDesignResultsViewModel(TaskExecution taskExecution, IGLDesignResultsProvider resultsProvider, string title)
            : base(taskExecution)
        {
            this.title = title;
            resultsProvider.RetrieveResults(r => Results = r);
        }

        public override string Title => title;

        public GLDesignResults Results
        {
            get => results;
            private set
            {
                results = value;
                OnPropertyChanged(nameof(Results));
            }
        }
    }
}
