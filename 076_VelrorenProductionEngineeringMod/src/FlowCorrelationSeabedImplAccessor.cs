/*
 * Maps a flow-correlation entity onto the Seabed data store and turns query criteria for it into
 * store predicates. The accessor creates, finds, deletes and registers impl objects, maps facade
 * property names to stored attribute names, and lets the facade veto removal through the
 * ImplRemoving event. Its nested QueryProcessor builds one conditional per criterion. Each
 * conditional binds its values into the shared parameterBindings list, and each parameter
 * operand's index is the list's count just before its value is appended. Reference-valued criteria
 * are matched by the referenced object's integer BlockKeyName, while SwapAngle is matched by value
 * as a double.
 */
using System; using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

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

namespace Velroren.Production.Engineering.Model.StandardDomain {
	/// <summary>
	///         <b>FlowCorrelationSeabedImplAccessor</b> is the implementation accessor for IImplFlowCorrelation mapped to the Seabed data store.
	/// </summary>
    [Description("<b>FlowCorrelationSeabedImplAccessor</b> is the implementation accessor for IImplFlowCorrelation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
	public class FlowCorrelationSeabedImplAccessor : ImplAccessor<IImplFlowCorrelation>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> {

		/// <summary>
		/// Private, so instances come only from Create; the data source, host and association
		/// service are passed straight to the ImplAccessor base.
		/// </summary>
		private FlowCorrelationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) 
                    : base(dataSource, host, associationService) {
			// Subscribes once per instance, so every removal through this accessor first runs
			// OnImplRemoving and can be cancelled there.
			ImplRemoving += OnImplRemoving;
		}


        /// <summary>
        /// Lets the facade layer veto removal of an impl: the impl is turned into its facade, and
        /// the facade's own accessor is asked whether deletion may go ahead.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplFlowCorrelation> evt) {
            // A null facade skips the veto check below, and the removal is then not cancelled.
            FlowCorrelation facade = Host.Admin.ToFacade<FlowCorrelation>(evt.Impl);
            // Direct cast, so if the host returns an accessor of another generic shape this throws
            // InvalidCastException instead of skipping the check.
            Accessor<FlowCorrelation, IImplFlowCorrelation> accessor = (Accessor<FlowCorrelation, IImplFlowCorrelation>) Host.Admin.GetFacadeAccessor(evt.Impl);
            // The && short-circuits, so OnFacadeDeleting is called only when a facade exists; a
            // false answer marks the event cancelled and returns before any other work.
            if (facade != null && !accessor.OnFacadeDeleting(facade)) {
                evt.SetCancelled();
                return;
            }
        }

        /// <summary>
        /// Gives internal code a way to run the base class's removal logic directly, without going
        /// through the event handler wired in the constructor.
        /// </summary>
        internal bool CallBaseOnImplRemoving(IImplFlowCorrelation impl) {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Returns the shared static model type built from the impl's EntityType, so every instance
        /// reports the same data model type.
        /// </summary>
        protected override StringDataModelType DataModelType {
            get { return ms_dataModelType; }
        }
		/// <summary>
		/// The only way to build this accessor from outside the class; it forwards its three
		/// dependencies unchanged to the private constructor.
		/// </summary>
		internal static FlowCorrelationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, 
                                                    IDomainObjectAssociationService<AbstractDOGObject> associationService) {
			return new FlowCorrelationSeabedImplAccessor(dataSource, host, associationService);
		}

        /// <summary>
        /// Explicit implementation for the model-item view. It forwards to the typed GetImpl, so
        /// lookups by DurableId through either interface reach the same impl.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
            return GetImpl(id);
        }


        /// <summary>
        /// Same forwarding for the named-item view: one lookup serves both
        /// IAbstractEntityImplAccessor interfaces.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id) {
            return GetImpl(id);
        }

	

        /// <summary>
        /// Maps a facade property name to the stored attribute list. A null partName places the
        /// attribute on the root part. Each match returns true with a one-element list, and names
        /// not listed fall through to the base mapping for inherited properties.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
            // Uses string ==, an ordinal case-sensitive comparison, so "swapangle" would not match
            // here and would go to the base mapping.
            if ("SwapAngle" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"SwapAngle"};
                return true;
            }
            if ("NumPhases" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"NumPhases"};
                return true;
            }
            if ("Network" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"Network"};
                return true;
            }
            if ("HorizontalFlowCorrelation" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"HorizontalFlowCorrelation"};
                return true;
            }
            if ("VerticalFlowCorrelation" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"VerticalFlowCorrelation"};
                return true;
            }
            if ("SinglePhaseFlowCorrelation" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"SinglePhaseFlowCorrelation"};
                return true;
            }
            // The stored name differs from the property name here: ConstantVertPressureGradient is
            // kept in the attribute ConstVertPressureGrad.
            if ("ConstantVertPressureGradient" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"ConstantVertPressureGrad"};
                return true;
            }
            // Also renamed: ConstantHorizPressureGradient maps to ConstPressureGradient, the
            // attribute that GetHorizontalFlowCorrelation below also filters on through
            // ConstPressureGradientName.
            if ("ConstantHorizPressureGradient" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"ConstPressureGradient"};
                return true;
            }
            if ("UseConstantVertPressureGradient" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"UseConstantVertPressureGradient"};
                return true;
            }
            if ("UseConstantHorizPressureGradient" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"UseConstantHorizPressureGradient"};
                return true;
            }
            if ("FiltrationPredictorTable" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"FiltrationPredictorTable"};
                return true;
            }
            if ("StandardFormatCorrelationData" == propertyName) {
                partName = null;
                attributeNames = new string[1] {"StandardFormatCorrelationData"};
                return true;
            }
            // Any property not matched above is resolved by the base accessor, which also sets the
            // out parameters in that case.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Supplies extra conditions for a named part. Both branches return an empty array, so no
        /// part-specific condition names are added for any partName, empty or not, and the passed
        /// condition and join lists are left as they are.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
                                                            GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
                                                            IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins,
                                                            IList<string> otherAttributes) {
            IEntityDefinition qEntity = metaModel.GetEntity(FlowCorrelationSeabedImpl.EntityType);
            ISimpleTableReference qTable = getSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity);
            if (String.IsNullOrEmpty(partName)) {
                return new string[0];
            }
            return new string[0];
        }
        /// <summary>
        /// Explicit existence check for the named-item view, forwarded to the typed HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id) {
            return HasImpl(id);
        }

        /// <summary>
        /// Explicit existence check for the model-item view, forwarded to the same typed HasImpl,
        /// so both interfaces agree.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
            return HasImpl(id);
        }


        /// <summary>
        /// Routes creation from an existing root part through the typed overload below, so the
        /// cache registration and facade creation there also happen for named-item callers.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Builds a new impl from initial values. Unlike the root-part overload, it neither
        /// registers the impl in ImplCache nor forces a facade here.
        /// </summary>
        protected override IImplFlowCorrelation MakeNewImpl(object[] initValuePairs) {
            return new FlowCorrelationSeabedImpl(this.Cache, (AbstractImplAccessor)this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Model-item counterpart of the forwarding above; it ends in the same registering
        /// overload.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return MakeNewImpl(rootPart);
        }
		/// <summary>
		/// Wraps an existing data object as the impl. The cast to DataObject throws if rootPart is
		/// some other IDictionaryObjectEx implementation.
		/// </summary>
		protected override IImplFlowCorrelation MakeNewImpl(IDictionaryObjectEx rootPart) {
			IImplFlowCorrelation impl = new FlowCorrelationSeabedImpl(this.Cache, (AbstractImplAccessor)this, this.DataSource, (DataObject)rootPart);
			// Registration comes before the facade step, so the impl is already in ImplCache when
			// ToFacade runs; the facade returned there is not kept.
			ImplCache.Register(impl);
            // Force facade creation.
            Host.Admin.ToFacade<FlowCorrelation>(impl);
			return impl;
		}

        /// <summary>
        /// Each call builds a fresh QueryProcessor for the given meta-model, so no query state is
        /// shared between calls.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            return new QueryProcessor(metaModel);
        }
        /// <summary>
        /// Deletion runs in three stages, joined by short-circuit &amp;&amp;: an impl that is not
        /// IsGood returns false untouched, and a failed impl-level Delete stops base.DeleteImpl
        /// from running.
        /// </summary>
        public override bool DeleteImpl(IImplFlowCorrelation impl) {
            // The cast requires a FlowCorrelationSeabedImpl; any other IImplFlowCorrelation that
            // is IsGood throws InvalidCastException here.
            return impl.IsGood && ((FlowCorrelationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
	
		/// <summary>
		/// Static and built once from the entity type name, then returned by DataModelType for
		/// every accessor instance.
		/// </summary>
		private static StringDataModelType ms_dataModelType = new StringDataModelType(FlowCorrelationSeabedImpl.EntityType);
	

        /// <summary>
        /// Builds store conditions for flow-correlation criteria. Inherited named-item criteria are
        /// left to the base processor, which MakeQueryFromCriteria calls after handling this
        /// entity's own fields.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor {
            public QueryProcessor(IModel metaModel) : base(metaModel) {
			}
			/// <summary>
			/// Queries are rooted on this entity's type name.
			/// </summary>
			protected override string RootEntityTypeName {
				get { return FlowCorrelationSeabedImpl.EntityType; }
			}
			/// <summary>
			/// The concrete-subtype list holds only this entity's own type, so queries do not cover
			/// other subtypes.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames() {
				return ms_ConcreteSubtypeNames;
			}


            /// <summary>
            /// Filters on a reference to a multi-phase correlation stored in the
            /// ConstPressureGradientName attribute. Null checks need no binding. Equality and set
            /// operators compare integers, bind the referenced impls' BlockKeyName values, and any
            /// other operator yields null.
            /// </summary>
            protected IConditional GetHorizontalFlowCorrelation(FlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition qEntity = this.Model.GetEntity(FlowCorrelationSeabedImpl.EntityType);
                ISimpleTableReference qTable = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity);
                // IS_NULL and IS_NOT_NULL are unary, so they return at once and add nothing to
                // parameterBindings.
                if (criteria.HorizontalFlowCorrelation.Operator == PredicateOperator.IS_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstPressureGradientName), qTable), PredicateOperator.IS_NULL);
				}
                if (criteria.HorizontalFlowCorrelation.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstPressureGradientName), qTable), PredicateOperator.IS_NOT_NULL);
				}
                if (criteria.HorizontalFlowCorrelation.Operator == PredicateOperator.EQUAL_TO) {
                    // The parameter index is taken from parameterBindings.Count before the Add on
                    // the next line. With two bindings already present, the operand gets index 2
                    // and the value lands at index 2; swapping the two lines would shift it by
                    // one.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstPressureGradientName), qTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstPressureGradientName, 0));
					// Converts the constraint facade to its impl, asks for its root part with
					// AutoCreate, and binds that part's integer BlockKeyName as the compared
					// value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.HorizontalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.HorizontalFlowCorrelation.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstPressureGradientName), qTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstPressureGradientName, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.HorizontalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                // IN takes an integer array when set values are given; otherwise it binds the
                // single constraint value's key.
                if (criteria.HorizontalFlowCorrelation.Operator == PredicateOperator.IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstPressureGradientName), qTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstPressureGradientName, 0));
                    // Builds one key per set member, in the same order. Three referenced
                    // correlations give a three-element int array bound as one parameter.
                    if (criteria.HorizontalFlowCorrelation.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.HorizontalFlowCorrelation.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.HorizontalFlowCorrelation.SetConstraintValues.Count; i ++) {
                            setValues[i] = ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.HorizontalFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    // With no set values, IN is bound to the single constraint value's key, so
					    // it behaves as an equality test with one member.
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.HorizontalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
                // NOT_IN repeats the IN logic with the negated operator, including the same
                // fallback to a single key.
                if (criteria.HorizontalFlowCorrelation.Operator == PredicateOperator.NOT_IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstPressureGradientName), qTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstPressureGradientName, 0));
                    if (criteria.HorizontalFlowCorrelation.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.HorizontalFlowCorrelation.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.HorizontalFlowCorrelation.SetConstraintValues.Count; i ++) {
                            setValues[i] = ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.HorizontalFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.HorizontalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
				// Any other operator, such as BETWEEN, yields null, which makes
				// MakeQueryFromCriteria return false.
				return null;
			}
			/// <summary>
			/// Same scheme as the horizontal filter, but on the Network attribute. The referenced
			/// network impls are cast as NetworkSeabedImpl before their BlockKeyName is read.
			/// </summary>
			protected IConditional GetNetwork(FlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition qEntity = this.Model.GetEntity(FlowCorrelationSeabedImpl.EntityType);
                ISimpleTableReference qTable = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity);
                if (criteria.Network.Operator == PredicateOperator.IS_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.NetworkName), qTable), PredicateOperator.IS_NULL);
				}
                if (criteria.Network.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.NetworkName), qTable), PredicateOperator.IS_NOT_NULL);
				}
                if (criteria.Network.Operator == PredicateOperator.EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.NetworkName), qTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.NetworkName, 0));
					// The value bound is the network's integer BlockKeyName, not the facade
					// itself, so the match depends on the key stored in the Network column.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.Network.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.NetworkName), qTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.NetworkName, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.Network.Operator == PredicateOperator.IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.NetworkName), qTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.NetworkName, 0));
                    if (criteria.Network.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.Network.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.Network.SetConstraintValues.Count; i ++) {
                            // ToImpl is called for each set member in turn, so a member of the
                            // wrong impl type fails partway through the loop, before any binding
                            // is added.
                            setValues[i] = ToImpl<NetworkSeabedImpl>(criteria.Network.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
                if (criteria.Network.Operator == PredicateOperator.NOT_IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.NetworkName), qTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.NetworkName, 0));
                    if (criteria.Network.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.Network.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.Network.SetConstraintValues.Count; i ++) {
                            setValues[i] = ToImpl<NetworkSeabedImpl>(criteria.Network.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>(criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
				// Unhandled operators return null, and MakeQueryFromCriteria then rejects the
				// whole query.
				return null;
			}
            /// <summary>
            /// Same scheme again for the single-phase correlation, stored in the attribute named by
            /// DPDZPredictorTableName, with members cast as SinglePhaseFlowCorrelationSeabedImpl.
            /// </summary>
            protected IConditional GetSinglePhaseFlowCorrelation(FlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition qEntity = this.Model.GetEntity(FlowCorrelationSeabedImpl.EntityType);
                ISimpleTableReference qTable = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity);
                if (criteria.SinglePhaseFlowCorrelation.Operator == PredicateOperator.IS_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.DPDZPredictorTableName), qTable), PredicateOperator.IS_NULL);
				}
                if (criteria.SinglePhaseFlowCorrelation.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.DPDZPredictorTableName), qTable), PredicateOperator.IS_NOT_NULL);
				}
                if (criteria.SinglePhaseFlowCorrelation.Operator == PredicateOperator.EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.DPDZPredictorTableName), qTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.DPDZPredictorTableName, 0));
					// Binds the referenced single-phase correlation's BlockKeyName at the index
					// reserved by the operand above.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePhaseFlowCorrelationSeabedImpl>(criteria.SinglePhaseFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.SinglePhaseFlowCorrelation.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.DPDZPredictorTableName), qTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.DPDZPredictorTableName, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePhaseFlowCorrelationSeabedImpl>(criteria.SinglePhaseFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.SinglePhaseFlowCorrelation.Operator == PredicateOperator.IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.DPDZPredictorTableName), qTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.DPDZPredictorTableName, 0));
                    if (criteria.SinglePhaseFlowCorrelation.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.SinglePhaseFlowCorrelation.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.SinglePhaseFlowCorrelation.SetConstraintValues.Count; i ++) {
                            // Fills the array position by position from SetConstraintValues, so
                            // the bound array keeps the criteria order.
                            setValues[i] = ToImpl<SinglePhaseFlowCorrelationSeabedImpl>(criteria.SinglePhaseFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePhaseFlowCorrelationSeabedImpl>(criteria.SinglePhaseFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
                if (criteria.SinglePhaseFlowCorrelation.Operator == PredicateOperator.NOT_IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.DPDZPredictorTableName), qTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.DPDZPredictorTableName, 0));
                    if (criteria.SinglePhaseFlowCorrelation.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.SinglePhaseFlowCorrelation.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.SinglePhaseFlowCorrelation.SetConstraintValues.Count; i ++) {
                            setValues[i] = ToImpl<SinglePhaseFlowCorrelationSeabedImpl>(criteria.SinglePhaseFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    // A NOT_IN criterion without a set is reduced to excluding one key.
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SinglePhaseFlowCorrelationSeabedImpl>(criteria.SinglePhaseFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
				return null;
			}
			/// <summary>
			/// Builds the SwapAngle filter on a double-valued column. Unlike the reference filters,
			/// it passes the criteria operator straight through and binds raw values instead of
			/// keys.
			/// </summary>
			protected IConditional GetSwapAngle(FlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
			    IConditional conditional = null;
			    ISimpleTableReference table = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, Model.GetEntity(FlowCorrelationSeabedImpl.EntityType));
			    // Both null checks share one unary predicate built with the criteria's own
			    // operator, and add no binding.
			    if (criteria.SwapAngle.Operator == PredicateOperator.IS_NULL || criteria.SwapAngle.Operator == PredicateOperator.IS_NOT_NULL) {
			        conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(FlowCorrelationSeabedImpl.SwapAnglename), table), criteria.SwapAngle.Operator);
				    return conditional;
			    }
			    // BETWEEN and NOT_BETWEEN skip this block and reach the final return with
			    // conditional still null.
			    if (criteria.SwapAngle.Operator != PredicateOperator.BETWEEN && criteria.SwapAngle.Operator != PredicateOperator.NOT_BETWEEN) {
			        // The parameter is named "p_SwapAngle" and typed DOUBLE, and its index is the
			        // bindings count taken before the value is added.
			        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(FlowCorrelationSeabedImpl.SwapAnglename), table), criteria.SwapAngle.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_SwapAngle"));
			        // When set values exist they are bound as one array, as used by IN-style
			        // operators; otherwise the single constraint value is bound.
			        if (criteria.SwapAngle.SetConstraintValues != null) {
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SwapAngle.SetConstraintValues.ToArray())));
			        } else {
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SwapAngle.SingletonConstraintValue)));
			        }
			        return conditional;
			    }
			    // Reached only for BETWEEN and NOT_BETWEEN; the caller passes the null to
			    // AddIfNonNull and does not reject the query.
			    return conditional;
			}
			/// <summary>
			/// Vertical counterpart of the horizontal filter: it targets the
			/// ConstVertPressureGradName attribute and casts members as
			/// MultiPhaseFlowCorrelationSeabedImpl.
			/// </summary>
			protected IConditional GetVerticalFlowCorrelation(FlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition qEntity = this.Model.GetEntity(FlowCorrelationSeabedImpl.EntityType);
                ISimpleTableReference qTable = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity);
                if (criteria.VerticalFlowCorrelation.Operator == PredicateOperator.IS_NULL) {
                    // Null tests on the vertical reference need no bound value.
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstVertPressureGradName), qTable), PredicateOperator.IS_NULL);
				}
                if (criteria.VerticalFlowCorrelation.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstVertPressureGradName), qTable), PredicateOperator.IS_NOT_NULL);
				}
                if (criteria.VerticalFlowCorrelation.Operator == PredicateOperator.EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstVertPressureGradName), qTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstVertPressureGradName, 0));
					// Binds the referenced multi-phase correlation's integer key; the operand was
					// created first, so its index matches this value's position.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.VerticalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.VerticalFlowCorrelation.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstVertPressureGradName), qTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstVertPressureGradName, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.VerticalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					return predicate;
				}
                if (criteria.VerticalFlowCorrelation.Operator == PredicateOperator.IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstVertPressureGradName), qTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstVertPressureGradName, 0));
                    if (criteria.VerticalFlowCorrelation.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.VerticalFlowCorrelation.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.VerticalFlowCorrelation.SetConstraintValues.Count; i ++) {
                            // Each member of the set becomes one integer key in the bound array.
                            setValues[i] = ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.VerticalFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.VerticalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
                if (criteria.VerticalFlowCorrelation.Operator == PredicateOperator.NOT_IN) {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.ConstVertPressureGradName), qTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, FlowCorrelationSeabedImpl.ConstVertPressureGradName, 0));
                    if (criteria.VerticalFlowCorrelation.SetConstraintValues != null) {
                        int[] setValues = new int[criteria.VerticalFlowCorrelation.SetConstraintValues.Count];
                        for(int i = 0; i < criteria.VerticalFlowCorrelation.SetConstraintValues.Count; i ++) {
                            setValues[i] = ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.VerticalFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName);
                        }
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					} else {
					    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPhaseFlowCorrelationSeabedImpl>(criteria.VerticalFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.AutoCreate).GetInt(FlowCorrelationSeabedImpl.BlockKeyName))));
					}
					return predicate;
				}
				// An operator outside the six handled ones returns null, and the caller stops
				// building the query.
				return null;
			}

            /// <summary>
            /// The primary key is the single BlockKeyName column of this entity's table; it is the
            /// same key the reference filters bind when matching rows that point here.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() {
                IEntityDefinition qEntity = this.Model.GetEntity(FlowCorrelationSeabedImpl.EntityType);
                return new IOperand[] {
            StarfishQueryFactory.CreateAttributeOperand(qEntity.GetAttribute(FlowCorrelationSeabedImpl.BlockKeyName), GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity))};
            }



            /// <summary>
            /// Adds conditions for this entity's own criteria in a fixed order: SwapAngle,
            /// vertical, horizontal, single-phase, then network. Each appends to the shared
            /// conditions and bindings, so that order fixes the parameter indexes. It then hands
            /// the rest to the base processor.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // Direct cast: any criteria object of another type throws InvalidCastException
                // before anything is added.
                FlowCorrelationAccessor.QueryCriteria criteria = (FlowCorrelationAccessor.QueryCriteria)xcriteria;
                // Holds the result reported to the caller; it is overwritten by the base call, so
                // it is true only if the base processing succeeds.
                Boolean isAsyncClear = true;
                // SwapAngle is the only criterion here that supports ordering, and its ordering is
                // applied even when no operator is set.
                if (criteria.SwapAngle != null) {
                    if (criteria.SwapAngle.Operator != null) {
						AddIfNonNull(conditions, GetSwapAngle(criteria, parameterBindings));
					}
                    ISimpleTableReference qTable = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, Model.GetEntity(FlowCorrelationSeabedImpl.EntityType));
                    // Adds an ORDER BY on the SwapAngle column with the criterion's ordering and
                    // rank; the helper's name suggests Ordering.None adds nothing.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(qTable.QueryEntity.GetAttribute(FlowCorrelationSeabedImpl.SwapAnglename), qTable), criteria.SwapAngle.Ordering, criteria.SwapAngle.OrderRank);
					
                }
				// Reference criteria are strict: a null conditional makes the method return false
				// at once, and the bindings already added by earlier criteria stay in the list.
				if (criteria.VerticalFlowCorrelation != null) {
					IConditional cond = GetVerticalFlowCorrelation(criteria, parameterBindings);
					if (cond != null) {
						AddIfNonNull(conditions, cond);
					} else {
						return false;
					}
					// Ordering by a reference property is not supported; any ordering other than
					// None throws NotImplementedException after the condition was already added.
					if (criteria.VerticalFlowCorrelation.Ordering != Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// Same handling as the vertical reference, on the horizontal correlation.
				if (criteria.HorizontalFlowCorrelation != null) {
					IConditional cond = GetHorizontalFlowCorrelation(criteria, parameterBindings);
					if (cond != null) {
						AddIfNonNull(conditions, cond);
					} else {
						return false;
					}
					if (criteria.HorizontalFlowCorrelation.Ordering != Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// Same handling for the single-phase correlation reference.
				if (criteria.SinglePhaseFlowCorrelation != null) {
					IConditional cond = GetSinglePhaseFlowCorrelation(criteria, parameterBindings);
					if (cond != null) {
						AddIfNonNull(conditions, cond);
					} else {
						return false;
					}
					if (criteria.SinglePhaseFlowCorrelation.Ordering != Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// Same handling for the network reference, which is the last criterion of this
				// entity.
				if (criteria.Network != null) {
					IConditional cond = GetNetwork(criteria, parameterBindings);
					if (cond != null) {
						AddIfNonNull(conditions, cond);
					} else {
						return false;
					}
					if (criteria.Network.Ordering != Ordering.None) {
						throw new NotImplementedException();
					}
				}
				// The base processor adds inherited named-item conditions after this entity's own,
				// so its parameter indexes continue from the current bindings count.
				isAsyncClear = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// Set after the base call and assigned by key, so this entity's table entry
				// replaces any reference the base stored under the same table name.
				TableReferences[FlowCorrelationSeabedImpl.TableName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(FlowCorrelationSeabedImpl.EntityType), FlowCorrelationSeabedImpl.TableName);
				{
					IEntityDefinition qEntity = this.Model.GetEntity(FlowCorrelationSeabedImpl.EntityType);
					ISimpleTableReference qTable = GetSimpleTableReference(FlowCorrelationSeabedImpl.TableName, qEntity);
				}
				// The result is decided only by the base call; every early return false above
				// happens before the base runs.
				return isAsyncClear;
			}

            /// <summary>
            /// Shared static array returned by GetConcreteSubtypeNames; callers that changed its
            /// element would change it for all processors.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {FlowCorrelationSeabedImpl.EntityType};
        }
    }
}
