/*
 * Provides typed data access to BlackOilCalibration objects held by a domain-object host, with a
 * nested criteria class that constrains the calibration's correlation choices. The constructor is
 * private, so callers get an accessor from CreateAccessor or from the host lookup in
 * GetFacadeAccessor. The query, select-building and count methods pass the typed criteria straight
 * to the generic Accessor base. Materialize accepts only impls that are not good and wraps them in
 * a nested null class. SinglePointCalibration is reported as the only direct subtype.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.ComponentModel;

    [Description("Facade accessor for BlackOilCalibration")]
    [ExcludeFromCodeCoverage]
    public class BlackOilCalibrationAccessor : Accessor<BlackOilCalibration, IImplBlackOilCalibration>
    {
        /// <summary>
        /// Private, so construction goes through CreateAccessor; the host is handed on to the base
        /// class.
        /// </summary>
        BlackOilCalibrationAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<Type > ImmediateSubtypes
        {
            get
            {
                // A new one-element array is built on every read, so a caller that modifies it
                // changes no shared state.
                return new Type[] { typeof(SinglePointCalibration) };
            }
        }

        internal static BlackOilCalibrationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new BlackOilCalibrationAccessor(host);
        }

        public static BlackOilCalibrationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base lookup returns the accessor registered with the host, and the cast throws
            // InvalidCastException if that object is not a BlackOilCalibrationAccessor.
            return (BlackOilCalibrationAccessor)Accessor<BlackOilCalibration, IImplBlackOilCalibration>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Narrows the criteria parameter to this type's QueryCriteria; parameterBindings is
            // assigned by the base call alongside the returned select.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override BlackOilCalibration Materialize(IImplBlackOilCalibration domainObjectImpl)
        {
            // Only an impl whose IsGood is false gets past this check: a good impl raises
            // InvalidOperationException, and any other impl is wrapped in NullBlackOilCalibration
            // with this accessor as its owner.
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException();
            }
            return new BlackOilCalibrationAccessor.NullBlackOilCalibration(this, (IDomainObjectImpl)domainObjectImpl);
        }

        public ICollection<BlackOilCalibration> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<BlackOilCalibration> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The explicit cast makes the call resolve to the base overload that takes
            // AbstractQueryCriteria.
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        /// <summary>
        /// Concrete subclass used only by Materialize to wrap impls that are not good; it adds no
        /// members to BlackOilCalibration.
        /// </summary>
        class NullBlackOilCalibration : BlackOilCalibration
        {
            [ExcludeFromCodeCoverage]
            public NullBlackOilCalibration(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
            {
            }
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field holds a QueryConstraint on one correlation setting, typed to that
            /// setting, so a query can filter on it together with the inherited ModelItem criteria.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<SolutionGasCorrelation> SolutionGas;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<OilDensityCorrelation> OilFVFCorrelation;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<LiveOilViscosityCorrelation> LiveOilViscCorrelation;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<GasZCorrelation> GasCompressCorrelation;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<GasViscosityCorrelation> GasViscCorrelation;
        }
    }
}
