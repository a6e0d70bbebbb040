using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl
{
    // <summary>
    // Factory that creates structured query objects.
    // </summary>
    //
    public class StructuredQueryFactory : IStructuredQueryFactory
    {
        // <summary>
        // Default constructor.
        // </summary>
        //
        public StructuredQueryFactory()
        {
        }


        #region IStructuredQueryFactory Members

        public string ROOT_TABLE_LABEL
        {
            get { return "ROOT_TABLE_LABEL"; }
        }

        /// <summary>
        /// Creates a Delete query object.
        /// </summary>
        /// <param name="entity">entityDefinition whose data will be deleted</param>
        /// <param name="conditional">conditional for the delete</param>
        /// <returns>the Delete query</returns>
        /// <example>
        /// For example to call the method with conditional, 
        /// <blockquote> conditional = DataModel.Well.WellName.Conditional(op, arg1) </blockquote>
        /// </example>
        public IDeleteQuery CreateDeleteQuery(IEntityDefinition entity, IConditional conditional)
        {
            return new DeleteQuery(entity,conditional);
        }

        /// <summary>
        /// Creates a value operand containing a "null" value of a given type.
        /// </summary>
        /// <param name="dataValueType">the data type name</param>
        /// <returns>a null value operand</returns>
        public IDataValue CreateNullDataValue(string dataValueType)
        {
            // The type name is mapped to a query data type first, because DataValue is built from
            // a QueryDataTypes value and not from a name.
            QueryDataTypes queryDataType = GetQueryDataType(dataValueType);

            // The wrapped object is null, not DBNull. The null check in UpdateQuery.GetSql looks
            // at bound values for DBNull, so it will not treat this value as null.
            IDataValue rval = new DataValue(queryDataType,null);

            return rval;

        }

        /// <summary>
        /// Create an operand representing an attribute in a particular entity definition.
        /// </summary>
        /// 
        /// <param name="entityDefinition">the entity definition the attribute is in</param>
        /// <param name="attributeDefinition">the attribute in the entity definition</param>
        /// 
        /// <returns>attribute operand representing the entity.attribute pair</returns>
        ///
        /// <example>To get the well name of wells
        /// <blockquote> operand = DataModel.Well.WellName </blockquote>
        /// </example>
        public IAttributeOperand CreateAttributeOperand(IEntityDefinition entityDefinition, 
                                                                             IAttributeDefinition attributeDefinition)
        {
            return new AttributeOperand(attributeDefinition,entityDefinition);
        }

        /// <summary>
        /// Create an operand representing an attribute on a particular reference in a particular query.
        /// </summary>
        /// 
        /// <param name="attributeDefinition">the attribute in the entity definition</param>
        /// <param name="simpleTableReference">the table reference the attribute definition will be on</param>
        /// 
        /// <returns>attribute operand representing the table reference.attribute pair</returns>
        ///
        public IAttributeOperand CreateAttributeOperand(IAttributeDefinition attributeDefinition, ISimpleTableReference simpleTableReference)
        {
            return new AttributeOperand(attributeDefinition, simpleTableReference);
        }



        /// <summary>
        /// Create a non-attribute operand housing a USER type (e.g., user attribute).
        /// </summary>
        /// 
        /// <param name="nonAttributeType">specific type of non-attribute operand</param>
        /// 
        /// <returns>operand representing the non-attribute type</returns>
        ///
        /// <example>To get the name of the user who is currently logged in,
        /// <blockquote>
        ///    operand = SecurityQueryFactory.CreateNonAttributeOperand(NonAttributeType.USER);
        /// </blockquote>
        /// </example>
        public INonAttributeOperand CreateNonAttributeOperand(NonAttributeType nonAttributeType)
        {
            return new NonAttributeOperand(nonAttributeType);
        }


        /// <summary>
        /// Creates a data value containing a string.
        /// </summary>
        /// 
        /// <param name="value">the string value</param>
        /// 
        /// <returns>data value containing the string</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(string value_Renamed)
        {
            // Strings are tagged CHAR, so ValueOperand renders them quoted, with embedded single
            // quotes doubled.
            return new DataValue(QueryDataTypes.CHAR, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a Int16 value.
        /// </summary>
        /// 
        /// <param name="value">the Int16 value</param>
        /// 
        /// <returns>data value containing the Int16</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(Int16 value_Renamed)
        {
            return new DataValue(QueryDataTypes.SMALLINT, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of Int16 values.
        /// </summary>
        /// 
        /// <param name="values">the array of Int16 values</param>
        /// 
        /// <returns>data value containing the Int16 array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(Int16[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.SMALLINT_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an arrays.
        /// </summary>
        /// 
        /// <param name="value">the arrays as a object</param>
        /// <param name="queryTypes">the QueryDataTypes type</param>
        /// <param name="dataTypeName">name of native datatype</param>
        /// 
        /// <returns>data value containing the arrays</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(object value_Renamed, QueryDataTypes queryTypes, string dataTypeName)
        {
            // The caller picks the query type; dataTypeName is accepted but not stored. The object
            // must match what ValueOperand expects for that type, for example an IList of int for
            // INTEGER_ARRAY.
            DataValue rval = new DataValue(queryTypes, value_Renamed);
            return rval;
        }


        /// <summary>
        /// Creates a data value containing a Int64 value.
        /// </summary>
        /// 
        /// <param name="value">the Int64 value</param>
        /// 
        /// <returns>data value containing the Int64</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(Int64 value_Renamed)
        {
            return new DataValue(QueryDataTypes.BIGINT, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of Int64 values.
        /// </summary>
        /// 
        /// <param name="values">the array of Int64 values</param>
        /// 
        /// <returns>data value containing the Int64 array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(Int64[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.BIGINT_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a DateTime value.
        /// </summary>
        /// 
        /// <param name="value">the DateTime value</param>
        /// 
        /// <returns>data value containing the DateTime value</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(DateTime value_Renamed)
        {
            // Tagged DATE. ValueOperand renders it as MM/dd/yyyy HH:mm:ss text, wrapped in TO_DATE
            // when the connection type name contains "Oracle".
            return new DataValue(QueryDataTypes.DATE, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of DateTime values.
        /// </summary>
        /// 
        /// <param name="values">the array of DateTime values</param>
        /// 
        /// <returns>data value containing the DateTime array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(DateTime[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.DATE_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a Int32 value.
        /// </summary>
        /// 
        /// <param name="value">the Int32 value</param>
        /// 
        /// <returns>data value containing the Int32</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(Int32 value_Renamed)
        {
            return new DataValue(QueryDataTypes.INTEGER, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of Int32 values.
        /// </summary>
        /// 
        /// <param name="values">the array of Int32 values</param>
        /// 
        /// <returns>data value containing the Int32 array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(Int32[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.INTEGER_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a float value.
        /// </summary>
        /// 
        /// <param name="value">the float value</param>
        /// 
        /// <returns>data value containing the float</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(float value_Renamed)
        {
            return new DataValue(QueryDataTypes.FLOAT, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of float values.
        /// </summary>
        /// 
        /// <param name="values">the array of float values</param>
        /// 
        /// <returns>data value containing the float array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(float[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.FLOAT_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a double value.
        /// </summary>
        /// 
        /// <param name="value">the double value</param>
        /// 
        /// <returns>data value containing the double</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(double value_Renamed)
        {
            return new DataValue(QueryDataTypes.DOUBLE, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of double values.
        /// </summary>
        /// 
        /// <param name="values">the array of double values</param>
        /// 
        /// <returns>data value containing the double array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(double[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.DOUBLE_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a FloatQuantitySeries value.
        /// </summary>
        /// 
        /// <param name="value">the FloatQuantitySeries value</param>
        /// 
        /// <returns>data value containing the FloatQuantitySeries</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(FloatQuantitySeries value_Renamed)
        {
            // No DataValue is built for quantity types. Callers get null back and must check for
            // it before wrapping the result in a ValueOperand.
            return null;
        }

        /// <summary>
        /// Creates a data value containing a FloatQuantity value.
        /// </summary>
        /// 
        /// <param name="value">the FloatQuantity value</param>
        /// 
        /// <returns>data value containing the FloatQuantity</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(FloatQuantity value_Renamed)
        {
            // Returns null, like the other quantity overloads; no FloatQuantity value is carried
            // into the query.
            return null;
        }

        /// <summary>
        /// Creates a data value containing a DoubleQuantitySeries value.
        /// </summary>
        /// 
        /// <param name="value">the DoubleQuantitySeries value</param>
        /// 
        /// <returns>data value containing the DoubleQuantitySeries</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(DoubleQuantitySeries value_Renamed)
        {
            // Returns null; no DoubleQuantitySeries value is carried into the query.
            return null;
        }

        /// <summary>
        /// Creates a data value containing a DoubleQuantity value.
        /// </summary>
        /// 
        /// <param name="value">the DoubleQuantity value</param>
        /// 
        /// <returns>data value containing the DoubleQuantity</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(DoubleQuantity value_Renamed)
        {
            // Returns null; no DoubleQuantity value is carried into the query.
            return null;
        }

        /// <summary>
        /// Creates a data value containing a sbyte value.
        /// </summary>
        /// 
        /// <param name="value">the sbyte value</param>
        /// 
        /// <returns>data value containing the sbyte</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(sbyte value_Renamed)
        {
            // Returns null; there is no sbyte mapping among the query data types used by this
            // factory.
            return null;

        }

        /// <summary>
        /// Creates a data value containing a bool value.
        /// </summary>
        /// 
        /// <param name="value">the bool value</param>
        /// 
        /// <returns>data value containing the bool</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(bool value_Renamed)
        {
            return new DataValue(QueryDataTypes.BOOLEAN, value_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of bools values.
        /// </summary>
        /// 
        /// <param name="values">the array of bool values</param>
        /// 
        /// <returns>data value containing the bool array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(bool[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.BOOLEAN_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing an array of string values.
        /// </summary>
        /// 
        /// <param name="values">the array of string values</param>
        /// 
        /// <returns>data value containing the string array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(string[] values_Renamed)
        {
            return new DataValue(QueryDataTypes.STRING_ARRAY, values_Renamed);
        }

        /// <summary>
        /// Creates a data value containing a data key.
        /// </summary>
        /// 
        /// <param name="entity">the data key</param>
        /// 
        /// <returns>data value containing the data key</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(IEntityDefinition entity)
        {
            // The entity itself is stored, and it is rendered by its Name, not as a quoted
            // literal.
            return new DataValue(QueryDataTypes.DATAKEY, entity);
        }

        /// <summary>
        /// Creates a data value containing an array of data keys.
        /// </summary>
        /// 
        /// <param name="entities">the array of data keys</param>
        /// 
        /// <returns>data value containing the data key array</returns>
        IDataValue IStructuredQueryFactory.CreateDataValue(IEntityDefinition[] entities)
        {
            return new DataValue(QueryDataTypes.DATAKEY_ARRAY, entities);
        }

        /// <summary>
        /// Create a join query.
        /// </summary>
        /// 
        /// <param name="primaryEntity">the primary entity in the join</param>
        /// <param name="joinType">the join type (left, inner, outer)</param>
        /// <param name="secondaryEntity">the secondary entity in the join</param>
        /// 
        /// <returns>join object</returns>
        public IJoin CreateJoin(IEntityDefinition primaryEntity, 
                                JoinType          joinType,
                                IEntityDefinition secondaryEntity)
        {
            return new Join(primaryEntity, secondaryEntity, joinType);
        }

        /// <summary>
        /// Creates a joined table reference
        /// </summary>
        /// <param name="joinEntities">One or more entity definitions to join</param>
        /// <returns>Joined table reference</returns>
        public IJoinedTableReference CreateJoinedTableReference(IEntityDefinition[] joinEntities)
        {
            return new JoinedTableReference(joinEntities);
        }

        /// <summary>
        /// Creates a joined table reference
        /// </summary>
        /// <param name="simpleTableReferences">One or more table references to join</param>
        /// <returns>Joined table reference</returns>
        public IJoinedTableReference CreateJoinedTableReference(ISimpleTableReference[] simpleTableReferences)
        {
            return new JoinedTableReference(simpleTableReferences);
        }

        /// <summary>
        /// Creates a joined table reference
        /// </summary>
        /// <param name="left">Left side of the join</param>
        /// <param name="right">Right side of the join</param>
        /// <param name="joinType">The type of join</param>
        /// <param name="relationship">Relationship to use for join</param>
        /// <returns>Joined table reference</returns>
        public IJoinedTableReference CreateJoinedTableReference(ITableReference left, ITableReference right, JoinType joinType, IRelationship relationship)
        {
            return new JoinedTableReference(left, right, joinType, relationship);
        }

        /// <summary>
        /// Creates a joined table reference
        /// </summary>
        /// <param name="left">Left side of the join</param>
        /// <param name="right">Right side of the join</param>
        /// <param name="joinType">The type of join</param>
        /// <param name="relationship">Relationship to use for join</param>
        /// <param name="conditional">Additional criteria for the join</param>
        /// <returns>Joined table reference</returns>
        public IJoinedTableReference CreateJoinedTableReference(ITableReference left, ITableReference right, JoinType joinType, IRelationship relationship, IConditional conditional)
        {
            return new JoinedTableReference(left, right, joinType, relationship, conditional);
        }
        /// <summary>
        /// Create a sub query.
        /// </summary>
        /// 
        /// <param name="subQuery">The child select query</param>
        /// 
        /// <returns>a child select query</returns>
        public IChildTableReference CreateChildTableReference(ISelectQuery subQuery)
        {
            return new ChildTableReference(subQuery);
        }

        /// <summary>
        /// Creates a constrained table reference
        /// </summary>
        /// <param name="table">The table to limit attributes from</param>
        /// <param name="attributes">The attributes to return</param>
        /// <param name="constraints">The constraints on the query</param>
        /// <returns>Constrained table reference</returns>
        public IConstrainedTableReference CreateConstrainedTableReference(ISimpleTableReference table, IList<IOperand> attributes, IConditional constraints)
        {
            return new ConstrainedTableReference(table, attributes, constraints);
        }

        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="queryEntityDefinition">entity to build table reference from</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IEntityDefinition queryEntityDefinition)
        {
            // Passing a null correlation name and LockTypes.None gives the defaults for a
            // reference with no alias and no lock.
            return new SimpleTableReference(queryEntityDefinition, null, LockTypes.None);
        }
        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="queryEntityDefinition">entity to build table reference from</param>
        /// <param name="lockRequest">Lock request to perform on select</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IEntityDefinition queryEntityDefinition, LockTypes lockRequest)
        {
            return new SimpleTableReference(queryEntityDefinition, null, lockRequest);
        }
        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="queryEntityDefinition">entity to build table reference from</param>
        /// <param name="correlationName">Name to refer to table reference by elsewhere in query</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IEntityDefinition queryEntityDefinition, string correlationName)
        {
            return new SimpleTableReference(queryEntityDefinition, correlationName, LockTypes.None);
        }
        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="queryEntityDefinition">entity to build table reference from</param>
        /// <param name="correlationName">Name to refer to table reference by elsewhere in query</param>
        /// <param name="lockRequest">Lock request to perform on select</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IEntityDefinition queryEntityDefinition, string correlationName, LockTypes lockRequest)
        {
            return new SimpleTableReference(queryEntityDefinition, correlationName, lockRequest);
        }

        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="queryEntityDefinition">entity to build table reference from</param>
        /// <param name="correlationName">
        /// Name to refer to table reference by elsewhere in query
        /// </param>
        /// <param name="asUsed">whether naming entry (for joins) as joined table or just as itself</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IEntityDefinition queryEntityDefinition, string correlationName, bool asUsed)
        {
            // The asUsed flag is accepted but not passed on, so this gives the same result as the
            // overload without it.
            return new SimpleTableReference(queryEntityDefinition, correlationName, LockTypes.None);
        }

        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="queryEntityDefinition">entity to build table reference from</param>
        /// <param name="correlationName">
        /// Name to refer to table reference by elsewhere in query
        /// </param>
        /// <param name="asUsed">whether naming entry (for joins) as joined table or just as itself</param>
        /// <param name="lockRequest">Lock request to perform on select</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IEntityDefinition queryEntityDefinition, string correlationName, bool asUsed, LockTypes lockRequest)
        {
            // The asUsed flag is dropped here as well; only the correlation name and the lock
            // request reach the reference.
            return new SimpleTableReference(queryEntityDefinition, correlationName, lockRequest);
        }
        /// <summary>
        /// Create a simple table reference, with only correlation names
        /// </summary>
        /// <param name="entityParameter">simple table reference applicable to selection of data</param>
        /// <returns>new simple table reference with functionality of parent table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IParameterOperand entityParameter)
        {
            return new SimpleTableReference(entityParameter, null, LockTypes.None);
        }
        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="entityParameter">entity to build table reference from</param>
        /// <param name="lockRequest">Lock request to perform on select</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IParameterOperand entityParameter, LockTypes lockRequest)
        {
            return new SimpleTableReference(entityParameter, null, lockRequest);
        }
        /// <summary>
        /// Create a simple table reference, with only correlation names
        /// </summary>
        /// <param name="entityParameter">simple table reference applicable to selection of data</param>
        /// <param name="correlationName">Name to refer to table reference by elsewhere in query</param>
        /// <returns>new simple table reference with functionality of parent table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IParameterOperand entityParameter, string correlationName)
        {
            return new SimpleTableReference(entityParameter, correlationName, LockTypes.None);
        }
        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="entityParameter">entity to build table reference from</param>
        /// <param name="correlationName">Name to refer to table reference by elsewhere in query</param>
        /// <param name="lockRequest">Lock request to perform on select</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IParameterOperand entityParameter, string correlationName, LockTypes lockRequest)
        {
            return new SimpleTableReference(entityParameter, correlationName, lockRequest);
        }
        /// <summary>
        /// Create a simple table reference, with only correlation names
        /// </summary>
        /// <param name="entityParameter">simple table reference applicable to selection of data</param>
        /// <param name="correlationName">
        /// Name to refer to table reference by elsewhere in query
        /// </param>
        /// <param name="asUsed">whether naming entry (for joins) as joined table or just as itself</param>
        /// <returns>new simple table reference with functionality of parent table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IParameterOperand entityParameter, string correlationName, bool asUsed)
        {
            // The asUsed flag is not passed on to the reference.
            return new SimpleTableReference(entityParameter, correlationName, LockTypes.None);
        }

        /// <summary>
        /// Create a simple table reference
        /// </summary>
        /// <param name="entityParameter">entity to build table reference from</param>
        /// <param name="correlationName">
        /// Name to refer to table reference by elsewhere in query
        /// </param>
        /// <param name="asUsed">whether naming entry (for joins) as joined table or just as itself</param>
        /// <param name="lockRequest">Lock request to perform on select</param>
        /// <returns>new simple table reference</returns>
        public ISimpleTableReference CreateSimpleTableReference(IParameterOperand entityParameter, string correlationName, bool asUsed, LockTypes lockRequest)
        {
            // The asUsed flag is not passed on; only the correlation name and the lock request are
            // kept.
            return new SimpleTableReference(entityParameter, correlationName, lockRequest);
        }

        /// <summary>
        /// Create a order specification object that is bound by the operand.
        /// </summary>
        ///
        /// <param name="operand">operand to apply order on</param>
        /// <param name="isAscending">true is ascending, false is descending</param>
        ///
        /// <returns>an order specification object containing the operand and the order</returns>
        public IOrderSpecification CreateOrderSpecification(ISetFunctionOperand operand, bool isAscending)
        {
            return new OrderSpecification(isAscending, operand);
        }

        /// <summary>
        /// Create a order specification object that is bound by the operand.
        /// </summary>
        ///
        /// <param name="operand">operand to apply order on</param>
        /// <param name="isAscending">true is ascending, false is descending</param>
        ///
        /// <returns>an order specification object containing the operand and the order</returns>
        public IOrderSpecification CreateOrderSpecification(IAttributeOperand operand, bool isAscending)
        {
            return new OrderSpecification(isAscending, operand);
        }

        /// <summary>
        /// Select query with the argument in the select clause.
        /// Arguments for this method are explained fully within the
        /// Select Query documentation.
        /// </summary>
        /// <param name="attributeExpression">the selection </param>
        /// <param name="entities">an array of entities in the from clause</param>
        /// <param name="joins">an array of join operands for attributes on entities</param>
        /// <param name="conditional">a conditional statement for the where clause</param>
        /// <param name="orderSpecifications">an array of operands describing the order for attributes</param>
        /// <returns>a select query</returns>
        public ISelectQuery CreateSelectQuery(IAttributeExpression attributeExpression,
            IEntityDefinition[] entities, IJoin[] joins, IConditional conditional, IOrderSpecification[] orderSpecifications)
        {
            return new SelectQuery(attributeExpression, entities, joins, conditional, orderSpecifications);
        }
        /// <summary>
        /// Select query based on a table reference.
        /// Arguments for this method are explained fully within the
        /// Select Query documentation.
        /// </summary>
        /// <param name="attributeExpression">the selection </param>
        /// <param name="tableReference">the table reference</param>
        /// <param name="conditional">a conditional statement for the where clause</param>
        /// <param name="orderSpecifications">an array of operands describing the order for attributes</param>
        /// <returns>a select query</returns>
        public ISelectQuery CreateSelectQuery(IAttributeExpression attributeExpression,
            ITableReference tableReference, IConditional conditional, IOrderSpecification[] orderSpecifications = null)
        {
            return new SelectQuery(attributeExpression, tableReference, conditional, orderSpecifications ?? new IOrderSpecification[0]);
        }
        /// <summary>
        /// Select query based on a table reference.
        /// Arguments for this method are explained fully within the
        /// Select Query documentation.
        /// </summary>
        /// <param name="attributeExpression">the selection </param>
        /// <param name="tableReference">the table reference</param>
        /// <param name="conditional">a conditional statement for the where clause</param>
        /// <param name="orderSpecifications">an array of operands describing the order for attributes</param>
        /// <param name="rowLimit">Limit on number of rows returned by query</param>
        /// <returns>a select query</returns>
        public ISelectQuery CreateSelectQuery(IAttributeExpression attributeExpression,
            ITableReference tableReference, IConditional conditional, IOrderSpecification[] orderSpecifications, int rowLimit)
        {
            return new SelectQuery(attributeExpression, tableReference, conditional, orderSpecifications, rowLimit);
        }

        /// <summary>
        /// Create a conditional operand in a Trinary Operation.
        /// One of the operand must be a conditional operand.
        /// </summary>
        ///
        /// <param name="firstOperand">the first operand in the operation</param>
        /// <param name="predicateOperator">a valid operator between the operands</param>
        /// <param name="secondOperand">the second operand in the operation</param>
        /// <param name="thirdOperand">the third operand in the operation</param>
        ///
        /// <returns>a trinary predicate object</returns>
        public ITrinaryPredicate CreateTrinaryPredicate(IOperand firstOperand, PredicateOperator predicateOperator, IOperand secondOperand,IOperand thirdOperand)
        {
            // The argument order is rearranged for the constructor, which takes the operator last.
            // Only BETWEEN and NOT_BETWEEN are accepted.
            return new TrinaryPredicate(firstOperand, secondOperand, thirdOperand, predicateOperator);
        }

        /// <summary>
        /// Create a value operand containing a value within the structured query.
        /// </summary>
        ///
        /// <param name="value">the value (in a DataValue object) to place in the operand</param>
        ///
        /// <returns>an object containing the value</returns>
        public IValueOperand CreateValueOperand(IDataValue value_Renamed)
        {
            return new ValueOperand(value_Renamed);
        }

        /// <summary>
        /// Create a value operand whose value is bound by a parameter index.
        /// </summary>
        ///
        /// <param name="position">position of the parameter</param>
        /// <param name="types">the type of the query data</param>
        /// <param name="dataTypeName">native data type name</param>
        ///
        /// <returns>a ParameterOperand containing the position</returns>
        public IParameterOperand CreateParameterOperand(int position, QueryDataTypes types, string dataTypeName)
        {
            // The dataTypeName argument is not used; only the position and the query type reach
            // the operand.
            return new ParameterOperand(position, types);
        }

        /// <summary>
        /// Create a value operand whose value is bound by a parameter index.
        /// </summary>
        ///
        /// <param name="position">position of the parameter</param>
        /// <param name="types">the type of the query data</param>
        /// <param name="dataTypeName">native data type name</param>
        /// <param name="maximumSize">maximum size of the parameter, required for
        /// some variable length types</param>
        ///
        /// <returns>a ParameterOperand containing the position</returns>
        public IParameterOperand CreateParameterOperand(int position, QueryDataTypes types, string dataTypeName, int maximumSize)
        {
            // The dataTypeName argument is not used; maximumSize is passed on for variable-length
            // types.
            return new ParameterOperand(position, types, maximumSize);
        }

        /// <summary>
        /// Create a set function operand.
        ///
        /// Set function Operands calculate a value of the set of data over
        /// an attribute.
        /// </summary>
        /// <param name="setFunctionType">the set function type (sum, count, min, max, avg)</param>
        /// <param name="attribute">an attribute to perform to the set function on</param>
        ///
        /// <returns>a set function value operand</returns>
        public ISetFunctionOperand CreateSetFunctionOperand(SetFunctionType setFunctionType, IAttributeOperand attribute)
        {
            return new SetFunctionOperand(setFunctionType, attribute);
        }

        /// <summary>
        /// Create a set function operand.
        ///
        /// Set function Operands calculate a value of the set of data over
        /// an attribute.
        /// </summary>
        /// <param name="setFunctionType">the set function type (sum, count, min, max, avg)</param>
        /// <param name="attribute">an attribute to perform to the set function on</param>
        /// <param name="isDistinct">distinct flag</param>
        ///
        /// <returns>a set function value operand</returns>
        public ISetFunctionOperand CreateSetFunctionOperand(SetFunctionType setFunctionType, IAttributeOperand attribute,
                                                                     bool isDistinct)
        {
            return new SetFunctionOperand(setFunctionType, attribute, isDistinct);
        }

        /// <summary>
        /// Create a scalar function operand.
        ///
        /// Scalar function Operands calculate a value of the attributesuch as GREATEST, LEAST, NVL.
        /// </summary>
        /// <param name="scalarFunctionType">the scalar function type</param>
        /// <param name="parameters">operand value array containing parameters in the same order as scalar function
        /// parameters.</param>
        ///
        /// <returns>a scalar function value operand</returns>
        /// <remarks>One or more IAttributeOperands must be passed as parameters to avoid unexpected results.</remarks>
        public IScalarFunctionOperand CreateScalarFunctionOperand(ScalarFunctionType scalarFunctionType, params IAttributeOperand[] parameters)
        {
            return new ScalarFunctionOperand(scalarFunctionType, parameters);
        }


        /// <summary>
        /// Create a conditional operand.
        ///
        /// Conditionals act on operands to yield true or false, which is
        /// interpreted by a "WHERE" clause.
        ///
        /// In the following grammar definition, <query operand> is
        /// any operand that either represents or can be converted to a singleton
        /// value.
        ///
        /// <search condition>::=
        /// <boolean term>
        ///    | <search condition>
        ///        <BOOLEAN OPR> <boolean term>
        ///
        /// <boolean term>::=
        /// <boolean factor>
        ///    | <boolean term>
        ///        AND <boolean factor>
        ///
        /// <boolean factor>::=
        /// NOT <boolean primary>
        ///    | <boolean primary>
        ///
        ///    <boolean primary>::=
        /// [ WITH EPSILON ]
        ///        ( <search condition> )
        ///    | <predicate>
        ///
        /// <predicate>::=
        /// <query operand> <relational op> <query operand>
        ///    | <query operand> [ CASE_INSENSITIVE ]
        ///        [ NOT ]
        ///        { BETWEEN | LIKE } <query operand> AND <query operand>
        ///    | <query operand> IS [ NOT ] NULL
        ///    | <query operand> [ NOT ] LIKE <query operand>
        ///    | <query operand> [ NOT ] IN <query operand>
        ///    | <query operand> <set comparison> <set query specification>
        ///        ALL
        ///    | <query operand> <set comparison> <set query specification>
        ///        SOME
        ///    | <query operand> <set comparison> <set query specification>
        ///        ANY
        ///    | [ NOT ] EXISTS <query operand>
        ///
        /// NOTE:
        ///  <query operand> is just a general operand and has no meaning
        ///    in the context of the structured query model. However it provides
        ///    a way of being able to say that all operands share a type.
        ///
        /// Precedence of BOOLEAN OPERATORS:
        /// BOOLEAN OPR =
        ///-------------
        /// [ NOT ]
        ///       AND
        ///       OR
        ///
        /// Order of evaluation:
        ///
        ///
        /// NOT
        /// AND
        /// OR
        /// </summary>
        /// <param name="firstConditional">first conditional</param>
        /// <param name="logicalOperator">the logical operator connecting the conditionals</param>
        /// <param name="secondConditional">second conditional</param>
        ///
        /// <returns>a binary expression between conditional</returns>
        public IBinaryConditional CreateBinaryConditional(IConditional firstConditional, LogicalOperator logicalOperator, IConditional secondConditional)
        {
            return new BinaryConditional(firstConditional, logicalOperator, secondConditional);
        }

        /// <summary>
        /// Create a not conditional operand.
        /// </summary>
        ///
        /// <param name="conditional">the conditional to create the NOT clause on</param>
        ///
        /// <returns>a not conditional operand instance</returns>
        public INOTConditional CreateNOTConditional(IConditional conditional)
        {
            return new NotConditional(conditional);
        }

        /// <summary>
        /// Create a Insert query.
        /// </summary>
        /// <param name="entity">the entity within which the insert will insert values</param>
        /// <param name="attributes">attributes within the entity</param>
        /// <param name="values">values for the attributes, given as IValueOperands</param>
        /// <returns>an instance of a InsertQuery</returns>
        /// <exception cref="StructuredQueryFormationException">if the number of attributes
        /// and number of values are different or if the types of the attributes
        /// and values are different.</exception>
        public IInsertQuery CreateInsertQuery(IEntityDefinition entity,
            IAttributeDefinition[] attributes, IValueTypeOperand[] values)
        {
            // The constructor takes attributes before the entity; mind the argument order when
            // changing it.
            return new InsertQuery(attributes, entity, values);
        }

        /// <summary>
        /// Create an object describing the result of a query.
        /// attributes relate to a result of the expression and a non
        /// attribute can be included to show expressed attributes or
        /// are used for ordering the query.
        /// </summary>
        /// <param name="isAllAttributes">keyword ALL or *</param>
        /// <param name="isDistinct">keyword DISTICT</param>
        /// <param name="selectedAttributes">attributes to return</param>
        /// <returns>an object describing the result</returns>
        /// 
        public IAttributeExpression CreateAttributeExpression(bool isAllAttributes,bool isDistinct,params IOperand[] selectedAttributes)
        {
            return new AttributeExpression(isAllAttributes, isDistinct, selectedAttributes);
        }

        /// <summary>
        /// Create an object describing the result of a query.
        /// attributes relate to a result of the expression and a non
        /// attribute can be included to show expressed attributes or
        /// are used for ordering the query. Includes the keyword TOP.
        /// </summary>
        /// <param name="isAllAttributes">keyword ALL or *</param>
        /// <param name="isDistinct">keyword DISTICT</param>
        /// <param name="topValue">value for keyword TOP</param>
        /// <param name="selectedAttributes">attributes to return</param>
        /// <returns>an object describing the result</returns>
        public IAttributeExpression CreateAttributeExpression(bool isAllAttributes,bool isDistinct, int topValue, params IOperand[] selectedAttributes)
        {
            return new AttributeExpression(isAllAttributes, isDistinct, topValue, selectedAttributes);
        }

        /// <summary>
        /// Create a binary predicate operand.
        ///
        /// Predicate binary operators are: =, LIKE, CONTAINS, MATCHES 
        /// </summary>
        ///
        /// <param name="firstOperand">the first operand in the operation</param>
        /// <param name="predicateOperator">a valid operator between the operands</param>
        /// <param name="secondOperand">the second operand in the operation</param>
        ///
        /// <returns>an object containing the binary conditional relationship</returns>
        public IBinaryPredicate CreateBinaryPredicate(IOperand firstOperand, PredicateOperator predicateOperator, IOperand secondOperand)
        {
            return new BinaryPredicate(firstOperand,predicateOperator,secondOperand);
        }

        /// <summary>
        /// Create a clause operand.
        ///
        /// Clauses are single sided predicates.
        ///
        /// NOTE: In the original implementation of PSGL, clauses
        /// were only adapted to one usage. Functions ending with
        /// _CLAUSE are not guaranteed to be preserved. No new
        /// _CLAUSE methods should be added.
        /// </summary>
        /// <param name="operand">the operand in the operation</param>
        /// <param name="predicateOperator">a valid operator for the operand</param>
        /// 
        /// <returns>an object containing the operand and operator</returns>
        public IPredicate CreatePredicate(IOperand operand, PredicateOperator predicateOperator)
        {
            return new Predicate(predicateOperator, operand);
        }

        /// <summary>
        /// Create a Update query.
        /// </summary>
        /// <param name="entity">the entity within which the update will update values</param>   
        /// <param name="attributes">attributes within the entity</param>
        /// <param name="values">values for the attributes, given as IValueOperands</param>
        /// <param name="conditional">Conditional for update</param>
        /// <returns>an instance of a UpdateQuery</returns>
        /// <exception cref="StructuredQueryFormationException">if the number of attributes
        /// and number of values are different or if the types of the attributes
        /// and values are different.</exception>
        public IUpdateQuery CreateUpdateQuery(IEntityDefinition entity, IAttributeDefinition[] attributes, IValueTypeOperand[] values, IConditional conditional)
        {
            // The conditional comes first in the constructor's order. A null conditional is
            // allowed and gives an UPDATE without a WHERE clause.
            return new UpdateQuery(conditional,attributes,values,entity);
        }
        /// <summary>
        /// Create a subquery operand
        /// </summary>
        /// <param name="query">Subquery</param>
        /// <returns>A subquery operand</returns>
        public ISubqueryOperand CreateSubqueryOperand(ISelectQuery query)
        {
            return new SubqueryOperand(query);
        }

        /// <summary>
        /// Create a subquery predicate, which defines conditions on query predicates
        /// </summary>
        /// <param name="operand">Subquery operand</param>
        /// <param name="predicateOperator">Operator acting on operand in the query predicate</param>
        /// <returns>A subquery predicate</returns>
        public ISubqueryPredicate CreateSubqueryPredicate(ISubqueryOperand operand, PredicateOperator predicateOperator)
        {
            // The constructor accepts only the ALL, ANY, EXISTS, SOME, IN and NOT_IN operators and
            // throws for any other.
            return new SubqueryPredicate(predicateOperator, operand);
        }

        /// <summary>
        /// Create a subquery predicate, which defines conditions on query predicates
        /// </summary>
        /// <param name="query">Subquery</param>
        /// <param name="predicateOperator">Operator acting on operand in the query predicate</param>
        /// <returns>A subquery predicate</returns>
        public ISubqueryPredicate CreateSubqueryPredicate(ISelectQuery query, PredicateOperator predicateOperator)
        {
            // This wraps the query in an operand first, so the null-query check in SubqueryOperand
            // applies here too.
            return this.CreateSubqueryPredicate(CreateSubqueryOperand(query), predicateOperator);
        }

        /// <summary>
        /// Create a stored procedure query
        /// </summary>
        /// <param name="procedureName">Procedure name</param>
        /// <param name="type">Return type for the stored procedure</param>
        /// <param name="parameters">Parameters for the stored procedure</param>
        /// <returns>A stored procedure query</returns>
        public IStoredProcedureQuery CreateStoredProcedureQuery(string procedureName, StoredProcedureType type, IDataParameter[] parameters)
        {
            return new StoredProcedureQuery(procedureName, type, parameters);
        }


        #endregion

        private QueryDataTypes GetQueryDataType(string dataType)
        {
            // Null is rejected here; every non-null string gets a type, so this is the only
            // failure path.
            if (dataType == null)
                throw new global::System.ArgumentNullException("dataType");

            // Matching uses exact, case-sensitive CLR type names, so "System.String" maps to CHAR
            // but "string" or "system.string" falls through to the CHAR default below. Only these
            // six full names map to something other than CHAR.
            if (dataType.Equals("System.String")) return QueryDataTypes.CHAR;
            else if (dataType.Equals("System.Int32")) return QueryDataTypes.INTEGER;
            else if (dataType.Equals("System.Single")) return QueryDataTypes.FLOAT;
            else if (dataType.Equals("System.Double")) return QueryDataTypes.DOUBLE;
            else if (dataType.Equals("System.DateTime")) return QueryDataTypes.DATE;
            else if (dataType.Equals("System.Byte")) return QueryDataTypes.OTHER;

            // Any unrecognised type name, including the empty string, yields CHAR rather than an
            // error. A null value of an unknown type is therefore rendered as a character value.
            return QueryDataTypes.CHAR;
        }
    }
}
