/*
 * Provides the typed access point for SteamFluid domain objects over Accessor<SteamFluid,
 * IImplSteamFluid>. GetFacadeAccessor fetches the host's accessor from the base and casts it,
 * while CreateAccessor is the internal way to build a new one. The query methods accept
 * SteamFluidAccessor.QueryCriteria and delegate to the base. Results are materialized as
 * SteamFluid objects bound to this accessor. The criteria class adds no constraint fields here and
 * reuses FluidAccessor.QueryCriteria.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Both literals are constant, so the attribute receives a single compile-time string.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for " + "SteamFluid")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class SteamFluidAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SteamFluid, IImplSteamFluid>
    {
        /// <summary>
        /// This hides the base event by name, but the add and remove accessors forward to
        /// base.Created, so subscribers reach the same underlying event.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += (value);
            }
            remove
            {
                base.Created -= (value);
            }
        }
        /// <summary>
        /// This forwards to base.Deleted in the same way as Created.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += (value);
            }
            remove
            {
                base.Deleted -= (value);
            }
        }
        /// <summary>
        /// This forwards to base.Changed in the same way. Unsubscribing needs the same delegate
        /// that was subscribed.
        /// </summary>
        public new event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += (value);
            }
            remove
            {
                base.Changed -= (value);
            }
        }
        /// <summary>
        /// The constructor is private and stores nothing itself. The host is consumed by the base
        /// constructor.
        /// </summary>
        private SteamFluidAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        /// <summary>
        /// SteamFluid is reported as having no immediate subtypes. A fresh empty array is returned
        /// per read, so callers may not rely on reference equality between reads.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new System.Type[0];
            }
        }
        /// <summary>
        /// Each call constructs a new accessor for the host. This is the only path to the private
        /// constructor.
        /// </summary>
        internal static SteamFluidAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return new SteamFluidAccessor(host);
        }
        /// <summary>
        /// This casts the base lookup result. A null result stays null, and an accessor of another
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public static SteamFluidAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            return ((SteamFluidAccessor) (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<SteamFluid, IImplSteamFluid>.GetFacadeAccessor(host)));
        }
        /// <summary>
        /// Accepting only SteamFluidAccessor.QueryCriteria keeps the query typed to steam fluids.
        /// The base builds the query and assigns parameterBindings.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SteamFluidAccessor.QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        /// <summary>
        /// A new SteamFluid is created per call, linking the implementation to this accessor.
        /// </summary>
        public override SteamFluid Materialize(IImplSteamFluid domainObjectImpl)
        {
            return new SteamFluid(this, domainObjectImpl);
        }
        public System.Collections.Generic.ICollection<SteamFluid> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SteamFluidAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// The propertyNames array is forwarded without checks or copying.
        /// </summary>
        public System.Collections.Generic.ICollection<SteamFluid> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SteamFluidAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        /// <summary>
        /// This count uses the same typed criteria as Query and returns the base result unchanged.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, SteamFluidAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : FluidAccessor.QueryCriteria
        {
            /// <summary>
            /// No constraint fields are declared in this part of the class. The filters come from
            /// FluidAccessor.QueryCriteria, and the type exists so the typed overloads accept it.
            /// </summary>
            public QueryCriteria()
            {
            }
        }
    }
}
