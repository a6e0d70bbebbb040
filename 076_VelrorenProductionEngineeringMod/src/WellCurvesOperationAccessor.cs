/*
 * Gives typed access to WellCurvesOperation domain objects held by an IDomainObjectHost by passing
 * each call to the generic Accessor base. The constructor is private, so the class's own way to
 * build one is the internal Create factory, and GetFacadeAccessor recovers the instance the base
 * hands out for a host. Queries take the nested QueryCriteria, which adds a FlowratePoints
 * constraint to the inherited SingleBranchOperationAccessor criteria. Every returned
 * implementation object is wrapped as a WellCurvesOperation by Materialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for <see cref="WellCurvesOperation"/>.
    /// </summary>
    [Description("Facade accessor for WellCurvesOperation")]
    [ExcludeFromCodeCoverage]
    public class WellCurvesOperationAccessor : Accessor<WellCurvesOperation, IImplWellCurvesOperation>
    {
        #region Events

        /// <summary>
        /// Adding and removing handlers goes straight to the base accessor's event, so the handler
        /// the base raises is the one subscribed here, and removing it here detaches it there.
        /// Deleted and Changed below work the same way.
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

        #endregion

        internal static WellCurvesOperationAccessor Create(IDomainObjectHost host)
        {
            return new WellCurvesOperationAccessor(host);
        }

        #region Construction

        private WellCurvesOperationAccessor(IDomainObjectHost host)
            : base(host)
        { }

        /// <summary>
        /// A new empty array is built on every read, telling the base that WellCurvesOperation has
        /// no directly derived types.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[]
                {
                };
            }
        }

        #endregion

        /// <summary>
        /// `new` hides the base static method. The base result is cast to this class: an object of
        /// another accessor type makes the cast throw InvalidCastException, while a null result
        /// stays null.
        /// </summary>
        public static new WellCurvesOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (WellCurvesOperationAccessor)Accessor<WellCurvesOperation, IImplWellCurvesOperation>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Each call returns a fresh WellCurvesOperation bound to this accessor and the given
        /// implementation.
        /// </summary>
        public override WellCurvesOperation Materialize(IImplWellCurvesOperation domainObjectImpl)
        {
            return new WellCurvesOperation(this, domainObjectImpl);
        }

        public ICollection<WellCurvesOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// The propertyNames array is passed to the base unchanged.
        /// </summary>
        public ICollection<WellCurvesOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
        {
            /// <summary>
            /// Gets or sets the flowrate points.
            /// </summary>
            /// <value>The number of flowrate points.</value>
            public QueryConstraint<System.Int32> FlowratePoints;
        }
    }
}
