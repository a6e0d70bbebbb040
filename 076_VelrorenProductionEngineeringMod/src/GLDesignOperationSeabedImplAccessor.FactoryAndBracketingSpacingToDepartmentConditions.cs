/*
 * Creates, checks and deletes GLDesignOperation impl objects backed by rows of the
 * "Pipesim$MassTransferOperation" entity, and serves the same impls through three abstract-entity
 * accessor interfaces by forwarding to the class's own HasImpl and MakeNewImpl. A new impl built
 * from a row is registered in ImplCache and given a facade. A deletion is vetoed when the facade's
 * accessor refuses it. The nested QueryProcessor turns criteria on bracketing spacing, company and
 * department into query predicates. Each predicate that compares against a value appends that
 * value to a shared parameter-binding list.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain {
	public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem> {
        /// <summary>
        /// Adds no conditions, parameters, joins or other attributes itself and returns an empty
        /// array; partName is not consulted, so every part gets the same result.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
            IEntityDefinition mainTable = metaModel.GetEntity("Pipesim$MassTransferOperation");
            ISimpleTableReference mainTableRef = getSimpleTableReference("PipesimProject", mainTable);
            return new String[] {};
        }

        /// <summary>
        /// All three explicit HasImpl implementations forward to the class's own HasImpl, so each
        /// interface sees the same answer for an id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id) {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id) {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
            return HasImpl(id);
        }

        /// <summary>
        /// Cancels the deletion only when a facade exists for the impl and its accessor's
        /// OnFacadeDeleting returns false; with no facade, the deletion proceeds.
        /// </summary>
        private void OnImplDeleting(Object sender, ImplDeletingEventArgs<IImplGLDesignOperation> eventArgs) {
            var facade = Host.Admin.ToFacade<GLDesignOperation>(eventArgs.Impl);
            // The cast throws InvalidCastException if the returned accessor is not an Accessor for
            // GLDesignOperation and IImplGLDesignOperation, and it runs before the facade null
            // check.
            var accessor = (Accessor<GLDesignOperation, IImplGLDesignOperation>)Host.Admin.GetFacadeAccessor(eventArgs.Impl);
            if (facade != null) {
                if (!accessor.OnFacadeDeleting(facade)) {
                    eventArgs.SetCancelled();
                }
            }
        }

        /// <summary>
        /// The cast requires rootPart to be a DataObject, otherwise InvalidCastException is thrown
        /// before anything is registered.
        /// </summary>
        protected override IImplGLDesignOperation MakeNewImpl(IDictionaryObjectEx rootPart) {
            var newImpl = new GLDesignOperationSeabedImpl(Cache, this, DataSource, (Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);
            // Registration happens before facade creation, so the impl is already in the cache
            // when ToFacade runs.
            ImplCache.Register(newImpl);
            // The returned facade is discarded; the call is made so a facade exists for every impl
            // built from a row.
            Host.Admin.ToFacade<GLDesignOperation>(newImpl);
            return newImpl;
        }

        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx row) {
            return MakeNewImpl(row);
        }

        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx row) {
            return MakeNewImpl(row);
        }

        /// <summary>
        /// Unlike the row overload, this one neither registers the impl in ImplCache nor creates a
        /// facade.
        /// </summary>
        protected override IImplGLDesignOperation MakeNewImpl(object[] initValuePairs) {
            return new GLDesignOperationSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx row) {
            return MakeNewImpl(row);
        }

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplGLDesignOperation impl) {
            // Short-circuits in order: an impl that is not good returns false at once, and
            // base.DeleteImpl runs only after the impl's own Delete succeeds. The cast throws if
            // impl is not a GLDesignOperationSeabedImpl.
            return impl.IsGood && ((GLDesignOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        /// <summary>
        /// Holds the same entity type name that the query code uses as a string literal.
        /// </summary>
        private static readonly StringDataModelType ms_MassTransferOperationType = new StringDataModelType("Pipesim$MassTransferOperation");

		internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor {

			public QueryProcessor(IModel metaModel) : base(metaModel) {
			}
			
			/// <summary>
			/// Names the entity whose rows this processor queries; the criteria methods below build
			/// their table references from the same name.
			/// </summary>
			protected override String RootEntityTypeName {
				get { return "Pipesim$MassTransferOperation"; }
			}
			
			/// <summary>
			/// Returns null, adding no predicate and no binding, for BETWEEN and NOT_BETWEEN, since
			/// only one parameter slot is ever created here.
			/// </summary>
			protected IConditional GetBracketingSpacing(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional predicate = null;
				var entitySource = GetSimpleTableReference("PipesimProject", Model.GetEntity("Pipesim$MassTransferOperation"));
				// IS_NULL and IS_NOT_NULL take no value, so a unary predicate is returned and
				// parameterBindings is left unchanged.
				if (criteria.BracketingSpacing.Operator == PredicateOperator.IS_NULL || criteria.BracketingSpacing.Operator == PredicateOperator.IS_NOT_NULL) {
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand( entitySource.QueryEntity.GetAttribute("BracketingSpacing"),(ISimpleTableReference)entitySource ), criteria.BracketingSpacing.Operator);
					return predicate;
				}
				if (criteria.BracketingSpacing.Operator != PredicateOperator.BETWEEN && criteria.BracketingSpacing.Operator != PredicateOperator.NOT_BETWEEN) {
					// The parameter index is parameterBindings.Count, the slot the value appended
					// next will occupy: with two bindings already present, the operand refers to
					// index 2 and the value added below lands at index 2. Exactly one binding must
					// follow each such predicate.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand( entitySource.QueryEntity.GetAttribute("BracketingSpacing"),(ISimpleTableReference)entitySource ), criteria.BracketingSpacing.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ":CONSTRAINT1"));
					if (criteria.BracketingSpacing.SetConstraintValues != null) {
						// A set of constraint values is bound as a single double-array value;
						// otherwise the single value is bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BracketingSpacing.SetConstraintValues)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BracketingSpacing.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}
			protected IConditional GetCompany(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional predicate = null;
				var entitySource = GetSimpleTableReference("PipesimProject", Model.GetEntity("Pipesim$MassTransferOperation"));
				// Same null-test handling as bracketing spacing, applied to the WCompany
				// attribute.
				if (criteria.Company.Operator == PredicateOperator.IS_NULL || criteria.Company.Operator == PredicateOperator.IS_NOT_NULL) {
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand( entitySource.QueryEntity.GetAttribute("WCompany"),(ISimpleTableReference)entitySource ), criteria.Company.Operator);
					return predicate;
				}
				// Range operators produce no predicate for this text attribute, and the method
				// returns null.
				if (criteria.Company.Operator == PredicateOperator.BETWEEN || criteria.Company.Operator == PredicateOperator.NOT_BETWEEN) {
					return predicate;
				}
				// Case-insensitive matching wraps the column in UPPER and upper-cases the bound
				// values to match: a criterion value of "acme" is bound as "ACME" and compared
				// with UPPER(WCompany).
				if (criteria.Company.IsCaseInsensitive) {
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(entitySource.QueryEntity.GetAttribute("WCompany"),(ISimpleTableReference)entitySource )), criteria.Company.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ":CONSTRAINT1"));
					if (criteria.Company.SetConstraintValues != null) {
						// The set is copied into a new array before upper-casing, so the caller's
						// collection is not modified; a null element would throw
						// NullReferenceException on ToUpper.
						String[] upperCaseArray = new String[(criteria.Company.SetConstraintValues).Count];
						(criteria.Company.SetConstraintValues).CopyTo(upperCaseArray, 0);
						for (int i = 0; i < upperCaseArray.Length; i++) {
							// ToUpper uses the current culture, so the result can differ from the
							// database's UPPER for some characters.
							upperCaseArray[i] = upperCaseArray[i].ToUpper();
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseArray)));
					}
					else {
						// A null singleton value throws NullReferenceException here, while the
						// case-sensitive branch binds it unchanged.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Company.SingletonConstraintValue.ToUpper())));
					}
				}
				else {
					// Case-sensitive path compares the raw column with the values exactly as
					// given, using the same parameter index rule as above.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entitySource.QueryEntity.GetAttribute("WCompany"),(ISimpleTableReference)entitySource), criteria.Company.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ":CONSTRAINT1"));
					if (criteria.Company.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Company.SetConstraintValues)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Company.SingletonConstraintValue)));
					}
				}
				return predicate;
			}
			/// <summary>
			/// Returns the shared static array itself rather than a copy.
			/// </summary>
			protected override String[] GetConcreteSubtypeNames() {
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Mirrors GetCompany exactly, on the WDepartment attribute: null tests need no
			/// binding, range operators yield null, and all other operators bind one value or one
			/// array.
			/// </summary>
			protected IConditional GetDepartment(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional predicate = null;
				var entitySource = GetSimpleTableReference("PipesimProject", Model.GetEntity("Pipesim$MassTransferOperation"));
				if (criteria.Department.Operator == PredicateOperator.IS_NULL || criteria.Department.Operator == PredicateOperator.IS_NOT_NULL) {
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand( entitySource.QueryEntity.GetAttribute("WDepartment"),(ISimpleTableReference)entitySource ), criteria.Department.Operator);
					return predicate;
				}
				if (criteria.Department.Operator == PredicateOperator.BETWEEN || criteria.Department.Operator == PredicateOperator.NOT_BETWEEN) {
					return predicate;
				}
				if (criteria.Department.IsCaseInsensitive) {
					// Both sides are upper-cased so that, for example, "sales" in the criteria
					// matches a stored "Sales".
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(entitySource.QueryEntity.GetAttribute("WDepartment"),(ISimpleTableReference)entitySource )), criteria.Department.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ":CONSTRAINT1"));
					if (criteria.Department.SetConstraintValues != null) {
						// Copies before upper-casing so the criteria's own set keeps its original
						// case.
						String[] upperCaseArray = new String[(criteria.Department.SetConstraintValues).Count];
						(criteria.Department.SetConstraintValues).CopyTo(upperCaseArray, 0);
						for (int i = 0; i < upperCaseArray.Length; i++) {
							upperCaseArray[i] = upperCaseArray[i].ToUpper();
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(upperCaseArray)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Department.SingletonConstraintValue.ToUpper())));
					}
				}
				else {
					// Binds values unchanged; the parameter index is again the count of bindings
					// before the one appended next.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entitySource.QueryEntity.GetAttribute("WDepartment"),(ISimpleTableReference)entitySource), criteria.Department.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ":CONSTRAINT1"));
					if (criteria.Department.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.Department.SetConstraintValues)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Department.SingletonConstraintValue)));
					}
				}
				// Reached with a predicate and exactly one new binding appended on every path that
				// did not return early.
				return predicate;
			}

		}
	}
}
