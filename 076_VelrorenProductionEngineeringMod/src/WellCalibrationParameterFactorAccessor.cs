/*
 * Gives callers typed access to WellCalibrationParameterFactor objects. The accessor instance for
 * a host comes from the generic Accessor base through GetFacadeAccessor, and queries run by
 * passing a QueryCriteria to GetQuery, Query or QueryCount, which all delegate to the base with
 * the same arguments. Materialize creates a WellCalibrationParameterFactor facade that holds this
 * accessor and the implementation object. Created, Deleted and Changed attach their handlers
 * directly to the base events.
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
    [Description("Facade accessor for WellCalibrationParameterFactor")]
    public class WellCalibrationParameterFactorAccessor : Accessor<WellCalibrationParameterFactor, IImplWellCalibrationParameterFactor>
    {
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            
            
            public QueryConstraint<string> ParameterKey;
            
            public QueryConstraint<double> InitialValue;
            
            /// <summary>
            /// MinValue and MaxValue are separate constraints; nothing in this class relates them
            /// to each other or to InitialValue.
            /// </summary>
            public QueryConstraint<double> MinValue;
            
            public QueryConstraint<double> MaxValue;
            
            /// <summary>
            /// Typed by the WellCalibrationTestData domain object; that object's criteria have a
            /// ParameterFactors constraint typed by this class's domain object.
            /// </summary>
            public QueryConstraint<WellCalibrationTestData> WellCalibrationTestData;
        }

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
        /// <summary>
        /// Forwards subscriptions to base.Changed, so the timing of notifications is decided in the
        /// base class.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Private, which leaves CreateAccessor as the only path to a new instance from outside the
        /// class.
        /// </summary>
        private WellCalibrationParameterFactorAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }

        /// <summary>
        /// The array literal is empty, so this accessor declares no subtypes. A fresh array is
        /// returned on every read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        internal static WellCalibrationParameterFactorAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WellCalibrationParameterFactorAccessor(host);
        }

        public static WellCalibrationParameterFactorAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // Gets the shared instance for this host from the base and narrows it to this type. A
            // mismatch throws InvalidCastException at this line.
            return (WellCalibrationParameterFactorAccessor)Accessor<WellCalibrationParameterFactor, IImplWellCalibrationParameterFactor>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// A typed wrapper: the criteria and the out parameter bindings go to the base call
        /// untouched.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, WellCalibrationParameterFactorAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Each call yields a distinct facade object, even when the same implementation object is
        /// passed twice.
        /// </summary>
        public override WellCalibrationParameterFactor Materialize(IImplWellCalibrationParameterFactor domainObjectImpl)
        {
            return new WellCalibrationParameterFactor(this, domainObjectImpl);
        }

        /// <summary>
        /// Uses the new modifier to replace the inherited Query signature for callers of this type.
        /// </summary>
        public new ICollection<WellCalibrationParameterFactor> Query(INuDataSource dataSource, WellCalibrationParameterFactorAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<WellCalibrationParameterFactor> Query(INuDataSource dataSource, WellCalibrationParameterFactorAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Passes the criteria to the base count and returns its integer unchanged.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, WellCalibrationParameterFactorAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
