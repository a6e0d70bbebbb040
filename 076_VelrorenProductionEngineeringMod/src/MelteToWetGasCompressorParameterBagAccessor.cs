/*
 * Gives typed access to MelteToWetGasCompressorParameterBag domain objects held by an
 * IDomainObjectHost, on top of the generic Accessor base. The constructor is private, so instances
 * come only from Create or from GetFacadeAccessor. The Query, QueryCount and GetQuery methods take
 * this class's own QueryCriteria and hand it to the matching base method as AbstractQueryCriteria.
 * Materialize builds a facade object from an implementation object and this accessor. Prime loads
 * the named properties for many objects inside one priming scope, and the three events pass
 * subscriptions on to the base events.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for MelteToWetGasCompressorParameterBag")]
    [ExcludeFromCodeCoverage]
    public class MelteToWetGasCompressorParameterBagAccessor : Accessor<MelteToWetGasCompressorParameterBag, IImplMelteToWetGasCompressorParameterBag>
    {
        public static void Prime(IEnumerable<MelteToWetGasCompressorParameterBag> objects, List<string> properties)
        {
            // The using block disposes the priming scope even if PrimeProperties throws.
            using (FacadeAccessor.StartPriming())
            {
                // The input sequence is enumerated once, into a list, before priming starts. A
                // null objects or properties argument throws here.
                var objectsToPrime = objects.ToList();

                FacadeAccessor.PrimeProperties(objectsToPrime, properties.ToArray());
            }
        }

        /// <summary>
        /// The new keyword hides the base event, but add and remove go straight to it, so handlers
        /// attached through either type share one list.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        private MelteToWetGasCompressorParameterBagAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// A new empty array is returned on each call, so this type reports no subtypes.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes => new Type[]{};

        internal static MelteToWetGasCompressorParameterBagAccessor Create(IDomainObjectHost host)
        {
            return new MelteToWetGasCompressorParameterBagAccessor(host);
        }

        public static MelteToWetGasCompressorParameterBagAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base method returns a base-typed accessor. If the host's accessor is not this
            // class, the cast throws InvalidCastException.
            return (MelteToWetGasCompressorParameterBagAccessor)(object)Accessor<MelteToWetGasCompressorParameterBag, IImplMelteToWetGasCompressorParameterBag>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The base call fills parameterBindings along with returning the select query.
            return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings);
        }

        public override MelteToWetGasCompressorParameterBag Materialize(IImplMelteToWetGasCompressorParameterBag domainObjectImpl)
        {
            return new MelteToWetGasCompressorParameterBag(this, domainObjectImpl);
        }

        public ICollection<MelteToWetGasCompressorParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria);
        }

        public ICollection<MelteToWetGasCompressorParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : BoosterParameterBagAccessor.QueryCriteria
        {
            /// <summary>
            /// Each public field holds a constraint on one property. The class inherits the booster
            /// criteria, so those inherited fields are available on the same criteria object.
            /// </summary>
            public QueryConstraint<string> PumpModel;

            public QueryConstraint<int> NumberOfBoostersInParallel;

            public QueryConstraint<double> TuningFactor;

            public QueryConstraint<double> SpeedSetPoint;

            public QueryConstraint<double> RecirculationRate;

            public QueryConstraint<string> UpstreamCoolerModel;

            public QueryConstraint<double> UpstreamCoolerDuty;

            public QueryConstraint<string> DownstreamCoolerModel;

            public QueryConstraint<double> DownstreamCoolerDuty;

            public QueryConstraint<double> MaxTemperature;
        }
    }
}
