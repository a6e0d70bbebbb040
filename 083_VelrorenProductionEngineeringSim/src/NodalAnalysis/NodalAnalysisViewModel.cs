using System.Windows.Media;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.NodalAnalysis
{
    /// <summary>The nodal analysis task's view model: its operation on one branch, whose boundary conditions are loaded from the model again on the task's command.</summary>
    public class NodalAnalysisViewModel : SingleBranchTaskViewModel
    {
        private readonly NodalAnalysisOperation _operation;

        public NodalAnalysisViewModel(NodalAnalysisOperation operation)
            : base(operation)
        {
            _operation = operation;
        }

        public override ImageSource Image => ImageKey.TaskNodalAnalysis.ToImageSource();

        public override string Title => CoreStrings.NodalAnalysis;

        protected override void OnPopulateTaskFromModel()
        {
            _operation.InsideTransaction(transaction => _operation.ReLoadBoundaryConditionsFromModel());
        }

        /// <summary>The task writes nothing back to the model (its update-back command stays disabled).</summary>
        protected override void OnUpdateBackFromTaskToModel()
        {
        }
    }
}
