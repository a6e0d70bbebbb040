using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>The gas-lift design task's view model: its operation on one branch and the boundary conditions of its completions.</summary>
    public class GLDesignViewModel : GaslifOperationViewModelBase<GLDesignOperation>
    {
        private readonly GLDesignOperation _operation;

        public GLDesignViewModel(GLDesignOperation operation)
            : base(operation)
        {
            _operation = operation;
            _wellHead = operation.Producer as WellHead;
        }

        public override ImageSource Image => ImageKey.TaskGasliftDesign.ToImageSource();

        public override string Title => CoreStrings.GasliftDesignTask_Label;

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
