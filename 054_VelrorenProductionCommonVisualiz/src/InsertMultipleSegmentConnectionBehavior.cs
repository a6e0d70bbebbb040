using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>Builds a connection of several segments: clicks on empty ground between its ends add bends.</summary>
    public sealed class InsertMultipleSegmentConnectionBehavior : InsertConnectionBehaviorBase
    {
        public InsertMultipleSegmentConnectionBehavior(IEventHandlerHost host, IModel model, IModuleStateManager stateManager, IKeyboardWrapper keyboard, IConnectionBuilderStrategy strategy)
            : base(host, model, stateManager, keyboard, strategy)
        {
        }

        protected override bool AllowsInternalPoints => true;
    }
}
