// Written for the build: the equipment's connections, as the implementation holds them: those that
// start at this equipment (ConnectionsFrom) and those that end at it (ConnectionsTo), as facades.
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class Equipment
    {
        public IDomainObjectCollection<Connection> ConnectionsFrom
        {
            get { return new FacadeCollection<Connection>(FacadeAccessor.Host, Impl.ConnectionsFrom); }
        }

        public IDomainObjectCollection<Connection> ConnectionsTo
        {
            get { return new FacadeCollection<Connection>(FacadeAccessor.Host, Impl.ConnectionsTo); }
        }
    }
}
