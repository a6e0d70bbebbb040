/*
 * Builds and caches parameterized select queries that read a Seabed record by its feeditemid, one
 * query per entity variant: Seabed, Seabed_Read, Seabed_DataContract, Seabed_Write, Seabed_Json
 * and Seabed_Pvm. Each static method follows the same steps: it looks up the entity in the given
 * model, binds a single table reference aliased t0, lists the columns to return, and filters on
 * feeditemid equal to the integer parameter EntityId. Each method keeps its built query in its own
 * static field. All of them share one static field, drm88gsj, which records the model that was
 * most recently used to build any of these queries.
 */
using JetBrains.Annotations;

using System;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

#region Namespace Aliases
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Implementation class for ModelSeabed entity
	/// </summary>
	public partial class ModelSeabedImpl : ModelItemSeabedImpl
	{
		/// <summary>
		/// The JetBrains attribute stops code analysis from flagging this private method as unused.
		/// Returns the query for the base Seabed entity; the other five methods repeat this pattern
		/// with a different entity name.
		/// </summary>
		[UsedImplicitly]
	    private static ISelectQuery Query_b24j6h_w567uTCh(
	      IModel p_queryModel, 
	      IStructuredQueryFactory p_queryFactory)
		{
			// Cache check: a stored query is reused only when the caller passes the very model
			// recorded in drm88gsj (reference equality). For example, a first call with model A
			// builds the query and records A, and a second call with A returns that same instance.
			// A later call with model B fails this test, so the query is rebuilt and B is
			// recorded.
			if (rhrjhyocjqjtm2bw9mk != null && p_queryModel == drm88gsj)
				return rhrjhyocjqjtm2bw9mk;

			// Every attribute below is resolved by name on this definition, so the names must
			// match the model exactly, including their case, as in "feeditemid" and "Bowl_Radius".
			IEntityDefinition loc_entityDef = p_queryModel.GetEntity("Seabed");

			// All operands, in both the column list and the filter, are bound to this one
			// reference, so they all resolve against the same t0 alias.
			ISimpleTableReference loc_tableRef = 
				p_queryFactory.CreateSimpleTableReference(
					loc_entityDef, 
					"t0");

			// Eight columns are selected here. Because the result is cached, a change to this list
			// only shows up once the query is rebuilt for a model other than the one in drm88gsj.
			IAttributeExpression	loc_attributeExpr = 
				p_queryFactory.CreateAttributeExpression(
					false, 
					false, 
					new IOperand[]
					{
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Bowl_Radius"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("ContainerID"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("IsReadOnlyInCase"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Max_Slope"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("isInherited"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("description"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("name"), loc_tableRef)
					});

			// The filter compares feeditemid with the integer parameter named EntityId, so the
			// query is meant to return the row or rows for a single id. The query is stored before
			// the model is recorded.
			rhrjhyocjqjtm2bw9mk = p_queryFactory.CreateSelectQuery(
				loc_attributeExpr,
				loc_tableRef,
				p_queryFactory.CreateBinaryPredicate(
					p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
					PredicateOperator.EQUAL_TO,
					p_queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "EntityId", 0)),
				null);

			// The model is recorded only after a successful build, so a build that throws leaves
			// the recorded model unchanged. Because this stamp is shared by all six methods,
			// building any one of them for model B causes the next call to another method with
			// model A to rebuild, even if that method's field still holds a query built for A.
			drm88gsj = p_queryModel;
			return rhrjhyocjqjtm2bw9mk;
		}

		/// <summary>
		/// Same construction as the Seabed query, but it targets the Seabed_Read entity and caches
		/// the result in l4pe2vafv5jpia4nyfu.
		/// </summary>
		[UsedImplicitly]
	    private static ISelectQuery Query_9su0endh8Z1IOT9Q(
	      IModel p_queryModel, 
	      IStructuredQueryFactory p_queryFactory)
		{
			// The cached query is valid only while drm88gsj still refers to the same model. Any
			// method in this group can overwrite that field.
			if (l4pe2vafv5jpia4nyfu != null && p_queryModel == drm88gsj)
				return l4pe2vafv5jpia4nyfu;

			IEntityDefinition loc_entityDef = p_queryModel.GetEntity("Seabed_Read");

			ISimpleTableReference loc_tableRef = 
				p_queryFactory.CreateSimpleTableReference(
					loc_entityDef, 
					"t0");

			IAttributeExpression	loc_attributeExpr = 
				p_queryFactory.CreateAttributeExpression(
					false, 
					false, 
					new IOperand[]
					{
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Bowl_Radius"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("ContainerID"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("IsReadOnlyInCase"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Max_Slope"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("isInherited"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("description"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("name"), loc_tableRef)
					});

			// The column list and the feeditemid = EntityId filter match the base entity, but here
			// they are resolved against the Seabed_Read definition.
			l4pe2vafv5jpia4nyfu = p_queryFactory.CreateSelectQuery(
				loc_attributeExpr,
				loc_tableRef,
				p_queryFactory.CreateBinaryPredicate(
					p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
					PredicateOperator.EQUAL_TO,
					p_queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "EntityId", 0)),
				null);

			// Recording the model here also affects the cache checks in the other five methods.
			drm88gsj = p_queryModel;
			return l4pe2vafv5jpia4nyfu;
		}

		/// <summary>
		/// Builds the Seabed_DataContract query and caches it in ooxyx1b8crkrzrn64ra, using the
		/// same eight columns and the same filter.
		/// </summary>
		[UsedImplicitly]
	    private static ISelectQuery Query_bX4VXYADoUKrz5GG(
	      IModel p_queryModel, 
	      IStructuredQueryFactory p_queryFactory)
		{
			if (ooxyx1b8crkrzrn64ra != null && p_queryModel == drm88gsj)
				return ooxyx1b8crkrzrn64ra;

			// The attributes are looked up on Seabed_DataContract, so that entity must define all
			// eight names used below.
			IEntityDefinition loc_entityDef = p_queryModel.GetEntity("Seabed_DataContract");

			ISimpleTableReference loc_tableRef = 
				p_queryFactory.CreateSimpleTableReference(
					loc_entityDef, 
					"t0");

			IAttributeExpression	loc_attributeExpr = 
				p_queryFactory.CreateAttributeExpression(
					false, 
					false, 
					new IOperand[]
					{
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Bowl_Radius"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("ContainerID"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("IsReadOnlyInCase"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Max_Slope"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("isInherited"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("description"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("name"), loc_tableRef)
					});

			ooxyx1b8crkrzrn64ra = p_queryFactory.CreateSelectQuery(
				loc_attributeExpr,
				loc_tableRef,
				p_queryFactory.CreateBinaryPredicate(
					p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
					PredicateOperator.EQUAL_TO,
					p_queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "EntityId", 0)),
				null);

			drm88gsj = p_queryModel;
			return ooxyx1b8crkrzrn64ra;
		}

		/// <summary>
		/// Builds the Seabed_Write query and caches it in clpl53a8vjdx09n8pim. Although the entity
		/// name refers to writing, this method still produces a select query.
		/// </summary>
		[UsedImplicitly]
	    private static ISelectQuery Query_Seabed_Write(
	      IModel p_queryModel, 
	      IStructuredQueryFactory p_queryFactory)
		{
			if (clpl53a8vjdx09n8pim != null && p_queryModel == drm88gsj)
				return clpl53a8vjdx09n8pim;

			// The lookup targets Seabed_Write. The column list and the filter match the other
			// eight-column variants.
			IEntityDefinition loc_entityDef = p_queryModel.GetEntity("Seabed_Write");

			ISimpleTableReference loc_tableRef = 
				p_queryFactory.CreateSimpleTableReference(
					loc_entityDef, 
					"t0");

			IAttributeExpression	loc_attributeExpr = 
				p_queryFactory.CreateAttributeExpression(
					false, 
					false, 
					new IOperand[]
					{
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Bowl_Radius"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("ContainerID"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("IsReadOnlyInCase"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Max_Slope"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("isInherited"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("description"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("name"), loc_tableRef)
					});

			clpl53a8vjdx09n8pim = p_queryFactory.CreateSelectQuery(
				loc_attributeExpr,
				loc_tableRef,
				p_queryFactory.CreateBinaryPredicate(
					p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
					PredicateOperator.EQUAL_TO,
					p_queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "EntityId", 0)),
				null);

			drm88gsj = p_queryModel;
			return clpl53a8vjdx09n8pim;
		}

		/// <summary>
		/// Builds the Seabed_Json query and caches it in yil9mty6it803i6gmd7. This is the only
		/// variant in the group that adds audit columns.
		/// </summary>
		[UsedImplicitly]
	    private static ISelectQuery Query_ybSIhCmHZfyxWCqR(
	      IModel p_queryModel, 
	      IStructuredQueryFactory p_queryFactory)
		{
			if (yil9mty6it803i6gmd7 != null && p_queryModel == drm88gsj)
				return yil9mty6it803i6gmd7;

			// Seabed_Json must also define created, createdBy, updated and updatedBy, because
			// those names are resolved below.
			IEntityDefinition loc_entityDef = p_queryModel.GetEntity("Seabed_Json");

			ISimpleTableReference loc_tableRef = 
				p_queryFactory.CreateSimpleTableReference(
					loc_entityDef, 
					"t0");

			// Twelve columns are selected: the eight shared ones plus the four audit fields. The
			// audit fields are placed between Max_Slope and feeditemid rather than appended at the
			// end.
			IAttributeExpression	loc_attributeExpr = 
				p_queryFactory.CreateAttributeExpression(
					false, 
					false, 
					new IOperand[]
					{
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Bowl_Radius"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("ContainerID"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("IsReadOnlyInCase"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Max_Slope"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("created"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("createdBy"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("isInherited"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("updated"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("updatedBy"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("description"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("name"), loc_tableRef)
					});

			// The filter is the same feeditemid = EntityId comparison used by every other variant.
			yil9mty6it803i6gmd7 = p_queryFactory.CreateSelectQuery(
				loc_attributeExpr,
				loc_tableRef,
				p_queryFactory.CreateBinaryPredicate(
					p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
					PredicateOperator.EQUAL_TO,
					p_queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "EntityId", 0)),
				null);

			drm88gsj = p_queryModel;
			return yil9mty6it803i6gmd7;
		}

		/// <summary>
		/// Builds the Seabed_Pvm query and caches it in z_amuwr1b0q565wiues, using the same eight
		/// columns and the same filter.
		/// </summary>
		[UsedImplicitly]
	    private static ISelectQuery Query_X_bqz8pFP0GkjU5P(
	      IModel p_queryModel, 
	      IStructuredQueryFactory p_queryFactory)
		{
			if (z_amuwr1b0q565wiues != null && p_queryModel == drm88gsj)
				return z_amuwr1b0q565wiues;

			// The attributes are resolved on Seabed_Pvm, so that entity must define all eight
			// names used below.
			IEntityDefinition loc_entityDef = p_queryModel.GetEntity("Seabed_Pvm");

			ISimpleTableReference loc_tableRef = 
				p_queryFactory.CreateSimpleTableReference(
					loc_entityDef, 
					"t0");

			IAttributeExpression	loc_attributeExpr = 
				p_queryFactory.CreateAttributeExpression(
					false, 
					false, 
					new IOperand[]
					{
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Bowl_Radius"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("ContainerID"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("IsReadOnlyInCase"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("Max_Slope"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("isInherited"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("description"), loc_tableRef),
						p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("name"), loc_tableRef)
					});

			// The query is stored first and the model is recorded second, in the same order as
			// every other method in this group.
			z_amuwr1b0q565wiues = p_queryFactory.CreateSelectQuery(
				loc_attributeExpr,
				loc_tableRef,
				p_queryFactory.CreateBinaryPredicate(
					p_queryFactory.CreateAttributeOperand(loc_entityDef.GetAttribute("feeditemid"), loc_tableRef),
					PredicateOperator.EQUAL_TO,
					p_queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "EntityId", 0)),
				null);

			// After this line, a repeat call with the same model returns the cached Seabed_Pvm
			// query until another method records a different model.
			drm88gsj = p_queryModel;
			return z_amuwr1b0q565wiues;
		}
	}
}
