/*
 * Exposes BasicDeviationSurvey domain objects through the generic Accessor base, adding typed
 * events, queries and materialization. Handlers attached to Created, Deleted or Changed are handed
 * to the base class's events of the same name, so this class keeps no handler list of its own.
 * Query, QueryCount and GetQuery narrow their criteria to this type's QueryCriteria, which adds a
 * Flowline constraint to those of DeviationSurveyAccessor.QueryCriteria, and then forward to the
 * base. Materialize wraps each implementation object in a new BasicDeviationSurvey.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for BasicDeviationSurvey")]
    [ExcludeFromCodeCoverage]
    public class BasicDeviationSurveyAccessor : Accessor<BasicDeviationSurvey, IImplBasicDeviationSurvey>
    {
        /// <summary>
        /// Hides the inherited event with the same delegate type; add and remove both go to
        /// base.Created, so a handler must be removed with the same delegate that was added.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>Raised when domain objects of this type are deleted.</summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        /// <summary>Raised when domain objects of this type are changed.</summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }
        /// <summary>
        /// Private; Create is the only way this class builds an instance.
        /// </summary>
        private BasicDeviationSurveyAccessor(IDomainObjectHost host) : base(host)
        {
        }
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // An empty array: no types are declared as deriving directly from
                // BasicDeviationSurvey.
                return new Type[0];
            }
        }
        internal static BasicDeviationSurveyAccessor Create(IDomainObjectHost host)
        {
            return new BasicDeviationSurveyAccessor(host);
        }

        public static BasicDeviationSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the host's accessor for this pair is not a
            // BasicDeviationSurveyAccessor.
            return (BasicDeviationSurveyAccessor)Accessor<BasicDeviationSurvey, IImplBasicDeviationSurvey>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, BasicDeviationSurveyAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Unlike BaseVariableAccessor.Materialize, there is no IsGood check: every implementation
        /// passed in, null included, goes straight to the BasicDeviationSurvey constructor.
        /// </summary>
        public override BasicDeviationSurvey Materialize(IImplBasicDeviationSurvey domainObjectImpl)
        {
            return new BasicDeviationSurvey(this, domainObjectImpl);
        }

        public System.Collections.Generic.ICollection<BasicDeviationSurvey> Query(INuDataSource dataSource, BasicDeviationSurveyAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Same as the overload above, but the propertyNames array is also handed to the base as
        /// given.
        /// </summary>
        public System.Collections.Generic.ICollection<BasicDeviationSurvey> Query(INuDataSource dataSource, BasicDeviationSurveyAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Takes the same criteria type as Query, so one QueryCriteria instance can serve both the
        /// count and the fetch.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, BasicDeviationSurveyAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : DeviationSurveyAccessor.QueryCriteria
        {
            /// <summary>
            /// Flowline is the only constraint this type adds; the rest come from
            /// DeviationSurveyAccessor.QueryCriteria.
            /// </summary>
            public QueryConstraint<Flowline> Flowline;
        }
    }
}
