using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>The gas-lift deepest injection point task's view model: its operation on one branch and the boundary conditions of its completions.</summary>
    public class GLDipViewModel : GaslifOperationViewModelBase<GLDipOperation>
    {
        private readonly GLDipOperation _operation;

        public GLDipViewModel(GLDipOperation operation)
            : base(operation)
        {
            _operation = operation;
            _wellHead = operation.Producer as WellHead;
        }

        public override ImageSource Image => ImageKey.TaskGasliftDip.ToImageSource();

        public override string Title => CoreStrings.GasliftDeepestInjectionPointTask_Label;

        protected override void SetOperationDefaultValues(WellHead wellHead, bool forceIt)
        {
            _operation.SetOperationDefaultValues(wellHead, forceIt);
        }

        /// <summary>The task writes nothing back to the model (its update-back command stays disabled).</summary>
        protected override void OnUpdateBackFromTaskToModel()
        {
        }
    }
}
