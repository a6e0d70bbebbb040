using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The studies of the current workspace: the open one, and creating, opening and deleting them.
    /// </summary>
    public interface IStudyService
    {
        /// <summary>Raised when another study becomes the open one.</summary>
        event EventHandler<EventArgs> CurrentStudyChanged;

        /// <summary>Raised when a study is added, removed or renamed.</summary>
        event EventHandler<EventArgs> StudiesChanged;

        Study CurrentStudy { get; }

        IEnumerable<object> Studies { get; }

        Study CreateStudy();

        void OpenStudy(Study study);

        void DeleteStudy(Study study);

        Study GetOrCreateOpenStudy();

        void RefreshStudies();
    }

    public class CurrentStudyChangedSubscription : StandardEventSubscription<IStudyService, EventArgs>
    {
        public CurrentStudyChangedSubscription(IStudyService eventPublisher, EventHandler<EventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.CurrentStudyChanged += y, (x, y) => x.CurrentStudyChanged -= y, useWeakDelegate)
        {
        }
    }
}
