using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Event args, carrying the result files (output, summary, plot or VFP table files) added to a result stream
    /// </summary>
    public class FilesAddedEventArgs : EventArgs
    {
        private readonly ResultFile[] _files;

        public IEnumerable<ResultFile> Files => _files;

        public FilesAddedEventArgs(IEnumerable<ResultFile> files)
        {
            _files = files.ToArray();
        }
    }

    /// <summary>
    /// Event args, carrying the cases added to a result stream
    /// </summary>
    public class CasesAddedEventArgs : EventArgs
    {
        private readonly ResultCase[] _cases;

        public IEnumerable<ResultCase> Cases => _cases;

        public CasesAddedEventArgs(IEnumerable<ResultCase> cases)
        {
            _cases = cases.ToArray();
        }
    }

    /// <summary>
    /// Event args, carrying the curves added to a result stream
    /// </summary>
    public class CurvesAddedEventArgs : EventArgs
    {
        private readonly ResultCurve[] _curves;

        public IEnumerable<ResultCurve> Curves => _curves;

        public CurvesAddedEventArgs(IEnumerable<ResultCurve> curves)
        {
            _curves = curves.ToArray();
        }
    }

    /// <summary>
    /// Event args, carrying the case groups added to a result stream
    /// </summary>
    public class GroupsAddedEventArgs : EventArgs
    {
        private readonly ResultGroup[] _groups;

        public IEnumerable<ResultGroup> Groups => _groups;

        public GroupsAddedEventArgs(IEnumerable<ResultGroup> groups)
        {
            _groups = groups.ToArray();
        }
    }
}
