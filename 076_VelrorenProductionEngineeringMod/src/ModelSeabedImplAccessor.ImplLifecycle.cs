/*
 * Handles the Seabed store side of the Model entity: it creates and deletes implementation
 * objects, lets the facade veto a delete, preloads the fluids that point back to each model, and
 * turns query criteria into predicates on the "SeabedModels" table. Creating from a root part
 * registers the new impl in ImplCache and then asks for its facade. Deleting runs three checks in
 * a fixed order and stops at the first failure. The nested QueryProcessor's Get methods each build
 * one conditional and append its values to a shared parameterBindings list; each parameter operand
 * is numbered with the list's count just before the matching Add, which keeps operand numbers and
 * list positions in step.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <description><b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.</description>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Routes the item-level interface call to this accessor's own HasImpl, so both views of
        /// the accessor answer the same lookup.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id) => HasImpl(id);
        /// <summary>
        /// Runs while an impl is being deleted. It finds the facade for the impl and its accessor;
        /// if a facade exists and the accessor's OnFacadeDeleting returns false, the event is
        /// marked cancelled. If no facade is found, nothing is cancelled and the deletion goes on.
        /// </summary>
        void HandleDeletingImplEvent(object sender, ImplDeletingEventArgs<IImplModel> e) {
            Model facade = Host.Admin.ToFacade<Model>(e.Impl);
            Accessor<Model, IImplModel> acr = (Accessor<Model, IImplModel>) Host.Admin.GetFacadeAccessor(e.Impl);

            // The facade accessor is consulted only when the impl has a facade.
            if (facade != null) {
                if (!acr.OnFacadeDeleting(facade)) {
                    e.SetCancelled();
                }
            }
        }

        /// <summary>
        /// Builds a new impl from the init value pairs, passing in the cache, this accessor and the
        /// data source. Unlike the root-part overload below, this method itself does not register
        /// the impl in ImplCache or create a facade.
        /// </summary>
        protected override IImplModel MakeNewImpl(object[] initValuePairs) {
            return new ModelSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing data object as a new impl. The cast means rootPart must really be a
        /// DataObject; any other IDictionaryObjectEx throws InvalidCastException before anything is
        /// registered.
        /// </summary>
        protected override IImplModel MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) {
            IImplModel result = new ModelSeabedImpl(this.Cache, this, this.DataSource, (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject) rootPart);
            // The impl goes into the accessor's impl cache before its facade is requested.
            this.ImplCache.Register(result);

            // The returned facade is discarded, so this call is made only for its effect of
            // producing a facade for the new impl.
            Host.Admin.ToFacade<Model>(result);
            return result;
        }

        /// <summary>
        /// Routes the item-level interface to the root-part overload, so creation through that
        /// interface also registers the impl and requests its facade. The IImplModel result is
        /// returned as an IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model, so it builds
        /// predicates against the "SeabedModels" root entity.
        /// </summary>
        protected override Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) {
            return new QueryProcessor(metaModel);
        }
        
        /// <summary>
        /// The &amp;&amp; chain stops at the first false. An impl that is not IsGood returns false
        /// without any store work. If the Seabed impl's own Delete returns false, base.DeleteImpl
        /// is never reached. The cast requires impl to be a ModelSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplModel impl) {
            return 
                impl.IsGood &&
                ((ModelSeabedImpl)impl).Delete() && 
                base.DeleteImpl(impl);
        }

        /// <summary>
        /// Matches the relationship name exactly and with case. Only "Model_Fluid_Inverse" is
        /// handled here; any other name is passed unchanged to the base accessor.
        /// </summary>
        public override System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl> PrimeRelationship(System.Collections.Generic.IEnumerable<IImplModel> objects, string relationshipName, string[] propertyNames) {
            if (relationshipName == "Model_Fluid_Inverse") {
                // Primes the fluids whose "Model" / "ModelId" link points to the given models. The
                // first lambda reads each fluid's model. The second hands each model a collection
                // of fluids through UpdateFluidsCache, which again requires every model impl to be
                // a ModelSeabedImpl.
                return PrimeSimpleInverseRelationship<IImplFluid>(objects, "Model", "ModelId", propertyNames, (IImplFluid x) => x.Model, (IImplModel x, System.Collections.Generic.IEnumerable<IImplFluid> y) => ((ModelSeabedImpl) x).UpdateFluidsCache(y));
            }
            else {
                return base.PrimeRelationship(objects, relationshipName, propertyNames);
            }
        }

        /// <summary>
        /// A static instance created once for the type and shared by all accessors. Its name
        /// matches the query root table used below.
        /// </summary>
        static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType seabedModelsType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("SeabedModels");

        /// <summary>
        /// <b>QueryProcessor</b> for the query criteria for the Model entity on the Seabed implementation model
        /// </summary>
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// <b>ModelSeabedImplAccessor.QueryProcessor</b> constructor
            /// </summary>
            public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) : base(metaModel) {}
            /// <summary>
            /// Name of the root table for query
            /// </summary>
            protected override string RootEntityTypeName { 
                 // The same entity name that each Get method below passes to Model.GetEntity, so
                 // the root table and the attribute lookups refer to one entity.
                 get { return "SeabedModels"; }
            }

            /// <summary>
            /// Builds the condition on the double attribute AcceptableErosionRate. IS_NULL and
            /// IS_NOT_NULL give a one-operand predicate and add no binding. Any other operator
            /// except BETWEEN and NOT_BETWEEN gives a binary predicate against a new parameter. For
            /// BETWEEN and NOT_BETWEEN, result stays null and parameterBindings is unchanged.
            /// Example: with two bindings already in the list, the parameter is numbered 2 and the
            /// value added becomes element 2.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAcceptableErosionRate(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
                // Every Get method resolves the same table reference: the SeabedModels entity in
                // "DefaultContainer"; the attribute operand is built from it.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference("DefaultContainer", Model.GetEntity("SeabedModels"));

                if (criteria.AcceptableErosionRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.AcceptableErosionRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AcceptableErosionRate"), tableRef), criteria.AcceptableErosionRate.Operator);
                }
                else {
                        
                    if (criteria.AcceptableErosionRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.AcceptableErosionRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
                        // parameterBindings.Count is read before the Add below. Reversing the
                        // order would number the parameter one past its value.
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AcceptableErosionRate"), tableRef), criteria.AcceptableErosionRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "v1rm6zew275s6gkm"));
                        if (criteria.AcceptableErosionRate.SetConstraintValues != null) {
                            // When set values are present, the whole set becomes one binding, cast
                            // to a double array; otherwise the single value is bound. Either way
                            // exactly one binding is added per predicate.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[]) criteria.AcceptableErosionRate.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AcceptableErosionRate.SingletonConstraintValue)));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Same three-way split as the double attributes. Here the attribute holds
            /// AcentricPropMethod values stored as NVARCHAR, so every bound value is first turned
            /// into a string by ModelSeabedImpl.ConvertToString.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAcfCorrelation(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference("DefaultContainer", Model.GetEntity("SeabedModels"));

                if (criteria.AcfCorrelation.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.AcfCorrelation.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AcfCorrelation"), tableRef), criteria.AcfCorrelation.Operator);
                }
                else {
                        
                    if (criteria.AcfCorrelation.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.AcfCorrelation.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AcfCorrelation"), tableRef), criteria.AcfCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, "v19rnpajbjmsy8r"));
                        if (criteria.AcfCorrelation.SetConstraintValues != null) {
                            // Converts the set one element at a time into a string array of the
                            // same length. For example, a set of three methods becomes three
                            // strings in the same order, bound together as one value.
                            string[] tmp_0 = new string[criteria.AcfCorrelation.SetConstraintValues.Count];
                            // The set is cast to List<AcentricPropMethod>; a set stored as any
                            // other collection type throws InvalidCastException here.
                            var items = (System.Collections.Generic.List<AcentricPropMethod>)criteria.AcfCorrelation.SetConstraintValues;
                            for (var index = 0; index < criteria.AcfCorrelation.SetConstraintValues.Count; index++)
                            {
                                tmp_0[index] = ModelSeabedImpl.ConvertToString(items[index]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmp_0)));
                        }
                        else {
                            // A single value is converted the same way, so set and single
                            // comparisons send the store the same string form.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.AcfCorrelation.SingletonConstraintValue))));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Same pattern as AcceptableErosionRate, applied to the double attribute
            /// AdvancedWellTolerance: null tests add no binding, BETWEEN and NOT_BETWEEN return
            /// null, and every other operator adds exactly one binding.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAdvancedWellTolerance(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference("DefaultContainer", Model.GetEntity("SeabedModels"));

                if (criteria.AdvancedWellTolerance.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.AdvancedWellTolerance.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AdvancedWellTolerance"), tableRef), criteria.AdvancedWellTolerance.Operator);
                }
                else {
                        
                    if (criteria.AdvancedWellTolerance.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.AdvancedWellTolerance.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
                        // The parameter number again comes from the binding count before the value
                        // is appended below.
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AdvancedWellTolerance"), tableRef), criteria.AdvancedWellTolerance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "v1rm6zew275s6gkm"));
                        if (criteria.AdvancedWellTolerance.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[]) criteria.AdvancedWellTolerance.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AdvancedWellTolerance.SingletonConstraintValue)));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Same pattern for the double attribute AirTemperature. A set of values is bound as
            /// one double array, and a single value is bound directly.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAirTemperature(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference("DefaultContainer", Model.GetEntity("SeabedModels"));

                if (criteria.AirTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.AirTemperature.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AirTemperature"), tableRef), criteria.AirTemperature.Operator);
                }
                else {
                        
                    if (criteria.AirTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.AirTemperature.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
                        // The parameter number is read from the binding count before the matching
                        // value is added.
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AirTemperature"), tableRef), criteria.AirTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "v1rm6zew275s6gkm"));
                        if (criteria.AirTemperature.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[]) criteria.AirTemperature.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AirTemperature.SingletonConstraintValue)));
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Same pattern for the double attribute AtmosphericPressure. With BETWEEN or
            /// NOT_BETWEEN, null is returned and the bindings list is left as it was.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAtmosphericPressure(ModelAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableRef = GetSimpleTableReference("DefaultContainer", Model.GetEntity("SeabedModels"));

                if (criteria.AtmosphericPressure.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.AtmosphericPressure.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AtmosphericPressure"), tableRef), criteria.AtmosphericPressure.Operator);
                }
                else {
                        
                    if (criteria.AtmosphericPressure.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.AtmosphericPressure.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
                        // The parameter number matches the position the value below takes in
                        // parameterBindings.
                        result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("AtmosphericPressure"), tableRef), criteria.AtmosphericPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "v1rm6zew275s6gkm"));
                        if (criteria.AtmosphericPressure.SetConstraintValues != null) {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[]) criteria.AtmosphericPressure.SetConstraintValues)));
                        }
                        else {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AtmosphericPressure.SingletonConstraintValue)));
                        }
                    }
                }

                // Null here means either a BETWEEN-style operator or no predicate built; otherwise
                // it is the predicate whose parameter, if any, already has its value in
                // parameterBindings.
                return result;
            }
		}
	}
}
