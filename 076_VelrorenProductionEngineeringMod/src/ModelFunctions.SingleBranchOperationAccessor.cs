/*
 * Gives callers a typed facade for SingleBranchOperation over the generic Accessor base. It
 * re-exposes no events, and its query methods forward to the base class. Materialize does not
 * build a plain SingleBranchOperation: it throws when the implementation reports IsGood, and
 * otherwise returns a private subclass wrapping the implementation. ImmediateSubtypes names
 * thirteen operation types, and the nested QueryCriteria adds branch and sensitivity constraints
 * to those of OperationAccessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

/*M**************************generated**************M*/
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("Facade accessor for SingleBranchOperation")]
	[ExcludeFromCodeCoverage]
	public class SingleBranchOperationAccessor : Accessor<SingleBranchOperation,IImplSingleBranchOperation>
	{
		#region Constructors

		/// <summary>
		/// Private, so instances come only from GetInstance.
		/// </summary>
		private SingleBranchOperationAccessor(IDomainObjectHost host) : base(host)
		{
		}
		#endregion Constructors

		#region Repository Methods

		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			// parameterBindings is assigned by the base call.
			return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		#endregion Repository Methods

		#region Materialization Methods

		public override SingleBranchOperation Materialize(IImplSingleBranchOperation domainObjectImpl)
		{
			// The implementation is cast to read IsGood, and the cast throws InvalidCastException
			// if it does not implement IDomainObjectImpl.
			if (((IDomainObjectImpl)domainObjectImpl).IsGood)
			{
				// When IsGood is true, no object is returned and the caller gets an
				// InvalidOperationException with the message held in the LegendTE constant.
				throw new InvalidOperationException(LegendTE.TE_PATH_SYSA_ODESIGN_SINGLEBRANCH);
			}
			// Reached only when IsGood is false, so every object this method returns is a
			// NullSingleBranchOperation.
			return new NullSingleBranchOperation(this, domainObjectImpl);
		}
		/// <summary>
		/// Private and adding no members, it lets Materialize build an instance of the operation
		/// type without exposing another public subclass.
		/// </summary>
		private class NullSingleBranchOperation : SingleBranchOperation
		{
			/// <summary>
			/// Does nothing but pass the accessor and implementation object to the base
			/// constructor.
			/// </summary>
			[ExcludeFromCodeCoverage]
			public NullSingleBranchOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
			{		
			}
		}
		#endregion Materialization Methods

		#region Exec Methods
		#endregion Exec Methods

		#region Immediate Subtype Accessors
		/// <summary>
		/// A new array holding the same thirteen types is built on every read, and because the
		/// array is fixed-size, callers cannot add types to it.
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {
		 typeof (ESPDesignOperation),
		 typeof (ModelCalibrationOperation),
		 typeof (WellCalibrationOperation),
		 typeof (NodalAnalysisOperation),
		 typeof (PerforationAnalysisOperation),
		 typeof (PressureTempProfileOperation),
		 typeof (SystemAnalysisOperation),
		 typeof (VFPTablesOperation),
		 typeof (GLDiagnosticsOperation),
		 typeof (GLDipOperation),
		 typeof (GLResponseOperation),
		 typeof (GLDesignOperation),
		 typeof (WellCurvesOperation)};
		#endregion Immediate Subtype Accessors

		#region QueryCriteria
		[ExcludeFromCodeCoverage]
		public new partial class QueryCriteria : OperationAccessor.QueryCriteria
		{
			#region Metadata
			/// <summary>
			/// These seven constraints extend the ones inherited from
			/// OperationAccessor.QueryCriteria, and the new modifier makes this nested class the
			/// type the Query methods accept.
			/// </summary>
			public QueryConstraint<CalcVariableType> CalculationVariableType;
			public QueryConstraint<Equipment> Producer;
			public QueryConstraint<Equipment> BranchTerminator;
			public QueryConstraint<CalculationVariable> CalcVariable;
			public QueryConstraint<SpecialSensObject> InflowFluidSensitivity;
			public QueryConstraint<SpecialSensObject> InflowSystemSensitivity;
			public QueryConstraint<SpecialSensObject> GasliftSensitivity;
			#endregion Metadata
		}
		#endregion QueryCriteria

		#region Accessor Methods

		public static new SingleBranchOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			// The base result is downcast, which throws InvalidCastException if it is a different
			// accessor type.
			return (SingleBranchOperationAccessor)Accessor<SingleBranchOperation, IImplSingleBranchOperation>.GetFacadeAccessor(host);
		}

		public ICollection<SingleBranchOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.Query(dataSource, criteria);
		}

		public ICollection<SingleBranchOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
		{
			// The property names are forwarded to the base unchanged.
			return base.Query(dataSource, criteria, propertyNames);
		}

		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}
		#endregion Accessor Methods

		#region Constructor
		internal static new SingleBranchOperationAccessor GetInstance(IDomainObjectHost host)
		{
			// A new accessor is created on each call.
			return new SingleBranchOperationAccessor(host);
		}
		#endregion Constructor
	}
}
