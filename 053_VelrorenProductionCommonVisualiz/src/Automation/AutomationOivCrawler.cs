using System.Collections.Generic;
using OIV.Inventor.Actions;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Automation
{
    /// <summary>
    /// Finds the automation elements below a node: the nearest tagged nodes (see
    /// <see cref="UserDataUtility"/>), looking through untagged groups.
    /// </summary>
    internal sealed class AutomationOivCrawler : IAutomationCrawler
    {
        private readonly IAutomationStrategyFactory _factory;

        public AutomationOivCrawler(IAutomationStrategyFactory factory)
        {
            _factory = factory;
        }

        public IEnumerable<IAutomationElementStrategy> GetChildren(IAutomationElementStrategy nodeStrategy, SoNode node)
        {
            var group = node as SoGroup;
            for (var i = 0; group != null && i < group.GetNumChildren(); i++)
            {
                var child = group.GetChild(i);
                var strategy = _factory.CreateAutomationStrategy(nodeStrategy, child);
                if (strategy != null)
                {
                    yield return strategy;
                    continue;
                }

                foreach (var descendant in GetChildren(nodeStrategy, child))
                    yield return descendant;
            }
        }
    }

    /// <summary>
    /// Gives a tagged node its automation element; untagged nodes get none.
    /// </summary>
    internal sealed class AutomationStrategyMasterFactory : IAutomationStrategyFactory
    {
        public IAutomationElementStrategy CreateAutomationStrategy(IAutomationElementStrategy parent, SoNode node)
        {
            return node.UserData is UserDataUtility.UserData ? new TaggedNodeAutomation(node) : null;
        }
    }

    /// <summary>
    /// The element of a tagged node: its tag gives class name, name and automation id, and its
    /// coordinates give its place in the scene.
    /// </summary>
    internal sealed class TaggedNodeAutomation : IAutomationElementStrategy
    {
        private readonly UserDataUtility.UserData _tag;

        public TaggedNodeAutomation(SoNode node)
        {
            Node = node;
            _tag = (UserDataUtility.UserData)node.UserData;
        }

        public SoNode Node { get; }

        public bool HasChildren => Node is SoGroup group && group.GetNumChildren() > 0;

        public System.Windows.Thickness GetBoundingRectangleMargin() => new System.Windows.Thickness();

        public string GetClassName() => _tag.ObjectType;

        public string GetName() => _tag.Name;

        public string GetAutomationId() => _tag.AutomationId;

        public Bounds<Coordinates2D<OivCT>> GetSceneBoundingRectangle()
        {
            var action = new SoGetBoundingBoxAction(null);
            action.Apply(Node);
            var box = action.GetBoundingBox();
            return new Bounds<Coordinates2D<OivCT>>(new Coordinates2D<OivCT>(box.Min.X, box.Min.Y), new Coordinates2D<OivCT>(box.Max.X, box.Max.Y));
        }
    }

    /// <summary>
    /// The element of the whole scene, under the canvas's own peer; it takes the canvas's place.
    /// </summary>
    internal sealed class RootAutomation : IAutomationElementStrategy
    {
        public RootAutomation(ICanvasScene scene)
        {
            Node = (SoNode)scene.Root.GetSoSeparator();
        }

        public SoNode Node { get; }

        public bool HasChildren => true;

        public System.Windows.Thickness GetBoundingRectangleMargin() => new System.Windows.Thickness();

        public string GetClassName() => "CanvasScene";

        public string GetName() => "CanvasScene";

        public string GetAutomationId() => "CanvasScene";

        public Bounds<Coordinates2D<OivCT>> GetSceneBoundingRectangle() => null;
    }
}
