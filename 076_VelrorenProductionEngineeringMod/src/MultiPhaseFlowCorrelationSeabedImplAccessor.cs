/*
 * Maps the MultiPhaseFlowCorrelation domain entity onto the seabed_MultiPhaseFlowCorrelation
 * table. The accessor creates, registers, deletes and looks up implementation objects, and it
 * translates facade property names into table column names. Its nested QueryProcessor turns a
 * MultiPhaseFlowCorrelationAccessor.QueryCriteria into conditions with positional parameter
 * bindings and column orderings, then hands the remaining query building to the inherited
 * processor. Deletion has two paths: the ImplRemoving event, subscribed in the constructor, lets
 * the facade accessor veto a removal, and DeleteImpl deletes the seabed impl before the base
 * removal runs. Instances come only from the static Create method, because the constructor is
 * private.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Diagnostics.CodeAnalysis;
using ComponentDescriptionAttribute=System.ComponentModel.DescriptionAttribute;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>MultiPhaseFlowCorrelationSeabedImplAccessor</b> is the implementation accessor for IImplMultiPhaseFlowCorrelation mapped to the Seabed data
    /// store.
    /// </summary>
	[ComponentDescription("<b>MultiPhaseFlowCorrelationSeabedImplAccessor</b> is the implementation accessor for IImplMultiPhaseFlowCorrelation mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
    public class MultiPhaseFlowCorrelationSeabedImplAccessor : ImplAccessor<IImplMultiPhaseFlowCorrelation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Private, so Create is the only way to build an accessor, and every instance therefore
        /// gets the ImplRemoving subscription made in this body from the moment it exists.
        /// </summary>
        private MultiPhaseFlowCorrelationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
			//Subscribe this ImplAccessor's OnImplRemoving method (from IAbstractEntityImplAccessor) to
			//this ImplAccessor's corresponding OnImplRemoving event (from ImplAccessor).
			//OnImplRemoving allows querying of associations before an IImplModelItem is deleted.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplMultiPhaseFlowCorrelation>>(OnImplRemoving);
        }

        /// <summary>
        /// Returns the one static instance built from the entity name, so every accessor of this
        /// type reports the same data model type object.
        /// </summary>
        protected override  StringDataModelType DataModelType
        {
            get { return s_DataModelType; }
        }

        #region IAbstractEntityImplAccessor

        /// <summary>
        /// Forwards to the inherited check. This overload takes the impl directly and is separate
        /// from the private event handler of the same name, which receives the impl inside
        /// ImplDeletingEventArgs.
        /// </summary>
        internal bool OnImplRemoving(IImplMultiPhaseFlowCorrelation impl) { return base.OnImplRemoving(impl); }

        /// <summary>
        /// Factory used in place of the private constructor; each call returns a new accessor, and
        /// nothing here caches or reuses instances.
        /// </summary>
        internal static MultiPhaseFlowCorrelationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new MultiPhaseFlowCorrelationSeabedImplAccessor(dataSource, host, associationService);
        }

		/// <summary>
		/// Explicit interface member that exposes the typed GetImpl to callers working through
		/// IImplModelItem; the lookup itself is the inherited one.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		/// <summary>
		/// Translates a facade property name into the attribute names that store it. Every listed
		/// case sets partName to null and returns one attribute. Most keep the property name, while
		/// RelativeRoughness, WallRoughness, SurfaceTension and Viscosity map to upper-case
		/// underscored columns; for example, "WallRoughness" yields {"WALL_ROUGHNESS"}. A name that
		/// no case lists, including a null string, which a C# string switch sends to default, goes
		/// to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			switch (propertyName)
			{
				case "CorrelationType":
					partName = null;
					attributeNames = new string[] { "CorrelationType" };
					return true;

				case "Correlation":
					partName = null;
					attributeNames = new string[] { "Correlation" };
					return true;

				case "CorrelationSource":
					partName = null;
					attributeNames = new string[] { "CorrelationSource" };
					return true;

				case "FrictionFactor":
					partName = null;
					attributeNames = new string[] { "FrictionFactor" };
					return true;

				case "RelativeRoughness":
					partName = null;
					attributeNames = new string[] { "RELATIVE_ROUGHNESS" };
					return true;

				case "OID":
					partName = null;
					attributeNames = new string[] { "OID" };
					return true;

				case "WallRoughness":
					partName = null;
					attributeNames = new string[] { "WALL_ROUGHNESS" };
					return true;

				case "SurfaceTension":
					partName = null;
					attributeNames = new string[] { "SURFACE_TENSION" };
					return true;

				case "HoldupFactor":
					partName = null;
					attributeNames = new string[] { "HoldupFactor" };
					return true;

				case "Viscosity":
					partName = null;
					attributeNames = new string[] { "VISCOSITY" };
					return true;

				case "HModelCalibrationOperation":
					partName = null;
					attributeNames = new string[] { "HModelCalibrationOperation" };
					return true;

				case "VModelCalibrationOperation":
					partName = null;
					attributeNames = new string[] { "VModelCalibrationOperation" };
					return true;

				// Unlisted names, such as properties inherited from the model item level, are
				// resolved by the base accessor, which then sets both out values and the return
				// value.
				default:
					return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
			}
		}

		/// <summary>
		/// Adds no part-specific conditions, joins or parameters for this entity, because the
		/// passed lists are left untouched and an empty array of extra attribute names is returned.
		/// The seabed table reference is still requested through the getSimpleTableReference
		/// callback together with the entity definition.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity("MultiPhaseFlowCorrelation");
			ISimpleTableReference table = getSimpleTableReference.Invoke("seabed_MultiPhaseFlowCorrelation", entity);
			return new string[] { };
		}
		#endregion

        #region Implementation

		/// <summary>
		/// Explicit interface member that delegates to the inherited HasImpl for the given durable
		/// id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Runs before an implementation leaves the dictionary. It converts the impl to its facade
		/// and asks that facade's accessor whether deletion may go ahead; if OnFacadeDeleting
		/// returns false, the event is marked cancelled and the removal is refused. When ToFacade
		/// returns null, the association check is skipped and the removal is not cancelled.
		/// </summary>
		private void OnImplRemoving(object obj, ImplDeletingEventArgs<IImplMultiPhaseFlowCorrelation> args)	//an implementation is being removed from the dictionary - use this to cancel deletion
		{	//this method will be called when the underlying root implementation object is being deleted
			MultiPhaseFlowCorrelation facade = Host.Admin.ToFacade<MultiPhaseFlowCorrelation>(args.Impl);

			//The Seabed data store does not support cascade deletion - delegate any necessary further deletion to the facade
			Accessor<MultiPhaseFlowCorrelation, IImplMultiPhaseFlowCorrelation> accessor = (Accessor<MultiPhaseFlowCorrelation, IImplMultiPhaseFlowCorrelation>)Host.Admin.GetFacadeAccessor(args.Impl);
			// The null test comes first, so OnFacadeDeleting is never called with a null facade;
			// the accessor is still fetched and cast beforehand in every case.
			if (facade != null && !accessor.OnFacadeDeleting(facade))	//check associations and refuse delete if there are any
			{
				args.SetCancelled();
			}
		}

		/// <summary>
		/// Builds a new impl from initial value pairs. Unlike the root-part overload below, it
		/// neither registers the impl in ImplCache nor calls ToFacade.
		/// </summary>
		protected override IImplMultiPhaseFlowCorrelation MakeNewImpl(object[] initValuePairs)
		{
			return new MultiPhaseFlowCorrelationSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root data object. The impl is registered in ImplCache before ToFacade
		/// is called. The facade that ToFacade returns is discarded, so the call is kept only for
		/// what it does inside the host.
		/// </summary>
		protected override IImplMultiPhaseFlowCorrelation MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplMultiPhaseFlowCorrelation impl = new MultiPhaseFlowCorrelationSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(impl);
			Host.Admin.ToFacade<MultiPhaseFlowCorrelation>(impl);
			return impl;
		}

		/// <summary>
		/// Explicit interface member that routes to the registering overload above, so impls
		/// created through IImplModelItem are also cached and passed to ToFacade.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Supplies the nested QueryProcessor, so queries through this accessor use the seabed
		/// column mappings defined below.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Short-circuit order matters here. A non-good impl returns false and nothing is deleted.
		/// Otherwise the seabed impl's own Delete runs first, and the base removal runs only if
		/// that Delete returns true. A false result does not show which step stopped it. The cast
		/// expects a MultiPhaseFlowCorrelationSeabedImpl, which is the type both MakeNewImpl
		/// overloads produce.
		/// </summary>
		public override bool DeleteImpl(IImplMultiPhaseFlowCorrelation impl)
		{
			return impl.IsGood && ((MultiPhaseFlowCorrelationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Query processor for this entity. It adds conditions for the correlation-specific
		/// criteria and leaves everything else to the inherited
		/// ModelItemSeabedImplAccessor.QueryProcessor.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel) : base(metaModel) { }

			#region AbstractQueryProcessor Implementation

			/// <summary>
			/// The root entity and the single concrete subtype are both MultiPhaseFlowCorrelation,
			/// so queries built here target one entity.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return MULTIPHASEFLOWCORRELATION_ENTITY; }
			}

			/// <summary>
			/// Returns the static array itself, so every caller receives the same array instance.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds the condition on the Correlation column. IS_NULL and IS_NOT_NULL give a unary
			/// predicate and add no parameter. Other operators, apart from the BETWEEN pair, give a
			/// binary predicate whose parameter index is parameterBindings.Count, read before the
			/// value is appended, so the index equals the value's position in the list. For
			/// example, with two bindings already present, the operand gets index 2 and the value
			/// is stored at index 2.
			/// </summary>
			protected IConditional GetCorrelation(MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional criterion = null;
				ISimpleTableReference table = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
				if (criteria.Correlation.Operator == PredicateOperator.IS_NULL ||
					criteria.Correlation.Operator == PredicateOperator.IS_NOT_NULL)
				{
					criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATION), table), criteria.Correlation.Operator);
					return criterion;
				}
				if (criteria.Correlation.Operator != PredicateOperator.BETWEEN && criteria.Correlation.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive matching wraps the column in UPPER and upper-cases each
					// bound value, so both sides are compared in upper case; for example, "beggs"
					// and a stored "Beggs" both become "BEGGS". String.ToUpper without arguments
					// follows the current culture.
					if (criteria.Correlation.IsCaseInsensitive == true)
					{
						criterion = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
								new IAttributeOperand[] {
									StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATION), table)
								}
							),
							criteria.Correlation.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Correlation"));
						if (criteria.Correlation.SetConstraintValues != null)
						{
							// The set is copied into a new array before upper-casing, so the
							// values held in the criteria stay as the caller gave them.
							string[] tempArray = new string[criteria.Correlation.SetConstraintValues.Count];
							criteria.Correlation.SetConstraintValues.CopyTo(tempArray, 0);
							for (int i = 0; i < tempArray.Length; i++)
							{
								tempArray[i] = tempArray[i].ToUpper();
							}
							// A set is bound as one array value under a single parameter index,
							// which suits set operators such as IN.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
						}
						else
						{
							// Without a set, the singleton value is bound; a null singleton would
							// throw a NullReferenceException on ToUpper.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Correlation.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						criterion = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATION), table),
							criteria.Correlation.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Correlation"));
						if (criteria.Correlation.SetConstraintValues != null)
						{
							// The set is cast to string[], so its runtime type must be a string
							// array or the cast throws InvalidCastException.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Correlation.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Correlation.SingletonConstraintValue)));
						}
					}
					return criterion;
				}
				return criterion;

			}
			/// <summary>
			/// Same structure as GetCorrelation, applied to the CorrelationSource column: a unary
			/// predicate for the null tests, otherwise a binary predicate with one positional
			/// NVARCHAR parameter and, when case-insensitive, UPPER on both sides.
			/// </summary>
			protected IConditional GetCorrelationSource(MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional criterion = null;
				ISimpleTableReference table = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
				if (criteria.CorrelationSource.Operator == PredicateOperator.IS_NULL ||
					criteria.CorrelationSource.Operator == PredicateOperator.IS_NOT_NULL)
				{
					criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATIONSOURCE), table), criteria.CorrelationSource.Operator);
					return criterion;
				}
				if (criteria.CorrelationSource.Operator != PredicateOperator.BETWEEN && criteria.CorrelationSource.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.CorrelationSource.IsCaseInsensitive == true)
					{
						criterion = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
								new IAttributeOperand[] {
									StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATIONSOURCE), table)
								}
							),
							criteria.CorrelationSource.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Correlation"));
						if (criteria.CorrelationSource.SetConstraintValues != null)
						{
							string[] tempArray = new string[criteria.CorrelationSource.SetConstraintValues.Count];
							criteria.CorrelationSource.SetConstraintValues.CopyTo(tempArray, 0);
							for (int i = 0; i < tempArray.Length; i++)
							{
								tempArray[i] = tempArray[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CorrelationSource.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						criterion = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATIONSOURCE), table),
							criteria.CorrelationSource.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Correlation"));
						if (criteria.CorrelationSource.SetConstraintValues != null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.CorrelationSource.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CorrelationSource.SingletonConstraintValue)));
						}
					}
					return criterion;
				}
				return criterion;

			}
			/// <summary>
			/// Numeric counterpart of GetCorrelation. The FrictionFactor column is compared against
			/// a DOUBLE parameter, and there is no case-insensitive branch. A set must be a
			/// double[] and is bound as one array value.
			/// </summary>
			protected IConditional GetFrictionFactor(MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional criterion = null;
				ISimpleTableReference table = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
				if (criteria.FrictionFactor.Operator == PredicateOperator.IS_NULL ||
					criteria.FrictionFactor.Operator == PredicateOperator.IS_NOT_NULL)
				{
					criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_FRICTIONFACTOR), table), criteria.FrictionFactor.Operator);
					return criterion;
				}
				if (criteria.FrictionFactor.Operator != PredicateOperator.BETWEEN && criteria.FrictionFactor.Operator != PredicateOperator.NOT_BETWEEN)
				{
					criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_FRICTIONFACTOR), table),
						criteria.FrictionFactor.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FrictionFactor"));
					if (criteria.FrictionFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.FrictionFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FrictionFactor.SingletonConstraintValue)));
					}
					return criterion;
				}
				return criterion;

			}
			/// <summary>
			/// Builds the condition on the M_MODEL_CALIBRATION_FUNCTION column, which is compared
			/// as an integer against the OID of the referenced calibration operation. Each
			/// referenced facade is converted to its ModelCalibrationOperationSeabedImpl, its root
			/// part is fetched with EntityCreateOption.CreateIfNotExists, and the OID is read as an
			/// int and bound as an INTEGER parameter. Only six operators are handled; any other
			/// operator, or a null one, returns null, which makes MakeQueryFromCriteria return
			/// false.
			/// </summary>
			protected IConditional GetHModelCalibrationOperation(MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY);
				ISimpleTableReference table = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, entity);
				IModel metamodel = this.Model;
				if (criteria.HModelCalibrationOperation.Operator == PredicateOperator.IS_NULL)
				{
					// The null tests need no parameter, so parameterBindings is left unchanged on
					// these two paths.
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION), table), PredicateOperator.IS_NULL);
				}
				if (criteria.HModelCalibrationOperation.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION), table), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.HModelCalibrationOperation.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION), table),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					// EQUAL_TO binds one OID. For example, a referenced operation whose root part
					// holds OID 42 produces the condition column = parameter, with 42 appended as
					// that parameter's value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.HModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					return criterion;
				}
				if (criteria.HModelCalibrationOperation.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION), table),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.HModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					return criterion;
				}
				// IN converts each element of the set to its OID in list order and binds the int
				// array as a single parameter; without a set, the singleton's OID is bound alone.
				// The set is cast to IList<ModelCalibrationOperation> so it can be indexed.
				if (criteria.HModelCalibrationOperation.Operator == PredicateOperator.IN)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION), table),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					if (criteria.HModelCalibrationOperation.SetConstraintValues != null)
					{
						int[] tempArray = new int[criteria.HModelCalibrationOperation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.HModelCalibrationOperation.SetConstraintValues.Count; i++)
						{
							tempArray[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.HModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])tempArray)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.HModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					}
					return criterion;
				}
				// NOT_IN mirrors IN, binding the same kind of OID array under the NOT_IN operator.
				if (criteria.HModelCalibrationOperation.Operator == PredicateOperator.NOT_IN)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION), table),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					if (criteria.HModelCalibrationOperation.SetConstraintValues != null)
					{
						int[] tempArray = new int[criteria.HModelCalibrationOperation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.HModelCalibrationOperation.SetConstraintValues.Count; i++)
						{
							tempArray[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.HModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])tempArray)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.HModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					}
					return criterion;
				}
				return null;

			}
			/// <summary>
			/// Numeric condition on the HoldupFactor column with a DOUBLE parameter, built the same
			/// way as GetFrictionFactor, including the double[] cast for sets.
			/// </summary>
			protected IConditional GetHoldupFactor(MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional criterion = null;
				ISimpleTableReference table = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
				if (criteria.HoldupFactor.Operator == PredicateOperator.IS_NULL ||
					criteria.HoldupFactor.Operator == PredicateOperator.IS_NOT_NULL)
				{
					criterion = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_HOLDUPFACTOR), table), criteria.HoldupFactor.Operator);
					return criterion;
				}
				if (criteria.HoldupFactor.Operator != PredicateOperator.BETWEEN && criteria.HoldupFactor.Operator != PredicateOperator.NOT_BETWEEN)
				{
					criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_HOLDUPFACTOR), table),
						criteria.HoldupFactor.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FrictionFactor"));
					if (criteria.HoldupFactor.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.HoldupFactor.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.HoldupFactor.SingletonConstraintValue)));
					}
					return criterion;
				}
				return criterion;

			}
			/// <summary>
			/// Same logic as GetHModelCalibrationOperation, but on the
			/// M_MODEL_CALIBRATION_FUNCTION1 column. The V and H references therefore sit in two
			/// separate columns of the same table, and swapping the constants would swap which
			/// reference a query filters.
			/// </summary>
			protected IConditional GetVModelCalibrationOperation(MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY);
				ISimpleTableReference table = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, entity);
				IModel metamodel = this.Model;
				if (criteria.VModelCalibrationOperation.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1), table), PredicateOperator.IS_NULL);
				}
				if (criteria.VModelCalibrationOperation.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1), table), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.VModelCalibrationOperation.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1), table),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.VModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					return criterion;
				}
				if (criteria.VModelCalibrationOperation.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1), table),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.VModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					return criterion;
				}
				if (criteria.VModelCalibrationOperation.Operator == PredicateOperator.IN)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1), table),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					if (criteria.VModelCalibrationOperation.SetConstraintValues != null)
					{
						int[] tempArray = new int[criteria.VModelCalibrationOperation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.VModelCalibrationOperation.SetConstraintValues.Count; i++)
						{
							tempArray[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.VModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])tempArray)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.VModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					}
					return criterion;
				}
				if (criteria.VModelCalibrationOperation.Operator == PredicateOperator.NOT_IN)
				{
					IConditional criterion = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1), table),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "HModelCalibrationOperation", 0));
					if (criteria.VModelCalibrationOperation.SetConstraintValues != null)
					{
						int[] tempArray = new int[criteria.VModelCalibrationOperation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.VModelCalibrationOperation.SetConstraintValues.Count; i++)
						{
							tempArray[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.VModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])tempArray)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.VModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(MODELCALIBRATIONOPERATION_OID))));
					}
					return criterion;
				}
				return null;

			}
			/// <summary>
			/// The primary key is the single OID column of the seabed table, returned as a
			/// one-element operand array.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY);
				return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MULTIPHASEFLOWCORRELATION_OID), GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, entity))
				};
			}

			/// <summary>
			/// Builds conditions in a fixed order: CorrelationSource, Correlation, FrictionFactor,
			/// HoldupFactor, VModelCalibrationOperation, HModelCalibrationOperation, and then the
			/// base processor's own criteria. Each parameter index is taken from
			/// parameterBindings.Count when its condition is built, so this order decides which
			/// index each value gets. A false return skips the base build entirely.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory modelQueryFactory = new StructuredQueryFactory();
				//Make criteria specific to SeabedMultiPhaseFlowCorrelationImpl properties
				MultiPhaseFlowCorrelationAccessor.QueryCriteria criteria = (MultiPhaseFlowCorrelationAccessor.QueryCriteria)xcriteria;
				bool hasResults = true;
				if (criteria.CorrelationSource != null )
				{
					if (criteria.CorrelationSource.Operator != null )
					{
						AddIfNonNull(conditions, GetCorrelationSource(criteria, parameterBindings));
					}
					//Field Ordering options - if any
					ISimpleTableReference table2 = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
					// Ordering is added whenever the criterion exists, even when its Operator is
					// null, so a caller can sort by CorrelationSource without filtering on it;
					// Ordering and OrderRank are passed on as given.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table2.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATIONSOURCE), table2), criteria.CorrelationSource.Ordering, criteria.CorrelationSource.OrderRank);
				}
				if (criteria.Correlation != null )
				{
					if (criteria.Correlation.Operator != null )
					{
						AddIfNonNull(conditions, GetCorrelation(criteria, parameterBindings));
					}
					//Field Ordering options - if any
					ISimpleTableReference table3 = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table3.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_CORRELATION), table3), criteria.Correlation.Ordering, criteria.Correlation.OrderRank);
				}
				if (criteria.FrictionFactor != null )
				{
					if (criteria.FrictionFactor.Operator != null )
					{
						AddIfNonNull(conditions, GetFrictionFactor(criteria, parameterBindings));
					}
					//Field Ordering options - if any
					ISimpleTableReference table4 = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table4.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_FRICTIONFACTOR), table4), criteria.FrictionFactor.Ordering, criteria.FrictionFactor.OrderRank);
				}
				if (criteria.HoldupFactor != null )
				{
					if (criteria.HoldupFactor.Operator != null )
					{
						AddIfNonNull(conditions, GetHoldupFactor(criteria, parameterBindings));
					}
					//Field Ordering options - if any
					ISimpleTableReference table5 = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table5.QueryEntity.GetAttribute(MULTIPHASEFLOWCORRELATION_HOLDUPFACTOR), table5), criteria.HoldupFactor.Ordering, criteria.HoldupFactor.OrderRank);
				}
				if (criteria.VModelCalibrationOperation != null )
				{
					// For the reference criteria, a null condition ends the method with false
					// before the H criterion and the base build are reached. For example, an
					// unsupported operator such as LIKE on VModelCalibrationOperation makes the
					// whole call return false.
					IConditional modelCalibrationOperationCondition = GetVModelCalibrationOperation(criteria, parameterBindings);
					if (modelCalibrationOperationCondition != null)
					{
						AddIfNonNull(conditions, modelCalibrationOperationCondition);
					}
					else
					{
						return false;
					}
					// This check runs only after a condition was built, so a criterion with an
					// unhandled operator returns false before any ordering exception can be
					// thrown.
					if (criteria.VModelCalibrationOperation.Ordering != Ordering.NONE)
					{
						throw new NotSupportedException("Ordering by VModelCalibrationOperation is not supported.");
					}
				}
				// Handled after VModelCalibrationOperation, so when both are set, the V value
				// receives the lower parameter index.
				if (criteria.HModelCalibrationOperation != null )
				{
					IConditional modelCalibrationOperationCondition = GetHModelCalibrationOperation(criteria, parameterBindings);
					if (modelCalibrationOperationCondition != null)
					{
						AddIfNonNull(conditions, modelCalibrationOperationCondition);
					}
					else
					{
						return false;
					}
					if (criteria.HModelCalibrationOperation.Ordering != Ordering.NONE)
					{
						throw new NotSupportedException("Ordering by HModelCalibrationOperation is not supported.");
					}
				}
				//Build query using superclass method to build query for one entity
				hasResults = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base build, the TableReferences entry for the seabed table is replaced
				// with a newly created simple table reference for the entity.
				TableReferences[MULTIPHASEFLOWCORRELATION_TABLE] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY), MULTIPHASEFLOWCORRELATION_TABLE);
				IEntityDefinition entity2 = Model.GetEntity(MULTIPHASEFLOWCORRELATION_ENTITY);
				ISimpleTableReference table1 = GetSimpleTableReference(MULTIPHASEFLOWCORRELATION_TABLE, entity2);
				return hasResults;
			}

			#endregion //AbstractQueryProcessor Implementation
			/// <summary>
			/// Static and shared by every processor instance; it lists MultiPhaseFlowCorrelation as
			/// the only concrete subtype.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {MULTIPHASEFLOWCORRELATION_ENTITY};
		}
		#endregion

		#region Constants
		/// <summary>
		/// Entity and table names used by the query processor, by GetPartConditionsAndParameters
		/// and by the static data model type.
		/// </summary>
		private const string MULTIPHASEFLOWCORRELATION_ENTITY = "MultiPhaseFlowCorrelation";
		private const string MULTIPHASEFLOWCORRELATION_TABLE = "seabed_MultiPhaseFlowCorrelation";
		private const string MULTIPHASEFLOWCORRELATION_OID = "OID";
		private const string MULTIPHASEFLOWCORRELATION_CORRELATION = "Correlation";
		private const string MULTIPHASEFLOWCORRELATION_CORRELATIONSOURCE = "CorrelationSource";
		private const string MULTIPHASEFLOWCORRELATION_FRICTIONFACTOR = "FrictionFactor";
		private const string MULTIPHASEFLOWCORRELATION_HOLDUPFACTOR = "HoldupFactor";
		/// <summary>
		/// Column names of the two calibration-operation references: the unsuffixed one backs
		/// HModelCalibrationOperation queries, and the one ending in 1 backs
		/// VModelCalibrationOperation queries.
		/// </summary>
		private const string MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION = "M_MODEL_CALIBRATION_FUNCTION";
		private const string MULTIPHASEFLOWCORRELATION_MMODELCALIBRATIONFUNCTION1 = "M_MODEL_CALIBRATION_FUNCTION1";
		/// <summary>
		/// Same text as MULTIPHASEFLOWCORRELATION_OID, but it is read from the referenced
		/// calibration operation's root part rather than from this entity's table.
		/// </summary>
		private const string MODELCALIBRATIONOPERATION_OID = "OID";
		#endregion

		#region Static Fields
		/// <summary>
		/// Created once for the type and returned by DataModelType for every accessor instance.
		/// </summary>
		private static StringDataModelType s_DataModelType = new StringDataModelType(MULTIPHASEFLOWCORRELATION_ENTITY);
		#endregion
	}
}
