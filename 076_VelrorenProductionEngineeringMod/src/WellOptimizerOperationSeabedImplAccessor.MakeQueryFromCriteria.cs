/*
 * Builds the filter and sort part of a Seabed query for well optimizer operations from a criteria
 * object. MakeQueryFromCriteria walks the criteria's properties in a fixed order. For each
 * property that is set and has an operator, it asks the matching Get helper for a condition and
 * passes the result to AddIfNonNull with the caller's conditions list. For most properties it also
 * hands a sort on the matching attribute of the operation table to AddOrderingIfNotNone. The
 * conditions and parameterBindings lists are shared with those helpers and with the base operation
 * query processor, which runs last and supplies the returned value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain {
	#region Accessors
	
	/// <summary>
	/// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store. 
	/// </summary>
	public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem> {
		
		#region Query Processor
		
		/// <summary>
		/// Query Processor for WellOptimizerOperation Entity in the Seabed data store.
		/// </summary>
		internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor {
			/// <summary>
			/// Creates an appropriate structured query based on the supplied criteria.
			/// </summary>
			/// <param name="xcriteria">Query criteria.</param>
			/// <param name="conditions">Structured query condition clauses.</param>
			/// <param name="parameterBindings">Structured query parameterized bindings.</param>
			/// <returns>
			/// <c>true</c> if a valid query can be constructed, <c>false</c> means that a valid query can
			/// not be constructed and therefore should not be attempted.
			/// </returns>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				IStructuredQueryFactory starfish = new StructuredQueryFactory();
				// The cast expects the well optimizer criteria type. Any other
				// AbstractQueryCriteria subtype throws InvalidCastException here. A null argument
				// passes the cast and then fails with NullReferenceException at the first property
				// check below.
				WellOptimizerOperationAccessor.QueryCriteria criteria = (WellOptimizerOperationAccessor.QueryCriteria) xcriteria;
				
				
				// Every criterion below is guarded by a null check on the criterion object itself.
				// A criterion the caller never set is skipped entirely, so an empty criteria
				// object adds nothing in this method, and the lists reach the base call as they
				// came in.
				if(criteria.ObjectiveFunction!=null) {
					if(criteria.ObjectiveFunction.Operator != null) {
						// A condition is only requested when an operator was chosen. The helper
						// receives the whole criteria object plus the shared parameterBindings
						// list, and its result goes through AddIfNonNull rather than straight into
						// conditions.
						AddIfNonNull(conditions, this.GetObjectiveFunction(criteria, parameterBindings));
					}
					if(criteria.ObjectiveFunction.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// From this block on, the shape differs from ObjectiveFunction: the ordering call
				// runs whenever the criterion object exists, even when its Operator is null. A
				// caller can therefore sort by choke bean size without filtering on it, and can
				// filter without sorting by leaving Ordering at its default.
				if(criteria.ChokeBeanSize!=null) {
					if(criteria.ChokeBeanSize.Operator != null) {
						// The condition and the ordering are independent steps inside the block.
						// Setting only Operator adds a condition, setting only Ordering adds a
						// sort request, and setting both does both, with the condition added
						// first.
						AddIfNonNull(conditions, this.GetChokeBeanSize(criteria, parameterBindings));
					}
					// Each ordering block pairs Tables.operation with the wellOptimizerOperation
					// entity definition, so every sort key built in this method refers to that one
					// table. An attribute added to the entity later needs its own block in this
					// same shape, or it can be neither filtered nor sorted here.
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					// Worked case: ChokeBeanSize with a null Operator, a non-None Ordering and
					// OrderRank 2 adds no condition. It still passes an operand for the
					// chokeBeanSize attribute, together with that Ordering and the rank 2, to
					// AddOrderingIfNotNone.
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.chokeBeanSize), reference0), criteria.ChokeBeanSize.Ordering, criteria.ChokeBeanSize.OrderRank);
				}
				// Blocks run in source order, and that order fixes the order in which conditions
				// reach the list. With operators set on both GasliftRate and PCPSpeed, the gaslift
				// condition is added before the PCP speed one, whatever order the caller set them
				// in.
				if(criteria.GasliftRate!=null) {
					if(criteria.GasliftRate.Operator != null) {
						// One parameterBindings list is shared by every helper, so any bindings a
						// helper appends land after those of earlier blocks. Reordering these
						// blocks changes the binding order as well as the condition order, which
						// matters if conditions refer to bindings by position.
						AddIfNonNull(conditions, this.GetGasliftRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					// OrderRank is passed through unchanged next to Ordering. This method never
					// compares ranks across criteria, so two criteria given the same rank, or
					// ranks with gaps, are left for AddOrderingIfNotNone and later stages to
					// resolve.
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.gasliftRate), reference0), criteria.GasliftRate.Ordering, criteria.GasliftRate.OrderRank);
				}
				// ESP frequency follows the same path as the other numeric settings. Its condition
				// comes from GetESPFrequency and its sort key from the espFrequency attribute of
				// the same operation table reference.
				if(criteria.ESPFrequency!=null) {
					if(criteria.ESPFrequency.Operator != null) {
						AddIfNonNull(conditions, this.GetESPFrequency(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					// The attribute type given to GetAttribute must match the criterion being
					// tested. Copying a block and forgetting to change the AttributeTypes member
					// would sort by the wrong column while still filtering by the right one.
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.espFrequency), reference0), criteria.ESPFrequency.Ordering, criteria.ESPFrequency.OrderRank);
				}
				if(criteria.PCPSpeed!=null) {
					if(criteria.PCPSpeed.Operator != null) {
						AddIfNonNull(conditions, this.GetPCPSpeed(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.pcpSpeed), reference0), criteria.PCPSpeed.Ordering, criteria.PCPSpeed.OrderRank);
				}
				// This flag-named setting is handled exactly like the numeric ones above. Its
				// presence, its Operator and its Ordering are checked separately, and a sort on
				// its attribute is requested in the same way.
				if(criteria.UseLastKnownWellheadPressures!=null) {
					if(criteria.UseLastKnownWellheadPressures.Operator != null) {
						AddIfNonNull(conditions, this.GetUseLastKnownWellheadPressures(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.useLastKnownWellheadPressures), reference0), criteria.UseLastKnownWellheadPressures.Ordering, criteria.UseLastKnownWellheadPressures.OrderRank);
				}
				if(criteria.InitialWellheadPressure!=null) {
					if(criteria.InitialWellheadPressure.Operator != null) {
						AddIfNonNull(conditions, this.GetInitialWellheadPressure(criteria, parameterBindings));
					}
					// reference0 is declared inside each if block, so reusing the name in every
					// block causes no clash. Each lookup is separate and goes out of scope when
					// its block ends.
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.initialWellheadPressure), reference0), criteria.InitialWellheadPressure.Ordering, criteria.InitialWellheadPressure.OrderRank);
				}
				// As in the earlier blocks, the condition and the ordering for
				// UseCurrentControlParameters use different sources. The condition comes from a
				// helper given the whole criteria object, while the sort key comes from the entity
				// attribute looked up directly here.
				if(criteria.UseCurrentControlParameters!=null) {
					if(criteria.UseCurrentControlParameters.Operator != null) {
						AddIfNonNull(conditions, this.GetUseCurrentControlParameters(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.useCurrentControlParameters), reference0), criteria.UseCurrentControlParameters.Ordering, criteria.UseCurrentControlParameters.OrderRank);
				}
				if(criteria.IgnoreLocalConstrains!=null) {
					if(criteria.IgnoreLocalConstrains.Operator != null) {
						AddIfNonNull(conditions, this.GetIgnoreLocalConstrains(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.ignoreLocalConstrains), reference0), criteria.IgnoreLocalConstrains.Ordering, criteria.IgnoreLocalConstrains.OrderRank);
				}
				// Local and global constraint flags are independent criteria. A caller may set
				// either, both or neither, and each one contributes its own condition and sort
				// request without reference to the other.
				if(criteria.IgnoreGlobalConstrains!=null) {
					if(criteria.IgnoreGlobalConstrains.Operator != null) {
						AddIfNonNull(conditions, this.GetIgnoreGlobalConstrains(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.ignoreGlobalConstrains), reference0), criteria.IgnoreGlobalConstrains.Ordering, criteria.IgnoreGlobalConstrains.OrderRank);
				}
				if(criteria.CompareToOriginalSettings!=null) {
					if(criteria.CompareToOriginalSettings.Operator != null) {
						AddIfNonNull(conditions, this.GetCompareToOriginalSettings(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.compareToOriginalSettings), reference0), criteria.CompareToOriginalSettings.Ordering, criteria.CompareToOriginalSettings.OrderRank);
				}
				if(criteria.NetworkSolveOnly!=null) {
					if(criteria.NetworkSolveOnly.Operator != null) {
						AddIfNonNull(conditions, this.GetNetworkSolveOnly(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.networkSolveOnly), reference0), criteria.NetworkSolveOnly.Ordering, criteria.NetworkSolveOnly.OrderRank);
				}
				// The tolerance, iteration and damping criteria from here onward are again
				// separate blocks. A criteria object that sets several of them yields one
				// condition per criterion that has an operator, combined with the others only by
				// whatever the caller later does with the conditions list.
				if(criteria.ToleranceConstraint!=null) {
					if(criteria.ToleranceConstraint.Operator != null) {
						AddIfNonNull(conditions, this.GetToleranceConstraint(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.toleranceConstraint), reference0), criteria.ToleranceConstraint.Ordering, criteria.ToleranceConstraint.OrderRank);
				}
				if(criteria.TolerancePressure!=null) {
					if(criteria.TolerancePressure.Operator != null) {
						AddIfNonNull(conditions, this.GetTolerancePressure(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.tolerancePressure), reference0), criteria.TolerancePressure.Ordering, criteria.TolerancePressure.OrderRank);
				}
				// MaxIterationsConstraint and MaxIterationsPressure map to two distinct
				// attributes, maxIterationsConstraint and maxIterationsPressure. Filtering on one
				// places no restriction on the other.
				if(criteria.MaxIterationsConstraint!=null) {
					if(criteria.MaxIterationsConstraint.Operator != null) {
						AddIfNonNull(conditions, this.GetMaxIterationsConstraint(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maxIterationsConstraint), reference0), criteria.MaxIterationsConstraint.Ordering, criteria.MaxIterationsConstraint.OrderRank);
				}
				if(criteria.MaxIterationsPressure!=null) {
					if(criteria.MaxIterationsPressure.Operator != null) {
						AddIfNonNull(conditions, this.GetMaxIterationsPressure(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maxIterationsPressure), reference0), criteria.MaxIterationsPressure.Ordering, criteria.MaxIterationsPressure.OrderRank);
				}
				// Worked case: DampingThreshold with an operator and DampingFactor with only an
				// Ordering add one condition for the threshold. They also request two sorts, first
				// on dampingThreshold and then on dampingFactor, each carrying its own OrderRank.
				if(criteria.DampingThreshold!=null) {
					if(criteria.DampingThreshold.Operator != null) {
						AddIfNonNull(conditions, this.GetDampingThreshold(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.dampingThreshold), reference0), criteria.DampingThreshold.Ordering, criteria.DampingThreshold.OrderRank);
				}
				if(criteria.DampingFactor!=null) {
					if(criteria.DampingFactor.Operator != null) {
						AddIfNonNull(conditions, this.GetDampingFactor(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.dampingFactor), reference0), criteria.DampingFactor.Ordering, criteria.DampingFactor.OrderRank);
				}
				if(criteria.StableFlowMargin!=null) {
					if(criteria.StableFlowMargin.Operator != null) {
						AddIfNonNull(conditions, this.GetStableFlowMargin(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.stableFlowMargin), reference0), criteria.StableFlowMargin.Ordering, criteria.StableFlowMargin.OrderRank);
				}
				if(criteria.AccelerateBranchConstraints!=null) {
					if(criteria.AccelerateBranchConstraints.Operator != null) {
						AddIfNonNull(conditions, this.GetAccelerateBranchConstraints(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.accelerateBranchConstraints), reference0), criteria.AccelerateBranchConstraints.Ordering, criteria.AccelerateBranchConstraints.OrderRank);
				}
				// Count-like criteria such as MaximumRestarts take the same path as the rate and
				// tolerance criteria. This method applies no range check of its own, so zero,
				// negative or very large values reach GetMaximumRestarts as they are.
				if(criteria.MaximumRestarts!=null) {
					if(criteria.MaximumRestarts.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumRestarts(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumRestarts), reference0), criteria.MaximumRestarts.Ordering, criteria.MaximumRestarts.OrderRank);
				}
				if(criteria.VerboseMessages!=null) {
					if(criteria.VerboseMessages.Operator != null) {
						AddIfNonNull(conditions, this.GetVerboseMessages(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.verboseMessages), reference0), criteria.VerboseMessages.Ordering, criteria.VerboseMessages.OrderRank);
				}
				// The three optimizer limit criteria that start here each map to their own
				// attribute, optimizerMaxIterations, optimizerMaxFunction and
				// optimizerMaxNoProgress. Each gets a separate condition and sort request.
				if(criteria.OptimizerMaxIterations!=null) {
					if(criteria.OptimizerMaxIterations.Operator != null) {
						AddIfNonNull(conditions, this.GetOptimizerMaxIterations(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.optimizerMaxIterations), reference0), criteria.OptimizerMaxIterations.Ordering, criteria.OptimizerMaxIterations.OrderRank);
				}
				if(criteria.OptimizerMaxFunction!=null) {
					if(criteria.OptimizerMaxFunction.Operator != null) {
						AddIfNonNull(conditions, this.GetOptimizerMaxFunction(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.optimizerMaxFunction), reference0), criteria.OptimizerMaxFunction.Ordering, criteria.OptimizerMaxFunction.OrderRank);
				}
				if(criteria.OptimizerMaxNoProgress!=null) {
					if(criteria.OptimizerMaxNoProgress.Operator != null) {
						AddIfNonNull(conditions, this.GetOptimizerMaxNoProgress(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.optimizerMaxNoProgress), reference0), criteria.OptimizerMaxNoProgress.Ordering, criteria.OptimizerMaxNoProgress.OrderRank);
				}
				// Solver, link and failure tolerances are treated alike. Each is null-checked,
				// filtered when an Operator is given, and offered for sorting on its own attribute
				// of the operation table.
				if(criteria.SolverTolerance!=null) {
					if(criteria.SolverTolerance.Operator != null) {
						AddIfNonNull(conditions, this.GetSolverTolerance(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.solverTolerance), reference0), criteria.SolverTolerance.Ordering, criteria.SolverTolerance.OrderRank);
				}
				if(criteria.LinkToTolerance!=null) {
					if(criteria.LinkToTolerance.Operator != null) {
						AddIfNonNull(conditions, this.GetLinkToTolerance(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.linkToTolerance), reference0), criteria.LinkToTolerance.Ordering, criteria.LinkToTolerance.OrderRank);
				}
				if(criteria.FailureTolerance!=null) {
					if(criteria.FailureTolerance.Operator != null) {
						AddIfNonNull(conditions, this.GetFailureTolerance(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.failureTolerance), reference0), criteria.FailureTolerance.Ordering, criteria.FailureTolerance.OrderRank);
				}
				if(criteria.UseRestartFiles!=null) {
					if(criteria.UseRestartFiles.Operator != null) {
						AddIfNonNull(conditions, this.GetUseRestartFiles(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.useRestartFiles), reference0), criteria.UseRestartFiles.Ordering, criteria.UseRestartFiles.OrderRank);
				}
				if(criteria.FullTraverse!=null) {
					if(criteria.FullTraverse.Operator != null) {
						AddIfNonNull(conditions, this.GetFullTraverse(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.fullTraverse), reference0), criteria.FullTraverse.Ordering, criteria.FullTraverse.OrderRank);
				}
				// The criterion, helper and attribute names in this block are spelled consistently
				// with each other. The block's wiring depends on those three names lining up
				// exactly as written.
				if(criteria.SearchConverganceTolerance!=null) {
					if(criteria.SearchConverganceTolerance.Operator != null) {
						AddIfNonNull(conditions, this.GetSearchConverganceTolerance(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.searchConverganceTolerance), reference0), criteria.SearchConverganceTolerance.Ordering, criteria.SearchConverganceTolerance.OrderRank);
				}
				if(criteria.SearchMinGasRate!=null) {
					if(criteria.SearchMinGasRate.Operator != null) {
						AddIfNonNull(conditions, this.GetSearchMinGasRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.searchMinGasRate), reference0), criteria.SearchMinGasRate.Ordering, criteria.SearchMinGasRate.OrderRank);
				}
				if(criteria.SearchMarginGradient!=null) {
					if(criteria.SearchMarginGradient.Operator != null) {
						AddIfNonNull(conditions, this.GetSearchMarginGradient(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.searchMarginGradient), reference0), criteria.SearchMarginGradient.Ordering, criteria.SearchMarginGradient.OrderRank);
				}
				if(criteria.SearchMinPower!=null) {
					if(criteria.SearchMinPower.Operator != null) {
						AddIfNonNull(conditions, this.GetSearchMinPower(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.searchMinPower), reference0), criteria.SearchMinPower.Ordering, criteria.SearchMinPower.OrderRank);
				}
				if(criteria.SearchPowerMarginGradient!=null) {
					if(criteria.SearchPowerMarginGradient.Operator != null) {
						AddIfNonNull(conditions, this.GetSearchPowerMarginGradient(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.searchPowerMarginGradient), reference0), criteria.SearchPowerMarginGradient.Ordering, criteria.SearchPowerMarginGradient.OrderRank);
				}
				// Per-curve and per-well count criteria follow. They behave like the other numeric
				// criteria, and nothing in this method ties them to any particular well or curve
				// entity; they are attributes of the operation row itself.
				if(criteria.ControlValuesPerCurve!=null) {
					if(criteria.ControlValuesPerCurve.Operator != null) {
						AddIfNonNull(conditions, this.GetControlValuesPerCurve(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.controlValuesPerCurve), reference0), criteria.ControlValuesPerCurve.Ordering, criteria.ControlValuesPerCurve.OrderRank);
				}
				if(criteria.PressureValuesPerWell!=null) {
					if(criteria.PressureValuesPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetPressureValuesPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.pressureValuesPerWell), reference0), criteria.PressureValuesPerWell.Ordering, criteria.PressureValuesPerWell.OrderRank);
				}
				// Min and max criteria are separate blocks. Setting both MinBeanSizePerWell and
				// MaxBeanSizePerWell produces two conditions in the list, and nothing here checks
				// that the minimum is below the maximum.
				if(criteria.MinBeanSizePerWell!=null) {
					if(criteria.MinBeanSizePerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMinBeanSizePerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.minBeanSizePerWell), reference0), criteria.MinBeanSizePerWell.Ordering, criteria.MinBeanSizePerWell.OrderRank);
				}
				if(criteria.MaxBeanSizePerWell!=null) {
					if(criteria.MaxBeanSizePerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMaxBeanSizePerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maxBeanSizePerWell), reference0), criteria.MaxBeanSizePerWell.Ordering, criteria.MaxBeanSizePerWell.OrderRank);
				}
				// The frequency, speed and gaslift min/max pairs below repeat the bean size
				// pattern. Each bound is its own criterion with its own helper and its own
				// attribute, so one bound can be filtered while the other is only sorted.
				if(criteria.MinFrequencyPerWell!=null) {
					if(criteria.MinFrequencyPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMinFrequencyPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.minFrequencyPerWell), reference0), criteria.MinFrequencyPerWell.Ordering, criteria.MinFrequencyPerWell.OrderRank);
				}
				if(criteria.MaxFrequencyPerWell!=null) {
					if(criteria.MaxFrequencyPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMaxFrequencyPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maxFrequencyPerWell), reference0), criteria.MaxFrequencyPerWell.Ordering, criteria.MaxFrequencyPerWell.OrderRank);
				}
				if(criteria.MinSpeedPerWell!=null) {
					if(criteria.MinSpeedPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMinSpeedPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.minSpeedPerWell), reference0), criteria.MinSpeedPerWell.Ordering, criteria.MinSpeedPerWell.OrderRank);
				}
				if(criteria.MaxSpeedPerWell!=null) {
					if(criteria.MaxSpeedPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMaxSpeedPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maxSpeedPerWell), reference0), criteria.MaxSpeedPerWell.Ordering, criteria.MaxSpeedPerWell.OrderRank);
				}
				if(criteria.MinGasliftPerWell!=null) {
					if(criteria.MinGasliftPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMinGasliftPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.minGasliftPerWell), reference0), criteria.MinGasliftPerWell.Ordering, criteria.MinGasliftPerWell.OrderRank);
				}
				if(criteria.MaxGasliftPerWell!=null) {
					if(criteria.MaxGasliftPerWell.Operator != null) {
						AddIfNonNull(conditions, this.GetMaxGasliftPerWell(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maxGasliftPerWell), reference0), criteria.MaxGasliftPerWell.Ordering, criteria.MaxGasliftPerWell.OrderRank);
				}
				// ForceIntoLowestValve is the last criterion before the type-style criteria. It
				// still requests a sort on its attribute through AddOrderingIfNotNone.
				if(criteria.ForceIntoLowestValve!=null) {
					if(criteria.ForceIntoLowestValve.Operator != null) {
						AddIfNonNull(conditions, this.GetForceIntoLowestValve(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.forceIntoLowestValve), reference0), criteria.ForceIntoLowestValve.Ordering, criteria.ForceIntoLowestValve.OrderRank);
				}
				// For this criterion and the three type criteria after it, no sort on an attribute
				// is requested through AddOrderingIfNotNone. Only the condition path through the
				// matching Get helper applies.
				if(criteria.GenerateCurvesType!=null) {
					if(criteria.GenerateCurvesType.Operator != null) {
						AddIfNonNull(conditions, this.GetGenerateCurvesType(criteria, parameterBindings));
					}
					if(criteria.GenerateCurvesType.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// InjectionType follows the same two-step shape as GenerateCurvesType: the helper
				// builds a condition only when an Operator is set, and Ordering is checked
				// separately.
				if(criteria.InjectionType!=null) {
					if(criteria.InjectionType.Operator != null) {
						AddIfNonNull(conditions, this.GetInjectionType(criteria, parameterBindings));
					}
					if(criteria.InjectionType.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				if(criteria.PowerType!=null) {
					if(criteria.PowerType.Operator != null) {
						AddIfNonNull(conditions, this.GetPowerType(criteria, parameterBindings));
					}
					if(criteria.PowerType.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				if(criteria.RateType!=null) {
					if(criteria.RateType.Operator != null) {
						AddIfNonNull(conditions, this.GetRateType(criteria, parameterBindings));
					}
					if(criteria.RateType.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// Sortable criteria resume with InjectionGasRate, again pairing a helper-built
				// condition with a sort on the injectionGasRate attribute of the operation table.
				if(criteria.InjectionGasRate!=null) {
					if(criteria.InjectionGasRate.Operator != null) {
						AddIfNonNull(conditions, this.GetInjectionGasRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.injectionGasRate), reference0), criteria.InjectionGasRate.Ordering, criteria.InjectionGasRate.OrderRank);
				}
				// Power and PowerType are distinct criteria. PowerType only contributes a
				// condition, while Power can contribute both a condition and a sort on the power
				// attribute.
				if(criteria.Power!=null) {
					if(criteria.Power.Operator != null) {
						AddIfNonNull(conditions, this.GetPower(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.power), reference0), criteria.Power.Ordering, criteria.Power.OrderRank);
				}
				if(criteria.LiquidRate!=null) {
					if(criteria.LiquidRate.Operator != null) {
						AddIfNonNull(conditions, this.GetLiquidRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.liquidRate), reference0), criteria.LiquidRate.Ordering, criteria.LiquidRate.OrderRank);
				}
				// Total and produced gas, water, liquid and oil limits each have their own block.
				// A caller filtering on several of them gets one condition per limit with an
				// operator set, in the order these blocks appear.
				if(criteria.MaximumTotalGasRate!=null) {
					if(criteria.MaximumTotalGasRate.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumTotalGasRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumTotalGasRate), reference0), criteria.MaximumTotalGasRate.Ordering, criteria.MaximumTotalGasRate.OrderRank);
				}
				if(criteria.MinimumTotalGasRate!=null) {
					if(criteria.MinimumTotalGasRate.Operator != null) {
						AddIfNonNull(conditions, this.GetMinimumTotalGasRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.minimumTotalGasRate), reference0), criteria.MinimumTotalGasRate.Ordering, criteria.MinimumTotalGasRate.OrderRank);
				}
				if(criteria.MaximumProducedGasRate!=null) {
					if(criteria.MaximumProducedGasRate.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumProducedGasRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumProducedGasRate), reference0), criteria.MaximumProducedGasRate.Ordering, criteria.MaximumProducedGasRate.OrderRank);
				}
				if(criteria.MaximumWaterRate!=null) {
					if(criteria.MaximumWaterRate.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumWaterRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumWaterRate), reference0), criteria.MaximumWaterRate.Ordering, criteria.MaximumWaterRate.OrderRank);
				}
				if(criteria.MaximumLiquidRate!=null) {
					if(criteria.MaximumLiquidRate.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumLiquidRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumLiquidRate), reference0), criteria.MaximumLiquidRate.Ordering, criteria.MaximumLiquidRate.OrderRank);
				}
				if(criteria.MaximumOilRate!=null) {
					if(criteria.MaximumOilRate.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumOilRate(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumOilRate), reference0), criteria.MaximumOilRate.Ordering, criteria.MaximumOilRate.OrderRank);
				}
				// The GOR, CO2 and H2S limits use the same shape as the rate limits above, each
				// bound to its own attribute of the operation entity.
				if(criteria.MaximumTotalGOR!=null) {
					if(criteria.MaximumTotalGOR.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumTotalGOR(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumTotalGOR), reference0), criteria.MaximumTotalGOR.Ordering, criteria.MaximumTotalGOR.OrderRank);
				}
				if(criteria.MaximumCO2!=null) {
					if(criteria.MaximumCO2.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumCO2(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumCO2), reference0), criteria.MaximumCO2.Ordering, criteria.MaximumCO2.OrderRank);
				}
				if(criteria.MaximumH2S!=null) {
					if(criteria.MaximumH2S.Operator != null) {
						AddIfNonNull(conditions, this.GetMaximumH2S(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.maximumH2S), reference0), criteria.MaximumH2S.Ordering, criteria.MaximumH2S.OrderRank);
				}
				// LastPwiSaved is the final criterion sorted through AddOrderingIfNotNone; the two
				// blocks after it only add conditions.
				if(criteria.LastPwiSaved!=null) {
					if(criteria.LastPwiSaved.Operator != null) {
						AddIfNonNull(conditions, this.GetLastPwiSaved(criteria, parameterBindings));
					}
					ISimpleTableReference reference0 = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity(EntityTypes.wellOptimizerOperation));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference0.QueryEntity.GetAttribute(AttributeTypes.lastPwiSaved), reference0), criteria.LastPwiSaved.Ordering, criteria.LastPwiSaved.OrderRank);
				}
				// GroupEntities and LocalConstraints are handled like ObjectiveFunction and the
				// type criteria: a non-null criterion with an Operator adds a condition built by
				// its helper, and no attribute sort is requested for them.
				if(criteria.GroupEntities!=null) {
					if(criteria.GroupEntities.Operator != null) {
						AddIfNonNull(conditions, this.GetGroupEntities(criteria, parameterBindings));
					}
					if(criteria.GroupEntities.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				if(criteria.LocalConstraints!=null) {
					if(criteria.LocalConstraints.Operator != null) {
						AddIfNonNull(conditions, this.GetLocalConstraints(criteria, parameterBindings));
					}
					if(criteria.LocalConstraints.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// The base operation processor runs only after every well optimizer criterion has
				// been handled, so any conditions or bindings it appends land after the ones added
				// here. Its return value is the only source of this method's result.
				bool result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, the Tables.operation entry in TableReferences is replaced
				// with a new simple table reference for the wellOptimizerOperation entity.
				// Anything the base call stored under that key is therefore lost. Moving this line
				// above the base call would let the base overwrite it instead, if the base writes
				// that key.
				this.TableReferences[Tables.operation] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(EntityTypes.wellOptimizerOperation), Tables.operation);
				IEntityDefinition definition = this.Model.GetEntity(EntityTypes.wellOptimizerOperation);
				ISimpleTableReference reference = this.GetSimpleTableReference(Tables.operation, definition);
				// The result reflects only the base processor's decision. A false return tells the
				// caller not to run the query, even though conditions, bindings and orderings from
				// this method may already have been added to the shared lists.
				return result;
			}
		}
		#endregion
	}
	#endregion
}
