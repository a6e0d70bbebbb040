/*
 * Maps the FetkovitchEquationModel entity onto the Seabed data store: it creates, looks up,
 * deletes and queries implementation objects for that entity. The outer accessor serves those
 * objects under three interface types: its own, the completion-model one and the model-item one.
 * It builds Seabed impls over a data source and registers each new one in the impl cache and with
 * the host's facade layer. Before an impl is removed, the facade's accessor can veto the delete.
 * The nested QueryProcessor turns query criteria on the two equation attributes into conditions,
 * parameter bindings and orderings, then hands the remaining criteria to the completion-model
 * processor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain {
	/// <summary>
	/// <b>FetkovitchEquationModelSeabedImplAccessor</b> is the implementation accessor for IImplFetkovitchEquationModel mapped to the Seabed data store.
	///</summary>
	[ExcludeFromCodeCoverage]
    [Description(@"<b>FetkovitchEquationModelSeabedImplAccessor</b> is the implementation accessor for IImplFetkovitchEquationModel mapped to the Seabed data store.")]
	public class FetkovitchEquationModelSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplFetkovitchEquationModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem> {

		/// <summary>
		/// The constructor is private, so instances come only from Create. It subscribes to
		/// ImplRemoving here so that every instance takes part in delete vetoes from the start,
		/// before any impl can be removed through it.
		/// </summary>
		private FetkovitchEquationModelSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) : base(dataSource, host, associationService) {
			this.ImplRemoving += new EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplFetkovitchEquationModel>>(FetkovitchEquationModelSeabedImplAccessor_ImplRemoving);
		}

		/// <summary>
		/// Returns the shared static data model type, so every instance reports the same
		/// "FetkovitchEquationModel" type to the base accessor.
		/// </summary>
		protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType {
			get {
				return ms_dataModelType;
			}
		}

		/// <summary>
		/// Exposes the protected base OnImplRemoving to other code in the assembly. Callers can run
		/// the same removal notification, including the facade veto wired up in the constructor,
		/// and read its boolean outcome.
		/// </summary>
		internal bool OnImplRemovingExtern(IImplFetkovitchEquationModel impl) {
			return base.OnImplRemoving(impl);
		}
		
		/// <summary>
		/// A single static instance that all accessors share; DataModelType hands it out.
		/// </summary>
		private static StringDataModelType ms_dataModelType = new StringDataModelType ("FetkovitchEquationModel");

		/// <summary>
		/// Convenience factory for creating an implementation accessor.
		/// </summary>
		internal static FetkovitchEquationModelSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) {
			// Passes its three arguments straight to the private constructor, so the new accessor
			// is already subscribed to ImplRemoving when it is returned.
			return new FetkovitchEquationModelSeabedImplAccessor(dataSource, host, associationService);
		}
		
		/// <summary>
		/// An explicit interface implementation that forwards to the class's own GetImpl. Code
		/// holding this accessor as a model-item accessor gets the same Fetkovitch impl, which
		/// converts implicitly to IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.GetImpl(durableId);
		}

		/// <summary>
		/// Same forwarding as the model-item GetImpl, for callers that see this accessor as a
		/// completion-model accessor.
		/// </summary>
		IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.GetImpl(durableId);
		}

		/// <summary>
		/// Returns a path array of partName, AttributeName for a given property name.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
			// Each branch maps one property to a single attribute. partName is null because every
			// attribute here lives on the entity's own root part and not on a sub-part.
			if (PropertyName.ABSOLUTE_OPEN_FLOW_POTENTIAL == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.ABSOLUTE_OPEN_FLOW_POTENTIAL
				};
				return true;
			}
			if (PropertyName.N_EXPONENT == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.N_EXPONENT
				};
				return true;
			}
			if (PropertyName.ID == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.ID
				};
				return true;
			}
			if (PropertyName.COMPLETION_ID == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.COMPLETION_ID
				};
				return true;
			}
			if (PropertyName.ALTERNATE_OF == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.ALTERNATE_OF
				};
				return true;
			}
			// The completion-level name property maps to the plain NAME attribute and not to a
			// prefixed one.
			if (PropertyName.COMPLETION_NAME == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.NAME
				};
				return true;
			}
			if (PropertyName.COMPLETION_ABANDON_DURING_DRILLING == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.ABANDON_DURING_DRILLING
				};
				return true;
			}
			// COMPLETION_ALTERNATE_OF and ALTERNATE_OF both resolve to the same ALTERNATE_OF
			// attribute, so either property name reads and writes one stored value.
			if (PropertyName.COMPLETION_ALTERNATE_OF == propertyName) {
				partName = null;
				attributeNames = new string[1] {
					AttributeName.ALTERNATE_OF
				};
				return true;
			}
			// A property not matched above is resolved by the base accessor. Its return value
			// tells the caller whether the name was recognised at all.
			return base.GetPartAndAttributeForProperty (propertyName, out partName, out attributeNames);
		}

		protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, IList<string> otherAttributes) {
			// Resolves the entity's own ("self") table reference through the supplied callback. It
			// then returns an empty array, so this entity adds no part conditions or parameters of
			// its own.
			IEntityDefinition queryEntity = metaModel.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL);
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = getSimpleTableReference.Invoke (TableName.self, queryEntity);
			return new string [0];
		}

		/// <summary>
		/// Forwards to the class's HasImpl so a completion-model view of this accessor answers
		/// existence checks for Fetkovitch impls.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.HasImpl(durableId);
		}

		/// <summary>
		/// Same forwarding as above, for the model-item interface.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.HasImpl(durableId);
		}

		/// <summary>
		/// Runs before an impl is removed. It converts the impl to its facade and fetches the
		/// accessor that owns that facade. The removal is cancelled only when a facade exists and
		/// that accessor's OnFacadeDeleting returns false. With no facade, the removal goes ahead.
		/// </summary>
		private void FetkovitchEquationModelSeabedImplAccessor_ImplRemoving(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplFetkovitchEquationModel> eventArgs) {
			FetkovitchEquationModel facade = this.Host.Admin.ToFacade<FetkovitchEquationModel>(eventArgs.Impl) as FetkovitchEquationModel;
			// The cast assumes the host always returns an accessor of this exact generic type for
			// a Fetkovitch impl. Any other type throws InvalidCastException.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<FetkovitchEquationModel, IImplFetkovitchEquationModel> accessor = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<FetkovitchEquationModel, IImplFetkovitchEquationModel>)this.Host.Admin.GetFacadeAccessor(eventArgs.Impl);
			if ((((facade != null) && (!accessor.OnFacadeDeleting(facade)))))
				eventArgs.SetCancelled();
		}
		
		/// <summary>
		/// Forwards to the IDictionaryObjectEx overload below, so impls created through the
		/// completion-model interface are also cached and given a facade.
		/// </summary>
		IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx iStructuredObjectEx) {
			return this.MakeNewImpl (iStructuredObjectEx);
		}

		/// <summary>
		/// Builds an impl from initial value pairs over this accessor's cache and data source.
		/// Unlike the rootPart overload, it does not register the impl in ImplCache and does not
		/// create a facade.
		/// </summary>
		protected override IImplFetkovitchEquationModel MakeNewImpl(object[] initValuePairs) {
			return new FetkovitchEquationModelSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
		}

		/// <summary>
		/// Forwards to the rootPart overload below, the same way as the completion-model
		/// MakeNewImpl.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) {
			return this.MakeNewImpl (rootPart);
		}

		/// <summary>
		/// rootPart must really be a DataObject. The double cast turns it into the
		/// IDictionaryObject that the impl constructor takes, and any other implementation throws
		/// InvalidCastException.
		/// </summary>
		protected override IImplFetkovitchEquationModel MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) {
			IImplFetkovitchEquationModel impl = new FetkovitchEquationModelSeabedImpl (this.Cache, this, this.DataSource, (Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);
			// Registers the new impl in ImplCache before its facade is created, so the impl is
			// already cached when its facade is made.
			this.ImplCache.Register (impl);
			this.Host.Admin.ToFacade<FetkovitchEquationModel>(impl); //Register facade for delete notifications
			return impl;
		}

		/// <summary>
		/// Each call returns a new processor bound to the given meta model; no processor is cached
		/// or shared between queries.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
			return new QueryProcessor (metaModel);
		}

		/// <summary>
		/// Deletes the entity identified by the specified implementation.
		/// </summary>
		/// <param name="impl">The implementation object identifying the entity to delete.</param>
		public override bool DeleteImpl(IImplFetkovitchEquationModel impl) {
			// Deletion is short-circuited. A bad impl is never touched, and the base delete runs
			// only after the Seabed impl's own Delete succeeds. The result is true only when all
			// three steps succeed. The cast throws if impl is not a
			// FetkovitchEquationModelSeabedImpl.
			if (impl.IsGood && ((FetkovitchEquationModelSeabedImpl)impl).Delete()) {
				if (!(base.DeleteImpl (impl))) {
					return false;
				}
				return true;
			}
			return false;
		}

		[ExcludeFromCodeCoverage] //InternalOnly
        internal class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor {
			public QueryProcessor(IModel metaModel) : base(metaModel) {
			}
			/// <summary>
			/// Points the inherited processing at the FetkovitchEquationModel entity instead of the
			/// base processor's entity.
			/// </summary>
			protected override string RootEntityTypeName {
				get {
					return EntityTypeName.FETKOVITCH_EQUATION_MODEL;
				}
			}
			/// <summary>
			/// Builds the condition for the absolute open flow potential criterion. IS_NULL and
			/// IS_NOT_NULL become a unary predicate that needs no parameter. Other operators become
			/// a binary predicate against a DOUBLE parameter.
			/// </summary>
			protected IConditional GetAbsoluteOpenFlowPotential(FetkovitchEquationModelAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
				IConditional predicate = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference(TableName.self, base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL));
				if (criteria.AbsoluteOpenFlowPotential.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.AbsoluteOpenFlowPotential.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
					predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AttributeName.ABSOLUTE_OPEN_FLOW_POTENTIAL), tableReference), criteria.AbsoluteOpenFlowPotential.Operator);
					return predicate;
				}else{
					if (criteria.AbsoluteOpenFlowPotential.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.AbsoluteOpenFlowPotential.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
						// The parameter operand takes parameterBindings.Count as its index before
						// the matching value is added. With two existing bindings, the operand
						// points at index 2 and the value added next lands at index 2. Swapping
						// the create and Add steps would shift the index by one.
						predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AttributeName.ABSOLUTE_OPEN_FLOW_POTENTIAL), tableReference), criteria.AbsoluteOpenFlowPotential.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, String.Empty));
						// A set of values, for example for an IN-style operator, is bound as one
						// Double[] value. Otherwise the single constraint value is cast to Double.
						// A value of another runtime type makes that cast throw.
						if (criteria.AbsoluteOpenFlowPotential.SetConstraintValues != null) {
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.AbsoluteOpenFlowPotential.SetConstraintValues)));
						}else{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double)criteria.AbsoluteOpenFlowPotential.SingletonConstraintValue)));
						}
						return predicate;
					}
					
					return predicate;
				}
			}
			/// <summary>
			/// A one-element static array returned to every caller of GetConcreteSubtypeNames.
			/// Callers share it, so writing to it changes the result for all of them.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]{EntityTypeName.FETKOVITCH_EQUATION_MODEL};
			protected override string[] GetConcreteSubtypeNames() {
				return FetkovitchEquationModelSeabedImplAccessor.QueryProcessor.ms_ConcreteSubtypeNames;
			}
			/// <summary>
			/// Builds the n exponent condition the same way as GetAbsoluteOpenFlowPotential: a
			/// unary predicate for the null tests, otherwise a binary predicate whose DOUBLE
			/// parameter index is the binding count at that moment.
			/// </summary>
			protected IConditional GetNExponent(FetkovitchEquationModelAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
				IConditional predicate = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference(TableName.self, base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL));
				if (criteria.NExponent.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.NExponent.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
					predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AttributeName.N_EXPONENT), tableReference), criteria.NExponent.Operator);
					return predicate;
				}else{
					if (criteria.NExponent.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.NExponent.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
						predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AttributeName.N_EXPONENT), tableReference), criteria.NExponent.Operator, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, String.Empty));
						if (criteria.NExponent.SetConstraintValues != null) {
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.NExponent.SetConstraintValues)));
						}else{
							parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double)criteria.NExponent.SingletonConstraintValue)));
						}
						return predicate;
					}
					
					return predicate;
				}
			}
			/// <summary>
			/// The key is the single ID attribute on the entity's own table reference.
			/// </summary>
			public override IOperand [] GetPrimaryKeyAttributes() {
				IEntityDefinition queryEntity = base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL);
				return new IOperand[1] {
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute(AttributeName.ID), GetSimpleTableReference(TableName.self, queryEntity))
				};
			}

			/// <summary>
			/// Appends the equation-attribute conditions and orderings, then hands over to the base
			/// processor for the inherited and extended properties. It returns only the base
			/// processor's result, so the two local criteria never make the method return false.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory structuredQueryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				FetkovitchEquationModelAccessor.QueryCriteria criteria = (FetkovitchEquationModelAccessor.QueryCriteria)xcriteria;
				bool retVal = true;
				// A criterion with a null Operator adds no condition but can still add an
				// ordering. This lets a query sort by an attribute without filtering on it.
				if (criteria.AbsoluteOpenFlowPotential != null) {
					if (criteria.AbsoluteOpenFlowPotential.Operator != null){
						// AddIfNonNull is needed because the predicate builders can return null.
						this.AddIfNonNull(conditions, this.GetAbsoluteOpenFlowPotential(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference(TableName.self, base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL));
					// The base call adds this ordering only when the criterion's Ordering is not
					// none. OrderRank decides its place among orderings from other attributes.
					base.AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AttributeName.ABSOLUTE_OPEN_FLOW_POTENTIAL), tableReference), criteria.AbsoluteOpenFlowPotential.Ordering, criteria.AbsoluteOpenFlowPotential.OrderRank);
				}
				if (criteria.NExponent != null) {
					if (criteria.NExponent.Operator != null){
						this.AddIfNonNull(conditions, this.GetNExponent(criteria, parameterBindings));
					}
					Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference(TableName.self, base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL));
					base.AddOrderingIfNotNone(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(AttributeName.N_EXPONENT), tableReference), criteria.NExponent.Ordering, criteria.NExponent.OrderRank);
				}
				// Parameter indexes the base call creates continue from the bindings added above,
				// so those local bindings must already be in the list before this call.
				retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings); //Extended Properties are processed Here..

				///Take care of Additional Table References that are generated by Extended Properties and add them to the Overall Table References List
				TableReferences[TableName.self] = StarfishQueryFactory.CreateSimpleTableReference(base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL), TableName.self);
			IEntityDefinition queryEntity = base.Model.GetEntity(EntityTypeName.FETKOVITCH_EQUATION_MODEL);
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference (TableName.self, queryEntity);
			return retVal;
		}
	}
}
}
