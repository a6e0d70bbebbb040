/*
 * Builds a select query over the FlowlineSeabed entity and clears cached related objects of a
 * flowline when those objects change. The query is built once and kept in a static field together
 * with the model it was built for, so a call with a different model builds and stores a new one.
 * Each cache has an internal Uncache method that clears one cached field. Most caches also have a
 * state-changed handler that calls that method only when the sender's state carries the Remove
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Xml.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Default Impl for Velroren.Production.Engineering.Model.StandardDomain.<see cref="T:Velroren.Production.Engineering.Model.StandardDomain.FlowlineSeabed"/>.
	/// </summary>
	/// <remarks>
	/// This is a partial class and can be extended externally. This partial class is expected to contain stubs for other methods.
	/// </remarks>
	public partial class FlowlineSeabedImpl : EquipmentSeabedImpl, IImplFlowline, IImplEquipment, IImplNamedItem, IImplModelItem
	{
		#region Private/internal members, properties and methods
		/// <summary>
		/// Returns a query that selects ParentCasing and Component from FlowlineSeabed, building it
		/// only when no query is cached for this model.
		/// </summary>
		private static ISelectQuery GetComponentByParentCasingQuery(IModel localModel, IStructuredQueryFactory queryFactory)
		{
			// Both operands are interface types, so == compares references: the cached query is
			// reused only for the very same model instance.
			if (fsde59si0rk6bolwzgp != null && localModel == vug0wxcp)
			{
				return fsde59si0rk6bolwzgp;
			}
			// Every attribute and the table reference come from this one entity definition, so all
			// operands refer to the same FlowlineSeabed table.
			IEntityDefinition entityDefinition = localModel.GetEntity("FlowlineSeabed");
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "FlowlineSeabed");
			IAttributeExpression select = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ParentCasing"), tableReference), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Component"), tableReference));
			// The filter requires ParentCasing to equal parameter 2, an integer. It also requires
			// Key to equal parameter 0 and parameter 1, both varchar, so callers must supply all
			// three parameters by these indices.
			fsde59si0rk6bolwzgp = queryFactory.CreateSelectQuery(select, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ParentCasing"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(2, QueryDataTypes.INTEGER, "ParentCasing")), LogicalOperator.AND, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Key"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "Key")), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Key"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "Key")))));
			// The model is recorded after the query is assigned, so the two static fields describe
			// the same build at the next call.
			vug0wxcp = localModel;
			return fsde59si0rk6bolwzgp;
		}

		/// <summary>
		/// Sets no part by name: it returns false for every name and leaves the part argument
		/// untouched.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}
		#endregion Private/internal members, properties and methods

		#region Cached properties and caching methods
		/// <summary>
		/// Clears only the detailed geographic survey cache, so the next read of it starts from an
		/// empty cache.
		/// </summary>
		internal void UncacheDetailedGeographicSurveys(bool invalidateElements)
		{
			cachedDetailedGeographicSurveys.Uncache();
		}

		/// <summary>
		/// Despite the Basic prefix, this clears the cachedDeviationSurveys field.
		/// </summary>
		internal void UncacheBasicDeviationSurveys(bool invalidateElements)
		{
			cachedDeviationSurveys.Uncache();
		}

		/// <summary>
		/// Reacts only to removal; state changes without the Remove flag leave cachedGeoSurveys as
		/// it is.
		/// </summary>
		private void OnFlowlineGeothermalSurveyStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			// The sender must implement IDictionaryObjectEx; any other sender makes the cast throw
			// an InvalidCastException.
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			// The mask test passes whenever the Remove bit is set, even alongside other flags. For
			// example, Remove combined with another flag clears the cache, while a state without
			// Remove does not.
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheFlowlineGeothermalSurveys(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedGeoSurveys field behind the geothermal surveys.
		/// </summary>
		internal void UncacheFlowlineGeothermalSurveys(bool invalidateElements)
		{
			cachedGeoSurveys.Uncache();
		}

		/// <summary>
		/// Uses the same cast and Remove-flag test as the other handlers, here for the override
		/// correlation.
		/// </summary>
		private void OnFlowCorrelationStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheFlowCorrelation(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedOverrideCorrelation field.
		/// </summary>
		internal void UncacheFlowCorrelation(bool invalidateElements)
		{
			cachedOverrideCorrelation.Uncache();
		}

		private void OnDeWaardCorrosionModelStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheDeWaardCorrosionModel(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedOverrideDeWaardCorrosionModel field.
		/// </summary>
		internal void UncacheDeWaardCorrosionModel(bool invalidateElements)
		{
			cachedOverrideDeWaardCorrosionModel.Uncache();
		}

		private void OnMAOPModelStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheMAOPModel(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedOverrideMAOPModel field.
		/// </summary>
		internal void UncacheMAOPModel(bool invalidateElements)
		{
			cachedOverrideMAOPModel.Uncache();
		}

		private void OnTpaCorrosionModelStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheTpaCorrosionModel(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedOverrideTpaCorrosionModel field.
		/// </summary>
		internal void UncacheTpaCorrosionModel(bool invalidateElements)
		{
			cachedOverrideTpaCorrosionModel.Uncache();
		}

		private void OnHeatTransferOptionsStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheHeatTransferOptions(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedOverrideHeatTransferOptions field.
		/// </summary>
		internal void UncacheHeatTransferOptions(bool invalidateElements)
		{
			cachedOverrideHeatTransferOptions.Uncache();
		}

		private void OnPipeStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncachePipe(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedOverridePipe field.
		/// </summary>
		internal void UncachePipe(bool invalidateElements)
		{
			cachedOverridePipe.Uncache();
		}

		/// <summary>
		/// Removing a simple geographic survey clears the cached survey points, not a field named
		/// after that survey type.
		/// </summary>
		private void OnSimpleGeographicSurveyStateChanged([NotNull] object sender, [NotNull] EventArgs e)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
			if ((dictionaryObjectEx.State & ObjectState.Remove) == ObjectState.Remove)
			{
				UncacheSimpleGeographicSurveys(invalidateElements: true);
			}
		}

		/// <summary>
		/// Clears the cachedSurveyPoints field.
		/// </summary>
		internal void UncacheSimpleGeographicSurveys(bool invalidateElements)
		{
			cachedSurveyPoints.Uncache();
		}
		#endregion Cached properties and caching methods
	}
}
