/*
 * Routes measurement-point operations for one data source to the accessors of its two concrete
 * subtypes, "Gauge" and "NodalMeasurementPoint", and builds query conditions for measurement-point
 * criteria. Lookups, existence checks and impl creation all start from a type name, taken from a
 * root part's Type or from a DurableId. That name selects a list of child accessors from a lazily
 * built map, and each child is asked in order until one gives an answer. The map is built on first
 * use and published with a compare-exchange, so threads that race on first access all end up using
 * one stored instance. The nested QueryProcessor turns criteria on ConnectedToStartEquipment,
 * WellString, ConnectionPoint and Location into predicates with bound parameters, then hands the
 * remaining criteria to its base processor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain;

/// <summary>
/// MeasurementPointSeabedImplAccessor is the implementation accessor for IImplMeasurementPoint mapped to the Seabed data store.
/// </summary>
[ExcludeFromCodeCoverage]
[Description("<b>MeasurementPointSeabedImplAccessor</b> is the implementation accessor for IImplMeasurementPoint mapped to the Seabed data store.")]
public partial class MeasurementPointSeabedImplAccessor : ImplAccessor<IImplMeasurementPoint>, IAbstractEntityImplAccessor<IImplMeasurementPoint>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
{
    /// <summary>
    /// Maps a root-part type name to the child accessors that serve that subtype. It stays null
    /// until the SeabedChildrenTypeToImplAccessorsMap getter first builds it, and it is never
    /// replaced after that.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplMeasurementPoint>>> m_seabedChildrenTypeToImplAccessorsMap;

    /// <summary>
    /// Private, so instances are obtained through Create, which passes the same three arguments to
    /// the base accessor.
    /// </summary>
    private MeasurementPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    : base(dataSource, host, associationService)
    {
    }

    /// <summary>
    /// Every instance reports the same static data model type, built once from the name
    /// "MeasurementPoint".
    /// </summary>
    protected override StringDataModelType DataModelType => ms_dataModelType;

    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplMeasurementPoint>>> SeabedChildrenTypeToImplAccessorsMap
    {
        get
        {
            // Two threads may both see null and both build a map. CompareExchange stores only the
            // first one and the other is discarded. The field is read again on the return line, so
            // each caller gets the stored map rather than the one it built itself.
            if (m_seabedChildrenTypeToImplAccessorsMap == null)
                Interlocked.CompareExchange(ref m_seabedChildrenTypeToImplAccessorsMap, CreateSeabedChildrenTypeToImplAccessorsMap(), null);
            return m_seabedChildrenTypeToImplAccessorsMap;
        }
    }

    /// <summary>
    /// Hides the base OnImplRemoving with an internal member that forwards the impl unchanged and
    /// returns the base result.
    /// </summary>
    internal new bool OnImplRemoving(IImplMeasurementPoint impl)
    {
        return base.OnImplRemoving(impl);
    }

    /// <summary>
    /// Returns a new instance of MeasurementPointSeabedImplAccessor
    /// </summary>
    internal static MeasurementPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
        return new MeasurementPointSeabedImplAccessor( dataSource, host, associationService);
    }

    /// <summary>
    /// Each of the two type names maps to a one-element array holding the accessor that Host.Admin
    /// returns for the matching subtype interface in this data source. The explicit cast throws
    /// InvalidCastException if that accessor does not implement
    /// IAbstractEntityImplAccessor&lt;IImplMeasurementPoint&gt;. These keys must stay in step with
    /// IsCompatibleRootPart and ms_ConcreteSubtypeNames.
    /// </summary>
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplMeasurementPoint>>> CreateSeabedChildrenTypeToImplAccessorsMap()
    {
        Dictionary<string, IList<IAbstractEntityImplAccessor<IImplMeasurementPoint>>> dictionary = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplMeasurementPoint>>>();
        dictionary.Add("Gauge", new IAbstractEntityImplAccessor<IImplMeasurementPoint>[] { (IAbstractEntityImplAccessor<IImplMeasurementPoint>) Host.Admin.GetImplAccessor(DataSource, typeof(IImplGauge)) });
        dictionary.Add("NodalMeasurementPoint", new IAbstractEntityImplAccessor<IImplMeasurementPoint>[] { (IAbstractEntityImplAccessor<IImplMeasurementPoint>) Host.Admin.GetImplAccessor(DataSource, typeof(IImplNodalMeasurementPoint)) });
        return dictionary;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for any name other than the two mapped
    /// keys, so every dispatching method below fails on an unmapped type instead of returning null.
    /// </summary>
    private IList<IAbstractEntityImplAccessor<IImplMeasurementPoint>> GetSeabedChildrenImplAccessors(string typeName)
    {
        return SeabedChildrenTypeToImplAccessorsMap[typeName];
    }

    /// <summary>
    /// The three explicit GetImpl implementations all forward to the public GetImpl override.
    /// Returning its IImplMeasurementPoint as IImplModelItem or IImplNamedItem compiles because
    /// IImplMeasurementPoint converts implicitly to those interfaces.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId)
    {
        return GetImpl(DurableId);
    }


    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId DurableId)
    {
        return GetImpl(DurableId);
    }

    IImplMeasurementPoint IAbstractEntityImplAccessor<IImplMeasurementPoint>.GetImpl(DurableId DurableId)
    {
        return GetImpl(DurableId);
    }

    /// <summary>
    /// Returns true with a null part name and a single attribute for each property handled here.
    /// Names it does not handle fall through to the base accessor. Most properties map to an
    /// attribute of the same name, but WellString maps to "Well" and ConnectionPointClosest maps to
    /// "ClosestConnection".
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
        if ("ConnectedToStartEquipment" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "ConnectedToStartEquipment"
            };
            return true;
        } 
        if ("ClosestConnectionDistance" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "ClosestConnectionDistance"
            };
            return true;
        } 
        if ("LocationString" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "LocationString"
            };
            return true;
        } 
        if ("DurableId" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "DurableId"
            };
            return true;
        } 
        if ("WellString" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "Well"
            };
            return true;
        } 
        if ("ConnectionPointClosest" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "ClosestConnection"
            };
            return true;
        } 
        if ("WellLocationRelationship" == propertyName)
        {
            // WellLocationRelationship reads the same "Location" attribute as the Location
            // property handled further down, so both resolve to one stored value.
            partName = null;
            attributeNames = new string[]
            {
                "Location"
            };
            return true;
        }
        if ("ConnectionPoint" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "ConnectionPoint"
            };
            return true;
        } 
        if ("VideoUrl" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "VideoUrl"
            };
            return true;
        } 
        if ("SensorType" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "SensorType"
            };
            return true;
        } 
        if ("Location" == propertyName)
        {
            partName = null;
            attributeNames = new string[]
            {
                "Location"
            };
            return true;
        } 
        // Inherited from parent
        return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// Resolves the entity definition and a table reference for ENTITY_NAME and TABLE_NAME. It
    /// returns an empty array and adds nothing to the conditions, joins, parameter bindings or
    /// attribute lists it receives.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
        IEntityDefinition entityDefinition = metaModel.GetEntity(ENTITY_NAME);
        ISimpleTableReference queryTable = getSimpleTableReference(TABLE_NAME, entityDefinition);
        return new string[0];
    }


    /// <summary>
    /// The three explicit HasImpl implementations forward to the public HasImpl override, so every
    /// interface view dispatches to child accessors in the same way.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplMeasurementPoint>.HasImpl(DurableId DurableId)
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
    /// Selects the children list by the root part's type name, then returns the first non-null impl
    /// made by a child whose IsCompatibleRootPart accepts the part. For a "Gauge" root part the
    /// list holds only the gauge accessor, so if it rejects the part or returns null, the result is
    /// null.
    /// </summary>
    protected override IImplMeasurementPoint MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        var childrenImplAccessors = GetSeabedChildrenImplAccessors(rootPart.Type.ToString());
        for (int implAccessorIndex = 0; implAccessorIndex < childrenImplAccessors.Count; implAccessorIndex++)
        {
            IAbstractEntityImplAccessor<IImplMeasurementPoint> implAccessor = childrenImplAccessors[implAccessorIndex];
            if (implAccessor.IsCompatibleRootPart(rootPart))
            {
                var newImpl = implAccessor.MakeNewImpl(rootPart);
                if (newImpl != null)
                    return newImpl;
            }
        }
        return null;
    }

    /// <summary>
    /// The three explicit MakeNewImpl(rootPart) implementations all forward to the protected
    /// override above, so each interface view gets the same subtype dispatch.
    /// </summary>
    IImplMeasurementPoint IAbstractEntityImplAccessor<IImplMeasurementPoint>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart);
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart);
    }


    /// <summary>
    /// Creating an impl from init value pairs is always rejected. New measurement points can only
    /// come from a root part through the other MakeNewImpl overload or CreateImpl.
    /// </summary>
    protected override IImplMeasurementPoint MakeNewImpl(object[] initValuePairs)
    {
        throw new NotSupportedException("You must specify the reservoirModelRootPart directly or indirectly (ReservoirModelPart!=null) as an DictionaryObject or DictionaryObjectGraph.");
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart);
    }


    /// <summary>
    /// Uses the same dispatch as MakeNewImpl, but calls each compatible child's CreateImpl and
    /// returns the result as IDomainObjectImpl. It returns null when no child yields one.
    /// </summary>
    public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
    {
        var childrenImplAccessors = GetSeabedChildrenImplAccessors(rootPart.Type.ToString());
        for (int implAccessorIndex = 0; implAccessorIndex < childrenImplAccessors.Count; implAccessorIndex++)
        {
            IAbstractEntityImplAccessor<IImplMeasurementPoint> implAccessor = childrenImplAccessors[implAccessorIndex];
            if (implAccessor.IsCompatibleRootPart(rootPart))
            {
                var newImpl = implAccessor.CreateImpl(rootPart);
                if (newImpl != null)
                    return newImpl;
            }
        }
        return null;
    }

    /// <summary>
    /// The &amp;&amp; chain short-circuits. An impl that is not IsGood returns false without any
    /// deletion. base.DeleteImpl runs only after the impl's own Delete returned true. The cast
    /// throws InvalidCastException if impl is not a MeasurementPointSeabedImpl.
    /// </summary>
    public override bool DeleteImpl(IImplMeasurementPoint impl)
    {
        return impl.IsGood && ((MeasurementPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }

    /// <summary>
    /// ObjectId.TypeNameOf takes the type name from the DurableId itself, so the id must name one
    /// of the two mapped subtypes. Children are asked in list order with no IsCompatibleRootPart
    /// check, and the first non-null impl is returned.
    /// </summary>
    public override IImplMeasurementPoint GetImpl(DurableId DurableId)
    {
        var childrenImplAccessors = GetSeabedChildrenImplAccessors(ObjectId.TypeNameOf(DurableId));
        for (int implAccessorIndex = 0; implAccessorIndex < childrenImplAccessors.Count; implAccessorIndex++)
        {
            IAbstractEntityImplAccessor<IImplMeasurementPoint> implAccessor = childrenImplAccessors[implAccessorIndex];
            var impl = implAccessor.GetImpl(DurableId);
            if (impl != null)
                return impl;
        }
        return null;
    }

    /// <summary>
    /// Reports true as soon as any child accessor for the id's type holds the id. It returns false
    /// only after every child in the list has said no.
    /// </summary>
    public override bool HasImpl(DurableId DurableId)
    {
        var childrenImplAccessors = GetSeabedChildrenImplAccessors(ObjectId.TypeNameOf(DurableId));
        for (int implAccessorIndex = 0; implAccessorIndex < childrenImplAccessors.Count; implAccessorIndex++)
        {
            IAbstractEntityImplAccessor<IImplMeasurementPoint> implAccessor = childrenImplAccessors[implAccessorIndex];
            if (implAccessor.HasImpl(DurableId))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Accepts exactly the two type names used as map keys. A root part that passes this check
    /// therefore never hits KeyNotFoundException in MakeNewImpl or CreateImpl.
    /// </summary>
    public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
    {
        if ("Gauge" == obj.Type.ToString())
            return true;
        if ("NodalMeasurementPoint" == obj.Type.ToString())
            return true;
        return false;
    }

    /// <summary>
    /// The "Location" relationship is primed as a simple forward relationship to
    /// "EquipmentLocation" objects through the "_Equipment" attribute, which is the same column
    /// GetLocation filters on. Every other relationship name goes to the base implementation.
    /// </summary>
    public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplMeasurementPoint> objects, string relationshipName, string[] propertyNames)
    {
        if (relationshipName == "Location")
        {
            return PrimeSimpleForwardRelationship<IImplEquipmentLocation>(objects, "EquipmentLocation", "_Equipment", propertyNames);
        }
        else
            return base.PrimeRelationship(objects, relationshipName, propertyNames);
    }

    #region Data Members
    /// <summary>
    /// Shared by every instance through the DataModelType override.
    /// </summary>
    private static readonly StringDataModelType ms_dataModelType = new StringDataModelType("MeasurementPoint");
    #endregion




    #region QueryProcessor
    /// <summary>
    /// MeasurementPointSeabedImplAccessor.QueryProcessor is an abstract base query processor for the MeasurementPointSeabedImplAccessor.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal partial class QueryProcessor
        : NamedItemSeabedImplAccessor.QueryProcessor
    {
        /// <summary>
        /// Lists the same two subtype names as the accessor's children map. GetConcreteSubtypeNames
        /// returns this same array instance on every call.
        /// </summary>
        static private string[] ms_ConcreteSubtypeNames = new string[]
        {
            "Gauge",
            "NodalMeasurementPoint"
        };

        /// <summary>
        /// The meta model is passed to the base processor, and the base exposes it as Model for the
        /// entity lookups below.
        /// </summary>
        public QueryProcessor(IModel metaModel)
            : base(metaModel)
        { }


        /// <summary>
        /// Query roots use the same ENTITY_NAME that GetPartConditionsAndParameters resolves.
        /// </summary>
        protected override string RootEntityTypeName => ENTITY_NAME;
        protected override string[] GetConcreteSubtypeNames()
        {
            return ms_ConcreteSubtypeNames;
        }

        /// <summary>
        /// IS_NULL and IS_NOT_NULL produce a unary predicate and bind no value. BETWEEN and
        /// NOT_BETWEEN return null, so the caller adds no condition for them. Every other operator
        /// produces a binary predicate, and exactly one value is appended to parameterBindings.
        /// That value is either an int array built from SetConstraintValues or a single int from
        /// SingletonConstraintValue, each converted with
        /// NamedItemSeabedImpl.ConvertToInt32Internal.
        /// </summary>
        protected IConditional GetConnectedToStartEquipment(MeasurementPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional cond = null;
            var queryTable = GetSimpleTableReference(TABLE_NAME, this.Model.GetEntity(ENTITY_NAME));
            if ((criteria.ConnectedToStartEquipment.Operator == PredicateOperator.IS_NULL) || (criteria.ConnectedToStartEquipment.Operator == PredicateOperator.IS_NOT_NULL))
            {
                cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ConnectedToStartEquipment"), queryTable), criteria.ConnectedToStartEquipment.Operator);
                return cond;
            }
            else if ((criteria.ConnectedToStartEquipment.Operator != PredicateOperator.BETWEEN) && (criteria.ConnectedToStartEquipment.Operator != PredicateOperator.NOT_BETWEEN))
            {
                // The parameter operand takes its index from parameterBindings.Count before the
                // value is added. For example, with two earlier bindings the operand refers to
                // index 2, and the value appended just below becomes entry 2. Reordering these two
                // steps would shift the index.
                cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ConnectedToStartEquipment"), queryTable), criteria.ConnectedToStartEquipment.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CONNECTEDTOSTARTEQUIPMENT));
                if (criteria.ConnectedToStartEquipment.SetConstraintValues !=null)
                {
                    int[] list = new int[criteria.ConnectedToStartEquipment.SetConstraintValues.Count];  
                    for (int i = 0; i < criteria.ConnectedToStartEquipment.SetConstraintValues.Count; i++)
                        list[i] = global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ConnectedToStartEquipment.SetConstraintValues[i]);
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(global::Velroren.Production.Engineering.Model.StandardDomain.NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ConnectedToStartEquipment.SingletonConstraintValue))));
                return cond;
            }
            return cond;
        }

        /// <summary>
        /// IS_NULL and IS_NOT_NULL test the "ConnectionPoint" attribute with no binding. EQUAL_TO
        /// and NOT_EQUAL_TO bind one integer DurableId. IN and NOT_IN bind an array of ids, or a
        /// single id when SetConstraintValues is null. Any other operator returns null, which
        /// MakeQueryFromCriteria treats as failure.
        /// </summary>
        protected IConditional GetConnectionPoint(MeasurementPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            var entity = this.Model.GetEntity(ENTITY_NAME);
            var queryTable = GetSimpleTableReference(TABLE_NAME, entity);
            if (criteria.ConnectionPoint.Operator == PredicateOperator.IS_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ConnectionPoint"), queryTable), PredicateOperator.IS_NULL);
            }
            else if (criteria.ConnectionPoint.Operator == PredicateOperator.IS_NOT_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ConnectionPoint"), queryTable), PredicateOperator.IS_NOT_NULL);
            }
            else if (criteria.ConnectionPoint.Operator == PredicateOperator.EQUAL_TO)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ConnectionPoint"), queryTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CONNECTION_DURABLEID_ATTRIBUTE, 0));
                // The constraint object is cast to IDomainObject, converted by ToImpl to a
                // ConnectionSeabedImpl and cast to AbstractDOGObject. Its root part is then
                // fetched with DoNotCreate, and the integer "DurableId" is read from it, so the
                // stored reference is compared against the referenced object's DurableId.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ConnectionSeabedImpl>((IDomainObject)criteria.ConnectionPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.ConnectionPoint.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ConnectionPoint"), queryTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CONNECTION_DURABLEID_ATTRIBUTE, 0));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ConnectionSeabedImpl>((IDomainObject)criteria.ConnectionPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.ConnectionPoint.Operator == PredicateOperator.IN)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ConnectionPoint"), queryTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CONNECTION_DURABLEID_ATTRIBUTE, 0));
                if (criteria.ConnectionPoint.SetConstraintValues != null)
                {
                    var list = new int[criteria.ConnectionPoint.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.ConnectionPoint.SetConstraintValues.Count; i++)
                    {
                        // SetConstraintValues is cast to IList<Connection> for indexing. This
                        // throws InvalidCastException if the criterion holds a collection of
                        // another type.
                        list[i] = ((AbstractDOGObject)ToImpl<ConnectionSeabedImpl>((IDomainObject)((IList<Connection>)criteria.ConnectionPoint.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ConnectionSeabedImpl>((IDomainObject)criteria.ConnectionPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.ConnectionPoint.Operator == PredicateOperator.NOT_IN)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ConnectionPoint"), queryTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CONNECTION_DURABLEID_ATTRIBUTE, 0));
                if (criteria.ConnectionPoint.SetConstraintValues != null)
                {
                    var list = new int[criteria.ConnectionPoint.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.ConnectionPoint.SetConstraintValues.Count; i++)
                    {
                        list[i] = ((AbstractDOGObject)ToImpl<ConnectionSeabedImpl>((IDomainObject)((IList<Connection>)criteria.ConnectionPoint.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ConnectionSeabedImpl>((IDomainObject)criteria.ConnectionPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            return null;
        }

        /// <summary>
        /// Uses the same operator handling as GetConnectionPoint, but filters on the "_Equipment"
        /// attribute and resolves EquipmentLocationSeabedImpl values. This matches the column
        /// PrimeRelationship follows for "Location".
        /// </summary>
        protected IConditional GetLocation(MeasurementPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            var entity = this.Model.GetEntity(ENTITY_NAME);
            var queryTable = GetSimpleTableReference(TABLE_NAME, entity);
            if (criteria.Location.Operator == PredicateOperator.IS_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_Equipment"), queryTable), PredicateOperator.IS_NULL);
            }
            else if (criteria.Location.Operator == PredicateOperator.IS_NOT_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_Equipment"), queryTable), PredicateOperator.IS_NOT_NULL);
            }
            else if (criteria.Location.Operator == PredicateOperator.EQUAL_TO)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_Equipment"), queryTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, LOCATION_DURABLEID_ATTRIBUTE, 0));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<EquipmentLocationSeabedImpl>((IDomainObject)criteria.Location.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.Location.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_Equipment"), queryTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, LOCATION_DURABLEID_ATTRIBUTE, 0));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<EquipmentLocationSeabedImpl>((IDomainObject)criteria.Location.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.Location.Operator == PredicateOperator.IN)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_Equipment"), queryTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, LOCATION_DURABLEID_ATTRIBUTE, 0));
                if (criteria.Location.SetConstraintValues != null)
                {
                    var list = new int[criteria.Location.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.Location.SetConstraintValues.Count; i++)
                    {
                        // Set values must be an IList<EquipmentLocation>. Each one is reduced to
                        // its root part's "DurableId" integer without creating a root part.
                        list[i] = ((AbstractDOGObject)ToImpl<EquipmentLocationSeabedImpl>((IDomainObject)((IList<EquipmentLocation>)criteria.Location.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<EquipmentLocationSeabedImpl>((IDomainObject)criteria.Location.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.Location.Operator == PredicateOperator.NOT_IN)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("_Equipment"), queryTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, LOCATION_DURABLEID_ATTRIBUTE, 0));
                if (criteria.Location.SetConstraintValues != null)
                {
                    var list = new int[criteria.Location.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.Location.SetConstraintValues.Count; i++)
                    {
                        list[i] = ((AbstractDOGObject)ToImpl<EquipmentLocationSeabedImpl>((IDomainObject)((IList<EquipmentLocation>)criteria.Location.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<EquipmentLocationSeabedImpl>((IDomainObject)criteria.Location.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            return null;
        }

        /// <summary>
        /// Uses the same operator handling as GetConnectionPoint, applied to WELL_ATTRIBUTE with
        /// WellStringSeabedImpl values. Unsupported operators return null, and that makes the whole
        /// query build fail.
        /// </summary>
        protected IConditional GetWellString(MeasurementPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            var entity = this.Model.GetEntity(ENTITY_NAME);
            var queryTable = GetSimpleTableReference(TABLE_NAME, entity);
            if (criteria.WellString.Operator == PredicateOperator.IS_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(WELL_ATTRIBUTE), queryTable), PredicateOperator.IS_NULL);
            }
            else if (criteria.WellString.Operator == PredicateOperator.IS_NOT_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(WELL_ATTRIBUTE), queryTable), PredicateOperator.IS_NOT_NULL);
            }
            else if (criteria.WellString.Operator == PredicateOperator.EQUAL_TO)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(WELL_ATTRIBUTE), queryTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, WELLSTRING_DURABLEID_ATTRIBUTE, 0));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellStringSeabedImpl>((IDomainObject)criteria.WellString.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.WellString.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(WELL_ATTRIBUTE), queryTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, WELLSTRING_DURABLEID_ATTRIBUTE, 0));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellStringSeabedImpl>((IDomainObject)criteria.WellString.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.WellString.Operator == PredicateOperator.IN)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(WELL_ATTRIBUTE), queryTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, WELLSTRING_DURABLEID_ATTRIBUTE, 0));
                if (criteria.WellString.SetConstraintValues != null)
                {
                    var list = new int[criteria.WellString.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.WellString.SetConstraintValues.Count; i++)
                    {
                        // Set values must be an IList<WellString>. Each entry becomes one integer
                        // in the bound array, in the same order as the list.
                        list[i] = ((AbstractDOGObject)ToImpl<WellStringSeabedImpl>((IDomainObject)((IList<WellString>)criteria.WellString.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellStringSeabedImpl>((IDomainObject)criteria.WellString.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            else if (criteria.WellString.Operator == PredicateOperator.NOT_IN)
            {
                var cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(WELL_ATTRIBUTE), queryTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, WELLSTRING_DURABLEID_ATTRIBUTE, 0));
                if (criteria.WellString.SetConstraintValues != null)
                {
                    var list = new int[criteria.WellString.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.WellString.SetConstraintValues.Count; i++)
                    {
                        list[i] = ((AbstractDOGObject)ToImpl<WellStringSeabedImpl>((IDomainObject)((IList<WellString>)criteria.WellString.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId");
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                }
                else 
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellStringSeabedImpl>((IDomainObject)criteria.WellString.SingletonConstraintValue)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("DurableId"))));
                return cond;
            }
            return null;
        }

        /// <summary>
        /// The primary key is the single "DurableId" column of the root table.
        /// </summary>
        public override IOperand[] GetPrimaryKeyAttributes()
        {
            IEntityDefinition entity = this.Model.GetEntity(ENTITY_NAME);
            return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DurableId"), GetSimpleTableReference(TABLE_NAME, entity)) };
        }

        /// <summary>
        /// The cast throws InvalidCastException for criteria of any other type. Criteria are
        /// processed in a fixed order: ConnectedToStartEquipment, WellString, ConnectionPoint,
        /// Location, then the base processor. Parameter bindings are appended in that same order.
        /// </summary>
        public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
        {
            MeasurementPointAccessor.QueryCriteria criteria = (MeasurementPointAccessor.QueryCriteria)xcriteria;
            bool success = true;
            // Casting to object forces a reference null check, which bypasses any == operator the
            // criterion type may overload.
            if ((object)criteria.ConnectedToStartEquipment != null)
            {
                if ((object)criteria.ConnectedToStartEquipment.Operator != null)
                {
                    // A null condition, as returned for BETWEEN, is silently dropped by
                    // AddIfNonNull. Ordering on this attribute is still added whether or not an
                    // operator was set.
                    AddIfNonNull(conditions, GetConnectedToStartEquipment(criteria, parameterBindings));
                }
                var queryTable = GetSimpleTableReference(TABLE_NAME, Model.GetEntity(ENTITY_NAME));
                AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(queryTable.QueryEntity.GetAttribute("ConnectedToStartEquipment"), queryTable), criteria.ConnectedToStartEquipment.Ordering, criteria.ConnectedToStartEquipment.OrderRank);
            }
            if (criteria.WellString != null)
            {
                var condition = GetWellString(criteria, parameterBindings);
                if (condition != null)
                {
                    AddIfNonNull(conditions, condition);
                }
                else
                {
                    // Returning false skips the later criteria and the base processor. Conditions
                    // and bindings added earlier in this call remain in the lists.
                    return false;
                }
                // The condition has already been added at this point. Any ordering on WellString,
                // ConnectionPoint or Location then throws NotSupportedException.
                if (criteria.WellString.Ordering != Ordering.None)
                    throw new NotSupportedException();
            }
            if (criteria.ConnectionPoint != null)
            {
                var condition = GetConnectionPoint(criteria, parameterBindings);
                if (condition != null)
                {
                    AddIfNonNull(conditions, condition);
                }
                else
                {
                    return false;
                }
                if (criteria.ConnectionPoint.Ordering != Ordering.None)
                    throw new NotSupportedException();
            }
            if (criteria.Location != null)
            {
                var condition = GetLocation(criteria, parameterBindings);
                if (condition != null)
                {
                    AddIfNonNull(conditions, condition);
                }
                else
                {
                    return false;
                }
                if (criteria.Location.Ordering != Ordering.None)
                    throw new NotSupportedException();
            }
            // The base processor handles the inherited criteria, and its result becomes the result
            // of the whole call.
            success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            return success;
        }

    }
    #endregion
}
