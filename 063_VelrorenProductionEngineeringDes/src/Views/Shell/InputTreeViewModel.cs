/*
 * Acts as the root node of the input navigation tree. Presentation events for the subscribed model
 * item types keep a DurableId-to-presentation map current, and every category group node receives
 * the same events. A Well workspace gets only a Wells group; any other workspace gets seven fixed
 * categories. Selection flows both ways: tree selection is written to the state service's input
 * context, and input context changes are mapped back onto child nodes. The state keys for top node
 * position changes and committed pipeline creation rebuild the groups from the current map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Tree;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    public sealed class InputTreeViewModel : TreeItemViewModel
    {
        /// <summary>
        /// Model item types passed to the presentation subscription; only events for these types
        /// reach PresentationEventHandler.
        /// </summary>
        private static readonly ModelItemType[] SubscribedModelItemTypes = new[] {
            ModelItemType.Humps,
            ModelItemType.ElectricSubmersiblePump,
            ModelItemType.ESPRecommendation,
            ModelItemType.GasLiftPep,
            ModelItemType.TopNode,
            ModelItemType.BranchStartNode,
            ModelItemType.Well,
            ModelItemType.Source,
            ModelItemType.Sink,
            ModelItemType.Pipe,
            ModelItemType.Deviation,
            ModelItemType.Deviation,
            ModelItemType.Casing,
            ModelItemType.CsgString,
            ModelItemType.PackAssembly,
            ModelItemType.CsgShoeAssembly,
            ModelItemType.Crack,
            ModelItemType.Chocke,
            ModelItemType.Fitting,
            ModelItemType.Choker,
            ModelItemType.Connector,
            ModelItemType.PipeSegment,
            ModelItemType.Fracture,
            ModelItemType.NodalAnalysisGraph,
            ModelItemType.NodalAnalysisGraphPoints,
            ModelItemType.GenericReservoir,
            ModelItemType.HydraulicPump
        };
        private readonly IProductionWorkspace workspace;
        private readonly IStateService stateService;
        /// <summary>
        /// Category nodes returned as this node's children. RebuildGroups replaces them as a whole.
        /// </summary>
        private readonly List<ModelItemCategoryTreeItemViewModel> groups;
        /// <summary>
        /// Current presentations keyed by DurableId. The map seeds new groups and resolves input
        /// context ids to tree nodes.
        /// </summary>
        private readonly Dictionary<DurableId, IPresentation> dataSources;

        public InputTreeViewModel(IProductionWorkspace workspace)
            : this(workspace, ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IPresentationEventService>())
        {
        }

        public InputTreeViewModel(IProductionWorkspace workspace, IStateService stateService, IPresentationEventService presentationEventService)
            : base(null, null, false)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            if (stateService == null)
            {
                throw new ArgumentNullException("stateService");
            }

            this.workspace = workspace;
            this.stateService = stateService;
            groups = new List<ModelItemCategoryTreeItemViewModel>();
            dataSources = new Dictionary<DurableId, IPresentation>();

            // Remains true until the first presentation event arrives, because
            // PresentationEventHandler clears it.
            IsLoading = true;

            DisplayName = CoreStrings.CaptionInputNavigation;

            RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged));
            RegisterSubscription(new PresentationEventSubscription(presentationEventService, PresentationEventHandler, SubscribedModelItemTypes));
            // Runs after both subscriptions are registered, so the first groups are built from a
            // still-empty map.
            RebuildGroups();
        }

        public override System.Windows.Media.ImageSource Image
        {
            get
            {
                return ImageKey.Inputs.ToImageSource(ImageSizes.Size16);
            }
        }

        /// <summary>
        /// Without Ctrl, the input context is replaced by the ids of the selected model item nodes.
        /// With Ctrl held, ids of Connection items already in the context are appended. For
        /// example, if the context holds connection C and another item X and the tree selection is
        /// {W}, a Ctrl selection yields {W, C} and drops X.
        /// </summary>
        public override void SetSelectedNodes(params INavigatorNode[] nodes)
        {
            base.SetSelectedNodes(nodes);
            if ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control)
            {
                this.stateService.SetInputContext(SelectedNodes.OfType<ModelItemTreeItemViewModel>().Select(i => ((IPresentation)i.DataSource).DurableId).ToArray(), this);
                return;
            }

            // Each context id is resolved to its ModelItem through FacadeAccessor, and only
            // Connection instances are kept.
            var otherExistingSelectedConnections = this.stateService.InputContext
                .Select(FacadeAccessor.Resolve<ModelItem>)
                .OfType<Connection>().Select(x => x.DurableId);

            stateService.SetInputContext(SelectedNodes.OfType<ModelItemTreeItemViewModel>()
                                                         .Select(i => ((IPresentation)i.DataSource).DurableId)
                                                         .ToArray()
                                                         .Concat(otherExistingSelectedConnections), this);
        }

        protected override IEnumerable GetChildNodesInternal()
        {
            return groups;
        }
        /// <summary>
        /// Old groups are unregistered before clearing so they stop being tracked. Each new group
        /// receives a snapshot array of the current presentations. The tree is then refreshed and
        /// the selection is reapplied, because the previous nodes no longer exist.
        /// </summary>
        private void RebuildGroups()
        {
            if (groups.Any())
            {
                UnregisterContentCollection<ModelItemCategoryTreeItemViewModel>(groups);
                groups.Clear();
            }

            // This local snapshot shadows the field of the same name, so later changes to the map
            // do not alter the arrays the groups received.
            IPresentation[] dataSources = this.dataSources.Values.ToArray();

            WorkspaceType type = this.workspace.DefaultWorkspaceRoot.WorkspaceType;
            if (type == WorkspaceType.Well)
            {
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Wells, this, dataSources));
            }
            else
            {
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Wells, this, dataSources));
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Sources, this, dataSources));
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Sinks, this, dataSources));
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Links, this, dataSources));
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Junctions, this, dataSources));
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Equipment, this, dataSources));
                groups.Add(new ModelItemCategoryTreeItemViewModel(CoreStrings.Fluids, this, dataSources));
            }

            RegisterContentCollection(groups);
            Refresh();
            RefreshSelectedNodes();
        }

        private void PresentationEventHandler(object sender, PresentationEventArgs e)
        {
            IsLoading = false;

            if (e.NewItems != null)
            {
                foreach (PresentationItemEventInfo item in e.NewItems)
                {
                    // Indexer assignment lets a repeated id replace its entry instead of throwing.
                    dataSources[item.Presentation.DurableId] = item.Presentation;
                }
            }

            if (e.OldItems != null)
            {
                foreach (PresentationItemEventInfo item in e.OldItems)
                {
                    dataSources.Remove(item.Presentation.DurableId);
                }
            }

            // The map is updated before the groups see the event, so a later selection refresh can
            // find newly added ids.
            groups.ForEach(i => i.OnPresentationChanged(sender, e));

            // Selection is re-synced only when items arrive, since an id already in the input
            // context may now have a node.
            if (e.NewItems != null && e.NewItems.Any())
            {
                RefreshSelectedNodes();
            }
        }

        private void OnStateChanged(ActionEventArgs<string, object, object> args)
        {
            // Events are matched by literal key strings. Two keys trigger a full rebuild, and
            // InputContextChanged only re-syncs the selection.
            if (args.Key == "TopNodePositionCoordinatesChanged")
            {
                RebuildGroups();
            }
            else if (args.Key == "PipelineCreationCommited")
            {
                RebuildGroups();
            }
            else if (args.Key == "InputContextChanged")
            {
                RefreshSelectedNodes();
            }
        }

        /// <summary>
        /// Calls the base SetSelectedNodes so that applying the context does not write it back to
        /// the state service through this class's override. Ids with no presentation, or with no
        /// group holding that presentation, map to null and are filtered out.
        /// </summary>
        private void RefreshSelectedNodes()
        {
            base.SetSelectedNodes(stateService.InputContext.Select(durableId =>
            {
                if (!dataSources.ContainsKey(durableId))
                {
                    return null;
                }

                IPresentation dataSource = dataSources[durableId];
                // When several groups contain the presentation, the first one in group order
                // supplies the node.
                ModelItemCategoryTreeItemViewModel group = groups.FirstOrDefault(c => c.Children.ContainsKey(dataSource));
                if (group == null)
                {
                    return null;
                }

                return group.Children[dataSource];
            })
            .Where(i => i != null).ToArray());
        }
    }
}
