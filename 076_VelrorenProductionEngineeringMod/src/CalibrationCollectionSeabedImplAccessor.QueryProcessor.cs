/*
 * Turns calibration collection query criteria into Seabed query conditions. MakeQueryFromCriteria
 * adds a point-type predicate when that criterion has an operator and throws NotSupportedException
 * for any ordering on point type or points. It then lets the base processor add its own conditions
 * and sets the part0 table reference. Parameter operands are numbered by the current count of
 * parameterBindings, so each value must be appended right after its predicate is built to keep the
 * positions aligned.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    public partial class CalibrationCollectionSeabedImplAccessor {

    /// <summary>
    /// Query processor for the calibration collection root entity, built on the model item
    /// processor.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor {

        // Methods
        public QueryProcessor(IModel metaModel) : base(metaModel) {
        }

        /// <summary>
        /// Names the entity that the base processor treats as the query root.
        /// </summary>
        protected override string RootEntityTypeName {
            get { return CalibrationCollection.EntityTypeName; }
        }

        /// <summary>
        /// Returns the shared one-element array that holds only the calibration collection type, so
        /// no other subtypes are queried; callers must not modify the array.
        /// </summary>
        protected override string[] GetConcreteSubtypeNames() {
            return ms_ConcreteSubtypeNames;
        }

        /// <summary>
        /// Always yields null, so for a Points criterion with an operator, AddIfNonNull adds
        /// nothing.
        /// </summary>
        protected IConditional GetPoints(CalibrationCollectionAccessor.QueryCriteria criteria,
            IList<IValueOperand> parameterBindings) {
            IEntityDefinition queryEntity = this.Model.GetEntity(CalibrationCollection.EntityTypeName);
            ISimpleTableReference partTableRef = GetSimpleTableReference(EntityWithPartNames.CalibrationCollection_part0, queryEntity);
            return null;
        }

        /// <summary>
        /// Builds the point-type predicate in one of three ways. IS_NULL and IS_NOT_NULL produce a
        /// unary predicate with no parameter. BETWEEN and NOT_BETWEEN return null, so no condition
        /// is added. Any other operator produces a binary predicate against an NVARCHAR parameter.
        /// </summary>
        protected IConditional GetPointType(CalibrationCollectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
            IConditional conditional = null;
            ISimpleTableReference tableRef0 = GetSimpleTableReference(EntityWithPartNames.CalibrationCollection_part0,
                this.Model.GetEntity(CalibrationCollection.EntityTypeName));
            if (criteria.PointType.Operator == PredicateOperator.IS_NULL || criteria.PointType.Operator == PredicateOperator.IS_NOT_NULL) {
                conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                    tableRef0.QueryEntity.GetAttribute(CalibrationCollection.CalibrationCollectionSeabed_PointType_DOG_Element),
                        tableRef0), criteria.PointType.Operator);
                return conditional;
            }
            if (criteria.PointType.Operator != PredicateOperator.BETWEEN && criteria.PointType.Operator != PredicateOperator.NOT_BETWEEN) {
                // The parameter index is read before the value is added. With three bindings
                // already present, this predicate refers to index 3, and the Add below fills that
                // slot.
                conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                    tableRef0.QueryEntity.GetAttribute(CalibrationCollection.CalibrationCollectionSeabed_PointType_DOG_Element),
                        tableRef0), criteria.PointType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.NVARCHAR, EntityWithPartNames.CalibrationCollection_part0));
                // A set constraint is bound as one array of strings, each converted with the same
                // ConvertToString used for single values. The cast requires the set to be a List
                // of CalibrationPointDataType; any other collection type throws
                // InvalidCastException.
                if (criteria.PointType.SetConstraintValues != null) {
                    string[] strArray = new string[criteria.PointType.SetConstraintValues.Count];
                    var list = (List<CalibrationPointDataType>)criteria.PointType.SetConstraintValues;
                    for (int i = 0; i < criteria.PointType.SetConstraintValues.Count; i++) {
                        strArray[i] = CalibrationCollectionSeabedImpl.ConvertToString(list[i]);
                    }
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(strArray)));
                    return conditional;
                }
                // Without a set, the single constraint value is converted and bound as one scalar
                // parameter.
                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                    AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                    CalibrationCollectionSeabedImpl.ConvertToString(criteria.PointType.SingletonConstraintValue))));
            }
            return conditional;
        }

        /// <summary>
        /// The primary key is a single operand: the Id element on the part0 table.
        /// </summary>
        public override IOperand[] GetPrimaryKeyAttributes() {
            IEntityDefinition queryEntity = this.Model.GetEntity(CalibrationCollection.EntityTypeName);
            return new IOperand[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                queryEntity.GetAttribute(CalibrationCollection.CalibrationCollectionSeabed_Id_DOG_Element), GetSimpleTableReference(
                EntityWithPartNames.CalibrationCollection_part0, queryEntity)) };
        }

        /// <summary>
        /// Point-type conditions and their bindings are added before the base processor adds its
        /// own, so the point-type parameters take the lowest indices. The result is whatever the
        /// base processor returns.
        /// </summary>
        public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
            IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
            IStructuredQueryFactory factory = new StructuredQueryFactory();
            CalibrationCollectionAccessor.QueryCriteria criteria = (CalibrationCollectionAccessor.QueryCriteria)xcriteria;
            bool flag = true;
            if (criteria.PointType != null) {
                if (!(criteria.PointType.Operator == null)) {
                    base.AddIfNonNull(conditions, this.GetPointType(criteria, parameterBindings));
                }
                // A non-zero ordering on point type is rejected rather than ignored, even after
                // its condition has already been added to the list.
                if (criteria.PointType.Ordering != 0) {
                    throw new NotSupportedException();
                }
            }
            if (criteria.Points != null) {
                if (!(criteria.Points.Operator == null)) {
                    base.AddIfNonNull(conditions, this.GetPoints(criteria, parameterBindings));
                }
                // The same rule applies to points: any ordering on points throws
                // NotSupportedException.
                if (criteria.Points.Ordering != 0) {
                    throw new NotSupportedException();
                }
            }
            flag = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            // The part0 table reference is set by indexer after the base call, so it replaces any
            // existing entry under that name.
            base.TableReferences[EntityWithPartNames.CalibrationCollection_part0] = 
                AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
                this.Model.GetEntity(CalibrationCollection.EntityTypeName), EntityWithPartNames.CalibrationCollection_part0);
            IEntityDefinition queryEntity = this.Model.GetEntity(CalibrationCollection.EntityTypeName);
            ISimpleTableReference partTableRef = base.GetSimpleTableReference(EntityWithPartNames.CalibrationCollection_part0, queryEntity);
            return flag;
        }

        // Fields
        static string[] ms_ConcreteSubtypeNames = new string[] { CalibrationCollection.EntityTypeName };
    }

    }
}
