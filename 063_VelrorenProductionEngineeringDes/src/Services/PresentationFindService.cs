/*
 * Provides find-next over presentation texts by subscribing to presentation events for every
 * ModelItemType and keeping a lower-cased copy of each text keyed by DurableId. Among the stored
 * texts that contain the lower-cased search text, FindNext picks the alphabetically first one not
 * yet visited and records it as visited. While the system is running, it also makes that item the
 * input context. The visited list starts over on a restart, on new search text, or once every
 * match has been visited, so repeated calls cycle through the matches. Dispose ends the event
 * subscription.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class PresentationFindService : IFindService, IDisposable
    {
        /// <summary>
        /// Lower-cased text of the previous search, compared to detect that a new search has begun.
        /// </summary>
        private string _lastSearchText;
        private IDisposable _subscription;
        private bool _isInitialized;

        public PresentationFindService() : this(ServiceDirectory.GetService<IPresentationEventService>())
        {
        }

        private readonly ConcurrentDictionary<DurableId, string> _presentationTexts = new ConcurrentDictionary<DurableId, string>();
        /// <summary>
        /// Ids already returned for the current search text.
        /// </summary>
        private readonly List<DurableId> _visitedIds = new List<DurableId>();

        public PresentationFindService(IPresentationEventService presentationEventService)
        {
            if (presentationEventService == null)
                throw new ArgumentNullException(nameof(presentationEventService));

            // Subscribing to every ModelItemType value means the texts of all item types are
            // tracked.
            _subscription = new PresentationEventSubscription(presentationEventService, OnPresentationChanged, Enum.GetValues(typeof(ModelItemType)).OfType<ModelItemType>().ToArray());
        }

        public bool UseOptions => false;
        public bool IsInitialized
        {
            get => _isInitialized;
            private set => _isInitialized = value;
        }

        public void FindNext(string searchText, FindServiceOptions options)
        {
            // Null or blank text becomes empty, which every stored text contains, so it matches
            // all presentations.
            var searchTextLower = string.IsNullOrWhiteSpace(searchText) ? string.Empty : searchText.ToLower();

            var presentations = _presentationTexts.Where(item => item.Value.Contains(searchTextLower)).ToArray();
            // Example: with three matches and three visited ids, the list is cleared and the cycle
            // starts again from the first match.
            if (options.IsRestart || presentations.Count() == _visitedIds.Count || _lastSearchText != searchTextLower)
                _visitedIds.Clear();

            _lastSearchText = searchTextLower;

            // When no unvisited match is left, result is the default pair, and the null-Key check
            // below skips it.
            var result = presentations.OrderBy(item => item.Value).FirstOrDefault(item => !_visitedIds.Contains(item.Key));
            if (result.Key != null)
            {
                _visitedIds.Add(result.Key);
                // Outside the running state the match is still recorded as visited, but the input
                // context is not set.
                if (NuSystem.State == NuSystemState.Running)
                {
                    var stateService = ServiceDirectory.GetService<IStateService>();
                    if (stateService != null)
                        stateService.SetInputContext(result.Key, this);
                }
            }
        }

        public void Dispose()
        {
            // Clearing the field makes a second Dispose call do nothing.
            if (_subscription != null)
            {
                _subscription.Dispose();
                _subscription = null;
            }
        }

        /// <summary>
        /// Applies additions, then removals, then text changes, storing texts lower-cased so the
        /// searches can compare them directly.
        /// </summary>
        private void OnPresentationChanged(object sender, PresentationEventArgs args)
        {
            if (args.NewItems != null)
            {
                foreach (var newItem in args.NewItems)
                {
                    var text = newItem.Presentation.Text;
                    // TryAdd keeps the existing text if the id is already present.
                    _presentationTexts.TryAdd(newItem.Presentation.DurableId, string.IsNullOrWhiteSpace(text) ? string.Empty : text.ToLower());
                }
            }

            if (args.OldItems != null)
            {
                foreach (var oldItem in args.OldItems)
                    _presentationTexts.TryRemove(oldItem.Presentation.DurableId, out _);
            }


            if (args.ChangedItems != null)
            {
                foreach (var changedItem in args.ChangedItems)
                {
                    // Changes for ids that were never added are ignored.
                    if (_presentationTexts.TryGetValue(changedItem.Presentation.DurableId, out var temp))
                    {
                        var newText = changedItem.Presentation.Text;
                        // TryUpdate replaces the text only if the stored value still equals the
                        // one just read; if it changed in between, this update is dropped.
                        _presentationTexts.TryUpdate(changedItem.Presentation.DurableId, string.IsNullOrWhiteSpace(newText) ? string.Empty : newText.ToLower(), temp);
                    }
                }
            }

            // The flag becomes true after the first presentation event of any kind and is never
            // reset.
            if (!IsInitialized)
                IsInitialized = true;
        }
    }
}
