/*
 * Maps catalog-version implementation objects onto relational Seabed storage and builds queries
 * over them. The accessor turns property names into column names and creates implementation
 * objects, either from init value pairs or from an existing root part. It routes each removal
 * through the facade layer's deleting check, which can cancel it, and deletes through the
 * implementation before the base class. The nested QueryProcessor turns a QueryCriteria bundle
 * into predicates and parameter bindings. Each filtering criterion appends its conditional to the
 * conditions list and its value to the bindings list, so each parameter's index is its position
 * there; present criteria also request ordering on their column. The entity's qualified name and
 * the alias iImplCatalogVersion tie the entity definition, table references and primary key
 * together.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>CatalogVersionSeabedImplAccessor</b> is the implementation accessor for IImplCatalogVersion mapped to the Seabed data store.
    /// </summary>
    [Description("<b>CatalogVersionSeabedImplAccessor</b> is the implementation accessor for IImplCatalogVersion mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public
    class
    CatalogVersionSeabedImplAccessor : ImplAccessor<IImplCatalogVersion>
    {

        #region variables

        /// <summary>
        /// The qualified interface name, wrapped as the data-model type. Being static readonly, one
        /// instance is shared by every accessor and is what DataModelType returns.
        /// </summary>
        private static readonly StringDataModelType sdmtQualifiedInterfaceName = new StringDataModelType("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion");

        #endregion


        #region constructors
        /// <summary>
        /// Private, so instances are obtained only through Create. Construction subscribes
        /// this_ImplRemoving to ImplRemoving, so each accessor checks removals of its
        /// implementations with the facade layer.
        /// </summary>
        private
        CatalogVersionSeabedImplAccessor(
            OdtDataSource inDataSource,
            IDomainObjectHost inHost,
            IDomainObjectAssociationService<AbstractDOGObject> inAssociationService)
            : base(inDataSource, inHost, inAssociationService)
        {
		    // The handler is attached during construction and nothing in this class detaches it,
		    // so it stays attached for the accessor's whole lifetime.
		    ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplCatalogVersion>>(this_ImplRemoving);
        }

        #endregion


        #region properties

	    /// <summary>
	    /// Gets the DataModel type of this DO type.
	    /// </summary>
	    protected
	    override
		StringDataModelType
	    DataModelType
	    {
		    get
		    {
			    // Hands back the shared static value, so every accessor and every call yields the
			    // same instance.
			    return sdmtQualifiedInterfaceName;
		    }
	    }

	    #endregion

        #region members
	    /// <summary>
	    /// Exposes the protected OnImplRemoving to the assembly.
	    /// </summary>
	    /// <param name="impl"></param>
	    /// <returns></returns>
	    internal bool InternalOnImplRemoving(IImplCatalogVersion impl)
	    {
		    return OnImplRemoving(impl);
	    }

	    #endregion

        #region methods

	    /// <summary>
	    /// Factory used inside the assembly. It only forwards its three arguments to the private
	    /// constructor, which also wires the removal handler.
	    /// </summary>
	    internal static CatalogVersionSeabedImplAccessor Create(OdtDataSource inDataSource, IDomainObjectHost inHost,IDomainObjectAssociationService<AbstractDOGObject> inAssociationService)
	    {
			return new CatalogVersionSeabedImplAccessor(inDataSource, inHost, inAssociationService);
	    }

        /// <summary>
        /// This Accessor is for a DOG object, which does not have mapping specification overrides of its MoObject counterpart.
        /// </summary>
        /// <param name="propertyName">
        /// Gets the name of the part and attribute for the specified property name on an object of this type
        /// when it's mapped to a relational table.
        /// The <paramref name="partName"/> might be null and <paramref name="attributeNames" /> might be empty if the
        /// property doesn't map to a data object attribute in the relational database table.
        /// </param>
		/// <param name="partName">
        /// Full name of object part where atribute resides or null if the data object is mapped in old-style
        /// (as it was before object parts were introduced) to a relational database table.
        /// </param>
        /// <param name="attributeNames">
        /// A list of names of data object attributes or an empty list of attributes that might be used to map the
		/// specified property to relational domain or a list of null names if the property is a read-only property with no
		/// physical attribute.
        /// </param>
        /// <returns>
        /// true if the property maps to an attribute; otherwise false.
        /// </returns>
        protected
	    override
	    bool
	    GetPartAndAttributeForProperty(
		    string				propertyName,
		    out	string			partName,
		    out IList<string>	attributeNames)
        {
            // Every mapped branch sets exactly one column and a null part name. String == compares
            // by content, so any string equal to the property constant matches.
            if (CatalogVersionAccessor.PN_Id == propertyName)
            {
                partName = null;
                attributeNames = new[] { "L_ENTITY_ID" };
                return true;
            }

            if (CatalogVersionAccessor.PN_InsertUser == propertyName)
            {
                partName = null;
                attributeNames = new[] { "S_INSERT_USER" };
                return true;
            }

            if (CatalogVersionAccessor.PN_InsertDate == propertyName)
            {
                partName = null;
                attributeNames = new[] { "DT_INSERT" };
                return true;
            }

            if (CatalogVersionAccessor.PN_UpdateUser == propertyName)
            {
                partName = null;
                attributeNames = new[] { "S_UPDATE_USER" };
                return true;
            }

            if (CatalogVersionAccessor.PN_UpdateDate == propertyName)
            {
                partName = null;
                attributeNames = new[] { "DT_UPDATE" };
                return true;
            }

            // Worked example: passing PN_VersionNumber gives partName null, attributeNames
            // containing only "L_VERSION_NUMBER", and a result of true.
            if (CatalogVersionAccessor.PN_VersionNumber == propertyName)
            {
                partName = null;
                attributeNames = new[] { "L_VERSION_NUMBER" };
                return true;
            }

            if (CatalogVersionAccessor.PN_Comments == propertyName)
            {
                partName = null;
                attributeNames = new[] { "S_COMMENTS" };
                return true;
            }

            // The CatalogEntry reference property maps to the column R_GLOBAL_CATALOG_ENTITY_ID.
            // Query predicates for it are built separately in GetCatalogEntry against the entity
            // attribute LGlobalCatalogEntityId.
            if (CatalogVersionAccessor.PN_CatalogEntry == propertyName)
            {
                partName = null;
                attributeNames = new[] { "R_GLOBAL_CATALOG_ENTITY_ID" };
                return true;
            }

            // The literal "UNKNOWN_PROPERTY" is also treated as mapped, to a column with the same
            // name. Callers get true for it, just as for the real properties.
            if ("UNKNOWN_PROPERTY" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "UNKNOWN_PROPERTY" };
                return true;
            }

            // Fallback for any other name, including null. Unlike the mapped branches, partName is
            // the empty string rather than null, and the list is empty; false tells the caller
            // that no column exists. Each call creates a new list, so a caller may modify it
            // without affecting later calls.
            partName = string.Empty;
            attributeNames = new List<string>();
            return false;
        }

        /// <summary>
        /// This function is used to fetch the SQL subquery, attributeList, orderCondition to be appended
        /// bundling a list of conditions of ObjectPart
        /// made from a list of query parameter.
        /// This type has no object parts, so an empty array is returned.
        /// </summary>
        protected
            override
            string[]
            GetPartConditionsAndParameters(
                string inPartName,
                IModel inMetaModel,
                IStructuredQueryFactory inQueryFactory,
                GetSimpleTableReference inGetSimpleTableReferenceDelegate,
                IDictionary<string, ISimpleTableReference> inTableReferences,
                IList<IValueOperand> ioParameterBindings,
                IList<IConditional> ioConditions,
                IList<IJoinedTableReference> ioJoins,
                IList<string> crqOtherAttributes)
        {
            // Looks up the entity definition by its qualified name. It then asks the delegate for
            // a table reference under the alias iImplCatalogVersion, the alias used throughout the
            // query processor.
            IEntityDefinition tmpiEntityDefinition = inMetaModel.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion");
            ISimpleTableReference tmpiSimpleTableReference = inGetSimpleTableReferenceDelegate("iImplCatalogVersion", tmpiEntityDefinition);


           // Returns a zero-length array and leaves the parameter, condition, join and attribute
           // lists untouched. A caller that merges part conditions therefore adds nothing for this
           // type.
           return new string[0];

        } // end function GetPartConditionsAndParameters


        /// <summary>
        /// Handles ImplRemoving. It converts the removed implementation to its facade and asks the
        /// typed facade accessor whether deletion may proceed; a refusal marks the event cancelled.
        /// </summary>
        private void
        this_ImplRemoving(
            object inSenderObject,
            ImplDeletingEventArgs<IImplCatalogVersion> ev)
        {
			// When this yields null, the condition below is false and the removal goes ahead
			// without being cancelled by this handler.
			CatalogVersion facadeObj = Host.Admin.ToFacade<CatalogVersion>(ev.Impl);

            // The facade accessor is fetched and cast to the typed Accessor so that
            // OnFacadeDeleting can be called with a CatalogVersion argument.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<CatalogVersion, IImplCatalogVersion> accessor =
                    (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<CatalogVersion, IImplCatalogVersion>)(Host.Admin.GetFacadeAccessor(ev.Impl));

            // && short-circuits, so OnFacadeDeleting runs only for a non-null facade, and only its
            // false result cancels. Example: with a facade present, a false result calls
            // SetCancelled, while a true result leaves the event unchanged.
            if(facadeObj!=null && !accessor.OnFacadeDeleting(facadeObj))
            {
                ev.SetCancelled();
            }
        }

        /// <summary>
        /// Builds an implementation from init value pairs over the accessor's cache and data
        /// source. Unlike the root-part overload, it neither registers the implementation in
        /// ImplCache nor creates a facade.
        /// </summary>
        protected override IImplCatalogVersion MakeNewImpl(object[] initValuePairs)
        {
            return new CatalogVersionSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root part as an implementation; the part is passed to the constructor
        /// as an IDictionaryObject.
        /// </summary>
        protected override IImplCatalogVersion MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCatalogVersion newImpl = new CatalogVersionSeabedImpl( Cache, this, DataSource, (IDictionaryObject)rootPart );
            // Registration happens before the facade is created, so the implementation is already
            // in ImplCache when ToFacade runs on the next line.
            ImplCache.Register(newImpl); 
			// The returned facade is discarded here; the call is made for its effect of creating
			// the facade.
			Host.Admin.ToFacade<CatalogVersion>(newImpl);   //Create the facade for the new impl.
	        return newImpl;
        } 


        protected
        override
        AbstractQueryProcessor
        MakeQueryProcessor(
            IModel inMetaModel)
        {
            // Each call builds a new QueryProcessor bound to the given meta model; the accessor
            // keeps no reference to it.
            return new QueryProcessor(inMetaModel);
        } // method MakeQueryProcessor


        public override
        bool
        DeleteImpl(
	        IImplCatalogVersion impl)
        {
	        // Three steps joined by &&, each running only if the one before succeeded. An
	        // implementation that is not IsGood returns false untouched. A failed Delete on the
	        // CatalogVersionSeabedImpl skips base.DeleteImpl, which decides the result only when
	        // both earlier steps pass. The direct cast throws InvalidCastException for any other
	        // implementation class.
	        return impl.IsGood
				&& ((CatalogVersionSeabedImpl) impl).Delete()
				&& base.DeleteImpl(impl);
        }

		#endregion



		#region types

		/// <summary>
        /// <b>QueryProcessor</b> provides the operations related to data storage of CatalogVersionSeabedImpl.
        /// </summary>
		[ExcludeFromCodeCoverage]
        internal
        class
        QueryProcessor
        :
        AbstractQueryProcessor
        {


	        #region constructors

			/// <summary>
			/// Create a new instance.
			/// </summary>
			/// <param name="inMetaModel"></param>
			public
	        QueryProcessor(
		        IModel inMetaModel)
		        :
		        base(inMetaModel)
			{
			}// end constructor

	        #endregion

	        #region properties

	        /// <summary>
			/// Gets the type name of the DataObject that is the queriable entity of this IQueryProcessor.
			/// </summary>
			/// <value></value>
			protected
			override
			string
			RootEntityTypeName
			{
				get
				{
					// The same qualified name as the accessor's data-model type and as the entity
					// looked up throughout this processor.
					return "Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion";
				}
			}

	        #endregion


	        #region functions

						/// <summary>
						/// Builds the predicate for the CatalogEntry reference, whose constraint
						/// values are GlobalCatalog objects rather than raw values. Each object is
						/// converted with ToImpl to a GlobalCatalogSeabedImpl, and the L_ENTITY_ID
						/// integer of its root part is what gets bound. Six operators are handled;
						/// any other falls through to null, which makes MakeQueryFromCriteria
						/// return false.
						/// </summary>
						protected
				IConditional
				GetCatalogEntry(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IEntityDefinition tmpEntity=Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion");
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", tmpEntity);

				// IS_NULL needs no value, so no binding is added and parameterBindings keeps its
				// count.
				if(criteria.CatalogEntry.Operator==PredicateOperator.IS_NULL)
				{
					IConditional predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpEntity.GetAttribute("LGlobalCatalogEntityId"), tmpReference),
						PredicateOperator.IS_NULL);

					return predicate;
				}
				else if(criteria.CatalogEntry.Operator==PredicateOperator.IS_NOT_NULL)
				{
					// Same shape as the IS_NULL branch with the operator inverted; again nothing
					// is bound.
					IConditional predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpEntity.GetAttribute("LGlobalCatalogEntityId"), tmpReference),
						PredicateOperator.IS_NOT_NULL);

					return predicate;
				}
				else if(criteria.CatalogEntry.Operator==PredicateOperator.EQUAL_TO)
				{
					// The parameter index is parameterBindings.Count read before the Add below, so
					// it names the slot that value is about to fill. Example: with two bindings
					// already present, the operand gets index 2 and the id is appended at position
					// 2.
					IConditional predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpEntity.GetAttribute("LGlobalCatalogEntityId"), tmpReference),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, "LGlobalCatalogEntityId", 0));

					// The root part is requested with EntityCreateOption.CreateNewDOIfNotExist,
					// and its L_ENTITY_ID integer becomes the bound value for the comparison.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

						StarfishQueryFactory.CreateDataValue(	((GlobalCatalogSeabedImpl) ToImpl<GlobalCatalogSeabedImpl>(criteria.CatalogEntry.SingletonConstraintValue))
										.GetRootPart(EntityCreateOption.CreateNewDOIfNotExist).GetInt("L_ENTITY_ID")) ));

					return predicate;
				}
				else if(criteria.CatalogEntry.Operator==PredicateOperator.NOT_EQUAL_TO)
				{
					// Mirrors EQUAL_TO with NOT_EQUAL_TO; the id conversion and the index rule are
					// the same.
					IConditional predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpEntity.GetAttribute("LGlobalCatalogEntityId"), tmpReference),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, "LGlobalCatalogEntityId", 0));

					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

						StarfishQueryFactory.CreateDataValue(	((GlobalCatalogSeabedImpl) ToImpl<GlobalCatalogSeabedImpl>(criteria.CatalogEntry.SingletonConstraintValue))
										.GetRootPart(EntityCreateOption.CreateNewDOIfNotExist).GetInt("L_ENTITY_ID")) ));

					return predicate;
				}
				else if(criteria.CatalogEntry.Operator==PredicateOperator.IN)
				{
					// A single parameter operand stands for the whole set. The value bound below
					// is either an int array or one id.
					IConditional predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpEntity.GetAttribute("LGlobalCatalogEntityId"), tmpReference),
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, "LGlobalCatalogEntityId", 0));

					if(criteria.CatalogEntry.SetConstraintValues!=null)
					{
						// Each set member is converted in order into one int array, which is bound
						// as a single parameter. Example: three GlobalCatalog values produce an
						// int[3] in their set order, all under the one parameter index taken
						// above.
						int[] ids=new int[criteria.CatalogEntry.SetConstraintValues.Count];
						for(int i=0;i<criteria.CatalogEntry.SetConstraintValues.Count;++i)
						{
							ids[i]=((GlobalCatalogSeabedImpl) ToImpl<GlobalCatalogSeabedImpl>(criteria.CatalogEntry.SetConstraintValues[i]))
												.GetRootPart(EntityCreateOption.CreateNewDOIfNotExist).GetInt("L_ENTITY_ID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)) );
					}
					else
					{
						// Without a set, the singleton value is converted and bound alone, so IN
						// then compares against that one id.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

							StarfishQueryFactory.CreateDataValue(	((GlobalCatalogSeabedImpl) ToImpl<GlobalCatalogSeabedImpl>(criteria.CatalogEntry.SingletonConstraintValue))
										.GetRootPart(EntityCreateOption.CreateNewDOIfNotExist).GetInt("L_ENTITY_ID")) ));
					}

					return predicate;
				}
				else if(criteria.CatalogEntry.Operator==PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with NOT_IN; the set and singleton handling are
					// identical.
					IConditional predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpEntity.GetAttribute("LGlobalCatalogEntityId"), tmpReference),
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, "LGlobalCatalogEntityId", 0));

					if(criteria.CatalogEntry.SetConstraintValues!=null)
					{
						int[] ids=new int[criteria.CatalogEntry.SetConstraintValues.Count];
						for(int i=0;i<criteria.CatalogEntry.SetConstraintValues.Count;++i)
						{
							ids[i]=((GlobalCatalogSeabedImpl) ToImpl<GlobalCatalogSeabedImpl>(criteria.CatalogEntry.SetConstraintValues[i]))
												.GetRootPart(EntityCreateOption.CreateNewDOIfNotExist).GetInt("L_ENTITY_ID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)) );
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

							StarfishQueryFactory.CreateDataValue(	((GlobalCatalogSeabedImpl) ToImpl<GlobalCatalogSeabedImpl>(criteria.CatalogEntry.SingletonConstraintValue))
										.GetRootPart(EntityCreateOption.CreateNewDOIfNotExist).GetInt("L_ENTITY_ID")) ));
					}

					return predicate;
				}
				// Any operator not matched above yields null.
				return null;
			}// method GetCatalogEntry

			/// <summary>
			/// Builds the Comments predicate. IS_NULL and IS_NOT_NULL pass the operator straight
			/// through and bind nothing. BETWEEN and NOT_BETWEEN leave the predicate null. Every
			/// other operator compares the column to one NVARCHAR parameter, optionally ignoring
			/// case.
			/// </summary>
			protected
				IConditional
				GetComments(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.Comments.Operator==PredicateOperator.IS_NULL
					||	criteria.Comments.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					// The criterion's own operator is used unchanged, and no parameter is bound in
					// this branch.
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SComments"), tmpReference),
						criteria.Comments.Operator);
				}
				else if(		criteria.Comments.Operator!=PredicateOperator.BETWEEN
						&&	criteria.Comments.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive matching upper-cases both sides: the column through the
					// UPPER scalar function, and each bound value through ToUpper. Example: a
					// constraint of "draft" is bound as "DRAFT" and matches a stored "Draft".
					if(criteria.Comments.IsCaseInsensitive)
					{
						predicate=StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER,
									StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SComments"), tmpReference)),
							criteria.Comments.Operator,
													StarfishQueryFactory.CreateParameterOperand(
															parameterBindings.Count,
															QueryDataTypes.NVARCHAR, "S_COMMENTS"));

							if(criteria.Comments.SetConstraintValues!=null)
							{
								// Values are copied into a new array before being upper-cased, so
								// the caller's SetConstraintValues collection stays unchanged.
								string[] tmpConstraints = new string[criteria.Comments.SetConstraintValues.Count];
								criteria.Comments.SetConstraintValues.CopyTo(tmpConstraints, 0);
								for(int i = 0; i < tmpConstraints.Length; i++)
								{
									tmpConstraints[i] = tmpConstraints[i].ToUpper() ; 
								}

								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmpConstraints)) );
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

									StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue.ToUpper()) ));
							}
					}
					else
					{
						// The case-sensitive branch compares the raw column with the values
						// exactly as supplied.
						predicate=StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SComments"), tmpReference),
							criteria.Comments.Operator,
													StarfishQueryFactory.CreateParameterOperand(
															parameterBindings.Count,
															QueryDataTypes.NVARCHAR, "S_COMMENTS"));

							if(criteria.Comments.SetConstraintValues!=null)
							{
								// The set is bound as one parameter through a direct cast, so
								// SetConstraintValues must actually be a string array or the cast
								// throws InvalidCastException.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Comments.SetConstraintValues))  );
							}
							else
							{							
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

									StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue )  ));
							}
					}

					return predicate;
				}
				// Reached after the IS_NULL or IS_NOT_NULL branch, carrying its predicate, or for
				// BETWEEN and NOT_BETWEEN, carrying null.
				return predicate;
			}// method GetComments

		/// <summary>
		/// Get the names of the entities of this Impl types that are concrete. The set of the entites
		/// of the concrete types is used by the MO translation service. This function allows
		/// an Impl class to implement a smarter scheme of preserving the name of the DataSource type.
		/// In partícular, this function should be overrriden by the Impls of Generic DOs.
		/// </summary>
		protected
			override
			string[]
			GetConcreteSubtypeNames()
		{
			// Returns the shared static array, whose only entry is this entity's own qualified
			// name.
			return _ConcreteSubtypeNames;
		}

		/// <summary>
		/// Static, so every processor and every call hands out this same array instance.
		/// </summary>
		private static string[] _ConcreteSubtypeNames = new [] {"Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"};

			/// <summary>
			/// Applies GetComments' scheme to the integer LEntityId column, without the
			/// case-insensitive branch. Null checks bind nothing, range operators yield null, and
			/// other operators bind one INTEGER parameter indexed by the current binding count.
			/// </summary>
			protected
				IConditional
				GetId(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.Id.Operator==PredicateOperator.IS_NULL
					||	criteria.Id.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("LEntityId"), tmpReference),
						criteria.Id.Operator);
				}
				else if(		criteria.Id.Operator!=PredicateOperator.BETWEEN
						&&	criteria.Id.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("LEntityId"), tmpReference),
						criteria.Id.Operator,
												StarfishQueryFactory.CreateParameterOperand(
														parameterBindings.Count,
														QueryDataTypes.INTEGER, "L_ENTITY_ID"));

						// A set is bound as a single int array parameter; the direct cast throws
						// InvalidCastException if SetConstraintValues is not an int array.
						if(criteria.Id.SetConstraintValues!=null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues))  );
						}
						else
						{							
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

								StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue )  ));
						}

					return predicate;
				}
				return predicate;
			}// method GetId

			/// <summary>
			/// The DtInsert counterpart of GetId. It binds a DATE parameter, and a set of
			/// constraint values is cast to DateTime[].
			/// </summary>
			protected
				IConditional
				GetInsertDate(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.InsertDate.Operator==PredicateOperator.IS_NULL
					||	criteria.InsertDate.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("DtInsert"), tmpReference),
						criteria.InsertDate.Operator);
				}
				else if(		criteria.InsertDate.Operator!=PredicateOperator.BETWEEN
						&&	criteria.InsertDate.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("DtInsert"), tmpReference),
						criteria.InsertDate.Operator,
												StarfishQueryFactory.CreateParameterOperand(
														parameterBindings.Count,
														QueryDataTypes.DATE, "DT_INSERT"));

						if(criteria.InsertDate.SetConstraintValues!=null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues))  );
						}
						else
						{							
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

								StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue )  ));
						}

					return predicate;
				}
				return predicate;
			}// method GetInsertDate

		    /// <summary>
		    /// Applies GetComments' logic to SInsertUser, including the upper-casing path for
		    /// case-insensitive criteria.
		    /// </summary>
		    protected
				IConditional
				GetInsertUser(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.InsertUser.Operator==PredicateOperator.IS_NULL
					||	criteria.InsertUser.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SInsertUser"), tmpReference),
						criteria.InsertUser.Operator);
				}
				else if(		criteria.InsertUser.Operator!=PredicateOperator.BETWEEN
						&&	criteria.InsertUser.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					if(criteria.InsertUser.IsCaseInsensitive)
					{
						predicate=StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER,
									StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SInsertUser"), tmpReference)),
							criteria.InsertUser.Operator,
													StarfishQueryFactory.CreateParameterOperand(
															parameterBindings.Count,
															QueryDataTypes.NVARCHAR, "S_INSERT_USER"));

							if(criteria.InsertUser.SetConstraintValues!=null)
							{
								// Copying before upper-casing keeps the caller's set intact. The
								// parameter index was already fixed from Count before this Add.
								string[] tmpConstraints = new string[criteria.InsertUser.SetConstraintValues.Count];
								criteria.InsertUser.SetConstraintValues.CopyTo(tmpConstraints, 0);
								for(int i = 0; i < tmpConstraints.Length; i++)
								{
									tmpConstraints[i] = tmpConstraints[i].ToUpper() ; 
								}

								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmpConstraints)) );
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

									StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper()) ));
							}
					}
					else
					{
						predicate=StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SInsertUser"), tmpReference),
							criteria.InsertUser.Operator,
													StarfishQueryFactory.CreateParameterOperand(
															parameterBindings.Count,
															QueryDataTypes.NVARCHAR, "S_INSERT_USER"));

							if(criteria.InsertUser.SetConstraintValues!=null)
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.InsertUser.SetConstraintValues))  );
							}
							else
							{							
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

									StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue )  ));
							}
					}

					return predicate;
				}
				return predicate;
			}// method GetInsertUser

			/// <summary>
			/// The DtUpdate counterpart of GetInsertDate, with DATE parameters and DateTime[] sets.
			/// </summary>
			protected
				IConditional
				GetUpdateDate(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.UpdateDate.Operator==PredicateOperator.IS_NULL
					||	criteria.UpdateDate.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("DtUpdate"), tmpReference),
						criteria.UpdateDate.Operator);
				}
				else if(		criteria.UpdateDate.Operator!=PredicateOperator.BETWEEN
						&&	criteria.UpdateDate.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("DtUpdate"), tmpReference),
						criteria.UpdateDate.Operator,
												StarfishQueryFactory.CreateParameterOperand(
														parameterBindings.Count,
														QueryDataTypes.DATE, "DT_UPDATE"));

						if(criteria.UpdateDate.SetConstraintValues!=null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues))  );
						}
						else
						{							
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

								StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue )  ));
						}

					return predicate;
				}
				return predicate;
			}// method GetUpdateDate

		    /// <summary>
		    /// The SUpdateUser counterpart of GetInsertUser, with the same case handling and the
		    /// same copy-before-upper-casing rule.
		    /// </summary>
		    protected
				IConditional
				GetUpdateUser(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.UpdateUser.Operator==PredicateOperator.IS_NULL
					||	criteria.UpdateUser.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SUpdateUser"), tmpReference),
						criteria.UpdateUser.Operator);
				}
				else if(		criteria.UpdateUser.Operator!=PredicateOperator.BETWEEN
						&&	criteria.UpdateUser.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					if(criteria.UpdateUser.IsCaseInsensitive)
					{
						predicate=StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER,
									StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SUpdateUser"), tmpReference)),
							criteria.UpdateUser.Operator,
													StarfishQueryFactory.CreateParameterOperand(
															parameterBindings.Count,
															QueryDataTypes.NVARCHAR, "S_UPDATE_USER"));

							if(criteria.UpdateUser.SetConstraintValues!=null)
							{
								string[] tmpConstraints = new string[criteria.UpdateUser.SetConstraintValues.Count];
								criteria.UpdateUser.SetConstraintValues.CopyTo(tmpConstraints, 0);
								for(int i = 0; i < tmpConstraints.Length; i++)
								{
									tmpConstraints[i] = tmpConstraints[i].ToUpper() ; 
								}

								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmpConstraints)) );
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

									StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper()) ));
							}
					}
					else
					{
						predicate=StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SUpdateUser"), tmpReference),
							criteria.UpdateUser.Operator,
													StarfishQueryFactory.CreateParameterOperand(
															parameterBindings.Count,
															QueryDataTypes.NVARCHAR, "S_UPDATE_USER"));

							if(criteria.UpdateUser.SetConstraintValues!=null)
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.UpdateUser.SetConstraintValues))  );
							}
							else
							{							
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

									StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue )  ));
							}
					}

					return predicate;
				}
				return predicate;
			}// method GetUpdateUser

			/// <summary>
			/// The LVersionNumber counterpart of GetId, with INTEGER parameters and sets cast to
			/// int[].
			/// </summary>
			protected
				IConditional
				GetVersionNumber(
				CatalogVersionAccessor.QueryCriteria				criteria,
				IList<IValueOperand>					parameterBindings)
			{
				IConditional predicate=null;
				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));

				if(		criteria.VersionNumber.Operator==PredicateOperator.IS_NULL
					||	criteria.VersionNumber.Operator==PredicateOperator.IS_NOT_NULL	)
				{
					predicate=StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("LVersionNumber"), tmpReference),
						criteria.VersionNumber.Operator);
				}
				else if(		criteria.VersionNumber.Operator!=PredicateOperator.BETWEEN
						&&	criteria.VersionNumber.Operator!=PredicateOperator.NOT_BETWEEN)
				{
					predicate=StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("LVersionNumber"), tmpReference),
						criteria.VersionNumber.Operator,
												StarfishQueryFactory.CreateParameterOperand(
														parameterBindings.Count,
														QueryDataTypes.INTEGER, "L_VERSION_NUMBER"));

						if(criteria.VersionNumber.SetConstraintValues!=null)
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.VersionNumber.SetConstraintValues))  );
						}
						else
						{							
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(

								StarfishQueryFactory.CreateDataValue(criteria.VersionNumber.SingletonConstraintValue )  ));
						}

					return predicate;
				}
				return predicate;
			}// method GetVersionNumber


				/// <summary>
				/// The key is the single LEntityId column on the iImplCatalogVersion table
				/// reference, which matches the Id property's mapping to L_ENTITY_ID.
				/// </summary>
				public
		override
		IOperand[]
		GetPrimaryKeyAttributes()
		{
			IEntityDefinition tmpiEntityDefinition = Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion");
			return new IOperand[1]{ StarfishQueryFactory.CreateAttributeOperand(tmpiEntityDefinition.GetAttribute("LEntityId"),
                                    GetSimpleTableReference("iImplCatalogVersion", tmpiEntityDefinition) ) };


		}

		/// <summary>
		/// Construct the query conditions based on <see cref="AbstractQueryCriteria"/>
		/// </summary>
		/// <param name="xcriteria">
		///		A query criteria object represents a bundle of query conditions.
		/// </param>
		/// <param name="inConditions">
		///		List of conditions on which query processor is based to make query.
		///	</param>
		///	<param name="parameterBindings">
		///		List of parameters binding names and values on which query processor is based to make query.
		///	</param>
		/// <returns>
		///		Return true, if query successfully be made; otherwise false.
		/// </returns>
		public
		override
		bool
		MakeQueryFromCriteria(
			AbstractQueryCriteria xcriteria,
			IList<IConditional>	inConditions,
			IList<IValueOperand> parameterBindings)
		{
			IStructuredQueryFactory	tmpFactory=new StructuredQueryFactory();
			// Direct cast: a criteria object of any other type throws InvalidCastException here,
			// before anything is added to the lists.
			CatalogVersionAccessor.QueryCriteria criteria=(CatalogVersionAccessor.QueryCriteria)xcriteria;
			// Never reassigned below, so reaching the end returns true; only the CatalogEntry
			// branch can return false.
			bool completeQuery = true;

			// Criteria are handled in a fixed order: Id, InsertUser, InsertDate, UpdateUser,
			// UpdateDate, VersionNumber, Comments, CatalogEntry. Bindings are appended in that
			// order, and parameter indexes follow it. Example: with Id and Comments both using
			// EQUAL_TO and no earlier bindings, Id takes index 0 and Comments index 1.
			if(null!=criteria.Id)
			{

				// A criterion may carry an ordering without an operator; the filter is then
				// skipped, but the ordering below is still requested.
				if(null!=criteria.Id.Operator)
				{
					AddIfNonNull(inConditions, GetId(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference = GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				// Each scalar criterion that is present passes its column with its Ordering and
				// OrderRank, whether or not it also filtered.
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("LEntityId"), tmpReference), criteria.Id.Ordering, criteria.Id.OrderRank);
			}

			
			if(null!=criteria.InsertUser)
			{
				if(null!=criteria.InsertUser.Operator)
				{
					AddIfNonNull(inConditions, GetInsertUser(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SInsertUser"), tmpReference), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
			}

			
			if(null!=criteria.InsertDate)
			{
				if(null!=criteria.InsertDate.Operator)
				{
					AddIfNonNull(inConditions, GetInsertDate(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("DtInsert"), tmpReference), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
			}

			
			if(null!=criteria.UpdateUser)
			{
				if(null!=criteria.UpdateUser.Operator)
				{
					AddIfNonNull(inConditions, GetUpdateUser(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SUpdateUser"), tmpReference), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
			}

			
			if(null!=criteria.UpdateDate)
			{
				if(null!=criteria.UpdateDate.Operator)
				{
					AddIfNonNull(inConditions, GetUpdateDate(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("DtUpdate"), tmpReference), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
			}

			
			if(null!=criteria.VersionNumber)
			{
				if(null!=criteria.VersionNumber.Operator)
				{
					AddIfNonNull(inConditions, GetVersionNumber(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("LVersionNumber"), tmpReference), criteria.VersionNumber.Ordering, criteria.VersionNumber.OrderRank);
			}

			
			// Comments is the last scalar property; its predicate may use the UPPER form built in
			// GetComments.
			if(null!=criteria.Comments)
			{
				if(null!=criteria.Comments.Operator)
				{
					AddIfNonNull(inConditions, GetComments(criteria, parameterBindings));
				}

				ISimpleTableReference tmpReference=GetSimpleTableReference("iImplCatalogVersion", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"));
				AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tmpReference.QueryEntity.GetAttribute("SComments"), tmpReference), criteria.Comments.Ordering, criteria.Comments.OrderRank);
			}

			
			// Unlike the scalar criteria, GetCatalogEntry is called without first checking
			// Operator, and a null predicate ends the method with false. Conditions and bindings
			// appended by earlier criteria stay in the caller's lists.
			if(null!=criteria.CatalogEntry)
			{
				IConditional tmppred=GetCatalogEntry(criteria, parameterBindings);
				if(tmppred!=null)
				{
					AddIfNonNull(inConditions, tmppred );
				}
				else
				{
					return false;
				}

				// Any ordering other than None on CatalogEntry throws NotImplementedException,
				// after its condition has already been added to inConditions.
				if(criteria.CatalogEntry.Ordering!=Ordering.None)
				{
					throw new NotImplementedException();
				}
			}

			// Stores a newly created table reference for the entity under the alias
			// iImplCatalogVersion, assigned through the TableReferences indexer.
			TableReferences["iImplCatalogVersion"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion"),"iImplCatalogVersion");
			//Entity query
			IEntityDefinition tmpoEntity=Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.IImplCatalogVersion");
			ISimpleTableReference tmpoReference=GetSimpleTableReference("iImplCatalogVersion", tmpoEntity);
			return completeQuery;
		}//method MakeQueryFromCriteria

	        #endregion

		} // type QueryProcessor

		#endregion// types

	} // type CatalogVersionSeabedImplAccessor

} // namespace Velroren.Production.Engineering.Model.StandardDomain
