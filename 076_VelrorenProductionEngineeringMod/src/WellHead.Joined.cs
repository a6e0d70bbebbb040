// Written for the build: the well head's members that its parts call and no part declares, worked
// out from those callers and the helpers beside them. Ports follow WellHeadEquipmentHelper: 1 the
// tubing, 2 the second tubing, 3 the annulus of an advanced well; a conventional well produces
// through port 2 and is injected through port 0 (DisconnectConnection). A flow path lists its
// nodes in the direction of flow, so what comes before a nodal point flows into it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;

    public partial class WellHead
    {
        /// <summary>The completions that feed the well.</summary>
        public IEnumerable<FluidLink> Inflows
        {
            get { return Boreholes.SelectMany(borehole => borehole.GetInflows()); }
        }

        // A string is open to the well head when one of its tubing nodes reaches the well head depth.
        private bool NodeInFlowPath(TubingFlowPathNode node)
        {
            return node.MD <= WellheadDepth;
        }

        private bool IsAnnulus(TubingFlowPathNode node)
        {
            return node.ParentString == DefaultBorehole.CasingWellString;
        }

        private bool IsMainTubing(TubingFlowPathNode node)
        {
            return node.ParentString == DefaultBorehole.TubingWellString;
        }

        private bool IsSecondaryTubing(TubingFlowPathNode node)
        {
            return node.ParentString == DefaultBorehole.SecondaryTubingWellString;
        }

        /// <summary>
        /// The path that the items of <paramref name="flowPath"/> take through the nodal point: the path
        /// itself when it holds the nodal node, else its own nodes up to where it meets the nodal
        /// point's path, followed by that path from there on.
        /// </summary>
        private FlowPath GetBranchForFlowPath(FlowPath flowPath, FlowPathNode nodalNode, FlowPath nodalPointPath)
        {
            if (flowPath.Contains(nodalNode))
            {
                return flowPath;
            }

            var branch = new FlowPath(flowPath.WellStringTopBottomHelper);
            foreach (var node in flowPath)
            {
                int joint = nodalPointPath.IndexOf(node);
                if (joint >= 0)
                {
                    branch.AddRange(nodalPointPath.Skip(joint));
                    return branch;
                }

                branch.Add(node);
            }

            return branch;
        }

        /// <summary>
        /// Adds the items of the path's nodes, each once, to <paramref name="bottomflow"/> up to the
        /// nodal node and to <paramref name="topflow"/> after it (all to bottomflow with no nodal node);
        /// the nodal node's own item is added only when <paramref name="includeNodalItem"/> is set.
        /// </summary>
        private void GetAllUnfilteredInflowOutflow(FlowPath flowPath, FlowPathNode nodalNode, List<NamedItem> bottomflow, List<NamedItem> topflow, bool includeNodalItem)
        {
            var target = bottomflow;
            foreach (var node in flowPath)
            {
                if (nodalNode != null && ReferenceEquals(node, nodalNode))
                {
                    target = topflow;
                    if (!includeNodalItem)
                    {
                        continue;
                    }
                }

                var item = node.ParentObject;
                if (item != null && !bottomflow.Contains(item) && !topflow.Contains(item))
                {
                    target.Add(item);
                }
            }
        }

        /// <summary>The conventional port of the well's type, and the advanced port that it produces through.</summary>
        private Tuple<int, int> GetProducingPorts()
        {
            return Tuple.Create(WellType == WellType.Injection ? 0 : 2, IsAnnulusFlowOnly() ? 3 : 1);
        }

        private void FixOutletEquipmentForAllWellString()
        {
            new WellHeadEquipmentHelper(this).FixOutletEquipment();
        }

        // With gas lift valves in use, the string that gas is injected through is an injection string
        // whose inlet is given as a gas rate.
        private void setInjectionFlowDirection()
        {
            if (!UseGasliftValve || !GasliftInjections.Any())
            {
                return;
            }

            TransactionHelper.InsideTransaction(InjectionThroughWellString, SetFlowDirectionToInjection);
            TransactionHelper.InsideTransaction(InjectionThroughWellString.StreamOutlet, SetWellHeadInputSelectedRateType);
        }

        private void OnIsInjectionThroughOuterTubingChanged(object oldValue)
        {
            if (!IsConcentricTubing() || !(oldValue is bool wasThroughOuterTubing) || wasThroughOuterTubing == IsInjectionThroughOuterTubing)
            {
                return;
            }

            var previous = wasThroughOuterTubing ? DefaultBorehole.OuterWellString : DefaultBorehole.CasingWellString;
            if (previous != null && previous.FlowDirectionType == FlowDirectionType.Injection)
            {
                TransactionHelper.InsideTransaction(previous, transaction => previous.FlowDirectionType = FlowDirectionType.Production);
            }
        }

        /// <summary>
        /// A conventional well flows one way in all its strings: they take the well's direction and
        /// end at the well head. The second tubing of a concentric well is left, as it is deleted.
        /// </summary>
        private IEnumerable<IValidation> SetNodeTypesForSingleStringWell(bool isConcentricConfig)
        {
            var direction = WellType == WellType.Injection ? FlowDirectionType.Injection : FlowDirectionType.Production;
            var secondary = isConcentricConfig ? DefaultBorehole.SecondaryTubingWellString : null;
            var changed = new List<IValidation>();
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var wellString in DefaultBorehole.WellStrings.Where(ws => ws != secondary))
                {
                    transaction.Lock(wellString);
                    wellString.FlowDirectionType = direction;
                    wellString.OutletEquipment = this;
                    changed.Add(wellString);
                }

                transaction.Commit();
            }

            changed.Add(this);
            return changed;
        }

        // A conventional well takes its inlet from the well stream outlet, not from its strings' outlets.
        private void DisableInletContext()
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var outlet in DefaultBorehole.WellStrings.Select(ws => ws.StreamOutlet).Where(outlet => outlet != null))
                {
                    transaction.Lock(outlet);
                    outlet.IsActive = false;
                }

                transaction.Commit();
            }
        }

        private string InletContext()
        {
            return FlowTypeDescription();
        }

        private void AddTubingIfNotExisting()
        {
            if (DefaultBorehole.TubingWellString != null)
            {
                return;
            }

            TransactionHelper.InsideTransaction(DefaultBorehole, transaction =>
            {
                string name = Properties.Modelstrings.InitName_tubing;
                var tubing = DefaultBorehole.CreateWellString(name);
                tubing.TubingSectionsType = TubingSectionsType.Tubing;
                tubing.CreateTubingSection(name, 0, false);
            });
        }

        // Each string of an advanced well has its own outlet: the well head's outlet equipment where
        // the string has none yet (FixOutletEquipmentForAllWellString then follows the connections).
        private void AddOutletNodesForAdvancedConfiguration()
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var wellString in DefaultBorehole.WellStrings.Where(ws => ws.OutletEquipment == null))
                {
                    transaction.Lock(wellString);
                    wellString.OutletEquipment = WellOutletEquipment ?? this;
                }

                transaction.Commit();
            }
        }

        private bool IsSingleStringWellConfigurationWithInjection()
        {
            return IsSingleString() && GasliftInjections.Any();
        }

        private bool ToConvertProductionToAdvanced(object value)
        {
            return value is WellType && (WellType)value == WellType.Production;
        }
    }
}
