/*
 * Provides a per-host accessor for HeatTransferOptions objects that wraps implementation objects
 * as facades, runs typed queries and relays lifecycle events. GetFacadeAccessor takes the accessor
 * the generic base holds for an IDomainObjectHost and casts it to this class. CreateAccessor is
 * the only way to build an instance, because the constructor is private. Queries use the nested
 * QueryCriteria, which extends ModelItemAccessor.QueryCriteria, so inherited model-item fields and
 * the heat-transfer fields below can be set on one object. Query, QueryCount and GetQuery forward
 * everything to Accessor<HeatTransferOptions, IImplHeatTransferOptions>.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Tracing;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    /// <summary>
    /// Facade accessor for HeatTransferOptions
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for HeatTransferOptions")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class HeatTransferOptionsAccessor : Accessor<HeatTransferOptions, IImplHeatTransferOptions>
    {
        /// <summary>
        /// The add and remove accessors relay to the base Created event, so handlers live in the
        /// base and reach it through either reference type.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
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
        
        /// <summary>
        /// Deleted relays to the base event in the same way as Created.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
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
        /// Changed completes the three forwarded events, all carrying a DomainObjectEventGroup
        /// argument.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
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
        /// The constructor is private, so only CreateAccessor can create instances; the host is
        /// given to the base constructor as is.
        /// </summary>
        private HeatTransferOptionsAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        
        /// <summary>
        /// This property yields a new empty array each time, so HeatTransferOptions reports no
        /// direct subtypes; the array's fixed size makes IList Add and Remove throw
        /// NotSupportedException.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }
        
        /// <summary>
        /// This internal factory keeps construction inside the assembly, wrapping the private
        /// constructor.
        /// </summary>
        internal static HeatTransferOptionsAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new HeatTransferOptionsAccessor(host);
        }
        
        /// <summary>
        /// Gets the HeatTransferOptionsAccessor for a particular hosting context.
        /// </summary>
        /// <param name="host">a hosting context as an instance of IDomainObjectHost</param>
        /// <returns>the HeatTransferOptionsAccessor for the current hosting context</returns>
        new public static HeatTransferOptionsAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The base returns the accessor as Accessor<HeatTransferOptions,
            // IImplHeatTransferOptions>; the cast narrows it and throws InvalidCastException if
            // the object is of another class.
            return ((HeatTransferOptionsAccessor)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<HeatTransferOptions, IImplHeatTransferOptions>.GetFacadeAccessor(host)));
        }
        
        /// <summary>
        /// Returns the built select query without running it; the base fills parameterBindings
        /// before returning.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// A new HeatTransferOptions facade is created on every call, receiving this accessor and
        /// the implementation object.
        /// </summary>
        public override HeatTransferOptions Materialize(IImplHeatTransferOptions domainObjectImpl)
        {
            return new HeatTransferOptions(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Only HeatTransferOptionsAccessor.QueryCriteria is accepted, not a bare
        /// ModelItemAccessor.QueryCriteria, even though the nested type inherits from it.
        /// </summary>
        public System.Collections.Generic.ICollection<HeatTransferOptions> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Same as the two-argument overload, with propertyNames forwarded to the base untouched.
        /// </summary>
        public System.Collections.Generic.ICollection<HeatTransferOptions> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Hands the same criteria to the base count method; this method itself does not call
        /// Materialize.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        /// <summary>
        /// Defines a criteria for querying HeatTransferOptions instances.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            
            /// <summary>
            /// BurialMethod and FilmMethod are constrained by the PipeBurialMethod and
            /// FilmCoeffMethod types rather than by raw numbers or strings.
            /// </summary>
            public QueryConstraint<PipeBurialMethod> BurialMethod;
            
            public QueryConstraint<FilmCoeffMethod> FilmMethod;
            
            /// <summary>
            /// UValueMultiplier is a double, so fractional values such as 1.25 can be used in the
            /// constraint.
            /// </summary>
            public QueryConstraint<double> UValueMultiplier;
            
            /// <summary>
            /// The two bool constraints can each hold only true or false as their value.
            /// </summary>
            public QueryConstraint<bool> EnableHydrateSubcoolCalc;
            
            public QueryConstraint<bool> IsActive;
        }
    }
}
