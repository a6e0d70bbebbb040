/*
 * Maps the ItemView domain type onto the Seabed data store. The accessor creates, deletes and
 * looks up ItemViewSeabedImpl objects, turns facade property names into store attribute names, and
 * passes query work to a nested QueryProcessor. Deletion goes through an ImplRemoving handler
 * attached in the constructor, which lets the facade accessor veto a removal; DeleteImpl adds its
 * own checks after that. The QueryProcessor turns an ItemViewAccessor.QueryCriteria into
 * predicates and orderings one field at a time. Each bound value is appended to a shared
 * parameterBindings list, and the list's Count just before the append is the index of the
 * parameter operand built for it. Reference fields are filtered by the integer Id of the
 * referenced object's root part, and AssociatedNode is filtered through two extra table
 * references.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
	/// <b>ItemViewSeabedImplAccessor</b> is the implementation accessor for IImplItemView mapped to the Seabed data store.
	/// </summary>
    [ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("<b>ItemViewSeabedImplAccessor</b> is the implementation accessor for IImplItemView mapped to the Seabed data store.")]
	public class ItemViewSeabedImplAccessor : ImplAccessor<IImplItemView>
	{

		#region Properties
		#region Protected & Private Properties

		/// <summary>
		/// Returns the shared static ms_DataModelType, so every instance of this accessor reports
		/// the same data model type, built once from R.Names.ItemView.
		/// </summary>
		protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }

		#endregion // Protected & Private Properties
		#endregion // Properties

		#region Public Methods

        /// <summary>
        /// Makes the base class's protected OnImplRemoving callable from elsewhere in the assembly.
        /// It returns that method's result unchanged and adds no logic of its own.
        /// </summary>
        internal bool UI_OnImplRemoving(IImplItemView impl)
        {
            return OnImplRemoving(impl);
        }

        #endregion // Public Methods

		#region Static Building methods

        /// <summary>
        /// Factory used instead of the private constructor. Each call builds a new accessor, and
        /// with it a new ImplRemoving subscription, for the given data source, host and association
        /// service.
        /// </summary>
        internal static ItemViewSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ItemViewSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion // Static Building methods

		#region Protected & Private Methods

		/// <summary>
		/// Created when the class is first used and shared by all instances. The DataModelType
		/// override returns it, so it must be ready before any instance asks for its model type.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType( R.Names.ItemView );

		/// <summary>
		/// Private, so instances come only from Create. The base constructor gets all three
		/// dependencies first, so base members such as Host are set before the deletion handler is
		/// attached below.
		/// </summary>
		private ItemViewSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService): base(dataSource, host, associationService)
		{
			// Attached for the whole life of the accessor and never detached in this class. Every
			// accessor built through Create therefore runs PurgeItemViewImplWhenDeleted when
			// ImplRemoving is raised on it.
			ImplRemoving += PurgeItemViewImplWhenDeleted;
		}

		/// <summary>
		/// Resolves a facade property name to the part name and attribute names where it is stored.
		/// The comparison is ordinal, so case must match exactly: "X1" gives a null part and the
		/// single attribute R.SeabedNames.X1 and returns true, while "x1" matches nothing. All
		/// fifteen mapped properties get a null part and exactly one attribute. That includes the
		/// reference properties FolderView, NetworkView, AssociatedNode and AnnotationLocation,
		/// even though the query side filters AssociatedNode through separate table references.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames)
		{
			// The static string.Equals accepts a null propertyName and returns false for it, so a
			// null name falls through every test to the not-found outputs at the end.
			if ( string.Equals(propertyName, R.Names.Id, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.Id};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.InsertUser, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.InsertUser};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.InsertDate, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.InsertDate};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.UpdateUser, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.UpdateUser};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.UpdateDate, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.UpdateDate};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.Name, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.Name};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.X, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.X};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.X1, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.X1};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.Y, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.Y};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.Y1, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.Y1};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.AnnotationOptions, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.AnnotationOptions};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.FolderView, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.FolderView};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.NetworkView, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.NetworkView};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.AssociatedNode, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.AssociatedNode};
                return true;
			}
			if ( string.Equals(propertyName, R.Names.AnnotationLocation, StringComparison.Ordinal))
			{
				partName = null;
				attributeNames = new[] {R.SeabedNames.AnnotationLocation};
                return true;
			}
			// Any name not matched above ends here. The method returns false with an empty, newly
			// allocated attribute list, so callers must check the return value before using either
			// output.
			partName = string.Empty;
			attributeNames = new List<string>();
			return false;

		}

		/// <summary>
		/// Returns an empty array for every part name, and adds nothing to parameterBindings,
		/// conditions, joins or otherAttributes. ItemView therefore brings no extra part-level
		/// filters into a query built through this hook.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
            var entity = metaModel.GetEntity(R.Names.ItemView);
            var tableReference = getSimpleTableReference(R.Names.ItemView, entity);

		    return new string[0];
		}

		/// <summary>
		/// Handler for ImplRemoving. It asks the host for the ItemView facade of the impl being
		/// removed and for that impl's facade accessor. When a facade exists and the accessor's
		/// OnFacadeDeleting returns false, it marks the event cancelled. When the host gives no
		/// facade, nothing is cancelled and the removal goes on.
		/// </summary>
		private void PurgeItemViewImplWhenDeleted(object sender, ImplDeletingEventArgs<IImplItemView> e)
		{
			var mInstance = Host.Admin.ToFacade<ItemView>(e.Impl);
			// This is a direct cast, and it runs before the facade null check below. If the host
			// returns an accessor of another type, this line throws InvalidCastException even when
			// there is no facade.
			var accessor = (Accessor<ItemView, IImplItemView>) Host.Admin.GetFacadeAccessor(e.Impl);
			if (mInstance != null)
			{
				if (!accessor.OnFacadeDeleting(mInstance))
				{
					// Cancelling through the event arguments is the only way this handler reports
					// a veto to the code that raised ImplRemoving.
					e.SetCancelled();
				}
			}
		}

        /// <summary>
        /// Builds a new impl from the given initial values, with the accessor's Cache, itself and
        /// its DataSource. Unlike the root-part overload, it neither registers the impl in
        /// ImplCache nor asks the host for a facade.
        /// </summary>
        protected override IImplItemView MakeNewImpl(params object[] initValuePairs)
        {
            return new ItemViewSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        
        /// <summary>
        /// Wraps a root part that already exists in a new impl. The part is cast directly to
        /// DataObject, so any other IDictionaryObjectEx implementation throws InvalidCastException
        /// before anything is registered.
        /// </summary>
        protected override IImplItemView MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			var impl = new ItemViewSeabedImpl(Cache, this, DataSource, (DataObject) rootPart);
            // Registration comes before the facade call below, so the impl is already in ImplCache
            // when ToFacade runs.
            ImplCache.Register(impl);
            // The facade returned here is discarded; this method returns the impl, not the facade.
            Host.Admin.ToFacade<ItemView>(impl);
            return impl;
		}

		/// <summary>
		/// Returns a new QueryProcessor bound to the given meta model on each call; the accessor
		/// does not cache a processor between calls.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{            
            return new QueryProcessor(metaModel);
		}

		#endregion // Protected & Private Methods


		#region Overridden Methods
		/// <summary>
		/// Deletes in three stages joined by &amp;&amp;. The impl must report IsGood, then the
		/// Seabed impl's own Delete must succeed, and only then does the base DeleteImpl run.
		/// Short-circuiting means a false at any stage skips the later ones and the method returns
		/// false. For example, an impl whose IsGood is false is never cast and never deleted. The
		/// cast is direct, so an IImplItemView of another class throws once IsGood is true.
		/// </summary>
		public override bool DeleteImpl( IImplItemView impl)
		{
			return impl.IsGood && ((ItemViewSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}
		#endregion // Overridden Methods

		#region QueryProcessor
		/// <summary>
		/// Builds query conditions and orderings for ItemView, keyed to the ItemView table
		/// reference. Each GetXxx helper handles one criteria field and is called from
		/// MakeQueryFromCriteria. When a helper binds a value, it first creates a parameter operand
		/// indexed by parameterBindings.Count and then appends exactly one value, so the operand
		/// index and the value's position in the list stay equal.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : AbstractQueryProcessor
		{
		    /// <summary>
		    /// ItemView itself is the only concrete subtype name. GetConcreteSubtypeNames returns
		    /// this same array instance on every call, so changing its contents would change it for
		    /// all callers and all processors.
		    /// </summary>
		    private static string[] ms_ConcreteSubtypeNames = new string[1]
		    {
		        R.Names.ItemView
		    };

            public QueryProcessor( IModel metaModel) : base(metaModel)
			{
			}

			/// <summary>
			/// Names ItemView as the root entity; it is the same name every helper below uses as
			/// the table reference key.
			/// </summary>
			protected override string RootEntityTypeName { get { return R.Names.ItemView; } }

        	/// <summary>
        	/// Builds the AnnotationLocation condition. The column is compared with the integer Id
        	/// read from the referenced AnnotationLocationSeabedImpl's root part, so criteria
        	/// values are turned into Ids here. IS_NULL and IS_NOT_NULL test the column and bind
        	/// nothing. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN each bind exactly one parameter. Any
        	/// other operator, BETWEEN included, returns null, which makes MakeQueryFromCriteria
        	/// return false.
        	/// </summary>
        	protected IConditional GetAnnotationLocation( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				var entity = Model.GetEntity(R.Names.ItemView);
                var tableReference = GetSimpleTableReference(R.Names.ItemView, entity);
                // The null tests use a unary predicate on the column, so no parameter operand is
                // created and parameterBindings keeps its Count.
                if (criteria.AnnotationLocation.Operator == PredicateOperator.IS_NULL)
    				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.AnnotationLocation), tableReference), PredicateOperator.IS_NULL);
    			if (criteria.AnnotationLocation.Operator == PredicateOperator.IS_NOT_NULL)
    				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.AnnotationLocation), tableReference), PredicateOperator.IS_NOT_NULL);
    			if (criteria.AnnotationLocation.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Worked example: with two values already bound, Count is 2, so this operand
                    // refers to parameter 2, and the Add on the next line stores the Id at index
                    // 2. Creating the operand before the Add is what keeps the two in step.
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    // The bound value is the Id attribute of the referenced impl's root part, not
                    // the criteria object itself. The root part is fetched with
                    // EntityCreateOption.CreateIfNotExists, and the ToImpl result is cast directly
                    // to AnnotationLocationSeabedImpl.
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((AnnotationLocationSeabedImpl) ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.AnnotationLocation), tableReference), PredicateOperator.EQUAL_TO, val);
                }

    			// Binds in the same way as EQUAL_TO; only the operator in the returned predicate
    			// differs.
    			if (criteria.AnnotationLocation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((AnnotationLocationSeabedImpl) ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.AnnotationLocation), tableReference), PredicateOperator.NOT_EQUAL_TO, val);
                }

    			if (criteria.AnnotationLocation.Operator == PredicateOperator.IN)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    // A non-null set takes priority over the singleton. All its Ids go into one
                    // Int32 array that is bound as a single parameter, so IN needs only one
                    // operand. For example, three locations give an array of three Ids at one
                    // parameter index. When the set is null, only the singleton's Id is bound.
                    if( criteria.AnnotationLocation.SetConstraintValues != null)
                    {
                        var list = new Int32[criteria.AnnotationLocation.SetConstraintValues.Count];
                        // Ids are read in set order, one per element, so array position matches
                        // set position. An empty set gives an empty array that is still bound as
                        // the parameter.
                        for( Int32 index = 0; index < criteria.AnnotationLocation.SetConstraintValues.Count; ++index)
                        {
                            list[index] = ((AnnotationLocationSeabedImpl) ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SetConstraintValues[index])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id);
                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( list)));
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((AnnotationLocationSeabedImpl) ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.AnnotationLocation), tableReference), PredicateOperator.IN, val);
                }

    			// Binds the same way as IN, from the set when present and from the singleton
    			// otherwise; the final predicate uses NOT_IN.
    			if (criteria.AnnotationLocation.Operator == PredicateOperator.NOT_IN)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    if( criteria.AnnotationLocation.SetConstraintValues != null)
                    {
                        var list = new Int32[criteria.AnnotationLocation.SetConstraintValues.Count];
                        for( Int32 index = 0; index < criteria.AnnotationLocation.SetConstraintValues.Count; ++index)
                        {
                            list[index] = ((AnnotationLocationSeabedImpl) ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SetConstraintValues[index])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id);
                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( list)));
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((AnnotationLocationSeabedImpl) ToImpl<AnnotationLocationSeabedImpl>(criteria.AnnotationLocation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.AnnotationLocation), tableReference), PredicateOperator.NOT_IN, val);
                }

    			// Reached for BETWEEN, NOT_BETWEEN or any operator not handled above, including a
    			// null operator. The null result makes MakeQueryFromCriteria stop and return
    			// false.
    			return null;
			}

            /// <summary>
            /// Builds the condition for AnnotationOptions as a plain integer column, with no
            /// conversion through a referenced impl as the reference fields need. IS_NULL and
            /// IS_NOT_NULL pass the criteria operator straight into a unary predicate. BETWEEN and
            /// NOT_BETWEEN leave result null, so no condition is produced. Every other operator
            /// becomes one binary predicate with one INTEGER parameter.
            /// </summary>
            protected IConditional GetAnnotationOptions( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.AnnotationOptions.Operator == PredicateOperator.IS_NULL || criteria.AnnotationOptions.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.AnnotationOptions), tableReference), criteria.AnnotationOptions.Operator);
					return result;
				}
				// Every operator other than the two range operators comes through here with the
				// criteria operator passed on unchanged, so the query factory decides how
				// EQUAL_TO, IN and the rest compare.
				if (criteria.AnnotationOptions.Operator != PredicateOperator.BETWEEN && criteria.AnnotationOptions.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.AnnotationOptions), tableReference), criteria.AnnotationOptions.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer));
					// The cast is direct, so set values must actually be an int[]. Otherwise the
					// singleton value is bound. Either way exactly one value is added, matching
					// the one operand built above.
					if(criteria.AnnotationOptions.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (int[])criteria.AnnotationOptions.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.AnnotationOptions.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Builds the AssociatedNode condition through link rows rather than a column read from
			/// the main ItemView reference. Two aliases, NodeViewItemView and NodeViewItemView2,
			/// are both taken over the ItemView entity. EQUAL_TO uses the first and NOT_EQUAL_TO
			/// the second.
			/// </summary>
			protected IConditional GetAssociatedNode( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				var entity = Model.GetEntity(R.Names.ItemView);
				var itemViewEntity = Model.GetEntity( R.Names.ItemView);
				var tableReference = GetSimpleTableReference(R.Names.ItemView, entity);
				var nodeViewItemViewTableReference = GetSimpleTableReference(R.Names.NodeViewItemView, itemViewEntity);
				var nodeViewItemView2TableReference = GetSimpleTableReference(R.Names.NodeViewItemView2, itemViewEntity);
                if (criteria.AssociatedNode.Operator == PredicateOperator.IS_NULL)
                {
                    var leftOp = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, R.MetaData.Integer));
                    var rightOp = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, R.MetaData.Integer));
                    return StarfishQueryFactory.CreateBinaryPredicate(leftOp, PredicateOperator.EQUAL_TO, rightOp);
                }

    			if (criteria.AssociatedNode.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var leftOp = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, R.MetaData.Integer));
                    var rightOp = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, R.MetaData.Integer));
                    return StarfishQueryFactory.CreateBinaryPredicate(leftOp, PredicateOperator.EQUAL_TO, rightOp);
                }

                if (criteria.AssociatedNode.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Resulting shape: alias.Id = @p AND (alias.iD = ItemView.Id AND
                    // alias.AssociatedNodeName = R.Names.AssociatedNode). The first predicate
                    // compares the alias Id with the bound node Id. The second ties the alias row
                    // to the outer ItemView row, and the third limits alias rows to this
                    // association name.
                    var cond = StarfishQueryFactory.CreateBinaryConditional(
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand( itemViewEntity.GetAttribute(R.SeabedNames.Id), nodeViewItemViewTableReference),
                            PredicateOperator.EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0)),
                        LogicalOperator.AND,
                        StarfishQueryFactory.CreateBinaryConditional(
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand( itemViewEntity.GetAttribute(R.SeabedNames.iD), nodeViewItemViewTableReference),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R.SeabedNames.Id), tableReference)),
                            LogicalOperator.AND,
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(itemViewEntity.GetAttribute(R.SeabedNames.AssociatedNodeName), nodeViewItemViewTableReference),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(R.Names.AssociatedNode, QueryDataTypes.VARCHAR, R.MetaData.AssociatedNodeName)))));
                    // The node's Id is added after the conditional is built. The operand inside
                    // the conditional was created with the Count taken before this Add, so the two
                    // still line up. Only one parameter is bound, because the association name is
                    // inlined as a VARCHAR value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AssociatedNode.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, R.MetaData.Integer)));
                    return cond;
                }

    			if (criteria.AssociatedNode.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same shape as EQUAL_TO, but on the second alias, and only the first
                    // comparison is negated; the link and name predicates stay equalities.
                    var cond = StarfishQueryFactory.CreateBinaryConditional(
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand( itemViewEntity.GetAttribute(R.SeabedNames.Id), nodeViewItemView2TableReference),
                            PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0)),
                        LogicalOperator.AND,
                        StarfishQueryFactory.CreateBinaryConditional(
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand( itemViewEntity.GetAttribute(R.SeabedNames.iD), nodeViewItemView2TableReference),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R.SeabedNames.Id), tableReference)),
                            LogicalOperator.AND,
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(itemViewEntity.GetAttribute(R.SeabedNames.AssociatedNodeName), nodeViewItemView2TableReference),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(R.Names.AssociatedNode, QueryDataTypes.VARCHAR, R.MetaData.AssociatedNodeName)))));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AssociatedNode.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, R.MetaData.Integer)));
                    return cond;
                }

    			if (criteria.AssociatedNode.Operator == PredicateOperator.IN)
                {
                    throw new NotImplementedException();
                }

    			if (criteria.AssociatedNode.Operator == PredicateOperator.NOT_IN)
                {
                    throw new NotImplementedException();
                }

    			return null;
			}

			protected override string[] GetConcreteSubtypeNames()
			{
			    return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds the FolderView condition the same way as GetAnnotationLocation, but converts
			/// values through FolderViewSeabedImpl. The FolderView column is compared with the
			/// root-part Id of each referenced folder view.
			/// </summary>
			protected IConditional GetFolderView( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				var entity = Model.GetEntity(R.Names.ItemView);
                var tableReference = GetSimpleTableReference(R.Names.ItemView, entity);
                if (criteria.FolderView.Operator == PredicateOperator.IS_NULL)
    				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.FolderView), tableReference), PredicateOperator.IS_NULL);
    			if (criteria.FolderView.Operator == PredicateOperator.IS_NOT_NULL)
    				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.FolderView), tableReference), PredicateOperator.IS_NOT_NULL);
    			if (criteria.FolderView.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The operand index is taken from Count before the Add on the next line, so
                    // the folder view's Id lands at the index this operand refers to.
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((FolderViewSeabedImpl) ToImpl<FolderViewSeabedImpl>(criteria.FolderView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R.SeabedNames.FolderView), tableReference), PredicateOperator.EQUAL_TO, val);
                }

    			if (criteria.FolderView.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((FolderViewSeabedImpl) ToImpl<FolderViewSeabedImpl>(criteria.FolderView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R.SeabedNames.FolderView), tableReference), PredicateOperator.NOT_EQUAL_TO, val);
                }

    			if (criteria.FolderView.Operator == PredicateOperator.IN)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    // A non-null set becomes an Int32 array of Ids, one per element in set order,
                    // bound as one parameter. A null set falls back to the singleton's Id.
                    if( criteria.FolderView.SetConstraintValues != null)
                    {
                        var list = new Int32[criteria.FolderView.SetConstraintValues.Count];
                        for( Int32 index = 0; index < criteria.FolderView.SetConstraintValues.Count; ++index)
                        {
                            list[index] = ((FolderViewSeabedImpl) ToImpl<FolderViewSeabedImpl>(criteria.FolderView.SetConstraintValues[index])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id);
                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( list)));
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((FolderViewSeabedImpl) ToImpl<FolderViewSeabedImpl>(criteria.FolderView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.FolderView), tableReference), PredicateOperator.IN, val);
                }

    			if (criteria.FolderView.Operator == PredicateOperator.NOT_IN)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    if( criteria.FolderView.SetConstraintValues != null)
                    {
                        var list = new Int32[criteria.FolderView.SetConstraintValues.Count];
                        for( Int32 index = 0; index < criteria.FolderView.SetConstraintValues.Count; ++index)
                        {
                            list[index] = ((FolderViewSeabedImpl) ToImpl<FolderViewSeabedImpl>(criteria.FolderView.SetConstraintValues[index])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id);
                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( list)));
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((FolderViewSeabedImpl) ToImpl<FolderViewSeabedImpl>(criteria.FolderView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.FolderView), tableReference), PredicateOperator.NOT_IN, val);
                }

    			// A null result here makes MakeQueryFromCriteria return false. That also happens
    			// when FolderView is set but its operator is null, since no branch above matches.
    			return null;
			}

			/// <summary>
			/// Builds the Id condition on the INTEGER Id column. IS_NULL and IS_NOT_NULL become
			/// unary predicates with no parameter. BETWEEN and NOT_BETWEEN return null, so no
			/// condition is produced. Every other operator gets one binary predicate and one bound
			/// value.
			/// </summary>
			protected IConditional GetId( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.Id.Operator == PredicateOperator.IS_NULL || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Id), tableReference), criteria.Id.Operator);
					return result;
				}
				if (criteria.Id.Operator != PredicateOperator.BETWEEN && criteria.Id.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Id), tableReference), criteria.Id.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer));
					// The cast is direct, so a set must be a real int[]; with no set, the
					// singleton is bound. Example: Id IN with the set {4, 9} binds one value, the
					// array {4, 9}, at the index the operand took.
					if(criteria.Id.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (int[])criteria.Id.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Id.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same pattern as GetId, for the InsertDate column. It uses a DATE parameter with
			/// R.MetaData.TimeOnly metadata and DateTime values.
			/// </summary>
			protected IConditional GetInsertDate( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertDate), tableReference), criteria.InsertDate.Operator);
					return result;
				}
				if (criteria.InsertDate.Operator != PredicateOperator.BETWEEN && criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertDate), tableReference), criteria.InsertDate.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DATE, R.MetaData.TimeOnly));
					// The cast is direct, so a set of dates must be a DateTime[]; otherwise the
					// single DateTime is bound.
					if(criteria.InsertDate.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (DateTime[])criteria.InsertDate.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.InsertDate.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Builds the InsertUser string condition with an NVARCHAR parameter that uses
			/// R.MetaData.T20000 metadata. When IsCaseInsensitive is set, both sides are
			/// uppercased: the column through the UPPER scalar function and the values through
			/// ToUpper, so "abc" and "ABC" match.
			/// </summary>
			protected IConditional GetInsertUser( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertUser), tableReference), criteria.InsertUser.Operator);
					return result;
				}
				if (criteria.InsertUser.Operator != PredicateOperator.BETWEEN && criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The two branches build the same predicate except for the UPPER wrapping;
					// each adds exactly one binding for its one operand.
					if (criteria.InsertUser.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertUser), tableReference)), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, R.MetaData.T20000));
						if(criteria.InsertUser.SetConstraintValues != null)
						{
							// Values are copied into a new array before uppercasing, so the
							// criteria's own set stays unchanged. Any collection with Count and
							// CopyTo works here, unlike the direct String[] cast in the
							// case-sensitive branch. A null element throws NullReferenceException
							// at ToUpper.
							var array = new string[criteria.InsertUser.SetConstraintValues.Count];
							criteria.InsertUser.SetConstraintValues.CopyTo(array, 0);
							for (var index = 0; index < array.Length; index++)
							{
								// ToUpper with no arguments uses the current culture, so the
								// uppercased values depend on the culture of the running thread.
								array[index] = array[index].ToUpper();
							}
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( array)));
						}
						else
						{
						// A null singleton throws NullReferenceException here, while the
						// case-sensitive branch below binds it as it is.
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.InsertUser.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// The case-sensitive path compares the raw column with the raw value. A
						// set must be a String[] because the cast is direct.
						result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertUser), tableReference), criteria.InsertUser.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, R.MetaData.T20000));
						if(criteria.InsertUser.SetConstraintValues != null)
						{
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (String[])criteria.InsertUser.SetConstraintValues)));
						}
						else
						{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.InsertUser.SingletonConstraintValue)));
						}
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same logic as GetInsertUser, applied to the Name column, including the UPPER
			/// wrapping and the culture-dependent ToUpper when IsCaseInsensitive is set.
			/// </summary>
			protected IConditional GetName( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Name), tableReference), criteria.Name.Operator);
					return result;
				}
				if (criteria.Name.Operator != PredicateOperator.BETWEEN && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.Name.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Name), tableReference)), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, R.MetaData.T20000));
						if(criteria.Name.SetConstraintValues != null)
						{
							// The copy keeps the criteria's Name set unchanged while its
							// uppercased values are bound; a null element would throw at ToUpper.
							var array = new string[criteria.Name.SetConstraintValues.Count];
							criteria.Name.SetConstraintValues.CopyTo(array, 0);
							for (var index = 0; index < array.Length; index++)
							{
								array[index] = array[index].ToUpper();
							}
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( array)));
						}
						else
						{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Name.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Name), tableReference), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, R.MetaData.T20000));
						if(criteria.Name.SetConstraintValues != null)
						{
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (String[])criteria.Name.SetConstraintValues)));
						}
						else
						{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Name.SingletonConstraintValue)));
						}
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same logic as GetFolderView, with NetworkViewSeabedImpl values and the NetworkView
			/// column. A null return, such as for BETWEEN or a null operator, makes
			/// MakeQueryFromCriteria return false.
			/// </summary>
			protected IConditional GetNetworkView( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				var entity = Model.GetEntity(R.Names.ItemView);
                var tableReference = GetSimpleTableReference(R.Names.ItemView, entity);
                if (criteria.NetworkView.Operator == PredicateOperator.IS_NULL)
    				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.NetworkView), tableReference), PredicateOperator.IS_NULL);
    			if (criteria.NetworkView.Operator == PredicateOperator.IS_NOT_NULL)
    				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.NetworkView), tableReference), PredicateOperator.IS_NOT_NULL);
    			if (criteria.NetworkView.Operator == PredicateOperator.EQUAL_TO)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((NetworkViewSeabedImpl) ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R.SeabedNames.NetworkView), tableReference), PredicateOperator.EQUAL_TO, val);
                }

    			if (criteria.NetworkView.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((NetworkViewSeabedImpl) ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
                    return StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(R.SeabedNames.NetworkView), tableReference), PredicateOperator.NOT_EQUAL_TO, val);
                }

    			if (criteria.NetworkView.Operator == PredicateOperator.IN)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    // For IN, a non-null set of network views becomes one Int32 array of their
                    // root-part Ids, bound at the single index the operand took.
                    if( criteria.NetworkView.SetConstraintValues != null)
                    {
                        var list = new Int32[criteria.NetworkView.SetConstraintValues.Count];
                        for( Int32 index = 0; index < criteria.NetworkView.SetConstraintValues.Count; ++index)
                        {
                            list[index] = ((NetworkViewSeabedImpl) ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SetConstraintValues[index])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id);
                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( list)));
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((NetworkViewSeabedImpl) ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.NetworkView), tableReference), PredicateOperator.IN, val);
                }

    			if (criteria.NetworkView.Operator == PredicateOperator.NOT_IN)
                {
                    var val = StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, R.MetaData.Integer, 0);
                    if( criteria.NetworkView.SetConstraintValues != null)
                    {
                        var list = new Int32[criteria.NetworkView.SetConstraintValues.Count];
                        for( Int32 index = 0; index < criteria.NetworkView.SetConstraintValues.Count; ++index)
                        {
                            list[index] = ((NetworkViewSeabedImpl) ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SetConstraintValues[index])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id);
                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( list)));
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ((NetworkViewSeabedImpl) ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(R.SeabedNames.Id))));
					return StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.NetworkView), tableReference), PredicateOperator.NOT_IN, val);
                }

    			return null;
			}

			/// <summary>
			/// Same as GetInsertDate, on the UpdateDate column: a DATE parameter, DateTime or
			/// DateTime[] values, and null for BETWEEN and NOT_BETWEEN.
			/// </summary>
			protected IConditional GetUpdateDate( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateDate), tableReference), criteria.UpdateDate.Operator);
					return result;
				}
				if (criteria.UpdateDate.Operator != PredicateOperator.BETWEEN && criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateDate), tableReference), criteria.UpdateDate.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DATE, R.MetaData.TimeOnly));
					if(criteria.UpdateDate.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (DateTime[])criteria.UpdateDate.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UpdateDate.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same as GetInsertUser, on the UpdateUser column, including the case-insensitive
			/// UPPER path and its culture-dependent uppercasing of values.
			/// </summary>
			protected IConditional GetUpdateUser( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateUser), tableReference), criteria.UpdateUser.Operator);
					return result;
				}
				if (criteria.UpdateUser.Operator != PredicateOperator.BETWEEN && criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.UpdateUser.IsCaseInsensitive)
					{
						result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateUser), tableReference)), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, R.MetaData.T20000));
						if(criteria.UpdateUser.SetConstraintValues != null)
						{
							var array = new string[criteria.UpdateUser.SetConstraintValues.Count];
							criteria.UpdateUser.SetConstraintValues.CopyTo(array, 0);
							for (var index = 0; index < array.Length; index++)
							{
								array[index] = array[index].ToUpper();
							}
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( array)));
						}
						else
						{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateUser), tableReference), criteria.UpdateUser.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, R.MetaData.T20000));
						if(criteria.UpdateUser.SetConstraintValues != null)
						{
							parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (String[])criteria.UpdateUser.SetConstraintValues)));
						}
						else
						{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.UpdateUser.SingletonConstraintValue)));
						}
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Builds a DOUBLE condition on X, with R.MetaData.Always as the parameter metadata. A
			/// set must be a Double[], otherwise the singleton is bound. BETWEEN or NOT_BETWEEN
			/// gives null and no condition.
			/// </summary>
			protected IConditional GetX( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.X.Operator == PredicateOperator.IS_NULL || criteria.X.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.X), tableReference), criteria.X.Operator);
					return result;
				}
				if (criteria.X.Operator != PredicateOperator.BETWEEN && criteria.X.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.X), tableReference), criteria.X.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, R.MetaData.Always));
					if(criteria.X.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.X.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.X.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same as GetX, for the X1 column.
			/// </summary>
			protected IConditional GetX1( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.X1.Operator == PredicateOperator.IS_NULL || criteria.X1.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.X1), tableReference), criteria.X1.Operator);
					return result;
				}
				if (criteria.X1.Operator != PredicateOperator.BETWEEN && criteria.X1.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.X1), tableReference), criteria.X1.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, R.MetaData.Always));
					if(criteria.X1.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.X1.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.X1.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same as GetX, for the Y column.
			/// </summary>
			protected IConditional GetY( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.Y.Operator == PredicateOperator.IS_NULL || criteria.Y.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Y), tableReference), criteria.Y.Operator);
					return result;
				}
				if (criteria.Y.Operator != PredicateOperator.BETWEEN && criteria.Y.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Y), tableReference), criteria.Y.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, R.MetaData.Always));
					if(criteria.Y.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.Y.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Y.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Same as GetX, for the Y1 column.
			/// </summary>
			protected IConditional GetY1( ItemViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
				if (criteria.Y1.Operator == PredicateOperator.IS_NULL || criteria.Y1.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Y1), tableReference), criteria.Y1.Operator);
					return result;
				}
				if (criteria.Y1.Operator != PredicateOperator.BETWEEN && criteria.Y1.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Y1), tableReference), criteria.Y1.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, R.MetaData.Always));
					if(criteria.Y1.SetConstraintValues != null)
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.Y1.SetConstraintValues)));
					}
					else
					{
			        	parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Y1.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}
			/// <summary>
			/// The primary key is the single Id attribute on the ItemView table reference, returned
			/// as a one-element array.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				var entity = Model.GetEntity(R.Names.ItemView);
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( R.SeabedNames.Id), GetSimpleTableReference(R.Names.ItemView, entity)) };
			}

			/// <summary>
			/// Turns the criteria into conditions, orderings and bound parameters. Fields are
			/// visited in a fixed order: Id, InsertUser, InsertDate, UpdateUser, UpdateDate, Name,
			/// X, Y, X1, Y1, AnnotationOptions, then the reference fields FolderView, NetworkView,
			/// AssociatedNode and AnnotationLocation. That order fixes the parameter indexes. The
			/// method returns false as soon as a reference field yields no condition, and true
			/// otherwise.
			/// </summary>
			public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// The cast is direct, so passing criteria of another type throws
				// InvalidCastException before anything is added.
				var criteria = (ItemViewAccessor.QueryCriteria)xcriteria;
				var result = true;
				// A null scalar field is skipped entirely. A field with a null Operator builds no
				// condition but still passes its Ordering and OrderRank on, so a criteria can sort
				// by a column without filtering on it.
				if (criteria.Id != null)
				{
					if (criteria.Id.Operator != null)
					{
						AddIfNonNull( conditions, GetId( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Id), tableReference), criteria.Id.Ordering, criteria.Id.OrderRank);
				}
				// Each scalar block below repeats the Id pattern for its own column and helper.
				if (criteria.InsertUser != null)
				{
					if (criteria.InsertUser.Operator != null)
					{
						AddIfNonNull( conditions, GetInsertUser( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertUser), tableReference), criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
				}
				if (criteria.InsertDate != null)
				{
					if (criteria.InsertDate.Operator != null)
					{
						AddIfNonNull( conditions, GetInsertDate( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.InsertDate), tableReference), criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
				}
				if (criteria.UpdateUser != null)
				{
					if (criteria.UpdateUser.Operator != null)
					{
						AddIfNonNull( conditions, GetUpdateUser( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateUser), tableReference), criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
				}
				if (criteria.UpdateDate != null)
				{
					if (criteria.UpdateDate.Operator != null)
					{
						AddIfNonNull( conditions, GetUpdateDate( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.UpdateDate), tableReference), criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
				}
				if (criteria.Name != null)
				{
					if (criteria.Name.Operator != null)
					{
						AddIfNonNull( conditions, GetName( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Name), tableReference), criteria.Name.Ordering, criteria.Name.OrderRank);
				}
				// X is handled before Y, and Y before X1, so parameters bind in the order X, Y,
				// X1, Y1. This differs from the X, X1, Y, Y1 order in
				// GetPartAndAttributeForProperty.
				if (criteria.X != null)
				{
					if (criteria.X.Operator != null)
					{
						AddIfNonNull( conditions, GetX( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.X), tableReference), criteria.X.Ordering, criteria.X.OrderRank);
				}
				if (criteria.Y != null)
				{
					if (criteria.Y.Operator != null)
					{
						AddIfNonNull( conditions, GetY( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Y), tableReference), criteria.Y.Ordering, criteria.Y.OrderRank);
				}
				if (criteria.X1 != null)
				{
					if (criteria.X1.Operator != null)
					{
						AddIfNonNull( conditions, GetX1( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.X1), tableReference), criteria.X1.Ordering, criteria.X1.OrderRank);
				}
				if (criteria.Y1 != null)
				{
					if (criteria.Y1.Operator != null)
					{
						AddIfNonNull( conditions, GetY1( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.Y1), tableReference), criteria.Y1.Ordering, criteria.Y1.OrderRank);
				}
				// AnnotationOptions is the last scalar field; its binding, when present, comes
				// before any binding from the reference fields.
				if (criteria.AnnotationOptions != null)
				{
					if (criteria.AnnotationOptions.Operator != null)
					{
						AddIfNonNull( conditions, GetAnnotationOptions( criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(R.Names.ItemView, Model.GetEntity( R.Names.ItemView));
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( R.SeabedNames.AnnotationOptions), tableReference), criteria.AnnotationOptions.Ordering, criteria.AnnotationOptions.OrderRank);
				}
				// Reference fields work differently. The helper is called even when Operator is
				// null, and a null result makes the whole method return false at once. Conditions
				// and bindings added for earlier fields stay in the lists passed in. Example:
				// FolderView with BETWEEN returns false after any Id or Name conditions were
				// already appended.
				if (criteria.FolderView != null)
				{
					var toAdd = GetFolderView( criteria, parameterBindings);
					if (toAdd != null)
					{
						AddIfNonNull( conditions, toAdd);
					}
					else
					{
						return false;
					}
					if (criteria.FolderView.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// NetworkView follows the same rule as FolderView. Reaching this block means
				// FolderView, if set, produced a condition.
				if (criteria.NetworkView != null)
				{
					var toAdd = GetNetworkView( criteria, parameterBindings);
					if (toAdd != null)
					{
						AddIfNonNull( conditions, toAdd);
					}
					else
					{
						return false;
					}
					if (criteria.NetworkView.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// AssociatedNode follows the same rule. Its conditions refer to the
				// NodeViewItemView aliases requested inside GetAssociatedNode.
				if (criteria.AssociatedNode != null)
				{
					var toAdd = GetAssociatedNode( criteria, parameterBindings);
					if (toAdd != null)
					{
						AddIfNonNull( conditions, toAdd);
					}
					else
					{
						return false;
					}
					if (criteria.AssociatedNode.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// AnnotationLocation is the last field visited, so its parameter, when bound,
				// takes the highest index in parameterBindings.
				if (criteria.AnnotationLocation != null)
				{
					var toAdd = GetAnnotationLocation( criteria, parameterBindings);
					if (toAdd != null)
					{
						AddIfNonNull( conditions, toAdd);
					}
					else
					{
						return false;
					}
					if (criteria.AnnotationLocation.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// After all fields are visited, the ItemView entry in TableReferences is set to a
				// new simple table reference over the ItemView entity, keyed by R.Names.ItemView.
				TableReferences[R.Names.ItemView] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(R.Names.ItemView), R.Names.ItemView);
				var itemViewEntity = Model.GetEntity( R.Names.ItemView);
				var itemViewTableReference = GetSimpleTableReference(R.Names.ItemView, itemViewEntity);
				// result is never changed after its initial true, so reaching this line always
				// returns true.
				return result;
			}
		}

		#endregion
    }
}
