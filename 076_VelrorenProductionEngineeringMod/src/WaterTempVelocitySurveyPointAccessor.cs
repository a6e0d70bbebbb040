/*
 * Gives callers typed access to WaterTempVelocitySurveyPoint objects through the generic Accessor
 * base. A caller gets the instance for a host with GetFacadeAccessor, fills a QueryCriteria, and
 * passes it to GetQuery, Query or QueryCount; each of these forwards its arguments unchanged to
 * the base class. Materialize turns each implementation object into a WaterTempVelocitySurveyPoint
 * facade. The three events keep no handler list of their own and attach directly to the base
 * events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Collections.Immutable;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for WaterTempVelocitySurveyPoint")]
    public class WaterTempVelocitySurveyPointAccessor : Accessor<WaterTempVelocitySurveyPoint, IImplWaterTempVelocitySurveyPoint>
    {
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            
            
            public QueryConstraint<double> Elevation;
            
            public QueryConstraint<double> Temperature;
            
            public QueryConstraint<double> CurrentVelocity;
            
            /// <summary>
            /// Unlike the three double constraints above, this one is typed by a domain object,
            /// WaterTempVelocitySurvey.
            /// </summary>
            public QueryConstraint<WaterTempVelocitySurvey> WaterTempVelocitySurvey;
        }

        /// <summary>
        /// Adding a handler adds it to the base Created event. Removing one works only when the
        /// same delegate is passed to remove.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// The constructor is private, so code outside this class gets instances only through
        /// CreateAccessor.
        /// </summary>
        private WaterTempVelocitySurveyPointAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }

        /// <summary>
        /// Returns a new empty array on each read, so no subtypes are listed. Because the result is
        /// a fixed-size array, calling Add or Remove on it throws NotSupportedException.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        internal static WaterTempVelocitySurveyPointAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WaterTempVelocitySurveyPointAccessor(host);
        }

        public static WaterTempVelocitySurveyPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // Casts whatever the base returns for this host. A result of another accessor type
            // throws InvalidCastException, and a null result stays null.
            return (WaterTempVelocitySurveyPointAccessor)Accessor<WaterTempVelocitySurveyPoint, IImplWaterTempVelocitySurveyPoint>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates a new facade from this accessor and the implementation object on every call;
        /// nothing is cached here.
        /// </summary>
        public override WaterTempVelocitySurveyPoint Materialize(IImplWaterTempVelocitySurveyPoint domainObjectImpl)
        {
            return new WaterTempVelocitySurveyPoint(this, domainObjectImpl);
        }

        /// <summary>
        /// Hides the base Query behind a typed signature and returns the base result unchanged.
        /// </summary>
        public new ICollection<WaterTempVelocitySurveyPoint> Query(INuDataSource dataSource, WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<WaterTempVelocitySurveyPoint> Query(INuDataSource dataSource, WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, WaterTempVelocitySurveyPointAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
