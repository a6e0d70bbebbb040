/*
 * Links a handler to a GroupEntity's GroupItemsChanged event by handing the base subscription one
 * lambda that attaches the handler and one that detaches it. useWeakDelegate defaults to false and
 * is passed to the base class unchanged.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Provides subscription to the <see cref="GroupEntity.GroupItemsChanged"/> event
    /// </summary>
    public class GroupEntityItemsChangedSubscription : StandardEventSubscription<GroupEntity, GroupEntityItemsChangedEventArgs>
    {
        public GroupEntityItemsChangedSubscription(GroupEntity eventPublisher,
            EventHandler<GroupEntityItemsChangedEventArgs> eventHandler, bool useWeakDelegate = false) 
            : base(eventPublisher, eventHandler, (x,y)=> x.GroupItemsChanged += y, (x,y)=> x.GroupItemsChanged -= y, useWeakDelegate)
        {
        }
    }
}
