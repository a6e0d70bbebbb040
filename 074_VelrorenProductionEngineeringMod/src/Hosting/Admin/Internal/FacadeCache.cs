/*
 * Maps unique ids to facades, and hands out the dictionary itself as the lock object that callers
 * take.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
    internal class FacadeCache : Dictionary<object, IDomainObject>, IFacadeCache
    {
        public object SyncRoot
        {
            get { return this; }
        }
    }
}
