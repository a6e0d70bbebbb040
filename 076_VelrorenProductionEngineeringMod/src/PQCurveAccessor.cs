/*
 * Exposes a typed facade over the generic Accessor base for PQCurve objects, narrowing each call
 * and event to PQCurve and its implementation interface. New instances come only from the internal
 * NewAccessor factory, while callers obtain the accessor for a host through GetFacadeAccessor,
 * which casts the base result. Queries, counts and query building pass straight to the base class,
 * and Materialize wraps each implementation object in a PQCurve bound to this accessor. The nested
 * QueryCriteria adds constraints on flow rate type and the PQ list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    [Description("Facade accessor for PQCurve")]
    [ExcludeFromCodeCoverage]
    public partial class PQCurveAccessor : Accessor<PQCurve, IImplPQCurve> {

        public static IEnumerable<PQData> PrimePQList(IEnumerable<PQCurve> objects, params string[] propertyNames) {
            // Resolves the host from the system service locator, then primes the PQList
            // relationship for the given curves; the string must match the relationship name, and
            // Cast is lazy, so a result that is not PQData throws only when the sequence is
            // enumerated.
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "PQList", propertyNames).Cast<PQData>();
        }

        /// <summary>
        /// Re-exposes the base event publicly; this and the next two events only forward their add
        /// and remove to the base.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created {
            add {
                base.Created += value;
            }
            remove {
                base.Created -= value;
            }
        }

        public event EventHandler<DomainObjectEventGroup> Deleted {
            add {
                base.Deleted += value;
            }
            remove {
                base.Deleted -= value;
            }
        }

        public event EventHandler<DomainObjectEventGroup> Changed {
            add {
                base.Changed += value;
            }
            remove {
                base.Changed -= value;
            }
        }

        private PQCurveAccessor(IDomainObjectHost host)
            : base(host) {
        }

        protected override IList<Type> ImmediateSubtypes {
            get {
                // An empty array marks PQCurve as having no immediate subtypes.
                return new Type[0];
            }
        }

        internal static PQCurveAccessor NewAccessor(IDomainObjectHost host) {
            return new PQCurveAccessor(host);
        }

        public static new PQCurveAccessor GetFacadeAccessor(IDomainObjectHost host) {
            // The cast assumes the base returns a PQCurveAccessor for this host; any other
            // accessor type throws InvalidCastException here.
            return (PQCurveAccessor)Accessor<PQCurve, IImplPQCurve>.GetFacadeAccessor(host);
        }


        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override PQCurve Materialize(IImplPQCurve domainObjectImpl) {
            return new PQCurve(this, domainObjectImpl);
        }

        public ICollection<PQCurve> Query(INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }

        public ICollection<PQCurve> Query(INuDataSource dataSource, QueryCriteria criteria, params string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }


        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria {

            /// <summary>
            /// Constraint on the curve's flow rate type, added to the criteria inherited from the
            /// base class.
            /// </summary>
            public QueryConstraint<FlowRateType> FlowRateType;
            public QueryConstraint<PQData> PQList;

            public QueryCriteria() {
            }
        }
    }
}
