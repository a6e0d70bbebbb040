/*
 * Backs the dashboard cache manager view. At construction it reads the workspace variables once
 * and wraps each one as a CacheVariable. Two commands switch caching on or off for every editable
 * entry. Each change saves through the facade, so they send one update per entry they set. A third
 * command clears the dashboard cache through the facade and leaves the per-variable flags alone.
 */
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Annotations;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Ofm.Common.Controls.DashboardCacheControl
{
    public class DashboardCacheManagerViewModel : ISupportTitle, INotifyPropertyChanged
    {
        private List<CacheVariable> cacheVariablesBackingField;

        public DashboardCacheManagerViewModel()
        {
            var variables = new List<CacheVariable>();
            foreach (var variable in WorkspaceService.GetVariables())
            {
                // Exact, case-sensitive match; only a variable named exactly "None" is left out of
                // the list.
                if (variable.Name != "None")
                {
                    // Shared variables become read-only entries, so the bulk commands below skip
                    // them.
                    variables.Add(new CacheVariable(variable, variable.IsCached, variable.Shared));
                }
            }
            CacheVariables = variables;

            CacheAllVariables = new RelayCommand(x =>
            {
                // For example, with entries A (editable) and B (shared), only A is set and saved;
                // B keeps its current state.
                foreach (var variable in CacheVariables)
                {
                    if (!variable.IsReadOnly)
                    {
                        variable.IsCached = true;
                    }
                }
            });

            CacheNoVariables = new RelayCommand(x =>
            {
                foreach (var variable in CacheVariables)
                {
                    if (!variable.IsReadOnly)
                    {
                        variable.IsCached = false;
                    }
                }
            });

            ClearCache = new RelayCommand(x =>
            {
                // Clears cached data only; the IsCached flags shown in the list keep their values.
                WorkspaceService.ClearDashboardCache();
            });
        }

        public ICommand CacheAllVariables { get; }

        public ICommand CacheNoVariables { get; }

        public ICommand ClearCache { get; }

        public List<CacheVariable> CacheVariables
        {
            get { return cacheVariablesBackingField; }
            set
            {
                cacheVariablesBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Resolved from OfmServices on each access rather than stored at construction.
        /// </summary>
        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        public string Title => "Dashboard Cache Manager";

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
