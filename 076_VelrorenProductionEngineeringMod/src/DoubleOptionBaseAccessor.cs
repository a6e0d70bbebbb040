namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System;
    using System.ComponentModel;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Facade accessor for  DoubleOptionBase
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("Facade accessor for DoubleOptionBase")]
    public  class DoubleOptionBaseAccessor : Accessor<DoubleOptionBase, IImplDoubleOptionBase>
    {
        private DoubleOptionBaseAccessor(IDomainObjectHost host) : 
                base(host)
        {
        }
        
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { typeof(DefaultOption), typeof(DoubleOption) }; }
        }
        
        /// <summary>
        /// Creates a new accessor for the specified host.
        /// </summary>
        internal static DoubleOptionBaseAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new DoubleOptionBaseAccessor(host);
        }
        
        /// <summary>
        /// Facade accessor for the specified host.
        /// </summary>
        public new static DoubleOptionBaseAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DoubleOptionBaseAccessor)(Accessor<DoubleOptionBase, IImplDoubleOptionBase>.GetFacadeAccessor(host));
        }
        
        /// <summary>
        /// Prepare parameter bindings and query for the list of all DoubleOptionBase matching
        /// the Criteria.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// The dummy version of a variant-not-in-db
        /// </summary>
        public override DoubleOptionBase Materialize(IImplDoubleOptionBase domainObjectImpl)
        {
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException("Unexpected domain object state.");
            }
            return new NullDoubleOptionBase(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Query the database for all DoubleOptionBase matching the Criteria.
        /// </summary>
        public new ICollection<DoubleOptionBase> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Query the database for all DoubleOptionBase matching the Criteria. Avoid
        /// querying columns not contained within propertyNames. Not all mappings support shrinking the column list.
        /// </summary>
        public new ICollection<DoubleOptionBase> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Query the database for all DoubleOptionBase matching the Criteria. Like QueryCount(INuDataSource
        /// dataSource, QueryCriteria criteria).
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : OptionAccessor.QueryCriteria
        {
            /// <summary>
            /// Value query constraint. Matches the 'Value' field.
            /// </summary>
            public QueryConstraint<double> Value;
        }
        
        private class NullDoubleOptionBase : DoubleOptionBase
        {
            [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
            public NullDoubleOptionBase(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : 
                    base(accessor, domainObjectImpl)
            {
            }
        }
    }
}
