using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>The gas-lift response curves task's view model: its operation on one branch, the boundary conditions of its completions, and the sensitivities that the response curves need values of.</summary>
    public class GLResponseViewModel : GaslifOperationViewModelBase<GLResponseOperation>
    {
        private readonly GLResponseOperation _operation;

        public GLResponseViewModel(GLResponseOperation operation)
            : base(operation)
        {
            _operation = operation;
            _wellHead = operation.Producer as WellHead;
        }

        public override ImageSource Image => ImageKey.TaskGasliftResponse.ToImageSource();

        public override string Title => CoreStrings.GasliftResponseTask_Label;

        /// <summary>True when the minimum valve pressure drop is a sensitivity without values.</summary>
        public bool MinValveDPCountInvalid => _operation.MinValveDPSensitivity != null && _operation.MinValveDPValuesCount == 0;

        /// <summary>True when the surface pressure is a sensitivity without values.</summary>
        public bool PressureCountInvalid => _operation.SurfacePressureSensitivity != null && _operation.PressureValuesCount == 0;

        /// <summary>True when the gas rate sensitivity has no values.</summary>
        public bool GasRateValuesCountInvalid => _operation.GasRateValuesCount == 0;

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
