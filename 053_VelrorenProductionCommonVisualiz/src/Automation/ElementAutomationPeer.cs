using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Automation
{
    /// <summary>
    /// UI automation peer of one element of the scene; the root element stands in for the canvas
    /// and falls back on the canvas's own peer for what the scene can't tell.
    /// </summary>
    internal sealed class ElementAutomationPeer : AutomationPeer
    {
        private readonly IAutomationElementStrategy _strategy;
        private readonly IAutomationCrawler _crawler;
        private readonly IScreenProjector _projector;
        private readonly AutomationPeer _basePeer;

        public ElementAutomationPeer(IAutomationElementStrategy strategy, IAutomationCrawler crawler, IScreenProjector projector, AutomationPeer basePeer)
        {
            _strategy = strategy;
            _crawler = crawler;
            _projector = projector;
            _basePeer = basePeer;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            return _crawler.GetChildren(_strategy, _strategy.Node)
                .Select(child => (AutomationPeer)new ElementAutomationPeer(child, _crawler, _projector, null))
                .ToList();
        }

        protected override Rect GetBoundingRectangleCore()
        {
            var bounds = _strategy.GetSceneBoundingRectangle();
            if (bounds == null)
                return _basePeer?.GetBoundingRectangle() ?? Rect.Empty;

            var rect = _projector.GetBoundingRectangle(bounds);
            var margin = _strategy.GetBoundingRectangleMargin();
            return new Rect(rect.X - margin.Left, rect.Y - margin.Top, rect.Width + margin.Left + margin.Right, rect.Height + margin.Top + margin.Bottom);
        }

        protected override string GetClassNameCore() => _strategy.GetClassName();

        protected override string GetNameCore() => _strategy.GetName();

        protected override string GetAutomationIdCore() => _strategy.GetAutomationId();

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Custom;

        protected override Point GetClickablePointCore()
        {
            var rect = GetBoundingRectangleCore();
            return rect.IsEmpty ? new Point(double.NaN, double.NaN) : new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        protected override bool IsOffscreenCore() => GetBoundingRectangleCore().IsEmpty;

        public override object GetPattern(PatternInterface patternInterface) => _basePeer?.GetPattern(patternInterface);

        protected override string GetAcceleratorKeyCore() => string.Empty;

        protected override string GetAccessKeyCore() => string.Empty;

        protected override string GetHelpTextCore() => string.Empty;

        protected override string GetItemStatusCore() => string.Empty;

        protected override string GetItemTypeCore() => string.Empty;

        protected override AutomationPeer GetLabeledByCore() => null;

        protected override AutomationOrientation GetOrientationCore() => AutomationOrientation.None;

        protected override bool HasKeyboardFocusCore() => false;

        protected override bool IsContentElementCore() => true;

        protected override bool IsControlElementCore() => true;

        protected override bool IsEnabledCore() => true;

        protected override bool IsKeyboardFocusableCore() => false;

        protected override bool IsPasswordCore() => false;

        protected override bool IsRequiredForFormCore() => false;

        protected override void SetFocusCore()
        {
        }
    }
}
