
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <summary>
    /// Collection of information on a tubing bounded by two nodes.
    /// </summary>
    internal class TubingBoundaryCoordinates
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="first">
        /// The first node.
        /// </param>
        /// <param name="second">
        /// The second node.
        /// </param>
        /// <param name="locationType">
        /// The node's location type.
        /// </param>
        /// <param name="tubingType">
        /// The type of tubing, if any.
        /// </param>
        public TubingBoundaryCoordinates(SteppedInflowFlowPathNode first,
                                         SteppedInflowFlowPathNode second,
                                         NodeLocationType locationType,
                                         TubingSectionsType tubingType)
        {
            // The nodes are stored as given with no null or ordering check, so first and second
            // keep the caller's order.
            FirstNodeInternal = first;
            SecondNodeInternal = second;
            LocationTypeInternal = locationType;
            // TubingSectionsType is get-only and fixed by the constructor, like the node and
            // location fields.
            TubingSectionsType = tubingType;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// First node.
        /// </summary>
        public SteppedInflowFlowPathNode FirstNode
        {
            get
            {
                return FirstNodeInternal;
            }
        }
        /// <summary>
        /// Second node.
        /// </summary>
        public SteppedInflowFlowPathNode SecondNode
        {
            get
            {
                return SecondNodeInternal;
            }
        }
        /// <summary>
        /// Location type.
        /// </summary>
        public NodeLocationType LocationType
        {
            get
            {
                return LocationTypeInternal;
            }
        }
        /// <summary>
        /// Tubing sections Type.
        /// </summary>
        public TubingSectionsType TubingSectionsType { get; }

        /// <summary>
        /// Do we have to sort this tubing by depth.
        /// </summary>
        public bool NeedsSortingByDepth
        {
            get
            {
                return NeedsSortingByDepthInternal;
            }
            set
            {
                NeedsSortingByDepthInternal = value;
            }
        }
        #endregion

        #region Private Members
        private readonly SteppedInflowFlowPathNode FirstNodeInternal;
        private readonly SteppedInflowFlowPathNode SecondNodeInternal;
        private readonly NodeLocationType LocationTypeInternal;
        /// <summary>
        /// Initialised false explicitly; the constructor never changes it.
        /// </summary>
        private bool NeedsSortingByDepthInternal = false;
        #endregion
    }
}
