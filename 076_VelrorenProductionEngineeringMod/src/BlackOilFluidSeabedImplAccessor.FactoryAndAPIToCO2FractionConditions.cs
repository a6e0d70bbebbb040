/*
 * Creates and deletes seabed-backed black oil fluid impls, and turns black oil fluid query
 * criteria into predicates over the Tbl_Entity_Black_Oil_FD table. The three explicit MakeNewImpl
 * members let one accessor serve requests typed as fluid, named item or model item. Each forwards
 * to the accessor's own MakeNewImpl, and new impls from this file are BlackOilFluidSeabedImpl
 * objects sharing the accessor's Cache and DataSource. PrimeRelationship preloads three
 * relationships by name and hands any other name to the base class. Each criterion method of the
 * nested QueryProcessor builds one predicate. When that predicate takes a value, the method reads
 * parameterBindings.Count for the parameter index and then appends the value, so the index points
 * at that value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    #region using

    #endregion using

    /// <summary>
    /// 
    /// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for
    /// IImplBlackOilFluid mapped to the Seabed data store.
    /// 
    /// </summary>
    public partial class BlackOilFluidSeabedImplAccessor: ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> {
        #region Factory Methods

            /// <summary>
            /// Explicit implementation for callers holding this accessor as a fluid accessor; it
            /// forwards to the accessor's own MakeNewImpl, so the fluid view gets the same kind of
            /// impl as the other views.
            /// </summary>
            IImplFluid IAbstractEntityImplAccessor<IImplFluid>.MakeNewImpl(IDictionaryObjectEx pairs1) {
                return MakeNewImpl(pairs1);
            }
    
            /// <summary>
            /// Same forwarding for the named item view; the object returned is still the black oil
            /// fluid impl, seen through IImplNamedItem.
            /// </summary>
            IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx pairs1) {
                return MakeNewImpl(pairs1);
            }
    
            /// <summary>
            /// Each new impl receives the accessor's Cache, the accessor itself and its DataSource,
            /// plus the raw initial value pairs unchanged.
            /// </summary>
            protected override IImplBlackOilFluid MakeNewImpl(object[] initValuePairs) {
                return new BlackOilFluidSeabedImpl(Cache, this, DataSource, initValuePairs);
            }
    
            /// <summary>
            /// Same forwarding for the model item view.
            /// </summary>
            IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx pairs1) {
                return MakeNewImpl(pairs1);
            }
    
            /// <summary>
            /// Supplies the nested QueryProcessor below, so queries built through this accessor use
            /// its black oil table and column mapping.
            /// </summary>
            protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
                return new QueryProcessor(metaModel);
            }
        
        #endregion

        #region Delete

            /// <summary>
            /// Short-circuit order matters: an impl that is not good is left untouched, and base
            /// removal runs only after the seabed impl's own Delete reports success. The cast
            /// expects a BlackOilFluidSeabedImpl, which is the type MakeNewImpl creates.
            /// </summary>
            public override bool DeleteImpl(IImplBlackOilFluid impl) {
                return impl.IsGood && ((BlackOilFluidSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
            }
        
        #endregion

        #region Prime XXX_fetch

            /// <summary>
            /// Matches the exact relationship name, each ending in _fetch, and preloads the related
            /// objects for all given fluids in one call. It passes the relationship property name
            /// and a mapping name, such as the BlackOilCalibration_ID column for
            /// calibrationData_fetch, along with the requested property names.
            /// </summary>
            public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplBlackOilFluid> objects, string relationshipName, string[] propertyNames) {
                if (relationshipName == "calibrationData_fetch")
                    return PrimeSimpleForwardRelationship<IImplBlackOilCalibration>(objects, "calibrationData", "BlackOilCalibration_ID", propertyNames);
                else if (relationshipName == "emulsionCollection_fetch")
                    return PrimeSimpleForwardRelationship<IImplEmulsionCollection>(objects, "emulsionCollection", "EmulsionCollectionSeabed", propertyNames);
                else if (relationshipName == "thermalData_fetch")
                    return PrimeSimpleForwardRelationship<IImplBlackOilThermalData>(objects, "thermalData", "BlackOilThermalDataSeabed", propertyNames);
                // Any relationship name not matched above goes to the base class unchanged.
                return base.PrimeRelationship(objects, relationshipName, propertyNames);
            }
        
        #endregion

        #region Query Implementation
        
            /// <summary>
            /// Static, so a single instance wrapping the seabed entity name is shared by every
            /// accessor.
            /// </summary>
            private static StringDataModelType dataModelType = new StringDataModelType("BlackOilFluidSeabed");

            internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor {
                /// <summary>
                /// Only passes the meta model on to the fluid seabed query processor it extends.
                /// </summary>
                public QueryProcessor(IModel metaModel) : base(metaModel) { }
        
                /// <summary>
                /// Same entity name that the criterion methods below look up with Model.GetEntity.
                /// </summary>
                protected override string RootEntityTypeName { get { return "BlackOilFluidSeabed"; } }
        
                /// <summary>
                /// Builds the predicate for the API criterion on the API__ column. Null tests take
                /// no parameter. The other operators, except the two range forms, compare the
                /// column with one double parameter that the value appended next fills.
                /// </summary>
                protected IConditional GetAPI(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                    IConditional predicate = null;
                    // The table reference is resolved on each call, and the same reference is
                    // given to the attribute operand so the column is tied to this table.
                    ISimpleTableReference tableReference = GetSimpleTableReference("Tbl_Entity_Black_Oil_FD", Model.GetEntity("BlackOilFluidSeabed"));
                    // IS_NULL and IS_NOT_NULL pass their own operator straight through and bind no
                    // value, leaving parameterBindings unchanged.
                    if (criteria.API.Operator == PredicateOperator.IS_NULL || criteria.API.Operator == PredicateOperator.IS_NOT_NULL)  {
                        predicate = StarfishQueryFactory.CreatePredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    tableReference.QueryEntity.GetAttribute("API__"),
                                    tableReference
                                ),
                                criteria.API.Operator
                            );
                        return predicate;
                    }
                    else if (!(criteria.API.Operator == PredicateOperator.BETWEEN || criteria.API.Operator == PredicateOperator.NOT_BETWEEN)) {
                        // Index example: with two bindings already in the list, the parameter gets
                        // index 2 and the Add below puts the value at position 2. Appending before
                        // creating the operand would shift the index by one.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    tableReference.QueryEntity.GetAttribute("API__"),
                                    tableReference
                                ),
                                criteria.API.Operator,
                                StarfishQueryFactory.CreateParameterOperand
                                (
                                    parameterBindings.Count,
                                    QueryDataTypes.DOUBLE,
                                    "Apidblz"
                                )
                            );
        
                        // A set of values, as used by IN or NOT_IN, is bound as a single double
                        // array value; otherwise the singleton constraint value is bound.
                        if(criteria.API.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                    (
                                        StarfishQueryFactory.CreateDataValue((double [])criteria.API.SetConstraintValues)
                                    ));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                (
                                    StarfishQueryFactory.CreateDataValue(criteria.API.SingletonConstraintValue)
                                ));
                        }
                        return predicate;
                    }
                    // Reached only for BETWEEN and NOT_BETWEEN, with predicate still null.
                    return predicate;
                }
        
                /// <summary>
                /// Builds the predicate for the calibration relationship on the
                /// BlackOilCalibration_ID column. The constraint values are domain objects rather
                /// than numbers, so each is mapped to its BlackOilCalibrationSeabedImpl, and the
                /// ndbid integer from that impl's root part is bound in its place.
                /// </summary>
                protected IConditional GetCalibrationData(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                    IEntityDefinition blackOilFluidSeabedEntity = Model.GetEntity("BlackOilFluidSeabed");
                    ISimpleTableReference tableReference = GetSimpleTableReference("Tbl_Entity_Black_Oil_FD", blackOilFluidSeabedEntity);
        
                    // The null tests only ask whether a calibration is linked, so they take no
                    // parameter and add no binding.
                    if (criteria.CalibrationData.Operator == PredicateOperator.IS_NULL) {
                        return StarfishQueryFactory.CreatePredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    blackOilFluidSeabedEntity.GetAttribute("BlackOilCalibration_ID"),
                                    tableReference
                                ),
                                PredicateOperator.IS_NULL
                            );
                    }
                    else if (criteria.CalibrationData.Operator == PredicateOperator.IS_NOT_NULL) {
                        return StarfishQueryFactory.CreatePredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    blackOilFluidSeabedEntity.GetAttribute("BlackOilCalibration_ID"),
                                    tableReference
                                ),
                                PredicateOperator.IS_NOT_NULL
                            );
                    }
                    else if (criteria.CalibrationData.Operator == PredicateOperator.EQUAL_TO) {
                        // Integer parameter whose index is the binding count before the Add below,
                        // so it refers to the calibration ID appended next.
                        IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    blackOilFluidSeabedEntity.GetAttribute("BlackOilCalibration_ID"),
                                    tableReference
                                ),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateParameterOperand
                                (
                                    parameterBindings.Count,
                                    QueryDataTypes.INTEGER,
                                    "BlackOilCalibrationSeabedID",
                                    0
                                )
                            );
                        // The singleton value is cast to IDomainObject and converted to its seabed
                        // impl, and the root part's ndbid becomes the bound integer.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                            (
                                 StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilCalibrationSeabedImpl>((IDomainObject)criteria.CalibrationData.SingletonConstraintValue).GetRootPart().GetInt("ndbid"))
                            ));
                        return predicate;
                    }
                    else if (criteria.CalibrationData.Operator == PredicateOperator.NOT_EQUAL_TO) {
                        // Same steps as EQUAL_TO, with the comparison reversed.
                        IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    blackOilFluidSeabedEntity.GetAttribute("BlackOilCalibration_ID"),
                                    tableReference
                                ),
                                PredicateOperator.NOT_EQUAL_TO,
                                StarfishQueryFactory.CreateParameterOperand
                                (
                                    parameterBindings.Count,
                                    QueryDataTypes.INTEGER,
                                    "BlackOilCalibrationSeabedID",
                                    0
                                )
                            );
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                            (
                                 StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilCalibrationSeabedImpl>((IDomainObject)criteria.CalibrationData.SingletonConstraintValue).GetRootPart().GetInt("ndbid"))
                            ));
                        return predicate;
                    }
                    else if (criteria.CalibrationData.Operator == PredicateOperator.IN) {
                        // IN compares the column against one parameter that may hold a whole array
                        // of IDs.
                        IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    blackOilFluidSeabedEntity.GetAttribute("BlackOilCalibration_ID"),
                                    tableReference
                                ),
                                PredicateOperator.IN,
                                StarfishQueryFactory.CreateParameterOperand
                                (
                                    parameterBindings.Count,
                                    QueryDataTypes.INTEGER,
                                    "BlackOilCalibrationSeabedID",
                                    0
                                )
                            );
        
                        // For a set, the calibrations are converted in list order into an int
                        // array bound as one value; for example, three calibrations whose ndbid
                        // values are 4, 9 and 12 bind the array {4, 9, 12}.
                        if(criteria.CalibrationData.SetConstraintValues != null) {
                            int [] tempIDS = new int[criteria.CalibrationData.SetConstraintValues.Count];
                            for (int i = 0 ; i < criteria.CalibrationData.SetConstraintValues.Count ; ++i) {
                                tempIDS[i] = ToImpl<BlackOilCalibrationSeabedImpl>((IDomainObject)((IList<BlackOilCalibration>)criteria.CalibrationData.SetConstraintValues)[i]).GetRootPart().GetInt("ndbid");
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                    (
                                        StarfishQueryFactory.CreateDataValue(tempIDS)
                                    ));
                        }
                        else {
                            // Without a set, IN binds the singleton constraint value the same way
                            // EQUAL_TO does.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                (
                                     StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilCalibrationSeabedImpl>((IDomainObject)criteria.CalibrationData.SingletonConstraintValue).GetRootPart().GetInt("ndbid"))
                                ));
                        }
                        return predicate;
                    }
                    else if (criteria.CalibrationData.Operator == PredicateOperator.NOT_IN) {
                        // NOT_IN mirrors IN, including the set or singleton choice below.
                        IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    blackOilFluidSeabedEntity.GetAttribute("BlackOilCalibration_ID"),
                                    tableReference
                                ),
                                PredicateOperator.NOT_IN,
                                StarfishQueryFactory.CreateParameterOperand
                                (
                                    parameterBindings.Count,
                                    QueryDataTypes.INTEGER,
                                    "BlackOilCalibrationSeabedID",
                                    0
                                )
                            );
        
                        // A set becomes one int array of ndbid values, built in list order.
                        if(criteria.CalibrationData.SetConstraintValues != null) {
                            int [] tempIDS = new int[criteria.CalibrationData.SetConstraintValues.Count];
                            for (int i = 0 ; i < criteria.CalibrationData.SetConstraintValues.Count ; ++i) {
                                tempIDS[i] = ToImpl<BlackOilCalibrationSeabedImpl>((IDomainObject)((IList<BlackOilCalibration>)criteria.CalibrationData.SetConstraintValues)[i]).GetRootPart().GetInt("ndbid");
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                    (
                                        StarfishQueryFactory.CreateDataValue(tempIDS)
                                    ));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                (
                                     StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilCalibrationSeabedImpl>((IDomainObject)criteria.CalibrationData.SingletonConstraintValue).GetRootPart().GetInt("ndbid"))
                                ));
                        }
                        return predicate;
                    }
                    // Only the six operators handled above build a predicate; any other operator
                    // returns null and adds no binding.
                    return null;
                }
        
                /// <summary>
                /// Builds the predicate for the CO2 fraction criterion on the CO2Frac column,
                /// following the same steps as GetAPI. Null tests build a predicate without a
                /// parameter, single-operand comparisons use one double parameter, and BETWEEN and
                /// NOT_BETWEEN yield null.
                /// </summary>
                protected IConditional GetCO2Fraction(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                    IConditional predicate = null;
                    ISimpleTableReference tableReference = GetSimpleTableReference("Tbl_Entity_Black_Oil_FD", Model.GetEntity("BlackOilFluidSeabed"));
                    // Null tests reuse the criterion's own operator and leave parameterBindings
                    // unchanged.
                    if (criteria.CO2Fraction.Operator == PredicateOperator.IS_NULL || criteria.CO2Fraction.Operator == PredicateOperator.IS_NOT_NULL)  {
                        predicate = StarfishQueryFactory.CreatePredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    tableReference.QueryEntity.GetAttribute("CO2Frac"),
                                    tableReference
                                ),
                                criteria.CO2Fraction.Operator
                            );
                        return predicate;
                    }
                    else if (!(criteria.CO2Fraction.Operator == PredicateOperator.BETWEEN || criteria.CO2Fraction.Operator == PredicateOperator.NOT_BETWEEN)) {
                        // The parameter index is taken from the binding count before the value is
                        // appended below, which keeps the index and the value's position equal.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate
                            (
                                StarfishQueryFactory.CreateAttributeOperand
                                (
                                    tableReference.QueryEntity.GetAttribute("CO2Frac"),
                                    tableReference
                                ),
                                criteria.CO2Fraction.Operator,
                                StarfishQueryFactory.CreateParameterOperand
                                (
                                    parameterBindings.Count,
                                    QueryDataTypes.DOUBLE,
                                    "Apidblz"
                                )
                            );
        
                        // A set is bound as one double array value; otherwise the singleton
                        // constraint value is bound.
                        if(criteria.CO2Fraction.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                    (
                                        StarfishQueryFactory.CreateDataValue((double [])criteria.CO2Fraction.SetConstraintValues)
                                    ));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand
                                (
                                    StarfishQueryFactory.CreateDataValue(criteria.CO2Fraction.SingletonConstraintValue)
                                ));
                        }
                        return predicate;
                    }
                    // Reached only for BETWEEN and NOT_BETWEEN, with predicate still null.
                    return predicate;
                }
            }
        
        #endregion
    }
}
