/*
 * Maps the NetworkView entity onto the Seabed store. It creates and deletes NetworkView impls,
 * maps facade property names to root-part attributes, primes the Items relationship from ItemView
 * rows, and turns NetworkViewAccessor query criteria into Starfish query conditions. Instances
 * come from the static Create factory, and the constructor hooks ImplRemoving so that removing an
 * impl first asks the facade accessor whether deletion may go ahead. Queries are built by the
 * nested QueryProcessor: MakeQueryFromCriteria walks the criteria and calls the matching Get
 * method for each one. Each Get method returns a condition and appends its bound values to the
 * shared parameterBindings list, in step with the parameter indices it hands out. Every table
 * reference uses the alias x for the NetworkView entity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
/// <summary>
/// <b>NetworkViewSeabedImplAccessor</b> is the implementation accessor for IImplNetworkView mapped to the Seabed data store.
/// </summary>
[ExcludeFromCodeCoverage]
public class NetworkViewSeabedImplAccessor : ImplAccessor<IImplNetworkView>, IAbstractEntityImplAccessor<IImplModelItem>
{
    /// <summary>
    /// Private so that instances are only made through Create; the data source, host and
    /// association service are handed to the base accessor unchanged.
    /// </summary>
    private NetworkViewSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
        base(dataSource, host, associationService)
    {
        // Subscribing here means every impl removal routed through this accessor runs the facade
        // veto check in OnImplRemoving before the impl is dropped.
        ImplRemoving += OnImplRemoving;
    }

    /// <summary>
    /// Identifies the stored data model as NetworkView by returning the single static instance, so
    /// all accessors share one model-type object.
    /// </summary>
    protected override StringDataModelType DataModelType
    {
        get { return ms_NetworkViewModelType; }
    }

    /// <summary>
    /// Gives internal callers access to the one-argument OnImplRemoving overload, which is distinct
    /// from the two-argument event handler further down, and passes its boolean result back.
    /// </summary>
    internal bool CallOnImplRemoving(IImplNetworkView impl)
    {
        return OnImplRemoving(impl);
    }



    /// <summary>
    /// Factory entry point; it does nothing beyond the private constructor, so the event
    /// subscription is always in place on the returned accessor.
    /// </summary>
    internal static NetworkViewSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
        return new NetworkViewSeabedImplAccessor(dataSource, host, associationService);
    }


    /// <summary>
    /// Explicit interface bridge so callers that only know the IImplModelItem contract can fetch a
    /// NetworkView impl by DurableId through the typed GetImpl.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
    {
        return GetImpl(id);
    }

    /// <summary>
    /// Resolves a facade property name to the storage attributes that hold it. Each of the thirteen
    /// names listed below maps to a root-part attribute of the same name, which is why partName is
    /// null. The comparison is ordinal and case-sensitive, so "height" does not match "Height" and
    /// is passed to the base, which handles any names not listed here.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
        if ("Height".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"Height"};
            return true;
        }
    
        if ("ViewBottom".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"ViewBottom"};
            return true;
        }
    
        if ("ViewLeft".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"ViewLeft"};
            return true;
        }
    
        if ("ViewRight".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"ViewRight"};
            return true;
        }
    
        if ("ViewScale".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"ViewScale"};
            return true;
        }
    
        if ("ViewTop".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"ViewTop"};
            return true;
        }
    
        if ("Width".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"Width"};
            return true;
        }
    
        if ("Name".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"Name"};
            return true;
        }
    
        if ("Description".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"Description"};
            return true;
        }
    
        if ("Id".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"Id"};
            return true;
        }
    
        if ("Network".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"Network"};
            return true;
        }
    
        if ("LastModificationTimestamp".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"LastModificationTimestamp"};
            return true;
        }
    
        if ("CreationTimestamp".Equals(propertyName))
        {
            partName = null;
            attributeNames = new[] {"CreationTimestamp"};
            return true;
        }
    // Names not matched above, such as inherited or unknown properties, are resolved by the base
    // accessor, which also sets both out values.
    return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// NetworkView keeps all its mapped attributes on the root part, so no part needs extra
    /// conditions, joins or parameters: the lists passed in are left untouched and an empty array
    /// is returned.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, 
    IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
        IEntityDefinition entity = metaModel.GetEntity("NetworkView"); 
        ISimpleTableReference xtableReference = getSimpleTableReference("x", entity);

        return new string[0];
    }

    /// <summary>
    /// Explicit interface bridge that reports through the typed HasImpl whether an impl exists for
    /// the given DurableId.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
    {
        return HasImpl(id);
    }

    /// <summary>
    /// Lets the facade layer veto a removal. The impl is turned into its NetworkView facade, and
    /// that facade's accessor is asked through OnFacadeDeleting; a false answer marks the event
    /// cancelled. When there is no facade the check is skipped and removal goes ahead.
    /// </summary>
    private void OnImplRemoving(Object sender, ImplDeletingEventArgs<IImplNetworkView> args)
    {
        NetworkView facade = Host.Admin.ToFacade<NetworkView>(args.Impl);
        Accessor<NetworkView, IImplNetworkView> facadesAccessor = (Accessor<NetworkView, IImplNetworkView>) Host.Admin.GetFacadeAccessor(args.Impl);
        // The null test comes first, so OnFacadeDeleting is only called for a real facade.
        if (facade != null && !facadesAccessor.OnFacadeDeleting(facade))
            args.SetCancelled();
    }

    /// <summary>
    /// Builds a new impl from alternating init values. Unlike the root-part overload below, it
    /// neither registers the impl in ImplCache nor creates its facade.
    /// </summary>
    protected override IImplNetworkView MakeNewImpl(object[] initValuePairs)
    {
        return new NetworkViewSeabedImpl(Cache, this, DataSource, initValuePairs);
    }
    
    /// <summary>
    /// Wraps an existing root part loaded from the store. The order matters: the impl is registered
    /// in ImplCache before its facade is created, so the facade step sees an impl this accessor
    /// already tracks.
    /// </summary>
    protected override IImplNetworkView MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        IImplNetworkView impl = new NetworkViewSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
        this.ImplCache.Register(impl);
        Host.Admin.ToFacade<NetworkView>(impl);  // We need the facade to initialize any listeners to the part update events.
        return impl;
    }

    /// <summary>
    /// Explicit interface bridge that returns the typed root-part MakeNewImpl result as an
    /// IImplModelItem, so the cache registration and facade creation happen on this path too.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart);
    }
    
    /// <summary>
    /// Supplies the nested QueryProcessor, so criteria queries for this accessor use the
    /// NetworkView-specific criterion handling.
    /// </summary>
    protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
    {
        return new QueryProcessor(metaModel);
    }

    #region Implementation of the abstract methods

    /// <summary>
    /// The &amp;&amp; chain short-circuits. An impl that is no longer good returns false without
    /// touching the store. If the Seabed Delete fails, the base DeleteImpl is not run and false is
    /// returned, so base cleanup only follows a successful store delete. The cast assumes the impl
    /// is a NetworkViewSeabedImpl.
    /// </summary>
    public override bool DeleteImpl(IImplNetworkView impl)
    {
        //Delete from database
        return impl.IsGood && ((NetworkViewSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
    }


    /// <summary>
    /// Preloads a named relationship for many NetworkViews at once. Only "Items" is handled here:
    /// it loads ItemView rows through their NetworkViewId column, maps each item back to its owner
    /// with x.NetworkView, and hands each owner's items to UpdateItemsCache. Any other relationship
    /// name goes to the base.
    /// </summary>
    public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplNetworkView> objects, string relationshipName, string[] propertyNames)
    {
        if (relationshipName == "Items")
        {
            return PrimeSimpleInverseRelationship<IImplItemView>(
                objects,
                "ItemView",
                "NetworkViewId",
                propertyNames,
                x => x.NetworkView,
                (x, y) => { ((NetworkViewSeabedImpl)x).UpdateItemsCache(y); });
        }
        // Relationships other than Items, including ones inherited from the model-item level, are
        // primed by the base implementation.
        return base.PrimeRelationship(objects, relationshipName, propertyNames);
    } 
    #endregion

    // private data members...
    private static StringDataModelType ms_NetworkViewModelType = new StringDataModelType("NetworkView");

    /// <summary>
    /// Turns NetworkViewAccessor.QueryCriteria into Starfish conditions, orderings and parameter
    /// bindings over the NetworkView entity under alias x. Criteria shared with model items are
    /// left to the inherited ModelItemSeabedImplAccessor.QueryProcessor.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
    {
        /// <summary>
        /// Only forwards the metamodel; the Model property used by every method below is the one
        /// held by the base.
        /// </summary>
        public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) : base(metaModel) {}

        /// <summary>
        /// Names the root entity that the base processor queries from.
        /// </summary>
        protected override string RootEntityTypeName
        {
            get { return "NetworkView"; }
        }

        /// <summary>
        /// Returns the one-element array holding NetworkView, so NetworkView is the only concrete
        /// type this processor reports.
        /// </summary>
        protected override string[] GetConcreteSubtypeNames() 
        {
            return ms_ConcreteSubtypeNames;
        }

        /// <summary>
        /// Builds the x table reference for NetworkView and yields null; MakeQueryFromCriteria
        /// passes the result through AddIfNonNull, which only adds non-null conditions.
        /// </summary>
        protected IConditional GetFolders(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IEntityDefinition entity = Model.GetEntity("NetworkView");
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", entity);
          IModel metaModel = Model;
          return null;
        }

        /// <summary>
        /// Builds the Height condition. IS_NULL and IS_NOT_NULL become a unary predicate with no
        /// parameter. Other operators apart from BETWEEN and NOT_BETWEEN become a binary predicate
        /// against a DOUBLE parameter, with its value added to parameterBindings.
        /// </summary>
        protected IConditional GetHeight(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.Height.Operator == PredicateOperator.IS_NULL) && !(criteria.Height.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.Height.Operator == PredicateOperator.BETWEEN) && !(criteria.Height.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // The parameter index is taken from parameterBindings.Count before the matching Add
              // below, so operand and value line up: with two bindings already present, the
              // operand gets index 2 and the value is stored at position 2.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Height"), xtableReference), criteria.Height.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double Height"));
              // When set values are given, such as for IN, they are bound together as one double[]
              // value; otherwise the single constraint value is bound.
              if (criteria.Height.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Height.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Height.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            // Null tests compare the column itself, so nothing is added to parameterBindings.
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Height"), xtableReference), criteria.Height.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Builds the x table reference for NetworkView and yields null, so AddIfNonNull in
        /// MakeQueryFromCriteria adds no condition for Items.
        /// </summary>
        protected IConditional GetItems(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IEntityDefinition entity = Model.GetEntity("NetworkView");
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", entity);
          IModel metaModel = Model;
          return null;
        }

        /// <summary>
        /// Filters on the owning Network through the integer NetworkId column. Each Network domain
        /// object is turned into its NetworkSeabedImpl, and its root part's Id is read, so the
        /// query compares stored ids and not objects. Operators not handled below return null,
        /// which MakeQueryFromCriteria treats as a failed query.
        /// </summary>
        protected IConditional GetNetwork(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IEntityDefinition entity = Model.GetEntity("NetworkView");
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", entity);
          IModel metaModel = Model;
          // IS_NULL and IS_NOT_NULL test the foreign-key column directly and bind no parameter.
          if (criteria.Network.Operator == PredicateOperator.IS_NULL)
          {
            return StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkId"), xtableReference), PredicateOperator.IS_NULL);
          }
          if (criteria.Network.Operator == PredicateOperator.IS_NOT_NULL)
          {
            return StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkId"), xtableReference), PredicateOperator.IS_NOT_NULL);
          }
          // Single-value comparison: the parameter index again equals the bindings count before
          // the Add, and the bound value is the referenced network's Id.
          if (criteria.Network.Operator == PredicateOperator.EQUAL_TO)
          {
            IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkId"), xtableReference), PredicateOperator.EQUAL_TO, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int NetworkId", 0));
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>((IDomainObject) criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CARE).GetInt("Id"))));
            return conditional;
          }
          if (criteria.Network.Operator == PredicateOperator.NOT_EQUAL_TO)
          {
            IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkId"), xtableReference), PredicateOperator.NOT_EQUAL_TO, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int NetworkId", 0));
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>((IDomainObject) criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CARE).GetInt("Id"))));
            return conditional;
          }
          // For IN, a set is converted to an int array of network ids; for example, networks with
          // ids 4 and 9 give the single binding {4, 9}. Without a set, the single network's id is
          // bound.
          if (criteria.Network.Operator == PredicateOperator.IN)
          {
            IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkId"), xtableReference), PredicateOperator.IN, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int NetworkId", 0));
            if (criteria.Network.SetConstraintValues != null)
            {
              int[] numArray = new int[criteria.Network.SetConstraintValues.Count];
              // SetConstraintValues is read as an IList of Network, and every element is resolved
              // to its root-part Id, in order.
              for (int index = 0; index < criteria.Network.SetConstraintValues.Count; ++index)
                numArray[index] = ToImpl<NetworkSeabedImpl>((IDomainObject) ((IList<Network>) criteria.Network.SetConstraintValues)[index]).GetRootPart(EntityCreateOption.DONT_CARE).GetInt("Id");
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(numArray)));
            }
            else
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>((IDomainObject) criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CARE).GetInt("Id"))));
            return conditional;
          }
          // NOT_IN builds its values the same way as IN, differing only in the operator.
          if (criteria.Network.Operator == PredicateOperator.NOT_IN)
          {
            IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkId"), xtableReference), PredicateOperator.NOT_IN, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int NetworkId", 0));
            if (criteria.Network.SetConstraintValues != null)
            {
              int[] numArray = new int[criteria.Network.SetConstraintValues.Count];
              for (int index = 0; index < criteria.Network.SetConstraintValues.Count; ++index)
                numArray[index] = ToImpl<NetworkSeabedImpl>((IDomainObject) ((IList<Network>) criteria.Network.SetConstraintValues)[index]).GetRootPart(EntityCreateOption.DONT_CARE).GetInt("Id");
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(numArray)));
            }
            else
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<NetworkSeabedImpl>((IDomainObject) criteria.Network.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CARE).GetInt("Id"))));
            return conditional;
          }
          else
            return null;
        }

        /// <summary>
        /// Same pattern as GetHeight for ViewBottom: unary predicate for the null tests, otherwise
        /// a DOUBLE-parameter comparison that adds one binding.
        /// </summary>
        protected IConditional GetViewBottom(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.ViewBottom.Operator == PredicateOperator.IS_NULL) && !(criteria.ViewBottom.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.ViewBottom.Operator == PredicateOperator.BETWEEN) && !(criteria.ViewBottom.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // Parameter index equals parameterBindings.Count, matching the slot filled by the
              // Add that follows.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewBottom"), xtableReference), criteria.ViewBottom.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double ViewBottom"));
              if (criteria.ViewBottom.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ViewBottom.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViewBottom.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewBottom"), xtableReference), criteria.ViewBottom.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Same pattern as GetHeight for ViewLeft, with one DOUBLE binding added for comparison
        /// operators.
        /// </summary>
        protected IConditional GetViewLeft(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.ViewLeft.Operator == PredicateOperator.IS_NULL) && !(criteria.ViewLeft.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.ViewLeft.Operator == PredicateOperator.BETWEEN) && !(criteria.ViewLeft.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // Parameter index and binding position are kept equal by reading the count before
              // adding.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewLeft"), xtableReference), criteria.ViewLeft.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double ViewLeft"));
              if (criteria.ViewLeft.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ViewLeft.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViewLeft.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewLeft"), xtableReference), criteria.ViewLeft.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Same pattern as GetHeight for ViewRight, with one DOUBLE binding added for comparison
        /// operators.
        /// </summary>
        protected IConditional GetViewRight(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.ViewRight.Operator == PredicateOperator.IS_NULL) && !(criteria.ViewRight.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.ViewRight.Operator == PredicateOperator.BETWEEN) && !(criteria.ViewRight.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // Parameter index and binding position are kept equal by reading the count before
              // adding.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewRight"), xtableReference), criteria.ViewRight.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double ViewRight"));
              if (criteria.ViewRight.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ViewRight.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViewRight.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewRight"), xtableReference), criteria.ViewRight.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Same pattern as GetHeight for ViewScale, with one DOUBLE binding added for comparison
        /// operators.
        /// </summary>
        protected IConditional GetViewScale(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.ViewScale.Operator == PredicateOperator.IS_NULL) && !(criteria.ViewScale.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.ViewScale.Operator == PredicateOperator.BETWEEN) && !(criteria.ViewScale.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // Parameter index and binding position are kept equal by reading the count before
              // adding.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewScale"), xtableReference), criteria.ViewScale.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double ViewScale"));
              if (criteria.ViewScale.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ViewScale.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViewScale.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewScale"), xtableReference), criteria.ViewScale.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Same pattern as GetHeight for ViewTop, with one DOUBLE binding added for comparison
        /// operators.
        /// </summary>
        protected IConditional GetViewTop(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.ViewTop.Operator == PredicateOperator.IS_NULL) && !(criteria.ViewTop.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.ViewTop.Operator == PredicateOperator.BETWEEN) && !(criteria.ViewTop.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // Parameter index and binding position are kept equal by reading the count before
              // adding.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewTop"), xtableReference), criteria.ViewTop.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double ViewTop"));
              if (criteria.ViewTop.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.ViewTop.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViewTop.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewTop"), xtableReference), criteria.ViewTop.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Same pattern as GetHeight for Width, with one DOUBLE binding added for comparison
        /// operators.
        /// </summary>
        protected IConditional GetWidth(NetworkViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
          IConditional conditional = null;
          ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
          if (!(criteria.Width.Operator == PredicateOperator.IS_NULL) && !(criteria.Width.Operator == PredicateOperator.IS_NOT_NULL))
          {
            if (!(criteria.Width.Operator == PredicateOperator.BETWEEN) && !(criteria.Width.Operator == PredicateOperator.NOT_BETWEEN))
            {
              // Parameter index and binding position are kept equal by reading the count before
              // adding.
              conditional = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Width"), xtableReference), criteria.Width.Operator, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double Width"));
              if (criteria.Width.SetConstraintValues != null)
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Width.SetConstraintValues)));
              else
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Width.SingletonConstraintValue)));
              return conditional;
            }
            else
              return conditional;
          }
          else
          {
            conditional = StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Width"), xtableReference), criteria.Width.Operator);
            return conditional;
          }
        }

        /// <summary>
        /// Identifies rows by the single Id column on alias x, so the key is one operand long.
        /// </summary>
        public override IOperand[] GetPrimaryKeyAttributes()
        {
          IEntityDefinition entity = Model.GetEntity("NetworkView");
          return new IOperand[1]
          {
            StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), GetSimpleTableReference("x", entity))
          };
        }

        /// <summary>
        /// Fills conditions and parameterBindings from the criteria in a fixed order: the numeric
        /// view attributes, then Network, Folders and Items, then the inherited criteria through
        /// the base. Because each Get method reads the bindings count as it goes, the parameter
        /// indices follow this order.
        /// </summary>
        public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
        {
          IStructuredQueryFactory queryFactory = (IStructuredQueryFactory) new StructuredQueryFactory();
          NetworkViewAccessor.QueryCriteria criteria = (NetworkViewAccessor.QueryCriteria) xcriteria;
          bool flag = true;
          // For each numeric attribute, a condition is only built when an operator is set, but its
          // ordering is registered whenever the criterion exists, so sorting works without
          // filtering.
          if (criteria.Height != null)
          {
            if (criteria.Height.Operator != null)
              AddIfNonNull(conditions, GetHeight(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Height"), xtableReference), criteria.Height.Ordering, criteria.Height.OrderRank);
          }
          if (criteria.ViewBottom != null)
          {
            if (criteria.ViewBottom.Operator != null)
              AddIfNonNull(conditions, GetViewBottom(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewBottom"), xtableReference), criteria.ViewBottom.Ordering, criteria.ViewBottom.OrderRank);
          }
          if (criteria.ViewLeft != null)
          {
            if (criteria.ViewLeft.Operator != null)
              AddIfNonNull(conditions, GetViewLeft(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewLeft"), xtableReference), criteria.ViewLeft.Ordering, criteria.ViewLeft.OrderRank);
          }
          if (criteria.ViewRight != null)
          {
            if (criteria.ViewRight.Operator != null)
              AddIfNonNull(conditions, GetViewRight(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewRight"), xtableReference), criteria.ViewRight.Ordering, criteria.ViewRight.OrderRank);
          }
          if (criteria.ViewTop != null)
          {
            if (criteria.ViewTop.Operator != null)
              AddIfNonNull(conditions, GetViewTop(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewTop"), xtableReference), criteria.ViewTop.Ordering, criteria.ViewTop.OrderRank);
          }
          if (criteria.Width != null)
          {
            if (criteria.Width.Operator != null)
              AddIfNonNull(conditions, GetWidth(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Width"), xtableReference), criteria.Width.Ordering, criteria.Width.OrderRank);
          }
          // ViewScale is handled after Width, so its binding, if any, comes after Width's in
          // parameterBindings.
          if (criteria.ViewScale != null)
          {
            if (criteria.ViewScale.Operator != null)
              AddIfNonNull(conditions, GetViewScale(criteria, parameterBindings));
            ISimpleTableReference xtableReference = GetSimpleTableReference("x", Model.GetEntity("NetworkView"));
            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ViewScale"), xtableReference), criteria.ViewScale.Ordering, criteria.ViewScale.OrderRank);
          }
          // A Network criterion whose operator GetNetwork does not handle returns false at once,
          // so the base criteria are never processed.
          if (criteria.Network != null)
          {
            IConditional predicateForAssociationRelationship = GetNetwork(criteria, parameterBindings);
            if (predicateForAssociationRelationship != null)
              AddIfNonNull(conditions, predicateForAssociationRelationship);
            else
              return false;
            // Sorting by Network is not supported: any ordering other than NONE throws
            // NotImplementedException, after the condition has already been added.
            if (criteria.Network.Ordering != Ordering.NONE)
              throw new NotImplementedException();
          }
          // Folders and Items only contribute through GetFolders and GetItems; requesting any
          // ordering on them throws NotImplementedException.
          if (criteria.Folders != null)
          {
            if (criteria.Folders.Operator != null)
              AddIfNonNull(conditions, GetFolders(criteria, parameterBindings));
            if (criteria.Folders.Ordering != Ordering.NONE)
              throw new NotImplementedException();
          }
          if (criteria.Items != null)
          {
            if (criteria.Items.Operator != null)
              AddIfNonNull(conditions, GetItems(criteria, parameterBindings));
            if (criteria.Items.Ordering != Ordering.NONE)
              throw new NotImplementedException();
          }
          // The base adds the conditions and bindings for criteria defined at the model-item
          // level, and its result is what this method returns.
          flag = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
          // After the base has run, alias x is set to a fresh simple table reference for
          // NetworkView, replacing whatever the base left under that key.
          TableReferences["x"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("NetworkView"), "x");
          IEntityDefinition entity = Model.GetEntity("NetworkView");
          ISimpleTableReference reference = GetSimpleTableReference("x", entity);
          return flag;
        }

        
        /// <summary>
        /// Shared by all processors through GetConcreteSubtypeNames; NetworkView is its only entry.
        /// </summary>
        private static string[] ms_ConcreteSubtypeNames = new string[] { "NetworkView" };
    }
}
}
