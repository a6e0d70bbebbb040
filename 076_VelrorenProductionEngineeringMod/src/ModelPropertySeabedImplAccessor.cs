/*
 * Maps model property entities in the Seabed data store onto implementation objects and onto query
 * conditions. Getting, checking, making and creating impls are delegated: each call takes a type
 * name, from the root part or from the DurableId, and looks up the delegate accessors registered
 * for it in a lazily built dictionary. It then returns the first non-null answer. The dictionary
 * has one key, the ModelItem data model name, bound to the accessor the host supplies for network
 * diagram layer properties. The nested QueryProcessor turns name, property type and model criteria
 * into conditions whose positional parameters are appended to one shared binding list, then hands
 * over to its base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain {
/// <summary>
/// 
///<b>ModelPropertySeabedImplAccessor</b> is the implementation accessor for IImplModelProperty mapped to the Seabed data store.
/// 
/// </summary>
[System.ComponentModel.Description("<b>ModelPropertySeabedImplAccessor</b> is the implementation accessor for IImplModelProperty mapped to the Seabed data store.")]
[ExcludeFromCodeCoverage]

    public partial class ModelPropertySeabedImplAccessor:ImplAccessor<IImplModelProperty> ,
     IAbstractEntityImplAccessor<IImplModelProperty>,IAbstractEntityImplAccessor<IImplModelItem> {
        /// <summary>
        /// Static, so every accessor instance reports the same 'ModelItem' data model type through
        /// the DataModelType property.
        /// </summary>
        static private StringDataModelType DataModelType_field = new StringDataModelType("ModelItem");
		
		/// <summary>
		/// Private so that instances are made only through Create; the three arguments go unchanged
		/// to the base accessor, which exposes them as DataSource and Host.
		/// </summary>
		private ModelPropertySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		:base(dataSource, host, associationService) {
		}


		
		
		/// <summary>
		/// Gets the String data model type, 'ModelItem'.
		/// </summary>
		 protected override StringDataModelType DataModelType {
			// Returns the shared static instance rather than a new one per call, so callers
			// comparing by reference see one object.
			get {
				return DataModelType_field;
			}
		}


		/// <summary>
		/// Stays null until the implAccessors property first runs; never assigned anywhere else in
		/// this class.
		/// </summary>
		private Dictionary<string,IList<IAbstractEntityImplAccessor<IImplModelProperty>>> implAccessors_field;
		private Dictionary<string,IList<IAbstractEntityImplAccessor<IImplModelProperty>>> implAccessors {
			get {
				if( implAccessors_field == null ) {
					// CompareExchange stores the new dictionary only if the field is still null.
					// If two threads race, both may run initImplAccessors and so ask the host for
					// an accessor twice. Only the first dictionary is kept and the other is
					// discarded, so every caller then reads the same instance.
					System.Threading.Interlocked.CompareExchange(ref implAccessors_field, initImplAccessors() , null);
				}
				return implAccessors_field;
			}
		}


		
		/// <summary>
		/// Calls the base class OnImplRemoving directly, giving internal callers the inherited
		/// removal check without going through any override on this type.
		/// </summary>
		internal bool executeBaseOnImplRemoving(IImplModelProperty impl) {
			return base.OnImplRemoving(impl);
		}
		/// <summary>
		/// Sole way to build an instance from outside, since the constructor is private.
		/// </summary>
		static internal ModelPropertySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
			return new ModelPropertySeabedImplAccessor(dataSource, host, associationService);
		}

				
		/// <summary>
		/// Builds the type-name-to-accessors map. The host is asked for the accessor of
		/// IImplNetworkDiagramLayerProperty, which must also implement
		/// IAbstractEntityImplAccessor&lt;IImplModelProperty&gt;, or the cast throws
		/// InvalidCastException during the first lookup.
		/// </summary>
		private Dictionary<string,IList<IAbstractEntityImplAccessor<IImplModelProperty>>> initImplAccessors() {
		 Dictionary<string,IList<IAbstractEntityImplAccessor<IImplModelProperty>>> thisInstance = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelProperty>>>();
		 // The key is the same ModelItem data model name that IsCompatibleRootPart accepts, so a
		 // root part that passes that check always finds an entry here.
		 thisInstance.Add(ModelItemSeabedImplAccessor.cs_DataModelName,new IAbstractEntityImplAccessor<IImplModelProperty>[]{(IAbstractEntityImplAccessor<IImplModelProperty>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplNetworkDiagramLayerProperty)
			)});
			return thisInstance;
		}
		
		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for any type name other than the
		/// single registered one. The getters and creators below therefore fail rather than return
		/// null for unknown types.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplModelProperty>> getImplAccessors(string typeName) {
			return implAccessors[typeName];
		}
		
		

		#region  IAbstractEntityImplAccessor<IImplModelItem> implements
		/// <summary>
		/// Forwards to the public GetImpl; the IImplModelProperty it returns is passed back as an
		/// IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
			return GetImpl(id);
		}
		#endregion
		
		#region  IAbstractEntityImplAccessor<IImplModelProperty> implements
		/// <summary>
		/// Forwards to the public GetImpl, so both interface views share one lookup path.
		/// </summary>
		IImplModelProperty IAbstractEntityImplAccessor<IImplModelProperty>.GetImpl(DurableId id) {
			return GetImpl(id);
		}
		#endregion

 		/// <summary>
		///     Perform mapping of Model properties to table accesses for SingleDataStore.
		/// </summary>
		/// <param name="partName">The part which stores the entity core properties.</param>
		/// <param name="attributeNames">The attribute names to use.</param>
		/// <returns>
		///     True, iff the <see cref="IImplModelProperty" /> attribute <paramref name="propertyName" /> is defined on
		///     DataSource, and the
		///     required part name and attribute is returned as well.
		/// </returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
			// Each recognised property name yields a null part name and exactly one attribute
			// name, then returns true. For example, PROPERTY_MODEL maps to the
			// PROPERTY_MODEL_REF_ATTR_NAME attribute. Any name not listed falls through to the
			// base mapping.
			if (ModelItemProperties.PROPERTY_NAME == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.PROPERTY_NAME};
				return true;
			} else if (ModelItemProperties.PROPERTY_TYPE == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.PROPERTY_TYPE};
				return true;
			} else if (ModelItemProperties.PROPERTY_UID == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.PROPERTY_UID};
				return true;
			} else if (ModelItemProperties.sperryPropertyTypes.ApplicationSchemeVersionAttrName == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.sperryPropertyTypes.APPLICAITON_SCHEME_VERSION_ATTR_NAME};
				return true;
			} else if (ModelItemProperties.PROPERTY_MODEL == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.PROPERTY_MODEL_REF_ATTR_NAME};
				return true;
			} else if (ModelItemProperties.PROPERTY_PROP_TYPE == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.PROPERTY_TYPE};
				return true;
			} else if (ModelItemProperties.CREATE_STATE_ATTR_NAME == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.CREATE_STATE_ATTR_NAME};
				return true;
			} else if (ModelItemProperties.USER_HINT_ATTR_NAME == propertyName) {
				partName = null;
				attributeNames = new string[]{ModelItemProperties.USER_HINT_ATTR_NAME};
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		///     Returns the part conditions and the parameter values that created them.
		/// </summary>
		/// <returns>
		///     A set of additional join conditions and parameter values required to isolate the part associated with the
		///     <see cref="IImplModelProperty" />.
		/// </returns>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
			IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(partName));
			IEntityDefinition entity = metaModel.GetEntity(cs_DataType);
			ISimpleTableReference table = getSimpleTableReference(cs_DataTableName, entity);
			// An empty array means no extra join conditions or parameters are contributed for the
			// part.
			return new string[0];
		}
		
		#region  IAbstractEntityImplAccessor<IImplModelItem> implements
		/// <summary>
		/// Forwards to the public HasImpl, which checks the delegate accessors.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
			return HasImpl(id);
		}
		#endregion

		
		#region  IAbstractEntityImplAccessor<IImplModelProperty> implements
		/// <summary>
		/// Same forwarding as the IImplModelItem view above.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelProperty>.HasImpl(DurableId id) {
			return HasImpl(id);
		}
		
		/// <summary>
		/// Picks the delegate list by the root part's type string, then tries each accessor in
		/// order. One is used only if it accepts the root part, and a null result moves on to the
		/// next. Returns null when no accessor produces an impl.
		/// </summary>
		protected override IImplModelProperty MakeNewImpl(IDictionaryObjectEx rootPart) {
			var accessors = getImplAccessors(((IDictionaryObject)rootPart).Type.ToString());
			for (int i = 0; i < accessors.Count; i++) {
				var accessor = accessors[i];
				if (accessor.IsCompatibleRootPart(rootPart)) {
					IImplModelProperty tmp = accessor.MakeNewImpl(rootPart);
					if (tmp != null) {
						return tmp;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Explicit interface entry that reuses the overridden MakeNewImpl, so the delegate search
		/// runs for both interface views.
		/// </summary>
		IImplModelProperty IAbstractEntityImplAccessor<IImplModelProperty>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}
		
		/// <summary>
		/// Making a new impl from initial value pairs is rejected; impls are only produced for
		/// objects that already exist in the store, via a root part.
		/// </summary>
		protected override IImplModelProperty MakeNewImpl(object[] initValuePairs) {
			throw new NotSupportedException("IImplModelProperty only have accessors for exisitng objects");
		}
		
		#endregion
		
		
		/// <summary>
		/// Same delegation as the IImplModelProperty overload; the result is returned through the
		/// IImplModelItem interface.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}
		
		/// <summary>
		/// Same first-compatible, first-non-null search as MakeNewImpl, but returns the general
		/// IDomainObjectImpl from each delegate's CreateImpl.
		/// </summary>
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart) {
			var accessors = getImplAccessors(((IDictionaryObject)rootPart).Type.ToString());
			for (int i = 0; i < accessors.Count; i++) {
				var accessor = accessors[i];
				if (accessor.IsCompatibleRootPart(rootPart)) {
					IDomainObjectImpl tmp = accessor.CreateImpl(rootPart);
					if (tmp != null) {
						return tmp;
					}
				}
			}
			return null;
		}
		

		/// <summary>
		/// Short-circuits in order: an impl that is not IsGood returns false without any change.
		/// The impl's own Delete must succeed before the base bookkeeping runs. The cast requires
		/// impl to be a ModelPropertySeabedImpl, or InvalidCastException is thrown.
		/// </summary>
		public override bool DeleteImpl(IImplModelProperty impl) {
			return ((IDomainObjectImpl)impl).IsGood && ((ModelPropertySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}
		
		/// <summary>
		/// The type name comes from the DurableId itself, not from a root part, so no compatibility
		/// check is made. The first delegate returning a non-null impl wins, and null means none
		/// knew the id.
		/// </summary>
		public override IImplModelProperty GetImpl(DurableId DurableId) {
			var accessors = getImplAccessors(ObjectId.TypeNameOf(DurableId));
			for (int i = 0; i < accessors.Count; i++) {
				var accessor = accessors[i];
				var tmp = accessor.GetImpl(DurableId);
				if (tmp != null) {
					return tmp;
				}
			}
			return null;
		}
		
		/// <summary>
		/// True as soon as any delegate reports the id; false only after every registered delegate
		/// has said no.
		/// </summary>
		public override bool HasImpl(DurableId DurableId) {
			var accessors = getImplAccessors(ObjectId.TypeNameOf(DurableId));
			for (int i = 0; i < accessors.Count; i++) {
				var accessor = accessors[i];
				if(accessor.HasImpl(DurableId)) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Accepts only root parts whose type string equals the ModelItem data model name; any
		/// other type returns false.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj) {
			if (ModelItemSeabedImplAccessor.cs_DataModelName == ((IDictionaryObject)obj).Type.ToString()) {
				return true;
			}
			return false;
		}


				#region QueryProcessor
        /// <summary>
        /// Translates ModelPropertyAccessor query criteria into conditions over the outer
        /// accessor's table. It reuses the ModelItem query processor as its base for everything
        /// these criteria do not cover.
        /// </summary>
        [ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor {
			/// <summary>
			/// Holds one concrete subtype name, the same ModelItem key used in the accessor
			/// dictionary.
			/// </summary>
			static private string[] ms_ConcreteSubtypeNames = new string[]{ModelItemSeabedImplAccessor.cs_DataModelName};

			public QueryProcessor(IModel metaModel)
				: base(metaModel) { }
				
			/// <summary>
			/// Queries are rooted at the outer accessor's cs_DataType entity rather than the base
			/// processor's own.
			/// </summary>
			protected override string RootEntityTypeName {
                get {return ModelPropertySeabedImplAccessor.cs_DataType;}
           }
	
			protected override string[] GetConcreteSubtypeNames()
				{return ms_ConcreteSubtypeNames;}
				
			/// <summary>
			/// Compares the T_DOG_ID_ATTR_NAME column of the property table against the model's
			/// UID. IS_NULL and IS_NOT_NULL add no binding. The other supported operators add one
			/// binding each. Returns null for any other operator, which MakeQueryFromCriteria turns
			/// into a false result.
			/// </summary>
			protected IConditional GetModel(ModelPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entity = Model.GetEntity(ModelPropertySeabedImplAccessor.cs_DataType);
				ISimpleTableReference table = GetSimpleTableReference(ModelPropertySeabedImplAccessor.cs_DataTableName, entity);

				var model = Model;
				if( criteria.Model.Operator == PredicateOperator.IS_NULL ) {
					IConditional containerIsNull = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ModelItemProperties.T_DOG_ID_ATTR_NAME), table),
						PredicateOperator.IS_NULL);
						
					return containerIsNull;
				} else if( criteria.Model.Operator == PredicateOperator.IS_NOT_NULL ) {
					IConditional containerIsNotNull = StarfishQueryFactory.CreatePredicate(
					StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ModelItemProperties.T_DOG_ID_ATTR_NAME), table),
					PredicateOperator.IS_NOT_NULL);
									
					return containerIsNotNull;
				} else if( criteria.Model.Operator == PredicateOperator.EQUAL_TO ) {
					// The parameter operand is built from parameterBindings.Count before the value
					// is added. With two bindings already present, it becomes P2 at index 2, and
					// the UID added next lands at index 2, matching it. Swapping these steps would
					// misalign parameters.
					IConditional contEqual = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ModelItemProperties.T_DOG_ID_ATTR_NAME), table), PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P" + parameterBindings.Count, 0)
					);
					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(	
							StarfishQueryFactory.CreateDataValue(
								ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)
									.GetRootPart(EntityCreateOption.NOCREATE)
									.GetInt(ModelItemProperties.PROPERTY_UID)
							)
						)
					);

					return contEqual;
				} else if( criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO ) {
					IConditional contNotEqual = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ModelItemProperties.T_DOG_ID_ATTR_NAME), table), PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P" + parameterBindings.Count, 0)
					);

					parameterBindings.Add(
						StarfishQueryFactory.CreateValueOperand(	
							StarfishQueryFactory.CreateDataValue(
								ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)
									.GetRootPart(EntityCreateOption.NOCREATE)
									.GetInt(ModelItemProperties.PROPERTY_UID)
							)
						)
					);

					return contNotEqual;
				} else if( criteria.Model.Operator == PredicateOperator.IN ) {
					IConditional contIn = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ModelItemProperties.T_DOG_ID_ATTR_NAME), table), PredicateOperator.IN, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P" + parameterBindings.Count, 0)
					);
					// With a set, every Model in it is converted to its UID, giving one int array
					// bound as a single parameter. SetConstraintValues must be an IList<Model> for
					// the indexed cast.
					if( criteria.Model.SetConstraintValues != null ) {
						var items = new int[criteria.Model.SetConstraintValues.Count];
						for( int i = 0; i < criteria.Model.SetConstraintValues.Count; i++ ) {
							items[i] = ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i])
							.GetRootPart(EntityCreateOption.NOCREATE)
							.GetInt(ModelItemProperties.PROPERTY_UID);
						}
						
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									items
								)
							)
						);
					} else {
						// Without a set, IN binds the single model's UID as one scalar value.
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)
									.GetRootPart(EntityCreateOption.NOCREATE)
									.GetInt(ModelItemProperties.PROPERTY_UID)
								)
							)
						);
					}
					return contIn;
				} else if( criteria.Model.Operator == PredicateOperator.NOT_IN ) {
					IConditional contNotIn = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ModelItemProperties.T_DOG_ID_ATTR_NAME), table), PredicateOperator.NOT_IN, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P" + parameterBindings.Count, 0)
					);
					// Same set-to-UID conversion as IN; the values are bound as one array
					// parameter.
					if( criteria.Model.SetConstraintValues != null ) {
						var items = new int[criteria.Model.SetConstraintValues.Count];
						for( int i = 0; i < criteria.Model.SetConstraintValues.Count; i++ ) {
							items[i] = ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i])
							.GetRootPart(EntityCreateOption.NOCREATE)
							.GetInt(ModelItemProperties.PROPERTY_UID);
						}
						
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									items
								)
							)
						);
					} else {
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(
									ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)
									.GetRootPart(EntityCreateOption.NOCREATE)
									.GetInt(ModelItemProperties.PROPERTY_UID)
								)
							)
						);
					}
					return contNotIn;
				}
				return null;
			}
			
			/// <summary>
			/// Builds a condition on the PROPERTY_NAME column. BETWEEN and NOT_BETWEEN leave result
			/// null, so no name condition is produced for them.
			/// </summary>
			protected IConditional GetName(ModelPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				 IConditional result = null;
		 		ISimpleTableReference table = GetSimpleTableReference(ModelPropertySeabedImplAccessor.cs_DataTableName,
                 		Model.GetEntity(ModelPropertySeabedImplAccessor.cs_DataType));
		 		// The null checks are unary predicates and need no parameter binding.
		 		if (criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL) {
		     		result = StarfishQueryFactory.CreatePredicate(
		                        		StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(ModelItemProperties.PROPERTY_NAME), table),
								                criteria.Name.Operator);
		     		return result;
                 } else if (criteria.Name.Operator != PredicateOperator.BETWEEN && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN ) {
                		 // Check if a case insensitive lookup is requested
                		 if ( criteria.Name.IsCaseInsensitive) {

                			// Case-insensitive matching wraps the column in UPPER and upper-cases
                			// each lookup value. A value 'valve' is bound as 'VALVE' and matches
                			// stored 'Valve'. ToUpper uses the current culture.
                			result = StarfishQueryFactory.CreateBinaryPredicate(
                	                	StarfishQueryFactory.CreateScalarFunctionOperand(
		                        			ScalarFunctionType.UPPER,
		                        			StarfishQueryFactory.CreateAttributeOperand(
					                        	table.QueryEntity.GetAttribute(ModelItemProperties.PROPERTY_NAME), table)), criteria.Name.Operator,
								         		StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
								                QueryDataTypes.NVARCHAR, "P" + parameterBindings.Count));
		                    if (criteria.Name.SetConstraintValues != null) {
		                		string[] lookupValues = new string[criteria.Name.SetConstraintValues.Count];
		                		// Copies into a new array so upper-casing does not alter the
		                		// collection held by the criteria.
		                		criteria.Name.SetConstraintValues.CopyTo(lookupValues, 0);
		                        for(int i=0;i<lookupValues.Length;i++){
		                          lookupValues[i] = lookupValues[i].ToUpper();
		                        }
					        parameterBindings.Add(
					                        StarfishQueryFactory.CreateValueOperand(
					                                StarfishQueryFactory.CreateDataValue(lookupValues)));
					      } else {
                        parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                        StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
		              }
                	} else {
			                      result = StarfishQueryFactory.CreateBinaryPredicate(
						                        StarfishQueryFactory.CreateAttributeOperand(
						                                table.QueryEntity.GetAttribute(ModelItemProperties.PROPERTY_NAME), table),
						                        criteria.Name.Operator,
						                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
						                                QueryDataTypes.NVARCHAR, "P" + parameterBindings.Count));
		                    if (criteria.Name.SetConstraintValues != null) {
			                        parameterBindings.Add(
				                            StarfishQueryFactory.CreateValueOperand(
				                                    StarfishQueryFactory.CreateDataValue(((string[])criteria.Name.SetConstraintValues)))); //Cast to string array
		                    } else {
                        	    parameterBindings.Add(
                                    StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
		                    }
                	}
		            return result;
				 }
		         return result;
		  }
		  
		  /// <summary>
		  /// Builds a condition on the PROPERTY_TYPE column. Enum values are turned into their
		  /// stored strings by ModelPropertySeabedImpl.ConvertToString before being bound as
		  /// NVARCHAR.
		  /// </summary>
		  protected IConditional GetPropertyType(ModelPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
		  		 IConditional result = null;
		 		ISimpleTableReference table = GetSimpleTableReference(ModelPropertySeabedImplAccessor.cs_DataTableName,
                 		Model.GetEntity(ModelPropertySeabedImplAccessor.cs_DataType));

		 		// BETWEEN and NOT_BETWEEN get no condition here either; result stays null.
		 		if (criteria.PropertyType.Operator == PredicateOperator.IS_NULL || criteria.PropertyType.Operator == PredicateOperator.IS_NOT_NULL) {
		     		result = StarfishQueryFactory.CreatePredicate(
		                        		StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(ModelItemProperties.PROPERTY_TYPE), table),
								                criteria.PropertyType.Operator);
		     		return result;
                } else if (criteria.PropertyType.Operator != PredicateOperator.BETWEEN && criteria.PropertyType.Operator != PredicateOperator.NOT_BETWEEN ) {
                		result = StarfishQueryFactory.CreateBinaryPredicate(
				                        StarfishQueryFactory.CreateAttributeOperand(
				                                table.QueryEntity.GetAttribute(ModelItemProperties.PROPERTY_TYPE), table),
				                        criteria.PropertyType.Operator,
				                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
				                                QueryDataTypes.NVARCHAR, "P" + parameterBindings.Count));
		                if (criteria.PropertyType.SetConstraintValues != null) {
		                	var items = new string[criteria.PropertyType.SetConstraintValues.Count];
		                	// The set must be a List<ModelPropertyType>; each entry is converted
		                	// in order so items[i] matches types[i].
		                	var types = (List<ModelPropertyType>)criteria.PropertyType.SetConstraintValues;
		                	for (int i = 0; i < criteria.PropertyType.SetConstraintValues.Count; i++) {
								items[i] = ModelPropertySeabedImpl.ConvertToString(types[i]);
		                	}
					        parameterBindings.Add(
					                        StarfishQueryFactory.CreateValueOperand(
					                                StarfishQueryFactory.CreateDataValue(items)));
		            	} else {
							parameterBindings.Add(
								StarfishQueryFactory.CreateValueOperand(
									StarfishQueryFactory.CreateDataValue(ModelPropertySeabedImpl.ConvertToString(criteria.PropertyType.SingletonConstraintValue))));
		            	}
                		return result;
				 }
		       
		         return result;
		  }
		  
		    /// <summary>
		    /// Exactly one operand, the PROPERTY_UID column of the property table, identifies rows
		    /// uniquely.
		    /// </summary>
		    public override IOperand[] GetPrimaryKeyAttributes() {
            	// Return the uid as pkey
            	var entity = Model.GetEntity(ModelPropertySeabedImplAccessor.cs_DataType);
            	return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(
            	                    entity.GetAttribute(ModelItemProperties.PROPERTY_UID), 
            	                    GetSimpleTableReference(ModelPropertySeabedImplAccessor.cs_DataTableName, entity))
				};
            }
          
          	/// <summary>
          	/// Appends conditions in a fixed order: name, property type, model, then whatever the
          	/// base processor adds. Each helper appends its bindings to parameterBindings in the
          	/// same sequence, keeping parameter indexes consistent.
          	/// </summary>
          	public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
                 IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				 // Throws InvalidCastException if the criteria are not
				 // ModelPropertyAccessor.QueryCriteria.
				 ModelPropertyAccessor.QueryCriteria criteria = (ModelPropertyAccessor.QueryCriteria)xcriteria;
                 bool status = true;
                 // Check the name
                 if( criteria.Name != null ) {
                 
                     // A name criterion without an operator adds no condition but still takes part
                     // in ordering below.
                     if( criteria.Name.Operator != null) {
                      	   AddIfNonNull(conditions, GetName(criteria, parameterBindings));
                     }
                     
                     
                     var table = GetSimpleTableReference(ModelPropertySeabedImplAccessor.cs_DataTableName,
                                    Model.GetEntity(ModelPropertySeabedImplAccessor.cs_DataType));
	                        		
	                    // Name ordering is handed on using the PROPERTY_NAME column, with the
	                    // criterion's ordering and rank, whether or not a name condition was
	                    // added.
	                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
				                        		table.QueryEntity.GetAttribute(ModelItemProperties.PROPERTY_NAME), table),
				                                criteria.Name.Ordering, criteria.Name.OrderRank);                 
                 }

                 // Check the type
                 if( criteria.PropertyType != null ){
                 
                     if( criteria.PropertyType.Operator != null) {
                      	   AddIfNonNull(conditions, GetPropertyType(criteria, parameterBindings));
                     }
                     
                     if (criteria.PropertyType.Ordering != Ordering.None) {
                        throw new NotImplementedException();
                     }
                 }
                 // Check the model
                 if( criteria.Model != null ) {
                        // A null model clause means an unsupported operator. The method returns
                        // false at once, without running the base step, although name and type
                        // conditions may already have been appended.
                        IConditional modelClause = GetModel(criteria, parameterBindings);
                        if( modelClause != null ) {
                        	AddIfNonNull(conditions, modelClause);
                        } else {
                        	return false;
                        }

	                    if (criteria.Model.Ordering != Ordering.None) {
	                        throw new NotImplementedException();
	                    }
                 }
                 // The overall result comes from the base processor, which adds its own conditions
                 // to the same lists.
                 status = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                 return status;
          	}
          }
          #endregion


    }

}
