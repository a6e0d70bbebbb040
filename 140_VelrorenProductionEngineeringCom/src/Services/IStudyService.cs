using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The studies of the current workspace: the open one, and creating, opening and deleting them.
    /// </summary>
    public interface IStudyService
    {
        Study CurrentStudy { get; }

        IEnumerable<object> Studies { get; }

        Study CreateStudy();

        void OpenStudy(Study study);

        void DeleteStudy(Study study);

        Study GetOrCreateOpenStudy();

        void RefreshStudies();
    }
}
