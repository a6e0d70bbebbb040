/*
 * Binds IImplGISItemView objects to one data model type: it creates and registers implementation
 * objects, deletes them, and can cancel a removal. Deletion goes through DeleteImpl, while removal
 * raises ImplRemoving, which the constructor wires to OnImplDeleting so the facade's accessor can
 * veto it. The nested QueryProcessor turns a GISItemViewAccessor.QueryCriteria into conditions,
 * orderings and parameter bindings. MakeQueryFromCriteria visits the criteria fields in a fixed
 * order, and each builder appends its values to the shared parameterBindings list. Each parameter
 * operand takes its index from the list's count just before the append, so the order of the calls
 * decides which index each value gets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <para><b>GISItemViewSeabedImplAccessor</b> is the implementation accessor for IImplGISItemView mapped to the <i>Seabed</i> data store.</para>
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("<b>GISItemViewSeabedImplAccessor</b> is the implementation accessor for IImplGISItemView mapped to the Seabed data store.")]
	public class GISItemViewSeabedImplAccessor : ImplAccessor<IImplGISItemView>
	{
		#region Public

		#region DataModelType
		/// <summary>
		/// Returns the static field created once when the type is initialised, so every instance
		/// reports the same model type object; its name comes from the same dh17u8.mf5ztghr call
		/// that QueryProcessor uses as its root entity name.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_DataModel___Fieldwide_SeabedDataModelType;
			}
		}
		#endregion

		/// <summary>
		/// Exposes the protected base OnImplRemoving to internal callers and passes its result back
		/// unchanged.
		/// </summary>
		internal bool SeabedOnImplRemoving(IImplGISItemView impl)
		{
			return base.OnImplRemoving(impl);
		}

		#region Factory

		/// <summary>
		/// The only way to build an instance, because the constructor is private; every instance
		/// made here therefore has OnImplDeleting already subscribed to ImplRemoving.
		/// </summary>
		internal static GISItemViewSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new GISItemViewSeabedImplAccessor(dataSource, host, associationService);
		}
		#endregion

		#region Protected Abstracts

		/// <summary>
		/// Maps a property name to the attributes that hold it by testing a chain of exact,
		/// case-sensitive string equalities; the first match wins and later branches are not
		/// evaluated. A matched property gets a null part name and a one-element attribute array.
		/// An unmatched one gets an empty part name, an empty list and false, so callers can tell
		/// the two cases apart by the return value as well as by null versus empty.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// Here the property key and the attribute key come from identical dh17u8.mf5ztghr
			// calls, and that attribute key is also the one GetId and GetPrimaryKeyAttributes
			// query on.
			if (dh17u8.mf5ztghr("ϣτ", 1541) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("ϣτ", 1541) };
				return true;
			}

			// The property key and the attribute key differ here; the attribute key matches the
			// one GetInsertUser filters and orders on.
			if (dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 29 07/09/2014", 50336) };
				return true;
			}

			// The attribute returned here is the same key that GetInsertDate and the InsertDate
			// ordering use.
			if (dh17u8.mf5ztghr("ϣτͿ϶Ϙ῝ΗΣΚ῏ϢϹϺῂϢρϭϯϼϙρΚϸϭϾϣτϢϙρΚϛϙϯϞϟ῞ϞΉΝΣρϣτΝρϚϷρϘ", 25802) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("ρρ΄Ε΅Ε΅ΘΫϜ Έ", 64642) };
				return true;
			}

			// The attribute returned here is the same key that GetUpdateUser and the UpdateUser
			// ordering use.
			if (dh17u8.mf5ztghr("ϜΌΚΞϛΚρΚϛρϘϛΝϸϭ῜ΝϜϸ ϢϹϺ ϣτΞΌϣτΞΌΞϚΉΝϜϣτ", 37841) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("ρ΅ΎΚΝϛΞϛΞϡ΄Ώ΋ ϜϳϴϠΕϭϳϣτ", 47889) };
				return true;
			}

			// The attribute returned here is the same key that GetUpdateDate and the UpdateDate
			// ordering use.
			if (dh17u8.mf5ztghr("ϢϜΗϜρϜϣτΞ΋ϞΌͿͣΎ῟Ϣρρϭςϭϙ ρϣτΗ( ", 62186) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("ρΚΜΚΝΚΗϡΧϝΥ Θ", 19869) };
				return true;
			}

			// The key here comes from the same call as the VARCHAR constant that GetAssociatedNode
			// compares against.
			if (dh17u8.mf5ztghr("ο 10/07/2014", 42042) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("ο 10/07/2014", 42042) };
				return true;
			}

			// Property key and attribute key are identical calls, as in the first branch.
			if (dh17u8.mf5ztghr("ϢϜΗϜϚΗρρϣτΞΝΚρΚϹϢρϜΣϸΘΩΘΎΞρϙΎΝ΄ ρϹΏΉΞΌΠ΋", 57188) == propertyName)
			{
				partName = null;
				attributeNames = new[] { dh17u8.mf5ztghr("ϢϜΗϜϚΗρρϣτΞΝΚρΚϹϢρϜΣϸΘΩΘΎΞρϙΎΝ΄ ρϹΏΉΞΌΠ΋", 57188) };
				return true;
			}

			// Fallthrough for any name not matched above, including null, because == on strings is
			// false against null.
			partName = string.Empty;
			attributeNames = new List<string>();
			return false;
		}

		/// <summary>
		/// Resolves the root entity and its table reference, then returns an empty array whether or
		/// not partName is null or empty. Nothing is added to the conditions, joins,
		/// parameterBindings or otherAttributes lists passed in.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529));
			ISimpleTableReference rootEntity = getSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), entity);

			if (String.IsNullOrEmpty(partName))
			{
				return new string[0];
			}
			return new String[0];
		}
		#endregion

		/// <summary>
		/// The &amp;&amp; chain short-circuits: an impl that is not IsGood returns false without
		/// any delete. The impl-level Delete must succeed before base.DeleteImpl runs. The cast
		/// throws InvalidCastException for any IImplGISItemView that is not a
		/// GISItemViewSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplGISItemView impl)
		{
			return impl.IsGood && ((GISItemViewSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		#endregion

		#region Private

		/// <summary>
		/// Built once per type, not per instance; DataModelType returns this shared object.
		/// </summary>
		private static StringDataModelType ms_DataModel___Fieldwide_SeabedDataModelType = new StringDataModelType(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529));

		#region Constructors
		/// <summary>
		/// Subscribing here ties OnImplDeleting to this accessor's own ImplRemoving event for as
		/// long as the accessor lives; Create is the only caller.
		/// </summary>
		private GISItemViewSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			ImplRemoving += OnImplDeleting;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Gets the facade for the impl being removed and its facade accessor, and cancels the
		/// removal only when a facade exists and that accessor's OnFacadeDeleting returns false.
		/// With no facade the &amp;&amp; stops early, and the removal goes ahead without consulting
		/// the accessor. The explicit cast throws if the facade accessor is of a different generic
		/// type.
		/// </summary>
		private void OnImplDeleting(object sender, ImplDeletingEventArgs<IImplGISItemView> e)
		{
			GISItemView facade = Host.Admin.ToFacade<GISItemView>(e.Impl);
			Accessor<GISItemView, IImplGISItemView> accessor = (Accessor<GISItemView, IImplGISItemView>)Host.Admin.GetFacadeAccessor(e.Impl);

			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				e.SetCancelled();
			}
		}

		#region MakeNewImpl
		/// <summary>
		/// Builds a new impl from initial values without registering it in ImplCache or creating a
		/// facade, unlike the overload below that wraps an existing root part.
		/// </summary>
		protected override IImplGISItemView MakeNewImpl(object[] initValuePairs)
		{
			return new GISItemViewSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root part. The impl is registered in ImplCache before ToFacade is
		/// called, and the value ToFacade returns is not kept; the method returns the impl itself.
		/// </summary>
		protected override IImplGISItemView MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplGISItemView impl = new GISItemViewSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);

			ImplCache.Register(impl);

			Host.Admin.ToFacade<GISItemView>(impl);

			return impl;
		}
		#endregion

		/// <summary>
		/// Each call creates a fresh QueryProcessor over the given model.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}
		#endregion
		#endregion

		#region QueryProcessor
		/// <summary>
		/// Builds query conditions over the root entity for GISItemViewAccessor.QueryCriteria.
		/// Every builder reuses the same table alias key and entity key, so all conditions refer to
		/// one root table reference, except where GetAssociatedNode adds the reference entity.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : AbstractQueryProcessor
		{
			/// <summary>
			/// Single-element array holding the root entity key; GetConcreteSubtypeNames hands out
			/// this same instance on every call, so a caller that changes it changes it for all
			/// processors.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529) };

			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			/// <summary>
			/// Same key as the entity looked up by every builder and by DataModelType in the outer
			/// accessor.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529);
				}
			}

			/// <summary>
			/// Builds the AnnotationLocation condition on one root-entity attribute. IS_NULL and
			/// IS_NOT_NULL give a unary predicate with no binding. EQUAL_TO, NOT_EQUAL_TO, IN and
			/// NOT_IN give a binary predicate against an INTEGER parameter and append exactly one
			/// binding. Any other operator returns null, which makes MakeQueryFromCriteria return
			/// false.
			/// </summary>
			protected IConditional GetAnnotationLocation(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529));
				ISimpleTableReference rootEntity = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), entity);

				IModel metaModel = Model;
				// Unary tests take no parameter, so parameterBindings is left untouched.
				if (criteria.AnnotationLocation.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("τρΞΜΝϭϭ 109", 31190)), rootEntity), PredicateOperator.IS_NULL);
				}
				if (criteria.AnnotationLocation.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("τρΞΜΝϭϭ 109", 31190)), rootEntity), PredicateOperator.IS_NOT_NULL);
				}

				if (criteria.AnnotationLocation.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter operand is created with index parameterBindings.Count before
					// the value is added, so index and list position line up: with two bindings
					// already present the operand gets index 2 and the value added next becomes
					// entry 2.
					IConditional where = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute(dh17u8.mf5ztghr("τρΞΜΝϭϭ 109", 31190)), rootEntity), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227), 0));
					// The bound value is not the constraint object itself. It is converted with
					// ToImpl, cast to AbstractDOGObject, and its read-only root part is read as an
					// integer under the same key as the primary key attribute.
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							((AbstractDOGObject)ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.READ_ONLY).GetInt(dh17u8.mf5ztghr("ϣτ", 1541)))));

					return where;
				}
				if (criteria.AnnotationLocation.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional where = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute(dh17u8.mf5ztghr("τρΞΜΝϭϭ 109", 31190)), rootEntity), PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227), 0));
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							((AbstractDOGObject)ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.READ_ONLY).GetInt(dh17u8.mf5ztghr("ϣτ", 1541)))));

					return where;
				}

				// For IN, a non-null SetConstraintValues binds one int array; otherwise the single
				// SingletonConstraintValue is bound as a plain integer.
				if (criteria.AnnotationLocation.Operator == PredicateOperator.IN)
				{
					IConditional where = StarfishQueryFactory.CreateBinaryPredicate
					(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("τρΞΜΝϭϭ 109", 31190)), rootEntity), PredicateOperator.IN,
					 StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227), 0));

					if (criteria.AnnotationLocation.SetConstraintValues != null)
					{
						// One slot per constraint object in list order; for example, three
						// location objects produce an int array of length 3 filled with their key
						// integers.
						int[] valueAsArray = new int[criteria.AnnotationLocation.SetConstraintValues.Count];

						for (int i = 0; i < criteria.AnnotationLocation.SetConstraintValues.Count; i++)
							valueAsArray[i] = ((AbstractDOGObject)ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SetConstraintValues[i])).GetRootPart(EntityCreateOption.READ_ONLY).GetInt(dh17u8.mf5ztghr("ϣτ", 1541));
					
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueAsArray)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
								((AbstractDOGObject)ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.READ_ONLY).GetInt(dh17u8.mf5ztghr("ϣτ", 1541)))));
					}

					return where;
				}
				// Same shape as the IN branch, with NOT_IN as the operator.
				if (criteria.AnnotationLocation.Operator == PredicateOperator.NOT_IN)
				{
					IConditional where = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							entity.GetAttribute(dh17u8.mf5ztghr("τρΞΜΝϭϭ 109", 31190)), rootEntity), PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227), 0));

					if (criteria.AnnotationLocation.SetConstraintValues != null)
					{
						int[] valueAsArray = new int[criteria.AnnotationLocation.SetConstraintValues.Count];

						for (int i = 0; i < criteria.AnnotationLocation.SetConstraintValues.Count; i++)
							valueAsArray[i] = ((AbstractDOGObject)ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SetConstraintValues[i])).GetRootPart(EntityCreateOption.READ_ONLY).GetInt(dh17u8.mf5ztghr("ϣτ", 1541));

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueAsArray)));
					}
					else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
								((AbstractDOGObject)ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.READ_ONLY).GetInt(dh17u8.mf5ztghr("ϣτ", 1541)))));
					}

					return where;
				}

				return null;
			}

			/// <summary>
			/// Builds the AssociatedNode condition through the reference entity, using two aliases
			/// of it (tail and head) joined back to the root table. IS_NULL and IS_NOT_NULL both
			/// yield the constant predicate 1 = 1, which holds for every row and adds no binding.
			/// EQUAL_TO and NOT_EQUAL_TO AND together three predicates and bind one integer. IN and
			/// NOT_IN throw NotSupportedException, and any other operator returns null.
			/// </summary>
			protected IConditional GetAssociatedNode(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition graphicalItemViewEntity = Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529));
				IEntityDefinition graphicalItemViewRefEntity = Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζϡρϸͿ͠ΥΫϥρϷϸϭ 131", 43329));

				ISimpleTableReference graphicalItemView = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), graphicalItemViewEntity);
				ISimpleTableReference graphicalItemViewRefTail = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζϡρϸͿ͠ΥΫϥρϷϯϼρ", 22206), graphicalItemViewRefEntity);
				ISimpleTableReference graphicalItemViewRefHead = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζϡρϸͿ͠ΥΫϥρϷύρϼ", 58805), graphicalItemViewRefEntity);
				IModel metaModel = Model;

				if (criteria.AssociatedNode.Operator == PredicateOperator.IS_NULL)
				{
					// Both operands are constant integer 1 values, not attributes, so the
					// predicate does not depend on the row.
					IConditional where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
						(object)1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227))), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((object)1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227))));

					return where;
				}
				if (criteria.AssociatedNode.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
						(object)1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227))), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)1, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227))));

					return where;
				}

				if (criteria.AssociatedNode.Operator == PredicateOperator.EQUAL_TO)
				{
					// Conditions on the tail alias: one reference attribute equals the parameter,
					// a second equals the root table's primary key attribute, and a third equals a
					// fixed VARCHAR constant. All three must hold because of the two AND
					// operators.
					IConditional where = StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							graphicalItemViewRefEntity.GetAttribute(dh17u8.mf5ztghr("Ϙλλ 282", 18053)), graphicalItemViewRefTail), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227), 0)), LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						graphicalItemViewRefEntity.GetAttribute(dh17u8.mf5ztghr("²΢΢ 2972", 45372)), graphicalItemViewRefTail), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateAttributeOperand(
						graphicalItemViewEntity.GetAttribute(dh17u8.mf5ztghr("ϣτ", 1541)), graphicalItemView)),
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						graphicalItemViewRefEntity.GetAttribute(dh17u8.mf5ztghr("ϴϵ 2984", 39312)), graphicalItemViewRefTail), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((object)dh17u8.mf5ztghr("ο 10/07/2014", 42042), QueryDataTypes.VARCHAR, dh17u8.mf5ztghr("ΣΝ΄Ϲ΋ ρΞ 10/07/2014 01:36:18 PM ρΚϛ £", 61914))))));

					// Binds SingletonConstraintValue.Id directly, unlike GetAnnotationLocation,
					// which reads the integer from the impl's root part; a null
					// SingletonConstraintValue throws NullReferenceException here.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)criteria.AssociatedNode.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227))));

					return where;
				}
				if (criteria.AssociatedNode.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same three-part shape as EQUAL_TO, but all predicates use the head alias and
					// only the first uses NOT_EQUAL_TO; the other two stay EQUAL_TO.
					IConditional where = StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							graphicalItemViewRefEntity.GetAttribute(dh17u8.mf5ztghr("Ϙλλ 282", 18053)), graphicalItemViewRefHead), PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227), 0)), LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						graphicalItemViewRefEntity.GetAttribute(dh17u8.mf5ztghr("²΢΢ 2972", 45372)), graphicalItemViewRefHead), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateAttributeOperand(
						graphicalItemViewEntity.GetAttribute(dh17u8.mf5ztghr("ϣτ", 1541)), graphicalItemView)),
						LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						graphicalItemViewRefEntity.GetAttribute(dh17u8.mf5ztghr("ϴϵ 2984", 39312)), graphicalItemViewRefHead), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue((object)dh17u8.mf5ztghr("ο 10/07/2014", 42042), QueryDataTypes.VARCHAR, dh17u8.mf5ztghr("ΣΝ΄Ϲ΋ ρΞ 10/07/2014 01:36:18 PM ρΚϛ £", 61914))))));

					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
									(object)criteria.AssociatedNode.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227))));

					return where;
				}

				// Set operators are rejected by throwing rather than returning null, so
				// MakeQueryFromCriteria propagates the exception instead of returning false.
				if (criteria.AssociatedNode.Operator == PredicateOperator.IN)
				{
					throw new NotSupportedException();
				}
				if (criteria.AssociatedNode.Operator == PredicateOperator.NOT_IN)
				{
					throw new NotSupportedException();
				}

				return null;
			}

			/// <summary>
			/// Returns the shared static array, not a copy.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// IS_NULL and IS_NOT_NULL pass the criterion's operator straight into a unary
			/// predicate. BETWEEN and NOT_BETWEEN fall into the empty branch and return null with
			/// no binding. Every other operator becomes a binary predicate against one INTEGER
			/// parameter with exactly one binding appended.
			/// </summary>
			protected IConditional GetId(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional where = null;

				ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));

				if ((criteria.Id.Operator == PredicateOperator.IS_NULL) || (criteria.Id.Operator == PredicateOperator.IS_NOT_NULL))
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ϣτ", 1541)), table0), criteria.Id.Operator);
					return where;
				}

				// The empty branch leaves where as null; MakeQueryFromCriteria passes that to
				// AddIfNonNull and still returns true for the whole criteria.
				if ((criteria.Id.Operator == PredicateOperator.BETWEEN) || (criteria.Id.Operator == PredicateOperator.NOT_BETWEEN))
				{
				}
				else
				{
					where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ϣτ", 1541)), table0), criteria.Id.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 24 07/09/2014", 40227)));

					// A non-null set is cast directly to int[], which throws InvalidCastException
					// if the collection is any other type; otherwise the single value is bound.
					if (criteria.Id.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((int[])criteria.Id.SetConstraintValues))));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));

					return where;
				}

				return where;
			}

			/// <summary>
			/// Same pattern as GetId, with a DATE parameter and a DateTime[] cast for sets.
			/// </summary>
			protected IConditional GetInsertDate(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional where = null;

				ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));

				if ((criteria.InsertDate.Operator == PredicateOperator.IS_NULL) || (criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL))
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρρ΄Ε΅Ε΅ΘΫϜ Έ", 64642)), table0), criteria.InsertDate.Operator);
					return where;
				}

				if ((criteria.InsertDate.Operator == PredicateOperator.BETWEEN) || (criteria.InsertDate.Operator == PredicateOperator.NOT_BETWEEN))
				{
				}
				else
				{
					where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρρ΄Ε΅Ε΅ΘΫϜ Έ", 64642)), table0), criteria.InsertDate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, dh17u8.mf5ztghr("ϡΣϷΏρϻτρ", 7256)));

					if (criteria.InsertDate.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((DateTime[])criteria.InsertDate.SetConstraintValues))));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));

					return where;
				}

				return where;
			}

			/// <summary>
			/// Same pattern as GetId with an NVARCHAR parameter, plus a case-insensitive path. Only
			/// IsCaseInsensitive equal to true selects that path, which wraps the column in UPPER
			/// and upper-cases the bound values. For example, the value "abc" is bound as "ABC" and
			/// compared with UPPER(column).
			/// </summary>
			protected IConditional GetInsertUser(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional where = null;

				ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));

				if ((criteria.InsertUser.Operator == PredicateOperator.IS_NULL) || (criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL))
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 29 07/09/2014", 50336)), table0), criteria.InsertUser.Operator);
					return where;
				}

				if ((criteria.InsertUser.Operator == PredicateOperator.BETWEEN) || (criteria.InsertUser.Operator == PredicateOperator.NOT_BETWEEN))
				{
				}
				else
				{
					if (criteria.InsertUser.IsCaseInsensitive == true)
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 29 07/09/2014", 50336)), table0)), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("Ϸρ΄ΏΘ 1073", 56119)));
						if (criteria.InsertUser.SetConstraintValues != null)
						{
							// Values are copied into a new array first, so the upper-casing below
							// does not alter the criteria's own collection.
							string[] conversion = new string[criteria.InsertUser.SetConstraintValues.Count];
							criteria.InsertUser.SetConstraintValues.CopyTo(conversion,0);

							for (int i = 0; i < conversion.Length; i++)
							{
								// ToUpper uses the current culture; a null element throws
								// NullReferenceException.
								conversion[i] = conversion[i].ToUpper();
							}

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(conversion)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{

						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 29 07/09/2014", 50336)), table0), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("Ϸρ΄ΏΘ 1073", 56119)));
						// In the case-sensitive path the set is cast directly to string[] and
						// bound as given.
						if (criteria.InsertUser.SetConstraintValues != null)
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((string[])criteria.InsertUser.SetConstraintValues))));
						else
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
					}


					return where;
				}

				return where;
			}

			/// <summary>
			/// Mirror of GetInsertDate for the update date attribute used by the UpdateDate
			/// ordering.
			/// </summary>
			protected IConditional GetUpdateDate(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional where = null;

				ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));

				if ((criteria.UpdateDate.Operator == PredicateOperator.IS_NULL) || (criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL))
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρΚΜΚΝΚΗϡΧϝΥ Θ", 19869)), table0), criteria.UpdateDate.Operator);
					return where;
				}

				if ((criteria.UpdateDate.Operator == PredicateOperator.BETWEEN) || (criteria.UpdateDate.Operator == PredicateOperator.NOT_BETWEEN))
				{
				}
				else
				{
					where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρΚΜΚΝΚΗϡΧϝΥ Θ", 19869)), table0), criteria.UpdateDate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, dh17u8.mf5ztghr("ϡΣϷΏρϻτρ", 7256)));

					if (criteria.UpdateDate.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((DateTime[])criteria.UpdateDate.SetConstraintValues))));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));

					return where;
				}

				return where;
			}

			/// <summary>
			/// Mirror of GetInsertUser, including the UPPER path and the copy before upper-casing,
			/// for the update user attribute.
			/// </summary>
			protected IConditional GetUpdateUser(GISItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional where = null;

				ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));

				if ((criteria.UpdateUser.Operator == PredicateOperator.IS_NULL) || (criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL))
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρ΅ΎΚΝϛΞϛΞϡ΄Ώ΋ ϜϳϴϠΕϭϳϣτ", 47889)), table0), criteria.UpdateUser.Operator);
					return where;
				}

				if ((criteria.UpdateUser.Operator == PredicateOperator.BETWEEN) || (criteria.UpdateUser.Operator == PredicateOperator.NOT_BETWEEN))
				{
				}
				else
				{
					if (criteria.UpdateUser.IsCaseInsensitive == true)
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρ΅ΎΚΝϛΞϛΞϡ΄Ώ΋ ϜϳϴϠΕϭϳϣτ", 47889)), table0)), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("Ϸρ΄ΏΘ 1073", 56119)));
						if (criteria.UpdateUser.SetConstraintValues != null)
						{
							string[] conversion = new string[criteria.UpdateUser.SetConstraintValues.Count];
							criteria.UpdateUser.SetConstraintValues.CopyTo(conversion, 0);

							for (int i = 0; i < conversion.Length; i++)
							{
								conversion[i] = conversion[i].ToUpper();
							}

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(conversion)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρ΅ΎΚΝϛΞϛΞϡ΄Ώ΋ ϜϳϴϠΕϭϳϣτ", 47889)), table0), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("Ϸρ΄ΏΘ 1073", 56119)));

						if (criteria.UpdateUser.SetConstraintValues != null)
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((string[])criteria.UpdateUser.SetConstraintValues))));
						else
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
					}

					return where;
				}

				return where;
			}

			/// <summary>
			/// The primary key is a single attribute of the root entity, addressed through the
			/// shared root alias.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity0 = Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529));

				return new IOperand[]
				{
					StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute(dh17u8.mf5ztghr("ϣτ", 1541)), GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), entity0)),
				};
			}

			/// <summary>
			/// Visits Id, InsertUser, InsertDate, UpdateUser, UpdateDate, AssociatedNode and
			/// AnnotationLocation in that order, so earlier fields get lower parameter indices. For
			/// example, with an empty list, Id EQUAL_TO binds index 0 and InsertUser EQUAL_TO binds
			/// index 1. A false return leaves any conditions and bindings already appended in the
			/// caller's lists.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

				GISItemViewAccessor.QueryCriteria criteria = (GISItemViewAccessor.QueryCriteria)xcriteria;

				// Never reassigned; the only false results are the early returns in the
				// AssociatedNode and AnnotationLocation blocks.
				bool isHandledCriteria = true;

				if (criteria.Id != null)
				{
					// result the Id condition and add it to the list
					if (criteria.Id.Operator != null)
					{
						// A null Operator skips the condition, but the ordering below is still
						// registered for this field.
						AddIfNonNull(conditions, GetId(criteria, parameterBindings));
					}

					ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));
					// Ordering is requested for every non-null field, whether or not it produced a
					// condition.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ϣτ", 1541)), table0), criteria.Id.Ordering, criteria.Id.OrderRank);
				}
				if (criteria.InsertUser != null)
				{
					// result the InsertUser condition and add it to the list
					if (criteria.InsertUser.Operator != null)
					{
						AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
					}

					ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("² ΐΏΑΕΖΗ 29 07/09/2014", 50336)), table0), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
				}
				if (criteria.InsertDate != null)
				{
					// result the InsertDate condition and add it to the list
					if (criteria.InsertDate.Operator != null)
					{
						AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
					}

					ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρρ΄Ε΅Ε΅ΘΫϜ Έ", 64642)), table0), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
				}
				if (criteria.UpdateUser != null)
				{
					// result the UpdateUser condition and add it to the list
					if (criteria.UpdateUser.Operator != null)
					{
						AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
					}

					ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρ΅ΎΚΝϛΞϛΞϡ΄Ώ΋ ϜϳϴϠΕϭϳϣτ", 47889)), table0), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
				}
				if (criteria.UpdateDate != null)
				{
					// result the UpdateDate condition and add it to the list
					if (criteria.UpdateDate.Operator != null)
					{
						AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
					}

					ISimpleTableReference table0 = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table0.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ρΚΜΚΝΚΗϡΧϝΥ Θ", 19869)), table0), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
				}
				if (criteria.AssociatedNode != null)
				{
					// Unlike the five scalar fields, this runs regardless of Operator, and a null
					// condition aborts the whole query with false.
					IConditional cond = GetAssociatedNode(criteria, parameterBindings);

					if (cond != null)
					{
						AddIfNonNull(conditions, cond);
					}
					else
					{
						return false;
					}

					// Ordering on this field is rejected only after its condition and binding have
					// already been appended.
					if (criteria.AssociatedNode.Ordering != Ordering.NONE)
						throw new NotSupportedException();
				}
				if (criteria.AnnotationLocation != null)
				{
					// Same handling as AssociatedNode: a null condition returns false, and any
					// ordering throws NotSupportedException.
					IConditional cond = GetAnnotationLocation(criteria, parameterBindings);

					if (cond != null)
					{
						AddIfNonNull(conditions, cond);
					}
					else
					{
						return false;
					}

					if (criteria.AnnotationLocation.Ordering != Ordering.NONE)
						throw new NotSupportedException();
				}

				// Runs after every builder and stores a newly created root table reference under
				// the shared alias key, replacing any entry already held under that key.
				TableReferences[dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184)] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529)), dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184));

				// entity related initialization
				IEntityDefinition entity = Model.GetEntity(dh17u8.mf5ztghr("ρϷͽ͝ΰζρρ·Ͳ;ͽϴϧρ", 10529));
				ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr("ρϷͽ͝ΰζ", 1184), entity);
				return isHandledCriteria;
			}
		}
		#endregion
	}
}
