using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>Builds a straight connection (a connector) from its start to its end.</summary>
    public sealed class InsertSingleSegmentConnectionBehavior : InsertConnectionBehaviorBase
    {
        public InsertSingleSegmentConnectionBehavior(IEventHandlerHost host, IModel model, IModuleStateManager stateManager, IKeyboardWrapper keyboard, IConnectionBuilderStrategy strategy)
            : base(host, model, stateManager, keyboard, strategy)
        {
        }

        protected override bool AllowsInternalPoints => false;
    }
}
