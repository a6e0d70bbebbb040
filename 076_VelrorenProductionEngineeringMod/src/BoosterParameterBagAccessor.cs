/*
 * Gives typed access to BoosterParameterBag objects held by an IDomainObjectHost, reached either
 * through the internal CreateAccessor factory or through the cast in GetFacadeAccessor. It lists
 * three concrete subtypes and passes its typed GetQuery, Query and QueryCount calls on to the
 * generic base, using criteria that add a Booster constraint. Materialize wraps only bridge
 * objects that are not good, and it wraps them in a private null subclass.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.ComponentModel.Description("Facade accessor for BoosterParameterBag")]
    [ExcludeFromCodeCoverage]
    public class BoosterParameterBagAccessor : Accessor<BoosterParameterBag, IImplBoosterParameterBag>
    {
        /// <summary>
        /// Because the constructor is private, code outside this class can only get a new instance
        /// through CreateAccessor.
        /// </summary>
        private BoosterParameterBagAccessor(IDomainObjectHost host) : base(host)
        {
        }

        /// <summary>
        /// Each get builds a new fixed-size array of three types, so callers cannot add or remove
        /// entries.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new[]
                {
                    typeof(GenericBoosterParameterBag),
                    typeof(MelteToBoosterParameterBag),
                    typeof(MelteToWetGasCompressorParameterBag),
                };
            }
        }

		#region factory method and specific Get method
		internal static BoosterParameterBagAccessor CreateAccessor(IDomainObjectHost host)
		{
			return new BoosterParameterBagAccessor(host);
		}

		/// <summary>
		/// The cast throws InvalidCastException if the base returns an accessor of some other type
		/// for this host.
		/// </summary>
		public static new BoosterParameterBagAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return (BoosterParameterBagAccessor)Accessor<BoosterParameterBag, IImplBoosterParameterBag>.GetFacadeAccessor(host);
		}
		#endregion

        #region GetQuery
        /// <summary>
        /// This overload accepts only this class's QueryCriteria, so the Booster constraint can
        /// take part in the built query.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        #endregion

        #region Null object whenever we can't make it
        /// <summary>
        /// A bridge object whose IsGood is true throws InvalidOperationException here. Any other
        /// bridge object becomes a NullBoosterParameterBag that is bound to this accessor.
        /// </summary>
        public override BoosterParameterBag Materialize(IImplBoosterParameterBag domainObjectImpl)
        {
            if (((IDomainObjectImpl) domainObjectImpl).IsGood)
            {
                throw new InvalidOperationException("Materialize must never be called with a good bridge object."); 
            }

            return new NullBoosterParameterBag(this, domainObjectImpl);
        }

        /// <summary>
        /// It adds nothing to BoosterParameterBag and is used only by Materialize.
        /// </summary>
        private class NullBoosterParameterBag : BoosterParameterBag
        {
            [ExcludeFromCodeCoverage]
            public NullBoosterParameterBag(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
            {}
        }
        #endregion

        #region Type-safe Query APIs

        #region Query criteria
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Constrains the Booster property in the query.
            /// While applying this constraint will return instances where the Booster property is equal to 
            /// the given value. 
            /// A null will return instances where the property is null.
            /// </summary>
            public QueryConstraint<MultiphaseBooster> Booster;
        }
        #endregion

        #region Query invocation
        public ICollection<BoosterParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// propertyNames is passed through unchanged to the base Query.
        /// </summary>
        public ICollection<BoosterParameterBag> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion

        #endregion
    }
}
