/*
 * Builds typed query conditions for distributed completion models and creates, registers and
 * deletes their seabed impl objects. The nested QueryProcessor receives a criteria object and a
 * shared list of parameter bindings. For one attribute it returns an IConditional and appends the
 * matching bound value to that list, so the placeholder index and the value's position in the list
 * always agree. MakeNewImpl builds a DistributedCompletionModelSeabedImpl, registers it in
 * ImplCache and then hands it to the host's facade mapping. DeleteImpl runs its three checks in
 * order and stops at the first that fails. The #define symbol applies to this file only, and C#
 * requires it before any other code in the file.
 */
#define OptimizedEnumeratorIteration

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	/// <content> Part of <see cref="DistributedCompletionModelSeabedImplAccessor"/>. </content>
	public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		 /// <summary>
		/// Data model type of the distributed completion model.
		/// </summary>
		private static readonly StringDataModelType modelDataType = new StringDataModelType(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME);

		/// <summary>
		/// Class defining the <see cref="QueryProcessor"/> mechanism used by the <see cref="DistributedCompletionModelSeabedImplAccessor"/>.
		/// </summary>
		internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
		{
			 /// <summary>
		/// Constructor for QueryProcessor.
		/// </summary>
		/// <param name="metaModel">metamodel parameter</param>
		public QueryProcessor(IModel metaModel)
			: base(metaModel)
		{
		}

			 /// <summary>
		/// Gets the root entity type name.
		/// </summary>
		protected override string RootEntityTypeName
		{
			// The base query processor uses this name as the root entity of the queries it builds.
			get
			{
				// Queries from this processor are rooted at the distributed completion model
				// class, not at the CompletionModel class whose attributes the condition methods
				// reference.
				return Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME;
			}
		}

		/// <summary>
		/// Gets IConditional object for CalculateSkin.
		/// </summary>
		/// <param name="criteria">criteria parameter</param>
		/// <param name="parameterBindings">A list of parameters (will be updated)</param>
		/// <returns>IConditional object for CalculateSkin.</returns>
		protected IConditional GetCalculateSkin(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			// Stays null unless one of the two operator branches below assigns it.
			IConditional conditional = null;
			// The table reference is looked up under the CompletionModel class name, with the
			// DistributedCompletionModel entity from the metamodel passed in. Each condition
			// method below reads its attribute from this reference's QueryEntity.
			ISimpleTableReference modelItemVersionedEntityReference = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.MODEL_CLASS_NAME, this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME));
			// Null checks compare the attribute against nothing, so this branch builds a unary
			// predicate and adds no parameter binding.
			if (criteria.CalculateSkin.Operator == PredicateOperator.IS_NULL || criteria.CalculateSkin.Operator == PredicateOperator.IS_NOT_NULL)
			{
				// The operator is passed through unchanged, so one call covers both IS_NULL and
				// IS_NOT_NULL.
				conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.CALCULATE_SKIN_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CalculateSkin.Operator);
				return conditional;
			}
			else if (criteria.CalculateSkin.Operator != PredicateOperator.BETWEEN && criteria.CalculateSkin.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The placeholder index is parameterBindings.Count read before the Add below. For
				// example, with two bindings already in the list, the placeholder gets index 2 and
				// the value added next lands at position 2. Adding first would shift the index by
				// one. The attribute holds booleans, but the placeholder is typed INTEGER, so
				// every value bound to it is converted to int first.
				conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.CALCULATE_SKIN_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CalculateSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "calculateSkin"));
				// A set of values, for operators such as IN, is bound as one array parameter
				// instead of one parameter per element.
				if (criteria.CalculateSkin.SetConstraintValues != null)
				{
					// The int array matches the set's length, so an empty set yields an empty
					// array and still adds exactly one binding.
					int[] arrayMember = new int[criteria.CalculateSkin.SetConstraintValues.Count];
					// The set is read through a List<bool> cast, which requires that concrete type
					// at run time.
					List<bool> tempList = (List<bool>)criteria.CalculateSkin.SetConstraintValues;
					for (int i = 0; i < criteria.CalculateSkin.SetConstraintValues.Count; i++)
					{
						// Each bool is converted with the same helper the singleton path uses, so
						// set and single comparisons encode values in one way.
						arrayMember[i] = DistributedCompletionModelSeabedImpl.ConvertToInt32Internal(tempList[i]);
					}

					// Exactly one binding is added for the placeholder created above, keeping
					// index and list position aligned.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arrayMember)));
				}
				else
				{
					// With no set, the single constraint value is converted and bound as one
					// INTEGER value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DistributedCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.CalculateSkin.SingletonConstraintValue))));
				}

				// parameterBindings has grown by one here, and the caller passes the same list to
				// the next condition method.
				return conditional;
			}

			return conditional;
		}

		/// <summary>
		/// Gets IConditional object for CompactedZonePermeability.
		/// </summary>
		/// <param name="criteria">criteria parameter</param>
		/// <param name="parameterBindings">A list of parameters (will be updated)</param>
		/// <returns>IConditional object for CompactedZonePermeability.</returns>
		protected IConditional GetCompactedZonePermeability(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			// The same CompletionModel-based table reference is used as in GetCalculateSkin, so
			// all conditions for one query point at one table alias.
			ISimpleTableReference modelItemVersionedEntityReference = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.MODEL_CLASS_NAME, this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME));
			if (criteria.CompactedZonePermeability.Operator == PredicateOperator.IS_NULL || criteria.CompactedZonePermeability.Operator == PredicateOperator.IS_NOT_NULL)
			{
				// A unary null test on the permeability column, with no value bound.
				conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_PERMEABILITY_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZonePermeability.Operator);
				return conditional;
			}
			else if (criteria.CompactedZonePermeability.Operator != PredicateOperator.BETWEEN && criteria.CompactedZonePermeability.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The placeholder is typed DOUBLE. Its index is the current binding count, so it
				// must be created before the value is added.
				conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_PERMEABILITY_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZonePermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "compactedZonePermeability"));
				if (criteria.CompactedZonePermeability.SetConstraintValues != null)
				{
					// The set values are cast to double[] and bound as a single array parameter.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CompactedZonePermeability.SetConstraintValues)));
				}
				else
				{
					// The single double value is bound directly, with no conversion, unlike the
					// bool path in GetCalculateSkin.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompactedZonePermeability.SingletonConstraintValue)));
				}

				return conditional;
			}

			return conditional;
		}

		/// <summary>
		/// Gets IConditional object for CompactedZonePermRatio.
		/// </summary>
		/// <param name="criteria">criteria parameter</param>
		/// <param name="parameterBindings">A list of parameters (will be updated)</param>
		/// <returns>IConditional object for CompactedZonePermRatio.</returns>
		protected IConditional GetCompactedZonePermRatio(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			// The table reference is resolved again on every call, not cached between condition
			// methods.
			ISimpleTableReference modelItemVersionedEntityReference = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.MODEL_CLASS_NAME, this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME));
			if (criteria.CompactedZonePermRatio.Operator == PredicateOperator.IS_NULL || criteria.CompactedZonePermRatio.Operator == PredicateOperator.IS_NOT_NULL)
			{
				conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_PERM_RATIO_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZonePermRatio.Operator);
				return conditional;
			}
			else if (criteria.CompactedZonePermRatio.Operator != PredicateOperator.BETWEEN && criteria.CompactedZonePermRatio.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The binary predicate pairs the perm-ratio attribute with a DOUBLE placeholder at
				// index parameterBindings.Count.
				conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_PERM_RATIO_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZonePermRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "compactedZonePermeability"));
				if (criteria.CompactedZonePermRatio.SetConstraintValues != null)
				{
					// The whole set becomes one array binding at the placeholder's index.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CompactedZonePermRatio.SetConstraintValues)));
				}
				else
				{
					// The one-value case adds one binding, so each pass through this branch grows
					// the list by exactly one.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompactedZonePermRatio.SingletonConstraintValue)));
				}

				return conditional;
			}

			return conditional;
		}

		/// <summary>
		/// Gets IConditional object for CompactedZoneSkin.
		/// </summary>
		/// <param name="criteria">criteria parameter</param>
		/// <param name="parameterBindings">A list of parameters (will be updated)</param>
		/// <returns>IConditional object for CompactedZoneSkin.</returns>
		protected IConditional GetCompactedZoneSkin(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			// Resolves the CompletionModel table reference that the skin attribute is read from.
			ISimpleTableReference modelItemVersionedEntityReference = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.MODEL_CLASS_NAME, this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME));
			if (criteria.CompactedZoneSkin.Operator == PredicateOperator.IS_NULL || criteria.CompactedZoneSkin.Operator == PredicateOperator.IS_NOT_NULL)
			{
				// IS_NULL and IS_NOT_NULL bind no parameter, so the binding count is unchanged
				// after this return.
				conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_SKIN_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZoneSkin.Operator);
				return conditional;
			}
			else if (criteria.CompactedZoneSkin.Operator != PredicateOperator.BETWEEN && criteria.CompactedZoneSkin.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The attribute operand, the caller's operator and a DOUBLE placeholder at the
				// next free binding index are combined into one binary predicate.
				conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_SKIN_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZoneSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "compactedZonePermeability"));
				if (criteria.CompactedZoneSkin.SetConstraintValues != null)
				{
					// As in the other double conditions, the set is passed as a double[] array
					// value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CompactedZoneSkin.SetConstraintValues)));
				}
				else
				{
					// The singleton double is wrapped as a data value, then as a value operand,
					// before being appended.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompactedZoneSkin.SingletonConstraintValue)));
				}

				return conditional;
			}

			return conditional;
		}

		/// <summary>
		/// Gets IConditional object for CompactedZoneThickness.
		/// </summary>
		/// <param name="criteria">criteria parameter</param>
		/// <param name="parameterBindings">A list of parameters (will be updated)</param>
		/// <returns>IConditional object for CompactedZoneThickness.</returns>
		protected IConditional GetCompactedZoneThickness(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			// Resolves the table reference for the thickness attribute the same way as the methods
			// above.
			ISimpleTableReference modelItemVersionedEntityReference = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.MODEL_CLASS_NAME, this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME));
			if (criteria.CompactedZoneThickness.Operator == PredicateOperator.IS_NULL || criteria.CompactedZoneThickness.Operator == PredicateOperator.IS_NOT_NULL)
			{
				// Builds a thickness null test that does not touch parameterBindings.
				conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_THICKNESS_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZoneThickness.Operator);
				return conditional;
			}
			else if (criteria.CompactedZoneThickness.Operator != PredicateOperator.BETWEEN && criteria.CompactedZoneThickness.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The placeholder index must be read before the Add in either branch below,
				// otherwise it would point one past the bound value.
				conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPACTED_ZONE_THICKNESS_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompactedZoneThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "compactedZonePermeability"));
				if (criteria.CompactedZoneThickness.SetConstraintValues != null)
				{
					// The set is cast to double[] and bound once at the placeholder's index.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CompactedZoneThickness.SetConstraintValues)));
				}
				else
				{
					// The single thickness value is appended as the only new binding.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompactedZoneThickness.SingletonConstraintValue)));
				}

				return conditional;
			}

			return conditional;
		}

		/// <summary>
		/// Gets IConditional object for CompletionLength.
		/// </summary>
		/// <param name="criteria">criteria parameter</param>
		/// <param name="parameterBindings">A list of parameters (will be updated)</param>
		/// <returns>IConditional object for CompletionLength.</returns>
		protected IConditional GetCompletionLength(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional conditional = null;
			// Resolves the table reference for the completion length attribute, following the same
			// pattern as the condition methods above.
			ISimpleTableReference modelItemVersionedEntityReference = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.MODEL_CLASS_NAME, this.Model.GetEntity(Velroren.Production.Engineering.Model.StandardDomain.DistributedCompletionModel.MODEL_CLASS_NAME));
			if (criteria.CompletionLength.Operator == PredicateOperator.IS_NULL || criteria.CompletionLength.Operator == PredicateOperator.IS_NOT_NULL)
			{
				// A length null test builds a unary predicate and leaves the bindings untouched.
				conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPLETION_LENGTH_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompletionLength.Operator);
				return conditional;
			}
			else if (criteria.CompletionLength.Operator != PredicateOperator.BETWEEN && criteria.CompletionLength.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The binary length predicate uses a DOUBLE placeholder at the next binding index,
				// and one value is appended below to fill it.
				conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemVersionedEntityReference.QueryEntity.GetAttribute(Velroren.Production.Engineering.Model.StandardDomain.CompletionModel.COMPLETION_LENGTH_ATTRIBUTE_NAME), modelItemVersionedEntityReference), criteria.CompletionLength.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "compactedZonePermeability"));
				if (criteria.CompletionLength.SetConstraintValues != null)
				{
					// A set of lengths becomes one array value at the placeholder's position.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CompletionLength.SetConstraintValues)));
				}
				else
				{
					// A single length is appended directly as a double data value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompletionLength.SingletonConstraintValue)));
				}

				return conditional;
			}

			return conditional;
		}
		}

		/// <summary>
		/// Methods to create new impl.
		/// </summary>
		/// <param name="rootPart">The root part.</param>
		/// <returns>New impl.</returns>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The explicit interface member forwards to the protected override, so callers holding
			// IImplModelItem get the same construction, cache registration and facade mapping.
			return this.MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Methods to create new impl.
		/// </summary>
		/// <param name="rootPart">The root part.</param>
		/// <returns>New impl.</returns>
		protected override IImplDistributedCompletionModel MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The impl receives this accessor's cache, the accessor itself and its data source.
			// rootPart must be a DataObject at run time for the cast to succeed.
			IImplDistributedCompletionModel implObject = new DistributedCompletionModelSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
			// Registration happens before the facade call, so the new impl is already in ImplCache
			// when the host maps it.
			this.ImplCache.Register(implObject);
			// Asks the host admin to map the impl to a DistributedCompletionModel facade. The
			// facade is not returned here, only the impl.
			this.Host.Admin.ToFacade<DistributedCompletionModel>(implObject);
			// Callers receive the impl that has already been registered and passed to the facade
			// mapping.
			return implObject;
		}

		/// <summary>
		/// Method to create new queryprocessor.
		/// </summary>
		/// <param name="metaModel">The meta model.</param>
		/// <returns>New query processor.</returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// The base accessor obtains its query processor here, so queries use the nested
			// QueryProcessor rooted at the distributed completion model.
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Methods to delete the impl.
		/// </summary>
		/// <param name="impl">The impl to delete.</param>
		/// <returns>True if deleted; otherwise false.</returns>
		public override bool DeleteImpl(IImplDistributedCompletionModel impl)
		{
			// The && chain short-circuits. An impl that is not IsGood is left untouched and
			// returns false. If the impl's own Delete returns false, base.DeleteImpl is never
			// called. The cast requires the impl to be a DistributedCompletionModelSeabedImpl.
			return impl.IsGood
						&& ((DistributedCompletionModelSeabedImpl)impl).Delete()
						&& base.DeleteImpl(impl);
		}
	}
}
