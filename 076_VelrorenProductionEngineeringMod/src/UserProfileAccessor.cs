/*
 * Exposes UserProfile objects through the generic accessor base. Instances come from
 * CreateAccessor or, for a given host, from GetFacadeAccessor. The three lifecycle events and the
 * query members forward directly to the base. Materialize wraps each implementation object in a
 * new UserProfile bound to this accessor. No subtypes are declared, and the criteria add a single
 * numeric settings constraint to the model item criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for UserProfile")]
    public class UserProfileAccessor : Accessor<UserProfile, IImplUserProfile>
    {
        /// <summary>
        /// Adding and removing handlers go straight to the base event, so subscribing here is the
        /// same as subscribing on the base.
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
        /// The constructor is private, so code outside this class must go through CreateAccessor.
        /// </summary>
        private UserProfileAccessor(IDomainObjectHost host) : base(host)
        {
        }

        /// <summary>
        /// The empty array means no derived profile types are reported.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[0];
            }
        }

        internal static UserProfileAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new UserProfileAccessor(host);
        }

        /// <summary>
        /// Casts the base lookup result, and a non-matching accessor type would throw
        /// InvalidCastException.
        /// </summary>
        public static UserProfileAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (UserProfileAccessor)Accessor<UserProfile, IImplUserProfile>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Returns a fresh UserProfile on each call, and it holds this accessor together with the
        /// given impl.
        /// </summary>
        public override UserProfile Materialize(IImplUserProfile domainObjectImpl)
        {
            return new UserProfile(this, domainObjectImpl);
        }

        public ICollection<UserProfile> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<UserProfile> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns whatever count the base computes for the same criteria.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Constrains the settings value as a double.
            /// </summary>
            public QueryConstraint<double> SettingsValue;
        }
    }
}
