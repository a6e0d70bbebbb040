/*
 * Exposes UserEquipment objects through the generic accessor base. Instances come from
 * CreateAccessor or, for a given host, from GetFacadeAccessor. The Created, Deleted and Changed
 * events and the query members all forward straight to the base. Materialize wraps each
 * implementation object in a new UserEquipment bound to this accessor. The type declares no
 * subtypes, and its criteria add type, source, entry point, blob and fluid constraints to the
 * equipment criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.IO;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for UserEquipment")]
    public class UserEquipmentAccessor : Accessor<UserEquipment, IImplUserEquipment>
    {
        /// <summary>
        /// Makes the base event public. Adding or removing a handler here changes the base
        /// subscription directly, so this accessor keeps no handler list of its own.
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
        /// The constructor is private, so code outside this class creates instances only through
        /// CreateAccessor.
        /// </summary>
        private UserEquipmentAccessor(IDomainObjectHost host) : base(host)
        {
        }

        /// <summary>
        /// The empty array declares that no subtypes are listed for UserEquipment.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[0];
            }
        }

        internal static UserEquipmentAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new UserEquipmentAccessor(host);
        }

        /// <summary>
        /// Casts the host's accessor to this type, and the cast throws InvalidCastException if the
        /// host returns an accessor of another type.
        /// </summary>
        public static UserEquipmentAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (UserEquipmentAccessor)Accessor<UserEquipment, IImplUserEquipment>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Builds a new facade on every call, so two calls with the same impl return two distinct
        /// UserEquipment objects.
        /// </summary>
        public override UserEquipment Materialize(IImplUserEquipment domainObjectImpl)
        {
            return new UserEquipment(this, domainObjectImpl);
        }

        public ICollection<UserEquipment> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Hands propertyNames to the base unchanged, and the base decides what it limits.
        /// </summary>
        public ICollection<UserEquipment> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            public QueryConstraint<UserEquipmentType> UserEquipmentType;
            public QueryConstraint<string> UserEquipmentSource;
            public QueryConstraint<string> UserEquipmentEntryPoint;
            /// <summary>
            /// Constrains the stored binary content, which is typed as Stream.
            /// </summary>
            public QueryConstraint<Stream> BlobData;
            public QueryConstraint<BlackOilFluid> AssociatedBlackOilFluid;
            public QueryConstraint<CompositionalFluid> AssociatedCompositionalFluid;
            public QueryConstraint<MFLFluid> AssociatedMFLFluid;
            /// <summary>
            /// Unlike the three specific fluid links above, this constraint is typed with the
            /// general Fluid.
            /// </summary>
            public QueryConstraint<Fluid> Fluids;
        }
    }
}
