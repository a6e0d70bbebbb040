using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.ComponentModel.Description("Facade accessor for BoreholeGeothermalSurvey")]
    [ExcludeFromCodeCoverage]
    public class BoreholeGeothermalSurveyAccessor : Accessor<BoreholeGeothermalSurvey, IImplBoreholeGeothermalSurvey>
    {
        /// <summary>
        /// Occurs when a "Created" event has been raised.  Subscribe to this event to be notified
        /// very soon after a BoreholeGeothermalSurvey has been created.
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

        /// <summary>
        /// Occurs when a "Deleted" event has been raised.  Subscribe to this event to be notified
        /// very soon after a BoreholeGeothermalSurvey has been deleted.
        /// </summary>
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

        /// <summary>
        /// Occurs when a "Changed" event has been raised.  Subscribe to this event to be notified
        /// very soon after a BoreholeGeothermalSurvey has changed.
        /// </summary>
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

        private BoreholeGeothermalSurveyAccessor(IDomainObjectHost host) : base(host)
        {
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]
                {
                };
            }
        }

		#region factory method and specific Get method
		internal static BoreholeGeothermalSurveyAccessor CreateAccessor(IDomainObjectHost host)
		{
			return new BoreholeGeothermalSurveyAccessor(host);
		}

		public static new BoreholeGeothermalSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return (BoreholeGeothermalSurveyAccessor)Accessor<BoreholeGeothermalSurvey, IImplBoreholeGeothermalSurvey>.GetFacadeAccessor(host);
		}
		#endregion

        #region GetQuery
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        #endregion

        #region Materialize
        public override BoreholeGeothermalSurvey Materialize(IImplBoreholeGeothermalSurvey domainObjectImpl)
        {
            return new BoreholeGeothermalSurvey(this, domainObjectImpl);
        }
        #endregion

        #region Type-safe Query APIs

        #region Query criteria
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : GeothermalSurveyAccessor.QueryCriteria
        {
            /// <summary>
            /// Constrains the Borehole property in the query.
            /// While applying this constraint will return instances where the Borehole property is equal to 
            /// the given value. 
            /// A null will return instances where the property is null.
            /// </summary>
            public QueryConstraint<Borehole> Borehole;
        }
        #endregion

        #region Query invocation
        public ICollection<BoreholeGeothermalSurvey> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<BoreholeGeothermalSurvey> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #endregion
    }
}
