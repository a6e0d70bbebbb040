/*
 * Maps the PipesimVersion domain type onto the "df-table" entity of the Seabed data store. The
 * accessor creates and deletes implementation objects, maps property names to stored attributes
 * and supplies a query processor for searches. The private constructor is reached through Create,
 * and it hooks a removal handler that lets the facade accessor veto a delete. The nested
 * QueryProcessor turns a PipesimVersionAccessor.QueryCriteria into conditions, orderings and
 * parameter bindings, with one Get method per criterion, all against the table alias
 * "instanceOf_ImplPipesimVersion". Each condition's parameter operand takes its index from the
 * current size of the shared bindings list, and the matching value is appended right after, so
 * conditions and bindings stay paired in call order.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using System;   
    using System.ComponentModel;        
    using ImplType = IImplPipesimVersion;
    using ImplAccessorType = PipesimVersionSeabedImplAccessor;
    using RootType = PipesimVersion;
    using KeyType = System.Int32;

    /// <summary>
    /// <b>PipesimVersionSeabedImplAccessor</b> is the implementation accessor for IImplPipesimVersion mapped to the Seabed data store.
    /// </summary>           
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]            
    [Description("<b>PipesimVersionSeabedImplAccessor</b> is the implementation accessor for IImplPipesimVersion mapped to the Seabed data store.")]                                                    
    public partial class PipesimVersionSeabedImplAccessor : ImplAccessor<ImplType> 
    {        
         #region constructors
        /// <summary>
        /// The constructor is private, so code outside this class obtains instances through Create.
        /// All three arguments go straight to the ImplAccessor base; the only work done here is
        /// wiring the removal handler.
        /// </summary>
        private PipesimVersionSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService ) 
        : base( dataSource, host, associationService ) 
        {
            // Subscribing in the constructor means every accessor instance consults the facade
            // before any implementation object is removed. Without this line, removals would
            // proceed without giving the facade accessor's OnFacadeDeleting a chance to cancel
            // them.
            this.ImplRemoving += new System.EventHandler<ImplDeletingEventArgs<ImplType>>(this.PipesimVersionSeabedImplAccessor_ImplRemoving);
        }            
        #endregion
                      
        #region properties           
        /// <summary>
        /// Returns the one static StringDataModelType built from the root entity name, so every
        /// instance of this accessor reports the same data model type object.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }
        #endregion
          
        #region internal methods
        /// <summary>
        /// Exposes the protected base OnImplRemoving to other code in the same assembly, passing
        /// the implementation object through unchanged and returning the base method's result as
        /// is.
        /// </summary>
        internal bool SuperOnImplRemoving( ImplType p_Impl )
        {
            return this.OnImplRemoving( p_Impl );
        }
        #endregion

        #region private helpers              
        /// <summary>
        /// This constant feeds the data model type, RootEntityTypeName and the concrete subtype
        /// list, but the query code below also spells "df-table" out as a literal in many places.
        /// Changing the constant alone would leave those literals pointing at the old entity, so
        /// both must change together.
        /// </summary>
        private const string ms_RootEntityName = "df-table";

        /// <summary>
        /// Because ms_RootEntityName is a const, its value is already fixed when this static field
        /// is initialised, so the data model type is never built from a null name.
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType = new StringDataModelType( ms_RootEntityName );
        
        /// <summary>
        /// Factory entry point for the private constructor; it performs no checks and hands the
        /// data source, host and association service to the new instance exactly as given.
        /// </summary>
        internal static PipesimVersionSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
        {
            return new PipesimVersionSeabedImplAccessor( dataSource, host, associationService );
        }              

        /// <summary>
        /// Resolves a domain property name to a part and its stored attribute names by a chain of
        /// ordinal, case-sensitive string comparisons. A match returns true with a null part name,
        /// meaning the attribute lives on the root entity, and a one-element attribute list. For
        /// example, "saveDate" yields null and ["saveDate"]. An unmatched name, including a
        /// differently cased one such as "SaveDate", falls through to the final block.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames ) 
        {
            // "Id" is compared as a literal, while the four audit properties that follow are
            // compared against RootType constants whose values decide what matches. Each attribute
            // array is newly allocated on every call, so callers receive their own list.
            if ( "Id" == propertyName )
	        {
	            partName = null;
	            attributeNames = new string []{ "Id" };
                return true;
	        }
            // The audit attributes use lower-camel names ("insertUser", "insertDate",
            // "updateUser", "updateDate"), the same names the query processor uses when it builds
            // criteria on these fields.
            if ( RootType.Attr_InsertUser == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "insertUser" };
                return true;
	        }
            if ( RootType.Attr_InsertDate == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "insertDate" };
                return true;
	        }
            if ( RootType.Attr_UpdateUser == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "updateUser" };
                return true;
	        }
            if ( RootType.Attr_UpdateDate == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "updateDate" };
                return true;
	        }
            // The property and attribute names are identical here. In the query processor, the
            // AppName criterion targets this same "assetServiceReferenceName" attribute.
            if ( "assetServiceReferenceName" == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "assetServiceReferenceName" };
                return true;
	        }
            // The query processor's AppVersionLabel criterion filters and orders on this
            // "applicationVersion" attribute.
            if ( "applicationVersion" == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "applicationVersion" };
                return true;
	        }
            // The database version bounds map one-to-one, with no renaming: "databaseVersionFrom"
            // and "databaseVersionTo" are both property and attribute names.
            if ( "databaseVersionFrom" == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "databaseVersionFrom" };
                return true;
	        }
            if ( "databaseVersionTo" == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "databaseVersionTo" };
                return true;
	        }
            if ( "saveDate" == propertyName ) 
	        {
	            partName = null;
	            attributeNames = new string []{ "saveDate" };
                return true;
	        }
                    
            // On no match the part name is String.Empty rather than the null used for root
            // attributes, the list is empty, and false is returned. Callers can tell "unknown
            // property" from "root attribute" by either the return value or the part name.
            partName = String.Empty;
            attributeNames = new List<string>(); 
            return false;
        }

        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // get a table pointer for the df-table entity
            IEntityDefinition entity_df_table = metaModel.GetEntity( "df-table" );
            
            // get a default instance of that entity.
            ISimpleTableReference table_df_table = getSimpleTableReference( "instanceOf_ImplPipesimVersion", entity_df_table );
            
            // see if our CollectionDefinition has a parts restriction defined.
            bool no_part_constraint = string.IsNullOrEmpty(partName);
                        
            return new string[0];
        }

        /// <summary>
        /// Runs before an implementation object is removed. It looks up the domain facade for the
        /// implementation object and lets the facade's accessor decide whether deletion may go
        /// ahead, cancelling through the event arguments when it refuses.
        /// </summary>
        void PipesimVersionSeabedImplAccessor_ImplRemoving( object sender, ImplDeletingEventArgs<ImplType> args )
        {
            // Obtains the domain-level PipesimVersion for the implementation object being removed;
            // the null check below relies on this lookup's result.
            var domainObj = Host.Admin.ToFacade<RootType>(args.Impl);
            // The explicit cast throws InvalidCastException if the host returns an accessor of
            // another type. Because it runs before the null check, a mismatch would surface even
            // when there is no facade.
            var accessor = (Accessor<RootType, ImplType>)Host.Admin.GetFacadeAccessor(args.Impl);
            // When there is no facade, nothing is vetoed and the event arguments are left
            // untouched, so removal continues as far as this handler is concerned.
            if (domainObj != null)
            {
                if (!accessor.OnFacadeDeleting(domainObj))
                {
                    // Marks the removal as cancelled when OnFacadeDeleting returns false; acting
                    // on the flag is left to whoever raised the event.
                    args.SetCancelled();
                }
            }            
        }
        #endregion

        #region abstract implementation
             
        /// <summary>
        /// Builds a new implementation object from initialisation value pairs, passing the
        /// accessor's Cache, the accessor itself and its DataSource. Unlike the overload below, it
        /// does not register the object in ImplCache or create a facade here.
        /// </summary>
        protected override ImplType MakeNewImpl( object[] initValuePairs )
        {
            return new PipesimVersionSeabedImpl( Cache, this, DataSource, initValuePairs );
        }

        /// <summary>
        /// Wraps an existing dictionary root part in a new implementation object. The cast narrows
        /// IDictionaryObjectEx to IDictionaryObject, which is the type the constructor takes.
        /// </summary>
        protected override ImplType MakeNewImpl( IDictionaryObjectEx rootPart )
        {
            ImplType result = new PipesimVersionSeabedImpl( Cache, this, DataSource, (IDictionaryObject) rootPart );
            // Registration happens before the facade call, so the new object is already in
            // ImplCache when ToFacade runs.
            this.ImplCache.Register(result);
            // The facade returned here is discarded; the call is made only for its effect on the
            // host, and only the implementation object is returned.
            Host.Admin.ToFacade<RootType>(result);

            return result;
        }

        /// <summary>
        /// A new QueryProcessor is created on each call, bound to the metamodel passed in, so
        /// processors do not share condition or table-reference state with one another.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
        {
            return new QueryProcessor( metaModel );
        }
        
        /// <summary>
        /// Deletion happens in three steps, chained by short-circuit evaluation. An object whose
        /// IsGood is false returns false without touching storage. If the concrete
        /// PipesimVersionSeabedImpl's Delete returns false, the base DeleteImpl is never reached.
        /// The cast throws for any implementation object of another class.
        /// </summary>
        public override bool DeleteImpl( ImplType impl )
        {
            return impl.IsGood && ((PipesimVersionSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }            

        #endregion       

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : AbstractQueryProcessor
        {
            /// <summary>
            /// Passes the metamodel to AbstractQueryProcessor, which exposes it as Model for every
            /// Get method below.
            /// </summary>
            public QueryProcessor( IModel metaModel ) : base( metaModel )
            {
            }                    
            /// <summary>
            /// Reports the outer class's "df-table" constant as the root entity type, keeping the
            /// processor and the accessor's data model type on the same entity name.
            /// </summary>
            protected override string RootEntityTypeName {  get { return ms_RootEntityName; } }

            /// <summary>
            /// Builds the condition for the AppName criterion against the
            /// "assetServiceReferenceName" attribute. IS_NULL and IS_NOT_NULL produce a value-free
            /// predicate. Other operators produce a binary predicate whose right side is a
            /// parameter operand, and exactly one value is appended to parameterBindings for it.
            /// The caller must pass the same bindings list it uses for every other criterion, since
            /// operand indexes are positions in that list.
            /// </summary>
            protected IConditional GetAppName( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                // The alias "instanceOf_ImplPipesimVersion" must be the same one
                // MakeQueryFromCriteria registers in TableReferences, or the condition would
                // reference a table that is not in the from clause.
                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.AppName.Operator == PredicateOperator.IS_NULL || criteria.AppName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Null tests need no parameter, so no binding is appended and
                    // parameterBindings.Count is unchanged for the next criterion.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "assetServiceReferenceName" ), table_df_table_alias), criteria.AppName.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.AppName.Operator == PredicateOperator.BETWEEN || criteria.AppName.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // The case-insensitive path applies UPPER to the stored column and upper-cases
                    // the supplied values in .NET, so both sides are compared in upper case. With
                    // the column stored as "Abc" and the criterion value "aBC", both become "ABC"
                    // and the comparison matches.
                    if (criteria.AppName.IsCaseInsensitive == true) 
                    {
                        // The parameter index is read before the value is added. If the list holds
                        // 2 bindings, the operand refers to index 2, and the value appended a few
                        // lines later lands at index 2. Adding any binding between these two steps
                        // would misalign them.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "assetServiceReferenceName" ), table_df_table_alias)), 
                                      criteria.AppName.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        // A non-null set of values, as used with operators taking several values,
                        // becomes one binding holding the whole array. Otherwise the singleton
                        // value is bound. Either way exactly one entry is appended.
                        if (criteria.AppName.SetConstraintValues != null)
                        {
                            // The values are copied into a new array before upper-casing, so the
                            // caller's criteria collection keeps its original casing.
                            String[] values = new String[criteria.AppName.SetConstraintValues.Count];
                            criteria.AppName.SetConstraintValues.CopyTo(values, 0);
                            for (int i = 0; i < values.Length; i++)
                            {
                                // String.ToUpper without arguments follows the current culture, so
                                // the upper-cased parameter values can differ between cultures.
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AppName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive comparison: the raw column is compared with the supplied
                        // values exactly as given, with no UPPER call and no upper-casing.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "assetServiceReferenceName" ), table_df_table_alias), 
                                      criteria.AppName.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.AppName.SetConstraintValues != null) 
                        {
                            // Unlike the case-insensitive path, the set is not copied. It is cast
                            // directly to string[], which throws InvalidCastException unless the
                            // collection is a string array at run time.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) criteria.AppName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AppName.SingletonConstraintValue)));
                        }
                    }

                    // Both value-bearing branches return here after the single binding has been
                    // appended, keeping one binding per parameterised condition.
                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the AppVersionLabel criterion against the
            /// "applicationVersion" attribute. It follows the same scheme as GetAppName: a
            /// value-free predicate for null tests, otherwise a binary predicate whose parameter
            /// index is the current binding count, followed by exactly one appended binding.
            /// </summary>
            protected IConditional GetAppVersionLabel( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.AppVersionLabel.Operator == PredicateOperator.IS_NULL || criteria.AppVersionLabel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // A null test on the version label appends nothing to parameterBindings, so
                    // the next criterion's parameter index stays where it was.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "applicationVersion" ), table_df_table_alias), criteria.AppVersionLabel.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.AppVersionLabel.Operator == PredicateOperator.BETWEEN || criteria.AppVersionLabel.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // When the criterion asks for case-insensitive matching, the
                    // "applicationVersion" column is wrapped in UPPER and every bound value is
                    // upper-cased, so version labels differing only in letter case compare equal.
                    if (criteria.AppVersionLabel.IsCaseInsensitive == true) 
                    {
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "applicationVersion" ), table_df_table_alias)), 
                                      criteria.AppVersionLabel.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.AppVersionLabel.SetConstraintValues != null)
                        {
                            // The copy sized from SetConstraintValues.Count leaves the caller's
                            // set unmodified while its upper-cased values are bound.
                            String[] values = new String[criteria.AppVersionLabel.SetConstraintValues.Count];
                            criteria.AppVersionLabel.SetConstraintValues.CopyTo(values, 0);
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            // The singleton value is upper-cased before binding to match the UPPER
                            // applied to the column above.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AppVersionLabel.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive predicate binds the version label value or set
                        // unchanged, so "V1" and "v1" do not match each other.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "applicationVersion" ), table_df_table_alias), 
                                      criteria.AppVersionLabel.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.AppVersionLabel.SetConstraintValues != null) 
                        {
                            // The set is bound as a string[]; a collection of any other run-time
                            // type makes this cast throw.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) criteria.AppVersionLabel.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.AppVersionLabel.SingletonConstraintValue)));
                        }
                    }

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Returns the shared static array, which contains only the root entity name, so this
            /// processor treats "df-table" as the only concrete subtype. Every caller receives the
            /// same array instance, so writing into it would change the result for all callers.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() 
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Builds the condition for the DatabaseVersionFrom criterion on the
            /// "databaseVersionFrom" attribute. The value is treated as a string: parameters are
            /// typed NVARCHAR, and case-insensitive matching is offered as for the text fields. One
            /// binding is appended for each parameterised predicate.
            /// </summary>
            protected IConditional GetDatabaseVersionFrom( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.DatabaseVersionFrom.Operator == PredicateOperator.IS_NULL || criteria.DatabaseVersionFrom.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // IS_NULL and IS_NOT_NULL checks on "databaseVersionFrom" are built without a
                    // parameter operand, and no binding is added.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionFrom" ), table_df_table_alias), criteria.DatabaseVersionFrom.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.DatabaseVersionFrom.Operator == PredicateOperator.BETWEEN || criteria.DatabaseVersionFrom.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // In case-insensitive mode both the column and the bound values are
                    // upper-cased before comparison.
                    if (criteria.DatabaseVersionFrom.IsCaseInsensitive == true) 
                    {
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionFrom" ), table_df_table_alias)), 
                                      criteria.DatabaseVersionFrom.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.DatabaseVersionFrom.SetConstraintValues != null)
                        {
                            // The set is copied before upper-casing, so the criteria object still
                            // holds the values as the caller supplied them.
                            String[] values = new String[criteria.DatabaseVersionFrom.SetConstraintValues.Count];
                            criteria.DatabaseVersionFrom.SetConstraintValues.CopyTo(values, 0);
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DatabaseVersionFrom.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // In case-sensitive mode the bound value or set is used exactly as given,
                        // with no change of case.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionFrom" ), table_df_table_alias), 
                                      criteria.DatabaseVersionFrom.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.DatabaseVersionFrom.SetConstraintValues != null) 
                        {
                            // The set must be a string[] at run time for this cast to succeed.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) criteria.DatabaseVersionFrom.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DatabaseVersionFrom.SingletonConstraintValue)));
                        }
                    }

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the DatabaseVersionTo criterion on the "databaseVersionTo"
            /// attribute, with the same string handling as GetDatabaseVersionFrom. Each predicate
            /// that carries a parameter takes its index from parameterBindings.Count and then
            /// appends exactly one value at that index.
            /// </summary>
            protected IConditional GetDatabaseVersionTo( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.DatabaseVersionTo.Operator == PredicateOperator.IS_NULL || criteria.DatabaseVersionTo.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // A null test needs no value, so this branch returns without touching
                    // parameterBindings.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionTo" ), table_df_table_alias), criteria.DatabaseVersionTo.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.DatabaseVersionTo.Operator == PredicateOperator.BETWEEN || criteria.DatabaseVersionTo.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // Case-insensitive matching upper-cases both sides: UPPER on the column,
                    // ToUpper on each supplied value.
                    if (criteria.DatabaseVersionTo.IsCaseInsensitive == true) 
                    {
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionTo" ), table_df_table_alias)), 
                                      criteria.DatabaseVersionTo.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.DatabaseVersionTo.SetConstraintValues != null)
                        {
                            // The copied array holds the upper-cased values; the criteria's own
                            // set is left unchanged.
                            String[] values = new String[criteria.DatabaseVersionTo.SetConstraintValues.Count];
                            criteria.DatabaseVersionTo.SetConstraintValues.CopyTo(values, 0);
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DatabaseVersionTo.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive predicate binds the supplied value or set without
                        // altering case.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionTo" ), table_df_table_alias), 
                                      criteria.DatabaseVersionTo.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.DatabaseVersionTo.SetConstraintValues != null) 
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) criteria.DatabaseVersionTo.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DatabaseVersionTo.SingletonConstraintValue)));
                        }
                    }

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the Id criterion. It has no case-insensitive branch, and
            /// its parameter is typed INTEGER. A set binds as an int[] and a singleton binds as the
            /// value itself, in each case as exactly one entry in parameterBindings.
            /// </summary>
            protected IConditional GetId( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.Id.Operator == PredicateOperator.IS_NULL || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // IS_NULL and IS_NOT_NULL on "Id" produce a predicate with no parameter, so
                    // parameterBindings is not extended.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "Id" ), table_df_table_alias), criteria.Id.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.Id.Operator == PredicateOperator.BETWEEN || criteria.Id.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // The operand's index is the binding count before the append below. For
                    // example, Id is the first criterion MakeQueryFromCriteria processes, so with
                    // an empty list its parameter is index 0.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "Id" ), table_df_table_alias), 
                                      criteria.Id.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "partArgPart" ));
                    // A non-null set is bound whole as one array value; otherwise the singleton
                    // value is bound.
                    if (criteria.Id.SetConstraintValues != null) 
                    {
                        // The cast requires the set to be an int[] at run time and throws
                        // InvalidCastException otherwise.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[]) criteria.Id.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
                    }                    

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the InsertDate criterion on the "insertDate" attribute. The
            /// parameter is typed DATE, there is no case handling, and a set must be a DateTime[]
            /// at run time. Exactly one binding is appended for a parameterised predicate and none
            /// for a null test.
            /// </summary>
            protected IConditional GetInsertDate( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.InsertDate.Operator == PredicateOperator.IS_NULL || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertDate" ), table_df_table_alias), criteria.InsertDate.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.InsertDate.Operator == PredicateOperator.BETWEEN || criteria.InsertDate.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // The binary predicate compares "insertDate" directly with a DATE parameter
                    // whose index is the current binding count.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertDate" ), table_df_table_alias), 
                                      criteria.InsertDate.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "partArgPart" ));
                    if (criteria.InsertDate.SetConstraintValues != null) 
                    {
                        // The whole DateTime[] becomes a single bound value, so a set of several
                        // dates still occupies one binding slot.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[]) criteria.InsertDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
                    }                    

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the InsertUser criterion on the "insertUser" attribute. As
            /// with the other text fields, it offers case-insensitive matching and NVARCHAR
            /// parameters, and appends exactly one binding per parameterised predicate.
            /// </summary>
            protected IConditional GetInsertUser( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.InsertUser.Operator == PredicateOperator.IS_NULL || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // A null test on "insertUser" returns a predicate that needs no binding.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertUser" ), table_df_table_alias), criteria.InsertUser.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.InsertUser.Operator == PredicateOperator.BETWEEN || criteria.InsertUser.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // Case-insensitive matching applies UPPER to the column and ToUpper to each
                    // value, so user names differing only in case compare equal.
                    if (criteria.InsertUser.IsCaseInsensitive == true) 
                    {
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertUser" ), table_df_table_alias)), 
                                      criteria.InsertUser.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            // The values are copied into a fresh array so that upper-casing does
                            // not alter the criteria's own set.
                            String[] values = new String[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(values, 0);
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive predicate binds the user value or set exactly as
                        // supplied.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertUser" ), table_df_table_alias), 
                                      criteria.InsertUser.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.InsertUser.SetConstraintValues != null) 
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) criteria.InsertUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                        }
                    }

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the SaveDate criterion on the "saveDate" attribute. It has
            /// DATE parameters, no case handling, and a set that must be a DateTime[] at run time.
            /// SaveDate is the last criterion MakeQueryFromCriteria processes, so its binding, if
            /// any, is appended after all the others.
            /// </summary>
            protected IConditional GetSaveDate( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.SaveDate.Operator == PredicateOperator.IS_NULL || criteria.SaveDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "saveDate" ), table_df_table_alias), criteria.SaveDate.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.SaveDate.Operator == PredicateOperator.BETWEEN || criteria.SaveDate.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // The parameter index comes from parameterBindings.Count; if three earlier
                    // criteria each appended a value, this operand refers to index 3.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "saveDate" ), table_df_table_alias), 
                                      criteria.SaveDate.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "partArgPart" ));
                    if (criteria.SaveDate.SetConstraintValues != null) 
                    {
                        // The date set is bound as one array value; any other run-time type makes
                        // the cast throw.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[]) criteria.SaveDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.SaveDate.SingletonConstraintValue)));
                    }                    

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the UpdateDate criterion on the "updateDate" attribute. It
            /// has DATE parameters and no case handling, and appends exactly one binding whenever
            /// the predicate carries a parameter.
            /// </summary>
            protected IConditional GetUpdateDate( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.UpdateDate.Operator == PredicateOperator.IS_NULL || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateDate" ), table_df_table_alias), criteria.UpdateDate.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.UpdateDate.Operator == PredicateOperator.BETWEEN || criteria.UpdateDate.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // The column is compared directly with the DATE parameter; date values are
                    // never upper-cased or otherwise transformed.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateDate" ), table_df_table_alias), 
                                      criteria.UpdateDate.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "partArgPart" ));
                    if (criteria.UpdateDate.SetConstraintValues != null) 
                    {
                        // The set must be a DateTime[] at run time and is bound whole as a single
                        // value.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[]) criteria.UpdateDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
                    }                    

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Builds the condition for the UpdateUser criterion on the "updateUser" attribute. As
            /// with the other text fields, it offers case-insensitive matching and NVARCHAR
            /// parameters, and appends exactly one binding per parameterised predicate.
            /// </summary>
            protected IConditional GetUpdateUser( PipesimVersionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional new_result = null;

                ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                
                // Check if we have IS_NULL
                if(criteria.UpdateUser.Operator == PredicateOperator.IS_NULL || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Null tests on "updateUser" add no binding, so later criteria keep their
                    // parameter positions.
                    new_result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateUser" ), table_df_table_alias), criteria.UpdateUser.Operator);
                    return new_result;
                }
                
                // Check if we have BETWEEN / NOT BETWEEN.
                if (criteria.UpdateUser.Operator == PredicateOperator.BETWEEN || criteria.UpdateUser.Operator == PredicateOperator.NOT_BETWEEN) 
                {
               }
               else 
               {
                    // Case-insensitive mode upper-cases both the stored "updateUser" value and the
                    // supplied values before comparing.
                    if (criteria.UpdateUser.IsCaseInsensitive == true) 
                    {
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateUser" ), table_df_table_alias)), 
                                      criteria.UpdateUser.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            // The copy keeps the caller's set in its original casing while the
                            // upper-cased copy is bound.
                            String[] values = new String[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(values, 0);
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = values[i].ToUpper();
                            }
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive predicate compares the raw column with the unchanged
                        // value or set.
                        new_result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                            (AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateUser" ), table_df_table_alias), 
                                      criteria.UpdateUser.Operator, 
                                      AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ms_RootEntityReferenceName ));
                        if (criteria.UpdateUser.SetConstraintValues != null) 
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) criteria.UpdateUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                        }
                    }

                    return new_result;
                }
                

                return new_result;
            }

            /// <summary>
            /// Describes the key as a single operand, the "Id" attribute of the
            /// "instanceOf_ImplPipesimVersion" table reference. Anything that relies on it
            /// therefore treats Id alone as identifying a row.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition df_table_entity = Model.GetEntity("df-table");

                // A one-element array; a composite key would need one operand per key attribute,
                // each on the same alias.
                return new IOperand[]
                {
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(df_table_entity.GetAttribute("Id"), 
                        GetSimpleTableReference("instanceOf_ImplPipesimVersion", df_table_entity)),
                };
            }      
            
            /// <summary>
            /// Translates the criteria into query parts in a fixed order: Id, InsertUser,
            /// InsertDate, UpdateUser, UpdateDate, AppName, AppVersionLabel, DatabaseVersionFrom,
            /// DatabaseVersionTo, SaveDate. That order fixes the parameter indexes. For example,
            /// with Id = 5 and SaveDate set, and both using value operators, Id binds at index 0
            /// and SaveDate at index 1. Criteria left null contribute neither a condition nor an
            /// ordering.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();  
                // The incoming criteria must be a PipesimVersionAccessor.QueryCriteria; any other
                // subtype makes this cast throw InvalidCastException.
                PipesimVersionAccessor.QueryCriteria criteria = (PipesimVersionAccessor.QueryCriteria)xcriteria;
                // Nothing below changes this value, so the method returns true for every criteria
                // object that passes the cast.
                bool new_result = true;
                
                // A present criterion can carry a filter, an ordering or both. The filter is built
                // only when an operator is set, but the ordering call runs whenever the criterion
                // exists.
                if (criteria.Id != null) 
                {
                    // With no operator, no condition or binding is created, yet Ordering and
                    // OrderRank are still passed on below.
                    if (criteria.Id.Operator != null)
                	{
                        AddIfNonNull(conditions, GetId(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    // Ordering uses the same alias and attribute name as the Id condition, so the
                    // filter and the sort refer to the same column.
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "Id" ), table_df_table_alias), 
                                  criteria.Id.Ordering, 
                                  criteria.Id.OrderRank);
                }

                // InsertUser is processed second, so its binding, if any, follows the Id binding
                // in parameterBindings.
                if (criteria.InsertUser != null) 
                {
                    if (criteria.InsertUser.Operator != null)
                	{
                        AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertUser" ), table_df_table_alias), 
                                  criteria.InsertUser.Ordering, 
                                  criteria.InsertUser.OrderRank);
                }

                // InsertDate is handled the same way: a condition only when an operator is set,
                // and the ordering call whenever the criterion is present.
                if (criteria.InsertDate != null) 
                {
                    if (criteria.InsertDate.Operator != null)
                	{
                        AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "insertDate" ), table_df_table_alias), 
                                  criteria.InsertDate.Ordering, 
                                  criteria.InsertDate.OrderRank);
                }

                // UpdateUser comes fourth in binding order, after the two insert audit fields.
                if (criteria.UpdateUser != null) 
                {
                    if (criteria.UpdateUser.Operator != null)
                	{
                        AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateUser" ), table_df_table_alias), 
                                  criteria.UpdateUser.Ordering, 
                                  criteria.UpdateUser.OrderRank);
                }

                // UpdateDate sorts and filters on the "updateDate" attribute; its binding is
                // appended after UpdateUser's.
                if (criteria.UpdateDate != null) 
                {
                    if (criteria.UpdateDate.Operator != null)
                	{
                        AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "updateDate" ), table_df_table_alias), 
                                  criteria.UpdateDate.Ordering, 
                                  criteria.UpdateDate.OrderRank);
                }

                // The AppName criterion filters and orders on the "assetServiceReferenceName"
                // attribute, the same attribute GetAppName uses.
                if (criteria.AppName != null) 
                {
                    if (criteria.AppName.Operator != null)
                	{
                        AddIfNonNull(conditions, GetAppName(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "assetServiceReferenceName" ), table_df_table_alias), 
                                  criteria.AppName.Ordering, 
                                  criteria.AppName.OrderRank);
                }

                // AppVersionLabel orders on "applicationVersion", matching the attribute used in
                // GetAppVersionLabel.
                if (criteria.AppVersionLabel != null) 
                {
                    if (criteria.AppVersionLabel.Operator != null)
                	{
                        AddIfNonNull(conditions, GetAppVersionLabel(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "applicationVersion" ), table_df_table_alias), 
                                  criteria.AppVersionLabel.Ordering, 
                                  criteria.AppVersionLabel.OrderRank);
                }

                // DatabaseVersionFrom is handled like the other criteria: a condition only when an
                // operator is set, an ordering call whenever the criterion exists.
                if (criteria.DatabaseVersionFrom != null) 
                {
                    if (criteria.DatabaseVersionFrom.Operator != null)
                	{
                        AddIfNonNull(conditions, GetDatabaseVersionFrom(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionFrom" ), table_df_table_alias), 
                                  criteria.DatabaseVersionFrom.Ordering, 
                                  criteria.DatabaseVersionFrom.OrderRank);
                }

                // DatabaseVersionTo comes ninth, so its binding precedes only SaveDate's.
                if (criteria.DatabaseVersionTo != null) 
                {
                    if (criteria.DatabaseVersionTo.Operator != null)
                	{
                        AddIfNonNull(conditions, GetDatabaseVersionTo(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "databaseVersionTo" ), table_df_table_alias), 
                                  criteria.DatabaseVersionTo.Ordering, 
                                  criteria.DatabaseVersionTo.OrderRank);
                }

                // SaveDate is processed last; reordering these blocks would shift every parameter
                // index after the moved block.
                if (criteria.SaveDate != null) 
                {
                    if (criteria.SaveDate.Operator != null)
                	{
                        AddIfNonNull(conditions, GetSaveDate(criteria, parameterBindings));
                	}

                    ISimpleTableReference table_df_table_alias = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", Model.GetEntity( "df-table" ) );
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table_df_table_alias.QueryEntity.GetAttribute( "saveDate" ), table_df_table_alias), 
                                  criteria.SaveDate.Ordering, 
                                  criteria.SaveDate.OrderRank);
                }

                // build up the from clause
                TableReferences["instanceOf_ImplPipesimVersion"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("df-table"), "instanceOf_ImplPipesimVersion");

                // build From_Join, create variable in advance
                IEntityDefinition entity_df_table = Model.GetEntity("df-table");                //get the entity
                ISimpleTableReference table_df_table = GetSimpleTableReference( "instanceOf_ImplPipesimVersion", entity_df_table );                // get the default table

                // Reached after every criterion has been handled; as noted above, the result is
                // true.
                return new_result;
            }
                        
            /// <summary>
            /// Static and shared by every QueryProcessor, holding the single root entity name that
            /// GetConcreteSubtypeNames returns.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new string[]
            {
                ms_RootEntityName
            };
                        
        }     
    }
}
