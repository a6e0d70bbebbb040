#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SSSVSeabedImplAccessor</b> is an accessor class that contains nested classes. <br/>
    /// This file contains the implementation for the <b>QueryProcessor</b> nested class.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class SSSVSeabedImplAccessor
    {
		/// <summary>
		/// The <b>QueryProcessor</b> is a nested class of <b>SSSVSeabedImplAccessor</b>.
		/// The implementation of its methods is defined in this file.
		/// It is responsible for processing queries for <b>SSSVAccessor</b>
		/// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
            /// <summary>
            /// Creates a new instance of the query processor.
            /// </summary>
            /// <param name="metaModel">The DOG metamodel.</param>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// The root entity type name for all queries handled by this query processor.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get 
                {
                    return "SSSV";  
                }
            }

            /// <summary>
            /// Gets the BeanID predicate from the criteria.
            /// </summary>
            /// <param name="criteria">The criteria being processed.</param>
            /// <param name="parameterBindings">The parameter bindings to bind to the predicate.</param>
            /// <returns>A conditional for the predicate.</returns>
            protected IConditional GetBeanID(SSSVAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("model", this.Model.GetEntity("SSSV"));
                if (criteria.BeanID.Operator == PredicateOperator.IS_NULL ||
                    criteria.BeanID.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ID"), tableReference), criteria.BeanID.Operator);
                    return conditional;
                }
                if (criteria.BeanID.Operator != PredicateOperator.BETWEEN &&
                    criteria.BeanID.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ID"), tableReference), criteria.BeanID.Operator,
                                     StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BeanID"));

                    if (criteria.BeanID.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BeanID.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BeanID.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// The names of the concrete subtypes handled by this query processor.
            /// </summary>
            static string[] ms_ConcreteSubtypeNames = new string[] {"SSSV"};

            ///<summary>
            /// The set of concrete subtypes handled by this query processor.
            ///</summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }


            /// <summary>
            /// Gets the primary key attributes for the root entity of this query processor.
            /// </summary>
            /// <remarks>
            /// Ordered.
            /// </remarks>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = this.Model.GetEntity("SSSV");                
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), GetSimpleTableReference("model", entity)) };
            }

    		/// <summary>
    		/// Make query with where clause filter for the implementation data object being searched for by SSSVAccessor,
    		/// based on DOQueryCriteria passed.
    		/// </summary>
    		public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
    		{
                
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                SSSVAccessor.QueryCriteria criteria = (SSSVAccessor.QueryCriteria)xcriteria;
    		    bool success = true;
                    #region BeanID
                    if (criteria.BeanID != null)
                    {
                        if( null != criteria.BeanID.Operator )
                        {
                            AddIfNonNull (conditions, GetBeanID(criteria, parameterBindings)); 
                        }
                        // 
                        // Process orderby attributes
                        //
                        ISimpleTableReference tableReference = GetSimpleTableReference("model", this.Model.GetEntity("SSSV"));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ID"),tableReference), criteria.BeanID.Ordering,criteria.BeanID.OrderRank);
                    }
                    #endregion BeanID
    		    // 
		        // Process any inherited criteria
		        // 
    		    success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                TableReferences["model"] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("SSSV"), "model");
                IEntityDefinition entity = this.Model.GetEntity("SSSV");
                ISimpleTableReference tableRef = GetSimpleTableReference("model", entity);
    
    		    return success;
    		}
        }
    }
}
    #pragma warning restore 1591
