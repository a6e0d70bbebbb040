/*
 * Caches grid layout settings for each view model under a string key built from the view model's
 * type name, its Id and any extra tags. A lookup tries the in-memory dictionary first, then the
 * GridSettings stored in the workspace, and only then creates new settings and registers them in
 * the workspace. Workspace topics from the state service keep the cache in step: closing empties
 * it, and a ready root refills it from the current workspace.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Grid;
using System.Collections.Generic;
using System.Linq;


namespace Velroren.Production.Engineering.UI
{
	public class UISettingsFactory : IUISettingsFactory, System.IDisposable
	{
		#region Members

		private readonly IStateService _stateService;
		private readonly Dictionary<string, UISettings>	_settings = new Dictionary<string, UISettings>();

		#endregion

		#region Constructor

		public UISettingsFactory()
		{
			_stateService = ServiceDirectory.GetService<IStateService>();
			if(_stateService != null)
			{
				// Without a state service no workspace topics arrive, so the cache is never
				// cleared or refilled on its own.
				_stateService.Subscribe<ActionEventArgs<string, object, object>>(OnStateChanged);
			}
		}

		#endregion

		public void Dispose()
		{
			_settings.Clear();
			if(_stateService != null)
			{
				_stateService.Unsubscribe<ActionEventArgs<string, object, object>>(OnStateChanged);
			}
		}

		public GridSettings GetOrCreateGrid(INuWorkspace workspace, ViewModel viewModel, IEnumerable<string> additionalTags)
		{
			if(viewModel == null)
			{
				return null;
			}

			if(additionalTags == null)
			{
				additionalTags = Enumerable.Empty<string>();
			}

			GridSettings gridSettings = GetGrid(viewModel, additionalTags);
			if(gridSettings == null)
			{
				string key = GetGridKey(viewModel, additionalTags);

                // Settings already stored in the workspace under this key are preferred; new
                // settings are added to the workspace so that later lookups find them there.
                gridSettings = workspace.Find<GridSettings>().FirstOrDefault(item => item.Key == key);
                if (gridSettings == null)
                {
                    gridSettings = new GridSettings(key);
                    workspace.AddWorkspaceState(gridSettings);
                }

                _settings.Add(key, gridSettings);
			}

			return gridSettings;
		}

		public GridSettings GetGrid(ViewModel viewModel, IEnumerable<string> additionalTags)
		{
			if(viewModel == null)
			{
				return null;
			}

			string key = GetGridKey(viewModel, additionalTags);

			UISettings uiSettings = null;
			_settings.TryGetValue(key, out uiSettings);
			return uiSettings as GridSettings;
		}

		private static string GetGridKey(ViewModel viewModel, IEnumerable<string> additionalTags)
		{
			if(additionalTags == null)
			{
				additionalTags = Enumerable.Empty<string>();
			}
			var additionalTagsStr = additionalTags.Aggregate(string.Empty, (current, tag)=> current + (string.IsNullOrWhiteSpace(tag) ? string.Empty : tag));

            // Example: an OrderViewModel with Id 7 and tags 'main', ' ', 'left' gives
            // 'ui:grid:OrderViewModel7mainleft'. Blank tags drop out and tags are joined with no
            // separator, so tags 'a','b' and the single tag 'ab' give the same key.
            return $"{@"ui:grid:"}{viewModel.GetType().Name}{viewModel.Id}{additionalTagsStr}";
		}

		private void OnStateChanged(ActionEventArgs<string, object, object> e)
		{
			if(e.Key == @"topic://WorkspaceClosing")
			{
				_settings.Clear();
			}
			else if(e.Key == @"topic://WorkspaceRootReady")
			{
				ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;
				if(workspace != null)
				{
					GridSettings[] states = workspace.Find<GridSettings>().ToArray();
					foreach(GridSettings state in states)
					{
						// Entries already in the cache keep priority, and workspace copies only
						// fill keys that are missing.
						if(false == _settings.ContainsKey(state.Key))
						{
							_settings.Add(state.Key, state);
						}
					}
				}
			}
		}
	}
}
