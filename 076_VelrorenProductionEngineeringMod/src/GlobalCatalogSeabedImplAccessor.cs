/*
 * Connects global catalog domain objects to the Seabed data store. It builds query predicates from
 * typed criteria, maps facade properties to stored attributes, creates implementation objects and
 * guards deletion. The outer accessor is built through Create and hands out a nested
 * QueryProcessor from MakeQueryProcessor. The base class then calls MakeQueryFromCriteria, which
 * walks the criteria fields in a fixed order and calls one per-field builder for each field that
 * is set. Each builder adds a predicate over the table alias T and appends its values to the
 * shared parameterBindings list, so a placeholder's index is the list's count at the moment the
 * placeholder is made. Removal goes through the ImplRemoving event, which asks the facade's
 * accessor for consent before the Seabed object is deleted.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    /// <summary>
    /// Binds the generic ImplAccessor to IImplGlobalCatalog. Instances come only from the static
    /// Create factory, because the constructor is private.
    /// </summary>
    [Description(@"<b>GlobalCatalogSeabedImplAccessor</b> is the implementation accessor for IImplGlobalCatalog mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class GlobalCatalogSeabedImplAccessor : ImplAccessor<IImplGlobalCatalog> {
        /// <summary>
        /// One data model type is shared by every instance and returned by the DataModelType
        /// override. It names the same PmGlobalCatalog entity that the query processor reads from
        /// the model.
        /// </summary>
        static private StringDataModelType ms_DataModelType = new StringDataModelType("PmGlobalCatalog");
        /// <summary>
        /// Turns a GlobalCatalogAccessor.QueryCriteria into predicates, orderings and parameter
        /// values for the PmGlobalCatalog entity, always addressed through the alias T.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : AbstractQueryProcessor {
            /// <summary>
            /// Holds a single name, the same as RootEntityTypeName. GetConcreteSubtypeNames returns
            /// this very array, so a caller that changes an element changes it for every processor.
            /// </summary>
            static private string[] ms_ConcreteSubtypeNames = new string[] {
                                @"PmGlobalCatalog"
                            };
            /// <summary>
            /// The model passed here is the one that this.Model uses to resolve PmGlobalCatalog in
            /// every builder below.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel) {
            }

            protected override string RootEntityTypeName {
                get {
                    return @"PmGlobalCatalog";
                }
            }

            /// <summary>
            /// Builds the CatalogType predicate in three cases. IS_NULL and IS_NOT_NULL need no
            /// parameter. BETWEEN and NOT_BETWEEN build nothing, and the method returns null. Every
            /// other operator compares the column with one NVARCHAR(MAX) parameter. For a
            /// case-insensitive match both sides are upper-cased, the column with the UPPER scalar
            /// function and the values with ToUpper, so "abc" and a stored "Abc" both compare as
            /// "ABC".
            /// </summary>
            protected IConditional GetCatalogType(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                // Null tests take the operator straight from the criterion and add no binding, so
                // parameterBindings is left unchanged.
                if (criteria.CatalogType.Operator == PredicateOperator.IS_NULL || criteria.CatalogType.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"CatalogType"), table), criteria.CatalogType.Operator);
                    return expr;
                }

                // Range operators are excluded here, so BETWEEN and NOT_BETWEEN skip to the final
                // return and yield null.
                if (!(criteria.CatalogType.Operator == PredicateOperator.BETWEEN || criteria.CatalogType.Operator == PredicateOperator.NOT_BETWEEN)) {

                    if (criteria.CatalogType.IsCaseInsensitive) {
                        // The placeholder index is read from parameterBindings.Count before the
                        // value is added, so it names the slot that the Add below fills. With two
                        // bindings already present, the placeholder is 2 and the value lands at
                        // position 2. Creating the operand after the Add would point it one slot
                        // past its value.
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"CatalogType"), table)), criteria.CatalogType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.CatalogType.SetConstraintValues != null) {
                            // Set operators such as IN get one array binding. The values are
                            // copied into a new array first, so upper-casing leaves the
                            // criterion's own collection alone. Every element must be non-null, or
                            // ToUpper throws.
                            string[] array = new string[criteria.CatalogType.SetConstraintValues.Count];
                            criteria.CatalogType.SetConstraintValues.CopyTo(array, 0);
                            for (int i = 0; i < array.Length; ++i) {
                                array[i] = array[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else {
                            // With no set, the single value is used. It must not be null, because
                            // ToUpper is called on it, and ToUpper uses the current culture.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CatalogType.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else {
                        // On the case-sensitive path the raw column is compared directly, and the
                        // placeholder index is again taken before the value is appended.
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"CatalogType"), table), criteria.CatalogType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.CatalogType.SetConstraintValues != null) {
                            // Without case folding, the set is cast straight to string[], so the
                            // criterion must hold an actual string array or the cast throws
                            // InvalidCastException.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.CatalogType.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CatalogType.SingletonConstraintValue)));
                        }
                    }
                    return expr;
                }
                return expr;
            }

            protected override string[] GetConcreteSubtypeNames() {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Translates a DefaultVersion criterion whose values are CatalogVersion facades. Each
            /// facade is resolved with ToImpl, and the integer Id read from its root part is bound
            /// as an INT parameter. Only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and
            /// NOT_IN are handled. Any other operator returns null, which makes
            /// MakeQueryFromCriteria return false.
            /// </summary>
            protected IConditional GetDefaultVersion(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

                IEntityDefinition pmc = this.Model.GetEntity(@"PmGlobalCatalog");
                ISimpleTableReference table = this.GetSimpleTableReference(@"T", pmc);
                IModel model = this.Model;

                // Both null tests return a predicate at once and add no binding.
                if (criteria.DefaultVersion.Operator == PredicateOperator.IS_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"VersionDateTime"), table), PredicateOperator.IS_NULL);
                }

                if (criteria.DefaultVersion.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"VersionDateTime"), table), PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.DefaultVersion.Operator == PredicateOperator.EQUAL_TO) {
                    // As in the other builders, the placeholder takes the current binding count
                    // before the Id is appended, so the two stay aligned.
                    IConditional expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"VersionDateTime"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"INT", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CatalogVersionSeabedImpl>(criteria.DefaultVersion.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"Id"))));
                    return expr;
                }

                if (criteria.DefaultVersion.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"VersionDateTime"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"INT", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CatalogVersionSeabedImpl>(criteria.DefaultVersion.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"Id"))));
                    return expr;
                }

                // IN binds one integer array when a set is given: versions whose Ids are 4 and 9
                // become the array {4, 9}. The set is cast to IList<CatalogVersion> for indexing,
                // so it must implement that interface. With no set, the single version's Id is
                // bound on its own.
                if (criteria.DefaultVersion.Operator == PredicateOperator.IN) {
                    IConditional expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"VersionDateTime"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"INT", 0));
                    if (criteria.DefaultVersion.SetConstraintValues != null) {
                        Int32[] array = new Int32[criteria.DefaultVersion.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultVersion.SetConstraintValues.Count; ++i) {
                            array[i] = ToImpl<CatalogVersionSeabedImpl>(((IList<CatalogVersion>)criteria.DefaultVersion.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.None).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CatalogVersionSeabedImpl>(criteria.DefaultVersion.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"Id"))));
                    }
                    return expr;
                }

                // NOT_IN follows IN step for step and differs only in the operator placed on the
                // predicate.
                if (criteria.DefaultVersion.Operator == PredicateOperator.NOT_IN) {
                    IConditional expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"VersionDateTime"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"INT", 0));
                    if (criteria.DefaultVersion.SetConstraintValues != null) {
                        Int32[] array = new Int32[criteria.DefaultVersion.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultVersion.SetConstraintValues.Count; ++i) {
                            array[i] = ToImpl<CatalogVersionSeabedImpl>(((IList<CatalogVersion>)criteria.DefaultVersion.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.None).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CatalogVersionSeabedImpl>(criteria.DefaultVersion.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"Id"))));
                    }
                    return expr;
                }

                return null;
            }

            /// <summary>
            /// Builds the Id predicate. Null tests take no parameter, BETWEEN and NOT_BETWEEN yield
            /// null, and any other operator compares against one INT parameter. A set is cast
            /// directly to int[], so it must really be one. Otherwise the single value is bound.
            /// </summary>
            protected IConditional GetId(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.Id.Operator == PredicateOperator.IS_NULL || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Id"), table), criteria.Id.Operator);
                    return expr;
                }

                if (!(criteria.Id.Operator == PredicateOperator.BETWEEN || criteria.Id.Operator == PredicateOperator.NOT_BETWEEN)) {

                    expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Id"), table), criteria.Id.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"INT"));
                    if (criteria.Id.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
                    }
                    return expr;
                }
                return expr;
            }

            /// <summary>
            /// Uses the same scheme as GetId for InsertDate, with a DATE parameter declared as
            /// datetime. A set must be an actual DateTime[] for the cast to succeed, and no case
            /// folding applies.
            /// </summary>
            protected IConditional GetInsertDate(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertDate"), table), criteria.InsertDate.Operator);
                    return expr;
                }

                if (!(criteria.InsertDate.Operator == PredicateOperator.BETWEEN || criteria.InsertDate.Operator == PredicateOperator.NOT_BETWEEN)) {

                    expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertDate"), table), criteria.InsertDate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, @"datetime"));
                    if (criteria.InsertDate.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
                    }
                    return expr;
                }
                return expr;
            }

            /// <summary>
            /// Applies the GetCatalogType scheme to the InsertUser column, including the optional
            /// upper-casing of both column and values.
            /// </summary>
            protected IConditional GetInsertUser(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertUser"), table), criteria.InsertUser.Operator);
                    return expr;
                }

                if (!(criteria.InsertUser.Operator == PredicateOperator.BETWEEN || criteria.InsertUser.Operator == PredicateOperator.NOT_BETWEEN)) {

                    if (criteria.InsertUser.IsCaseInsensitive) {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertUser"), table)), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.InsertUser.SetConstraintValues != null) {
                            string[] array = new string[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(array, 0);
                            for (int i = 0; i < array.Length; ++i) {
                                array[i] = array[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertUser"), table), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.InsertUser.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.InsertUser.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                        }
                    }
                    return expr;
                }
                return expr;
            }

            /// <summary>
            /// Follows the GetCatalogType scheme, but reads the LastVersion criterion and targets
            /// the LastVersionDateTime column.
            /// </summary>
            protected IConditional GetLastVersion(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.LastVersion.Operator == PredicateOperator.IS_NULL || criteria.LastVersion.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"LastVersionDateTime"), table), criteria.LastVersion.Operator);
                    return expr;
                }

                if (!(criteria.LastVersion.Operator == PredicateOperator.BETWEEN || criteria.LastVersion.Operator == PredicateOperator.NOT_BETWEEN)) {

                    if (criteria.LastVersion.IsCaseInsensitive) {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"LastVersionDateTime"), table)), criteria.LastVersion.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.LastVersion.SetConstraintValues != null) {
                            string[] array = new string[criteria.LastVersion.SetConstraintValues.Count];
                            criteria.LastVersion.SetConstraintValues.CopyTo(array, 0);
                            for (int i = 0; i < array.Length; ++i) {
                                array[i] = array[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LastVersion.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"LastVersionDateTime"), table), criteria.LastVersion.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.LastVersion.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.LastVersion.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LastVersion.SingletonConstraintValue)));
                        }
                    }
                    return expr;
                }
                return expr;
            }

            /// <summary>
            /// Name follows the GetCatalogType scheme. For example, a case-insensitive IN over
            /// {"a", "B"} binds {"A", "B"} against UPPER(Name).
            /// </summary>
            protected IConditional GetName(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Name"), table), criteria.Name.Operator);
                    return expr;
                }

                if (!(criteria.Name.Operator == PredicateOperator.BETWEEN || criteria.Name.Operator == PredicateOperator.NOT_BETWEEN)) {

                    if (criteria.Name.IsCaseInsensitive) {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Name"), table)), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.Name.SetConstraintValues != null) {
                            string[] array = new string[criteria.Name.SetConstraintValues.Count];
                            criteria.Name.SetConstraintValues.CopyTo(array, 0);
                            for (int i = 0; i < array.Length; ++i) {
                                array[i] = array[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Name"), table), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.Name.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Name.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                        }
                    }
                    return expr;
                }
                return expr;
            }

            /// <summary>
            /// UpdateDate follows the GetInsertDate scheme and binds either one DATE parameter or a
            /// DateTime[] set.
            /// </summary>
            protected IConditional GetUpdateDate(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateDate"), table), criteria.UpdateDate.Operator);
                    return expr;
                }

                if (!(criteria.UpdateDate.Operator == PredicateOperator.BETWEEN || criteria.UpdateDate.Operator == PredicateOperator.NOT_BETWEEN)) {

                    expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateDate"), table), criteria.UpdateDate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, @"datetime"));
                    if (criteria.UpdateDate.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
                    }
                    return expr;
                }
                return expr;
            }

            /// <summary>
            /// UpdateUser follows the GetCatalogType scheme, with upper-casing when the criterion
            /// is case-insensitive.
            /// </summary>
            protected IConditional GetUpdateUser(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional expr = null;

                ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));

                if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL) {
                    expr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateUser"), table), criteria.UpdateUser.Operator);
                    return expr;
                }

                if (!(criteria.UpdateUser.Operator == PredicateOperator.BETWEEN || criteria.UpdateUser.Operator == PredicateOperator.NOT_BETWEEN)) {

                    if (criteria.UpdateUser.IsCaseInsensitive) {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateUser"), table)), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.UpdateUser.SetConstraintValues != null) {
                            string[] array = new string[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(array, 0);
                            for (int i = 0; i < array.Length; ++i) {
                                array[i] = array[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else {
                        expr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateUser"), table), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"MAX"));
                        if (criteria.UpdateUser.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.UpdateUser.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                        }
                    }
                    return expr;
                }
                return expr;
            }

            protected IConditional GetVersions(GlobalCatalogAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

                IEntityDefinition pmc = this.Model.GetEntity(@"PmGlobalCatalog");
                ISimpleTableReference table = this.GetSimpleTableReference(@"T", pmc);
                IModel model = this.Model;

                return null;
            }

            /// <summary>
            /// The key is the single Id attribute on alias T, the same column that GetId filters
            /// on.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() {

                IEntityDefinition pmc = this.Model.GetEntity(@"PmGlobalCatalog");

                return new IOperand[] {
                    StarfishQueryFactory.CreateAttributeOperand(pmc.GetAttribute(@"Id"), this.GetSimpleTableReference(@"T", pmc))
                };
            }

            /// <summary>
            /// Walks the criteria fields in a fixed order: Id, InsertUser, InsertDate, UpdateUser,
            /// UpdateDate, Name, CatalogType, LastVersion, DefaultVersion, Versions. That order
            /// fixes the placeholder numbering. If Id and Name both use EQUAL_TO, Id's value is
            /// binding 0 and Name's is binding 1. The cast throws InvalidCastException for any
            /// other criteria type.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {

                IStructuredQueryFactory qf = new StructuredQueryFactory();
                GlobalCatalogAccessor.QueryCriteria criteria = (GlobalCatalogAccessor.QueryCriteria)xcriteria;

                bool altQuery = true;
                // A field left null is skipped entirely and adds neither a condition nor an
                // ordering.
                if (criteria.Id != null) {
                    if (criteria.Id.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetId(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    // Ordering is registered even when no filter operator is set, so a field can
                    // be used only to sort results.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Id"), table), criteria.Id.Ordering, criteria.Id.OrderRank);
                }
                if (criteria.InsertUser != null) {
                    if (criteria.InsertUser.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetInsertUser(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertUser"), table), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
                }
                if (criteria.InsertDate != null) {
                    if (criteria.InsertDate.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetInsertDate(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"InsertDate"), table), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
                }
                if (criteria.UpdateUser != null) {
                    if (criteria.UpdateUser.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetUpdateUser(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateUser"), table), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
                }
                if (criteria.UpdateDate != null) {
                    if (criteria.UpdateDate.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetUpdateDate(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"UpdateDate"), table), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
                }
                if (criteria.Name != null) {
                    if (criteria.Name.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetName(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"Name"), table), criteria.Name.Ordering, criteria.Name.OrderRank);
                }
                // CatalogType is handled after Name, so its binding index comes after any bindings
                // added by the fields above.
                if (criteria.CatalogType != null) {
                    if (criteria.CatalogType.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetCatalogType(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"CatalogType"), table), criteria.CatalogType.Ordering, criteria.CatalogType.OrderRank);
                }
                if (criteria.LastVersion != null) {
                    if (criteria.LastVersion.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetLastVersion(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = this.GetSimpleTableReference(@"T", this.Model.GetEntity(@"PmGlobalCatalog"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"LastVersionDateTime"), table), criteria.LastVersion.Ordering, criteria.LastVersion.OrderRank);
                }
                // DefaultVersion has no operator check, so its builder runs whenever the field is
                // set. A null result from an unhandled operator ends the method with false. The
                // conditions and bindings added by earlier fields stay in the caller's lists when
                // that happens.
                if (criteria.DefaultVersion != null) {
                    IConditional query = this.GetDefaultVersion(criteria, parameterBindings);
                    if (query != null) {
                        this.AddIfNonNull(conditions, query);
                    }
                    else {
                        return false;
                    }
                    // This check runs after the condition is added, so an ordered DefaultVersion
                    // criterion throws NotSupportedException with its condition already in the
                    // list.
                    if (criteria.DefaultVersion.Ordering != Ordering.NONE) {
                        throw new NotSupportedException(@"Ordering by DefaultVersion is not supported.");
                    }
                }
                if (criteria.Versions != null) {
                    if (criteria.Versions.Operator != null) {
                        this.AddIfNonNull(conditions, this.GetVersions(criteria, parameterBindings));
                    }
                    // Versions accepts only an unordered criterion. Any Ordering other than NONE
                    // throws NotSupportedException.
                    if (criteria.Versions.Ordering != Ordering.NONE) {
                        throw new NotSupportedException(@"Ordering by Versions is not supported.");
                    }
                }
                // Stores a fresh simple table reference for PmGlobalCatalog under alias T, the
                // alias that every predicate and ordering above was built against. Any earlier
                // entry with that key is overwritten.
                this.TableReferences[@"T"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(@"PmGlobalCatalog"), @"T");
                IEntityDefinition pmc = this.Model.GetEntity(@"PmGlobalCatalog");
                ISimpleTableReference t = this.GetSimpleTableReference(@"T", pmc);
                return altQuery;
            }
        }

        /// <summary>
        /// Hooks HandleImplRemoving into ImplRemoving for this instance's lifetime, so each removal
        /// first consults the facade accessor.
        /// </summary>
        private GlobalCatalogSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
            base(dataSource, host, associationService) {
            ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplGlobalCatalog>>(HandleImplRemoving);
        }

        protected override StringDataModelType DataModelType {
            get {
                return ms_DataModelType;
            }
        }

        /// <summary>
        /// Exposes the protected OnImplRemoving to other types in the assembly and returns its
        /// result unchanged.
        /// </summary>
        internal bool RaiseImplRemoving(IImplGlobalCatalog impl) {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// This factory is the only way to construct the accessor from outside, since the
        /// constructor is private.
        /// </summary>
        internal static GlobalCatalogSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
            return new GlobalCatalogSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Maps nine facade property names to a stored attribute of the same name with a null part
        /// name. Matching uses ordinal string equality, so "name" does not match "Name" and falls
        /// through to the end. Description is mapped here even though the query processor has no
        /// criterion for it.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
            if (@"Id" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"Id" };
                return true;
            }
            if (@"LastVersionDateTime" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"LastVersionDateTime" };
                return true;
            }
            if (@"Name" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"Name" };
                return true;
            }
            if (@"Description" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"Description" };
                return true;
            }
            if (@"InsertUser" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"InsertUser" };
                return true;
            }
            if (@"InsertDate" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"InsertDate" };
                return true;
            }
            if (@"UpdateUser" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"UpdateUser" };
                return true;
            }
            if (@"UpdateDate" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"UpdateDate" };
                return true;
            }
            if (@"CatalogType" == propertyName) {
                partName = null;
                attributeNames = new string[] { @"CatalogType" };
                return true;
            }
            // Both out parameters must be assigned on every path, so an unmatched name gets an
            // empty part name and an empty attribute list, and the method returns false.
            partName = String.Empty; attributeNames = new List<string>();
            return false;
        }

        /// <summary>
        /// Adds no extra conditions, joins or attributes for any part and returns an empty array.
        /// This fits GetPartAndAttributeForProperty, which gives every mapped property a null part
        /// name.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplGlobalCatalog>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {

            IEntityDefinition pmc = metaModel.GetEntity(@"PmGlobalCatalog");
            ISimpleTableReference table = getSimpleTableReference(@"T", pmc);
            return new string[] {  };

        }

        /// <summary>
        /// Converts the impl being removed to its GlobalCatalog facade and fetches that facade's
        /// accessor through Host.Admin. When a facade exists and OnFacadeDeleting returns false,
        /// the event is cancelled. With no facade, the removal goes ahead unchallenged.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplGlobalCatalog> e) {
            GlobalCatalog facade;

            Accessor<GlobalCatalog, IImplGlobalCatalog> accessor;

            facade = (GlobalCatalog)(Host.Admin.ToFacade<GlobalCatalog>(e.Impl));
            accessor = (Accessor<GlobalCatalog, IImplGlobalCatalog>)(Host.Admin.GetFacadeAccessor(e.Impl));

            // The && stops before OnFacadeDeleting when facade is null, so the accessor is
            // consulted only for impls that have a facade.
            if (facade != null && !accessor.OnFacadeDeleting(facade)) {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Creates an impl from initial value pairs. Unlike the root-part overload, it does not
        /// register the impl in ImplCache here.
        /// </summary>
        protected override IImplGlobalCatalog MakeNewImpl(object[] initValuePairs) {
            return new GlobalCatalogSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);

        }

        /// <summary>
        /// Wraps an existing root part in a new Seabed impl and registers that impl in ImplCache
        /// before returning it.
        /// </summary>
        protected override IImplGlobalCatalog MakeNewImpl(IDictionaryObjectEx rootPart) {
            IImplGlobalCatalog obj = new GlobalCatalogSeabedImpl(this.Cache, this, this.DataSource, (IDictionaryObject)rootPart);
            base.ImplCache.Register(obj);
            GlobalCatalog facade = Host.Admin.ToFacade<GlobalCatalog>(obj);
            return obj;
        }

        /// <summary>
        /// Returns a new QueryProcessor on every call, bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes in two stages. Short-circuit evaluation means the Seabed impl's own Delete runs
        /// only when IsGood is true, and the base removal runs only if that Delete returns true.
        /// Any failure returns false without calling the base. The cast throws InvalidCastException
        /// for an impl that is not a GlobalCatalogSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplGlobalCatalog impl) {
            if (impl.IsGood && ((GlobalCatalogSeabedImpl)impl).Delete()) {
                return base.DeleteImpl(impl);
            }
            return false;
        }
    }
}
