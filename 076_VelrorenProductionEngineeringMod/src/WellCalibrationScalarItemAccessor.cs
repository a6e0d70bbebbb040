/*
 * Gives callers typed access to WellCalibrationScalarItem objects through the generic Accessor
 * base. GetFacadeAccessor fetches and casts the host's instance. GetQuery, both Query overloads
 * and QueryCount take a typed QueryCriteria and delegate to the base without changing the
 * arguments. Materialize builds the WellCalibrationScalarItem facade around an implementation
 * object. The three events hold no handlers here and forward each subscription to the base.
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
    [Description("Facade accessor for WellCalibrationScalarItem")]
    public class WellCalibrationScalarItemAccessor : Accessor<WellCalibrationScalarItem, IImplWellCalibrationScalarItem>
    {
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            
            
            public QueryConstraint<string> ParameterKey;
            
            public QueryConstraint<double> DoubleValue;
            
            /// <summary>
            /// WellCalibrationTestData's criteria have a TestDataPoints constraint typed by this
            /// class's domain object, and this field points the other way.
            /// </summary>
            public QueryConstraint<WellCalibrationTestData> WellCalibrationTestData;
        }

        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }
        /// <summary>
        /// Deleted subscriptions go to base.Deleted, and removing a handler needs the same delegate
        /// that was added.
        /// </summary>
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
        /// Only this class can construct the accessor, and the host goes straight to the base.
        /// </summary>
        private WellCalibrationScalarItemAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }

        /// <summary>
        /// An empty, freshly allocated array on every read. Callers cannot change it in a way that
        /// affects later reads.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        internal static WellCalibrationScalarItemAccessor CreateAccessor(IDomainObjectHost host)
        {
            // Internal factory, since the constructor is private; it builds a new accessor on each
            // call.
            return new WellCalibrationScalarItemAccessor(host);
        }

        public static WellCalibrationScalarItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // Relies on the base to return an instance of this class; any other type makes the
            // cast throw.
            return (WellCalibrationScalarItemAccessor)Accessor<WellCalibrationScalarItem, IImplWellCalibrationScalarItem>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, WellCalibrationScalarItemAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates a new WellCalibrationScalarItem from this accessor and the implementation
        /// object; no existing facade is reused here.
        /// </summary>
        public override WellCalibrationScalarItem Materialize(IImplWellCalibrationScalarItem domainObjectImpl)
        {
            return new WellCalibrationScalarItem(this, domainObjectImpl);
        }

        public new ICollection<WellCalibrationScalarItem> Query(INuDataSource dataSource, WellCalibrationScalarItemAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Forwards propertyNames along with the criteria, so the base decides what that array
        /// affects.
        /// </summary>
        public ICollection<WellCalibrationScalarItem> Query(INuDataSource dataSource, WellCalibrationScalarItemAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, WellCalibrationScalarItemAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
