// Stand-in for what the analysis application's plug-in manager (OFMCalcEngine.CPluginManager, the
// C++/CLI half of OFMDataAccess, absent) keeps for the charts' plug-in manager facade (112's
// PluginManagerFacade): the analysis types of the plug-ins the host registered, the child
// analyses of each dashboard in the analysis tree, and the host's decline-rate, date-display and
// dashboard-cache settings. The workspace's forecast templates are in EngineWorkspace.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Api.PlugIn;

namespace OFMCalcEngine
{
    public partial class CPluginManager
    {
        private readonly List<AnalysisType> _analysisTypes = new List<AnalysisType>();
        private readonly Dictionary<string, List<string>> _childAnalyses = new Dictionary<string, List<string>>();

        /// <summary>
        /// The analysis types registered, in order; each one's command id is its place.
        /// </summary>
        public IList<AnalysisType> AnalysisTypes => _analysisTypes.AsReadOnly();

        public DeclineRateFormat DeclineRateType { get; set; }

        /// <summary>
        /// Where in its month a monthly value is dated: 0 the first day, 1 the middle, 2 the end.
        /// </summary>
        public int DateDisplayOption { get; set; }

        /// <summary>
        /// The variables whose results the dashboard caches.
        /// </summary>
        public ISet<string> DashboardCacheVariables { get; } = new HashSet<string>();

        /// <summary>
        /// Registers the plug-in's [OfmAnalysis] classes as analysis types, as the host does for
        /// each plug-in of its plug-in folder. Classes that don't load are left out.
        /// </summary>
        public void RegisterAnalysisPlugins(Assembly plugIn)
        {
            IEnumerable<System.Type> types;
            try
            {
                types = plugIn.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null);
            }
            foreach (var type in types.Where(t => typeof(Analysis).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var attribute = type.GetCustomAttribute<OfmAnalysisAttribute>(true);
                if (attribute != null)
                    _analysisTypes.Add(new AnalysisType(attribute.Name, type, null, null, _analysisTypes.Count));
            }
        }

        /// <summary>
        /// Adds a child analysis to the dashboard's node in the analysis tree and answers its
        /// name there: the name asked for, numbered from 2 on when the dashboard has it already.
        /// </summary>
        public string AddChildAnalysis(string dashboardGuid, string name)
        {
            var names = ChildAnalyses(dashboardGuid);
            var unique = name;
            for (int i = 2; names.Contains(unique); i++)
                unique = name + " " + i;
            names.Add(unique);
            return unique;
        }

        public bool DeleteChildAnalysis(string dashboardGuid, string name)
        {
            return ChildAnalyses(dashboardGuid).Remove(name);
        }

        /// <summary>
        /// Renames the dashboard's child analysis, unless it has none of the old name or one of
        /// the new name already.
        /// </summary>
        public bool RenameChildAnalysis(string dashboardGuid, string oldName, string newName)
        {
            var names = ChildAnalyses(dashboardGuid);
            int index = names.IndexOf(oldName);
            if (index < 0 || names.Contains(newName))
                return false;
            names[index] = newName;
            return true;
        }

        private List<string> ChildAnalyses(string dashboardGuid)
        {
            List<string> names;
            if (!_childAnalyses.TryGetValue(dashboardGuid, out names))
                _childAnalyses[dashboardGuid] = names = new List<string>();
            return names;
        }
    }
}
