/*
 * Gives callers typed access to WellCalibrationParameter objects through the generic Accessor
 * base. A caller gets the host's instance with GetFacadeAccessor, sets constraints on a
 * QueryCriteria, and calls GetQuery, Query or QueryCount, all of which forward to the base class
 * without changing the arguments. Materialize pairs this accessor with an implementation object in
 * a new facade. Event subscriptions go straight to the base events.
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
    [Description("Facade accessor for WellCalibrationParameter")]
    public class WellCalibrationParameterAccessor : Accessor<WellCalibrationParameter, IImplWellCalibrationParameter>
    {
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            
            
            public QueryConstraint<string> ParameterKey;
            
            public QueryConstraint<bool> Calibrate;
            
            /// <summary>
            /// This constraint is typed by WellCalibrationOperation, whose own criteria have a
            /// CalibrationParameters constraint typed by this class's domain object.
            /// </summary>
            public QueryConstraint<WellCalibrationOperation> WellCalibrationOperation;
        }

        /// <summary>
        /// The event is declared again with explicit accessors that forward to base.Created, so it
        /// is publicly reachable from this type.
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
        /// A private constructor whose only job is to hand the host to the base constructor.
        /// </summary>
        private WellCalibrationParameterAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }

        /// <summary>
        /// Reports no immediate subtypes. Each read allocates a new empty array, and writing to it
        /// through IList throws NotSupportedException.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }

        internal static WellCalibrationParameterAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WellCalibrationParameterAccessor(host);
        }

        public static WellCalibrationParameterAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast has the same outcomes as any C# reference cast: an accessor of another type
            // throws, and a null passes through.
            return (WellCalibrationParameterAccessor)Accessor<WellCalibrationParameter, IImplWellCalibrationParameter>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, WellCalibrationParameterAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Nothing is looked up or reused here: a new WellCalibrationParameter is built for each
        /// implementation object passed in.
        /// </summary>
        public override WellCalibrationParameter Materialize(IImplWellCalibrationParameter domainObjectImpl)
        {
            return new WellCalibrationParameter(this, domainObjectImpl);
        }

        public new ICollection<WellCalibrationParameter> Query(INuDataSource dataSource, WellCalibrationParameterAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Same as the two-argument Query, but propertyNames also goes to the base.
        /// </summary>
        public ICollection<WellCalibrationParameter> Query(INuDataSource dataSource, WellCalibrationParameterAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the base count for the same criteria; it has no logic of its own.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, WellCalibrationParameterAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
