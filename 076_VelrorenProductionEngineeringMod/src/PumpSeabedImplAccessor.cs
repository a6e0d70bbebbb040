/*
 * Routes pump requests for the Seabed store to concrete accessors. Lookups, creation and existence
 * checks go to one of three accessors for compressor, expander or generic pumps. The accessor is
 * chosen by a type name: for creation it comes from the root part's Type, and for lookups it comes
 * from the durable id. The name-to-accessor dictionary is built on first use and shared by all
 * these paths. Each interface view (pump, equipment, named item, model item) funnels into the same
 * overrides. The nested QueryProcessor turns pump criteria into conditions, parameter bindings and
 * orderings on the pump entity, then lets the equipment query processor handle the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Transactions;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>PumpSeabedImplAccessor</b> is the implementation accessor for IImplPump mapped to the Seabed data store.
    /// </summary>
    [Description("<b>PumpSeabedImplAccessor</b> is the implementation accessor for IImplPump mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class PumpSeabedImplAccessor : ImplAccessor<IImplPump>, IAbstractEntityImplAccessor<IImplPump>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Static, so every accessor instance returns this same object from DataModelType. It is
        /// built once from the pump model type name.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(V0_PUMPMODEL_TYPENAME);
        
        //Handling abstract concrete class hierarchy...
        Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPump>>> m_abstractConcreteHierarchyHelper = null;
        /// <summary>
        /// Lazily builds the routing dictionary. CompareExchange stores a new dictionary only if
        /// the field is still null. If two threads race, both may call
        /// MakeAbstractConcreteHierarchyHelper (and so Host.Admin.GetImplAccessor), but only the
        /// first result is kept and the other is dropped. The getter then reads the field back, so
        /// all callers get the stored instance.
        /// </summary>
        Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPump>>> AbstractConcreteHierarchyHelper
        {
            get
            {
                if (m_abstractConcreteHierarchyHelper == null)
                {
                    Interlocked.CompareExchange(ref m_abstractConcreteHierarchyHelper, MakeAbstractConcreteHierarchyHelper(), null);
                }
                return m_abstractConcreteHierarchyHelper;
            }
        }
        /// <summary>
        /// Maps each concrete type name to a one-element list holding the accessor for that subtype
        /// on this same DataSource. Dictionary.Add throws ArgumentException on a repeated key, so
        /// the three type names must differ. The explicit casts throw InvalidCastException if a
        /// returned accessor does not implement the pump accessor interface.
        /// </summary>
        Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPump>>> MakeAbstractConcreteHierarchyHelper()
        {
            var retVal = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPump>>>();
            retVal.Add(V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME,new List<IAbstractEntityImplAccessor<IImplPump>>(){(IAbstractEntityImplAccessor<IImplPump>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplCompressor)) });
            retVal.Add(V0_CENTRIFUGALEXPANDERPUMP_TYPENAME,new List<IAbstractEntityImplAccessor<IImplPump>>(){(IAbstractEntityImplAccessor<IImplPump>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplExpander)) });
            retVal.Add(V0_CENTRIFUGALPUMP_TYPENAME,new List<IAbstractEntityImplAccessor<IImplPump>>(){(IAbstractEntityImplAccessor<IImplPump>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplGenericPump)) });
            return retVal;
        }
        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any name other than the three
        /// keys. So MakeNewImpl, CreateImpl, GetImpl and HasImpl throw, rather than return null or
        /// false, for an unknown type name. IsCompatibleRootPart tests the same three names and can
        /// be checked first.
        /// </summary>
        IList<IAbstractEntityImplAccessor<IImplPump>> GetAbstractConcreteHierarchyByDataModel(string dataModel)
        {
            return AbstractConcreteHierarchyHelper[dataModel];
        }
        
        /// <summary>
        /// This view and the three below all return the object produced by the public GetImpl
        /// override. They compile because IImplPump converts implicitly to each of these interface
        /// types.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }
        IImplPump IAbstractEntityImplAccessor<IImplPump>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }

        /// <summary>
        /// Maps a property name onto the part and attribute names that hold it.
        /// </summary>
        /// <returns>true if and only if the name is mapped to an attribute or part</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Every property handled here maps to the root part (partName null) and to one
            // attribute with the same name as the property. For example, the efficiency property
            // name yields a null part and a one-element array holding that same name, and the
            // method returns true.
            if (PumpDataSeabed.C_CATALOGDATA_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_CATALOGDATA_PROPERTYNAME };
                return true;
            }
            
            if (PumpDataSeabed.C_EFFICIENCY_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_EFFICIENCY_PROPERTYNAME };
                return true;
            }
            
            if (PumpDataSeabed.C_POWER_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_POWER_PROPERTYNAME };
                return true;
            }
            
            if (PumpDataSeabed.C_PRESSURE_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_PRESSURE_PROPERTYNAME };
                return true;
            }
            
            if (PumpDataSeabed.C_PRESSUREDIFFERENTIAL_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_PRESSUREDIFFERENTIAL_PROPERTYNAME };
                return true;
            }
            
            if (PumpDataSeabed.C_PRESSURERATIO_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_PRESSURERATIO_PROPERTYNAME };
                return true;
            }
            
            if (PumpDataSeabed.C_USECURVES_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { PumpDataSeabed.C_USECURVES_PROPERTYNAME };
                return true;
            }
            
            // From here on the names belong to the equipment, generic-equipment, object and
            // named-object layers. They are mapped directly here, so these checks run before the
            // base class is consulted.
            if (EquipmentSeabed.C_AUTODISCOVERED_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { EquipmentSeabed.C_AUTODISCOVERED_PROPERTYNAME };
                return true;
            }
            
            if (AbstractConcreteGenericEquipmentData.C_BASEEQUIPMENTTYPE_ENUM==propertyName)
            {
                partName = null;
                attributeNames = new[] { AbstractConcreteGenericEquipmentData.C_BASEEQUIPMENTTYPE_ENUM };
                return true;
            }
            if (ObjectDataSeabed.C_ID_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { ObjectDataSeabed.C_ID_PROPERTYNAME };
                return true;
            }
            if (ObjectDataSeabed.C_PARENT_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { ObjectDataSeabed.C_PARENT_PROPERTYNAME };
                return true;
            }
            if (NamedObjectDataSeabed.C_NAME_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { NamedObjectDataSeabed.C_NAME_PROPERTYNAME };
                return true;
            }
            if (NamedObjectDataSeabed.C_SIMID_PROPERTYNAME==propertyName)
            {
                partName = null;
                attributeNames = new[] { NamedObjectDataSeabed.C_SIMID_PROPERTYNAME };
                return true;
            }
            // Any name not matched above is resolved by the base accessor, which decides both the
            // out values and the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Provides constraints over parts of the implementation for a specific part.
        /// </summary>
        /// <param name="partName">the name of the part for which parameters are requested</param>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // The root entity is looked up by the pump model type name. The query processor below
            // uses the same entity for all of its criteria.
            var rootEntity = metaModel.GetEntity(V0_PUMPMODEL_TYPENAME);
            // The canonical source table is, as ever, found using the getSimpleTableReference delegate
            var canonicalSourceDataReference = getSimpleTableReference("0.35", rootEntity);
            
            // An empty array is returned and none of the passed lists are changed, so the
            // requested part adds no conditions, joins, parameter bindings or extra attributes.
            return new string[0];
        }

        /// <summary>
        /// This check and the three below all defer to the public HasImpl override, so every
        /// interface view gives the same answer for a durable id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplPump>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }

        /// <summary>
        /// Forwards to the dictionary-based MakeNewImpl override, which routes by the root part's
        /// type name.
        /// </summary>
        IImplPump IAbstractEntityImplAccessor<IImplPump>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }

        /// <summary>
        /// The result comes from the same routed creation as the pump view and is returned through
        /// the equipment interface.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }
        
        /// <summary>
        /// The object-array overload is not routed to any subtype. Every call throws
        /// NotSupportedException, so only dictionary-based creation can make a pump.
        /// </summary>
        protected override IImplPump MakeNewImpl(object[] initValuePairs)
        {
            throw new System.NotSupportedException(@"This type is not yet supported by neither the Accessor, nor the TOM API");
        }

        /// <summary>
        /// Model-item view of creation. It uses the same routed MakeNewImpl as the other three
        /// views.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }
        
        /// <summary>
        /// Picks the list of accessors by the root part's type name and walks it in order. The
        /// first accessor that accepts the root part and returns a non-null impl wins. Example: a
        /// root part typed as the centrifugal pump name selects the generic pump accessor; if that
        /// accessor rejects the part or returns null, the result is null. A type name outside the
        /// three keys throws at the lookup instead.
        /// </summary>
        protected override IImplPump MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var concreteImplAccessors = GetAbstractConcreteHierarchyByDataModel(rootPart.Type.ToString());
            for( int i = 0 ; i < concreteImplAccessors.Count ; i ++ )
            {
                var concreteImplAccessor = concreteImplAccessors[i];
                if( concreteImplAccessor.IsCompatibleRootPart(rootPart) )
                {
                    var potentialReturn = concreteImplAccessor.MakeNewImpl(rootPart);
                    if( potentialReturn != null )
                    {
                        return potentialReturn;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same routing as MakeNewImpl but calls CreateImpl on the concrete accessor. It
        /// returns null when no compatible accessor produces a result.
        /// </summary>
        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            var concreteImplAccessors = GetAbstractConcreteHierarchyByDataModel(rootPart.Type.ToString());
            for( int i = 0 ; i < concreteImplAccessors.Count ; i ++ )
            {
                var concreteImplAccessor = concreteImplAccessors[i];
                if( concreteImplAccessor.IsCompatibleRootPart(rootPart) )
                {
                    var potentialReturn = concreteImplAccessor.CreateImpl(rootPart);
                    if( potentialReturn != null )
                    {
                        // The as-cast turns a result that is not an IDomainObjectImpl into null
                        // instead of throwing.
                        return potentialReturn as IDomainObjectImpl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Short-circuit order matters. A bad impl returns false without touching storage. If
        /// Delete fails, the base accessor is not told. The impl must be a PumpSeabedImpl, because
        /// the as-cast gives null for any other type and the Delete call would then throw
        /// NullReferenceException.
        /// </summary>
        public override bool DeleteImpl(IImplPump impl)
        {
            return impl.IsGood && (impl as PumpSeabedImpl).Delete() && base.DeleteImpl(impl);
        }
        
        /// <summary>
        /// The type name is read from the durable id itself. Unlike MakeNewImpl, no compatibility
        /// check is made; each routed accessor is simply asked in turn and the first non-null impl
        /// is returned. An id whose type name is not one of the three keys throws
        /// KeyNotFoundException.
        /// </summary>
        public override IImplPump GetImpl(DurableId DurableId)
        {
            var concreteImplAccessors = GetAbstractConcreteHierarchyByDataModel(ObjectId.TypeNameOf(DurableId));
            for( int i = 0 ; i < concreteImplAccessors.Count ; i ++ )
            {
                var concreteImplAccessor = concreteImplAccessors[i];
                var potentialReturn = concreteImplAccessor.GetImpl(DurableId);
                if( potentialReturn != null )
                {
                    return potentialReturn;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true as soon as any routed accessor reports the id. It returns false only after
        /// every accessor for that type name has said no.
        /// </summary>
        public override bool HasImpl(DurableId DurableId)
        {
            var concreteImplAccessors = GetAbstractConcreteHierarchyByDataModel(ObjectId.TypeNameOf(DurableId));
            for( int i = 0 ; i < concreteImplAccessors.Count ; i ++ )
            {
                var concreteImplAccessor = concreteImplAccessors[i];
                if( concreteImplAccessor.HasImpl(DurableId) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly the three concrete type names. The same names key the routing dictionary
        /// and fill ms_ConcreteSubtypeNames, so adding a subtype means updating all three places
        /// together.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME ==  obj.Type.ToString())
            {
                return true;
            }
            if (V0_CENTRIFUGALEXPANDERPUMP_TYPENAME ==  obj.Type.ToString())
            {
                return true;
            }
            if (V0_CENTRIFUGALPUMP_TYPENAME ==  obj.Type.ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Private, so instances are obtained only through Create.
        /// </summary>
        private PumpSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {}

        /// <summary>
        /// Forwards the removal notification for the given impl to the base accessor.
        /// </summary>
        /// <param name="impl"></param>
        /// <returns></returns>
        internal bool OnImplRemoving(IImplPump impl)
        {
            // The explicit base call is required: because this class declares a member with the
            // same signature, an unqualified call would resolve to itself and recurse without end.
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The single construction path. The manager argument becomes the data source that
        /// MakeAbstractConcreteHierarchyHelper later passes to Host.Admin.GetImplAccessor.
        /// </summary>
        internal static PumpSeabedImplAccessor Create(OdtDataSource manager, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new PumpSeabedImplAccessor(manager, host, associationService);
        }

        /// <summary>
        /// Returns the shared static instance, so every accessor reports the same data model type
        /// object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }
        
        /// <summary>
        /// <b>QueryProcessor</b> is a specialised query processor for pump classes.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Passes the meta model to the equipment query processor. The Model property used by
            /// the builders below reads from it.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }
            /// <summary>
            /// Names the pump model entity. It is the same entity every builder below resolves with
            /// Model.GetEntity.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return V0_PUMPMODEL_TYPENAME; }
            }

            /// <summary>
            /// Builds a predicate on the PumpCatalogId column of the pump table. Catalog objects in
            /// the criteria are turned into their root part's integer ID. Each parameter operand
            /// takes parameterBindings.Count as its index, so it refers to the binding added right
            /// after it. For example, with two bindings already present, the operand is index 2 and
            /// the new ID lands at index 2. Operators without a branch here return null.
            /// </summary>
            protected IConditional GetCatalogData(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var rootEntity = Model.GetEntity(V0_PUMPMODEL_TYPENAME);
                var sourceDataReference = GetSimpleTableReference("0.35", rootEntity);
                var model = Model;
                // IS_NULL and IS_NOT_NULL compare the column alone and add no parameter binding.
                if (criteria.CatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    var cond =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            rootEntity.GetAttribute("PumpCatalogId"),
                            sourceDataReference), PredicateOperator.IS_NULL);
                    return cond;
                }
                else if (criteria.CatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var cond =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            rootEntity.GetAttribute("PumpCatalogId"),
                            sourceDataReference), PredicateOperator.IS_NOT_NULL);
                    return cond;
                }
                else if (criteria.CatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // EQUAL_TO binds a single integer parameter at the index equal to the current
                    // binding count.
                    var cond =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                rootEntity.GetAttribute("PumpCatalogId"),
                                sourceDataReference), PredicateOperator.EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                QueryDataTypes.INTEGER, "ImplAccessor/PumpAccessor/Query/CatalogData constraint", 0));
                    // The criterion value is converted to a catalog impl, its existing root part
                    // is read, and its ID integer is bound as the parameter value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BaseCatalogPumpDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExistingOnly).GetInt("ID"))));
                    return cond;
                }
                else if (criteria.CatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var cond =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                rootEntity.GetAttribute("PumpCatalogId"),
                                sourceDataReference), PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                QueryDataTypes.INTEGER, "ImplAccessor/PumpAccessor/Query/CatalogData constraint", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BaseCatalogPumpDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExistingOnly).GetInt("ID"))));
                    return cond;
                }
                else if (criteria.CatalogData.Operator == PredicateOperator.IN)
                {
                    // For IN, the same single parameter operand holds either an array of IDs or
                    // one ID, depending on which constraint values are set.
                    var cond =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                rootEntity.GetAttribute("PumpCatalogId"),
                                sourceDataReference), PredicateOperator.IN,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                QueryDataTypes.INTEGER, "ImplAccessor/PumpAccessor/Query/CatalogData constraint", 0));
                    // A set takes priority over the singleton value. For example, catalog objects
                    // with IDs 4 and 9 are bound as the int array {4, 9}.
                    if (criteria.CatalogData.SetConstraintValues != null)
                    {
                        int[] constraintValues = new int[criteria.CatalogData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CatalogData.SetConstraintValues.Count; i++)
                        {
                            constraintValues[i] = ToImpl<BaseCatalogPumpDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.ExistingOnly).GetInt("ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BaseCatalogPumpDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExistingOnly).GetInt("ID"))));
                    }
                    return cond;
                }
                else if (criteria.CatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the same steps as IN, with only the operator in the predicate
                    // changed.
                    var cond =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                rootEntity.GetAttribute("PumpCatalogId"),
                                sourceDataReference), PredicateOperator.NOT_IN,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                QueryDataTypes.INTEGER, "ImplAccessor/PumpAccessor/Query/CatalogData constraint", 0));
                    if (criteria.CatalogData.SetConstraintValues != null)
                    {
                        int[] constraintValues = new int[criteria.CatalogData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CatalogData.SetConstraintValues.Count; i++)
                        {
                            constraintValues[i] = ToImpl<BaseCatalogPumpDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.ExistingOnly).GetInt("ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BaseCatalogPumpDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExistingOnly).GetInt("ID"))));
                    }
                    return cond;
                }
                // Reached for any other operator, including a null one. MakeQueryFromCriteria
                // treats this null as a failure and returns false.
                return null;
            }
            
            /// <summary>
            /// Returns the static array of the three concrete pump type names.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            
            /// <summary>
            /// IS_NULL and IS_NOT_NULL become a unary predicate on the Efficiency column, passing
            /// the criterion's operator through. Any other operator except BETWEEN and NOT_BETWEEN
            /// becomes a binary predicate with one double parameter at index
            /// parameterBindings.Count. For BETWEEN and NOT_BETWEEN the method returns null.
            /// </summary>
            protected IConditional GetEfficiency(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var query_PUMPCENTRIFUGALEFFICIENCY_DOUBLE = GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                if (criteria.Efficiency.Operator == PredicateOperator.IS_NULL || criteria.Efficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALEFFICIENCY_DOUBLE.QueryEntity.GetAttribute("Efficiency"),
                        query_PUMPCENTRIFUGALEFFICIENCY_DOUBLE), criteria.Efficiency.Operator);
                    return cond;
                }
                else if (criteria.Efficiency.Operator != PredicateOperator.BETWEEN && criteria.Efficiency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALEFFICIENCY_DOUBLE.QueryEntity.GetAttribute("Efficiency"),
                        query_PUMPCENTRIFUGALEFFICIENCY_DOUBLE), criteria.Efficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Efficiency parameter"));
                    // When set values are present they are bound as one array. Otherwise the
                    // singleton value is bound, so each predicate adds exactly one binding.
                    if (criteria.Efficiency.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Same shape as GetEfficiency but for the Power column. Nullness checks bind nothing,
            /// other operators bind one double parameter, and BETWEEN and NOT_BETWEEN return null.
            /// </summary>
            protected IConditional GetPower(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var query_PUMPCENTRIFUGALPOWER_DOUBLE = GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                if (criteria.Power.Operator == PredicateOperator.IS_NULL || criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPOWER_DOUBLE.QueryEntity.GetAttribute("Power"),
                        query_PUMPCENTRIFUGALPOWER_DOUBLE), criteria.Power.Operator);
                    return cond;
                }
                else if (criteria.Power.Operator != PredicateOperator.BETWEEN && criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPOWER_DOUBLE.QueryEntity.GetAttribute("Power"),
                        query_PUMPCENTRIFUGALPOWER_DOUBLE), criteria.Power.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Efficiency parameter"));
                    if (criteria.Power.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Same shape as GetEfficiency, applied to the Pressure column of the pump table.
            /// </summary>
            protected IConditional GetPressure(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var query_PUMPCENTRIFUGALPRESSURE_DOUBLE = GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPRESSURE_DOUBLE.QueryEntity.GetAttribute("Pressure"),
                        query_PUMPCENTRIFUGALPRESSURE_DOUBLE), criteria.Pressure.Operator);
                    return cond;
                }
                else if (criteria.Pressure.Operator != PredicateOperator.BETWEEN && criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPRESSURE_DOUBLE.QueryEntity.GetAttribute("Pressure"),
                        query_PUMPCENTRIFUGALPRESSURE_DOUBLE), criteria.Pressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Efficiency parameter"));
                    if (criteria.Pressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Same shape as GetEfficiency, applied to the PressureDifferential column, with one
            /// double binding for comparison operators.
            /// </summary>
            protected IConditional GetPressureDifferential(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var query_PUMPCENTRIFUGALPRESSUREDIFFERENTIAL_DOUBLE = GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                if (criteria.PressureDifferential.Operator == PredicateOperator.IS_NULL || criteria.PressureDifferential.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPRESSUREDIFFERENTIAL_DOUBLE.QueryEntity.GetAttribute("PressureDifferential"),
                        query_PUMPCENTRIFUGALPRESSUREDIFFERENTIAL_DOUBLE), criteria.PressureDifferential.Operator);
                    return cond;
                }
                else if (criteria.PressureDifferential.Operator != PredicateOperator.BETWEEN && criteria.PressureDifferential.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPRESSUREDIFFERENTIAL_DOUBLE.QueryEntity.GetAttribute("PressureDifferential"),
                        query_PUMPCENTRIFUGALPRESSUREDIFFERENTIAL_DOUBLE), criteria.PressureDifferential.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Efficiency parameter"));
                    if (criteria.PressureDifferential.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureDifferential.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureDifferential.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Same shape as GetEfficiency, applied to the PressureRatio column. BETWEEN and
            /// NOT_BETWEEN produce no condition.
            /// </summary>
            protected IConditional GetPressureRatio(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var query_PUMPCENTRIFUGALPRESSURERATIO_DOUBLE = GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                if (criteria.PressureRatio.Operator == PredicateOperator.IS_NULL || criteria.PressureRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPRESSURERATIO_DOUBLE.QueryEntity.GetAttribute("PressureRatio"),
                        query_PUMPCENTRIFUGALPRESSURERATIO_DOUBLE), criteria.PressureRatio.Operator);
                    return cond;
                }
                else if (criteria.PressureRatio.Operator != PredicateOperator.BETWEEN && criteria.PressureRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALPRESSURERATIO_DOUBLE.QueryEntity.GetAttribute("PressureRatio"),
                        query_PUMPCENTRIFUGALPRESSURERATIO_DOUBLE), criteria.PressureRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Efficiency parameter"));
                    if (criteria.PressureRatio.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureRatio.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureRatio.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Works like the double builders, but the UseCurves column is bound as INTEGER. Each
            /// criterion value is first passed through NamedItemSeabedImpl.ConvertToInt32Internal.
            /// </summary>
            protected IConditional GetUseCurves(PumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var query_PUMPCENTRIFUGALUSECURVES_INTEGER = GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                if (criteria.UseCurves.Operator == PredicateOperator.IS_NULL || criteria.UseCurves.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALUSECURVES_INTEGER.QueryEntity.GetAttribute("UseCurves"),
                        query_PUMPCENTRIFUGALUSECURVES_INTEGER), criteria.UseCurves.Operator);
                    return cond;
                }
                else if (criteria.UseCurves.Operator != PredicateOperator.BETWEEN && criteria.UseCurves.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        query_PUMPCENTRIFUGALUSECURVES_INTEGER.QueryEntity.GetAttribute("UseCurves"),
                        query_PUMPCENTRIFUGALUSECURVES_INTEGER), criteria.UseCurves.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ImplAccessor/PumpAccessor/Query/CatalogData constraint"));
                    if (criteria.UseCurves.SetConstraintValues != null)
                    {
                        // Each set value is converted one by one into an int array, so the binding
                        // holds integers rather than the raw criterion values.
                        var constraintValues = new int[criteria.UseCurves.SetConstraintValues.Count];
                        var constraintJaggedArray = criteria.UseCurves.SetConstraintValues;
                        for (int i = 0; i < criteria.UseCurves.SetConstraintValues.Count; i++)
                        {
                            constraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(constraintJaggedArray[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseCurves.SingletonConstraintValue))));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// The key is the single ID attribute of the pump table. The result always holds one
            /// operand.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var model = Model;
                var rootEntity = model.GetEntity(V0_PUMPMODEL_TYPENAME);
                // Define a primitive instance field query for the column referring to the instance fields key column
                var instanceTable = GetSimpleTableReference("0.35", rootEntity);
                return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("ID"), instanceTable)};
            }

            /// <summary>
            /// Expects a PumpAccessor.QueryCriteria; any other type becomes null through the
            /// as-cast and the first property access throws. Criteria are handled in a fixed order:
            /// Efficiency, Power, Pressure, PressureDifferential, PressureRatio, UseCurves,
            /// CatalogData, then the base class. That order sets the parameter indexes. Example:
            /// with an empty list, an Efficiency EQUAL_TO and a Pressure comparison get indexes 0
            /// and 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();
                var criteria = xcriteria as PumpAccessor.QueryCriteria;
                var isCompatible = true;
                // A condition is added only when an operator is set, but the ordering is
                // registered for every non-null criterion. So a criterion can sort results without
                // filtering them.
                if (criteria.Efficiency != null)
                {
                    // Atomic value predicate on 'Efficiency'.
                    if (criteria.Efficiency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEfficiency(criteria, parameterBindings));
                    }
                    // We add in any orderings for the selected parameter after the constraint
                    var instanceTable0 =
                        GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                instanceTable0.QueryEntity.GetAttribute("Efficiency"),
                instanceTable0), criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);
                }
                if (criteria.Power != null)
                {
                    // Atomic value predicate on 'Power'.
                    if (criteria.Power.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPower(criteria, parameterBindings));
                    }
                    // We add in any orderings for the selected parameter after the constraint
                    var instanceTable1 =
                        GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                instanceTable1.QueryEntity.GetAttribute("Power"),
                instanceTable1), criteria.Power.Ordering, criteria.Power.OrderRank);
                }
                if (criteria.Pressure != null)
                {
                    // Atomic value predicate on 'Pressure'.
                    if (criteria.Pressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
                    }
                    // We add in any orderings for the selected parameter after the constraint
                    var instanceTable2 =
                        GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                instanceTable2.QueryEntity.GetAttribute("Pressure"),
                instanceTable2), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                }
                if (criteria.PressureDifferential != null)
                {
                    // Atomic value predicate on 'PressureDifferential'.
                    if (criteria.PressureDifferential.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressureDifferential(criteria, parameterBindings));
                    }
                    // We add in any orderings for the selected parameter after the constraint
                    var instanceTable3 =
                        GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                instanceTable3.QueryEntity.GetAttribute("PressureDifferential"),
                instanceTable3), criteria.PressureDifferential.Ordering, criteria.PressureDifferential.OrderRank);
                }
                if (criteria.PressureRatio != null)
                {
                    // Atomic value predicate on 'PressureRatio'.
                    if (criteria.PressureRatio.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressureRatio(criteria, parameterBindings));
                    }
                    // We add in any orderings for the selected parameter after the constraint
                    var instanceTable4 =
                        GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                instanceTable4.QueryEntity.GetAttribute("PressureRatio"),
                instanceTable4), criteria.PressureRatio.Ordering, criteria.PressureRatio.OrderRank);
                }
                if (criteria.UseCurves != null)
                {
                    // Atomic value predicate on 'UseCurves'.
                    if (criteria.UseCurves.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseCurves(criteria, parameterBindings));
                    }
                    // We add in any orderings for the selected parameter after the constraint
                    var instanceTable5 =
                        GetSimpleTableReference("0.35", Model.GetEntity(V0_PUMPMODEL_TYPENAME));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                instanceTable5.QueryEntity.GetAttribute("UseCurves"),
                instanceTable5), criteria.UseCurves.Ordering, criteria.UseCurves.OrderRank);
                }
                // Unlike the other criteria, GetCatalogData is called even when no operator is
                // set. A null result makes the whole query incompatible, and false is returned
                // before the base criteria are processed.
                if (criteria.CatalogData != null)
                {
                    var pumpCatalogIdCondition = GetCatalogData(criteria, parameterBindings);
                    if (pumpCatalogIdCondition != null)
                    {
                        AddIfNonNull(conditions, pumpCatalogIdCondition);
                    }
                    else
                    {
                        return false;
                    }
                    // The ordering check runs after the catalog condition and its binding have
                    // been added. Any ordering other than None throws NotSupportedException.
                    if (criteria.CatalogData.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // The equipment query processor adds the inherited criteria after the pump ones,
                // so its parameters come after the pump parameters. Its result is returned
                // unchanged.
                isCompatible = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                return isCompatible;
            }
            
            
            /// <summary>
            /// Lists the three concrete type names in the order compressor, expander, generic pump.
            /// They match the keys checked in IsCompatibleRootPart and the routing dictionary.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[] {V0_CENTRIFUGALCOMPRESSORPUMP_TYPENAME, V0_CENTRIFUGALEXPANDERPUMP_TYPENAME, V0_CENTRIFUGALPUMP_TYPENAME};
        }
    }

}
