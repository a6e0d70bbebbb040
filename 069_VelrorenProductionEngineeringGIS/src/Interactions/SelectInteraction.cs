/*
 * Turns a pick of visual ids into a selection of model objects and hands it to the state service
 * as the input context. Ids are first mapped to durable ids through the visual dictionary. With
 * clustering on, each pick expands to every member of its cluster plus the link connections of
 * those members. A shift-pick toggles the result against the current input context instead of
 * replacing it.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class SelectInteraction : ISelectStrategy
    {
        private readonly IGeographicClusterEngine<Equipment> _clusterEngine;
        private readonly ISettingsModel _settingsModel;
        private readonly IStateService _stateService;
        private readonly IVisualDictionary _visualDictionary;
        /// <summary>
        /// Takes the state service from the global service directory; the other constructor lets a
        /// caller pass it in.
        /// </summary>
        public SelectInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary, IGeographicClusterEngine<Equipment> clusterEngine)
            : this(settingsModel, visualDictionary, clusterEngine, Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<IStateService>()) { }

        public SelectInteraction(ISettingsModel settingsModel, IVisualDictionary visualDictionary, IGeographicClusterEngine<Equipment> clusterEngine, IStateService stateService)
        {
            _settingsModel = settingsModel;
            _stateService = stateService;
            _clusterEngine = clusterEngine;
            _visualDictionary = visualDictionary;
        }

        public void SelectBest(Id id, bool shiftPressed)
        {
            this.DoSelectMany(new[] { id }, shiftPressed);
        }

        public void SelectMany(IReadOnlyCollection<Id> ids, bool shiftPressed)
        {
            this.DoSelectMany(ids, shiftPressed);
        }

        private void DoSelectMany(IEnumerable<Id> ids, bool shiftPressed)
        {
            var selectedIds = new List<DurableId>();
            this.AddClusterIds(ids, selectedIds);

            if (shiftPressed)
                selectedIds = selectedIds.Except(_stateService.InputContext).Union(_stateService.InputContext.Except(selectedIds)).ToList();

            _stateService.SetInputContext(selectedIds, this);
        }

        private void AddClusterIds(IEnumerable<Id> ids, List<DurableId> clusterIds)
        {
            if (_settingsModel.IsClusterChecked)
            {
                // Resolves each mapped durable id to Equipment and asks the cluster engine for the
                // clusters containing them, flattened to their members.
                var selectedItems = _clusterEngine.GetClusters(this.ConnectedDurableObjects(ids).Select(FacadeAccessor.Resolve<Equipment>), new EquipmentConnectionProvider())
                                                  .SelectMany(x => x.GetAllMembers()).ToList();
                var connections = selectedItems.SelectMany(x => x.GetConnections().Where(c => c.IsLink)); //For currently selected equipment get the links they are connected to

                // Distinct drops a link shared by two members, so each id appears once.
                clusterIds.AddRange(selectedItems.Select(x => x.DurableId)
                                                 .Concat(connections.Select(c => c.DurableId))
                                                 .Distinct());
            }
            else
            {
                // Without clustering, only the picked objects themselves are selected, each once.
                clusterIds.AddRange(this.ConnectedDurableObjects(ids).Distinct());
            }
        }

        private IEnumerable<DurableId> ConnectedDurableObjects(IEnumerable<Id> ids)
        {
            // Ids with no durable mapping are skipped, so an unmapped pick yields an empty list,
            // which clears the context or, with shift, leaves it as it was.
            foreach (var id in ids)
            {
                DurableId durableId;
                if (!_visualDictionary.TryGetDurableId(id, out durableId))
                    continue;
                yield return durableId;
            }
        }
    }
}
