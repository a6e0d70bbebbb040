using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
	/// </summary>
	public partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Specific

		#region Join Processing

		/// <summary>
		/// Processes conditions and parameters needed to define restricted query for specified part.
		/// Do nothing here: accessor does not exposes shareable parts.
		/// </summary>
		/// <param name="partName">Name of part to extract handler for.</param>
		/// <param name="metaModel">The factory to be used to create the meta objects for the query.</param>
		/// <param name="queryFactory">Factory of query objects.</param>
		/// <param name="getSimpleTableReference">Delegate to use to create and cache a simple table reference for an entity.</param>
		/// <param name="tableReferences">The dictionary for accumulating all simple table references to construct the table reference object.</param>
		/// <param name="parameterBindings">Collection to accumulate parameter bindings.</param>
		/// <param name="conditions">Collection to accumulate conditions for parts restricting query.</param>
		/// <param name="joins">Collection to accumulate joins for parts restricting query.</param>
		/// <param name="otherAttributes">A collection of keywords for additional work to be done after query completes.</param>
		/// <returns>An array of strings containing names of other logical parts need to be added to define query (usually navigation parts).</returns>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			var entity = metaModel.GetEntity(DarcyCompletionModel.EntityTypeDefinition.Name);
			// Shouldn't need this in the long run - but we keep it around in case anyone asked for a local part.
			var tableRef = getSimpleTableReference(DarcyCompletionModel.PartDefinition.Name, entity);

			return new string[0];
		}

		#endregion
		#region Events Handling
        /// <summary>
        /// Raised when the implementation instance is about to be deleted from the cache.
        /// </summary>
        /// <param name="sender">The implementation accessor.</param>
        /// <param name="e">The event arguments.</param>
        private void ImplAccessor_ImplDeleting(object sender, ImplDeletingEventArgs<IImplDarcyCompletionModel> e)
        {
            var facade = this.Host.Admin.ToFacade<DarcyCompletionModel>(e.Impl);
            var accessor = (Accessor<DarcyCompletionModel, IImplDarcyCompletionModel>) this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
	           e.SetCancelled();
            }
        }
		#endregion
		#region Abstract Impl Creation

		/// <inheritdoc/>
		IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
		{
			return this.MakeNewImpl(initValuePairs);
		}

		/// <summary>
		/// Creates a new implementation managed by the cache and based on a new persistent representation.
		/// </summary>
		/// <param name="initValuePairs">The initialization value pairs used to construct the persistent object.</param>
		/// <returns>The new implementation.</returns>
		protected override IImplDarcyCompletionModel MakeNewImpl(object[] initValuePairs)
		{
			return new DarcyCompletionModelSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
		}

		#endregion
		#region Concrete Impl Creation

		/// <inheritdoc/>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Creates a new implementation based on the specified root part.
		/// </summary>
		/// <param name="rootPart">The object holding the root part of the persistent object.</param>
		/// <returns>The new impl object.</returns>
		protected override IImplDarcyCompletionModel MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplDarcyCompletionModel impl = new DarcyCompletionModelSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
			this.ImplCache.Register(impl);
			var facade = this.Host.Admin.ToFacade<DarcyCompletionModel>(impl);
			return impl;
		}

		#endregion
		#region Query Support
	
		/// <inheritdoc/>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <inheritdoc/>
		public override bool DeleteImpl(IImplDarcyCompletionModel impl)
		{
			return impl.IsGood && ((DarcyCompletionModelSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}
		#endregion

		#region HasImpl for (IAbstractEntityImplAccessor<IImplCompletionModel>) 
		/// <summary>
		/// Implements interface member.
		/// </summary>
		/// <param name="durableId">The durable Id.</param>
		/// <returns>A value indicating whether an Impl exists for the specified supplied durableId.</returns>
		bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId durableId)
		{
			return this.HasImpl(durableId);
		}
		#endregion
		#region HasImpl for (IAbstractEntityImplAccessor<IImplModelItem>) 
		/// <summary>
		/// Implements interface member.
		/// </summary>
		/// <param name="durableId">The durable Id.</param>
		/// <returns>A value indicating whether an Impl exists for the specified supplied durableId.</returns>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return this.HasImpl(durableId);
		}
		#endregion

		#region Data Model Type

		private static StringDataModelType dataModelType = new StringDataModelType(DarcyCompletionModel.EntityTypeDefinition.Name);

		#endregion

		#region QueryProcessor

		internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel) : base(metaModel) { }

			protected override string RootEntityTypeName { get { return DarcyCompletionModel.EntityTypeDefinition.Name; } }

			#region Implementation specific



			/// <summary>
			/// Invoked to get the definition of the query criteria to select the instances that
			/// match the user supplied condition.
			/// </summary>
			/// <param name="criteria">The query criteria that represent the client query request.</param>
			/// <param name="parameterBindings">The collections of all parameter values that are applied to the query.</param>
			/// <returns>The conditional operand object representing the query criteria.</returns>
			protected IConditional GetCalculateMechanicalSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				var tableRef = this.GetSimpleTableReference(DarcyCompletionModel.PartDefinition.Name, this.Model.GetEntity(DarcyCompletionModel.EntityTypeDefinition.Name));

				if (criteria.CalculateMechanicalSkin.Operator == PredicateOperator.IS_NULL || criteria.CalculateMechanicalSkin.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CalculateMechanicalSkinParameter.KeywordSeabed), tableRef), criteria.CalculateMechanicalSkin.Operator);
				    return conditional;
				}
			
				if (criteria.CalculateMechanicalSkin.Operator == PredicateOperator.BETWEEN || criteria.CalculateMechanicalSkin.Operator == PredicateOperator.NOT_BETWEEN)
				{ 
					return conditional;
				}
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CalculateMechanicalSkinParameter.KeywordSeabed), tableRef),
                		                                                      criteria.CalculateMechanicalSkin.Operator,
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Names.ParameterNames.CalculateMechanicalSkinParameter));
			    
				if (criteria.CalculateMechanicalSkin.SetConstraintValues != null)
				{
					var intValues = new int[criteria.CalculateMechanicalSkin.SetConstraintValues.Count];
        			List<bool> constList = (List<bool>) criteria.CalculateMechanicalSkin.SetConstraintValues;
        			
					for (int i=0; i < criteria.CalculateMechanicalSkin.SetConstraintValues.Count; i++)
					{
						intValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constList[i]);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.CalculateMechanicalSkin.SingletonConstraintValue))));
				}
				return conditional;
			}
		
			/// <summary>
			/// Invoked to get the definition of the query criteria to select the instances that
			/// match the user supplied condition.
			/// </summary>
			/// <param name="criteria">The query criteria that represent the client query request.</param>
			/// <param name="parameterBindings">The collections of all parameter values that are applied to the query.</param>
			/// <returns>The conditional operand object representing the query criteria.</returns>
			protected IConditional GetCalculateRateDependentSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				var tableRef = this.GetSimpleTableReference(DarcyCompletionModel.PartDefinition.Name, this.Model.GetEntity(DarcyCompletionModel.EntityTypeDefinition.Name));

				if (criteria.CalculateRateDependentSkin.Operator == PredicateOperator.IS_NULL || criteria.CalculateRateDependentSkin.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CalculateRateDependentSkinParameter.KeywordSeabed), tableRef), criteria.CalculateRateDependentSkin.Operator);
				    return conditional;
				}
			
				if (criteria.CalculateRateDependentSkin.Operator == PredicateOperator.BETWEEN || criteria.CalculateRateDependentSkin.Operator == PredicateOperator.NOT_BETWEEN)
				{ 
					return conditional;
				}
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CalculateRateDependentSkinParameter.KeywordSeabed), tableRef),
                		                                                      criteria.CalculateRateDependentSkin.Operator,
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Names.ParameterNames.CalculateRateDependentSkinParameter));
			    
				if (criteria.CalculateRateDependentSkin.SetConstraintValues != null)
				{
					var intValues = new int[criteria.CalculateRateDependentSkin.SetConstraintValues.Count];
        			List<bool> constList = (List<bool>) criteria.CalculateRateDependentSkin.SetConstraintValues;
        			
					for (int i=0; i < criteria.CalculateRateDependentSkin.SetConstraintValues.Count; i++)
					{
						intValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constList[i]);
					}
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.CalculateRateDependentSkin.SingletonConstraintValue))));
				}
				return conditional;
			}
		
			/// <summary>
			/// Invoked to get the definition of the query criteria to select the instances that
			/// match the user supplied condition.
			/// </summary>
			/// <param name="criteria">The query criteria that represent the client query request.</param>
			/// <param name="parameterBindings">The collections of all parameter values that are applied to the query.</param>
			/// <returns>The conditional operand object representing the query criteria.</returns>
			protected IConditional GetChokeLength(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				var tableRef = this.GetSimpleTableReference(DarcyCompletionModel.PartDefinition.Name, this.Model.GetEntity(DarcyCompletionModel.EntityTypeDefinition.Name));

				if (criteria.ChokeLength.Operator == PredicateOperator.IS_NULL || criteria.ChokeLength.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.ChokeLengthParameter.KeywordSeabed), tableRef), criteria.ChokeLength.Operator);
				    return conditional;
				}
			
				if (criteria.ChokeLength.Operator == PredicateOperator.BETWEEN || criteria.ChokeLength.Operator == PredicateOperator.NOT_BETWEEN)
				{ 
					return conditional;
				}
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.ChokeLengthParameter.KeywordSeabed), tableRef),
                		                                                      criteria.ChokeLength.Operator,
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Names.ParameterNames.ChokeLengthParameter));
			    
				if (criteria.ChokeLength.SetConstraintValues != null)
				{
        			parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.ChokeLength.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ChokeLength.SingletonConstraintValue)));
				}
				return conditional;
			}
		
			/// <summary>
			/// Invoked to get the definition of the query criteria to select the instances that
			/// match the user supplied condition.
			/// </summary>
			/// <param name="criteria">The query criteria that represent the client query request.</param>
			/// <param name="parameterBindings">The collections of all parameter values that are applied to the query.</param>
			/// <returns>The conditional operand object representing the query criteria.</returns>
			protected IConditional GetCompactedZonePermeability(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				var tableRef = this.GetSimpleTableReference(DarcyCompletionModel.PartDefinition.Name, this.Model.GetEntity(DarcyCompletionModel.EntityTypeDefinition.Name));

				if (criteria.CompactedZonePermeability.Operator == PredicateOperator.IS_NULL || criteria.CompactedZonePermeability.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CompactedZonePermeabilityParameter.KeywordSeabed), tableRef), criteria.CompactedZonePermeability.Operator);
				    return conditional;
				}
			
				if (criteria.CompactedZonePermeability.Operator == PredicateOperator.BETWEEN || criteria.CompactedZonePermeability.Operator == PredicateOperator.NOT_BETWEEN)
				{ 
					return conditional;
				}
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CompactedZonePermeabilityParameter.KeywordSeabed), tableRef),
                		                                                      criteria.CompactedZonePermeability.Operator,
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Names.ParameterNames.CompactedZonePermeabilityParameter));
			    
				if (criteria.CompactedZonePermeability.SetConstraintValues != null)
				{
        			parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.CompactedZonePermeability.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CompactedZonePermeability.SingletonConstraintValue)));
				}
				return conditional;
			}
		
			/// <summary>
			/// Invoked to get the definition of the query criteria to select the instances that
			/// match the user supplied condition.
			/// </summary>
			/// <param name="criteria">The query criteria that represent the client query request.</param>
			/// <param name="parameterBindings">The collections of all parameter values that are applied to the query.</param>
			/// <returns>The conditional operand object representing the query criteria.</returns>
			protected IConditional GetCompactedZonePermRatio(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				var tableRef = this.GetSimpleTableReference(DarcyCompletionModel.PartDefinition.Name, this.Model.GetEntity(DarcyCompletionModel.EntityTypeDefinition.Name));

				if (criteria.CompactedZonePermRatio.Operator == PredicateOperator.IS_NULL || criteria.CompactedZonePermRatio.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CompactedZonePermRatioParameter.KeywordSeabed), tableRef), criteria.CompactedZonePermRatio.Operator);
				    return conditional;
				}
			
				if (criteria.CompactedZonePermRatio.Operator == PredicateOperator.BETWEEN || criteria.CompactedZonePermRatio.Operator == PredicateOperator.NOT_BETWEEN)
				{ 
					return conditional;
				}
				conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(DarcyCompletionModel.PartDefinition.CompactedZonePermRatioParameter.KeywordSeabed), tableRef),
                		                                                      criteria.CompactedZonePermRatio.Operator,
                		                                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Names.ParameterNames.CompactedZonePermRatioParameter));
			    
				if (criteria.CompactedZonePermRatio.SetConstraintValues != null)
				{
        			parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.CompactedZonePermRatio.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CompactedZonePermRatio.SingletonConstraintValue)));
				}
				return conditional;
			}
		
			#endregion
		}
		#endregion

		#endregion
	}
}
