/*
 * Turns one field of a distributed completion model's query criteria into a storage-level
 * condition, with one method per attribute. All seven methods follow the same path. Each resolves
 * the DistributedCompletionModel table reference and reads the criterion's operator. A null test
 * becomes a unary predicate. Any operator other than BETWEEN or NOT_BETWEEN becomes a binary
 * predicate whose right side is a numbered placeholder. The placeholder's value is appended to the
 * caller's shared parameterBindings list, so bindings pile up in the order these methods are
 * called and each placeholder index must match its list position.
 */
#pragma warning disable

using imscdomain = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using imscquery = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

#region Metadata Information Block.
    namespace Velroren.Production.Engineering.Model.StandardDomain
    {
        using System;
        using System.Diagnostics.CodeAnalysis;
        using System.ComponentModel; // for custom attributes.
        using System.ComponentModel.Design;
        using System.Collections.Generic;
        using System.Diagnostics.CodeAnalysis;

        using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
        using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


        #region DistributedCompletionModelSeabedImplAccessor
      /// <summary>
      /// <b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDistributedCompletionModel mapped to the Seabed data store.
      /// </summary>
      public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
      {
        #region Nested QueryProcessor class
          internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
          {
            #region Criteria evalutors
            /// <summary>
            /// Builds the GravelPackSkin condition as a double-typed column test. IS_NULL and
            /// IS_NOT_NULL yield a unary predicate and bind nothing. Other operators yield a binary
            /// predicate plus exactly one new binding. BETWEEN and NOT_BETWEEN reach neither
            /// branch, so the method returns null and leaves parameterBindings unchanged.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetGravelPackSkin( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              // Stays null unless one of the two branches below runs, which is what makes the
              // final return yield null for BETWEEN and NOT_BETWEEN.
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              // The reference is keyed by the DistributedCompletionModel entity name, with the
              // CompletionModel entity passed alongside. That one reference supplies both the
              // query entity whose attribute is looked up and the table the attribute operand is
              // tied to.
              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // Null tests compare the column with no value, so they are handled first and return
              // before any placeholder is created or any binding is added.
              if ( criteria.GravelPackSkin.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.GravelPackSkin.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.GravelPackSkin/* "GravelPackSkin" */), mainTableRef ), criteria.GravelPackSkin.Operator );
                return (condition);
              }

              // Every remaining operator except the two range operators is treated as taking a
              // single right-hand operand, bound through one placeholder.
              if ( criteria.GravelPackSkin.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.GravelPackSkin.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // The placeholder index is read from parameterBindings.Count before the Add below,
                // so it equals the slot the value will occupy. For example, with two earlier
                // bindings the operand gets index 2 and the value becomes element 2. Adding first
                // would point the placeholder one slot past its value.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.GravelPackSkin/* "GravelPackSkin" */), mainTableRef ), criteria.GravelPackSkin.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // A non-null SetConstraintValues takes priority and is bound whole as one value,
                // and SingletonConstraintValue is read only otherwise. The cast through object
                // compiles for any collection type, but it succeeds at run time only when the
                // stored object really is a double[].
                if ( criteria.GravelPackSkin.SetConstraintValues != null )
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( (double[])(object)criteria.GravelPackSkin.SetConstraintValues ) ) );
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( criteria.GravelPackSkin.SingletonConstraintValue ) ) );

                // Returns the binary predicate, with exactly one binding now appended for it.
                return ( condition );
              }

              // Reached only for BETWEEN and NOT_BETWEEN. The result is null, so the caller gets
              // no condition for this field.
              return condition;
            }

            /// <summary>
            /// Builds the GravelPackTunnel condition with the same three outcomes as
            /// GetGravelPackSkin: a unary predicate for null tests, a double placeholder plus one
            /// binding for single-operand operators, and null for the range operators.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetGravelPackTunnel( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              // Resolved again on each call rather than shared across methods, so each evaluator
              // stands on its own whatever order the caller uses.
              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // A null test on GravelPackTunnel adds nothing to parameterBindings, which keeps
              // later placeholder indices unchanged.
              if ( criteria.GravelPackTunnel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.GravelPackTunnel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.GravelPackTunnel/* "GravelPackTunnel" */), mainTableRef ), criteria.GravelPackTunnel.Operator );
                return (condition);
              }

              if ( criteria.GravelPackTunnel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.GravelPackTunnel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // The index taken from Count here must match the position of the Add a few lines
                // below; any binding inserted between them would shift the pairing.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.GravelPackTunnel/* "GravelPackTunnel" */), mainTableRef ), criteria.GravelPackTunnel.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // A set criterion binds its values as one array operand, so a set of three doubles
                // still uses only one placeholder index.
                if ( criteria.GravelPackTunnel.SetConstraintValues != null )
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( (double[])(object)criteria.GravelPackTunnel.SetConstraintValues ) ) );
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( criteria.GravelPackTunnel.SingletonConstraintValue ) ) );

                return ( condition );
              }

              // Null here means a range operator was requested for GravelPackTunnel.
              return condition;
            }

            /// <summary>
            /// Builds the HorizontalWellLength condition as a double-typed column test, using the
            /// same null-test, single-placeholder and null-for-ranges branching as the other
            /// evaluators.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetHorizontalWellLength( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // Null tests return early and consume no placeholder index.
              if ( criteria.HorizontalWellLength.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.HorizontalWellLength.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.HorizontalWellLength/* "HorizontalWellLength" */), mainTableRef ), criteria.HorizontalWellLength.Operator );
                return (condition);
              }

              if ( criteria.HorizontalWellLength.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.HorizontalWellLength.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // Each call that reaches this line consumes exactly one index. With GravelPackSkin
                // and GravelPackTunnel already bound at 0 and 1, HorizontalWellLength gets 2.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.HorizontalWellLength/* "HorizontalWellLength" */), mainTableRef ), criteria.HorizontalWellLength.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // The set path binds the whole array at the index chosen above, and the singleton
                // path binds one double at that same index.
                if ( criteria.HorizontalWellLength.SetConstraintValues != null )
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( (double[])(object)criteria.HorizontalWellLength.SetConstraintValues ) ) );
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( criteria.HorizontalWellLength.SingletonConstraintValue ) ) );

                return ( condition );
              }

              // Null is returned for BETWEEN and NOT_BETWEEN, with no binding added.
              return condition;
            }

            /// <summary>
            /// Builds the IsGasModel condition against the GasWellModel column, which is stored as
            /// an integer. Boolean criterion values are therefore converted to ints before binding,
            /// while the branching by operator matches the double-valued evaluators.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetIsGasModel( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              // The same DistributedCompletionModel reference as the other evaluators, so the
              // GasWellModel attribute is looked up on that query entity.
              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // A null test on the flag column needs no conversion and binds nothing.
              if ( criteria.IsGasModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.IsGasModel.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                // The criterion is named IsGasModel, but the column read is
                // AttributeNames.GasWellModel; both branches must use that same attribute name.
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.GasWellModel/* "GasWellModel" */), mainTableRef ), criteria.IsGasModel.Operator );
                return (condition);
              }

              if ( criteria.IsGasModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.IsGasModel.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // The placeholder is typed INTEGER rather than DOUBLE so that it agrees with the
                // converted int values bound below.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.GasWellModel/* "GasWellModel" */), mainTableRef ), criteria.IsGasModel.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // A non-null set takes priority over the singleton, as in the other evaluators,
                // but here it must be converted element by element rather than cast straight to an
                // array.
                if ( criteria.IsGasModel.SetConstraintValues != null )
                {
                  #region Convert bool to int array
                  // The array is sized from the set's Count, so an empty set yields an empty int[]
                  // that is still bound as one value.
                  int[] intValues = new int[criteria.IsGasModel.SetConstraintValues.Count];
                  // The cast through object succeeds at run time only when the stored set really
                  // is a List<bool>; indexing then reads it in list order.
                  var boolCollection = (List<bool>)(object)(criteria.IsGasModel.SetConstraintValues);
                  for ( int i = 0; i < criteria.IsGasModel.SetConstraintValues.Count; i ++)
                  {
                    // Each flag goes through ConvertToInt32Internal in order. For example, [true,
                    // false] becomes a two-element int array in that order.
                    intValues[i] = DistributedCompletionModelSeabedImpl.ConvertToInt32Internal( boolCollection[i] );
                  }
                  #endregion Convert bool to int array
                  // The whole converted array is bound as a single value at the index reserved on
                  // the placeholder line.
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( intValues ) ) );
                }
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( DistributedCompletionModelSeabedImpl.ConvertToInt32Internal( criteria.IsGasModel.SingletonConstraintValue ) ) ) );

                // Returns the integer-typed predicate, with one binding added whether the set or
                // the singleton path ran.
                return ( condition );
              }

              // Null is returned for the range operators, with no conversion performed and no
              // binding added.
              return condition;
            }

            /// <summary>
            /// Builds the LiquidPI condition as a double-typed column test: a unary predicate for
            /// null tests, one placeholder and one binding for single-operand operators, and null
            /// for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetLiquidPI( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // Null tests return before any placeholder exists, so the shared list's length is
              // unchanged.
              if ( criteria.LiquidPI.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.LiquidPI.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.LiquidPI/* "LiquidPI" */), mainTableRef ), criteria.LiquidPI.Operator );
                return (condition);
              }

              if ( criteria.LiquidPI.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.LiquidPI.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // The placeholder index equals the bindings count at this moment and pairs with
                // the single Add that follows.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.LiquidPI/* "LiquidPI" */), mainTableRef ), criteria.LiquidPI.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // The set form binds the double[] whole, and the singleton form binds one double.
                // Either way the list grows by exactly one.
                if ( criteria.LiquidPI.SetConstraintValues != null )
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( (double[])(object)criteria.LiquidPI.SetConstraintValues ) ) );
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( criteria.LiquidPI.SingletonConstraintValue ) ) );

                return ( condition );
              }

              // Null here signals a range operator on LiquidPI.
              return condition;
            }

            /// <summary>
            /// Builds the LocationEccen condition as a double-typed column test, with the same
            /// three-way outcome as the other double evaluators.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetLocationEccen( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // A null test on LocationEccen binds nothing and returns at once.
              if ( criteria.LocationEccen.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.LocationEccen.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.LocationEccen/* "LocationEccen" */), mainTableRef ), criteria.LocationEccen.Operator );
                return (condition);
              }

              if ( criteria.LocationEccen.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.LocationEccen.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // The index is read from the current count before appending, keeping placeholder
                // and value aligned.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.LocationEccen/* "LocationEccen" */), mainTableRef ), criteria.LocationEccen.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // The set takes priority over the singleton. Its cast succeeds only when the
                // stored object is a double[].
                if ( criteria.LocationEccen.SetConstraintValues != null )
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( (double[])(object)criteria.LocationEccen.SetConstraintValues ) ) );
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( criteria.LocationEccen.SingletonConstraintValue ) ) );

                return ( condition );
              }

              // Null is returned for BETWEEN and NOT_BETWEEN on LocationEccen.
              return condition;
            }

            /// <summary>
            /// Builds the LocationXPos condition as a double-typed column test: a unary predicate
            /// for null tests, one placeholder plus one binding otherwise, and null for the range
            /// operators.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetLocationXPos( DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional condition = null;

              var mainTableRef = this.GetSimpleTableReference( EntityNames.DistributedCompletionModel/* "DistributedCompletionModel" */, Model.GetEntity( EntityNames.CompletionModel/* "CompletionModel" */ ) );
              // Null tests skip the placeholder, so later evaluators keep the same indices they
              // would have had without this criterion.
              if ( criteria.LocationXPos.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.LocationXPos.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL )
              {
                condition = format.CreatePredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.LocationXPos/* "LocationXPos" */), mainTableRef ), criteria.LocationXPos.Operator );
                return (condition);
              }

              if ( criteria.LocationXPos.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.LocationXPos.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN )
              {
                // If three bindings already exist, this operand is numbered 3 and the value added
                // next becomes element 3.
                condition = format.CreateBinaryPredicate( format.CreateAttributeOperand( mainTableRef.QueryEntity.GetAttribute( AttributeNames.LocationXPos/* "LocationXPos" */), mainTableRef ), criteria.LocationXPos.Operator,
                                                      format.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.OperatorFunctions.CONDITIONAL ) );

                // Only one of the two values is ever bound, and the set wins whenever it is
                // non-null.
                if ( criteria.LocationXPos.SetConstraintValues != null )
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( (double[])(object)criteria.LocationXPos.SetConstraintValues ) ) );
                else
                  parameterBindings.Add( format.CreateValueOperand( format.CreateDataValue( criteria.LocationXPos.SingletonConstraintValue ) ) );

                return ( condition );
              }

              // Reached only for BETWEEN and NOT_BETWEEN, returning null with parameterBindings
              // untouched.
              return condition;
            }

            #endregion Criteria evalutors
          } // End of QueryProcessor
        #endregion Nested QueryProcessor class
      } // End of DistributedCompletionModelSeabedImplAccessor
        #endregion DistributedCompletionModelSeabedImplAccessor
    } // End of Generated Namespace
#endregion Metadata Information Block.
