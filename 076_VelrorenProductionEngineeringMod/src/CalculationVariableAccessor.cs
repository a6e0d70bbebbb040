namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    #region Facade accessor
    /// <summary>
    /// Facade accessor for <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable" />.
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for CalculationVariable")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class CalculationVariableAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable, Velroren.Production.Engineering.Model.StandardDomain.IImplCalculationVariable>
    {
        /// <summary>
        /// Occurs when <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable" /> is added to a <see cref="Source" />.
        /// </summary>
        /// <remarks>
        /// Include a reference to this event in a unit test to improve code coverage.
        /// </remarks>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                // Handlers are stored on the base event, so subscribing through this accessor or
                // the base type reaches the same list.
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }
        
        /// <summary>
        /// Occurs when <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable" /> is removed from a <see cref="Source" />.
        /// </summary>
        /// <remarks>
        /// Include a reference to this event in a unit test to improve code coverage.
        /// </remarks>
        public new event EventHandler<DomainObjectEventGroup> Deleted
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
        /// Occurs when any property value of <see cref="Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable" /> is changed.
        /// </summary>
        /// <remarks>
        /// Include a reference to this event in a unit test to improve code coverage.
        /// </remarks>
        public new event EventHandler<DomainObjectEventGroup> Changed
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
        /// The constructor is private so instances come only from Create; callers outside the
        /// assembly reach an accessor through GetFacadeAccessor.
        /// </summary>
        private CalculationVariableAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// An empty array means no subtypes of CalculationVariable are registered, so queries here
        /// cover this type alone; list any new subtype here or its objects are left out.
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[] {};
            }   
        }
        
        internal static CalculationVariableAccessor Create(IDomainObjectHost host)
        {
            return new CalculationVariableAccessor(host);
        }
        
        /// <summary>
        /// The cast assumes the base lookup for this host returns an instance built by Create; any
        /// other accessor type registered for CalculationVariable would throw InvalidCastException
        /// here.
        /// </summary>
        public static new CalculationVariableAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CalculationVariableAccessor)Accessor<Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable, Velroren.Production.Engineering.Model.StandardDomain.IImplCalculationVariable>.GetFacadeAccessor(host);
        }

        /// <param name="criteria">Query criteria</param>
        /// <param name="parameterBindings">Output bounded parameters in same order as in returned query object</param>
        /// <returns>Query object</returns>
        /// <seealso cref="ISelectQuery"/>
        public ISelectQuery GetQuery(INuDataSource dataSource, CalculationVariableAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // parameterBindings come back in the same order as the parameters in the returned
            // query, so bind them by position and do not reorder either.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Each call wraps the implementation object in a new CalculationVariable tied to this
        /// accessor; it does not look up an existing wrapper.
        /// </summary>
        public override Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable Materialize(Velroren.Production.Engineering.Model.StandardDomain.IImplCalculationVariable domainObjectImpl)
        {
            return new Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable(this, domainObjectImpl);
        }

        public ICollection<Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable> Query(INuDataSource dataSource, CalculationVariableAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<Velroren.Production.Engineering.Model.StandardDomain.CalculationVariable> Query(INuDataSource dataSource, CalculationVariableAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Counts with the same criteria as Query, so a count and a following Query with equal
        /// criteria describe the same match set unless data changes between them.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, CalculationVariableAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : Velroren.Production.Engineering.Model.StandardDomain.BaseVariableAccessor.QueryCriteria
        {
            /// <summary>
            /// These add to the BaseVariableAccessor criteria rather than replacing them; fields
            /// left unset add no constraint.
            /// </summary>
            public QueryConstraint<double> Value;
            public QueryConstraint<double> MinValue;
            public QueryConstraint<double> MaxValue;
            public QueryConstraint<bool> IsDirectProportionality;
            public QueryConstraint<bool> IsEnabled;
        }
    }
    #endregion
}
