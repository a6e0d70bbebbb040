/*
 * Abstract base for classifying the flow type of the segment between a PipeKeywordInfo's two
 * nodes. The constructor copies the tubing info and nodes, orders the nodes by MD and records the
 * first node's tubing-section type. Subclasses implement CalculateFlowType, the section pickers
 * and CanGeneratePipeKeyword using that cached state.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.PipeKeywordWriter
{
    public abstract class FlowTypeCalculator
    {
        /// <summary>
        /// If either node is null, the constructor returns early, leaving OrderedNodes null and
        /// TubingSectionsType at its default value.
        /// </summary>
        public FlowTypeCalculator(PipeKeywordInfo pipeKeywordInfo)
        {
            _pipeKeywordInfo = pipeKeywordInfo;
            WellTubingInfo = pipeKeywordInfo.WellTubingInfo;
            FirstNode = pipeKeywordInfo.FirstNode;
            SecondNode = pipeKeywordInfo.SecondNode;

            if (FirstNode == null || SecondNode == null)
            {
                return;
            }

            // OrderBy is deferred, so the two nodes are re-sorted by MD each time the sequence is
            // enumerated. The tubing type is taken from FirstNode as passed in, not from the node
            // with the smaller MD.
            _orderedNodes = new[] { FirstNode, SecondNode }.OrderBy(n => n.MD);
            _tubingSectionsType = FirstNode.ParentString.TubingSectionsType;
        }

        private readonly IEnumerable<FlowPathNode> _orderedNodes;
        protected IEnumerable<FlowPathNode> OrderedNodes => _orderedNodes;

        protected IWellTubingInfo WellTubingInfo { get;  }

        private readonly TubingSectionsType _tubingSectionsType;
        public TubingSectionsType TubingSectionsType => _tubingSectionsType;

        protected enum NodePositionType
        {
            InAnnulus,
            InGap,
            InTailPipe,
            BelowTailPipe,
            BelowBottomLongerTubing
        }


        protected NodePositionType NodePosition { get; set; }

        public FlowPathNode FirstNode { get; }

        public FlowPathNode SecondNode { get; }

        /// <summary>
        /// Starts as an empty sequence rather than null, so callers can enumerate it before it is
        /// set.
        /// </summary>
        public IEnumerable<double> Points { get;  set;  } = Enumerable.Empty<double>();

        /// <summary>
        /// Returns the smaller MD of the two nodes; for nodes at MD 2000 and 1500, it returns 1500.
        /// </summary>
        protected double LowerNodeDepth
        {
            get { return OrderedNodes.First().MD; }
        }

        public TubularFlowType FlowType { get; protected set; }

        public abstract void CalculateFlowType();

        public abstract TubingSection FirstSection(IEnumerable<double> points);

        public abstract TubingSection SecondSection(IEnumerable<double> points);

        /// <summary>
        /// The base version writes nothing and returns an empty string.
        /// </summary>
        public virtual string GeneratePipeKeyword(ThermalConductivityWriter conductivityWriter)
        {
           return string.Empty;
        }
        public abstract bool CanGeneratePipeKeyword { get; }

        protected PipeKeywordInfo PipeKeywordInfo
        {
            get { return _pipeKeywordInfo; }
        }

        private readonly PipeKeywordInfo _pipeKeywordInfo;
    }
}
