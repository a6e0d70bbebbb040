/*
 * Builds query predicate nodes that filter Model rows by three columns: a reference to a De Waard
 * corrosion model compared as an integer, a double constant, and an ErosionModel value compared as
 * text. Each method reads one operator from its field of ModelAccessor.QueryCriteria. It resolves
 * the entity and table reference, then asks StarfishQueryFactory for either a unary null-check
 * predicate or a binary predicate with a parameter placeholder. A binary placeholder takes its
 * index from parameterBindings.Count just before its value is appended, so the shared list must
 * grow exactly in step with the placeholders. Operators a method does not handle give null instead
 * of a node.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using JetBrains.Annotations;
    
    
    public partial class ModelSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplModel>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem> {
        
        /// <summary>
        /// The query processor class for Model
        /// </summary>
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor {
            
            /// <summary>
            /// Adapter generated predicate expression node to fetch entities by attribute defaultDeWaardCorrosionModel.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDefaultDeWaardCorrosionModel(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // The entity definition is looked up once and reused by every branch below, both
                // for the attribute lookup and for building the table reference.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition modelEntityDefinition = this.Model.GetEntity(dh17u8.mf5ztghr("", 23221));
                // The table reference pairs the entity definition with the alias string returned
                // by dh17u8.mf5ztghr; the same alias arguments appear in all three methods, so
                // predicates built by them refer to one table reference name.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference modelTableReference = this.GetSimpleTableReference(dh17u8.mf5ztghr("ӲӏӏӔ", 1184), modelEntityDefinition);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel expressionModel = this.Model;
                // Null checks need no value, so this branch builds a unary predicate and leaves
                // parameterBindings untouched; the next placeholder index created anywhere stays
                // the same.
                if ((criteria.DefaultDeWaardCorrosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL)) {
                    return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelEntityDefinition.GetAttribute(dh17u8.mf5ztghr("⡀⡡⡢⡥⡱⡨⡰⡀⡡⡓⡥⡥⡶⡠⡇⡫⡶⡶⡫⡷⡭⡉⡫⡠⡡⡨⡛⡍⡠", 10244)), modelTableReference))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL);
                }
                // Same shape as the IS_NULL branch with the opposite operator; again nothing is
                // bound.
                if ((criteria.DefaultDeWaardCorrosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)) {
                    return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelEntityDefinition.GetAttribute(dh17u8.mf5ztghr("⡀⡡⡢⡥⡱⡨⡰⡀⡡⡓⡥⡥⡶⡠⡇⡫⡶⡶⡫⡷⡭⡉⡫⡠⡡⡨⡛⡍⡠", 10244)), modelTableReference))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL);
                }
                // The placeholder is typed INTEGER because the criterion's entity is compared
                // through an integer read from its root part, not as an object.
                if ((criteria.DefaultDeWaardCorrosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO)) {
                    // The placeholder index is read from parameterBindings.Count before the Add
                    // below, so it points at the slot the value is about to fill: with two
                    // bindings already present, the placeholder gets index 2 and the value lands
                    // at position 2.
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelEntityDefinition.GetAttribute(dh17u8.mf5ztghr("⡀⡡⡢⡥⡱⡨⡰⡀⡡⡓⡥⡥⡶⡠⡇⡫⡶⡶⡫⡷⡭⡉⡫⡠⡡⡨⡛⡍⡠", 10244)), modelTableReference))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))));
                    // The criterion value is converted with ToImpl to
                    // DeWaardCorrosionModelSeabedImpl, its root part is requested with the
                    // CreateIfAbsent option, and one integer field of that part becomes the single
                    // bound value.
                    parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.DefaultDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateIfAbsent).GetInt(dh17u8.mf5ztghr("ٌ١", 1541)))));
                    return predicateNode;
                }
                // Identical to the EQUAL_TO branch except for the operator; the placeholder index
                // and bound value are produced the same way.
                if ((criteria.DefaultDeWaardCorrosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO)) {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelEntityDefinition.GetAttribute(dh17u8.mf5ztghr("⡀⡡⡢⡥⡱⡨⡰⡀⡡⡓⡥⡥⡶⡠⡇⡫⡶⡶⡫⡷⡭⡉⡫⡠⡡⡨⡛⡍⡠", 10244)), modelTableReference))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))));
                    parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.DefaultDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateIfAbsent).GetInt(dh17u8.mf5ztghr("ٌ١", 1541)))));
                    return predicateNode;
                }
                // IN still creates one placeholder, whose single bound value may be an array; how
                // the array is expanded into a list is left to the query factory.
                if ((criteria.DefaultDeWaardCorrosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN)) {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelEntityDefinition.GetAttribute(dh17u8.mf5ztghr("⡀⡡⡢⡥⡱⡨⡰⡀⡡⡓⡥⡥⡶⡠⡇⡫⡶⡶⡫⡷⡭⡉⡫⡠⡡⡨⡛⡍⡠", 10244)), modelTableReference))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))));
                    // When a set of values is given, the array form is bound; otherwise the branch
                    // falls back to the singleton value, so exactly one binding is added either
                    // way and the placeholder index stays aligned.
                    if ((criteria.DefaultDeWaardCorrosionModel.SetConstraintValues != null)) {
                        // The array length equals the set count, so an empty set binds an empty
                        // integer array rather than null.
                        int[] corrosionModelIntValues = new int[criteria.DefaultDeWaardCorrosionModel.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.DefaultDeWaardCorrosionModel.SetConstraintValues.Count; index++) {
                            // Each set element goes through the same ToImpl, GetRootPart and
                            // GetInt chain as the singleton case; with three entities in the set,
                            // the array holds their three integers in set order.
                            corrosionModelIntValues[index] = this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.DefaultDeWaardCorrosionModel.SetConstraintValues[index]).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateIfAbsent).GetInt(dh17u8.mf5ztghr("ٌ١", 1541));
                        }
                        // The whole array is wrapped in one value operand, matching the single
                        // placeholder created above.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(corrosionModelIntValues)));
                    }
                    else {
                        // With no set supplied, IN is bound to the singleton's integer alone, so
                        // it behaves like a one-element list.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.DefaultDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateIfAbsent).GetInt(dh17u8.mf5ztghr("ٌ١", 1541)))));
                    }
                    return predicateNode;
                }
                // NOT_IN mirrors the IN branch step for step, including the fallback to the
                // singleton value when no set is given.
                if ((criteria.DefaultDeWaardCorrosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN)) {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelEntityDefinition.GetAttribute(dh17u8.mf5ztghr("⡀⡡⡢⡥⡱⡨⡰⡀⡡⡓⡥⡥⡶⡠⡇⡫⡶⡶⡫⡷⡭⡉⡫⡠⡡⡨⡛⡍⡠", 10244)), modelTableReference))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0))));
                    // As with IN, one binding is added on both paths so later placeholder indexes
                    // remain correct.
                    if ((criteria.DefaultDeWaardCorrosionModel.SetConstraintValues != null)) {
                        int[] corrosionModelIntValues = new int[criteria.DefaultDeWaardCorrosionModel.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.DefaultDeWaardCorrosionModel.SetConstraintValues.Count; index++) {
                            // Integers are collected in the set's own order; the result does not
                            // depend on that order.
                            corrosionModelIntValues[index] = this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.DefaultDeWaardCorrosionModel.SetConstraintValues[index]).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateIfAbsent).GetInt(dh17u8.mf5ztghr("ٌ١", 1541));
                        }
                        // The integer array is bound as one value for the single NOT_IN
                        // placeholder.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(corrosionModelIntValues)));
                    }
                    else {
                        // Without a set, the singleton's integer is bound instead.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.DefaultDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateIfAbsent).GetInt(dh17u8.mf5ztghr("ٌ١", 1541)))));
                    }
                    // Every handled operator returns from inside its branch, so control reaches
                    // the final return only for other operators.
                    return predicateNode;
                }
                // Operators other than the six checked above, such as BETWEEN, produce no node and
                // add no binding.
                return null;
            }
            
            /// <summary>
            /// Adapter generated predicate expression node to fetch entities by attribute defaultErosionalVelocityConstant.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDefaultErosionalVelocityConstant(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // predicateNode stays null unless a branch below assigns it, which is what the
                // BETWEEN path returns.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional predicateNode = null;
                // Unlike the first method, the entity definition is not kept in a local;
                // attributes are later read through the table reference's QueryEntity.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference modelTableReference = this.GetSimpleTableReference(dh17u8.mf5ztghr("ӲӏӏӔ", 1184), this.Model.GetEntity(dh17u8.mf5ztghr("", 23221)));
                // Both null checks share one branch because the criteria's operator is passed
                // straight to CreatePredicate instead of being named in the call.
                if (((criteria.DefaultErosionalVelocityConstant.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.DefaultErosionalVelocityConstant.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    // No value is needed for a null check, so parameterBindings is left unchanged.
                    predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelTableReference.QueryEntity.GetAttribute(dh17u8.mf5ztghr("⪐⪱⪲⪵⪡⪸⪠⪑⪦⪻⪧⪽⪻⪺⪵⪸⪂⪱⪸⪻⪷⪽⪗⪻⪺⪧⪠⪵⪺⪠", 10964)), modelTableReference))), criteria.DefaultErosionalVelocityConstant.Operator);
                    return predicateNode;
                }
                else {
                    // BETWEEN and NOT_BETWEEN would need two values; they skip node creation, and
                    // the outer return hands back null without binding anything.
                    if (((criteria.DefaultErosionalVelocityConstant.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                                && (criteria.DefaultErosionalVelocityConstant.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                        // Any remaining operator is passed through unchanged to
                        // CreateBinaryPredicate with a DOUBLE placeholder whose index is the
                        // current binding count, taken before the value is added.
                        predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelTableReference.QueryEntity.GetAttribute(dh17u8.mf5ztghr("⪐⪱⪲⪵⪡⪸⪠⪑⪦⪻⪧⪽⪻⪺⪵⪸⪂⪱⪸⪻⪷⪽⪗⪻⪺⪧⪠⪵⪺⪠", 10964)), modelTableReference))), criteria.DefaultErosionalVelocityConstant.Operator, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, dh17u8.mf5ztghr("ꙴꙿꙥ꙲꙼ꙵ", 42544)))));
                        // A non-null set is bound as one array value; otherwise the singleton
                        // double is bound, so each path adds exactly one binding for the one
                        // placeholder.
                        if ((criteria.DefaultErosionalVelocityConstant.SetConstraintValues != null)) {
                            // The set is cast directly to a double array and bound as a single
                            // value operand.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.DefaultErosionalVelocityConstant.SetConstraintValues)))));
                        }
                        else {
                            // The singleton double is bound as is, with no conversion.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DefaultErosionalVelocityConstant.SingletonConstraintValue)));
                        }
                        // The node returned here is the binary predicate whose value binding was
                        // just appended.
                        return predicateNode;
                    }
                    // Reached only for BETWEEN and NOT_BETWEEN, where predicateNode is still null.
                    return predicateNode;
                }
            }
            
            /// <summary>
            /// Adapter generated predicate expression node to fetch entities by attribute defaultErosionModel.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDefaultErosionModel(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // As in the previous method, null here is the result for the range operators.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional predicateNode = null;
                // The table reference is built from the same alias and entity arguments used
                // above, so all three predicates are tied to the same table reference name.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference modelTableReference = this.GetSimpleTableReference(dh17u8.mf5ztghr("ӲӏӏӔ", 1184), this.Model.GetEntity(dh17u8.mf5ztghr("", 23221)));
                // Null checks share one branch and forward the criteria's operator to
                // CreatePredicate without creating a placeholder.
                if (((criteria.DefaultErosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.DefaultErosionModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    // No binding is added, so the next placeholder index is unchanged.
                    predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelTableReference.QueryEntity.GetAttribute(dh17u8.mf5ztghr("⤏⤮⤭⤪⤾⤧⤿⤎⤹⤤⤸⤢⤤⤥⤆⤤⤯⤮⤧", 10571)), modelTableReference))), criteria.DefaultErosionModel.Operator);
                    return predicateNode;
                }
                else {
                    // The range operators are excluded here and fall through to return null, as in
                    // the erosional velocity method.
                    if (((criteria.DefaultErosionModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                                && (criteria.DefaultErosionModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                        // The placeholder is typed NVARCHAR because ErosionModel values are stored
                        // and compared as strings.
                        predicateNode = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelTableReference.QueryEntity.GetAttribute(dh17u8.mf5ztghr("⤏⤮⤭⤪⤾⤧⤿⤎⤹⤤⤸⤢⤤⤥⤆⤤⤯⤮⤧", 10571)), modelTableReference))), criteria.DefaultErosionModel.Operator, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("", 56119)))));
                        // A set is converted element by element into a string array; without one,
                        // the singleton is converted, and either way only one binding is added.
                        if ((criteria.DefaultErosionModel.SetConstraintValues != null)) {
                            string[] modelStringValues = new string[criteria.DefaultErosionModel.SetConstraintValues.Count];
                            // The set is cast to List of ErosionModel so that elements can be read
                            // by index in the loop below.
                            System.Collections.Generic.List<ErosionModel> singletonConstraintValues = ((System.Collections.Generic.List<ErosionModel>)(criteria.DefaultErosionModel.SetConstraintValues));
                            for (int index = 0; (index < criteria.DefaultErosionModel.SetConstraintValues.Count); index = (index + 1)) {
                                // ModelSeabedImpl.ConvertToString turns each ErosionModel into its
                                // stored string form. With two models in the set, the array holds
                                // their two strings in set order.
                                modelStringValues[index] = ModelSeabedImpl.ConvertToString(singletonConstraintValues[index]);
                            }
                            // The string array is bound as one value operand for the single
                            // placeholder.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(modelStringValues)));
                        }
                        else {
                            // The singleton ErosionModel goes through the same ConvertToString, so
                            // a single value compares in the same form as set elements.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.DefaultErosionModel.SingletonConstraintValue))));
                        }
                        // The binary predicate is returned after its string value has been bound.
                        return predicateNode;
                    }
                    // Reached only for BETWEEN and NOT_BETWEEN, returning the initial null with no
                    // binding added.
                    return predicateNode;
                }
            }
        }
    }
}
