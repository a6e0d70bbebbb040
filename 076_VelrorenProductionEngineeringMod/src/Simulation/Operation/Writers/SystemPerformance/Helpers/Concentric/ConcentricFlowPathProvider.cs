namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric
{
    using System.Collections.Generic;
    #region Usings

    using System.Linq;
    using Extension.FlowPathNodes;

    #endregion

    /// <summary>
    /// Class ConcentricFlowPathProvider.
    /// </summary>
    public class ConcentricFlowPathProvider : ISysPerformanceFlowPathProvider
    {
        #region Public Properties

        /// <summary>
        /// Gets the flow paths.
        /// </summary>
        /// <value>The flow paths.</value>
        public IEnumerable<FlowPath> FlowPaths
        {
            get
            {
                return this.flowPaths;
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the data. 
        /// </summary>
        /// <value>This WELL object is the same WELL as the one inside the data provider.</value>
        private WellHead Data 
        { 
            get
            {
                return this.DataProvider.WellHead;
            }
        }

        /// <summary>
        /// Gets the tubing.
        /// </summary>
        /// <value>The Well String Tubing.</value>
        private IWellTubingInfo Tubing
        {
            get
            {
                return this.tubing;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is sleeve added].
        /// </summary>
        /// <value><c>true</c> if [is sleeve added]; otherwise, <c>false</c>.</value>
        private bool IsSleeveAdded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is upper tubing added].
        /// </summary>
        /// <value><c>true</c> if [is upper tubing added]; otherwise, <c>false</c>.</value>
        private bool IsUpperTubingAdded { get; set; }

        /// <summary>
        /// Gets or sets the sleeve.
        /// </summary>
        /// <value>The sleeve.</value>
        private SlidingSleevePathNode Sleeve { get; set; }

        /// <summary>
        /// Gets or sets the lower tubing.
        /// </summary>
        /// <value>The lower tubing.</value>
        private TubingFlowPathNode LowerTubing { get; set; }

        /// <summary>
        /// Gets the boundary conditions.
        /// </summary>
        /// <value>The boundary conditions.</value>
        private IEnumerable<BoundaryPair> BoundaryConditions
        {
            get
            {
                return this.DataProvider.BoundaryConditions;
            }
        }

        /// <summary>
        /// Gets the data provider.
        /// </summary>
        /// <value>The data provider.</value>
        private ISysPerformanceDataProvider DataProvider
        {
            get
            {
                return this.dataProvider;
            }
        }

        #endregion

        #region Private Variable

        /// <summary>
        /// The tubing
        /// </summary>
        private readonly IWellTubingInfo tubing;

        #endregion

        #region Private fields

        /// <summary>
        /// The data provider
        /// </summary>
        private readonly ISysPerformanceDataProvider dataProvider;

        /// <summary>
        /// The flow paths
        /// </summary>
        private List<FlowPath> flowPaths = new List<FlowPath>();

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcentricFlowPathProvider" /> class.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        public ConcentricFlowPathProvider(ISysPerformanceDataProvider dataProvider)
        {
            this.dataProvider = dataProvider;
            // Only the first flow path of the well head supplies the tubing info; this throws if
            // the well head has no flow paths.
            this.tubing = this.Data.FlowPaths.First().WellStringTopBottomHelper;
            // Paths are built once at construction; FlowPaths does not reflect later changes to
            // the data provider.
            this.setupPaths();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Setups the paths.
        /// </summary>
        private void setupPaths()
        {
            #region Concentric Tubing

            // When the inner tubing does not reach below the outer one, no sleeve or lower-tubing
            // node is added.
            if (!this.Tubing.InnerIsLongerThanOuter)
            {
                this.flowPaths = this.getFlowPaths().ToList();
                return;
            }

            #endregion

            // LastOrDefault takes the last matching valve or packer in the range; if several
            // exist, the earlier ones are ignored.
            FlowControlValve fcv = this.Tubing.InnerTubing.ActiveEquipmentsInRange(
                                        this.Tubing.ShortLongRange, true).OfType<FlowControlValve>().LastOrDefault();

            Packer pkr = this.Tubing.Casing.ActiveEquipmentsInRange(
                                this.Tubing.OuterTubingRange, true).OfType<Packer>().LastOrDefault();

            // Without both a valve on the inner tubing and a packer on the casing there is nothing
            // to route through, so the paths from the split calculator are used as they come.
            if (fcv == null || pkr == null)
            {
                this.flowPaths = this.getFlowPaths().ToList();
                return;
            }

            // The sleeve and lower-tubing nodes are created once and the same instances are shared
            // by any path that receives them.
            this.Sleeve = new SlidingSleevePathNode(
                fcv, 
                this.Tubing.Casing, 
                null, 
                true);
            
            this.LowerTubing = new TubingFlowPathNode(
                this.Tubing.Casing,
                null,
                this.Tubing.BottomInnerTubing);
            
            // Clearing first keeps setupPaths from appending to an earlier result if it were run
            // again.
            this.flowPaths.Clear();
            
            foreach (FlowPath path in this.getFlowPaths())
            {
                this.flowPaths.Add(this.getFlowPath(path));
            }
        }

        /// <summary>
        /// Gets the flow paths.
        /// </summary>
        /// <returns>IEnumerable&lt;FlowPath&gt;.</returns>
        private IEnumerable<FlowPath> getFlowPaths()
        {
            // A new calculator is made on each call, so each call builds its paths from the data
            // provider again.
            var cp = new SpecialPerforationSplitCalculator(this.DataProvider);

            return cp.FlowPaths;
        }

        /// <summary>
        /// Gets the flow path.
        /// </summary>
        /// <param name="currentPath">The current path.</param>
        /// <returns>FlowPath.</returns>
        private FlowPath getFlowPath(FlowPath currentPath)
        {
            // Only paths ending on the outer string and starting at a perforation are rebuilt;
            // every other path is returned as the same instance.
            if (!currentPath.Last().ParentString.IsOuterString)
            {
                return currentPath;
            }

            if (currentPath.First().FlowPathNodeType != FlowPathNodeType.Perforation)
            {
                return currentPath;
            }
            
            // A new path is built rather than inserting into currentPath, since currentPath is
            // being enumerated below.
            var newPath = new FlowPath(currentPath.WellStringTopBottomHelper);
            newPath.SetParentString(currentPath.ParentString, FlowPathType.Default);

            foreach (FlowPathNode node in currentPath)
            {
                // The added flags are instance state and are never reset, so only the first outer
                // perforation path that reaches the sleeve depth gets the extra nodes; later paths
                // are copied through unchanged.
                if (this.IsSleeveAdded && this.IsUpperTubingAdded)
                {
                    newPath.Add(node);
                    continue;
                }

                // The first node whose MD is at or above the sleeve MD gets the lower-tubing node
                // and then the sleeve inserted ahead of it, so the order on the path is lower
                // tubing, sleeve, node.
                if (node.MD.AlmostLessThanOrEqualTo(this.Sleeve.MD))
                {
                    // node is above the sleeve.
                    this.addUpperTubing(newPath);

                    this.addSleeve(newPath);
                }

                newPath.Add(node);
            }

            return newPath;
        }

        /// <summary>
        /// Adds the sleeve.
        /// </summary>
        /// <param name="path">The path.</param>
        private void addSleeve(FlowPath path)
        {
            // The guard keeps the sleeve from appearing twice even when several nodes lie above
            // its depth.
            if (this.IsSleeveAdded)
            {
                return;
            }

            this.IsSleeveAdded = true;
            path.Add(this.Sleeve);
        }

        /// <summary>
        /// Adds the upper tubing.
        /// </summary>
        /// <param name="path">The path.</param>
        private void addUpperTubing(FlowPath path)
        {
            // The guard keeps the lower-tubing node from being added more than once across paths
            // and nodes.
            if (this.IsUpperTubingAdded)
            {
                return;
            }

            this.IsUpperTubingAdded = true;
            path.Add(this.LowerTubing);
        }
        
        #endregion
    }
}
