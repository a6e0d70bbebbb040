/*
 * Gives typed access to BaseVariable domain objects through the generic Accessor base. Callers get
 * the accessor for a host with GetFacadeAccessor, fill in a QueryCriteria and pass it to Query,
 * QueryCount or GetQuery, each of which forwards straight to the base. Materialize turns an
 * implementation object into a facade, and ImmediateSubtypes names the two types directly below
 * BaseVariable.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for BaseVariable")]
    [ExcludeFromCodeCoverage]
    public class BaseVariableAccessor : Accessor<BaseVariable, IImplBaseVariable>
    {
        /// <summary>
        /// Private, so instances come only from Create; outside code reaches the accessor through
        /// GetFacadeAccessor.
        /// </summary>
        private BaseVariableAccessor(IDomainObjectHost host) : base(host)
        {
        }
        /// <summary>
        /// Names CalculationVariable and SensitivityVariable as the direct subtypes; a new array is
        /// built on each read, so a caller that changes it affects no other caller.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] { typeof(CalculationVariable), typeof(SensitivityVariable) };
            }
        }
        internal static BaseVariableAccessor Create(IDomainObjectHost host)
        {
            return new BaseVariableAccessor(host);
        }

        public static BaseVariableAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The explicit cast throws InvalidCastException if the host returns an accessor of
            // another type for this pair; a null result passes through as null.
            return (BaseVariableAccessor)Accessor<BaseVariable, IImplBaseVariable>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Narrows the criteria to this type's QueryCriteria and forwards to the base, which also
        /// sets parameterBindings.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, BaseVariableAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override BaseVariable Materialize(IImplBaseVariable domainObjectImpl)
        {
            // An implementation whose IsGood is true is rejected with InvalidOperationException,
            // whose message comes from dh17u8.mf5ztghr; only one with IsGood false gets a facade,
            // and that facade is always a NullBaseVariable rather than one of the listed subtypes.
            if (((IDomainObjectImpl)domainObjectImpl).IsGood)
            {
                throw new InvalidOperationException(dh17u8.mf5ztghr("", 57229));
            }
            return new BaseVariableAccessor.NullBaseVariable(this, domainObjectImpl);
        }

        /// <summary>
        /// Both Query overloads and QueryCount add nothing but the narrower criteria type; the
        /// propertyNames array is handed to the base as given.
        /// </summary>
        public System.Collections.Generic.ICollection<BaseVariable> Query(INuDataSource dataSource, BaseVariableAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public System.Collections.Generic.ICollection<BaseVariable> Query(INuDataSource dataSource, BaseVariableAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, BaseVariableAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>
        /// Adds no members of its own; since it is private, Materialize is the only place shown
        /// that creates it.
        /// </summary>
        private class NullBaseVariable : BaseVariable
        {
            [ExcludeFromCodeCoverage]
            public NullBaseVariable(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
            {
            }
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// These constraints are added to the ones inherited from
            /// ModelItemAccessor.QueryCriteria.
            /// </summary>
            public QueryConstraint<string> DisplayName;
            public QueryConstraint<SensValuesType> ValuesType;
            public QueryConstraint<string> UnitMeasurementName;
            public QueryConstraint<string> Values;
            public QueryConstraint<string> Units;
            public QueryConstraint<string> PropertyName;
            public QueryConstraint<NamedItem> BaseObject;
            public QueryConstraint<Range> ValuesRange;
            public QueryConstraint<ModelItem> PropertyOwner;
        }
    }
}
