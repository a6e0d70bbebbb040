/*
 * Gives callers typed access to WellCalibrationTestData objects. The accessor for a host comes
 * from GetFacadeAccessor, which casts the instance returned by the generic Accessor base. Queries
 * are built, run or counted by passing a typed QueryCriteria to GetQuery, Query or QueryCount, all
 * of which call the base with the same arguments. Materialize wraps implementation objects in
 * WellCalibrationTestData facades. The events forward subscriptions to the base.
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
    [Description("Facade accessor for WellCalibrationTestData")]
    public class WellCalibrationTestDataAccessor : Accessor<WellCalibrationTestData, IImplWellCalibrationTestData>
    {
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            
            
            public QueryConstraint<DateTime> Date;
            
            public QueryConstraint<bool> IsActive;
            
            public QueryConstraint<string> Comments;
            
            /// <summary>
            /// This constraint and the two below are typed by the single domain objects
            /// WellCalibrationOperation, WellCalibrationScalarItem and
            /// WellCalibrationParameterFactor, not by collections.
            /// </summary>
            public QueryConstraint<WellCalibrationOperation> WellCalibrationOperation;
            
            public QueryConstraint<WellCalibrationScalarItem> TestDataPoints;
            
            public QueryConstraint<WellCalibrationParameterFactor> ParameterFactors;
        }

        /// <summary>
        /// Handlers added here are stored by the base Created event, not by this class.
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
        /// A private constructor, so new instances come only from CreateAccessor.
        /// </summary>
        private WellCalibrationTestDataAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }

        /// <summary>
        /// Declares no subtypes by returning a new empty array each time. The array has a fixed
        /// size, so calling Add on it through IList throws.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        internal static WellCalibrationTestDataAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WellCalibrationTestDataAccessor(host);
        }

        public static WellCalibrationTestDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base chooses the instance for the host. The cast then throws
            // InvalidCastException if that instance is of another accessor type.
            return (WellCalibrationTestDataAccessor)Accessor<WellCalibrationTestData, IImplWellCalibrationTestData>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, WellCalibrationTestDataAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Builds a new WellCalibrationTestData on every call, pairing this accessor with the
        /// implementation object.
        /// </summary>
        public override WellCalibrationTestData Materialize(IImplWellCalibrationTestData domainObjectImpl)
        {
            return new WellCalibrationTestData(this, domainObjectImpl);
        }

        /// <summary>
        /// Hides the inherited Query so callers of this type pass the typed criteria; the base does
        /// the work.
        /// </summary>
        public new ICollection<WellCalibrationTestData> Query(INuDataSource dataSource, WellCalibrationTestDataAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Adds propertyNames to the forwarded arguments and returns the base collection as it is.
        /// </summary>
        public ICollection<WellCalibrationTestData> Query(INuDataSource dataSource, WellCalibrationTestDataAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Forwards the criteria to the base and returns its count unchanged.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, WellCalibrationTestDataAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
