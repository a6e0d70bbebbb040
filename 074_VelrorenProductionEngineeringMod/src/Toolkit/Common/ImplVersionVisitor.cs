/*
 * Makes a new version of a domain object and, through this visitor, of the objects its fields
 * reach, writing the copies into a destination data source. Execute is re-entered for each reached
 * object, and a shared depth counter makes sure reference fixup runs once, after the outermost
 * call ends. Each created copy is initialised through its facade as a new clone before it is
 * returned.
 */
using System.Collections.Concurrent;
using System.Threading;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class ImplVersionVisitor : DomainObjectImplVisitorBase
	{
		private readonly string m_Version;
        private readonly object m_CloningContext;
        private readonly IDomainObjectHost m_Host;
        /// <summary>
        /// Counts nested Execute calls that are still running; it returns to zero only when the
        /// outermost call finishes.
        /// </summary>
        private int m_RecursionDepth = 0;

        public ImplVersionVisitor(string versionInfo, IDomainObjectHost host, object cloningContext)
		{
			m_Version = versionInfo;
            m_Host = host;
            m_CloningContext = cloningContext;
		}

        public override IVersionableImpl Execute(IVersionableImpl target, INuDataSource destinationDataSource)
        {
            try
            {
                Interlocked.Increment(ref m_RecursionDepth);
                switch (GetVisitorStatus(target))
                {
                    case VisitorStatus.Unvisited:
                        {
                            // Marking the target before MakeNewVersion lets a nested Execute on
                            // the same target take the visited branch instead of starting a second
                            // copy.
                            SetVisited(target, target);
                            IVersionableImpl newImpl = target.MakeNewVersion(this, m_Version, destinationDataSource);
                            // The visited entry is then pointed at the new version, so later
                            // visits get the copy back through GetNewVersion.
                            SetVisited(target, newImpl);
                            IVersionableImpl result = target.ExecuteOnDomainObjectFields(this, newImpl, m_CloningContext, destinationDataSource);

                            // The host facade is initialised as both a create and a clone, so it
                            // runs with create and clone both set.
                            var odtFacade = (OdtDomainObjectBase)m_Host.Admin.ToFacade((IDomainObjectImpl)result);
                            odtFacade.Initialize(isCreate: true, isClone: true);

                            return result;
                        }
                    case VisitorStatus.VisitedAndUpdated:
                    case VisitorStatus.Visited:
                        return GetNewVersion(target);
                }

                // Reached only when the status matches none of the listed cases.
                return null;
            }
            finally
            {
                // Only the call that brings the depth back to zero runs FixupReferences, and it
                // passes whether the destination is foreign to the target's data source.
                if (Interlocked.Decrement(ref m_RecursionDepth) == 0)
                {
                    FixupReferences(target.IsForeignDataSource(destinationDataSource));
                }
            }
        }

        public override string Version { get { return m_Version; } }
    }
}
