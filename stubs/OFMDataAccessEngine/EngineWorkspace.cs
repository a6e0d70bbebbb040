// Stand-in for the workspace tables the native engine reads from a workspace's database (absent):
// the host fills them and hands them to CPluginManager.OpenWorkspace.
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;

namespace OFMCalcEngine
{
    public class EngineWorkspace
    {
        public string Path;
        public readonly List<EngineCompletion> Completions = new List<EngineCompletion>();
        public readonly List<EngineVariable> Variables = new List<EngineVariable>();

        /// <summary>
        /// Names of the completions in the current filter; null passes every completion.
        /// </summary>
        public ICollection<string> Filter;

        /// <summary>
        /// Name of the current completion, null when none is selected.
        /// </summary>
        public string CurrentEntity;

        public string CurrentCategoryName;
        public CategoryType CurrentCategoryType = CategoryType.Completion;
    }

    public class EngineCompletion
    {
        public string Name, Alias, Wellbore;
        public double X, Y, BottomDepth, CompletionDepth, Latitude, Longitude;

        /// <summary>
        /// Category name to value name; the workspace's categories are the names used here.
        /// </summary>
        public readonly Dictionary<string, string> CategoryValues = new Dictionary<string, string>();
    }

    public class EngineVariable
    {
        public string Name, Equation;
        public VariableType Type;
    }
}
