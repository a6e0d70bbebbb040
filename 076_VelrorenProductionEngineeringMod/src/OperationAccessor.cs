/*
 * Gives facade access to Operation domain objects. It provides typed query and count wrappers that
 * pass OperationAccessor.QueryCriteria to the generic Accessor base, and it primes the
 * BoundaryConditions relationship. Deletion first clears an operation's Options in a transaction
 * of its own, which is committed before the base delete runs. The instance for a host is obtained
 * through GetFacadeAccessor, and Materialize turns only stub implementations into NullOperation
 * objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for Operation")]
	[ExcludeFromCodeCoverage]
	public class OperationAccessor : Accessor<Operation, IImplOperation>
	{
		/// <summary>
		/// Gets the accessor for the host registered with NuSystem, primes the named properties
		/// across the BoundaryConditions relationship of every given operation, and casts each
		/// returned item to BoundaryPair, so an item of another type throws InvalidCastException
		/// when the result is enumerated.
		/// </summary>
		public static IEnumerable<BoundaryPair> PrimeBoundaryConditions(IEnumerable<Operation> objects, params string[] propertyNames)
		{
			return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "BoundaryConditions", propertyNames)
				.Cast<BoundaryPair>();
		}

		public override bool Delete(Operation obj)
		{
			// The Options association is cleared and committed before the base delete runs, so
			// that change stays in place even if the base delete then fails.
			RemoveOperationAssociations(obj);
			return base.Delete(obj);
		}

        public static void RemoveOperationAssociations(Operation op)
        {
            // A null operation is ignored here, so Delete(null) goes straight on to the base
            // delete.
            if (op == null) return;
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // The operation is locked in the transaction before its Options property is
                // written.
                transaction.Lock(op);
                // Replaces the options with the collection's null object rather than with null.
                op.Options = op.Options.NullObject;
                transaction.Commit();
            }
        }

		private OperationAccessor(IDomainObjectHost host)
			: base(host)
		{
		}

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
		{
			public QueryConstraint<string> OperationID;
			public QueryConstraint<string> Name;
			public QueryConstraint<string> Description;
			public QueryConstraint<bool> UsePhaseRatio;
			public QueryConstraint<FlowRateCondition> FlowRateCondition;
			public QueryConstraint<double> FlowRateConditionTemperature;
			public QueryConstraint<double> FlowRateConditionPressure;
			public QueryConstraint<Model> Model;
			public QueryConstraint<ModelItem> Context;
			public QueryConstraint<Study> Study;
			public QueryConstraint<OptionCollection> Options;
			public QueryConstraint<BoundaryPair> BoundaryConditions;
			public QueryConstraint<RateConstraintItem> RateConstraints;
			public QueryConstraint<SensitivityVariable> SensitivityList;
		}

		private class NullOperation : Operation
		{
			[ExcludeFromCodeCoverage]
			public NullOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl): base(accessor, domainObjectImpl) { }
		}

		protected override IList<System.Type> ImmediateSubtypes
		{
			get
			{
				// Lists the six direct subtypes of Operation; a new array is built on every read.
				return new Type[] { typeof(FluidFlashOperation), typeof(CompositionalFluidTuningOperation), typeof(NetworkSimOperation), typeof(SingleBranchOperation), typeof(WellOptimizerOperation), typeof(SystemPerformanceOperation) };
			}
		}

		internal static OperationAccessor Create(IDomainObjectHost host) { return new OperationAccessor(host); }
		/// <summary>
		/// Throws InvalidCastException if the base returns an accessor for this host that is not an
		/// OperationAccessor.
		/// </summary>
		public static OperationAccessor GetFacadeAccessor(IDomainObjectHost host) { return (OperationAccessor)Accessor<Operation, IImplOperation>.GetFacadeAccessor(host); }
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) { return base.GetQuery(dataSource, (AbstractQueryCriteria)criteria, out parameterBindings); }
		public override Operation Materialize(IImplOperation domainObjectImpl)
		{
			// Only stubs whose implementation is not good may be materialized; they become
			// NullOperation instances bound to this accessor.
			if (domainObjectImpl.IsGood)
				throw new System.InvalidOperationException("Materialize can only be called on user implemented stubs.");
			return new NullOperation(this, domainObjectImpl);
		}
        public ICollection<Operation> Query(INuDataSource dataSource, QueryCriteria criteria) { return base.Query(dataSource, (AbstractQueryCriteria)criteria); }
        public ICollection<Operation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) { return base.Query(dataSource, (AbstractQueryCriteria)criteria, propertyNames); }
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) { return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria); }
	}
}
