/*
 * Decides whether a well's system-performance data describes a dual-string gas lift setup and, if
 * so, splits its gas lift injection valve nodes between the main and second tubing. The
 * constructor runs Init once. Init rejects the setup unless there are at least two flow paths, a
 * dual-string tubing, and casing, main and secondary flow. It then gathers casing-string valve
 * nodes through GetGlvs and filters them with PredicateImpl once per tubing type. The setup counts
 * as valid only when both tubings end up with at least one valve.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers
{
    class DualGlvInfo : IDualStringGlvInfo
    {
        /// <summary>
        /// Source of flow paths, tubing info and flow flags, read by Init and also by PredicateImpl
        /// each time the valve queries are enumerated.
        /// </summary>
        private readonly SpDataCollection _collection;
        private IEnumerable<GasLiftInjectionValvePathNode> _firstTubingGlvFlowPathNodes;
        private IEnumerable<GasLiftInjectionValvePathNode> _secondTubingGlvFlowPathNodes;
        private bool _isValidDualGlvSystem;

        /// <summary>
        /// Stays null when Init returns at any of its first three checks, so callers should test
        /// IsValidDualGlvSystem before enumerating.
        /// </summary>
        public IEnumerable<GasLiftInjectionValvePathNode> FirstTubingGlvFlowPathNodes
        {
            get { return _firstTubingGlvFlowPathNodes; }
            private set { _firstTubingGlvFlowPathNodes = value; }
        }

        public IEnumerable<GasLiftInjectionValvePathNode> SecondTubingGlvFlowPathNodes
        {
            get { return _secondTubingGlvFlowPathNodes; }
            private set { _secondTubingGlvFlowPathNodes = value; }
        }

        public bool IsValidDualGlvSystem
        {
            get { return _isValidDualGlvSystem; }
            set { _isValidDualGlvSystem = value; }
        }

        public DualGlvInfo(SpDataCollection collection)
        {
            _collection = collection;
            Init();
        }

        /// <summary>
        /// Collects valve nodes from every flow path whose parent string is the casing, keeping
        /// only the first node seen for each parent object name, so one valve reached through two
        /// flow paths is added once. The Any lookup scans the list for every node, so the cost
        /// grows with the square of the valve count.
        /// </summary>
        private IEnumerable<GasLiftInjectionValvePathNode> GetGlvs()
        {
            var allGlvs = new List<GasLiftInjectionValvePathNode>();
            foreach (var fp in _collection.FlowPaths)
            {
                foreach (var node in fp.OfType<GasLiftInjectionValvePathNode>())
                {
                    //To avoid adding the same actuator twice, because we use "FlowPathsPerAssemblyDesign"
                    //Only add if actuator has not been added before
                    if (node.ParentString.TubingSectionsType == TubingSectionsType.Casing
                        && !allGlvs.Any(n => n.ParentObject.Name.Equals(node.ParentObject.Name)))
                    {
                        allGlvs.Add(node);
                    }
                }
            }
            return allGlvs;
        }

        private void Init()
        {
            // dual glv system should has 2 flow paths
            if (_collection.FlowPaths.Count < 2)
            {
                IsValidDualGlvSystem = false;
                return;
            }

            // dual glv system should be a dual string
            if (!_collection.WellTubingInfo.IsDualString)
            {
                IsValidDualGlvSystem = false;
                return;
            }

            // dual glv system should has 3 casingProducers
            bool hasCasingToProducerSystem = _collection.WellHasCasingFlow && _collection.WellHasMainFlow && _collection.WellHasSecondaryFlow;
            if (!hasCasingToProducerSystem)
            {
                IsValidDualGlvSystem = false;
                return;
            }

            var allGlvs = GetGlvs().ToArray();

            // The Where and OrderBy over the array are deferred: the predicates, including the
            // tail pipe check against _collection, run again on every enumeration and yield valves
            // in ascending MD.
            FirstTubingGlvFlowPathNodes = allGlvs
                                            .Where(GlvIsInFirstTubingWithTubingGlvConfig)
                                            .OrderBy(n => n.MD);

            SecondTubingGlvFlowPathNodes = allGlvs
                                            .Where(GlvIsInSecondTubingWithTubingGlvConfig)
                                            .OrderBy(n => n.MD);

            // Any forces the first evaluation of each query, and one empty side is enough to mark
            // the system invalid.
            if (!FirstTubingGlvFlowPathNodes.Any() || !SecondTubingGlvFlowPathNodes.Any())
            {
                IsValidDualGlvSystem = false;
                return;
            }

            IsValidDualGlvSystem = true;
        }

        /// <summary>
        /// Accepts a valve only if its parent object is a GasLiftInjection whose WellString has the
        /// requested tubing type and whose Location.Depth TailPipeRange does not report as within;
        /// a null TailPipeRange excludes nothing.
        /// </summary>
        private bool PredicateImpl(GasLiftInjectionValvePathNode node, TubingSectionsType type)
        {
            var glvInject = node.ParentObject as GasLiftInjection;
            if (glvInject == null)
            {
                return false;
            }

            if (glvInject.WellString == null)
            {
                return false;
            }

            if (glvInject.WellString.TubingSectionsType != type)
            {
                return false;
            }

            return _collection.WellTubingInfo.TailPipeRange == null || !_collection.WellTubingInfo.TailPipeRange.IsWithin(glvInject.Location.Depth);
        }

        private bool GlvIsInFirstTubingWithTubingGlvConfig(GasLiftInjectionValvePathNode node)
        {
            return PredicateImpl(node, TubingSectionsType.Tubing);
        }

        private bool GlvIsInSecondTubingWithTubingGlvConfig(GasLiftInjectionValvePathNode node)
        {
            return PredicateImpl(node, TubingSectionsType.SecondTubing);
        }
    }
}
