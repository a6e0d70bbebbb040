using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common.Services
{
    public class StudiesChangedSubscription : StandardEventSubscription<IStudyService, EventArgs>
    {
        public StudiesChangedSubscription(IStudyService eventPublisher, EventHandler<EventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.StudiesChanged += y, (x, y) => x.StudiesChanged -= y, useWeakDelegate)
        {
        }
    }
}
